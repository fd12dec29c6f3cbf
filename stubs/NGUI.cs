// Stand-in for the NGUI widgets the game uses: they keep their state and pass clicks on as messages; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

/// <summary>
/// MakePixelPerfect does nothing in this stub, unlike NGUI, which resizes the sprite to its pixel
/// size.
/// </summary>
public class UISprite : MonoBehaviour
{
    public string spriteName;

    // Sizing belongs to the renderer.
    public void MakePixelPerfect() { }
}

/// <summary>
/// Only a click sends the message here; NGUI's UIButtonMessage can also fire on hover, press,
/// release or double click.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(functionName))
        {
            (target ?? gameObject).SendMessage(functionName, gameObject);
        }
    }
}

public class UICheckbox : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName;
    private bool checkedState;

    public bool isChecked
    {
        get => checkedState;
        set
        {
            bool changed = value != checkedState;
            checkedState = value;
            if (changed && eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, value);
            }
        }
    }

    void OnClick() => isChecked = !isChecked;
}

public class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }

    public Method method;
    public float duration;
}

public class TweenScale : UITweener
{
    public Vector3 from, to;
    private float elapsed;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.elapsed = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0f, 1f) : 1f;
        float eased = method == Method.EaseInOut ? t * t * (3 - 2 * t) : t;
        transform.localScale = Vector3.Lerp(from, to, eased);
        enabled = t < 1;
    }
}
