using UnityEngine;

/// <summary>
/// Parent of live balls; its child count gives how many are in play.
/// </summary>
public class BallsContainer : MonoBehaviour
{
    public static BallsContainer instance;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public int childCount()
    {
        return this.transform.childCount;
    }

    public void Reset()
    {
        // Destroy takes effect at frame end, so children stay in place and the index walk reaches
        // every one.
        for(int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }
}
