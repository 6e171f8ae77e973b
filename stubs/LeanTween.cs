// Stand-in for the LeanTween tweening library: the moves and fade that the scripts call, run on the
// engine stand-in's frames, linear whatever the ease.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { easeOutQuad, easeInQuad, easeOutBounce, easeOutExpo }

public class LTDescr
{
    readonly Func<float> get;
    readonly Action<float> set;
    readonly float to;
    float time, delay, speed, from, elapsed;
    bool hasFrom, started;
    Action onComplete;

    internal LTDescr(Func<float> get, Action<float> set, float to, float time)
    {
        this.get = get; this.set = set; this.to = to; this.time = time;
    }

    public LTDescr setEase(LeanTweenType ease) => this;
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setSpeed(float speed) { this.speed = speed; return this; }
    public LTDescr setFrom(float from) { this.from = from; hasFrom = true; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

    internal bool Tick()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return true;
        if (!started)
        {
            started = true;
            if (!hasFrom) from = get();
            if (speed > 0) time = Math.Abs(to - from) / speed;
        }
        float t = time <= 0 ? 1f : Math.Min(1f, (elapsed - delay) / time);
        set(from + (to - from) * t);
        if (t < 1f) return true;
        onComplete?.Invoke();
        return false;
    }
}

public static class LeanTween
{
    static LTDescr Add(UnityEngine.Object target, Func<float> get, Action<float> set, float to, float time)
    {
        var d = new LTDescr(get, set, to, time);
        Engine.tweens.Add(() => target && d.Tick());
        return d;
    }

    public static LTDescr moveX(RectTransform rt, float to, float time) =>
        Add(rt, () => rt.anchoredPosition.x, v => rt.anchoredPosition = new Vector2(v, rt.anchoredPosition.y), to, time);

    public static LTDescr moveY(RectTransform rt, float to, float time) =>
        Add(rt, () => rt.anchoredPosition.y, v => rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, v), to, time);

    public static LTDescr moveLocalZ(GameObject go, float to, float time) =>
        Add(go, () => go.transform.localPosition.z, v => go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, v), to, time);

    public static LTDescr alpha(RectTransform rt, float to, float time)
    {
        Image image = rt.GetComponent<Image>();
        return Add(rt, () => image.color.a, v => image.color = new Color(image.color.r, image.color.g, image.color.b, v), to, time);
    }
}
