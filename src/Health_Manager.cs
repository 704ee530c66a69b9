using UnityEngine;

public class Health_Manager : MonoBehaviour
{
    public float HealthValue;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any call that leaves HealthValue at zero or below plays the EleAnimator death on this
    /// object.
    /// </summary>
    public void ReduceHealth(float Value)
    {
        HealthValue -= Value;
        if (HealthValue <= 0)
        {
            GetComponent<EleAnimator>().Death();
            
        }
    }
}
