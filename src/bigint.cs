using System;
using System.Globalization;
using System.Linq;
using CommonEnums;

/// <summary>
/// A big whole number kept as groups of three digits, one group per BigItemEnum member: None
/// holds the units, K the thousands, M the millions and so on. The last group keeps what is left.
/// </summary>
public class bigint
{
    private static readonly int Groups = Enum.GetValues(typeof(BigItemEnum)).Length;

    private readonly long[] values = new long[Groups];

    public bigint(int value) : this(value, BigItemEnum.None)
    {
    }

    /// <summary>
    /// value times 1000 to the power of pow: (50, MM) is 50 000 000 000.
    /// </summary>
    public bigint(int value, BigItemEnum pow)
    {
        values[(int)pow] = value;
        Normalize();
    }

    /// <summary>
    /// Reads what ToSaveString wrote.
    /// </summary>
    public bigint(string save)
    {
        var groups = save.Split(',').Select(long.Parse).ToArray();
        Array.Copy(groups, values, Math.Min(groups.Length, Groups));
        Normalize();
    }

    public static implicit operator bigint(int value)
    {
        return new bigint(value);
    }

    /// <summary>
    /// Carries each group's overflow into the next, so every group but the last stays 0 to 999.
    /// </summary>
    public void Normalize()
    {
        for (int i = 0; i < Groups - 1; i++)
        {
            long carry = values[i] >= 0 ? values[i] / 1000 : (values[i] - 999) / 1000;
            values[i] -= carry * 1000;
            values[i + 1] += carry;
        }
    }

    public bool MoreOrEqual(bigint other)
    {
        for (int i = Groups - 1; i >= 0; i--)
        {
            if (values[i] != other.values[i])
            {
                return values[i] > other.values[i];
            }
        }
        return true;
    }

    private static bigint Combine(bigint a, bigint b, int sign)
    {
        var result = new bigint(0);
        for (int i = 0; i < Groups; i++)
        {
            result.values[i] = a.values[i] + sign * b.values[i];
        }
        result.Normalize();
        return result;
    }

    public static bigint operator +(bigint a, bigint b)
    {
        return Combine(a, b, 1);
    }

    public static bigint operator -(bigint a, bigint b)
    {
        return Combine(a, b, -1);
    }

    public static bigint operator *(bigint a, int multiplier)
    {
        var result = new bigint(0);
        for (int i = 0; i < Groups; i++)
        {
            result.values[i] = a.values[i] * multiplier;
        }
        result.Normalize();
        return result;
    }

    public static bigint operator *(int multiplier, bigint a)
    {
        return a * multiplier;
    }

    public string ToSaveString()
    {
        return string.Join(",", values);
    }

    /// <summary>
    /// The short form: below 1000 the plain number, else the highest group with up to two
    /// decimals and its suffix, so 1200 is 1.2K and 50 MM is 50MM.
    /// </summary>
    public override string ToString()
    {
        int top = Groups - 1;
        while (top > 0 && values[top] == 0)
        {
            top--;
        }
        if (top == 0)
        {
            return values[0].ToString();
        }
        double shown = values[top] + values[top - 1] / 10 / 100.0;
        return shown.ToString("0.##", CultureInfo.InvariantCulture) + (BigItemEnum)top;
    }
}
