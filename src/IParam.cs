using System;
using UnityEngine;

/// <summary>
/// One shop item's data: its image, its two description strings and its cost.
/// </summary>
[Serializable]
public class IParam
{
    public Sprite imageParam;
    public string[] discriptions = new string[2];
    public CostItem cost;

    public string[] GetDiscription()
    {
        return discriptions;
    }

    public CostItem GetCost()
    {
        return cost;
    }
}
