// Stand-in for Unity's UI (namespace UnityEngine.UI): the graphics that the scripts use, with the alpha
// fade of CrossFadeAlpha. Nothing is drawn: the art is blank placeholders.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public float alpha = 1;
        float targetAlpha = 1, fadeSpeed;
        bool unscaled;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            targetAlpha = alpha;
            fadeSpeed = System.Math.Abs(alpha - this.alpha) / duration;
            unscaled = ignoreTimeScale;
        }

        protected void Update()
        {
            alpha = Mathf.MoveTowards(alpha, targetAlpha, fadeSpeed * (unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
