using UnityEngine;

/// <summary>
/// Health of an enemy that can be shot. At zero or below it dies once: its animator's Death runs,
/// an OilDrum that has not blown yet releases its waiting enemies, and the object is removed
/// destroyDelay seconds later (long enough for a death clip).
/// </summary>
public class DamageManager : MonoBehaviour
{
    public float hp = 100f;
    public float destroyDelay;
    bool dead;

    void Update()
    {
        if (hp <= 0 && !dead)
        {
            dead = true;
            SendMessage("Death", SendMessageOptions.DontRequireReceiver);
            if (OilDrum.instance && OilDrum.instance.onceFlag)
            {
                OilDrum.instance.EnemyKilledFirst();
            }
            Destroy(gameObject, destroyDelay);
        }
    }
}
