/*
 * Runs the example host through scripted input and checks its shown screen state and save values.
 * The areas covered are the chest pay after an absence, the double timer and booster resumed from
 * the save, tutorial steps, window stacking, and refused closing. Each test builds a Host from an
 * optional save dictionary, runs commands such as wait, click, key and screen, then reads one
 * named field with Host.Shown. Host.Screens splits the output so that index n matches the n-th
 * screen command.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the features rest on, run from the example host.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ChestPaysAShortAbsenceAtOnceAndAStillShowingChestFirst()
    {
        // A 100-second absence ends on Main with no other window, and the coin text only has to
        // fall within a band.
        var shortAway = new Host(new Dictionary<string, string> { ["lastGameOpening"] = Host.Ago(100) }).Run("wait 1.5", "screen");
        Assert.Equal("Main; current Main", Host.Shown(shortAway, "windows"));
        Assert.InRange(int.Parse(Host.Shown(shortAway, "coinText")), 606, 618);

        // After three hours away, with a pause and resume in between, only the leading digits of
        // the coin text are fixed.
        var longAway = new Host(new Dictionary<string, string> { ["lastGameOpening"] = Host.Ago(3 * 3600) }).Run("wait 2", "pause", "resume", "wait 1.5", "screen");
        Assert.StartsWith("43.2", Host.Shown(longAway, "coinText"));
    }

    [Fact]
    public void DoubleTimerIsResumedFromTheSave()
    {
        // A double timer left 20 seconds ago is still running on start, so income reads 12, the
        // countdown shows thirty-odd seconds and the button stays locked.
        var output = new Host(new Dictionary<string, string> { ["TimerExit"] = Host.Ago(20) }).Run("wait 0.2", "screen");
        Assert.Equal("12", Host.Shown(output, "coinPerSecText"));
        Assert.StartsWith("00 : 00 : 3", Host.Shown(output, "doubleTimerText"));
        Assert.Equal("doubleButton", Host.Shown(output, "not interactable"));
    }

    [Fact]
    public void BoosterIsResumedFromTheSaveDoublesTheIncomeAndEnds()
    {
        var save = new Dictionary<string, string>
        {
            ["BoosterEnablegrowDouble"] = "1",
            ["StartBoosterTimegrowDouble"] = Host.Ago(3596),
        };
        var host = new Host(save);
        // Each screen command adds one dump, so screens[0] to screens[3] are main, the shop while
        // the booster runs, the shop after it ran out, and main again.
        var screens = Host.Screens(host.Run("wait 1.5", "screen", "click shopButton", "wait 1", "screen", "wait 4", "screen", "key Escape", "wait 1", "screen"));
        Assert.Equal("12", Host.Shown(screens[0], "coinPerSecText"));
        Assert.StartsWith("00:00:0", Host.Shown(screens[1], "growDoubleTimer"));
        Assert.Equal("1h", Host.Shown(screens[2], "growDoubleTimer"));
        // Income falls from 12 to 6 once the booster ends, and its save flag is cleared.
        Assert.Equal("6", Host.Shown(screens[3], "coinPerSecText"));
        Assert.Equal("0", host.Save["BoosterEnablegrowDouble"]);
    }

    [Fact]
    public void TutorialStepWaitsOffMainAndShowsOnReturn()
    {
        var output = new Host().Run("click shopButton", "wait 2.5", "click shopClose", "screen");
        // Opening the shop before the finger appears makes the step wait for Main, and the double
        // space in the expected log text is kept as logged.
        Assert.Contains("WaitMain windows for  PiratClick", output);
        Assert.Equal("PiratClick", Host.Shown(output, "fingers"));
    }

    [Fact]
    public void TutorialBrokenStepCompletesAtOnce()
    {
        // A step marked broken in the save is skipped, so the next finger shows and TutorStep
        // becomes 1.
        var host = new Host(new Dictionary<string, string> { ["Tutor breakPiratClick"] = "1" });
        var output = host.Run("wait 2.2", "screen");
        Assert.Equal("AchivClick", Host.Shown(output, "fingers"));
        Assert.Equal("1", host.Save["TutorStep"]);
    }

    [Fact]
    public void TutorialStepShowingAtQuitShowsAgainOnStart()
    {
        // When Tutor save equals the current step, that step shows again, while -1 leaves no
        // finger.
        var showing = new Host(new Dictionary<string, string> { ["TutorStep"] = "2", ["Tutor save"] = "2" });
        Assert.Equal("TimerClick", Host.Shown(showing.Run("wait 2.2", "screen"), "fingers"));

        var notShowing = new Host(new Dictionary<string, string> { ["TutorStep"] = "2", ["Tutor save"] = "-1" });
        Assert.Equal("", Host.Shown(notShowing.Run("wait 2.2", "screen"), "fingers"));
    }

    [Fact]
    public void PopupStacksOverItsWindowAndClosesBackToIt()
    {
        var screens = Host.Screens(new Host().Run("click settingButton", "wait 1", "screen", "click settingClose", "wait 1", "screen"));
        Assert.Equal("Main, Setting; current Setting", Host.Shown(screens[0], "windows"));
        Assert.Equal("Main; current Main", Host.Shown(screens[1], "windows"));
    }

    [Fact]
    public void FullWindowOverAPopupHidesTheChainAndGoesBackToTheFullWindow()
    {
        var screens = Host.Screens(new Host().Run("click settingButton", "wait 1", "click smartShopButton", "wait 1", "screen", "key Escape", "wait 1", "screen"));
        Assert.Equal("Shop; current Shop", Host.Shown(screens[0], "windows"));
        Assert.Equal("Main; current Main", Host.Shown(screens[1], "windows"));
    }

    [Fact]
    public void ClosingIsRefusedWhileAShowRuns()
    {
        // Escape comes while the shop is still animating in, so it is refused and Shop stays
        // current.
        var output = new Host().Run("click shopButton", "key Escape", "screen");
        Assert.Contains("Animated right Now", output);
        Assert.EndsWith("current Shop", Host.Shown(output, "windows"));
    }
}
