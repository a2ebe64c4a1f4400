using System;
using System.Collections.Generic;

/// <summary>
/// The hired team. Every change of the income is announced through onGrowChange.
/// </summary>
public class TeamController : MonoSingleton<TeamController>
{
    /// <summary>
    /// Each member's income per second, as the scene sets it.
    /// </summary>
    public List<int> teamIncome;

    public Action<bigint> onGrowChange = (bigint a) => { };

    public void GetGrow()
    {
        bigint grow = 0;
        teamIncome.ForEach(p => grow += p);
        onGrowChange(grow);
    }

    /// <summary>
    /// After a booster ends, so that its multiplier leaves the income.
    /// </summary>
    public void UpdateAll()
    {
        GetGrow();
    }

    /// <summary>
    /// After the return checks, so that resumed boosters and timers show in the income.
    /// </summary>
    public void AddTeamAfterBack()
    {
        GetGrow();
    }
}
