/*
 * Tracks level progress and unlocks levels. Start finds the active scene's build index and takes
 * that level's kill target from levelKills. Update then asks GuiManager to show level completion
 * on every frame while the target has reached zero outside scene 0. Unlocking raises the stored
 * "unlockedlevel" value and refreshes which level buttons can be pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;

public class LevelManager : MonoBehaviour {
    static LevelManager Instance;
    public static LevelManager instance
    {
        get
        {
            return Instance;
        }
    }

    public int currentlevelNo;
    public int currentlevelIndex;
    public int[] levelKills;
    public int currentLevelKills;
    public Button[] levelButtons;
    public bool onceFlag;
    
    void Awake () {
        Instance = this;
    }
	// Use this for initialization
	void Start () {
        onceFlag = true;
        currentlevelIndex = SceneManager.GetActiveScene().buildIndex;
        if (currentlevelIndex != 0)
        {
            // Build index 1 maps to levelKills[0], and build index 3 maps to levelKills[2]. Scene
            // 0 gets no kill target, so Update's completion check leaves it alone.
            currentLevelKills = levelKills[currentlevelIndex - 1];
        }
        ResetLevelButtons();
    }

    // Update is called once per frame
    void Update () {
       
        if (currentLevelKills <= 0 && currentlevelIndex != 0)
        {
            Debug.Log("OnLevelCompleteDM");
            GuiManager.instance.OnLevelCompleteDM();
        }
    }

    /// <summary>
    /// Takes a 1-based level number: level 2 shows description panel 1. It then requests and shows
    /// a native express ad.
    /// </summary>
    public void LoadLevel(int levelNo)
    {
        SoundManager.instance.ButtonAudioSource.Play();
        currentlevelNo = levelNo;
        FirebaseAnalytics.LogEvent("loadlevel", "percent1", 2.4f);
        GuiManager.instance.SetUiPanels(2);
        GuiManager.instance.SetDescriptionPanels(levelNo - 1);
        Admob_With_Analytics.instance.RequestNativeExpressAdView();
        Admob_With_Analytics.instance.ShowNativeExpress();
    }

    public void StartLevel()
    {
        // Always loads the "GamePlay" scene by name, whatever value currentlevelNo holds.
        SceneManager.LoadScene("GamePlay");
    }

    public void LevelUnlocking()
    {
        // Unlocks only when the scene is exactly one past the stored value. For example, a missing
        // key reads 0, so build index 1 raises it to 1. onceFlag allows one increment per scene
        // load.
        if (SceneManager.GetActiveScene().buildIndex == PlayerPrefs.GetInt("unlockedlevel") + 1 && onceFlag==true)
        {
            Debug.Log("LevelUnlocked");
            PlayerPrefs.SetInt("unlockedlevel", PlayerPrefs.GetInt("unlockedlevel") + 1);
            ResetLevelButtons();
            onceFlag = false;
        }
    }

    public void ResetLevelButtons()
    {
        for (int i = 0; i < levelButtons.Length; i++)
        {
            // Button i is enabled when i is no greater than the stored value: with 2 stored,
            // buttons 0 to 2 are enabled and the rest are disabled.
            if (i <= PlayerPrefs.GetInt("unlockedlevel"))
            {
                levelButtons[i].interactable = true;
            }
            else
            {
                levelButtons[i].interactable = false;
            }
        }
    }
}
