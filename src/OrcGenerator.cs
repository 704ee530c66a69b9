/*
 * Spawns orcs over and over as children of this object. Each orc is a random prefab placed at a
 * random generation point. GenerateOrc runs once from Start and then reschedules itself with
 * Invoke after regenerationTime. A call counter picks each orc's scale and NavigationScript mode,
 * and a spawn counter shortens the interval after every tenth spawn while it is still long.
 */
using UnityEngine;

public class OrcGenerator : MonoBehaviour {

    static OrcGenerator Instance;
    public static OrcGenerator instance
    {
        get
        {
            return Instance;
        }
    }

    
    public GameObject[] orcsPoll;
    public Transform[] genetationPoint;
    public float regenerationTime;
    public GameObject orcParentObj;

    public GameObject[] orcTargetPoints;
    public int counter;
    public int breakPoint;
  
    public int generateLimit;

    public int counterSizeinc;
    Vector3 parentScale;
    GameObject orc;
    void Awake()
    {
        Instance = this;
    }
	void Start () {
        counter = 0;
        // Overrides any Inspector value, so the first interval cut always comes at the tenth
        // spawn.
        breakPoint = 10;
        orcParentObj = gameObject;
        GenerateOrc();


    }

    public void GenerateOrc()
    {
        // Advances on every call, even when the limit blocks spawning, so the size pattern also
        // moves on for skipped spawns. counter advances only on real spawns.
        counterSizeinc++;
        // The check runs before spawning: with generateLimit 5 and 5 children, one more orc
        // spawns, giving 6.
        if (this.transform.childCount <= generateLimit)
        {
             counter++;
             orc = Instantiate(orcsPoll[Random.Range(0, orcsPoll.Length)], genetationPoint[Random.Range(0, genetationPoint.Length)].transform.position, Quaternion.identity, orcParentObj.transform);
            // Call 2 gets idle1 and call 1 gets idle2. Both add 1.25 to each axis of the parent
            // scale, so a scale of 1 becomes 2.25. Call 3 adds 3, giving 4, and keeps the default
            // chase mode. Calls past 37 all take the last branch.
            if(counterSizeinc==2 || counterSizeinc == 5 || counterSizeinc == 8 || counterSizeinc == 11 || counterSizeinc == 14 || counterSizeinc == 20 || counterSizeinc == 24)
            {
                  parentScale = orcParentObj.transform.localScale;
                  orc.transform.localScale = new Vector3(parentScale.x + .25f + 1f, parentScale.y + .25f + 1f, parentScale.z + .25f + 1f);
                  orc.gameObject.GetComponent<NavigationScript>().idle1 = true;

            }
            else if(counterSizeinc == 1 || counterSizeinc == 6 || counterSizeinc == 9 || counterSizeinc == 13 || counterSizeinc == 16 || counterSizeinc == 18 || counterSizeinc == 22
                    || counterSizeinc == 27 || counterSizeinc == 30 || counterSizeinc == 34 || counterSizeinc == 37 )
            {
                  parentScale = orcParentObj.transform.localScale;
                  orc.transform.localScale = new Vector3(parentScale.x + .25f + 1f, parentScale.y + .25f + 1f, parentScale.z + .25f + 1f);
                  orc.gameObject.GetComponent<NavigationScript>().idle2 = true;
            }
            else
            {
                  parentScale = orcParentObj.transform.localScale;
                  orc.transform.localScale = new Vector3(parentScale.x + 3f, parentScale.y + 3f, parentScale.z + 3f);
            }
            
           

            // The interval is kept within 2 to 6, so an Inspector value of 10 becomes 6.
            regenerationTime = Mathf.Clamp(regenerationTime, 2f, 6f);

            // Starting from 6, the tenth spawn cuts it to 3.5 and moves breakPoint to 20. At 20
            // the 3.5 interval fails the check, and breakPoint stops advancing, so no further cuts
            // happen.
            if (counter == breakPoint && regenerationTime >= 5f)
            {
                regenerationTime -= 2.5f;
                breakPoint += 10;
            }
        }
        // Rescheduled even when no orc was spawned, so spawning resumes as soon as children are
        // removed.
        Invoke("GenerateOrc", regenerationTime);

    }

    public GameObject GetOrcTarget()
    {
        // An empty array throws, because Random.Range(0, 0) returns 0.
        return orcTargetPoints[Random.Range(0, orcTargetPoints.Length)];
    }

    // Update is called once per frame
    void Update () {

    }
}
