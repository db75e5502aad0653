/*
 * Drives the wave system through whole rounds in a simulated scene. Each test builds a Level,
 * advances time with Run or Steps, and forces state with Engine.Set before it checks wave
 * counters, spawned clones, UI text and button visibility. The wave counter moves in half steps. A
 * value ending in .5 is the pause between rounds, StartNextWave adds 0.5 and allows spawning, and
 * the round ends when the counter reaches the next .5. Spawns are counted by clone name through
 * Clones, with Markers supplying numbered placeholder prefabs. Parallel execution is turned off
 * for the assembly, so tests that all act on the global scene through static helpers run one at a
 * time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
        // Two and a half seconds into the first easy round, three balloons are on the field.
        Assert.Equal(3, balloons.Length);

        GameObject dart = Level.Trigger(new GameObject("Dart"), balloons[0].transform.position, 0.1f);
        Level.Add<Projectile_Basic>(dart, ("projectileHealth", 1));
        // The dart has one point of projectile health and touches the first balloon; one frame
        // later that balloon is gone and the money label reads 655.
        level.Touch(dart, balloons[0].gameObject);
        level.Run(0.02f);
        Assert.True(balloons[0] == null);
        Assert.Equal("Money: 655", level.moneyText.text);

        // After 4.5 more seconds with no further hits, the lives label reads 99.
        level.Run(4.5f);
        Assert.Equal("Lives: 99", level.livesText.text);
    }

    // Each round spawns a batch of every regular type up to enemyPerLevel, then its boss slots.
    [Theory]
    [InlineData("easy", 0.5, "T0:6")]
    [InlineData("easy", 5.5, "T0:8 T1:8 T2:8 T12:1")]
    [InlineData("medium", 2.5, "T0:10 T1:10 T2:10 T3:10 T4:10 T5:10 T12:1")]
    [InlineData("hard", 12.5, "T0:10 T1:10 T2:10 T3:10 T4:10 T5:10 T6:10 T7:10 T8:10 T9:10 T10:10 T12:2 T13:1")]
    public void StartButtonPlaysARoundOfItsDifficulty(string mode, double pause, string spawned)
    {
        var level = new Level(mode);
        // Fourteen numbered markers replace the spawn list, so each spawned type can be counted by
        // index T0 to T13. curWave is forced to the pause value given by the case.
        Engine.Set(level.waves, "thingsToSpawn", Markers(14));
        Engine.Set(level.waves, "curWave", pause);
        Steps(1);

        level.spawner.StartNextWave();
        Steps(1, 0.1f);
        // Starting from a pause value adds 0.5, e.g. 5.5 becomes 6, and spawning is switched on.
        Assert.Equal(pause + 0.5, level.waves.curWave);
        Assert.True(level.spawner.AllowedtoSpawn);
        // Steps of 0.1 seconds until the counter reaches the next pause value, capped at 2000
        // steps (200 seconds) so a round that never ends fails instead of hanging.
        for (int i = 0; i < 2000 && level.waves.curWave != pause + 1; i++) Engine.Step(0.1f);

        Assert.Equal(pause + 1, level.waves.curWave);
        Assert.False(level.spawner.AllowedtoSpawn);
        // Lists only the types with at least one clone, as T index and count; for the easy 5.5
        // case that is eight each of T0 to T2 plus one T12.
        Assert.Equal(spawned, string.Join(" ", Enumerable.Range(0, 14).Where(i => Clones("T" + i) > 0).Select(i => $"T{i}:{Clones("T" + i)}")));
        // The round label is expected to read Round: 1 even though curWave was forced higher, so
        // the label is not driven by the forced value here.
        Assert.Equal("Round: 1", level.roundText.text);
        Steps(20, 0.1f);
        // Splitting on spaces and colons alternates names and counts, so odd positions are counts:
        // 8+8+8+1 = 25 for the easy 5.5 case. Two seconds later the number of clone objects must
        // still equal that sum, so nothing spawns after the round ends.
        Assert.Equal(spawned.Split(' ', ':').Where((_, i) => i % 2 == 1).Sum(int.Parse), Object.FindObjectsOfType<GameObject>().Count(g => g.name.EndsWith("(Clone)")));
    }

    [Fact]
    public void PastRoundTwentyTheWaveStaysAtTwentyAndAHalf()
    {
        var level = new Level("hard");
        Engine.Set(level.waves, "curWave", 20.5);
        Steps(1);
        level.spawner.StartNextWave();
        Steps(1);
        // At 20.5 in hard mode, StartNextWave leaves the counter unchanged instead of moving it to
        // 21.
        Assert.Equal(20.5, level.waves.curWave);
    }

    [Fact]
    public void EndOfWaveShowsTheStartButtonAndTipsAndLetsTheLevelBeWon()
    {
        var level = new Level();
        Text[] tips = { Level.NewText("Tip1"), Level.NewText("Tip2"), Level.NewText("Tip3") };
        // Each tip label gets 21 strings, tipN.0 to tipN.20; the shown text is at index 1 at start
        // and index 2 after the first round ends.
        string[][] texts = Enumerable.Range(1, 3).Select(n => Enumerable.Range(0, 21).Select(i => $"tip{n}.{i}").ToArray()).ToArray();
        Component<TipsText>("Tips", ("waveLevelObject", level.spawnPoint), ("textToChange", tips[0]), ("textToChange2", tips[1]),
            ("textToChange3", tips[2]), ("tipsText", texts[0]), ("tipsText2", texts[1]), ("tipsText3", texts[2]));
        level.Run(0.02f);
        Assert.True(level.tipCanvas.activeSelf);
        Assert.Equal("tip1.1 tip2.1 tip3.1", string.Join(" ", tips.Select(t => t.text)));

        level.spawner.StartNextWave();
        // Log captures output while the level runs, and no exception may appear even though the
        // tip canvas has just been hidden.
        Assert.DoesNotContain("Exception", Log(() => level.Run(0.04f))); // the hidden tip canvas is still read
        Assert.False(level.startButton.activeSelf);
        Assert.False(level.tipCanvas.activeSelf);
        Assert.False(level.win.canWin);

        level.Run(12); // six balloons spawn and escape, each counting one
        EndofWaveCondition end = level.endConditionHolder.GetComponent<EndofWaveCondition>();
        // defOrEscNmes counts defeated or escaped balloons; six of them close the round, which
        // brings back the start button and tip canvas and sets canWin.
        Assert.Equal(6, end.defOrEscNmes);
        Assert.True(level.startButton.activeSelf);
        Assert.True(level.tipCanvas.activeSelf);
        Assert.True(level.win.canWin);
        Assert.Equal("tip1.2 tip2.2 tip3.2", string.Join(" ", tips.Select(t => t.text)));

        // Clicking the tip canvas hides only the tips; the start button stays visible.
        level.tipCanvas.GetComponentInChildren<ClickToDisappear>().makeMeDisappear();
        level.Run(0.02f);
        Assert.False(level.tipCanvas.activeSelf);
        Assert.True(level.startButton.activeSelf);

        var button = Component<ButtonRoundText>("Button", ("Textfield", Level.NewText("Label")));
        button.SetText("Start Round 2");
        Assert.Equal("Start Round 2", button.Textfield.text);
    }

    [Theory]
    [InlineData("E", "1:-9.22 5:3.27 9:-9.22 12:3.27 16:-9.22 19:-9.22")]
    [InlineData("M", "1:0 2:-6.7 3:9.31 6:-6.7 7:9.31 11:-6.7 12:9.34 17:9.34")]
    [InlineData("N", "1:0 2:-7.19 4:-0.2 6:-7.19 9:-0.2 11:-7.19")]
    public void SpawnLocatorsMoveTheSpawnerForTheWave(string locator, string xByWave)
    {
        var spawner = new GameObject("Spawner");
        // The locator type is looked up by name in the Game assembly, so E, M and N select
        // ESpawnLocator, MSpawnLocator and NSpawnLocator.
        spawner.AddComponent(System.Type.GetType(locator + "SpawnLocator, Game"));
        var waves = spawner.AddComponent<WaveLevelsV2>();
        // The wave component is disabled so it does not move curWave itself. The test sets each
        // wave number directly and checks the spawner's x after one step, to three decimals; in
        // the E case, wave 5 puts it at 3.27 and wave 9 back at -9.22.
        waves.enabled = false;
        foreach (string[] pair in xByWave.Split(' ').Select(p => p.Split(':')))
        {
            waves.curWave = double.Parse(pair[0]);
            Steps(1);
            Assert.Equal(float.Parse(pair[1]), spawner.transform.position.x, 3);
        }
    }

    [Fact]
    public void LootSpawnerSpawnsEverySpawnFrequencyWhileAllowed()
    {
        var loot = Component<LootBloonSpawner>("LootSpawner", ("LootBloonOject", Markers(1)[0]), ("spawnAble", true));
        Steps(205);
        // After 205 steps exactly three T0 clones exist, and none are added once AllowedtoSpawn is
        // cleared.
        Assert.Equal(3, Clones("T0"));
        loot.AllowedtoSpawn = false;
        Steps(200);
        Assert.Equal(3, Clones("T0"));
    }

    [Fact]
    public void EachManualSpawnerButtonSpawnsItsOwnPrefab()
    {
        var spawner = Component<Manual_Bloon_Spawner>("ManualSpawner");
        var fields = typeof(Manual_Bloon_Spawner).GetFields();
        foreach (var field in fields) field.SetValue(spawner, Level.Inactive(field.Name));
        // Buttons are matched to fields by name, case-insensitively: a method named spawn plus the
        // field's name must exist for each field, and Single throws if a field matches none or
        // several.
        var buttons = typeof(Manual_Bloon_Spawner).GetMethods().Where(m => m.Name.StartsWith("spawn")).ToList();
        Assert.Equal(fields.Length, buttons.Count);
        foreach (var button in buttons)
        {
            string prefab = fields.Single(f => "spawn" + f.Name.ToLower() == button.Name.ToLower()).Name;
            button.Invoke(spawner, null);
            Assert.Equal(1, Clones(prefab));
        }
    }

    [Fact]
    public void PrototypeWaveHandlerSendsThreeWavesAndShowsTheButtonWhenTheCountRunsOut()
    {
        GameObject button = Level.Inactive("StartButton");
        var handler = Component<Bloon_Wave_Handler_Proto>("WaveHandler", ("startRoundButton", button), ("exampleBloon", Markers(1)[0]));
        Steps(1);
        Assert.True(button.activeSelf);
        button.SetActive(false);

        (int count, float interval)[] waves = { (25, 1f), (50, 0.5f), (50, 0.1f) };
        int total = 0;
        foreach (var (count, interval) in waves)
        {
            handler.startNextWave();
            // At 0.05 seconds a step, 59 steps (2.95 s) show no new balloon and two more (3.05 s)
            // show the first, so each wave starts about three seconds after the call.
            Steps(59, 0.05f);
            Assert.Equal(total, Clones("T0"));
            Steps(2, 0.05f);
            Assert.Equal(total + 1, Clones("T0"));
            // The rest of the wave takes (count - 1) * interval seconds. That is 24 s or 480 steps
            // for the first wave, 490 steps for the second and 98 for the third, ending at 25, 75
            // and 125 balloons.
            Steps((int)System.Math.Round((count - 1) * interval / 0.05f), 0.05f);
            Assert.Equal(total += count, Clones("T0"));
            Steps(40, 0.05f);
            Assert.Equal(total, Clones("T0"));
        }
        // checkBloonCount is called once per balloon sent; after 124 of the 125 the button is
        // still hidden, and the last call shows it.
        for (int i = 0; i < total - 1; i++) handler.checkBloonCount();
        Assert.False(button.activeSelf); // one balloon is still out
        handler.checkBloonCount();
        Assert.True(button.activeSelf);
    }

    [Fact]
    public void GhostBalloonGoesOnceTheSpawnerMaySpawnAndNullBalloonOnItsFirstFrame()
    {
        var level = new Level();
        level.Run(0.02f);
        var ghost = Component<Ghost_Bloon_Script>("Ghost");
        var nullBloon = Component<NullBloonFunction>("Null");
        // After two steps the null balloon has removed itself, while the ghost remains until
        // spawning starts.
        Steps(2);
        Assert.True(ghost != null);
        Assert.True(nullBloon == null);
        level.spawner.StartNextWave();
        Steps(1);
        Assert.True(ghost == null);
    }
}
