/*
 * Runs one shooting mission. Start takes a mission from GameSettings, resets the counters and
 * waits for the canvas countdown before MissionLoop may fire. Each frame, MissionLoop either
 * launches random targets from random cannons after short gaps or plays the mission's scripted
 * steps, and it subscribes to every launched target's shot and missed events. OnTargetShot and
 * OnTargetMissed update the score, multiplier and progress count. CheckAndAttemptMissionEnd
 * compares elapsed time (random missions) or progress (scripted ones) against the mission totals,
 * and once the mission is over OnMissionEnd saves the high score and shows the results with a
 * rank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MissionController : MonoBehaviour
{
    [SerializeField] private GameCanvas gameCanvas;
    [SerializeField] private List<TargetCannon> cannons = new List<TargetCannon>();

    private MissionBase currentMission;
    private int currentScore;
    private float currentMultiplier = 1;
    /// <summary>
    /// Seconds left before MissionLoop fires the next target or step; at zero or below, the next
    /// one fires.
    /// </summary>
    private float timeToNextStep = 0;
    private int totalTargets;
    private float totalMissionTime;
    private float currentMissionTime;
    private int currentTargetCount;

    /// <summary>
    /// Start sets this back to false and only the countdown callback makes it true, so no targets
    /// fire during the countdown; a scripted end step and OnMissionEnd also clear it.
    /// </summary>
    private bool missionActive = true;
    private int totalTargetsHit;
    private int totalTargetPerfectHit;
    private float highestMultiplier;
    private TargetType[] availableTargetTypes;

    /// <summary>
    /// Makes CheckAndAttemptMissionEnd start OnMissionEnd only once, even though the end condition
    /// stays true on every later frame.
    /// </summary>
    private bool alreadyEnded = false;

    private void Start()
    {
        currentMission = GameSettings.GetNewMission();
        // Init runs before any of the mission's counts, times or target types are read below.
        currentMission.Init();
        missionActive = false;
        totalTargets = currentMission.TargetCount();
        totalMissionTime = currentMission.GetTotalMissionTime();
        currentMultiplier = 1;
        currentMissionTime = 0;
        currentTargetCount = 0;
        currentScore = 0;
        totalTargetsHit = 0;
        totalTargetPerfectHit = 0;
        highestMultiplier = 0;

        availableTargetTypes = currentMission.GetTargetsForMission();

        gameCanvas.SetScoreText(currentScore);
        gameCanvas.SetPointsText(0, Vector3.zero);
        gameCanvas.SetMultiplierText(GetCurrentMultiplierValue(), 1.0f, 2.0f);

        UpdateTargetProgress(0);

        // The lambda runs when the countdown finishes; until then MissionLoop returns at once and
        // mission time does not advance.
        gameCanvas.DoCountdown(() => { missionActive = true; });

        Analytics.instance.LogMissionStarted(GameSettings.GetInstance().GetMissionType(),
            GameSettings.GetInstance().GetWeaponType());
    }

    private void Update()
    {
        MissionLoop();
        CheckAndAttemptMissionEnd();

        if (currentMission.IsRandom())
        {
            // Min with zero gives the time still left as a negative number, which is negated for
            // display. With 60 s total and 45 s elapsed this is min(0, -15) = -15, shown as 15;
            // once time runs out it stays 0.
            var remainingTime = Mathf.Min(0, currentMissionTime - totalMissionTime);
            gameCanvas.SetTimeTargetProgressText(-remainingTime, currentTargetCount);
        }
        else
        {
            gameCanvas.SetTargetProgressText(currentTargetCount, totalTargets);
        }
    }

    private void CheckAndAttemptMissionEnd()
    {
        var missionOver = false;
        if (currentMission.IsRandom())
        {
            // Random missions end on time alone; scripted ones end when hits plus counted misses
            // reach the mission's target count.
            missionOver = currentMissionTime >= totalMissionTime;
        }
        else
        {
            missionOver = currentTargetCount >= totalTargets;
        }

        if (missionOver && !alreadyEnded)
        {
            alreadyEnded = true;
            // The coroutine is started by name, so renaming OnMissionEnd would break this call
            // without a compile error.
            StartCoroutine("OnMissionEnd");
        }
    }

    private void UpdateTargetProgress(int toAdd = 0)
    {
        currentTargetCount += toAdd;
    }

    void MissionLoop()
    {
        if (!missionActive)
        {
            return;
        }

        currentMissionTime += Time.deltaTime;
        if (timeToNextStep <= 0)
        {
            if (currentMission.IsRandom())
            {
                // Random.Range with int bounds excludes the upper bound, so every index from 0 to
                // Count - 1 can be chosen.
                var cannon = cannons[UnityEngine.Random.Range(0, cannons.Count)];
                var tType = availableTargetTypes[UnityEngine.Random.Range(0, availableTargetTypes.Length)];
                cannon.SetAmmo(GameSettings.GetInstance().GetTargetPrefab(tType));
                TargetParent target = cannon.RandomShoot();
                target.onTargetShot += OnTargetShot;
                target.onTargetMissed += OnTargetMissed;
                // The next random launch comes 0.2 to 0.8 seconds later.
                timeToNextStep = UnityEngine.Random.Range(0.2f, 0.8f);
            }
            else
            {
                var step = currentMission.GetNextStep();
                // An end step stops further steps but does not end the mission; that still waits
                // for the progress count in CheckAndAttemptMissionEnd.
                if (step.end)
                {
                    missionActive = false;
                }
                else if (step.justDelay > 0)
                {
                    // A delay-only step fires nothing and just waits.
                    timeToNextStep = step.justDelay;
                }
                else
                {
                    cannons[step.cannonId].SetAmmo(GameSettings.GetInstance().GetTargetPrefab(step.targetType));
                    TargetParent target =
                        cannons[step.cannonId].Shoot(step.shotForce, step.shotAngle, step.spin);
                    target.onTargetShot += OnTargetShot;
                    target.onTargetMissed += OnTargetMissed;
                    var rigidbody = target.GetComponent<Rigidbody>();
                    rigidbody.useGravity = !step.ignoreGravity;
                    // A zero fireDelay recurses at once, so the next step runs in this same frame
                    // and several targets can leave together; a delay-only or end step stops the
                    // recursion.
                    if (step.fireDelay != 0)
                        timeToNextStep = step.fireDelay;
                    else
                        MissionLoop();
                }
            }
        }
        else
        {
            timeToNextStep -= Time.deltaTime;
        }
    }

    private void OnTargetShot(TargetType type, int points, Vector3 worldPosition, bool isPerfect)
    {
        float multiplier = GetCurrentMultiplierValue();
        if (multiplier > highestMultiplier)
        {
            // Records the multiplier in effect for this hit, before the increment below, so the
            // results show a value that was actually used for scoring.
            highestMultiplier = multiplier;
        }

        // Points are scaled by the multiplier and cut to an int; 100 points at 1.3 give 130.
        var scoreToAdd = (int) Math.Round(points * multiplier, 2);
        currentScore += scoreToAdd;
        gameCanvas.SetScoreText(currentScore);
        gameCanvas.SetPointsText(scoreToAdd, worldPosition);
        totalTargetsHit += 1;
        // Each hit raises the multiplier by 0.1, rounded to two places so that repeated float
        // additions stay at 1.1, 1.2 and so on instead of drifting.
        currentMultiplier += 0.1f;
        currentMultiplier = (float) Math.Round(currentMultiplier, 2);
        if (isPerfect)
        {
            totalTargetPerfectHit += 1;
        }

        gameCanvas.SetMultiplierText(GetCurrentMultiplierValue(), 1.0f, 2.0f);
        UpdateTargetProgress(1);
    }

    private void OnTargetMissed(TargetType type)
    {
        // Any miss resets the multiplier to 1, whatever the mission kind.
        currentMultiplier = 1.0f;
        gameCanvas.SetMultiplierText(GetCurrentMultiplierValue(), 1.0f, 2.0f);
        if (!currentMission.IsRandom())
        {
            // In scripted missions a miss still advances progress, so the mission can reach its
            // target count; random missions count hits only.
            int progressToAdd = 1;
            if (type == TargetType.BONUS_XL)
            {
                // A missed BONUS_XL advances progress by 4 instead of 1.
                progressToAdd = 4;
            }

            UpdateTargetProgress(progressToAdd);
        }
    }

    private float GetCurrentMultiplierValue()
    {
        return currentMultiplier;
    }


    private int UpdateHighScore(int newScore)
    {
        // The mission type's enum number gives each type its own stored key, for example
        // "mission_2_highscore" for type 2.
        var missionType = (int) GameSettings.GetInstance().GetMissionType();
        var prefKey = "mission_" + missionType + "_highscore";
        var currentHighScore = PlayerPrefs.GetInt(prefKey, 0);
        // Only a strictly higher score replaces the stored one and plays the new high score
        // effect; the method returns whichever score is higher.
        if (newScore > currentHighScore)
        {
            gameCanvas.PlayNewHighScore();
            currentHighScore = newScore;
            PlayerPrefs.SetInt(prefKey, currentHighScore);
        }

        return currentHighScore;
    }

    private IEnumerator OnMissionEnd()
    {
        GameSettings.IncreaseMatchesPlayed(GameSettings.GetInstance().GetMissionType());
        // Stops MissionLoop from launching anything more while the results wait.
        missionActive = false;

        var highScore = UpdateHighScore(currentScore);

        // Results appear one second after the end; the high score was already saved before this
        // wait.
        yield return new WaitForSeconds(1.0f);

        gameCanvas.ShowResults(
            currentScore,
            highScore,
            totalTargetsHit,
            totalTargets,
            totalTargetPerfectHit,
            highestMultiplier,
            GetRank()
        );

        Analytics.instance.LogMissionEnded(GameSettings.GetInstance().GetMissionType(), currentScore);
    }

    private string GetRank()
    {
        // Ratio of the final score to the mission type's maximum. For example, 5000 on MEDIUM
        // gives 5000 / 14700 ≈ 0.34, which falls in the "A" band.
        var score = (float) currentScore / GetHighestScorePossible();
        // Bands are checked from the top down, so the first threshold met decides the rank.
        if (score >= 0.98f)
        {
            return "Ω";
        }

        if (score >= 0.8f)
        {
            return "A++";
        }

        if (score >= 0.5f)
        {
            return "A+";
        }

        if (score >= 0.3f)
        {
            return "A";
        }

        if (score >= 0.1f)
        {
            return "B";
        }

        return "C";
    }

    private int GetHighestScorePossible()
    {
        // A fixed maximum per mission type, used only as GetRank's divisor.
        switch (GameSettings.GetInstance().GetMissionType())
        {
            case MissionType.EASY :
                return 7220;
            case MissionType.MEDIUM :
                return 14700;
            case MissionType.HARD :
                return 15500;

            default :
                return 0;
        }
    }
}
