using UnityEngine;

/// <summary>
/// The finish trigger: when the car enters it, the lap time is checked, then the level is passed or
/// failed on its goals.
/// </summary>
public class LevelEnd : MonoBehaviour {

    void OnTriggerEnter(Collider colobj)
    {
        if (colobj.tag == "CarCollider")
        {
            GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
            gm.CheckLapEnd();
            gm.CheckEnd();
        }
    }
}
