// Stand-in for NGUI: widgets, buttons and tweens as plain components (with AnimationOrTween and NGUITools),
// with only the members that src/ and example/ call. Nothing is drawn: a widget is its values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween {
public enum Direction { Reverse = -1, Forward = 1 }
}

public class UIWidget : MonoBehaviour {
    public float alpha = 1;
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UISprite : UIWidget {
    public string spriteName;
}

public class UISpriteAnimation : MonoBehaviour {
    public string namePrefix = "";
}

public class UIButton : MonoBehaviour {
    public string normalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // NGUI's click, sent to the object: it runs onClick only while the button is enabled.
    void OnClick() {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

// A method of a script, named; two are equal when target and name match.
public class EventDelegate {
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(MonoBehaviour target, string methodName) {
        this.target = target;
        this.methodName = methodName;
    }

    // Runs each of them; one may remove itself or add others while they run.
    public static void Execute(List<EventDelegate> list) {
        foreach (var d in list.ToList()) Engine.Call(d.target, d.methodName, null);
    }

    public override bool Equals(object obj) => obj is EventDelegate d && d.target == target && d.methodName == methodName;
    public override int GetHashCode() => methodName.GetHashCode();
}

// Moves its factor from 0 to 1 (forward) or back over duration while enabled, sampling it each frame;
// at the end it stops, then runs onFinished. A PingPong tween turns round at each end instead.
public abstract class UITweener : MonoBehaviour {
    public enum Style { Once, PingPong }
    public Style style;
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    Direction direction = Direction.Forward;
    float factor;

    protected void Update() {
        factor = Math.Clamp(factor + (int)direction * Time.deltaTime / duration, 0, 1);
        Sample(factor);
        if (factor != (direction == Direction.Forward ? 1 : 0)) return;
        if (style == Style.PingPong) {
            direction = (Direction)(-(int)direction);
            return;
        }
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    protected abstract void Sample(float f);

    public void PlayForward() => Play(Direction.Forward);
    public void PlayReverse() => Play(Direction.Reverse);

    void Play(Direction playDirection) {
        direction = playDirection;
        enabled = true;
    }

    public void ResetToBeginning() {
        factor = direction == Direction.Reverse ? 1 : 0;
        Sample(factor);
    }

    public void RemoveOnFinished(EventDelegate del) => onFinished.Remove(del);
}

public class TweenPosition : UITweener {
    public Vector3 from, to;
    protected override void Sample(float f) => transform.localPosition = from + (to - from) * f;
}

// Tweens the alpha of the widget beside it.
public class TweenAlpha : UITweener {
    public float from = 1, to = 1;
    protected override void Sample(float f) => GetComponent<UIWidget>().alpha = from + (to - from) * f;
}

// Tweens the position between two transforms; at the end it can take the 'to' transform as its parent.
public class TweenTransform : UITweener {
    public Transform from, to;
    public bool parentWhenFinished;

    protected override void Sample(float f) {
        transform.position = from.position + (to.position - from.position) * f;
        if (f == 1 && parentWhenFinished) transform.parent = to;
    }
}

public static class NGUITools {
    public static void SetActive(GameObject go, bool state) {
        if (go != null) go.SetActive(state);
    }
}
