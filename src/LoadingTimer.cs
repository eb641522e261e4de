using UnityEngine;

/// <summary>
/// On each loading screen. iterator counts the loading screens shown; it goes up in Awake, since a
/// loading panel is shown in the same call that changes the scene.
/// </summary>
public class LoadingTimer : MonoBehaviour {

    public static int iterator;

    void Awake()
    {
        iterator++;
    }
}
