/*
 * Coordinates menus, HUD and scene flow for every scene, and other scripts reach it through the
 * static instance. Screens live in uiPanels and are chosen by index. SetUiPanels shows one, hides
 * the rest, stores the index in currentPanel and sends an analytics hit, and the Escape handling
 * in Update branches on that index. Start sets things up by build index, with 0 as the menu and 1
 * adding the kill counter and high score. Enemy scripts raise monstersKilled and call SaveScore
 * and the hit overlays, while pause, game over and scene changes move Time.timeScale between 0 and
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Firebase.Analytics;
public class GuiManager : MonoBehaviour {
    public GameObject[] promoIcon;
    /// <summary>
    /// Static, so it survives scene loads: the promo icons in scene 0 show only after scene 1 has
    /// started once in this run with the ad helper present.
    /// </summary>
    public static bool promoIconBool;

    /// <summary>
    /// An instance field, so a reloaded menu scene gets a fresh GuiManager and may show the ad
    /// again.
    /// </summary>
    public bool unityAdsOnce = false;
    static GuiManager Instance = null;
	public GameObject[] uiPanels;
	public GameObject [] descriptionPanels;
	public GunHanddle gunHanddle;
	public FPSController FPSmotor;
	public Slider zoomSlider;
	public GameObject actionCam;
    public Button NextButton;
    public int currentPanel;

    public Vector3 cameraStartPos;
    public Quaternion cameraStartRot;

    public Text aboutUsVersionText;
    public int monstersKilled;
    public float moveForward;

    public Text level6Kills;
    public GameObject level6KillsPanel;
    public Text highScore;
    public GameObject bloodImage;
    public GameObject headShot;
    public GameObject hintImage;

    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet3;

    public GameObject[] scarImage;
    public bool runFlag;
    public ScrollRect textDesc;
    int adCounter;

    public GameObject crossPromoPanel;
    public GameObject loadingPanel;
    public Image fill_bar;
    public bool loadScene;
    public float loadingTime;
    public Image[] ButtonBackground;
    public GameObject textFox;

    public static GuiManager instance
	{
		get
		{
			return Instance;
		}
	}
	
	void Awake () {


		Instance = this;
	}
	void OnApplicationQuit()
	{
	}
	void OnApplicationFocus(bool hasFocus)
	{
		// Losing focus during gameplay, on panel 3, pauses the game so it does not keep running
		// unseen.
		if (!hasFocus)
		{
			if (uiPanels[3].activeSelf)
			{
				RunFalse();
				Stop();
				OnPause();
			}

		}
	}       
    void Start()
    {

        adCounter = 0;

        // Read system time
        string timeString = System.DateTime.Now.ToString();

        Debug.Log("Time " + timeString);

        // The banner, promo icons and scene-1 bird are set up only when the ad helper instance
        // exists.
        if (Admob_With_Analytics.instance)
        {
            Admob_With_Analytics.instance.RequestBanner();
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                if (promoIconBool)
                {
                    promoIcon[0].SetActive(true);
                    promoIcon[1].SetActive(true);
                }
                else
                {
                    promoIcon[0].SetActive(false);
                    promoIcon[1].SetActive(false);
                }
            }
            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                Instantiate(Resources.Load("forrestBird"));
                // Ten seconds into scene 1 the HUD buttons fade to half alpha.
                Invoke("transparentButton", 10f);
                promoIconBool = true;
            }
        }
        RunFalse();
        
        Invoke("DisableHint", 10);

        
        PlayerPrefs.SetInt("gamestart", 1);
        PlayerPrefs.SetInt("fisrtplay", 1);

        if (SceneManager.GetActiveScene().buildIndex != 0)
        {
            // Level scenes need an object tagged Player that carries both components; without it
            // GetComponent is called on null and throws.
            FPSmotor = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSController>();
            gunHanddle = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();
        }

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            level6KillsPanel.SetActive(true);
            // GetInt returns 0 when no high score has ever been stored.
            highScore.text = "" + PlayerPrefs.GetInt("highscore");
        }
        else
        {
            level6KillsPanel.SetActive(false);
        }
        monstersKilled = 0;
		aboutUsVersionText.text = "Version " + Application.version;


        // Saved so SkipVideo can put the camera back after the intro animation has moved it.
        cameraStartPos = Camera.main.transform.position;

        cameraStartRot = Camera.main.transform.rotation;
        
        
        Debug.Log("First Play " + PlayerPrefs.GetInt("fisrtplay"));
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            NextButton.interactable = false;
        }


        if (SceneManager.GetActiveScene().buildIndex > 0)
        {
            actionCam = GameObject.FindGameObjectWithTag("actioncam");
        }

        if (PlayerPrefs.GetInt("gamestart") == 1 && SceneManager.GetActiveScene().buildIndex == 0)
        {
            Camera.main.GetComponent<Animator>().enabled = false;
        }
        else
        {
            // In level scenes panel 9 is shown only briefly, since the branch below switches to
            // panel 3 later in this same Start.
            SetUiPanels(9);
            CamAnimatorOff();
        }

        zoomSlider.gameObject.SetActive(false);
        zoomSlider.onValueChanged.AddListener(delegate { ZoomValueChangeCheck(); });
        // In the menu the main panel appears at once when the camera animation is off, and
        // otherwise after 26 seconds, unless SkipVideo shows it first.
        if (SceneManager.GetActiveScene().buildIndex == 0 && !Camera.main.GetComponent<Animator>().enabled)
        {
            ShowMainPanel();           
        }
        else if (SceneManager.GetActiveScene().buildIndex == 0 && Camera.main.GetComponent<Animator>().enabled)
        {
            Invoke("ShowMainPanel", 26);

        }
        else
        {
            SetUiPanels(3);
        }

        // OnNext sets nextlevel before loading scene 0, so the menu opens on panel 1. CancelInvoke
        // then drops pending calls such as ShowMainPanel and DisableHint so none of them overrides
        // that panel later. The flag is cleared so the next menu load starts normally.
        if (PlayerPrefs.GetInt("nextlevel") == 1)
        {
            Debug.Log("Next");
            SetUiPanels(1);
            PlayerPrefs.SetInt("nextlevel", 0);
            CancelInvoke();
        }
        if (PlayerPrefs.GetInt("fisrtplay") == 0)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Debug.Log("First Play");
                SetUiPanels(7);
                GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);

            }
        }

       
    }

    public void ShowMainPanel()
	{
		SetUiPanels (0);
		
	}

    public void CamAnimatorOff()
    {
        PlayerPrefs.SetInt("gamestart", 1);
    }
    public void ZoomValueChangeCheck()
    {
        // The cast truncates, so a slider value of 2.7 selects zoom index 2.
        gunHanddle.CurrentGun.IndexZoom = (int)zoomSlider.value;
    }
	// Update is called once per frame
	void Update () {

        if (!unityAdsOnce)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                // Update polls every frame until an ad is ready, then shows it once for this
                // scene.
                if (Advertisement.IsReady())
                {

                    Advertisement.Show();

                    unityAdsOnce = true;
                    Debug.Log("Ads");
                }
            }
           
        }




        if (loadScene)
        {
            Debug.Log("loadingTime");
            loadingTime += Time.deltaTime;
            if (loadingTime < 6f)
            {
                Debug.Log("less than ");
                // The expression reduces to loadingTime / 6, so 3 seconds fills half the bar.
                fill_bar.fillAmount = ((loadingTime / 6f) * 100) / 100;
            }
            if (loadingTime >= 6f)
            {
                // Cleared before StartLevel so that the level starts only once.
                loadScene = false;

                LevelManager.instance.StartLevel();
                Admob_With_Analytics.instance.RemoveNativeExpress();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape goes from panel 1 back to the menu and quits from the menu; from any other
            // panel it restores time and loads MainMenu.
            if (currentPanel == 1)
            {
                SetUiPanels(0);

            }
            else if (currentPanel ==0)
            {
                OnQuit();
            }
            else
            {
                Time.timeScale = 1;
                SceneManager.LoadScene("MainMenu");

            }
            Admob_With_Analytics.instance.RemoveNativeExpress();
        }
	
		
	}
	public void Walk()
	{
		FPSmotor.Move (new Vector3 (0, 0, 1));
	}
	
	public void Run()
	{
        runFlag = true;
        // Each call schedules its own RunFalse, so with calls at 0 s and 0.1 s the flag clears at
        // 0.2 s, which is 0.2 s after the earliest call.
        Invoke("RunFalse", 0.2f);
		moveForward = 1;
		FPSmotor.Boost (2.7f);
        SoundManager.instance.PlayerRunning(moveForward);
        // Clears the EventSystem selection so the pressed button does not stay selected.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
    }
    public void RunFalse()
    {
        runFlag = false;
    }
	public void Stop()
	{
		moveForward = 0;
		FPSmotor.Boost (2.7f);
        SoundManager.instance.PlayerRunning(moveForward);
    }
	
	public void Shoot()
	{
		
		
			gunHanddle.Shoot ();
		


	}
	public void Zoom()
	{
		gunHanddle.Zoom();
		
		// The slider is shown only while the current gun reports Zooming after the toggle.
		if (gunHanddle.CurrentGun.Zooming) 
		{
			zoomSlider.gameObject.SetActive (true);
		} 
		else 
		{
			zoomSlider.gameObject.SetActive (false);
		}
		
	}
	public void ZoomIn()
	{
		gunHanddle.ZoomAdjust (1);
    }
	public void ZoomOut()
	{
		gunHanddle.ZoomAdjust (-1);
    }
	public void SetUiPanels(int value)
	{
        currentPanel = value;
        // An index outside the array hides every panel and sends no analytics hit, yet
        // currentPanel still records it.
        for (int i = 0;i<uiPanels.Length;i++)
		{
			if (i == value)
			{
				uiPanels [i].SetActive (true);
                AnalyticsManager.instance.SendAnalyticsHit(uiPanels[i].name);
            }
			else
				uiPanels[i].SetActive(false);
		}

		
	}
	public void SetDescriptionPanels(int value)
	{
		for (int i = 0;i<descriptionPanels.Length;i++)
		{
			if (i == value)
				descriptionPanels [i].SetActive (true);
			else
				descriptionPanels[i].SetActive(false);
		}
	}
	public void OnPlay()
	{

        FirebaseAnalytics.LogEvent("onplay", "percent1",2.4f);
        SetUiPanels (1);
        SoundManager.instance.ButtonAudioSource.Play();
	}
	

	public void OnGameOver()
	{
		SetUiPanels(5);
		actionCam.SetActive (false);
        // Invoke counts scaled time, so the ad request follows 0.1 s later. ShowInterstitialAd
        // then sets timeScale to 0, which OnRestart, OnMainMenu or OnNext set back to 1.
        Invoke("ShowInterstitialAd", 0.1f);

    }
    public void OnLevelComplete()
    {
        Debug.Log("Level complete GUI");
        SetUiPanels(6);
        actionCam.SetActive(false);
        LevelManager.instance.LevelUnlocking();
    }
    public void OnLevelCompleteDM()
    {
        
    }

	public void OnAboutUsBack()
	{
		SetUiPanels (0);
	}
	public void OnAboutUs()
	{
		SetUiPanels (8);
	}
	public void Settings()
	{
		SetUiPanels (10);
	}
	public void InformationPanel()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.melridex.furybullfight&referrer=utm_source%3Da-bullmenu");
	}
    public void InformationPanel11() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.chicken.shoot.play&referrer=utm_source%3Da-bullmenu");
    }
    public void Info_spanish (){
		SetUiPanels (12);
	}
    public void Info_portoguies ()
    {
        SetUiPanels(13);
    }
    public void Info_French()
    {
        SetUiPanels(14);
    }
    public void ExittoMainPanel()
    {
        SetUiPanels(0);
    }
	public void OnQuit()
	{
		Application.Quit ();
	}
	public void SkipVideo()
	{
		// Restores a field of view of 60 and the pose saved in Start, then shows the main panel.
		Camera.main.GetComponent<Animator> ().enabled = false;
		Camera.main.fieldOfView = 60;
		Camera.main.transform.position = cameraStartPos;
		Camera.main.transform.rotation = cameraStartRot;
		SetUiPanels (0);
	}
	

	public void OnStartLevel()
	{       
        SoundManager.instance.ButtonAudioSource.Play();
        StartCoroutine("TapToPlay");
    }
    IEnumerator TapToPlay()
    {
        // Bullets appear 0.2 s apart, and loading starts 0.6 s after the tap, in scaled time.
        bullet1.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        bullet2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        bullet3.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        loading();

    }


   public void loading()
   {
        Admob_With_Analytics.instance.RemoveNativeExpress();
        LevelManager.instance.StartLevel();
    }
    public void pauseAd()
    {

        if (Advertisement.IsReady())
        {

            Advertisement.Show();

          
            Debug.Log("Ads");
        }
    }
	public void OnPause()
	{
        if (bloodImage.activeSelf)
        {
            bloodImage.SetActive(false);
        }

        if (headShot.activeSelf)
        {
            headShot.SetActive(false);
        }

        scarImage[0].SetActive(false);
        scarImage[1].SetActive(false);
        scarImage[2].SetActive(false);
        scarImage[3].SetActive(false);


        RunFalse();
        Stop();

        SoundManager.instance.ButtonAudioSource.Play();
        SetUiPanels (4);
		actionCam.SetActive (false);
        adCounter++;


        // Stopping time last freezes scaled Invoke timers, such as a pending enemy hit, until
        // OnResume sets timeScale to 1.
        Time.timeScale = 0;

        
    }
	public void OnResume()
	{
        // Resume mirrors OnPause: the action camera comes back, time is restored, HUD panel 3 is
        // shown and the buttons are faded again.
        SoundManager.instance.ButtonAudioSource.Play();
		actionCam.SetActive (true);
        Time.timeScale = 1;
		SetUiPanels (3);
        transparentButton();

	    
	}
	public void OnRestart()
	{
        Time.timeScale = 1;
        SoundManager.instance.ButtonAudioSource.Play();
        // Reloading by name restarts the level with a new GuiManager, so monstersKilled starts at
        // 0 again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);





    }
	public void OnMainMenu()
	{
        SoundManager.instance.ButtonAudioSource.Play();
        Time.timeScale = 1;
      

        SceneManager.LoadScene("MainMenu");

    }
    public void OnNext()
    {
       
        Time.timeScale = 1;
        PlayerPrefs.SetInt("nextlevel", 1);
        SoundManager.instance.ButtonAudioSource.Play();
        SceneManager.LoadScene(0);

    }
    public void ShowInterstitialAd()
    {
        Admob_With_Analytics.instance.RequestInterstitial();
        Time.timeScale = 0;

    }
    public void ShowScarOnHit()
    {
        // The int overload excludes the upper bound, so any scar index can be picked; with an
        // empty array Range returns 0 and the indexing then throws.
        int randomScar = Random.Range(0, scarImage.Length);
        scarImage[randomScar].SetActive(false);
        scarImage[randomScar].SetActive(true);
    }
    public void ShowHeadShot()
    {
        headShot.SetActive(false);
        headShot.SetActive(true);
    }
    public void SaveScore()
    {
       
        // Only a strictly higher count is saved, so equalling the high score leaves both the
        // stored value and its label unchanged.
        if (monstersKilled > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", monstersKilled);
            highScore.text = "" + PlayerPrefs.GetInt("highscore");
        }

    }
    public void DisableHint()
    {
        hintImage.SetActive(false);
    }
    public void facebookShare()
    {

        SocialNetworks.ShareURL("Its Time for Wild Action | Play Now !", "https://play.google.com/store/apps/developer?id=bellanor+Play+Studios");
    }
    public void transparentButton()
    {
        // ButtonBackground must hold at least nine entries, since indexes 0 to 8 are used
        // directly.
        textFox.SetActive(false);
        Debug.Log("Button Transparent");
        ButtonBackground[0].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[1].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[2].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[3].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[4].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[5].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[6].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[7].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
        ButtonBackground[8].GetComponent<CanvasRenderer>().SetAlpha(0.5f);
    }
    
    
}
