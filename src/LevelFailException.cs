using UnityEngine;

/// <summary>
/// A trigger that fails the level at once when the car enters it.
/// </summary>
public class LevelFailException : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider colobj)
    {
        if (colobj.tag == "CarCollider")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LevelFailed();
        }
    }
}
