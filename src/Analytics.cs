/*
 * Keeps one analytics object alive across scenes, wrapping a Helios client. The first instance
 * picks development or production credentials by build type, records a game launch and tags the
 * user with the device identifier. It records a game close on quit.
 */
using JalnoVo;
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics instance = null;

	private Helios helios;

	private void Start()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			Init();
		}
		else
		{
			Destroy(gameObject);
		}
	}

	private void Init()
	{
		if (Debug.isDebugBuild)
		{
			helios = new Helios("YOUR_HELIOS_DEV_APP_ID", "YOUR_HELIOS_DEV_KEY");
		}
		else
		{
			helios = new Helios("YOUR_HELIOS_PROD_APP_ID", "YOUR_HELIOS_PROD_KEY");
		}
		helios.gameLaunch();
		helios.setUser(SystemInfo.deviceUniqueIdentifier);
	}

	private void OnApplicationQuit()
	{
		helios.gameClose();
	}

	public void LogMissionStarted(MissionType missionType, WeaponType weaponType)
	{
		// The mission enum name is appended, so each mission type gets its own event name.
		helios.newEvent("MissionStart", "mission_start_" + missionType).addParameter("weapon_type", (int)weaponType).record();
	}

	public void LogMissionEnded(MissionType missionType, int score)
	{
		helios.newEvent("MissionEnd", "mission_end_" + missionType).addParameter("final_score", score).record();
	}

	public void LogFTUEStep(int stepIndex)
	{
		helios.newEvent("FTUE", "ftue_step").addParameter("step_index", stepIndex).record();
	}
}
