/*
 * Spins this object each frame about the local axis picked by axis, by fixed degrees per frame
 * that are not scaled by frame time.
 */
using UnityEngine;

public class RotorScript : MonoBehaviour {

	public Axis axis;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (axis == Axis.X) 
		{
			transform.Rotate (new Vector3 (200f, 0f, 0f), Space.Self);
		} 
		else if (axis == Axis.Y) 
		{
			transform.Rotate (new Vector3 (0f, 200f, 0f), Space.Self);
		} 
		else if (axis == Axis.Z) 
		{
			transform.Rotate (new Vector3 (0f, 0f, 50000f), Space.Self);
		}
	}
}
