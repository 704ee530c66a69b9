using UnityEngine;
using Firebase.Analytics;

/// <summary>
/// Logs each screen shown. Sits on the "analytics" prefab and is kept across scene loads.
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
    static AnalyticsManager Instance;
    public static AnalyticsManager instance
    {
        get
        {
            return Instance;
        }
    }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SendAnalyticsHit(string screenName)
    {
        FirebaseAnalytics.LogEvent("screen_view", "screen_name", screenName);
    }
}
