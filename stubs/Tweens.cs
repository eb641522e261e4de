// Stand-in for the UI library's tweens, which no registry serves: a tween moves its value from `from` to
// `to` over `duration` on unscaled time, forward or in reverse from where it stands, and disables itself
// when it arrives.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float factor;
    int direction = 1;

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    protected void Update()
    {
        factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
        Sample(Vector3.Lerp(from, to, factor));
        if (factor == (direction > 0 ? 1 : 0))
            enabled = false;
    }

    protected abstract void Sample(Vector3 value);
}

public class TweenPosition : UITweener
{
    protected override void Sample(Vector3 value) { transform.localPosition = value; }
}

public class TweenRotation : UITweener
{
    protected override void Sample(Vector3 value) { transform.rotation = Quaternion.Euler(value); }
}

public class TweenScale : UITweener
{
    protected override void Sample(Vector3 value) { transform.localScale = value; }
}
