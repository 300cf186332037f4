// Stand-in for the LeanTween tweening library: a MonoBehaviour, made on first use and kept across scene loads, that
// steps its tweens each frame. Delayed calls and linear canvas-group fades only.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear }

public class LTDescr
{
    internal float m_time, m_elapsed;
    internal Action<float> m_step;

    public int id { get; internal set; }
    public int uniqueId => id;
    public LTDescr setEase(LeanTweenType easeType) => this;
}

public class LeanTween : MonoBehaviour
{
    private static LeanTween s_instance;
    private static int s_lastId;
    private readonly List<LTDescr> m_tweens = new List<LTDescr>();

    public static LTDescr delayedCall(float delayTime, Action callback) =>
        Add(delayTime, done => { if (done >= 1) callback(); });

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        float from = canvasGroup.alpha;
        return Add(time, done => canvasGroup.alpha = from + (to - from) * done);
    }

    public static void cancel(int uniqueId)
    {
        if (s_instance)
        {
            s_instance.m_tweens.RemoveAll(t => t.uniqueId == uniqueId);
        }
    }

    private static LTDescr Add(float time, Action<float> step)
    {
        if (!s_instance)
        {
            var holder = new GameObject("~LeanTween");
            DontDestroyOnLoad(holder);
            s_instance = holder.AddComponent<LeanTween>();
        }
        var tween = new LTDescr { id = ++s_lastId, m_time = time, m_step = step };
        s_instance.m_tweens.Add(tween);
        return tween;
    }

    private void Update()
    {
        foreach (var tween in m_tweens.ToArray())
        {
            tween.m_elapsed += Time.deltaTime;
            float done = tween.m_time > 0 ? Math.Min(1, tween.m_elapsed / tween.m_time) : 1;
            tween.m_step(done);
            if (done >= 1)
            {
                m_tweens.Remove(tween);
            }
        }
    }
}
