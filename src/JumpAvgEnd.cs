using UnityEngine;

/// <summary>
/// A trigger at the end of a jump; the car entering it closes the average speed measurement.
/// </summary>
public class JumpAvgEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider colobj)
    {
        print("JUMP END CHeck " + colobj.tag);
        if (colobj.tag == "CarCollider")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().CheckAVGSpeed();          
        }
    }
}
