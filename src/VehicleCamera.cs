using UnityEngine;

/// <summary>
/// On the gameplay camera: keeps it behind and above the chosen car while enabled.
/// </summary>
public class VehicleCamera : MonoBehaviour {

    public float distance = 6, height = 2;
    Transform target;

    void Start()
    {
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        target = gm.Cars[gm.CarNumber - 1].transform;
    }

    void LateUpdate()
    {
        transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
    }
}
