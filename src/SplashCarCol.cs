using UnityEngine;
using System.Collections;

public class SplashCarCol : MonoBehaviour {

	public GameObject blackImage;
	public GameObject MainMenu;
	public GameObject Car;

	public AudioSource BGSound;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}



	/// <summary>
	/// Only the object named ColliderTop starts the fade; other triggers are just logged.
	/// </summary>
	void OnTriggerEnter(Collider Colobj)
	{
		print (Colobj.gameObject.tag);
		print (Colobj.name);
		if(Colobj.gameObject.name == "ColliderTop")
		{
			if (PlayerPrefs.GetInt("Sound", 1) == 1)
				BGSound.Play();
			StartCoroutine ("CreateBlackScreen");
		}
	}

	IEnumerator CreateBlackScreen()
	{
		// Short delay before hiding the car and showing the black image, while the background
		// sound, if the sound is on, already plays.
		yield return new WaitForSeconds (0.3f);
		Car.SetActive (false);
		blackImage.SetActive (true);
	}
}
