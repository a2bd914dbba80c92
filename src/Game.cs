using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene flow for the menu and the results screen: sets the difficulty, enters the shooting range
/// and returns home.
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// The int is cast straight to MissionType, so it must follow the enum's order.
    /// </summary>
    public void SetDifficulty(int difficulty)
    {
        GameSettings.GetInstance().SetMissionType((MissionType)difficulty);
    }

    public void EnterSRange()
    {
        SceneManager.LoadScene("SRange");
    }

    public void ReturnHome()
    {
        Ads.instance.OnReturnHome();
        SceneManager.LoadScene("MainMenu");
    }
}
