using UnityEngine;

public class RingEnd : MonoBehaviour {

    public GameObject RingtopObject;
    bool isActive = true;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A ring counts only if the car first touched its top trigger, so driving through the end
    /// alone is ignored. The flag makes the ring count once, even if the car re-enters the end.
    /// </summary>
    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "CarCollider")
        {            
            if (RingtopObject.GetComponent<RingTop>().topDone && isActive)
            {
                isActive = false;
                print("RingEnd");
                GameObject.Find("GameManager").GetComponent<GameManager>().RingPassed();
            }            
        }
    }
}
