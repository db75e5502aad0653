using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WaveTests : SceneTest
{
    [Fact]
    public void StartButtonPlaysTheFirstEasyWave()
    {
        var level = new Level();
        level.Run(0.02f);
        Assert.True(level.startButton.activeSelf);

        level.spawner.StartNextWave();
        level.Run(2.5f);
        Assert.Equal(1, level.waves.curWave);
        Assert.Equal("Round: 1", level.roundText.text);
        Assert.False(level.startButton.activeSelf);
        Bloon_Health_Move[] balloons = Object.FindObjectsOfType<Bloon_Health_Move>();
        Assert.Equal(3, balloons.Length);

        GameObject dart = Level.Trigger(new GameObject("Dart"), balloons[0].transform.position, 0.1f);
        Level.Add<Projectile_Basic>(dart, ("projectileHealth", 1));
        level.Touch(dart, balloons[0].gameObject);
        level.Run(0.02f);
        Assert.True(balloons[0] == null);
        Assert.Equal("Money: 655", level.moneyText.text);

        level.Run(4.5f);
        Assert.Equal("Lives: 99", level.livesText.text);
    }
}
