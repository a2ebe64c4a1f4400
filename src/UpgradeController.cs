using System;
using System.Collections.Generic;
using System.Linq;

public class UpgradeController : MonoSingleton<UpgradeController>
{
    [Serializable]
    public class Upgrade
    {
        public CommonEnums.UpgradeType type;
        public float value;
    }

    public List<Upgrade> upgrades;

    /// <summary>
    /// The upgrade's value as the scene sets it, 0 when it has none. The chest's is in hours.
    /// </summary>
    public float GetCurrentValue(CommonEnums.UpgradeType type)
    {
        return upgrades.FirstOrDefault(p => p.type == type)?.value ?? 0;
    }
}
