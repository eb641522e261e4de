using UnityEngine;

public class SoundsOnAwake : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Sound defaults to on (1) when the key was never saved.
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
