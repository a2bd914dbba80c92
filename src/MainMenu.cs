/*
 * Drives the main menu. Start hides the debug buttons outside debug builds, closes every popup,
 * shows lock icons for difficulties GameSettings does not yet allow, and plays a one-time unlock
 * effect for newly unlocked ones. Weapons and difficulties share one unlock rule: a WeaponType is
 * cast to the MissionType with the same index, so UZI goes with MEDIUM and SNIPER with HARD.
 * Choosing a playable mission sets the difficulty on game. It then runs the two-panel tutorial on
 * a first run, or shows the loading popup and calls EnterSRange. A locked choice opens the warning
 * popup with text built from the unlock requirement.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Receives the chosen difficulty, and is told to enter the range once the menu or tutorial is
    /// finished.
    /// </summary>
    [SerializeField]
    private Game game;
    

    [SerializeField, Header("MainPanel")]
    private RectTransform gunSelector;
    /// <summary>
    /// Shown while MEDIUM is locked, because that also locks UZI; sniperLock follows HARD the same
    /// way.
    /// </summary>
    [SerializeField]
    private RectTransform uziLock;
    [SerializeField]
    private RectTransform sniperLock;

    /// <summary>
    /// While this panel is active, AttemptSelectedWeapon ignores every request.
    /// </summary>
    [Header("PlayPanel"), SerializeField]
    private GameObject playPannel;
    [SerializeField]
    private GameObject mediumLockIcon;
    [SerializeField]
    private GameObject hardLockIcon;

    [Header("WarningPopup"), SerializeField]
    private GameObject warningPopup;
    [SerializeField]
    private TMP_Text warningText;

    [Header("Tutorial"), SerializeField]
    private GameObject tutorialPanel1;
    [SerializeField]
    private GameObject tutorialPanel2;

    [Header("LoadingPopup"), SerializeField]
    private GameObject loadingPopup;

    [SerializeField, Header("WeaponSelect")]
    private TMP_Text weaponTitle;
    [SerializeField]
    private TMP_Text weaponDescription;

    [Header("Audio"), SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip clipPlay;
    [SerializeField]
    private AudioClip clipWeaponSelect;
    [SerializeField]
    private AudioClip clipMissionSelect;
    [SerializeField]
    private AudioClip clipLocked;
    [SerializeField]
    private AudioClip clipOk;
    [SerializeField]
    private AudioClip clipBack;

    [Header("Unlock Effect"), SerializeField]
    private GameObject unlockEffect;

    /// <summary>
    /// Hidden in Start unless the build is a debug build.
    /// </summary>
    [SerializeField, Header("Debug")]
    private GameObject[] debugButtons;

    void Start()
    {     
        if (!Debug.isDebugBuild)
        {
            foreach (GameObject debugButton in debugButtons)
            {
                debugButton.SetActive(false);
            }
        }

        // Every popup starts closed. This also makes sure playPannel is inactive, so the weapon
        // restore at the end of Start is not ignored.
        playPannel.SetActive(false);
        warningPopup.SetActive(false);
        tutorialPanel1.SetActive(false);
        tutorialPanel2.SetActive(false);
        loadingPopup.SetActive(false);

        mediumLockIcon.SetActive(!GameSettings.CanPlayMission(MissionType.MEDIUM));
        hardLockIcon.SetActive(!GameSettings.CanPlayMission(MissionType.HARD)); 
        
        // Each newly unlocked difficulty plays its effect once, at its own position, after a short
        // delay.
        if (GameSettings.ShouldShowUnlock(MissionType.MEDIUM))
        {
            StartCoroutine(IDelayUnlock(new Vector3(0, 2.5f, 2f), MissionType.MEDIUM));
        }

        if (GameSettings.ShouldShowUnlock(MissionType.HARD))
        {
            StartCoroutine(IDelayUnlock(new Vector3(1f, 2.5f, 2f), MissionType.HARD));
        }

        // The weapon locks copy the difficulty locks just set, which matches the cast in
        // AttemptSelectedWeapon.
        uziLock.gameObject.SetActive(mediumLockIcon.activeSelf);
        sniperLock.gameObject.SetActive(hardLockIcon.activeSelf);

        // Restores the saved weapon without sound, moving the selector and filling in its title
        // and description.
        AttemptSelectedWeapon(GameSettings.GetInstance().GetWeaponType(), false);
    }

    /// <summary>
    /// Waits half a second of scaled time, then records the effect as seen before spawning it, so a
    /// later Start does not repeat it.
    /// </summary>
    IEnumerator IDelayUnlock(Vector3 position, MissionType missionType)
    {
        yield return new WaitForSeconds(0.5f);

        GameSettings.SetSeenUnlockEffect(missionType);

        Instantiate(unlockEffect, position, Quaternion.identity);
    }

    /// <summary>
    /// Called from UI buttons with an int; the cast turns 0, 1 and 2 into EASY, MEDIUM and HARD.
    /// </summary>
    public void AttemptPlayMission(int mission)
    {
        MissionType missionType = (MissionType)mission;

        if (GameSettings.CanPlayMission(missionType))
        {
            PlayAudio(clipMissionSelect);
            // The difficulty is set before both branches, so the tutorial path also starts with
            // it.
            game.SetDifficulty(mission);

            // No EASY match played yet means a first run. The tutorial comes first, and
            // CloseTutorial later runs the same loading-and-enter steps as the else branch.
            if (GameSettings.GetNumberOfMatchesPlayed(MissionType.EASY) == 0)
            {
                ShowTutorial();
            }
            else
            {
                ShowLoadingPopup();
                game.EnterSRange();
            }
        }
        else
        {
            ShowWarningPopup(true);
            warningText.text = GetRequirementNotMetString(missionType);
        }
    }

    /// <summary>
    /// The tutorial runs in the order ShowTutorial, ShowNextTutorial, CloseTutorial, and each step
    /// logs its own FTUE step.
    /// </summary>
    public void ShowTutorial()
    {
        Analytics.instance.LogFTUEStep(FTUEStepFlags.FTUE_START);
        tutorialPanel1.SetActive(true);
    }

    public void ShowNextTutorial()
    {
        Analytics.instance.LogFTUEStep(FTUEStepFlags.FTUE_COMPLETE);
        tutorialPanel1.SetActive(false);
        tutorialPanel2.SetActive(true);
    }

    public void CloseTutorial()
    {
        Analytics.instance.LogFTUEStep(FTUEStepFlags.FTUE_MISSION_START);
        tutorialPanel2.SetActive(false);
        ShowLoadingPopup();
        game.EnterSRange();
    }

    /// <summary>
    /// Builds the locked message from GameSettings' unlock requirement. For example, needing 3 more
    /// EASY matches to unlock MEDIUM gives "Play 3 more Easy missions to unlock Medium
    /// difficulty!". A count of 1 uses "mission" instead. The weapon form leaves out the difficulty
    /// name.
    /// </summary>
    private string GetRequirementNotMetString(MissionType missionType, bool isWeaponString = false)
    {
        int numberToPlay = GameSettings.GetMatchesNeededToUnlock(missionType);
        MissionType missionToPlay = GameSettings.GetMatchTypeNeededToUnlock(missionType);
        string unlockedMissionString = GetMissionNameString(missionType);
        string missionToPlayString = GetMissionNameString(missionToPlay);
        string missionOrMissions = (numberToPlay == 1) ? "mission" : "missions";

        if (isWeaponString)
        {
            return String.Format("Play {0} more {1} {2} to unlock this gun!", numberToPlay, missionToPlayString, missionOrMissions);
        }
        return String.Format("Play {0} more {1} {2} to unlock {3} difficulty!", numberToPlay, missionToPlayString, missionOrMissions, unlockedMissionString);
    }

    /// <summary>
    /// RANDOM and any other value fall through to an empty name.
    /// </summary>
    private string GetMissionNameString(MissionType missionType)
    {
        string missionString = string.Empty;

        switch (missionType)
        {
            case MissionType.EASY:
                missionString = "Easy";
                break;
            case MissionType.MEDIUM:
                missionString = "Medium";
                break;
            case MissionType.HARD:
                missionString = "Hard";
                break;
        }

        return missionString;
    }

    public void ShowPlayPannel(bool show)
    {
        if (show)
        {
            PlayAudio(clipPlay);
        }

        // Opening plays clipPlay; closing is silent.
        AnimateInObject(playPannel.gameObject, show);
    }

    public void ShowWarningPopup(bool show)
    {
        PlayAudio(clipLocked);

        AnimateInObject(warningPopup.gameObject, show);
    }

    /// <summary>
    /// Resets the scale to the start value on every call, so a call in the middle of a tween
    /// restarts from 0 or 1. Showing activates the object first so the bounce from 0 to 1 over 0.5
    /// s is visible. Hiding shrinks linearly over 0.2 s.
    /// </summary>
    public void AnimateInObject(GameObject obj, bool show)
    {
        if (show)
        {
            obj.SetActive(true);
        }

        float fromValue = (show) ? 0 : 1;
        float toValue = (show) ? 1 : 0;
        obj.transform.localScale = new Vector3(fromValue, fromValue, fromValue);

        Ease ease = (show) ? Ease.OutBounce : Ease.Linear;
        float time = (show) ? 0.5f : 0.2f;
        // The completion callback sets the active state to show, so a hidden object is turned off
        // only after it reaches zero scale.
        obj.transform.DOScale(toValue, time).SetEase(ease).OnComplete(delegate
        {
            obj.SetActive(show);
        });
    }

    public void ShowLoadingPopup()
    {
        loadingPopup.SetActive(true);
    }

    /// <summary>
    /// A weapon unlocks with the difficulty of the same index, through the cast below; COUNT would
    /// become RANDOM.
    /// </summary>
    public void AttemptSelectedWeapon(WeaponType type, bool playSound = true)
    {
        if (playPannel.activeSelf)
            return;

        MissionType missionType = (MissionType)type;

        if (GameSettings.CanPlayMission(missionType))
        {
            float selectPos = 0;

            // PISTOL slides the selector left and SNIPER slides it right; UZI and any other type
            // leave it at 0, the center.
            switch (type)
            {
                case WeaponType.PISTOL:
                    selectPos = -320f;
                    break;
                case WeaponType.SNIPER:
                    selectPos = 320f;
                    break;
            }

            gunSelector.DOAnchorPosX(selectPos, 0.25f);

            // Only an unlocked weapon is saved as the current choice.
            GameSettings.GetInstance().SetWeaponType(type);

            if (playSound)
            {
                PlayAudio(clipWeaponSelect);
            }

            // The name is uppercased, so UZI shows as "AUTO PISTOL".
            weaponTitle.text = GetWeaponName(type).ToUpper();
            weaponDescription.text = GetWeaponDescription(type);
        }
        else
        {
            ShowWarningPopup(true);
            warningText.text = GetRequirementNotMetString(missionType, true);
        }
    }

    public void PlayOkSound()
    {
        PlayAudio(clipOk);
    }

    public void PlayBackSound()
    {
        PlayAudio(clipBack);
    }

    /// <summary>
    /// One shared source: Play restarts it with the new clip, so each sound cuts off the previous
    /// one.
    /// </summary>
    public void PlayAudio(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }

    /// <summary>
    /// COUNT and any unlisted type give an empty name; GetWeaponDescription behaves the same way.
    /// </summary>
    public string GetWeaponName(WeaponType type)
    {
        string weaponName = string.Empty;

        switch(type)
        {
            case WeaponType.PISTOL:
                weaponName = "Pistol";
                break;
            case WeaponType.UZI:
                weaponName = "Auto Pistol";
                break;
            case WeaponType.SNIPER:
                weaponName = "Super Pistol";
                break;
        }

        return weaponName;
    }

    public string GetWeaponDescription(WeaponType type)
    {
        string weaponDescription = string.Empty;

        switch(type)
        {
            case WeaponType.PISTOL:
                weaponDescription = "This is one deadly PISTOL. Release the aim over a target to shoot it!";
                break;
            case WeaponType.UZI:
                weaponDescription = "The AUTO PISTOL autofires when over top of targets so keep your finger down and let's bust some targets!";
                break;
            case WeaponType.SNIPER:
                weaponDescription = "More ZOOM and more SLOW MOTION, everything you need in a firearm.";
                break;
        }

        return weaponDescription;
    }

    #region DEBUG
    /// <summary>
    /// Called by the debug-only buttons; these wipe saved progress or unlock everything through
    /// GameSettings.
    /// </summary>
    public void DEBUG_DELETE()
    {
        GameSettings.ResetPlayerData();
    }

    public void DEBUG_COMPLETE()
    {
        GameSettings.DebugUnlockAll();
    }
    #endregion
}
