// Stand-in for the engine maker's AutoCam camera rig: it follows the target that SetTarget gives it.
using UnityEngine;

public class AutoCam : MonoBehaviour
{
    Transform target;

    public void SetTarget(Transform newTransform)
    {
        target = newTransform;
    }

    void LateUpdate()
    {
        if (target != null)
            transform.position = target.position;
    }
}
