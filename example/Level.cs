/*
 * Builds one playable level out of GameObjects, wiring the game's components together with
 * Engine.Set the way saved scene fields would, and then drives it frame by frame. The balloon
 * prefabs and the shared pop effect are made first, because the spawner's list and each balloon's
 * child references point at them. No physics runs, so Run stands in for it: after each engine step
 * it measures each NavMeshAgent's distance to every still trigger sphere and calls Touch on entry.
 * Touch and Run share the touching set, which makes an entry fire only once until the agent leaves
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds one level in code, as its scene and the Inspector would, and delivers the
/// trigger events that physics would raise.
/// </summary>
public class Level
{
    public readonly GameObject spawnPoint, endConditionHolder, endTrigger, canvas;
    public readonly GameObject startButton, tipCanvas, playAgainButton, quitButton, buttonBlocker, nextLevelButton, bloonDoomBox, tooManyTowersText;
    public readonly AISpawner spawner;
    public readonly WaveLevelsV2 waves;
    public readonly WinCondition win;
    public readonly Player_UI ui;
    /// <summary>
    /// Each of these texts is made by NewText and handed to a component, so the host reads here
    /// whatever the game writes there.
    /// </summary>
    public readonly Text roundText, moneyText, livesText, loseText, winText, towerLimitText;
    public readonly Transform[] navPoints;

    /// <summary>The balloon prefabs by name: red, blue, green, yellow, pink, black, white, zebra,
    /// rainbow, ceramic, lead, moab, boss, cookie.</summary>
    public readonly Dictionary<string, GameObject> bloons = new Dictionary<string, GameObject>();
    public readonly GameObject popEffect;

    /// <summary>
    /// Pairs that are currently overlapping; Run looks up and removes pairs only in (mover, still)
    /// order, which is the order in which it calls Touch.
    /// </summary>
    readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    /// <summary>
    /// mode is used as text: "easy" sets the WaveLevelsV2 field easyMode and, with map "SEF", the
    /// WhatLevelIsThis field SEFEasy to true; Engine.Set throws MissingFieldException when the
    /// component has no field of that name.
    /// </summary>
    public Level(string mode = "easy", string map = "SEF", int lives = 100)
    {
        // The pop effect must exist before MakeBloons, which hands it to each balloon as
        // poppingEffect; being inactive, it gets no frame calls itself.
        popEffect = Inactive("PopEffect");
        popEffect.AddComponent<Bloon_Pop_FX>();
        MakeBloons();

        new GameObject("LevelUnlockHolder").AddComponent<LevelUnlocks>();

        canvas = new GameObject("Canvas") { tag = "PrimUI" };
        tooManyTowersText = new GameObject("TooManyTowersText");
        // The assignments inside the argument list fill the readonly text fields and hand the same
        // Text to the component; Set writes 650 into startMoney and 10 into maxTowers.
        ui = Add<Player_UI>(canvas, ("startMoney", 650), ("maxTowers", 10), ("towerLimitText", towerLimitText = NewText("TowerLimitText")),
            ("tooManyTowersText", tooManyTowersText));
        Add<MoneyUI>(canvas, ("moneyText", moneyText = NewText("MoneyText")));

        var navAgentMainframe = new GameObject("NavAgentMainframe");
        // Three path points at (4,0,0), (4,0,4) and (8,0,4), named NavPoint0 to NavPoint2, each a
        // trigger sphere of radius 0.5 so that Run reports a balloon reaching it.
        navPoints = new[] { new Vector3(4, 0, 0), new Vector3(4, 0, 4), new Vector3(8, 0, 4) }
            .Select((p, i) => Trigger(new GameObject("NavPoint" + i), p, 0.5f).transform).ToArray();
        Add<NavAgentMainframe>(navAgentMainframe, ("NavPoints", navPoints));

        spawnPoint = new GameObject("SpawnPoint");
        endConditionHolder = new GameObject("EndConditionHolder");
        // The end trigger sits on the last path point, so a balloon that finishes the path is
        // inside both spheres, and Run touches each of them once.
        endTrigger = Trigger(new GameObject("EndTrigger"), navPoints[2].position, 0.5f);

        // The spawn list, in order: "boss" appears twice and "cookie" not at all; a name missing
        // from bloons would throw KeyNotFoundException.
        GameObject[] things = new[] { "red", "blue", "green", "yellow", "pink", "black", "white", "zebra", "rainbow", "ceramic", "lead", "moab", "boss", "boss" }
            .Select(n => bloons[n]).ToArray();
        spawner = Add<AISpawner>(spawnPoint, ("endHolder", endConditionHolder));
        waves = Add<WaveLevelsV2>(spawnPoint, ("curWave", 0.5), ("thingsToSpawn", things), ("roundText", roundText = NewText("RoundText")),
            (mode + "Mode", true));

        startButton = new GameObject("StartButton");
        tipCanvas = new GameObject("TipCanvas");
        new GameObject("Tip").transform.parent = tipCanvas.transform;
        // GetChild(0) is the Tip object parented just above, the only child.
        tipCanvas.transform.GetChild(0).gameObject.AddComponent<ClickToDisappear>();
        Add<EndofWaveCondition>(endConditionHolder, ("waveTracker", spawnPoint), ("loseCondition", endTrigger), ("startButton", startButton),
            ("tipCanvas", tipCanvas));
        win = Add<WinCondition>(endConditionHolder, ("waveTracker", spawnPoint), ("loseConditionHolder", endTrigger), ("winText", winText = NewText("WinText")));
        // "easy" gives 2, "medium" gives 1, and any other mode gives 0.
        int difficulty = mode == "easy" ? 2 : mode == "medium" ? 1 : 0;
        // The flag name is map plus mode with its first letter raised, so "SEF" and "medium" give
        // SEFMedium; mode[0] needs a non-empty mode.
        Add<WhatLevelIsThis>(endConditionHolder, (map + char.ToUpper(mode[0]) + mode.Substring(1), true), ("whatDifficultyAmI", difficulty));
        // These four start inactive, hidden until a script activates them.
        playAgainButton = Inactive("PlayAgainButton");
        quitButton = Inactive("QuitButton");
        buttonBlocker = Inactive("ButtonBlocker");
        nextLevelButton = Inactive("NextLevelButton");
        Add<winNLoseButtonsSwitch>(endConditionHolder, ("playAgainButton", playAgainButton), ("quitButton", quitButton),
            ("buttonBlocker", buttonBlocker), ("nextLevelButton", nextLevelButton));

        bloonDoomBox = Inactive("BloonDoomBox");
        // lives becomes playerHealth on the lose condition that sits on the end trigger.
        Add<LoseCondition>(endTrigger, ("playerHealth", lives), ("endCondition", endConditionHolder), ("loseText", loseText = NewText("LoseText")),
            ("livesText", livesText = NewText("LivesText")), ("bloonDoomBox", bloonDoomBox));
    }

    void MakeBloons()
    {
        // Each row gives the prefab name, its bloonHealth, one bool field to set true on
        // Bloon_Health_Move (null for none) and the selectedDamage for PlayerHealthRemover.
        var kinds = new (string name, int health, string flag, int damage)[]
        {
            ("red", 1, null, 1), ("blue", 2, null, 2), ("green", 3, null, 3), ("yellow", 4, null, 4), ("pink", 5, null, 5),
            ("black", 1, "explosiveImmunity", 6), ("white", 1, "freezeImmunity", 6), ("zebra", 1, "zebra", 6), ("rainbow", 1, "isRainbow", 6),
            ("ceramic", 5, "isCeramic", 6), ("lead", 1, "isLead", 6), ("moab", 10, "isMoab", 6), ("boss", 100, "isLerpBoss", 6), ("cookie", 1, null, 1),
        };
        foreach (var kind in kinds)
        {
            GameObject bloon = Inactive(kind.name + "Bloon");
            bloon.tag = "Bloon";
            // The trigger sphere and the NavMeshAgent added below together make the balloon a
            // mover that Run checks against the still spheres.
            Trigger(bloon, Vector3.zero, 0.5f);
            // Children are reached by index, so Body must come before EffectLayer: index 0 gets a
            // renderer with its own Material, while index 1 gets one without and becomes
            // effectLayer.
            new GameObject("Body").transform.parent = bloon.transform;
            bloon.transform.GetChild(0).gameObject.AddComponent<MeshRenderer>().material = new Material();
            new GameObject("EffectLayer").transform.parent = bloon.transform;
            bloon.transform.GetChild(1).gameObject.AddComponent<MeshRenderer>();
            bloon.AddComponent<NavMeshAgent>();
            bloon.AddComponent<NavAgent>();
            bloon.AddComponent<NumberTracker>();
            bloon.AddComponent<AudioSource>();
            Add<PlayerHealthRemover>(bloon, ("selectedDamage", kind.damage));
            var health = Add<Bloon_Health_Move>(bloon, ("bloonHealth", (float)kind.health), ("effectLayer", bloon.transform.GetChild(1).gameObject),
                ("poppingEffect", popEffect), ("audioThing", bloon.GetComponent<AudioSource>()));
            // "zebra" stands for two flags: zebra sets freezeImmunity and explosiveImmunity, black
            // only explosiveImmunity, and red none.
            foreach (string flag in kind.flag == "zebra" ? new[] { "freezeImmunity", "explosiveImmunity" } : kind.flag == null ? new string[0] : new[] { kind.flag })
                Engine.Set(health, flag, true);
            bloons[kind.name] = bloon;
        }
        // One fresh Material per public Material field, named after that field; the same instances
        // are then shared by all balloons.
        var materials = typeof(Bloon_Health_Move).GetFields().Where(f => f.FieldType == typeof(Material))
            .ToDictionary(f => f, f => new Material { name = f.Name });
        // This is a second pass because each balloon gets pinkBloon to leadBloon fields pointing
        // at prefabs that must all exist by now; a balloon of one of those kinds points at itself.
        foreach (Bloon_Health_Move health in bloons.Values.Select(b => b.GetComponent<Bloon_Health_Move>()))
        {
            foreach (string child in new[] { "pink", "black", "white", "zebra", "rainbow", "ceramic", "cookie", "lead" })
                Engine.Set(health, child + "Bloon", bloons[child]);
            foreach (var material in materials) material.Key.SetValue(health, material.Value);
        }
        // Only the cookie prefab gets CookieBloonFunctions, added after both loops, and it shares
        // the same pop effect.
        Add<CookieBloonFunctions>(bloons["cookie"], ("poppingEffect", popEffect));
    }

    /// <summary>Adds a component and sets its fields as the Inspector would.</summary>
    public static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        // Fields are set in the order given, so a repeated name keeps its last value; an unknown
        // name throws MissingFieldException after the component has already been added.
        T component = go.AddComponent<T>();
        foreach (var (field, value) in fields) Engine.Set(component, field, value);
        return component;
    }

    /// <summary>An inactive object: hidden until the game shows it, or a prefab.</summary>
    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        // Engine.Step gives no Awake or Update to inactive objects, so a prefab made here stays
        // dormant until Instantiate makes an active copy.
        go.SetActive(false);
        return go;
    }

    public static Text NewText(string name) => new GameObject(name).AddComponent<Text>();

    /// <summary>Puts a trigger sphere on the object at the given place.</summary>
    public static GameObject Trigger(GameObject go, Vector3 position, float radius)
    {
        go.transform.position = position;
        go.AddComponent<SphereCollider>().isTrigger = true;
        go.GetComponent<SphereCollider>().radius = radius;
        return go;
    }

    /// <summary>Raises OnTriggerEnter on both objects, as physics does when two colliders meet.</summary>
    public void Touch(GameObject a, GameObject b)
    {
        // The pair is recorded first, so Run does not touch it again while it stays in range; a,
        // then b, each get the other's first Collider.
        touching.Add((a, b));
        a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
        b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
    }

    /// <summary>Runs frames of 0.02 s; after each, a moving agent that has come inside an enabled still
    /// trigger sphere touches it, and can touch it again once it has left.</summary>
    public void Run(float seconds)
    {
        // The 1e-4 tolerance stops float drift from adding a frame: Run(0.1f) runs five 0.02 s
        // frames even if the summed t ends just under 0.1, and Run(0.02f) runs exactly one.
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            Engine.Step(0.02f);
            // Stills are gathered anew after each step, so the set follows objects made or removed
            // during it; anything with its own NavMeshAgent counts as a mover and is left out.
            SphereCollider[] stills = Object.FindObjectsOfType<SphereCollider>().Where(c => c.isTrigger && c.enabled && !c.GetComponent<NavMeshAgent>()).ToArray();
            foreach (NavMeshAgent mover in Object.FindObjectsOfType<NavMeshAgent>())
            {
                foreach (SphereCollider still in stills)
                {
                    // Skips objects that test false, as destroyed Unity objects do.
                    if (!mover || !still) continue;
                    // Only the mover's centre is measured against the still's unscaled radius, and
                    // the mover's own size is ignored: at 0.3 from a 0.5 sphere it touches once,
                    // stays silent while inside, and is forgotten at 0.6, so a return touches
                    // again.
                    if ((mover.transform.position - still.transform.position).magnitude > still.radius)
                        touching.Remove((mover.gameObject, still.gameObject));
                    else if (!touching.Contains((mover.gameObject, still.gameObject)))
                        Touch(mover.gameObject, still.gameObject);
                }
            }
        }
    }
}
