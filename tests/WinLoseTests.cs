/*
 * Checks how a level ends. Balloons escaping through the end trigger cost lives and count toward
 * the round, and lives below zero show the game over screen. Reaching a difficulty's last round
 * shows a win message, sets unlock flags on the LevelUnlockHolder and offers the next difficulty.
 * Unlock flags are read by reflection over the fields of LevelUnlocks. Some tests load another
 * scene to check that the holder and its flags carry over to a later level or the main menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WinLoseTests : SceneTest
{
    /// <summary>
    /// Joins with spaces the names of the LevelUnlocks fields that are true on the holder found by
    /// name. An empty string means nothing is unlocked, and the expected strings rely on the order
    /// GetFields returns.
    /// </summary>
    static string Unlocked() => string.Join(" ", typeof(LevelUnlocks).GetFields()
        .Where(f => (bool)f.GetValue(GameObject.Find("LevelUnlockHolder").GetComponent<LevelUnlocks>())).Select(f => f.Name));

    [Fact]
    public void EscapingBalloonCostsItsTypesDamageCountsOneAndLivesBelowZeroEndTheGame()
    {
        var level = new Level(lives: 20);
        // Places an instance of the named balloon prefab straight on the end trigger, so it
        // escapes without travelling the path.
        GameObject Escape(string kind) => Object.Instantiate(level.bloons[kind], level.endTrigger.transform.position, Quaternion.identity);
        level.Run(0.02f);
        level.spawner.StartNextWave();
        level.Run(0.02f);
        GameObject yellow = Escape("yellow");
        level.Run(0.04f);
        Assert.True(yellow == null);
        // With 20 lives, a yellow balloon costs 8, leaving 12, and counts as one escape; the round
        // is still running, so the start button stays hidden.
        Assert.Equal("Lives: 12", level.livesText.text);
        Assert.Equal(1, level.endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes);
        Assert.False(level.startButton.activeSelf);
        // The lives label turns red on damage and is white again after four seconds.
        Assert.Equal(Color.red, level.livesText.color);
        level.Run(4);
        Assert.Equal(Color.white, level.livesText.color);
        Assert.False(level.bloonDoomBox.activeSelf);

        for (int i = 0; i < 4; i++) Escape("red");
        Escape("pink"); // the round's sixth escape takes the lives below zero
        level.Run(0.04f);
        // Four reds and a pink together take 20 more lives, and 12 - 20 = -8. This ends the game:
        // play again, quit and the blocker are shown, while next level and start are hidden.
        Assert.Equal("Lives: -8", level.livesText.text);
        Assert.Equal("Game Over!", level.loseText.text);
        Assert.True(level.bloonDoomBox.activeSelf && level.playAgainButton.activeSelf && level.quitButton.activeSelf && level.buttonBlocker.activeSelf);
        Assert.False(level.nextLevelButton.activeSelf || level.startButton.activeSelf);
    }

    [Fact]
    public void KillAllBloonsRemovesAnyAgentThatEntersIt()
    {
        var level = new Level();
        GameObject killer = Level.Trigger(new GameObject("Killer"), Vector3.zero, 1);
        killer.AddComponent<KillAllBloons>();
        GameObject moab = Object.Instantiate(level.bloons["moab"], Vector3.zero, Quaternion.identity);
        GameObject rock = Level.Trigger(new GameObject("Rock"), Vector3.zero, 1);
        level.Run(0.02f);
        level.Touch(moab, killer);
        level.Touch(rock, killer);
        level.Run(0.02f);
        Assert.True(moab == null);
        // Only the balloon is removed; the rock has a trigger but no balloon component and
        // survives.
        Assert.True(rock != null);
    }

    [Theory]
    [InlineData("SEF", "easy", 10.5, "You beat Hill Ville Stage 1!", "SEFMedium")]
    [InlineData("VALDAVIO", "easy", 10.5, "You beat Theater Stage 1!", "VALDAVIOMedium")]
    [InlineData("LTE", "easy", 10.5, "You beat Aquatics Stage 1!", "LTEMedium")]
    [InlineData("CTD", "easy", 10.5, "You beat Maze Stage 1!", "CTDMedium")]
    [InlineData("EHS", "easy", 10.5, "You beat Cave-In Stage 1!", "SEFEasy EHSMedium")]
    [InlineData("SEF", "medium", 15.5, "You beat Hill Ville Stage 2!", "SEFHard")]
    [InlineData("VALDAVIO", "medium", 15.5, "You beat Theater Stage 2!", "VALDAVIOHard")]
    [InlineData("LTE", "medium", 15.5, "You beat Aquatics Stage 2!", "LTEHard")]
    [InlineData("CTD", "medium", 15.5, "You beat Maze Stage 2!", "CTDHard")]
    [InlineData("EHS", "medium", 15.5, "You beat Cave-In Stage 2!", "EHSHard CTDEasy")]
    [InlineData("SEF", "hard", 20.5, "You beat Hill Ville Stage 3!", "LTEEasy")]
    [InlineData("VALDAVIO", "hard", 20.5, "You beat Theater Stage 3!", "")]
    [InlineData("LTE", "hard", 20.5, "You beat Aquatics Stage 3!", "lock2")]
    [InlineData("CTD", "hard", 20.5, "You beat Maze Stage 3!", "lock1")]
    [InlineData("EHS", "hard", 20.5, "You beat Cave-In Stage 3!", "")]
    public void WinningTheLastRoundUnlocksTheNextLevels(string map, string mode, double lastRound, string text, string unlocks)
    {
        var level = new Level(mode, map);
        // One round before the last, nothing is won. Setting curWave to the last pause value (10.5
        // easy, 15.5 medium, 20.5 hard) shows the stage's win text.
        Engine.Set(level.waves, "curWave", lastRound - 1);
        level.Run(0.04f);
        Assert.Equal("", level.winText.text);

        Engine.Set(level.waves, "curWave", lastRound);
        level.Run(0.04f);
        Assert.Equal(text, level.winText.text);
        // Each win sets its own flags. Most maps unlock their next difficulty, and easy Cave-In
        // also unlocks SEFEasy. Hard wins unlock another map's easy level or one of the two locks,
        // while Theater and Cave-In hard set nothing. The next level button is shown for every
        // mode but hard.
        Assert.Equal(unlocks, Unlocked());
        Assert.True(level.playAgainButton.activeSelf && level.quitButton.activeSelf && level.buttonBlocker.activeSelf);
        Assert.Equal(mode != "hard", level.nextLevelButton.activeSelf);
    }

    [Fact]
    public void NoWinWithoutLivesOrWithTwoModesSet()
    {
        // Lives of -1 block the win even when W forces the win values.
        var level = new Level("easy", lives: -1);
        level.Run(0.02f);
        Input.Press(KeyCode.W); // forces the win values
        level.Run(0.04f);
        Assert.Equal("", level.winText.text);

        Engine.Reset();
        level = new Level("easy");
        // Setting hardMode on an easy level at its winning round also gives no win text.
        level.waves.hardMode = true;
        Engine.Set(level.waves, "curWave", 10.5);
        level.Run(0.04f);
        Assert.Equal("", level.winText.text);
    }

    [Fact]
    public void WKeyWinsAndBothLocksOpenTheaterEasyAcrossScenes()
    {
        // Winning hard Maze with the W key sets lock1 alone.
        new Level("hard", "CTD").Run(0.02f);
        Input.Press(KeyCode.W);
        Steps(2);
        Assert.Equal("lock1", Unlocked());

        SceneManager.LoadScene("LTE_Level_Map_Hard");
        var level = new Level("hard", "LTE");
        level.Run(0.02f);
        // After the next scene loads, exactly one active LevelUnlocks is the holder found by name,
        // so the flags set before the load are still read.
        Assert.Single(Object.FindObjectsOfType<LevelUnlocks>().Where(u => u.gameObject.activeInHierarchy && u.gameObject == GameObject.Find("LevelUnlockHolder")));
        Input.Release(KeyCode.W);
        Input.Press(KeyCode.W);
        Steps(2);
        // W forces the wave to the hard final value 20.5. With lock1 already set, this win adds
        // lock2, and both locks together unlock VALDAVIOEasy.
        Assert.Equal(20.5, level.waves.curWave);
        Assert.Equal("You beat Aquatics Stage 3!", level.winText.text);
        Assert.Equal("VALDAVIOEasy lock1 lock2", Unlocked());
    }

    [Fact]
    public void MenuShowsTheButtonsOfLevelsUnlockedInAnEarlierScene()
    {
        var level = new Level("easy", "EHS");
        Engine.Set(level.waves, "curWave", 10.5);
        level.Run(0.04f);

        SceneManager.LoadScene("MainMenu");
        // After one step only one LevelUnlocks remains, and it is the one holding the flags from
        // the Cave-In win.
        new GameObject("LevelUnlockHolder").AddComponent<LevelUnlocks>(); // the menu scene's own holder
        string[] names = typeof(LevelUnlocks).GetFields().Select(f => f.Name).Where(n => !n.StartsWith("lock")).ToArray();
        var menu = new GameObject("LevelSelect").AddComponent<LevelUnlockSystem>();
        foreach (string name in names)
        {
            // Each level button and its Dummy placeholder are given to the menu by field name;
            // lock fields have no buttons.
            Engine.Set(menu, name, Level.Inactive(name));
            Engine.Set(menu, name + "Dummy", new GameObject(name + "Dummy"));
        }
        Steps(1);
        Assert.Single(Object.FindObjectsOfType<LevelUnlocks>());
        Assert.Equal("SEFEasy EHSMedium", string.Join(" ", names.Where(n => GameObject.Find(n) != null)));
        // Only unlocked levels keep their button, and exactly those two lose their Dummy, so
        // SEFEasyDummy is gone.
        Assert.Equal(names.Length - 2, names.Count(n => GameObject.Find(n + "Dummy") != null));
        Assert.True(GameObject.Find("SEFEasyDummy") == null);
    }

    [Theory]
    [InlineData("SEF", "easy", "SEF_Level_Map_Medium")]
    [InlineData("SEF", "medium", "SEF_Level_Map_Hard")]
    [InlineData("VALDAVIO", "easy", "VALDAVIO_Medium")]
    [InlineData("VALDAVIO", "medium", "VALDAVIO_Hard")]
    [InlineData("EHS", "easy", "EHSLevel2")]
    [InlineData("EHS", "medium", "EHSLevel3")]
    [InlineData("LTE", "easy", "LTE_Level_Map_Medium")]
    [InlineData("LTE", "medium", "LTE_Level_Map_Hard")]
    [InlineData("CTD", "easy", "CTD_Medium_Map")]
    [InlineData("CTD", "medium", "CTD_Hard_Map")]
    [InlineData("CTD", "hard", "MainMenu")]
    public void ContinueLoadsTheNextDifficultyOfTheMap(string map, string mode, string next)
    {
        new Level(mode, map);
        var button = Component<ContinueButtonFunctions>("NextLevelButton");
        Steps(1);
        // Continue loads the map's next difficulty scene, or the main menu after hard Maze, and
        // the old level's EndConditionHolder does not survive the load.
        button.LoadScene();
        Assert.Equal(next, SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("EndConditionHolder"));
    }
}
