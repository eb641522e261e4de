using UnityEngine;

/// <summary>
/// Marks that the car reached the ring's top; RingEnd reads the flag, which is never reset.
/// </summary>
public class RingTop : MonoBehaviour {

    public bool topDone;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter(Collider Col)
    {       
        if (Col.gameObject.tag == "CarCollider")
        {
            print("Top Done");
            topDone = true;
        }
    }

}
