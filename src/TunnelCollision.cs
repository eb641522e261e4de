using UnityEngine;

public class TunnelCollision : MonoBehaviour {

	bool isActive = true;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// The flag makes the tunnel count once, even if the car re-enters the trigger.
	/// </summary>
	void OnTriggerEnter(Collider colobj)
	{
		if(colobj.tag == "CarCollider" && isActive)
		{
			isActive = false;
			// Requires an object named GameManager with a GameManager component in the scene.
			GameObject.Find ("GameManager").GetComponent<GameManager> ().TunnelPassed ();
		}
	}
}
