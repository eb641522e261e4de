using UnityEngine;

public class coll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only logs trigger contacts; ColliderDown gets an extra log line.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		print (col.name);
		if(col.name == "ColliderDown")
		{
			print ("COLLISION " + col.name);
		}
	}
}
