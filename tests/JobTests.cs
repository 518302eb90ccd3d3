using UnityEngine;
using Xunit;

/// <summary>One short test a job of shared/jobs.md, through the example's scene.</summary>
public class JobTests
{
    [Fact]
    public void Job05_CoinAddsItsPriceToCoinsAndTextsOnceAndIsGoneThreeSecondsLater()
    {
        Game.Start();
        Game.Play();
        GameObject coin = Game.Put(Scenes.CoinPrefab, 2);
        Host.RunSeconds(0.5f);
        Assert.Equal(Game.Score.coinprice, Game.Pref("KeyCoinsScore"));
        Assert.Equal("1", Game.Score.coinmenuscore[1].text);
        Host.RunSeconds(2.4f);
        Assert.True(coin);
        Host.RunSeconds(0.6f);
        Assert.False(coin);
        Assert.Equal(1, Game.Pref("KeyCoinsScore"));
        Game.NoExceptions();
    }
}
