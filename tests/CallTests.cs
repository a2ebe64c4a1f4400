/*
 * Unit tests that call the game's code directly in the test process: the event manager by enum and
 * string name, JSON config arrays, two sequence helpers, the singleton lookup, a popup window and
 * the bigint number type. The bigint cases read its save string as nine comma-separated groups,
 * lowest first, each holding up to 999 before it carries into the next. Its short text shows the
 * highest non-zero group with a suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonEnums;
using UnityEngine;
using Xunit;

/// <summary>
/// The features that are calls, and bigint, called in this process.
/// </summary>
public class CallTests
{
    [Serializable]
    public class Island
    {
        public int id;
        public string name;
    }

    [Fact]
    public void EnumAndStringNamesReachOneEventAndUnknownNamesOnlyLog()
    {
        int calls = 0;
        EventManager.AddListener(ButtonType.RewardButton, () => calls++);
        // The string name and the enum value reach the same listener, so calls becomes 2.
        EventManager.TriggerAction("RewardButton");
        EventManager.TriggerAction(ButtonType.RewardButton);
        Assert.Equal(2, calls);

        EventManager.RemoveActionListener("RewardButton");
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured because an unknown event name is only reported there, with no
        // exception and no call.
        Console.SetOut(output);
        EventManager.TriggerAction(ButtonType.RewardButton);
        Console.SetOut(console);
        Assert.Equal(2, calls);
        Assert.False(EventManager.IsContainEvents("RewardButton"));
        Assert.Contains("Error: Event manager do not contain Event with name", output.ToString());
    }

    [Fact]
    public void ConfigArrayTextBecomesAnArray()
    {
        var islands = ConfigManager.ReadConfig<Island>("[{\"id\": 1, \"name\": \"Tortuga\"}, {\"id\": 2, \"name\": \"Nassau\"}]");
        Assert.Equal(new[] { "1 Tortuga", "2 Nassau" }, islands.Select(p => p.id + " " + p.name));
    }

    [Fact]
    public void SequencesPairUpToTheShorterAndFindTheFirstMatch()
    {
        // Pairs stop at the shorter sequence, so the 3 has no partner; FindIndex gives the first
        // match, index 1 of the two 7s, and -1 when nothing matches.
        Assert.Equal(new[] { "1a", "2b" }, new[] { 1, 2, 3 }.JoinByPosition(new[] { "a", "b" }, (n, s) => n + s));
        Assert.Equal(1, new[] { 5, 7, 7 }.FindIndex(p => p == 7));
        Assert.Equal(-1, new[] { 5, 7, 7 }.FindIndex(p => p == 9));
    }

    [Fact]
    public void SingletonIsTheSceneComponentElseANewObject()
    {
        var inScene = new GameObject("Levels", typeof(LevelController)).GetComponent<LevelController>();
        Assert.Same(inScene, LevelController.Instance);
        // No UpgradeController exists in the scene, so Instance makes a new object named after the
        // type and returns that same one on the next access.
        Assert.Equal("UpgradeController", UpgradeController.Instance.gameObject.name);
        Assert.Same(UpgradeController.Instance, UpgradeController.Instance);
    }

    [Fact]
    public void PopupOpenedOverNoWindowClosesToNone()
    {
        var changes = new List<NavigationButtonType>();
        Windows.OnChangeActiveWindows += changes.Add;
        var gameObject = new GameObject("Popup");
        gameObject.SetActive(false);
        var popup = (Windows)gameObject.AddComponent(typeof(Windows));
        popup.type = WindowsTypePopup.popup;
        popup.item = gameObject.GetComponent<RectTransform>();

        // Showing Default with this popup registered and then closing it reports Default both
        // times and leaves the popup inactive.
        Windows.ShowWindows(NavigationButtonType.Default);
        EngineLoop.Frame(1);
        Windows.CloseCurrentWindows();
        EngineLoop.Frame(1);
        Windows.OnChangeActiveWindows -= changes.Add;
        Assert.False(gameObject.activeSelf);
        Assert.Equal(new[] { NavigationButtonType.Default, NavigationButtonType.Default }, changes);
    }

    [Fact]
    public void BigintCarriesEachGroupIntoTheNext()
    {
        // 999K + 999 + 1: the units reach 1000 and carry into K, which reaches 1000 and carries
        // into M, leaving only the third group at 1.
        Assert.Equal("0,0,1,0,0,0,0,0,0", (new bigint(999, BigItemEnum.K) + new bigint(999) + 1).ToSaveString());
        // 500 SE doubled is 1000 SE, which carries into the ninth and last group.
        Assert.Equal("0,0,0,0,0,0,0,0,1", (new bigint(500, BigItemEnum.SE) * 2).ToSaveString());
        Assert.Equal("1.2K", (2 * new bigint(600)).ToString());
    }

    [Fact]
    public void BigintSaveStringRoundTrips()
    {
        var value = new bigint(123, BigItemEnum.T) + new bigint(45678);
        Assert.Equal(value.ToSaveString(), new bigint(value.ToSaveString()).ToSaveString());
        // 123T + 45678 is 123.000045678T, which shows as 123T because both decimals are zero.
        Assert.Equal("123T", new bigint(value.ToSaveString()).ToString());
    }

    [Fact]
    public void BigintShortFormShowsTheHighestGroupWithUpToTwoDecimals()
    {
        Assert.Equal("999", new bigint(999).ToString());
        Assert.Equal("1.2K", new bigint(1200).ToString());
        // 1.999K shows as 1.99K, so the decimals are cut, not rounded.
        Assert.Equal("1.99K", new bigint(1999).ToString());
        Assert.Equal("50MM", new bigint(50, BigItemEnum.MM).ToString());
    }

    [Fact]
    public void BigintComparesAndSubtractsAcrossGroups()
    {
        Assert.True(new bigint(1, BigItemEnum.K).MoreOrEqual(999));
        Assert.False(new bigint(999).MoreOrEqual(new bigint(1, BigItemEnum.K)));
        Assert.True(new bigint(1000).MoreOrEqual(new bigint(1, BigItemEnum.K)));
        Assert.Equal("999", (new bigint(1, BigItemEnum.K) - 1).ToString());
        Assert.Equal("999K", (new bigint(1, BigItemEnum.M) - new bigint(1, BigItemEnum.K)).ToString());
        // 5 - 6 falls below zero, so it is not at least 0.
        Assert.False((new bigint(5) - 6).MoreOrEqual(0));
    }
}
