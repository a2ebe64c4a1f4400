using Xunit;

public class JobTests
{
    [Fact]
    public void StartShowsMainWithTheSavedBalancesAndTheIncome()
    {
        var output = new Host().Run("screen");
        Assert.Equal("Main; current Main", Host.Shown(output, "windows"));
        Assert.Equal("6", Host.Shown(output, "coinPerSecText"));
    }
}
