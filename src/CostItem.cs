using System;

/// <summary>
/// A price: cost times 1000 to the power of pow, paid in type.
/// </summary>
[Serializable]
public class CostItem
{
    public int cost;
    public CommonEnums.BigItemEnum pow;
    public CommonEnums.MoneyType type;
}
