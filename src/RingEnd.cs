using UnityEngine;

public class RingEnd : MonoBehaviour {

    public GameObject RingtopObject;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A ring counts only if the car first touched its top trigger, so driving through the end
    /// alone is ignored.
    /// </summary>
    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "CarCollider")
        {            
            if (RingtopObject.GetComponent<RingTop>().topDone)
            {
                print("RingEnd");
                GameObject.Find("GameManager").GetComponent<GameManager>().RingPassed();
            }            
        }
    }
}
