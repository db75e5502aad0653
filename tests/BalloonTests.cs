/*
 * Exercises the balloon layer in a loaded scene built by Level. Each test spawns balloons from the
 * level's prefabs, touches them with damage, effect or path objects, and advances time in 0.02 s
 * steps. It then asserts on health, speed, look, money, pop effects, children and the end-of-wave
 * count. Random is seeded through CookieDraws, so the outcome of each hit on a plain balloon is
 * fixed. Unity's overloaded == is what lets a destroyed balloon compare equal to null.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class BalloonTests : SceneTest
{
    /// <summary>
    /// Rebuilt for every test, because xUnit creates a new instance per test and the base
    /// constructor resets the engine first.
    /// </summary>
    readonly Level level;

    public BalloonTests() => level = new Level();

    /// <summary>
    /// Copies the prefab stored under kind at the spawn point and puts it on path navIndex. A
    /// health of 0 or less keeps the prefab's own health. One step passes before the balloon is
    /// returned.
    /// </summary>
    GameObject Spawn(string kind, float health = 0, int navIndex = 0)
    {
        GameObject bloon = Object.Instantiate(level.bloons[kind], level.spawnPoint.transform.position, Quaternion.identity);
        if (health > 0) bloon.GetComponent<Bloon_Health_Move>().bloonHealth = health;
        bloon.GetComponent<NavAgent>().navIndex = navIndex;
        Steps(1);
        return bloon;
    }

    /// <summary>
    /// A bare object with a trigger sphere collider. Its name and tag are the only things a plain
    /// source carries, and some cases are told apart by these alone, such as FreezeTrig or ABDrone.
    /// </summary>
    static GameObject Source(string name, string tag = "Untagged")
    {
        var source = new GameObject(name) { tag = tag };
        source.AddComponent<SphereCollider>().isTrigger = true;
        return source;
    }

    /// <summary>
    /// Names the object after the component type, so that type-name based lookups and Clones counts
    /// match it.
    /// </summary>
    static GameObject Source<T>(string tag = "Untagged") where T : Component
    {
        GameObject source = Source(typeof(T).Name, tag);
        source.AddComponent<T>();
        return source;
    }

    static GameObject Dart() => Source<Projectile_Basic>();

    /// <summary>
    /// Uses the first child's material name when one is set. Otherwise it falls back to the colour
    /// as "r,g,b" with at most two decimals, so yellow reads "1,0.92,0.02".
    /// </summary>
    static string Look(GameObject bloon)
    {
        Material material = bloon.transform.GetChild(0).GetComponent<MeshRenderer>().material;
        return material.name ?? $"{material.color.r:0.##},{material.color.g:0.##},{material.color.b:0.##}";
    }

    /// <summary>
    /// Each row gives kind, forced health (0 keeps the prefab value), expected bloonType, agent
    /// speed, x scale, look, and immunities. F is freeze and E is explosive. Ceramic and moab rows
    /// show that health alone picks the damage skin. For example, a ceramic at 4 shows
    /// ceramicDamage1 and one at 1 shows ceramicDamage3.
    /// </summary>
    [Theory]
    [InlineData("red", 1, 1, 2, 1, "1,0,0", "")]
    [InlineData("blue", 2, 2, 2.8, 1.1, "0,0,1", "")]
    [InlineData("green", 3, 3, 3.6, 1.2, "0,1,0", "")]
    [InlineData("yellow", 4, 4, 6.4, 1.3, "1,0.92,0.02", "")]
    [InlineData("pink", 5, 5, 7, 1.4, "1,0,1", "")]
    [InlineData("black", 1, 6, 3.6, 0.75, "0,0,0", "E")]
    [InlineData("white", 1, 7, 4, 0.75, "1,1,1", "F")]
    [InlineData("zebra", 1, 8, 3.6, 1.1, "zebraSkin", "FE")]
    [InlineData("rainbow", 1, 9, 3.6, 1.1, "rainbowSkin", "")]
    [InlineData("ceramic", 5, 10, 2, 1.1, "ceramicDamage0", "")]
    [InlineData("ceramic", 4, 10, 2, 1.1, "ceramicDamage1", "")]
    [InlineData("ceramic", 2, 10, 2, 1.1, "ceramicDamage2", "")]
    [InlineData("ceramic", 1, 10, 2, 1.1, "ceramicDamage3", "")]
    [InlineData("lead", 1, 11, 2, 1.1, "leadSkin", "")]
    [InlineData("moab", 9, 12, 2, 1.2, "moabDamage0", "F")]
    [InlineData("moab", 6, 12, 2, 1.2, "moabDamage1", "F")]
    [InlineData("moab", 3, 12, 2, 1.2, "moabDamage2", "F")]
    [InlineData("moab", 1, 12, 2, 1.2, "moabDamage3", "F")]
    [InlineData("boss", 150, 13, 0.5, 1.5, "0.25,0.75,0", "")]
    public void HealthAndFlagsSetTheLayer(string kind, float health, int type, float speed, float scale, string look, string immune)
    {
        GameObject bloon = Spawn(kind, health);
        var layer = bloon.GetComponent<Bloon_Health_Move>();
        Assert.Equal(type, layer.bloonType);
        Assert.Equal(speed, bloon.GetComponent<NavMeshAgent>().speed, 3);
        // The glued speed is always half the normal speed. For example, yellow 6.4 gives 3.2.
        Assert.Equal(speed / 2, layer.gluedSpeed, 3);
        Assert.Equal(scale, bloon.transform.localScale.x, 3);
        Assert.Equal(look, Look(bloon));
        // Joins the two flags in a fixed order, so zebra's "FE" means both immunities.
        Assert.Equal(immune, (layer.freezeImmunity ? "F" : "") + (layer.explosiveImmunity ? "E" : ""));
    }

    [Fact]
    public void EachDamageSourceTakesOneLayerForFiveMoneyAndShowsThePop()
    {
        // The seven ways a balloon can lose a layer. ABDrone has no component of its own and is
        // recognised by its tag on an object named Drone.
        string[] sources = { "Projectile_Basic", "SpikeTrap", "LaserBeam", "Arrow_Projectile", "DamageVolume", "Bomb_Explosion", "ABDrone" };
        foreach (string name in sources)
        {
            GameObject bloon = Spawn("pink");
            GameObject source = name == "ABDrone" ? Source("Drone", "ABDrone") : Source(name);
            // Resolves the component type by name from the Game assembly.
            if (name != "ABDrone") source.AddComponent(System.Type.GetType(name + ", Game"));
            // Gives the piercing projectiles three hits so they survive the loop and their
            // remaining count can be checked at the end.
            if (source.GetComponent<Projectile_Basic>()) source.GetComponent<Projectile_Basic>().projectileHealth = 3;
            if (source.GetComponent<Arrow_Projectile>()) source.GetComponent<Arrow_Projectile>().arrowHealth = 3;
            Player_UI.Money = 0;
            level.Touch(source, bloon);
            level.Touch(source, bloon); // inside the 0.05 s window
            // Two touches inside the window cost one layer (pink 5 becomes 4), pay 5 once and make
            // one pop effect.
            Assert.Equal(4, bloon.GetComponent<Bloon_Health_Move>().bloonHealth);
            Assert.Equal(5, Player_UI.Money);
            Assert.Equal(1, Clones("PopEffect"));
            // Three steps are 0.06 s, past the window, so the next touch counts again.
            Steps(3);
            level.Touch(source, bloon);
            Assert.Equal(3, bloon.GetComponent<Bloon_Health_Move>().bloonHealth);
            // At 3 layers the pink moves at green's speed from the table, 3.6.
            Assert.Equal(3.6f, bloon.GetComponent<NavMeshAgent>().speed);
            // Fourteen steps, 0.28 s after the first pop, and the pop effect clone is gone.
            Steps(11);
            Assert.Equal(0, Clones("PopEffect"));
            // The two counted hits took 3 down to 1. The ignored second touch spent nothing.
            if (name == "Projectile_Basic") Assert.Equal(1, source.GetComponent<Projectile_Basic>().projectileHealth);
            if (name == "Arrow_Projectile") Assert.Equal(1, source.GetComponent<Arrow_Projectile>().arrowHealth);
            // Destroying the balloon and stepping once clears the scene before the next source is
            // tried.
            Object.Destroy(bloon);
            Steps(1);
        }
    }

    [Theory]
    [InlineData("lead", "Projectile_Basic DamageVolume", "SpikeTrap")]
    [InlineData("frozen", "Projectile_Basic Arrow_Projectile DamageVolume", "SpikeTrap")]
    [InlineData("black", "Bomb_Explosion", "SpikeTrap")]
    [InlineData("fortified", "SpikeTrap LaserBeam Bomb_Explosion", "")]
    public void ImmunitiesIgnoreTheirDamageSources(string kind, string ignored, string taken)
    {
        // Frozen and fortified are states rather than prefabs, so a moab is spawned and the flag
        // is set directly.
        GameObject bloon = Spawn(kind == "frozen" || kind == "fortified" ? "moab" : kind);
        var layer = bloon.GetComponent<Bloon_Health_Move>();
        layer.hasBeenFrozen = kind == "frozen";
        layer.isFortified = kind == "fortified";
        float health = layer.bloonHealth;
        foreach (string name in ignored.Split(' '))
        {
            GameObject source = Source(name);
            source.AddComponent(System.Type.GetType(name + ", Game"));
            level.Touch(source, bloon);
        }
        Assert.Equal(health, layer.bloonHealth);
        // The fortified row has no source that gets through, so it stops after checking that
        // nothing hurt it.
        if (taken == "") return;
        GameObject spike = Source<SpikeTrap>();
        level.Touch(spike, bloon);
        Steps(1);
        // A spike either takes exactly one layer or pops the balloon outright; both count as
        // taking the hit.
        Assert.True(bloon == null || layer.bloonHealth == health - 1);
    }

    [Fact]
    public void AHitMayTurnAPlainBalloonIntoTheCookieBalloonOnItsPath()
    {
        GameObject blue = Spawn("blue", navIndex: 2);
        GameObject green = Spawn("green");
        // The first seeded draw turns the next hit balloon into the cookie balloon, and the second
        // does not. Blue is hit first, green second.
        CookieDraws(true, false);
        level.Touch(Source<SpikeTrap>(), blue);
        level.Touch(Source<SpikeTrap>(), green);
        Steps(2);
        Assert.True(blue == null);
        Assert.True(green != null);
        // Single fails unless exactly one cookie balloon exists.
        GameObject cookie = Object.FindObjectsOfType<CookieBloonFunctions>().Single().gameObject;
        // The cookie inherits the replaced blue's path index of 2.
        Assert.Equal(2, cookie.GetComponent<NavAgent>().navIndex);
    }

    [Theory]
    [InlineData("rainbow", "zebra zebra")]
    [InlineData("lead", "rainbow zebra")]
    [InlineData("black", "pink pink")]
    [InlineData("white", "pink pink")]
    [InlineData("zebra", "black white")]
    [InlineData("ceramic", "rainbow rainbow")]
    [InlineData("moab", "zebra")]
    [InlineData("red", "")]
    [InlineData("boss", "")]
    public void PoppingSplitsIntoTheChildrenOfItsTypeOnTheSamePath(string kind, string children)
    {
        // Health 1 makes the one spike hit pop the balloon. Path 2 lets the test check that the
        // children inherit it.
        GameObject bloon = Spawn(kind, health: 1, navIndex: 2);
        var end = level.endConditionHolder.GetComponent<EndofWaveCondition>();
        level.Touch(Source<SpikeTrap>(), bloon);
        Steps(1);
        Assert.True(bloon == null);
        // Names each remaining agent by the prefab key whose name plus "(Clone)" matches it,
        // sorted and space-joined, so "zebra zebra" means two zebra children.
        Assert.Equal(children, string.Join(" ", Object.FindObjectsOfType<NavAgent>()
            .Select(a => level.bloons.Single(b => b.Value.name + "(Clone)" == a.name).Key).OrderBy(k => k)));
        Assert.All(Object.FindObjectsOfType<NavAgent>(), a => Assert.Equal(2, a.navIndex));
        // Only kinds that leave no children count as defeated or escaped here. Red and boss count
        // 1; the rest count 0.
        Assert.Equal(kind == "red" || kind == "boss" ? 1 : 0, end.defOrEscNmes);
    }

    [Fact]
    public void LootBalloonPaysAThousand()
    {
        GameObject loot = Spawn("red");
        loot.GetComponent<Bloon_Health_Move>().isLoot = true;
        Player_UI.Money = 0;
        level.Touch(Source<SpikeTrap>(), loot);
        // The 1000 loot bonus plus the usual 5 for the layer gives 1005.
        Assert.Equal(1005, Player_UI.Money);
    }

    /// <summary>
    /// Each row gives the effect, speed while it lasts, effect material, sound field, duration in
    /// seconds, and speed after it ends.
    /// </summary>
    [Theory]
    [InlineData("FreezeTrig", 0, "frozenEffect", "freezeSound", 1, 6.4f)]
    [InlineData("Glue", 3.5f, "glueEffect", "glueSound", 3, 7)]
    [InlineData("Stun", 0, "stunEffect", "stunSound", 3, 7)]
    [InlineData("ElectricDmg", 3.2f, "stunEffect", "zap", 5, 3.2f)]
    public void EffectsChangeSpeedAndLayerForTheirTime(string effect, float slowed, string material, string sound, float seconds, float after)
    {
        GameObject pink = Spawn("pink");
        var layer = pink.GetComponent<Bloon_Health_Move>();
        // Gives the sound field a named clip, so the single one-shot that plays can be identified
        // by name.
        typeof(Bloon_Health_Move).GetField(sound).SetValue(layer, new AudioClip { name = sound });
        // Stun comes from a Stun_Radius_Reference, glue from a projectile tagged Glue, and freeze
        // or shock from a plain object whose name and tag are the effect.
        GameObject source = effect == "Stun" ? Source<Stun_Radius_Reference>() : effect == "Glue" ? Source<Projectile_Basic>("Glue") : Source(effect, effect);
        level.Touch(source, pink);
        Assert.Equal(slowed, pink.GetComponent<NavMeshAgent>().speed);
        Assert.True(layer.effectLayer.activeSelf);
        Assert.Equal(material, layer.effectLayer.GetComponent<Renderer>().material.name);
        Assert.Equal(sound, layer.audioThing.oneShots.Single().clip.name);
        // Only the electric shock takes a layer on contact.
        Assert.Equal(effect == "ElectricDmg" ? 4 : 5, layer.bloonHealth);

        // Stops one step short of the duration, so the effect layer must still be showing. For
        // freeze, 1 s at 0.02 s a step is 50 steps, so 49 are run.
        Steps((int)(seconds / 0.02f) - 1);
        Assert.True(layer.effectLayer.activeSelf);
        Steps(2);
        Assert.False(layer.effectLayer.activeSelf);
        Assert.Equal(after, pink.GetComponent<NavMeshAgent>().speed);
        // Freeze and shock have cost a layer by the end. Glue and stun leave all five, which is
        // why the frozen pink comes back at 6.4, yellow's speed from the table.
        Assert.Equal(effect == "Glue" || effect == "Stun" ? 5 : 4, layer.bloonHealth);
        Assert.False(layer.hasBeenGlued || layer.hasBeenStunned || layer.hasBeenFrozen || layer.isShocked);
    }

    [Fact]
    public void TwoFreezesThawingInOneFramePopABalloonOnce()
    {
        GameObject black = Spawn("black");
        level.Touch(Source("Ice1", "FreezeTrig"), black);
        level.Touch(Source("Ice2", "FreezeTrig"), black);
        // Fifty-one steps, 1.02 s, pass both one-second freezes.
        Steps(51);
        Assert.True(black == null);
        // Exactly two pinks means the black popped once, not once per thaw.
        Assert.Equal("pinkBloon(Clone) pinkBloon(Clone)", string.Join(" ", Object.FindObjectsOfType<NavAgent>().Select(a => a.name)));
    }

    [Fact]
    public void AnInfectedBalloonInfectsTheOneItTouches()
    {
        GameObject red = Spawn("red"), carrier = Spawn("red");
        carrier.GetComponent<Bloon_Health_Move>().isInfected = true;
        // The carrier touching the red passes on the infection, which raises its speed to 7 and
        // swaps in the infected material.
        level.Touch(carrier, red);
        var layer = red.GetComponent<Bloon_Health_Move>();
        Assert.True(layer.isInfected);
        Assert.Equal(7, red.GetComponent<NavMeshAgent>().speed);
        Assert.Equal("infectedEffect", layer.effectLayer.GetComponent<Renderer>().material.name);
        level.Touch(Source("Freeze", "FreezeTrig"), red);
        // An infected balloon is not frozen by a freeze source.
        Assert.False(layer.hasBeenFrozen);
    }

    [Fact]
    public void CookieBalloonPopsOnAClick()
    {
        GameObject cookie = Spawn("cookie");
        Player_UI.Money = 0;
        // A click pops the cookie in the same way a hit would: 5 money, one defeated, one pop
        // effect.
        cookie.SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(cookie == null);
        Assert.Equal(5, Player_UI.Money);
        Assert.Equal(1, level.endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes);
        Assert.Equal(1, Clones("PopEffect"));
    }

    [Fact]
    public void FlickerBalloonCannotBeHitInsideAFlickerTrigger()
    {
        // Builds a flicker balloon by hand: a trigger with FlickerBloonFunctions, whose
        // childToChange body swaps between the clear and notClear materials.
        GameObject flicker = Level.Trigger(new GameObject("Flicker"), Vector3.zero, 0.5f);
        GameObject body = new GameObject("Body");
        body.AddComponent<MeshRenderer>();
        Level.Add<FlickerBloonFunctions>(flicker, ("poppingEffect", level.popEffect), ("childToChange", body),
            ("clear", new Material { name = "clear" }), ("notClear", new Material { name = "notClear" }));
        GameObject zone = Source<FlickerTrigger>();
        Steps(1);
        Player_UI.Money = 0;
        // Inside the flicker zone the balloon turns clear and a dart earns nothing.
        level.Touch(zone, flicker);
        level.Touch(Dart(), flicker);
        Assert.Equal("clear", body.GetComponent<Renderer>().material.name);
        Assert.Equal(0, Player_UI.Money);

        // Leaving the zone by hand restores the visible material, after which darts land again.
        flicker.SendMessage("OnTriggerExit", zone.GetComponent<Collider>());
        Assert.Equal("notClear", body.GetComponent<Renderer>().material.name);
        level.Touch(Dart(), flicker);
        level.Touch(Dart(), flicker);
        Steps(1);
        // The two darts pop it, with 5 paid and one defeated counted.
        Assert.True(flicker == null);
        Assert.Equal(5, Player_UI.Money);
        Assert.Equal(1, level.endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes);
    }

    /// <summary>
    /// Each row gives the script, its health, pay per hit, starting speed, and the speed and scale
    /// after the first hit. At 10 health the SFMoaB moves at 2; after one hit it moves at 2.25 at
    /// scale 1.
    /// </summary>
    [Theory]
    [InlineData("SFMoaBFunctions", 10, 10, 2, 2.25f, 1)]
    [InlineData("SFMoaBFunctions", 5, 10, 3.25f, 3.5f, 0.7f)]
    [InlineData("SpeedyBloonFunctions", 3, 5, 2, 3, 0.75f)]
    [InlineData("SpeedyBloonFunctions", 2, 5, 3, 4, 0.5f)]
    public void ToughBalloonsLoseAPointAHitWithAHitWindow(string type, int health, int pay, float speed, float hitSpeed, float hitScale)
    {
        GameObject bloon = Level.Trigger(new GameObject(type), Vector3.zero, 0.5f);
        bloon.AddComponent<NavMeshAgent>();
        var script = (MonoBehaviour)bloon.AddComponent(System.Type.GetType(type + ", Game"));
        // Sets these fields by name before the first step, so the script starts with them in
        // place.
        foreach (var (field, value) in new (string, object)[] { ("bloonHealth", health), ("poppingEffect", level.popEffect), ("canBeHit", true) })
            Engine.Set(script, field, value);
        Steps(1);
        Assert.Equal(speed, bloon.GetComponent<NavMeshAgent>().speed);
        Player_UI.Money = 0;
        level.Touch(Dart(), bloon);
        // Two darts in one frame pay only once, because the hit window closes canBeHit.
        level.Touch(Dart(), bloon);
        Steps(1);
        Assert.Equal(pay, Player_UI.Money);
        Assert.Equal(hitSpeed, bloon.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(hitScale, bloon.transform.localScale.x, 3);
        // Twenty-nine steps, 0.58 s after the hit, and the window is still shut, so the next dart
        // pays nothing.
        Steps(28);
        level.Touch(Dart(), bloon);
        Assert.Equal(pay, Player_UI.Money);
        Steps(1);
        // Every remaining point takes one dart, then 31 steps (0.62 s) for the window to reopen. A
        // 10-health SFMoaB ends with 10 × 10 = 100 money.
        for (int i = 1; i < health; i++)
        {
            level.Touch(Dart(), bloon);
            Steps(31);
        }
        Assert.True(bloon == null);
        Assert.Equal(health * pay, Player_UI.Money);
        Assert.Equal(1, level.endConditionHolder.GetComponent<EndofWaveCondition>().defOrEscNmes);
    }

    [Fact]
    public void FortifiedMoabLosesARingToTwoLockClicksAndGoesWithNoRings()
    {
        // Placed at the origin rather than through Spawn, so the rings and locks can be added
        // before the first step.
        GameObject moab = Object.Instantiate(level.bloons["moab"], Vector3.zero, Quaternion.identity);
        moab.GetComponent<Bloon_Health_Move>().isFortified = true;
        moab.GetComponent<Bloon_Health_Move>().rings = 1; // Start gives a fortified balloon its two rings
        // Two rings, each with two click locks, added as children of the moab.
        var locks = new System.Collections.Generic.List<GameObject>();
        for (int r = 0; r < 2; r++)
        {
            var ring = new GameObject("Ring" + r);
            ring.transform.parent = moab.transform;
            ring.AddComponent<Fort_Moab_Rings>();
            for (int l = 0; l < 2; l++)
            {
                var padlock = new GameObject("Lock");
                padlock.transform.parent = ring.transform;
                padlock.AddComponent<AudioSource>();
                Level.Add<Click_Lock_Script>(padlock, ("ring", ring));
                locks.Add(padlock);
            }
        }
        Steps(1);
        Assert.Equal(2, moab.GetComponent<Bloon_Health_Move>().rings);
        AudioSource sound = locks[0].GetComponent<AudioSource>();
        locks[0].SendMessage("OnMouseDown");
        Steps(1);
        Assert.True(sound.isPlaying);
        Assert.True(locks[0] == null);
        // One unlocked padlock does not yet cost a ring.
        Assert.Equal(2, moab.GetComponent<Bloon_Health_Move>().rings);
        locks[1].SendMessage("OnMouseDown");
        Steps(1);
        Assert.Equal(1, moab.GetComponent<Bloon_Health_Move>().rings);
        // Clearing both locks of a ring drops the ring count to 1 and removes that ring's object
        // from the moab's children.
        Assert.Equal(1, moab.transform.childCount - 2);
        locks[2].SendMessage("OnMouseDown");
        locks[3].SendMessage("OnMouseDown");
        Steps(1);
        // Clearing the last ring's two locks destroys the fortified moab itself.
        Assert.True(moab == null);
    }

    [Fact]
    public void ThirdBossCachesItsAgent()
    {
        GameObject boss = Spawn("boss");
        var third = boss.AddComponent<Boss_Bloon_3rd>();
        Steps(1);
        Assert.Same(boss.GetComponent<NavAgent>(), third.agent);
    }

    [Fact]
    public void AgentFollowsThePathPointByPointAndWraps()
    {
        GameObject bloon = Spawn("red");
        var agent = bloon.GetComponent<NavAgent>();
        // A fresh agent first heads for the path's first point.
        Assert.Same(level.navPoints[0].gameObject, agent.currentDestination);
        // After 49 steps, 0.98 s, the red is at (2, 0, 0).
        Steps(49);
        Assert.Equal(new Vector3(2, 0, 0), bloon.transform.position);
        // Reaching a point other than the one the agent is heading for leaves navIndex at 0. The
        // index only moves on once 2 s have run.
        level.Touch(bloon, level.navPoints[1].gameObject);
        Assert.Equal(0, agent.navIndex);
        level.Run(2);
        Assert.Equal(1, agent.navIndex);
        Assert.Equal(level.navPoints[1].position, bloon.GetComponent<NavMeshAgent>().destination);
        // From the last index, reaching point 2 wraps the agent back to point 0 and its
        // destination.
        agent.navIndex = 2;
        level.Touch(bloon, level.navPoints[2].gameObject);
        Assert.Equal(0, agent.navIndex);
        Assert.Same(level.navPoints[0].gameObject, agent.currentDestination);
    }

    [Fact]
    public void NumberAssignerNumbersTrackedBalloonsAsTheyPass()
    {
        GameObject gate = Source<NumberAssigner>();
        GameObject first = Spawn("red"), second = Spawn("blue"), rock = Source("Rock");
        level.Touch(first, gate);
        // The rock has no NumberTracker, so it neither gets a number nor uses one up: the two
        // balloons get 1 and 2.
        level.Touch(rock, gate);
        level.Touch(second, gate);
        Assert.Equal(1, first.GetComponent<NumberTracker>().assignedNumber);
        Assert.Equal(2, second.GetComponent<NumberTracker>().assignedNumber);
    }
}
