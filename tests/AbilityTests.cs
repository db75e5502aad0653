using System.Linq;
using DigitalRuby.PyroParticles;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AbilityTests : SceneTest
{
    /// <summary>
    /// Turns line breaks into spaces so multi-line UI labels can be compared with single-line
    /// expected strings.
    /// </summary>
    static string Said(Text text) => text.text.Replace("\n", " ");

    /// <summary>
    /// Both trap scripts follow one flow. Below $300 they refuse; at $300 they spend it and switch
    /// their object on for the active seconds, ignoring clicks meanwhile. They then switch off and
    /// cool down for the cooldown seconds, and afterwards wait for money again. Each row gives the
    /// script type, both durations and the word shown in its prompt.
    /// </summary>
    [Theory]
    [InlineData("Electric_Trap", 15, 30, "TRAP")]
    [InlineData("Path_Changer_Button", 30, 60, "ROPES")]
    public void TrapRunsWhenBoughtThenCoolsDownAndWaitsForMoney(string type, float active, float cooldown, string what)
    {
        var text = Level.NewText("TrapText");
        GameObject on = new GameObject("On"), off = new GameObject("Off");
        // The script type is resolved by name from the Game assembly, so each row's first value
        // must match a class name there.
        var trap = (MonoBehaviour)new GameObject("Trap").AddComponent(System.Type.GetType(type + ", Game"));
        Engine.Set(trap, "UIText", text);
        // The electric trap switches electricObject; the path changer switches ropeParent and also
        // hides disappearingRopeParent, which is why off is wired only for it.
        Engine.Set(trap, type == "Electric_Trap" ? "electricObject" : "ropeParent", on);
        if (type != "Electric_Trap") Engine.Set(trap, "disappearingRopeParent", off);
        // One dollar short of the $300 cost: the prompt names the price, a click only logs a
        // refusal and nothing switches on.
        Player_UI.Money = 299;
        Steps(1);
        Assert.False(on.activeSelf);
        Assert.Equal("NEED MORE MONEY! ($300)", Said(text));
        Assert.Contains("Can't", Log(() => trap.gameObject.SendMessage("OnMouseDown")));
        Assert.False(on.activeSelf);

        Player_UI.Money = 300;
        Steps(1);
        Assert.Equal($"ACTIVATE {what} COST: $300", Said(text));
        trap.gameObject.SendMessage("OnMouseDown");
        Steps(1);
        Assert.Equal(0, Player_UI.Money);
        Assert.True(on.activeSelf);
        // off is never assigned to the electric trap, so it stays active as created; the path
        // changer deactivates it.
        Assert.Equal(type == "Electric_Trap", off.activeSelf);
        Assert.Equal($"ACTIVE {active}", Said(text));

        Player_UI.Money = 1000;
        // For the electric trap this is 140 steps of 0.1 s, one second before its 15 s run ends; a
        // click now must not charge the $1000.
        Steps((int)(active * 10) - 10, 0.1f);
        trap.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1000, Player_UI.Money);
        // 1.2 s more passes the end of the run, so the object is off and the cooldown prompt
        // shows.
        Steps(12, 0.1f);
        Assert.False(on.activeSelf);
        Assert.StartsWith("ON COOLDOWN", Said(text));
        Player_UI.Money = 299;
        // Cooldown plus 0.2 s (302 steps for a 30 s cooldown) ends the cooldown; with $299 the
        // trap falls back to asking for money and ignores the click.
        Steps((int)(cooldown * 10) + 2, 0.1f);
        Assert.Equal("NEED MORE MONEY! ($300)", Said(text));
        trap.gameObject.SendMessage("OnMouseDown");
        Assert.False(on.activeSelf);
        Player_UI.Money = 300;
        Steps(1);
        trap.gameObject.SendMessage("OnMouseDown");
        Assert.True(on.activeSelf);
    }

    [Fact]
    public void StunShowsItsRadiusThenCoolsDownThirtySeconds()
    {
        var stun = new GameObject("Stun");
        // The four children in this order: parts[1] and parts[2] are the radius objects checked
        // below, and parts[3] parents the countdown text.
        var parts = new[] { "Icon", "Radius", "RadiusShow", "Timer" }.Select(n => new GameObject(n)).ToArray();
        foreach (GameObject part in parts) part.transform.parent = stun.transform;
        Text timer = Level.NewText("TimerText");
        timer.transform.parent = parts[3].transform;
        stun.AddComponent<Stun_Script>();
        Steps(1);
        Assert.Equal("STUN   READY", Said(timer));
        Assert.False(parts[1].activeSelf || parts[2].activeSelf);

        // A click shows both radius objects on the next frame; 25 frames later they are hidden
        // again and the countdown reads 29.
        stun.SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(parts[1].activeSelf && parts[2].activeSelf);
        Steps(25);
        Assert.False(parts[1].activeSelf || parts[2].activeSelf);
        Assert.Equal("COOL DOWN 29", Said(timer));
        // A click during the cooldown does not bring the radius back.
        stun.SendMessage("OnMouseDown");
        Steps(1);
        Assert.False(parts[1].activeSelf);
        // 296 steps of 0.1 s finish the 30 s cooldown, after which a click works again.
        Steps(296, 0.1f);
        Assert.Equal("STUN   READY", Said(timer));
        stun.SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(parts[1].activeSelf);
    }

    [Fact]
    public void DroneLaunchesTowardItsPointAndReturnsOnTheFifthAndTenthRound()
    {
        var launch = new GameObject("DroneLaunch");
        new GameObject("StartButton");
        // The nav point ten units along z is where the drone heads; the drone template stays
        // inactive and is cloned on launch, found later as Drone(Clone).
        new GameObject("ABDroneNavPoint").transform.position = new Vector3(0, 0, 10);
        GameObject drone = Level.Inactive("Drone");
        drone.AddComponent<UnityEngine.AI.NavMeshAgent>().speed = 5;
        drone.AddComponent<ABDronNavAgent>();
        var active = Component<ABDroneActive>("DroneSpawner", ("DroneObject", drone));
        var door = new GameObject("Launcher");
        door.AddComponent<Animator>();
        var manager = door.AddComponent<DroneManager>();
        Steps(1);

        active.ActivateDrone();
        Assert.False(launch.activeSelf);
        // With speed 5, the asserted 5 units put the clone halfway from the origin to the nav
        // point after these 50 frames.
        Steps(50);
        Assert.Equal(new Vector3(0, 0, 5), GameObject.Find("Drone(Clone)").transform.position);
        // Eleven rearms: the launch button returns only on rounds 5 and 10, and each time the
        // drone is launched again. One launch at the start plus these two give the three clones
        // counted below.
        for (int round = 1; round <= 11; round++)
        {
            active.ReArmDrone();
            Steps(1);
            Assert.Equal(round == 5 || round == 10, launch.activeSelf);
            if (launch.activeSelf) active.ActivateDrone(); // the player launches again
            Steps(1);
            Assert.False(launch.activeSelf);
        }
        Assert.Equal(3, Clones("Drone"));
        // ToggleLauncher leaves the door's ToggleDoor animator flag false, and RearmDrone sets it
        // true.
        manager.ToggleLauncher();
        Assert.False(door.GetComponent<Animator>().GetBool("ToggleDoor"));
        manager.RearmDrone();
        Assert.True(door.GetComponent<Animator>().GetBool("ToggleDoor"));
    }

    [Fact]
    public void ArrowKeysSwitchCamerasOnceEachExpansionIsUnlocked()
    {
        var holder = new GameObject("Waves");
        var waves = holder.AddComponent<WaveLevelsV2>();
        waves.enabled = false;
        // Only the basic camera starts active; both expansion cameras start inactive.
        GameObject[] cameras = { new GameObject("Camera1"), Level.Inactive("Camera2"), Level.Inactive("Camera3") };
        var doom = new GameObject("DoomBlock");
        Component<LevelExpansionFunctions>("Expansions", ("waveLevelHolder", holder), ("basicCamera", cameras[0]),
            ("expansionCamera1", cameras[1]), ("expansionCamera2", cameras[2]), ("doomBlock", doom), ("selectedCamera", 1));
        // Presses a key for one frame and returns the three cameras' active flags as digits,
        // followed by any logged text. For example, "100Beat Level 25 First!" means the basic
        // camera stayed on and the first expansion is still locked.
        string Key(KeyCode key)
        {
            string log = Log(() => { Input.Press(key); Steps(1); Input.Release(key); });
            return string.Join("", cameras.Select(c => c.activeSelf ? "1" : "0")) + log.Trim();
        }
        Steps(1);
        // Before any unlock, UpArrow from the basic camera reaches the locked first expansion and
        // DownArrow wraps to the locked second one, so both only log a message.
        Assert.Equal("100Beat Level 25 First!", Key(KeyCode.UpArrow));
        Assert.Equal("100Beat Level 50 First!", Key(KeyCode.DownArrow));
        // Alpha0 unlocks the first expansion: curWave becomes 25.5 and the doom block moves to its
        // first spot, with no camera change.
        Assert.Equal("100", Key(KeyCode.Alpha0));
        Assert.Equal(25.5, waves.curWave);
        Assert.Equal(new Vector3(3.5f, 0.75f, -29), doom.transform.position);
        Assert.Equal("010", Key(KeyCode.UpArrow));
        Assert.Equal("010Beat Level 50 First!", Key(KeyCode.UpArrow));
        Assert.Equal("100", Key(KeyCode.DownArrow));
        // Alpha9 unlocks the second expansion and moves the doom block again.
        Assert.Equal("100", Key(KeyCode.Alpha9));
        Assert.Equal(new Vector3(-7.5f, 0.75f, -38.5f), doom.transform.position);
        // With both expansions unlocked the order wraps: DownArrow goes basic, second, first, and
        // UpArrow goes first, second, basic.
        Assert.Equal("001", Key(KeyCode.DownArrow));
        Assert.Equal("010", Key(KeyCode.DownArrow));
        Assert.Equal("001", Key(KeyCode.UpArrow));
        Assert.Equal("100", Key(KeyCode.UpArrow));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // Each of the first four buttons is bound to a component on this first Menu. The last
        // entry is a lambda that reads menu when called, so it adds UIControl to the Menu made in
        // its own iteration.
        var menu = new GameObject("Menu");
        (System.Action button, string scene)[] buttons =
        {
            (menu.AddComponent<PlayButton>().Play, "MetricsLevel"), (menu.AddComponent<CreditsButton>().Credits, "Credits"),
            (menu.AddComponent<Return>().MainMenu, "MainMenu"), (menu.AddComponent<ReturnButton>().MainMenu, "MainMenu"),
            (() => menu.AddComponent<UIControl>().LoadScene("CTD_Hard_Map"), "CTD_Hard_Map"),
        };
        foreach (var (button, scene) in buttons)
        {
            // A fresh Menu before each press shows that loading the scene destroys objects not
            // marked to survive, which then compare equal to null.
            menu = new GameObject("Menu");
            button();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.True(menu == null);
        }
        menu = new GameObject("Menu");
        int index = SceneManager.GetActiveScene().buildIndex;
        // ResetScene reloads the current scene by build index, so the index is unchanged and the
        // Menu made before it is destroyed.
        menu.AddComponent<UIControl>().ResetScene();
        Assert.Equal(index, SceneManager.GetActiveScene().buildIndex);
        Assert.True(menu == null);

        new GameObject("Quit").AddComponent<QuitButton>().Quit();
        Assert.True(Application.quitRequested);
        // Engine.Reset runs between the two quit calls so that each button's request is checked on
        // its own.
        Engine.Reset();
        new GameObject("Quit").AddComponent<UIControl>().QuitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PauseStopsTimeAndEscapeTogglesItAndSpeedButtonDoublesIt()
    {
        var level = new Level();
        Player_Pause pause = PauseCanvas(level.spawnPoint);
        var speed = Component<Speed_Up_Button>("Speed", ("buttonText", Level.NewText("SpeedText")));
        level.Run(0.02f);
        Assert.False(pause.pauseMenu.activeSelf || pause.optionsMenu.activeSelf);
        Assert.Equal("1x", GameObject.Find("SpeedText").GetComponent<Text>().text);

        // Escape pauses the game: time stops, the pause menu opens, and the spawn point and both
        // canvases are hidden.
        Input.Press(KeyCode.Escape);
        Steps(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.pauseMenu.activeSelf);
        Assert.False(level.spawnPoint.activeSelf || pause.canvas1.activeSelf || pause.canvas2.activeSelf);
        pause.summonOptions();
        Assert.True(pause.optionsMenu.activeSelf && !pause.pauseMenu.activeSelf);
        // Each key is released before the next press so every press counts as new. Escape from the
        // options menu goes back to the pause menu, and a second Escape resumes.
        Input.Release(KeyCode.Escape);
        Input.Press(KeyCode.Escape);
        Steps(1);
        Assert.True(pause.pauseMenu.activeSelf && !pause.optionsMenu.activeSelf);
        Input.Release(KeyCode.Escape);
        Input.Press(KeyCode.Escape);
        Steps(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.spawnPoint.activeSelf && pause.canvas1.activeSelf && !pause.pauseMenu.activeSelf);

        // The speed button toggles between 1x and 2x, setting Time.timeScale and its label
        // together.
        speed.SpeedChange();
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("2x", GameObject.Find("SpeedText").GetComponent<Text>().text);
        speed.SpeedChange();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("1x", GameObject.Find("SpeedText").GetComponent<Text>().text);
    }

    [Fact]
    public void AudioControlsSetTheMixerSliderTextMuteMusicAndPops()
    {
        var mixer = new AudioMixer();
        // The linear level 0.1 lands on MasterVol as -20 dB, which is 20 × log10(0.1).
        Component<Audio_Manager>("Audio", ("masterMixer", mixer)).setAudioLevel(0.1f);
        Assert.True(mixer.GetFloat("MasterVol", out float decibels));
        Assert.Equal(-20, decibels, 3);

        var volume = new GameObject("Volume");
        Text number = Level.NewText("Number");
        number.transform.parent = volume.transform;
        var slider = new GameObject("Slider").AddComponent<Slider>();
        slider.transform.parent = volume.transform;
        // The slider's 0.456 shows as the rounded percentage "46" after one frame.
        slider.value = 0.456f;
        volume.AddComponent<Sound_Num_Text>();
        Image on = new GameObject("On").AddComponent<Image>(), off = new GameObject("Off").AddComponent<Image>();
        var mute = Component<MuteButton>("Mute", ("soundOnIcon", on), ("soundOffIcon", off));
        GameObject Music()
        {
            var music = new GameObject("Music");
            music.AddComponent<AudioSource>();
            music.AddComponent<Audio_Object_Behavior>();
            return music;
        }
        GameObject music = Music();
        var pop = new GameObject("Pop");
        pop.AddComponent<AudioSource>().clip = new AudioClip { name = "pop" };
        pop.AddComponent<Button_Pop_Sound>();
        Steps(1);
        Assert.Equal("46", number.text);
        Assert.True(on.enabled && !off.enabled && !AudioListener.pause);
        // Muting swaps the two icons and pauses the AudioListener.
        mute.MutePressed();
        Assert.True(!on.enabled && off.enabled && AudioListener.pause);

        Audio_Object_Behavior.Instance.playMusic();
        // After the scene load a second music object is made and the pause flag is cleared. Two
        // frames later the duplicate is gone, the first music and the pop survive, and the new
        // mute button has restored the muted state.
        SceneManager.LoadScene("MainMenu");
        GameObject second = Music();
        var newMute = Component<MuteButton>("Mute", ("soundOnIcon", on), ("soundOffIcon", off));
        AudioListener.pause = false;
        Steps(2);
        Assert.True(second == null);
        Assert.True(music != null && pop != null);
        Assert.True(AudioListener.pause && off.enabled);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        // stopPlaying on the shared Instance stops the surviving music; pressing the new mute
        // button then unmutes.
        Audio_Object_Behavior.Instance.stopPlaying();
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        newMute.MutePressed();
        Assert.False(AudioListener.pause);

        // The pop plays its clip once at volume 0.75.
        pop.GetComponent<Button_Pop_Sound>().popSound();
        Assert.Equal(("pop", 0.75f), (pop.GetComponent<AudioSource>().oneShots.Single().clip.name, pop.GetComponent<AudioSource>().oneShots.Single().volume));
    }

    [Fact]
    public void TutorialOpensOnPageZeroAndFlipsToTheNextPage()
    {
        // Three pages tagged TutorialUI, of which only the first starts active, plus three
        // inactive mechanic objects.
        GameObject[] pages = Enumerable.Range(0, 3).Select(i => new GameObject("Page" + i) { tag = "TutorialUI" }).ToArray();
        GameObject[] mechanics = Enumerable.Range(0, 3).Select(i => Level.Inactive("Mechanic" + i)).ToArray();
        pages[1].SetActive(false);
        pages[2].SetActive(false);
        var tutorial = Component<VALDAVIO_Tutorial_UI>("Tutorial", ("pages", pages), ("levelMechanics", mechanics));
        Steps(1);
        // The first frame hides page 0; by the second the tutorial has opened on page 0 with
        // mechanic 0. The flag string lists the pages, then the mechanics.
        Assert.False(pages[0].activeSelf);
        Steps(1);
        Assert.Equal(0, tutorial.pageIndex);
        Assert.Equal("100100", string.Join("", pages.Concat(mechanics).Select(p => p.activeSelf ? "1" : "0")));
        // Flipping shows only page 1 and adds mechanic 1, while mechanic 0 stays on.
        tutorial.flipPageRoutine();
        Steps(1);
        Assert.Equal("010110", string.Join("", pages.Concat(mechanics).Select(p => p.activeSelf ? "1" : "0")));
    }

    [Fact]
    public void SceneryTurnsScrollsAndSpins()
    {
        var lighthouse = new GameObject("Lighthouse");
        lighthouse.AddComponent<Lighthouse>();
        var credits = new GameObject("Credits");
        credits.AddComponent<Rigidbody>();
        credits.AddComponent<Scrolling_Text>();
        var wheel = new GameObject("Wheel");
        wheel.AddComponent<Rigidbody>();
        var motion = new GameObject("Motion").AddComponent<MeshRenderer>();
        motion.material = new Material();
        Level.Add<ExampleWheelController>(wheel, ("acceleration", 1f), ("motionVectorRenderer", motion));
        Steps(50);
        // Fifty frames turn the lighthouse to 40 degrees about y and move the credits up 50 units.
        Assert.Equal(40, lighthouse.transform.eulerAngles.y, 2);
        Assert.Equal(50, credits.transform.position.y, 2);

        Input.Press(KeyCode.UpArrow);
        // Ten frames of UpArrow take the wheel's angular velocity to -10 and the motion amount to
        // 0.1. Twenty more would give 0.3 at that rate, but the amount stays at 0.25.
        Steps(10);
        Assert.Equal(-10, wheel.GetComponent<Rigidbody>().angularVelocity.x, 3);
        Assert.Equal(0.1f, motion.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
        Steps(20);
        Assert.Equal(0.25f, motion.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
        Input.Release(KeyCode.UpArrow);
        Input.Press(KeyCode.DownArrow);
        // Sixty frames of DownArrow take the velocity from -30 to +30, and the motion amount holds
        // at -0.25.
        Steps(60);
        Assert.Equal(30, wheel.GetComponent<Rigidbody>().angularVelocity.x, 3);
        Assert.Equal(-0.25f, motion.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
    }

    class Handler : ICollisionHandler
    {
        /// <summary>
        /// Records the last object and collision it received, so the fire test can check what was
        /// forwarded.
        /// </summary>
        public (GameObject, Collision) handled;

        public void HandleCollision(GameObject obj, Collision collision) => handled = (obj, collision);
    }

    [Fact]
    public void FireRunsWithItsLoopingSoundUntilStopped()
    {
        var fire = new GameObject("Fire");
        var sound = fire.AddComponent<AudioSource>();
        // StartTime and StopTime are both 1 s; after 25 frames the looping sound is at half
        // volume, halfway through the start.
        var effect = Level.Add<FireConstantBaseScript>(fire, ("AudioSource", sound), ("StartTime", 1f), ("StopTime", 1f));
        Steps(25);
        Assert.True(effect.Running && sound.isPlaying && sound.loop);
        Assert.Equal(0.5f, sound.volume, 2);
        // Fifty seconds of 0.1 s steps leave the effect running at full volume.
        Steps(500, 0.1f);
        Assert.True(effect.Running && sound.isPlaying);
        Assert.Equal(1, sound.volume);
        // Stop clears Running at once, but the sound fades: it is at half volume 25 frames later
        // and stopped after 26 more.
        effect.Stop();
        Assert.False(effect.Running);
        Steps(25);
        Assert.True(sound.isPlaying);
        Assert.Equal(0.5f, sound.volume, 2);
        Steps(26);
        Assert.False(sound.isPlaying);

        var handler = new Handler();
        var forward = fire.AddComponent<FireCollisionForwardScript>();
        forward.CollisionHandler = handler;
        var collision = new Collision();
        // OnCollisionEnter sent through SendMessage reaches the forward script, which hands its
        // object and the collision to the handler.
        fire.SendMessage("OnCollisionEnter", collision);
        Assert.Same(fire, handler.handled.Item1);
        Assert.Same(collision, handler.handled.Item2);
    }
}
