/*
 * Persistent singleton holding the session's choices (input type, weapon, mission) and the prefab
 * lists. Static helpers over PlayerPrefs keep look sensitivity, matches played per mission and
 * unlock state. A mission unlocks once enough matches of its required mission have been played.
 * GetNewWeapon and GetNewMission build a fresh object for the current choice. Most helpers read
 * through the static instance, so one instance must have run Awake first.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSettings : MonoBehaviour
{
	private static GameSettings instance;

	private float sensitivityFactor = 1f;

	private InputType activeInputType = InputType.TOUCH;

	private WeaponType weaponType;

	private MissionType missionType;

	[SerializeField]
	private List<GameObject> weaponPrefabs = new List<GameObject>();

	[SerializeField]
	private List<GameObject> targetPrefabs = new List<GameObject>();

	/// <summary>
	/// MEDIUM needs 7 EASY matches and HARD needs 20 MEDIUM matches. EASY requires 0 matches of
	/// itself, so it is open from the start. RANDOM has no entry, so lookups for it throw
	/// KeyNotFoundException.
	/// </summary>
	[SerializeField]
	private Dictionary<MissionType, DifficultyRequirement> missionRequirements = new Dictionary<MissionType, DifficultyRequirement>
	{
		{
			MissionType.EASY,
			new DifficultyRequirement
			{
				playCount = 0,
				requiredType = MissionType.EASY
			}
		},
		{
			MissionType.MEDIUM,
			new DifficultyRequirement
			{
				playCount = 7,
				requiredType = MissionType.EASY
			}
		},
		{
			MissionType.HARD,
			new DifficultyRequirement
			{
				playCount = 20,
				requiredType = MissionType.MEDIUM
			}
		}
	};

	private void Awake()
	{
		// Only the first copy becomes instance; any later copy is destroyed.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
		// Loads the saved sensitivity, or 1 when none is stored.
		sensitivityFactor = PlayerPrefs.GetFloat("sensitivityFactor", 1f);
	}

	public static GameSettings GetInstance()
	{
		return instance;
	}

	public InputType GetActiveInputType()
	{
		// Reads instance, not this, so a call on any GameSettings reference sees the shared state.
		return instance.activeInputType;
	}

	public void SetInputType(int inputType)
	{
		// The int is cast to InputType as is, with no range check.
		instance.activeInputType = (InputType)inputType;
	}

	public WeaponType GetWeaponType()
	{
		return instance.weaponType;
	}

	public void SetWeaponType(WeaponType newType)
	{
		instance.weaponType = newType;
	}

	public MissionType GetMissionType()
	{
		return instance.missionType;
	}

	public void SetMissionType(MissionType newType)
	{
		missionType = newType;
	}

	public GameObject GetWeaponPrefab(WeaponType weaponType)
	{
		// Lists are indexed by enum value, so list order must match enum order; an out-of-range
		// value throws ArgumentOutOfRangeException.
		return weaponPrefabs[(int)weaponType];
	}

	public GameObject GetTargetPrefab(TargetType targetType)
	{
		return targetPrefabs[(int)targetType];
	}

	public Dictionary<MissionType, DifficultyRequirement> GetMissionRequirements()
	{
		return missionRequirements;
	}

	public static Weapon GetNewWeapon()
	{
		switch (GetInstance().GetWeaponType())
		{
		case WeaponType.PISTOL:
			return new WeaponPistol();
		case WeaponType.UZI:
			return new WeaponUzi();
		case WeaponType.SNIPER:
			return new WeaponSniper();
		// Any other weapon value yields null.
		default:
			return null;
		}
	}

	public static MissionBase GetNewMission()
	{
		switch (GetInstance().GetMissionType())
		{
		case MissionType.RANDOM:
			return new Mission_Random();
		case MissionType.EASY:
			return new Mission_Easy();
		case MissionType.MEDIUM:
			return new Mission_Medium();
		case MissionType.HARD:
			return new Mission_Hard();
		// Any other mission value yields null.
		default:
			return null;
		}
	}

	public static float GetSensitivityFactor()
	{
		return instance.sensitivityFactor;
	}

	public static void SetSensitivityFactor(float sensitivity)
	{
		// Saved first, then cached, so GetSensitivityFactor returns the new value at once.
		PlayerPrefs.SetFloat("sensitivityFactor", sensitivity);
		instance.sensitivityFactor = sensitivity;
	}

	public static int GetNumberOfMatchesPlayed(MissionType missionType)
	{
		// The key uses the enum name, e.g. MatchesPlayed_Mission_EASY, and a missing key reads 0.
		string key = "MatchesPlayed_Mission_" + missionType;
		return PlayerPrefs.GetInt(key);
	}

	public static void IncreaseMatchesPlayed(MissionType missionType)
	{
		string key = "MatchesPlayed_Mission_" + missionType;
		PlayerPrefs.SetInt(key, GetNumberOfMatchesPlayed(missionType) + 1);
	}

	public static int GetMatchesNeededToUnlock(MissionType missionType)
	{
		DifficultyRequirement difficultyRequirement = instance.GetMissionRequirements()[missionType];
		// Counts the required mission's matches, not this one's. For HARD after 12 MEDIUM matches:
		// 20 - 12 = 8 more. Max holds it at 0 once the count passes.
		return Mathf.Max(0, difficultyRequirement.playCount - GetNumberOfMatchesPlayed(difficultyRequirement.requiredType));
	}

	public static bool CanPlayMission(MissionType missionType)
	{
		DifficultyRequirement difficultyRequirement = GetInstance().GetMissionRequirements()[missionType];
		// EASY passes from the start because its playCount is 0.
		return GetNumberOfMatchesPlayed(difficultyRequirement.requiredType) >= difficultyRequirement.playCount;
	}

	public static bool HasSeenUnlockEffect(MissionType missionType)
	{
		return PlayerPrefs.GetInt("SeenUnlock" + missionType, 0) > 0;
	}

	public static void SetSeenUnlockEffect(MissionType missionType)
	{
		PlayerPrefs.SetInt("SeenUnlock" + missionType, 1);
	}

	public static MissionType GetMatchTypeNeededToUnlock(MissionType missionType)
	{
		return instance.GetMissionRequirements()[missionType].requiredType;
	}

	public static bool ShouldShowUnlock(MissionType missionType)
	{
		// True only after an unlock and before its effect is marked seen; Ads holds back ads
		// during this time.
		return CanPlayMission(missionType) && !HasSeenUnlockEffect(missionType);
	}

	public static void ResetPlayerData()
	{
		// Highscore keys use an index form; the other keys use enum names.
		PlayerPrefs.SetInt("mission_0_highscore", 0);
		PlayerPrefs.SetInt("mission_1_highscore", 0);
		PlayerPrefs.SetInt("mission_2_highscore", 0);
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.EASY, 0);
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.MEDIUM, 0);
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.HARD, 0);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.EASY, 0);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.MEDIUM, 0);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.HARD, 0);
	}

	public static void DebugUnlockAll()
	{
		// 100 is above every playCount in missionRequirements, and the seen flags suppress the
		// unlock effects.
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.EASY, 100);
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.MEDIUM, 100);
		PlayerPrefs.SetInt("MatchesPlayed_Mission_" + MissionType.HARD, 100);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.EASY, 1);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.MEDIUM, 1);
		PlayerPrefs.SetInt("SeenUnlock" + MissionType.HARD, 1);
	}
}
