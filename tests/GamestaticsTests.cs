using UnityEngine;
using Xunit;

/// <summary>Buying a bus: the rules that need no scene.</summary>
public class GamestaticsTests
{
    public GamestaticsTests() => new Game();

    [Fact]
    public void UnlockFlightMarksTheBusBoughtAndGetunlockedFlightReturnsTheHighest()
    {
        PlayerPrefs.SetString(gameprefs.bus1Bought, "true");
        Assert.Equal(1, gamestatics.getunlockedFlight());

        // Buying also sets the bus's Buy flag to 1.
        gamestatics.unlockFlight(3);

        Assert.Equal("true", PlayerPrefs.GetString(gameprefs.bus3Bought));
        Assert.Equal(1, PlayerPrefs.GetInt("bus3Buy"));
        Assert.Equal(3, gamestatics.getunlockedFlight());
        // There is no bus 6, so the highest unlocked bus stays at 3.
        gamestatics.unlockFlight(6);
        Assert.Equal(3, gamestatics.getunlockedFlight());
    }

    [Theory]
    [InlineData(2, 30000)]
    [InlineData(3, 60000)]
    [InlineData(4, 100000)]
    [InlineData(5, 150000)]
    public void CheckToUnlockFlightNeedsTheBusPrice(int bus, int price)
    {
        // One coin short of the price must fail and leave SpendAmt at 0.
        PlayerPrefs.SetInt("Score", price - 1);
        Assert.False(gamestatics.checkToUnlockFlight(bus));
        Assert.Equal(0, PlayerPrefs.GetInt("SpendAmt" + bus));

        PlayerPrefs.SetInt("Score", price);
        Assert.True(gamestatics.checkToUnlockFlight(bus));
        Assert.Equal(1, PlayerPrefs.GetInt("SpendAmt" + bus));
        Assert.Equal(price, gamestatics.UnlockScore(bus));
    }

    [Fact]
    public void CheckToUnlockFlightAlwaysUnlocksBusOneAndNoOtherNumber()
    {
        // Bus 1 unlocks with no score at all.
        Assert.True(gamestatics.checkToUnlockFlight(1));
        PlayerPrefs.SetInt("Score", 1000000);
        Assert.False(gamestatics.checkToUnlockFlight(6));
    }
}
