using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	
	public float playerHealth;

    public float damageFactor;

   
	public float minimum;
	public float maximum = 100;

    static PlayerHealth Instance = null;
    public static PlayerHealth instance
    {
        get
        {
            return Instance;
        }
    }

    public Image healthIndicator;

    /// <summary>
    /// t is static, so it is shared by every instance and survives scene loads.
    /// </summary>
    private static float t = 0;

	void Awake()
	{
        Instance = this;
	}

	void Start()
	{
		minimum = maximum = playerHealth;
	}

	// Update is called once per frame
	void Update ()
	{
		// The bar eases from maximum to minimum over 2 s (0.5 per second) on a 0–100 scale, then
		// stays at minimum.
		healthIndicator.fillAmount = Mathf.Lerp(maximum, minimum, t)/100;
		t += 0.5f * Time.deltaTime;

		if (t > 1f)
		{
			maximum = minimum;
			t = 0;
		}
	}

    public void ReduceHealth()
    {
		// The next ease starts from the value currently shown, so the bar does not jump.
		maximum = healthIndicator.fillAmount*100;
		playerHealth -= damageFactor;
        minimum = playerHealth;
        t = 0;

        // Reaching exactly 0 does not end the game; only -1 or lower does.
        if (playerHealth <= -1)
        {
            GuiManager.instance.OnGameOver();
        }
        else if (playerHealth <= 20)
        {
            healthIndicator.color = Color.red;
        }
    }
}
