/*
 * Exercises the tower side of the game in a loaded scene: buying through Player_UI, dragging and
 * placing previews, land and selling, range targeting, spawner timing, projectiles, traps and
 * descriptions. Each test builds the objects a script needs, sets their private fields by name
 * through Engine.Set or Level.Add, and advances time in 0.02 s steps. Balloons are copied from the
 * level's prefabs with their agents switched off, so they stay where they are put. Contacts are
 * sent by hand as trigger or mouse messages. Results are read from money, UI text, active flags,
 * clone counts and transforms.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TowerTests : SceneTest
{
    readonly Level level;

    public TowerTests()
    {
        level = new Level();
        // Rotates the canvas so bought previews look down, and adds a tagged main camera that the
        // placement code can find.
        level.canvas.transform.rotation = Quaternion.Euler(90, 0, 0); // bought previews look down
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
    }

    /// <summary>
    /// One row per buy button: the Player_UI method, the prefab and price fields it reads, and
    /// whether the money is only taken some steps after the click. The spike trap and laser beam
    /// charge at once.
    /// </summary>
    static readonly (string button, string prefab, string price, bool waits)[] buttons =
    {
        ("createDartTower", "dartTowerPrefab", "dartTowerPrice", true), ("createTackShooter", "tackTowerPrefab", "tackTowerPrice", true),
        ("createIceTower", "iceTowerPrefab", "iceTowerPrice", true), ("createBombTower", "bombTowerPrefab", "bombTowerPrice", true),
        ("createSuperDartTower", "superDartTowerPrefab", "superDartTowerPrice", true), ("createGlueTower", "glueTowerPrefab", "glueTowerPrice", true),
        ("createGunnerTower", "gunnerTowerPrefab", "gunnerTowerPrice", true), ("createArrowTower", "ArrowTowerPrefab", "ArrowTowerPrice", true),
        ("createMissleTower", "MissileTowerPrefab", "MissileTowerPrice", true), ("createNinjaTower", "NinjaTowerPrefab", "NinjaTowerPrice", true),
        ("createHydroTower", "HydroTowerPrefab", "HydroTowerPrice", true), ("createFireTower", "FireTowerPrefab", "FiretowerPrice", true),
        ("createSpikeTrap", "SpikeTrapPrefab", "SpikeTrapPrice", false), ("createLaserBeam", "LaserBeamPrefab", "LaserBeamPrice", false),
    };

    [Fact]
    public void EachBuyButtonChargesItsPriceOrLogsNotEnoughMoney()
    {
        // Gives the buttons rising prices 110, 120, … 250 through the compound assignment, so a
        // wrong price field would show up as a wrong charge.
        int cost = 100;
        foreach (var (button, prefab, price, waits) in buttons)
        {
            Engine.Set(level.ui, prefab, Level.Inactive(prefab));
            Engine.Set(level.ui, price, new TowerPrices { cost = cost += 10 });
        }
        // Runs the UI for one step so it shows its limit text before any buying.
        level.Run(0.02f);
        Assert.Equal("Towers Built: 0/10", level.towerLimitText.text);
        foreach (var (button, prefab, price, waits) in buttons)
        {
            int charge = ((TowerPrices)typeof(Player_UI).GetField(price).GetValue(level.ui)).cost;
            Player_UI.Money = charge;
            typeof(Player_UI).GetMethod(button).Invoke(level.ui, null);
            // Towers that wait still hold the money right after the click. The traps have already
            // charged.
            Assert.Equal(waits ? charge : 0, Player_UI.Money);
            // Three steps later every purchase has taken the full price and made exactly one copy
            // of its prefab.
            Steps(3);
            Assert.Equal(0, Player_UI.Money);
            Assert.Equal(1, Clones(prefab));

            // One short of the price: the click only logs and changes neither money nor copies.
            Player_UI.Money = charge - 1;
            string log = Log(() => { typeof(Player_UI).GetMethod(button).Invoke(level.ui, null); Steps(3); });
            Assert.Contains("Not enough money", log);
            Assert.Equal(charge - 1, Player_UI.Money);
            Assert.Equal(1, Clones(prefab));
        }
    }

    /// <summary>
    /// A tagged box collider. Only PlaceTower ground accepts a tower.
    /// </summary>
    GameObject Ground(string tag, Vector3 position, Vector3 size)
    {
        var ground = new GameObject("Ground") { tag = tag };
        ground.transform.position = position;
        ground.transform.localScale = size;
        ground.AddComponent<Collider>();
        return ground;
    }

    [Fact]
    public void BoughtPreviewFollowsTheMouseAndPlacesOnlyOnPlaceTowerGround()
    {
        Player_Pause pause = PauseCanvas(level.spawnPoint);
        // A wide PlaceTower floor centred on the origin, and a small untagged patch at x = 10 that
        // sits over it.
        Ground("PlaceTower", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
        Ground("Untagged", new Vector3(10, 0, 0), new Vector3(2, 0.2f, 2)); // the path, on the ground
        GameObject preview = Level.Inactive("DartPreview");
        preview.AddComponent<Rigidbody>();
        preview.AddComponent<SphereCollider>();
        GameObject tower = Level.Inactive("DartTower");
        // The preview carries the drag script. towerDefault is what gets placed, and the child
        // Look swaps between the can and cant materials.
        Level.Add<UI_Object_DnD>(preview, ("towerDefault", tower), ("towerType", "Dart"));
        var look = new GameObject("Look");
        look.transform.parent = preview.transform;
        look.AddComponent<MeshRenderer>();
        Level.Add<DnD_Material_Changer>(look, ("canplace", new Material { name = "can" }), ("cantPlace", new Material { name = "cant" }));
        Engine.Set(level.ui, "dartTowerPrefab", preview);
        Engine.Set(level.ui, "dartTowerPrice", new TowerPrices { cost = 200 });
        level.Run(0.02f);
        Player_UI.Money = 1000;

        Input.mousePosition = new Vector3(3, 5, 3);
        level.ui.createDartTower();
        // The preview follows the mouse to (3, 5, 3), can be placed, and the 200 price has come
        // off 1000.
        Steps(5);
        GameObject held = Object.FindObjectsOfType<UI_Object_DnD>().Single().gameObject;
        Assert.Equal(800, Player_UI.Money);
        Assert.Equal(new Vector3(3, 5, 3), held.transform.position);
        Assert.True(held.GetComponent<UI_Object_DnD>().canPlace);
        Assert.Equal("can", held.GetComponentInChildren<Renderer>().material.name);
        Assert.True(pause.cancelText.activeSelf);

        // Over the untagged patch the preview can't be placed, shows cant and the warning text,
        // and a click only logs.
        Input.mousePosition = new Vector3(10, 5, 0);
        Steps(2);
        Assert.Equal(new Vector3(10, 5, 0), held.transform.position);
        Assert.False(held.GetComponent<UI_Object_DnD>().canPlace);
        Assert.Equal("cant", held.GetComponentInChildren<Renderer>().material.name);
        Assert.True(pause.cantPlaceText.activeSelf);
        Assert.Contains("can't put", Log(() => held.SendMessage("OnMouseDown")));

        Input.mousePosition = new Vector3(3, 5, 3);
        Steps(2);
        Assert.False(pause.cantPlaceText.activeSelf);
        // Releasing over good ground places the tower at the mouse's x and z, at y = 0, and counts
        // it against the limit.
        held.SendMessage("OnMouseUp");
        Steps(1);
        Assert.True(held == null);
        Assert.Equal(1, level.ui.currTowers);
        Assert.Equal("Towers Built: 1/10", level.towerLimitText.text);
        Assert.Equal(new Vector3(3, 0, 3), GameObject.Find("DartTower(Clone)").transform.position);
        Assert.False(pause.cancelText.activeSelf);

        // With the limit at 1 already reached, a click shows the too-many text for a time and
        // keeps the preview. 150 steps, 3 s, hide the text again.
        level.ui.maxTowers = 1;
        level.ui.createDartTower();
        Steps(5);
        held = Object.FindObjectsOfType<UI_Object_DnD>().Single().gameObject;
        held.SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(level.tooManyTowersText.activeSelf);
        Steps(150);
        Assert.False(level.tooManyTowersText.activeSelf);
        Assert.True(held != null);
        Assert.Equal(600, Player_UI.Money);

        // The new purchase refunds 200 and charges 200, so money stays at 600.
        level.ui.createDartTower(); // a new purchase refunds the held one
        Steps(5);
        Assert.True(held == null);
        Assert.Equal(600, Player_UI.Money);
        // C cancels the held preview and refunds its 200.
        Input.Press(KeyCode.C);
        Steps(2);
        Assert.Empty(Object.FindObjectsOfType<UI_Object_DnD>());
        Assert.Equal(800, Player_UI.Money);
        Assert.False(pause.cancelText.activeSelf);
    }

    [Fact]
    public void LandPurchaseRaisesTheTowerLimitAndSellingPaysHalf()
    {
        // Two plots at 500 each that raise the tower limit by 5.
        GameObject Plot()
        {
            var plot = new GameObject("Plot");
            Level.Add<Land_Purchase>(plot, ("landCost", new TowerPrices { cost = 500 }), ("cost", Level.NewText("Cost")),
                ("costText", new GameObject("CostText")), ("confirmText", new GameObject("ConfirmText")),
                ("noMoneyText", new GameObject("NoMoneyText")), ("towerLimitIncreaseAmount", 5));
            return plot;
        }
        GameObject plot = Plot(), poorPlot = Plot();
        level.Run(0.02f);
        var land = plot.GetComponent<Land_Purchase>();
        Assert.Equal("$500", land.cost.text);

        // With 499 a click shows the cost and the no-money text, and buying the second plot
        // directly changes nothing, so the limit stays 10.
        Player_UI.Money = 499;
        plot.SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(land.costText.activeSelf && land.noMoneyText.activeSelf);
        poorPlot.GetComponent<Land_Purchase>().swapToConfirm();
        poorPlot.GetComponent<Land_Purchase>().purchase();
        Assert.True(poorPlot.GetComponent<Land_Purchase>().costText.activeSelf);
        Assert.Equal(10, level.ui.maxTowers);

        Player_UI.Money = 600;
        // Once money covers the price, one step hides the no-money text.
        Steps(1);
        Assert.False(land.noMoneyText.activeSelf);
        plot.SendMessage("OnMouseDown");
        Assert.True(land.confirmText.activeSelf && !land.costText.activeSelf);
        // Moving the mouse off the plot drops back from the confirm prompt to the cost.
        plot.SendMessage("OnMouseExit");
        Assert.True(land.costText.activeSelf && !land.confirmText.activeSelf);
        // Buying takes 500 from 600 and raises the limit from 10 to 15.
        land.purchase();
        Steps(1);
        Assert.True(plot == null);
        Assert.Equal(100, Player_UI.Money);
        Assert.Equal("Towers Built: 0/15", level.towerLimitText.text);

        var tower = Component<SellTower>("Tower", ("towerPrices", new TowerPrices { cost = 25 }));
        // Selling pays half the cost in whole money, 25 / 2 = 12, so 100 becomes 112.
        tower.SellTurret();
        Steps(1);
        Assert.True(tower == null);
        Assert.Equal(112, Player_UI.Money);
    }

    [Fact]
    public void MoneyIsShownAndCoversHideWhenATowerIsAffordable()
    {
        var cover = new GameObject("Cover");
        cover.AddComponent<Image>();
        var child = new GameObject("CoverIcon");
        child.AddComponent<Image>();
        // A cover with its child icon over a 300 tower.
        Level.Add<DummyButtonFunctions>(cover, ("childImage", child), ("towerCost", 300));
        level.Run(0.02f);
        Player_UI.Money = 299;
        Steps(1);
        Assert.Equal("Money: 299", level.moneyText.text);
        // At 299 both images stay on. At 300 both switch off.
        Assert.True(cover.GetComponent<Image>().enabled && child.GetComponent<Image>().enabled);
        Player_UI.Money = 300;
        Steps(1);
        Assert.False(cover.GetComponent<Image>().enabled || child.GetComponent<Image>().enabled);
    }

    /// <summary>
    /// Places the balloon at x = number, z = 5 with that tracker number and a disabled agent, so
    /// both its number and its position are fixed.
    /// </summary>
    GameObject Balloon(int number, string kind = "red")
    {
        GameObject balloon = Object.Instantiate(level.bloons[kind], new Vector3(number, 0, 5), Quaternion.identity);
        balloon.GetComponent<NumberTracker>().assignedNumber = number;
        balloon.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        return balloon;
    }

    /// <summary>
    /// Sends OnTriggerStay to the trigger with the other object's collider, just as a frame of
    /// contact would.
    /// </summary>
    static void Stay(GameObject trigger, GameObject other) => trigger.SendMessage("OnTriggerStay", other.GetComponent<Collider>());

    [Theory]
    [InlineData("DartTowerFunctions")]
    [InlineData("GlueTowerFunctions")]
    [InlineData("StealthTowerFunctions")]
    public void RangeTriggerTargetsTheLowestNumberAndTurnsTheBody(string type)
    {
        // A radius-6 range trigger with the tower script. Its lowest number starts high, so any
        // balloon's number is lower.
        var range = Level.Trigger(new GameObject("Range"), Vector3.zero, 6);
        var body = new GameObject("Body");
        var script = (MonoBehaviour)range.AddComponent(System.Type.GetType(type + ", Game"));
        Engine.Set(script, "monkeyBody", body);
        Engine.Set(script, "lowestCurrentNumber", 1000000);
        // The balloons are numbered 5, 3 and 1. The one numbered 1 is glued, and for every type
        // except glue it is also untagged.
        GameObject five = Balloon(5), three = Balloon(3), glued = Balloon(1);
        Steps(1);
        glued.GetComponent<Bloon_Health_Move>().hasBeenGlued = true;
        if (type != "GlueTowerFunctions") glued.tag = "Untagged";
        foreach (GameObject balloon in new[] { five, three, glued }) Stay(range, balloon);
        Steps(1);
        Transform target = (Transform)script.GetType().GetField("targetThisOne").GetValue(script);
        // The dart tower takes 3, skipping the untagged 1. The glue tower also takes 3, skipping
        // the glued 1. The stealth tower takes the untagged 1.
        Assert.Same(type == "DartTowerFunctions" ? three.transform : type == "GlueTowerFunctions" ? three.transform : glued.transform, target);
        // The body yaws toward the target, atan2(x, 5) in degrees. For the balloon at (3, 0, 5)
        // that is about 30.96.
        Assert.Equal(System.Math.Atan2(target.position.x, 5) * 180 / System.Math.PI, body.transform.eulerAngles.y, 2);

        // Any balloon leaving the range clears the target and resets the lowest number.
        range.SendMessage("OnTriggerExit", five.GetComponent<Collider>());
        Assert.Null(script.GetType().GetField("targetThisOne").GetValue(script));
        Assert.Equal(1000000, script.GetType().GetField("lowestCurrentNumber").GetValue(script));
    }

    /// <summary>
    /// Builds a tower with Trigger_Presets, a radius-3 range child and a spawner child. The range
    /// is returned for Stay messages.
    /// </summary>
    GameObject Tower(string spawnerType, string rangeType, float dartTimer, out MonoBehaviour range)
    {
        var tower = new GameObject("Tower");
        tower.AddComponent<Trigger_Presets>();
        GameObject rangeObject = Level.Trigger(new GameObject("Range"), Vector3.zero, 3);
        rangeObject.transform.parent = tower.transform;
        range = (MonoBehaviour)rangeObject.AddComponent(System.Type.GetType(rangeType + ", Game"));
        var body = new GameObject("Body");
        body.AddComponent<Animator>();
        Engine.Set(range, "monkeyBody", body);
        Engine.Set(range, "lowestCurrentNumber", 1000000);
        var gun = new GameObject("Spawner");
        gun.transform.parent = tower.transform;
        var spawner = (MonoBehaviour)gun.AddComponent(System.Type.GetType(spawnerType + ", Game"));
        // The stealth spawner names its range reference differently from the other two.
        string field = spawnerType == "StealthDartSpawner" ? "stealthTowerFunctions" : "dartTowerFunctions";
        foreach (var (name, value) in new (string, object)[] { (field, rangeObject), ("dartTimer", dartTimer), ("projectToSpawn", Level.Inactive("Dart")),
            ("upgradedDarts", Level.Inactive("UpgradedDart")), ("monkeyMan", body), ("triggerScript", tower.GetComponent<Trigger_Presets>()) })
        {
            // Only fields the spawner type actually declares are set, so one list serves the three
            // spawners.
            if (spawner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null)
                Engine.Set(spawner, name, value);
        }
        return tower;
    }

    [Theory]
    [InlineData("DartSpawner", "DartTowerFunctions")]
    [InlineData("Glue_Spawner", "GlueTowerFunctions")]
    [InlineData("StealthDartSpawner", "StealthTowerFunctions")]
    public void SpawnerFiresOneProjectilePerThreeTicksWhileThereIsATarget(string spawnerType, string rangeType)
    {
        // A 0.1 s dart timer.
        GameObject tower = Tower(spawnerType, rangeType, 0.1f, out MonoBehaviour range);
        GameObject balloon = Balloon(1);
        Steps(1);
        Assert.Equal(0, Clones("Dart"));
        for (int i = 0; i < 56; i++)
        {
            Stay(range.gameObject, balloon);
            Engine.Step(0.02f);
        }
        Assert.Equal(4, Clones("Dart")); // ten ticks, every six frames of 0.02 s; the first, fourth, seventh and tenth fire
        if (spawnerType == "DartSpawner") Assert.True(GameObject.Find("Body").GetComponent<Animator>().GetBool("canThrow"));
        // After the balloon leaves, at most one more dart appears in the next 50 steps.
        range.gameObject.SendMessage("OnTriggerExit", balloon.GetComponent<Collider>());
        Steps(50);
        Assert.InRange(Clones("Dart"), 4, 5);
    }

    [Fact]
    public void DartTowerSlowsWhileAFrozenBalloonIsInItsTrigger()
    {
        GameObject tower = Tower("DartSpawner", "DartTowerFunctions", 0.1f, out MonoBehaviour range);
        GameObject balloon = Balloon(1);
        balloon.GetComponent<Bloon_Health_Move>().isFrozenbloon = true;
        Steps(1);
        // Entering with a frozen balloon sets isFreezing on the tower, which stretches the gap
        // between ticks.
        tower.SendMessage("OnTriggerEnter", balloon.GetComponent<Collider>());
        for (int i = 0; i < 56; i++)
        {
            Stay(range.gameObject, balloon);
            Engine.Step(0.02f);
        }
        Assert.True(tower.GetComponent<Trigger_Presets>().isFreezing);
        Assert.Equal(3, Clones("Dart")); // after the first, ticks come every nine frames
    }

    [Fact]
    public void GlueSpawnerUpgradesWithUAndG()
    {
        GameObject tower = Tower("Glue_Spawner", "GlueTowerFunctions", 0.1f, out MonoBehaviour range);
        GameObject balloon = Balloon(1);
        Steps(1);
        // U released and then G held: the range grows to (6.5, 0.9, 6.5), and nothing upgraded has
        // fired yet.
        Input.Press(KeyCode.U);
        Input.Release(KeyCode.U);
        Input.Press(KeyCode.G);
        Stay(range.gameObject, balloon);
        Steps(2);
        Assert.Equal(new Vector3(6.5f, 0.9f, 6.5f), range.transform.localScale);
        Assert.Equal(0, Clones("UpgradedDart"));
        Input.Release(KeyCode.G);
        // With U held and a target in range, one upgraded dart is fired within 20 steps.
        Input.Press(KeyCode.U);
        for (int i = 0; i < 20; i++)
        {
            Stay(range.gameObject, balloon);
            Engine.Step(0.02f);
        }
        Assert.Equal(1, Clones("UpgradedDart"));
    }

    [Theory]
    [InlineData("Projectile_Basic", "projectileHealth")]
    [InlineData("Arrow_Projectile", "arrowHealth")]
    public void ProjectilesFlyForwardUntilTheirLifeOrHealthEnds(string type, string health)
    {
        // The shot faces +x after a 90° yaw and is given a hit count in its health field.
        GameObject Shot(int hits)
        {
            var shot = new GameObject(type);
            shot.transform.rotation = Quaternion.Euler(0, 90, 0);
            Engine.Set(shot.AddComponent(System.Type.GetType(type + ", Game")), health, hits);
            return shot;
        }
        GameObject flying = Shot(1), spent = Shot(0);
        // A shot with 0 health is gone within 11 steps. The live one has moved 1.76 along x and
        // not at all along z.
        Steps(11);
        Assert.True(spent == null);
        Assert.Equal(1.76f, flying.transform.position.x, 3);
        Assert.Equal(0, flying.transform.position.z, 3);
        // By 17 steps, 0.34 s, its lifetime has destroyed it as well.
        Steps(6);
        Assert.True(flying == null);
    }

    [Fact]
    public void TackTowerFiresItsEightTriggersEverySixthTickWhileABalloonIsInRange()
    {
        var tacks = Enumerable.Range(0, 8).Select(i => Level.Inactive("Tack" + i)).ToArray();
        var range = Level.Trigger(new GameObject("TackRange"), Vector3.zero, 3);
        Level.Add<TackTowerTimer>(range, ("countDown", 0.1f), ("damageTriggers", tacks), ("startCountdown", true));
        // A cookie and a red in range of the tack timer.
        GameObject cookie = Balloon(1, "cookie"), balloon = Balloon(2);
        Steps(1);
        // The cookie alone sets off no tacks in 10 steps.
        Stay(range, cookie);
        Steps(10);
        Assert.False(tacks[0].activeSelf);

        string shown = "";
        // Samples at i = 0, 6, … 72, 13 readings. "1" means all eight tacks are active, "?" means
        // some are and "0" means none. The result fires every 36 frames, 0.72 s.
        for (int i = 0; i < 73; i++) // a tick every six frames
        {
            Stay(range, balloon);
            Engine.Step(0.02f);
            if (i % 6 == 0) shown += tacks.All(t => t.activeSelf) ? "1" : tacks.Any(t => t.activeSelf) ? "?" : "0";
        }
        Assert.Equal("1000001000001", shown);
    }

    [Fact]
    public void IceTowerShowsItsFreezeRadiusForHalfASecondThenCoolsDown()
    {
        GameObject radius = Level.Inactive("FreezeRadius");
        var range = Level.Trigger(new GameObject("IceRange"), Vector3.zero, 3);
        Level.Add<Ice_Tower_Script>(range, ("freezeRadius", radius));
        var sound = new GameObject("IceSound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<IceSound>();
        // A plain rock trigger next to the balloon. The rock never sets off the radius.
        GameObject balloon = Balloon(1), rock = Level.Trigger(new GameObject("Rock"), Vector3.zero, 1);
        Steps(1);
        Stay(range, rock);
        Assert.False(radius.activeSelf);
        Stay(range, balloon);
        Assert.True(radius.activeSelf);
        // 26 steps, 0.52 s, after showing, the radius is hidden, and an immediate Stay does not
        // show it again.
        Steps(26);
        Assert.False(radius.activeSelf);
        Stay(range, balloon);
        Assert.False(radius.activeSelf);
        // After 150 more steps, 3 s, the cooldown has passed and the radius shows again.
        Steps(150);
        Stay(range, balloon);
        Assert.True(radius.activeSelf);

        // Any collision plays the ice sound.
        sound.SendMessage("OnCollisionEnter", new Collision());
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BombExplodesOnABalloonAndItsExplosionHurtsForAQuarterSecond()
    {
        // The explosion prefab is an inactive trigger, so it is only live in its copies.
        GameObject explosion = Level.Trigger(Level.Inactive("Explosion"), Vector3.zero, 1);
        explosion.AddComponent<Bomb_Explosion>();
        GameObject Bomb() => Level.Add<Projectile_Bomb>(Level.Trigger(new GameObject("Bomb"), Vector3.zero, 0.2f), ("bombExplosion", explosion)).gameObject;
        // One bomb hits the balloon. The other, lost, never hits anything and is only removed by
        // time.
        GameObject bomb = Bomb(), lost = Bomb(), balloon = Balloon(1), rock = Level.Trigger(new GameObject("Rock"), Vector3.zero, 1);
        Steps(5);
        // A non-balloon contact makes no explosion.
        level.Touch(bomb, rock);
        Assert.Equal(0, Clones("Explosion"));
        bomb.SendMessage("OnTriggerEnter", balloon.GetComponent<Collider>());
        Steps(1);
        Assert.True(bomb == null);
        GameObject blast = GameObject.Find("Explosion(Clone)");
        // The blast is copied at (0, 0, 0.8).
        Assert.Equal(new Vector3(0, 0, 0.8f), blast.transform.position);
        // The blast's collider is still on after 11 more steps and off after the 12th, about a
        // quarter second.
        Steps(11);
        Assert.True(blast.GetComponent<SphereCollider>().enabled);
        Steps(1);
        Assert.False(blast.GetComponent<SphereCollider>().enabled);
        // 25 more steps destroy the blast. The lost bomb is gone 60 steps after that, 103 steps or
        // about 2.06 s after it was made.
        Steps(25);
        Assert.True(blast == null);
        Steps(60);
        Assert.True(lost == null);
    }

    [Fact]
    public void GunnerAimsAtTheMouseAndFiresFourDartsASecondDuringAWave()
    {
        var reference = new GameObject("Gunner_Reference_Point");
        reference.AddComponent<Rigidbody>();
        Level.Add<Gunner_Ref_Point>(reference, ("yMod", 1.5f));
        var gun = Component<Gunner_Shoot>("Gunner", ("dart", Level.Inactive("GunnerDart")));
        Input.mousePosition = new Vector3(4, 9, 4);
        level.Run(1);
        // The reference point takes the mouse's x and z with y set to yMod, 1.5.
        Assert.Equal(new Vector3(4, 1.5f, 4), reference.transform.position);
        // The gunner yaws 45° toward (4, 1.5, 4). It fires nothing until a wave starts.
        Assert.Equal(45, gun.transform.eulerAngles.y, 2);
        Assert.Equal(0, Clones("GunnerDart"));

        level.spawner.StartNextWave();
        Steps(2);
        // About one second of wave, 50 steps, gives four or five darts.
        Steps(50);
        Assert.InRange(Clones("GunnerDart"), 4, 5);
    }

    [Fact]
    public void WeakenedTowerRangeShrinksWhileAWeakeningBalloonIsInside()
    {
        var tower = new GameObject("Tower");
        tower.AddComponent<Trigger_Presets>();
        var range = new GameObject("Range");
        range.transform.parent = tower.transform;
        range.transform.localScale = new Vector3(3, 3, 3);
        GameObject weak = Level.Trigger(new GameObject("Weakener") { tag = "Weaken" }, Vector3.zero, 1);
        Steps(1);
        tower.SendMessage("OnTriggerEnter", weak.GetComponent<Collider>());
        // A Weaken trigger shrinks the range scale from 3 to 1.98.
        Assert.Equal(1.98f, range.transform.localScale.x, 3);
        tower.SendMessage("OnTriggerExit", weak.GetComponent<Collider>());
        Assert.Equal(3, range.transform.localScale.x);
        tower.SendMessage("OnTriggerEnter", weak.GetComponent<Collider>());
        // Destroying the weakener while it is inside restores the full range within two steps,
        // without any exit message.
        Object.Destroy(weak);
        Steps(2);
        Assert.Equal(3, range.transform.localScale.x);
    }

    [Theory]
    [InlineData("ArrowDescription")]
    [InlineData("BombDescriptionText")]
    [InlineData("DartDescriptionText")]
    [InlineData("GlueDescription")]
    [InlineData("GunnerDescription")]
    [InlineData("IceDescriptionText")]
    [InlineData("MissileDescription")]
    [InlineData("NinjaDescription")]
    [InlineData("TackDescriptionText")]
    [InlineData("Description_Show_Script")]
    public void DescriptionShowsOnlyWhileTheMouseIsOver(string type)
    {
        var icon = new GameObject("Icon");
        // Each description script declares exactly one GameObject field, found by reflection and
        // given the text object.
        var description = (MonoBehaviour)icon.AddComponent(System.Type.GetType(type + ", Game"));
        var text = new GameObject("Text");
        text.SetActive(type != "Description_Show_Script"); // the Inspector hides the last one
        var field = description.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
            .Single(f => f.FieldType == typeof(GameObject));
        field.SetValue(description, text);
        // One step hides a text that started active. Description_Show_Script's text starts hidden
        // already.
        Steps(1);
        Assert.False(text.activeSelf);
        icon.SendMessage("OnMouseOver");
        Assert.True(text.activeSelf);
        icon.SendMessage("OnMouseExit");
        Assert.False(text.activeSelf);
    }
}
