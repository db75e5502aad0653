/*
 * Drives a wave-based enemy spawn sequence through the AISpawner on the same GameObject, using
 * per-difficulty tables keyed by half-step wave numbers. Start fills waveLevel and waveCounter for
 * whichever single difficulty flag is set and turns spawning off. Each frame Update reads the
 * current wave's total and points the spawner at thingsToSpawn[selectedEnemy]. On an integer wave
 * it waits until the spawner's spawnCount reaches that wave's batch size, then steps selectedEnemy
 * to the next prefab. After the last batch it adds 0.5 to curWave, resets the counters and turns
 * spawning off again, so this class and the spawner share spawnCount, EnemyObject and
 * AllowedtoSpawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaveLevelsV2 : MonoBehaviour
{
    /// <summary>
    /// Enemies spawned in each wave, keyed by wave number. Every integer key's value equals the sum
    /// of that wave's batches in Update, and every .5 key holds 0. For example, easy wave 3 runs
    /// two batches of 6, which matches the 12 stored for key 3.
    /// </summary>
    public Dictionary<double, int> waveLevel = new Dictionary<double, int>();
    /// <summary>
    /// Same keys as waveLevel; its value for the current integer wave is copied into
    /// endConditionLimit. It equals waveLevel in easy, is larger for medium waves 11 to 15, and is
    /// larger for every hard integer wave.
    /// </summary>
    public Dictionary<double, int> waveCounter = new Dictionary<double, int>();
    /// <summary>
    /// Current table key. It only moves in steps of 0.5 from a key, so it stays exactly
    /// representable as a double, and both the dictionary lookups and the == wave tests match. It
    /// must hold a table key (0.5 upward) before the first Update.
    /// </summary>
    public double curWave;
    /// <summary>
    /// Reloaded every frame from waveLevel. It is zero on .5 keys, which is how Update tells the
    /// pause after a wave from a spawning wave.
    /// </summary>
    public int maxSpawnable;
    public bool canSpawn;
    /// <summary>
    /// Written only while maxSpawnable is nonzero, so it keeps the last integer wave's waveCounter
    /// value through the following .5 key.
    /// </summary>
    public int endConditionLimit;

    /// <summary>
    /// Prefabs indexed by selectedEnemy: regular enemies at 0 through enemyPerLevel, plus extra
    /// spawns at 12 and, in hard waves 13, 15, 18 and 20, at 13. Hard mode therefore needs at least
    /// 14 entries.
    /// </summary>
    public GameObject[] thingsToSpawn;

    /// <summary>
    /// Index into thingsToSpawn for the batch now being spawned. It returns to 0 whenever a wave
    /// ends.
    /// </summary>
    [SerializeField] private int selectedEnemy;
    public int curLimit;
    /// <summary>
    /// Sum of the batches completed in the current wave, checked against maxSpawnable; it is zeroed
    /// whenever curWave advances.
    /// </summary>
    [SerializeField] private int enemyCount;
    [SerializeField] private int curEnemyType;
    /// <summary>
    /// Highest regular prefab index for the current wave, recomputed every frame from curWave. Each
    /// wave spawns one batch per index from 0 up to this value.
    /// </summary>
    private int enemyPerLevel;
    /// <summary>
    /// Exactly one of these must be true for Start to load a table. If two are set, Start loads
    /// nothing, although Update's easy branch would still be chosen first.
    /// </summary>
    public bool easyMode; public bool mediumMode; public bool hardMode;

    /// <summary>
    /// Must be assigned in the inspector, because Update writes to it every frame.
    /// </summary>
    [SerializeField] private Text roundText;

    /// <summary>
    /// Only displayed in roundText; nothing in this class changes it.
    /// </summary>
    public int falseRoundNum;

    void Start()
    {
        // Spawning starts disabled. This class only ever sets AllowedtoSpawn to false, so turning
        // it on is left to whatever else holds the AISpawner.
        gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
        // Each branch requires its own flag and both others clear, so a single flag selects
        // exactly one table.
        if (easyMode && !mediumMode && !hardMode)
        {
            //Increments of 1 should be Spawn at the beginning & increments of 0.5 should be for End Conditions
            waveLevel.Add(0.5, 0);
            // The integer keys are the spawning waves. Key 1 with 6 here is one batch of 6 at
            // index 0, because enemyPerLevel is 0 for wave 1.
            waveLevel.Add(1, 6);
            waveLevel.Add(1.5, 0);
            waveLevel.Add(2, 8);
            waveLevel.Add(2.5, 0);
            waveLevel.Add(3, 12);
            waveLevel.Add(3.5, 0);
            waveLevel.Add(4, 16);
            waveLevel.Add(4.5, 0);
            waveLevel.Add(5, 18);
            waveLevel.Add(5.5, 0);
            waveLevel.Add(6, 25);
            waveLevel.Add(6.5, 0);
            waveLevel.Add(7, 24);
            waveLevel.Add(7.5, 0);
            waveLevel.Add(8, 33);
            waveLevel.Add(8.5, 0);
            waveLevel.Add(9, 30);
            waveLevel.Add(9.5, 0);
            waveLevel.Add(10, 41);
            waveLevel.Add(10.5, 0);

            // In easy the counter table is an exact copy of waveLevel, so endConditionLimit equals
            // the spawn total for every easy wave.
            waveCounter.Add(0.5, 0);
            waveCounter.Add(1, 6);
            waveCounter.Add(1.5, 0);
            waveCounter.Add(2, 8);
            waveCounter.Add(2.5, 0);
            waveCounter.Add(3, 12);
            waveCounter.Add(3.5, 0);
            waveCounter.Add(4, 16);
            waveCounter.Add(4.5, 0);
            waveCounter.Add(5, 18);
            waveCounter.Add(5.5, 0);
            waveCounter.Add(6, 25);
            waveCounter.Add(6.5, 0);
            waveCounter.Add(7, 24);
            waveCounter.Add(7.5, 0);
            waveCounter.Add(8, 33);
            waveCounter.Add(8.5, 0);
            waveCounter.Add(9, 30);
            waveCounter.Add(9.5, 0);
            waveCounter.Add(10, 41);
            waveCounter.Add(10.5, 0);

            // Each difficulty block returns, so the log line at the end of Start is reached only
            // when no single flag matched.
            return;
        }

        if (mediumMode && !easyMode && !hardMode)
        {
            // Medium covers 15 integer waves, and enemyPerLevel steps at 5.5 and 10.5. Wave 1's 36
            // is six batches of 6 for indices 0 to 5.
            waveLevel.Add(0.5, 0);
            waveLevel.Add(1, 36);
            waveLevel.Add(1.5, 0);
            waveLevel.Add(2, 48);
            waveLevel.Add(2.5, 0);
            waveLevel.Add(3, 61);
            waveLevel.Add(3.5, 0);
            waveLevel.Add(4, 72);
            waveLevel.Add(4.5, 0);
            waveLevel.Add(5, 85);
            waveLevel.Add(5.5, 0);
            waveLevel.Add(6, 42);
            waveLevel.Add(6.5, 0);
            waveLevel.Add(7, 56);
            waveLevel.Add(7.5, 0);
            waveLevel.Add(8, 71);
            waveLevel.Add(8.5, 0);
            waveLevel.Add(9, 84);
            waveLevel.Add(9.5, 0);
            waveLevel.Add(10, 99);
            waveLevel.Add(10.5, 0);
            // From wave 11 on, enemyPerLevel is 7, so wave 11's 48 is eight batches of 6.
            waveLevel.Add(11, 48);
            waveLevel.Add(11.5, 0);
            waveLevel.Add(12, 64);
            waveLevel.Add(12.5, 0);
            waveLevel.Add(13, 81);
            waveLevel.Add(13.5, 0);
            waveLevel.Add(14, 96);
            waveLevel.Add(14.5, 0);
            waveLevel.Add(15, 113);
            waveLevel.Add(15.5,0);

            waveCounter.Add(0.5, 0);
            waveCounter.Add(1, 36);
            waveCounter.Add(1.5, 0);
            waveCounter.Add(2, 48);
            waveCounter.Add(2.5, 0);
            waveCounter.Add(3, 61);
            waveCounter.Add(3.5, 0);
            waveCounter.Add(4, 72);
            waveCounter.Add(4.5, 0);
            waveCounter.Add(5, 85);
            waveCounter.Add(5.5, 0);
            waveCounter.Add(6, 42);
            waveCounter.Add(6.5, 0);
            waveCounter.Add(7, 56);
            waveCounter.Add(7.5, 0);
            waveCounter.Add(8, 71);
            waveCounter.Add(8.5, 0);
            waveCounter.Add(9, 84);
            waveCounter.Add(9.5, 0);
            waveCounter.Add(10, 99);
            waveCounter.Add(10.5, 0);
            // Medium's waveCounter departs from waveLevel here, with 54 against 48, and stays
            // higher through wave 15.
            waveCounter.Add(11, 54);
            waveCounter.Add(11.5, 0);
            waveCounter.Add(12, 72);
            waveCounter.Add(12.5, 0);
            waveCounter.Add(13, 91);
            waveCounter.Add(13.5, 0);
            waveCounter.Add(14, 108);
            waveCounter.Add(14.5, 0);
            waveCounter.Add(15, 127);
            waveCounter.Add(15.5,0);
            return;
        }

        if (hardMode && !easyMode && !mediumMode)
        {
            // Hard covers 20 integer waves with nine to twelve regular indices. Wave 1's 54 is
            // nine batches of 6 for indices 0 to 8.
            waveLevel.Add(0.5, 0);
            waveLevel.Add(1, 54);
            waveLevel.Add(1.5, 0);
            waveLevel.Add(2, 73);
            waveLevel.Add(2.5, 0);
            waveLevel.Add(3, 92);
            waveLevel.Add(3.5, 0);
            waveLevel.Add(4, 109);
            waveLevel.Add(4.5, 0);
            waveLevel.Add(5, 128);
            waveLevel.Add(5.5, 0);
            waveLevel.Add(6, 60);
            waveLevel.Add(6.5, 0);
            waveLevel.Add(7, 81);
            waveLevel.Add(7.5, 0);
            waveLevel.Add(8, 102);
            waveLevel.Add(8.5, 0);
            waveLevel.Add(9, 121);
            waveLevel.Add(9.5, 0);
            waveLevel.Add(10, 142);
            waveLevel.Add(10.5, 0);
            waveLevel.Add(11, 66);
            waveLevel.Add(11.5, 0);
            waveLevel.Add(12, 89);
            waveLevel.Add(12.5, 0);
            waveLevel.Add(13, 113);
            waveLevel.Add(13.5, 0);
            waveLevel.Add(14, 133);
            waveLevel.Add(14.5, 0);
            waveLevel.Add(15, 157);
            waveLevel.Add(15.5, 0);
            waveLevel.Add(16, 72);
            waveLevel.Add(16.5, 0);
            waveLevel.Add(17, 97);
            waveLevel.Add(17.5, 0);
            waveLevel.Add(18, 123);
            waveLevel.Add(18.5, 0);
            waveLevel.Add(19, 145);
            waveLevel.Add(19.5, 0);
            waveLevel.Add(20, 171);
            waveLevel.Add(20.5,  0);

            // Hard's waveCounter is above waveLevel from the first wave, with 66 against 54. The
            // gap is what endConditionLimit carries for these waves.
            waveCounter.Add(0.5, 0);
            waveCounter.Add(1, 66);
            waveCounter.Add(1.5, 0);
            waveCounter.Add(2, 89);
            waveCounter.Add(2.5, 0);
            waveCounter.Add(3, 112);
            waveCounter.Add(3.5, 0);
            waveCounter.Add(4, 133);
            waveCounter.Add(4.5, 0);
            waveCounter.Add(5, 156);
            waveCounter.Add(5.5, 0);
            waveCounter.Add(6, 90);
            waveCounter.Add(6.5, 0);
            waveCounter.Add(7, 121);
            waveCounter.Add(7.5, 0);
            waveCounter.Add(8, 152);
            waveCounter.Add(8.5, 0);
            waveCounter.Add(9, 181);
            waveCounter.Add(9.5, 0);
            waveCounter.Add(10, 212);
            waveCounter.Add(10.5, 0);
            waveCounter.Add(11, 138);
            waveCounter.Add(11.5, 0);
            waveCounter.Add(12, 185);
            waveCounter.Add(12.5, 0);
            waveCounter.Add(13, 236);
            waveCounter.Add(13.5, 0);
            waveCounter.Add(14, 277);
            waveCounter.Add(14.5, 0);
            waveCounter.Add(15, 328);
            waveCounter.Add(15.5, 0);
            waveCounter.Add(16, 234);
            waveCounter.Add(16.5, 0);
            waveCounter.Add(17, 313);
            waveCounter.Add(17.5, 0);
            waveCounter.Add(18, 396);
            waveCounter.Add(18.5, 0);
            waveCounter.Add(19, 469);
            waveCounter.Add(19.5, 0);
            waveCounter.Add(20, 552);
            waveCounter.Add(20.5,0);
            return;
        }

        // Reached when no flag or more than one flag is set. The tables then stay empty, and every
        // waveLevel lookup in Update throws KeyNotFoundException.
        Debug.Log("If you have a difficulty selected, this message will not show up. If it does, fix it!");
    }

    void Update()
    {
        // Requires Start to have loaded a table and curWave to be one of its keys; otherwise the
        // indexer throws KeyNotFoundException.
        maxSpawnable = waveLevel[curWave];
        // The prefab is assigned before the wave logic below runs. When a frame changes
        // selectedEnemy, the spawner only gets the new prefab at the top of the next Update.
        // selectedEnemy must stay inside thingsToSpawn's bounds.
        gameObject.GetComponent<AISpawner>().EnemyObject = thingsToSpawn[selectedEnemy];
        // roundText is rewritten every frame from falseRoundNum, which this class never changes.
        roundText.text = "Round: " + falseRoundNum.ToString();

        if (easyMode)
        {
            // Chained ranges map waves to the highest regular index. Waves 1 to 2 give 0, 3 to 4
            // give 1, 5 to 6 give 2, 7 to 8 give 3, and 9 onward give 4. The .5 keys fall in the
            // same range as the wave before them.
            if (curWave < 2.5)
            {enemyPerLevel = 0;}
            else if (curWave > 2 && curWave < 4.5)
            {enemyPerLevel = 1;}
            else if (curWave > 4 && curWave < 6.5)
            {enemyPerLevel = 2;}
            else if (curWave > 6 && curWave < 8.5)
            {enemyPerLevel = 3;}
            else if (curWave > 8)
            {enemyPerLevel = 4;}

            // Only integer keys have a nonzero total, so on a .5 key endConditionLimit is left as
            // it was.
            if (maxSpawnable != 0)
            {
                endConditionLimit = waveCounter[curWave];

                if (enemyCount >= maxSpawnable)
                {
                    if (curWave >= 10.5)
                    {
                        curWave = 10.5;
                        Debug.Log("Overflow Prevented.");
                    }
                }
            }

            // Odd easy waves spawn batches of 6, one per index. Wave 5 has enemyPerLevel 2, so
            // indices 0, 1 and 2 give 18, matching waveLevel[5].
            if (curWave == 1 || curWave == 3 || curWave == 5 || curWave == 7 || curWave == 9)
            {
            // spawnCount is read from the spawner and counts spawns since it was last zeroed here.
            // A batch completes on the frame it equals the batch size exactly.
            if (gameObject.GetComponent<AISpawner>().spawnCount == 6)
            {
                // The batch just finished was at the last regular index, so the wave is over.
                if (selectedEnemy == enemyPerLevel)
                {
                    enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                    // Adding 0.5 moves to the pause key, whose total is 0. None of the wave tests
                    // below match a .5 value, so Update does nothing more until curWave changes
                    // again.
                    curWave = curWave + 0.5;
                    // spawnCount is zeroed so that the next wave's first batch counts from zero.
                    gameObject.GetComponent<AISpawner>().spawnCount = 0;
                    enemyCount = 0;
                    selectedEnemy = 0;
                    // Spawning stops at the end of every wave, and nothing in this class turns it
                    // back on.
                    gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                    // The return keeps the rest of this frame from acting on the new curWave.
                    return;
                }

                // The next batch uses the following index; its prefab reaches the spawner at the
                // top of the next frame.
                selectedEnemy = selectedEnemy + 1;
                // The batch is added to enemyCount before spawnCount is zeroed; reversing the two
                // lines would drop the batch from the running total.
                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                return;
            }
            }

            else if (curWave == 2 || curWave == 4 || curWave == 6 || curWave == 8 || curWave == 10)
            {
                // Easy waves 6, 8 and 10 add one extra spawn at index 12 after the regular batches
                // of 8. Wave 8 has enemyPerLevel 3, giving 4 × 8 + 1 = 33.
                if (curWave == 6 || curWave == 8 || curWave == 10)
                {
                    // At index 12 the extra phase is one spawn, and that spawn ends the wave.
                    if (selectedEnemy == 12)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    else
                    {
                        // The regular batches in these waves are 8 each.
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 8)
                        {
                            if (selectedEnemy == enemyPerLevel)
                            {
                                // After the last regular batch the index jumps straight to 12,
                                // skipping every index in between.
                                selectedEnemy = 12;
                                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                                return;
                            }

                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                }

                else
                {
                    // Easy waves 2 and 4 have only batches of 8. Wave 4 has enemyPerLevel 1,
                    // giving 2 × 8 = 16.
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 8)
                    {
                        if (selectedEnemy == enemyPerLevel)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }

                        selectedEnemy = selectedEnemy + 1;
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        return;
                    }
                }
            }

        }

        else if (mediumMode)
        {

            // Medium uses indices 0 to 5 for waves 1 to 5, 0 to 6 for waves 6 to 10, and 0 to 7
            // from 10.5 on.
            if (curWave < 5.5)
            { enemyPerLevel = 5; }
            else if (curWave > 5 && curWave < 10.5)
            { enemyPerLevel = 6; }
            else if (curWave > 10)
            { enemyPerLevel = 7; }

            // As in easy, endConditionLimit is refreshed only on spawning waves.
            if (maxSpawnable != 0)
            {
                endConditionLimit = waveCounter[curWave];

                if (enemyCount >= maxSpawnable)
                {
                    if (curWave >= 20.5)
                    {
                        curWave = 20.5;
                        Debug.Log("Overflow Prevented.");
                    }
                }
            }

            // The first wave of each group of five uses batches of 6. Wave 6 has seven indices,
            // giving 42.
            if (curWave == 1 || curWave == 6 || curWave == 11)
            {
                if (gameObject.GetComponent<AISpawner>().spawnCount == 6)
                {
                    if (selectedEnemy == enemyPerLevel)
                    {
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    selectedEnemy = selectedEnemy + 1;
                    enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                    gameObject.GetComponent<AISpawner>().spawnCount = 0;
                    return;
                }
            }

            else if (curWave == 2 || curWave == 7 || curWave == 12)
            {
                // The second wave of each group uses batches of 8. Wave 12 has eight indices,
                // giving 64.
                if (gameObject.GetComponent<AISpawner>().spawnCount == 8)
                {
                    if (selectedEnemy == enemyPerLevel)
                    {
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    selectedEnemy = selectedEnemy + 1;
                    enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                    gameObject.GetComponent<AISpawner>().spawnCount = 0;
                    return;
                }
            }

            else if (curWave == 3 || curWave == 8 || curWave == 13)
            {
                // The third wave of each group runs batches of 10 and then one spawn at index 12.
                // Wave 3 gives 6 × 10 + 1 = 61.
                if (selectedEnemy == 12)
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                    {
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        curWave = curWave + 0.5;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        enemyCount = 0;
                        selectedEnemy = 0;
                        gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                        return;
                    }
                }

                else
                {
                    // Regular batches here are 10 each. The last one switches to index 12 instead
                    // of ending the wave.
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 10)
                    {
                        if (selectedEnemy == enemyPerLevel)
                        {
                            selectedEnemy = 12;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }

                        selectedEnemy = selectedEnemy + 1;
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        return;
                    }
                }
            }

            else if (curWave == 4 || curWave == 9 || curWave == 14)
            {
                // The fourth wave of each group uses batches of 12. Wave 9 gives 7 × 12 = 84.
                if (gameObject.GetComponent<AISpawner>().spawnCount == 12)
                {
                    if (selectedEnemy == enemyPerLevel)
                    {
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    selectedEnemy = selectedEnemy + 1;
                    enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                    gameObject.GetComponent<AISpawner>().spawnCount = 0;
                    return;
                }
            }

            else if (curWave == 5 || curWave == 10 || curWave == 15)
            {
                // The fifth wave of each group runs batches of 14 and then one spawn at index 12.
                // Wave 15 gives 8 × 14 + 1 = 113.
                if (selectedEnemy == 12)
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                    {
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        curWave = curWave + 0.5;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        enemyCount = 0;
                        selectedEnemy = 0;
                        gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                        return;
                    }
                }

                else
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 14)
                    {
                        if (selectedEnemy == enemyPerLevel)
                        {
                            selectedEnemy = 12;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }

                        selectedEnemy = selectedEnemy + 1;
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        return;
                    }
                }
            }
        }

        else if (hardMode)
        {

            // Hard uses 9, 10, 11 and 12 regular indices for waves 1 to 5, 6 to 10, 11 to 15 and
            // 16 to 20. In the last group, index 11 sits directly before the extra index 12.
            if (curWave < 5.5)
            { enemyPerLevel = 8; }
            else if (curWave > 5 && curWave < 10.5)
            { enemyPerLevel = 9; }
            else if (curWave > 10 && curWave < 15.5)
            { enemyPerLevel = 10; }
            else if (curWave > 15)
            { enemyPerLevel = 11; }

            // endConditionLimit takes hard's larger waveCounter value on each spawning wave.
            if (maxSpawnable != 0)
            {
                endConditionLimit = waveCounter[curWave];

                if (enemyCount >= maxSpawnable)
                {
                    if (curWave >= 20.5)
                    {
                        curWave = 20.5;
                        Debug.Log("Overflow Prevented.");
                    }
                }
            }

            // The first wave of each group uses batches of 6. Wave 16 gives 12 × 6 = 72.
            if (curWave == 1 || curWave == 6 || curWave == 11 || curWave == 16)
            {
                if (gameObject.GetComponent<AISpawner>().spawnCount == 6)
                {
                    if (selectedEnemy == enemyPerLevel)
                    {
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    selectedEnemy = selectedEnemy + 1;
                    enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                    gameObject.GetComponent<AISpawner>().spawnCount = 0;
                    return;
                }
            }

            else if (curWave == 2 || curWave == 7 || curWave == 12 || curWave == 17)
            {
                // The second wave of each group runs batches of 8 and then one spawn at index 12.
                // Wave 7 gives 10 × 8 + 1 = 81.
                if (selectedEnemy == 12)
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                    {
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        curWave = curWave + 0.5;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        enemyCount = 0;
                        selectedEnemy = 0;
                        gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                        return;
                    }
                }

                else
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 8)
                    {
                        if (selectedEnemy == enemyPerLevel)
                        {
                            selectedEnemy = 12;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }

                        selectedEnemy = selectedEnemy + 1;
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        return;
                    }
                }
            }

            else if (curWave == 3 || curWave == 8 || curWave == 13 || curWave == 18)
            {
                // Waves 13 and 18 add a third phase: two spawns at index 12, then one at 13. Wave
                // 13 gives 11 × 10 + 2 + 1 = 113.
                if (curWave == 13 || curWave == 18)
                {
                    if (selectedEnemy == 12)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 2)
                        {
                            // Here finishing index 12 moves on to index 13 rather than ending the
                            // wave.
                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                    else if (selectedEnemy == 13)
                    {
                        // The single spawn at index 13 is what ends these waves.
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    else
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 10)
                        {
                            if (selectedEnemy == enemyPerLevel)
                            {
                                selectedEnemy = 12;
                                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                                return;
                            }

                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                }

                else
                {
                    // Waves 3 and 8 stop after two spawns at index 12. Wave 8 gives 10 × 10 + 2 =
                    // 102.
                    if (selectedEnemy == 12)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 2)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    else
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 10)
                        {
                            if (selectedEnemy == enemyPerLevel)
                            {
                                selectedEnemy = 12;
                                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                                return;
                            }

                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                }
            }

            else if (curWave == 4 || curWave == 9 || curWave == 14 || curWave == 19)
            {
                // The fourth wave of each group runs batches of 12 and then one spawn at index 12.
                // Wave 19 gives 12 × 12 + 1 = 145.
                if (selectedEnemy == 12)
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                    {
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        curWave = curWave + 0.5;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        enemyCount = 0;
                        selectedEnemy = 0;
                        gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                        return;
                    }
                }

                else
                {
                    if (gameObject.GetComponent<AISpawner>().spawnCount == 12)
                    {
                        if (selectedEnemy == enemyPerLevel)
                        {
                            selectedEnemy = 12;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }

                        selectedEnemy = selectedEnemy + 1;
                        enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                        gameObject.GetComponent<AISpawner>().spawnCount = 0;
                        return;
                    }
                }
            }

            else if (curWave == 5 || curWave == 10 || curWave == 15 || curWave == 20)
            {
                // Waves 15 and 20 use batches of 14, then two spawns at index 12 and one at 13.
                // Wave 20 gives 12 × 14 + 3 = 171.
                if (curWave == 15 || curWave == 20)
                {
                    if (selectedEnemy == 12)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 2)
                        {
                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                    else if (selectedEnemy == 13)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 1)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    else
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 14)
                        {
                            if (selectedEnemy == enemyPerLevel)
                            {
                                selectedEnemy = 12;
                                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                                return;
                            }

                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                }

                else
                {
                    // Waves 5 and 10 end after two spawns at index 12. Wave 10 gives 10 × 14 + 2 =
                    // 142.
                    if (selectedEnemy == 12)
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 2)
                        {
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            curWave = curWave + 0.5;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            enemyCount = 0;
                            selectedEnemy = 0;
                            gameObject.GetComponent<AISpawner>().AllowedtoSpawn = false;
                            return;
                        }
                    }

                    else
                    {
                        if (gameObject.GetComponent<AISpawner>().spawnCount == 14)
                        {
                            if (selectedEnemy == enemyPerLevel)
                            {
                                selectedEnemy = 12;
                                enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                                gameObject.GetComponent<AISpawner>().spawnCount = 0;
                                return;
                            }

                            selectedEnemy = selectedEnemy + 1;
                            enemyCount += gameObject.GetComponent<AISpawner>().spawnCount;
                            gameObject.GetComponent<AISpawner>().spawnCount = 0;
                            return;
                        }
                    }
                }
            }
        }


        else
        { Debug.Log("If you have a difficulty selected, this message will not show up. If it does, fix it!"); }

    }
}
