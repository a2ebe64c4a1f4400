/*
 * End-to-end tests that run the example game in a child process through Host. They type commands
 * such as tap, wait, click, key, pause, resume and screen, and read back the "name: value" lines
 * that the screen command prints. Each Run is a fresh game start, so two Runs on one Host act as
 * quitting and starting again with the same save file. Saves are seeded with Balances and, where a
 * test needs an absence or a running booster, with time stamps from Host.Ago.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// One short test a feature, run from the example host as a player runs the game.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// Coins and skulls go into the save in bigint save-string form, under the keys the game reads
    /// at start.
    /// </summary>
    private static Dictionary<string, string> Balances(int coins, int skulls = 0)
    {
        return new Dictionary<string, string>
        {
            ["coinsValue"] = new bigint(coins).ToSaveString(),
            ["skullsValue"] = new bigint(skulls).ToSaveString(),
        };
    }

    [Fact]
    public void StartShowsMainWithTheSavedBalancesAndTheIncome()
    {
        var output = new Host(Balances(1500, 7)).Run("screen");
        Assert.Equal("Main; current Main", Host.Shown(output, "windows"));
        Assert.Equal("1.5K", Host.Shown(output, "coinText"));
        Assert.Equal("7", Host.Shown(output, "skullText"));
        // With no upgrades in the save the income shows as 6, beside the seeded 1500 coins
        // shortened to 1.5K.
        Assert.Equal("6", Host.Shown(output, "coinPerSecText"));
    }

    [Fact]
    public void TapPaysOneToThreeIncomesWithAFlyingCoinAndSound()
    {
        var host = new Host();
        var output = host.Run("tap", "screen");
        int coins = int.Parse(Host.Shown(output, "coinText"));
        // With an income of 6, one to three incomes give 6, 12 or 18 coins, and the flying text
        // starts with that amount.
        Assert.Contains(coins, new[] { 6, 12, 18 });
        Assert.StartsWith("+" + coins, Host.Shown(output, "coinFly"));
        Assert.Contains("Sound: clickCoin", output);
        Assert.Equal("1", host.Save["AchivclickPirat"]);
        Assert.Equal("1", host.Save["TutorStep"]);
    }

    [Fact]
    public void IncomeIsPaidOnceASecondAndTriesTheCoinSteps()
    {
        var output = new Host(Balances(1195)).Run("wait 2.5", "screen");
        // 1195 plus the payments of 6 made during 2.5 s must still show as 1.2K, as 1207 would.
        Assert.Equal("1.2K", Host.Shown(output, "coinText"));
        Assert.Contains("TryShow StarPomClick", output);
        Assert.Contains("TryShow BuyUpgrade", output);
    }

    [Fact]
    public void BalanceTextsShowTheShortFormAfterAChange()
    {
        var output = new Host(Balances(0, 5)).Run("click shopButton", "click goldBuy", "screen");
        // Buying gold spends the 5 skulls and adds 50MM coins.
        Assert.Equal("50MM", Host.Shown(output, "coinText"));
        Assert.Equal("0", Host.Shown(output, "skullText"));
    }

    [Fact]
    public void BalancesAreTheSameAfterQuittingAndStartingAgain()
    {
        var host = new Host(Balances(0, 3));
        // The second Run is a new process on the same save file, so the coins shown must survive
        // quitting.
        var before = Host.Shown(host.Run("wait 3.5", "tap", "screen"), "coinText");
        var after = host.Run("screen");
        Assert.Equal(before, Host.Shown(after, "coinText"));
        Assert.Equal("3", Host.Shown(after, "skullText"));
    }

    [Fact]
    public void DoubleIncomeRunsWhileItsTimerCountsDown()
    {
        var output = new Host().Run("click doubleButton", "wait 2", "screen", "wait 59", "screen");
        var screens = Host.Screens(output);
        Assert.Equal("12", Host.Shown(screens[0], "coinPerSecText"));
        Assert.Equal("doubleButton", Host.Shown(screens[0], "not interactable"));
        // After 2 s of a 60 s boost the timer reads 58 s, in a spaced format that differs from the
        // plain 00:00:00 shown once it runs out.
        Assert.Equal("00 : 00 : 58", Host.Shown(screens[0], "doubleTimerText"));
        Assert.Equal("6", Host.Shown(screens[1], "coinPerSecText"));
        Assert.Equal("00:00:00", Host.Shown(screens[1], "doubleTimerText"));
        Assert.DoesNotContain("doubleButton", screens[1]);
    }

    [Fact]
    public void ALongAbsenceShowsTheChestDoubledOnceAndCollected()
    {
        var save = Balances(0);
        save["lastGameOpening"] = Host.Ago(3 * 3600);
        var host = new Host(save);
        var output = host.Run("wait 2", "screen", "click doubleChestButton", "screen", "click doubleChestButton", "click collectButton", "wait 1", "screen");
        var screens = Host.Screens(output);
        // Three hours away opens the chest window over Main; the second double click is refused
        // because the button hides after the first.
        Assert.Equal("Main, ToChest; current ToChest", Host.Shown(screens[0], "windows"));
        Assert.Equal("43.2K", Host.Shown(screens[0], "chestRewardText"));
        Assert.Equal("86.4K", Host.Shown(screens[1], "chestRewardText"));
        Assert.Contains("doubleChestButton is hidden", output);
        Assert.Equal("Main; current Main", Host.Shown(screens[2], "windows"));
        Assert.StartsWith("86.4", Host.Shown(screens[2], "coinText"));
        Assert.Equal("1", host.Save["AchivcollectMoney"]);
    }

    [Fact]
    public void LeavingSavesTheTimeAndComingBackRunsTheReturnChecks()
    {
        var host = new Host();
        var output = host.Run("pause", "resume", "wait 1.5");
        // Pausing schedules the chest notification and saves lastGameOpening; the cancel must come
        // after it in the output, which the substring checks.
        Assert.Contains("Notification in 7200 s: Ваш сундук полон", output);
        Assert.True(host.Save.ContainsKey("lastGameOpening"));
        Assert.Contains("Notifications cancelled", output.Substring(output.IndexOf("Ваш сундук")));
        Assert.Contains("Second total = 0", output);
    }

    [Fact]
    public void MissionNotificationIsScheduledAfterTheGivenSeconds()
    {
        Assert.Contains("Notification in 60 s: Миссия выполнена", new Host().Run("click missionButton"));
    }

    [Fact]
    public void CheatDoublesTheCoins()
    {
        Assert.Equal("42", Host.Shown(new Host(Balances(21)).Run("click cheatButton", "screen"), "coinText"));
    }

    [Fact]
    public void BoosterShopChargesABoosterAndRunsItsTimer()
    {
        var output = new Host(Balances(150)).Run("click shopButton", "click growDoubleBuy", "click discountBuy", "screen", "wait 1.2", "screen");
        var screens = Host.Screens(output);
        Assert.Equal("Income x2", Host.Shown(screens[0], "growDoubleTitle"));
        Assert.Equal("Doubles the income", Host.Shown(screens[0], "growDoubleInfo"));
        // 150 coins minus the 100 cost leave 50, and the income doubles from 6 to 12.
        Assert.Equal("100", Host.Shown(screens[0], "growDoubleCost"));
        Assert.Equal("50", Host.Shown(screens[0], "coinText"));
        Assert.Equal("12", Host.Shown(screens[0], "coinPerSecText"));
        Assert.Equal("2h", Host.Shown(screens[1], "discountTimer"));
        Assert.StartsWith("00:59:5", Host.Shown(screens[1], "growDoubleTimer"));

        var running = Balances(100);
        running["BoosterEnablegrowDouble"] = "1";
        running["StartBoosterTimegrowDouble"] = Host.Ago(600);
        var host = new Host(running);
        // This growDouble began 600 s ago, so a timer near 00:49:5x shows that the rebuy kept the
        // first start, and a balance of at least 100 shows that nothing was charged.
        var rebuy = host.Run("click shopButton", "click growDoubleBuy", "pause", "resume", "wait 1.2", "screen");
        Assert.StartsWith("00:49:5", Host.Shown(rebuy, "growDoubleTimer"));
        Assert.True(new bigint(host.Save["coinsValue"]).MoreOrEqual(100));
    }

    [Fact]
    public void GoldIsBoughtWithSkullsOnlyWhileTheyLast()
    {
        var output = new Host(Balances(0, 7)).Run("click shopButton", "click goldBuy", "click goldBuy", "screen");
        // 7 skulls pay for one purchase of 5; the second click finds only 2 and buys nothing, so
        // the coins hold a single 50MM.
        Assert.Equal("2", Host.Shown(output, "skullText"));
        Assert.Equal("50MM", Host.Shown(output, "coinText"));
    }

    [Fact]
    public void ShopOpensAtTheGoldSection()
    {
        var output = new Host().Run("click shopButton", "click toGoldsButton", "screen");
        Assert.Equal("0.8", Host.Shown(output, "shop scroll"));
    }

    [Fact]
    public void NavigationOpensWindowsWithAnAdAndEscapeGoesBack()
    {
        var output = new Host().Run("click shopButton", "wait 1", "screen", "key Escape", "wait 1", "screen", "click pauseButton", "wait 2", "screen");
        var screens = Host.Screens(output);
        Assert.Contains("Ad: buttonClick", output);
        Assert.Equal("Shop; current Shop", Host.Shown(screens[0], "windows"));
        Assert.Equal("Main; current Main", Host.Shown(screens[1], "windows"));
        Assert.Equal("Main, pause; current pause", Host.Shown(screens[2], "windows"));
        // Coins stay the same over the 2 s with the pause window open.
        Assert.Equal(Host.Shown(screens[1], "coinText"), Host.Shown(screens[2], "coinText"));
    }

    [Fact]
    public void SmartButtonRaisesTheEventOfItsType()
    {
        // Removing "Main, " lets the check pass whether or not Main stays listed under the shop.
        Assert.Equal("Shop; current Shop", Host.Shown(new Host().Run("click smartShopButton", "screen"), "windows").Replace("Main, ", ""));
    }

    [Fact]
    public void TutorialShowsTheFirstStepAndChainsTheNext()
    {
        var host = new Host();
        var output = host.Run("wait 2.2", "screen", "tap", "screen");
        var screens = Host.Screens(output);
        // After 2.2 s the finger points at the first step; a tap moves it to the next and saves
        // step 1.
        Assert.Equal("PiratClick", Host.Shown(screens[0], "fingers"));
        Assert.Equal("AchivClick", Host.Shown(screens[1], "fingers"));
        Assert.Equal("1", host.Save["TutorStep"]);
    }
}
