// Small working replacement for the LeanTween tweening library: scaleX and scaleY tween a
// GameObject's localScale over the frames that StandIn.Engine runs; setLoopPingPong makes a tween
// go back and forth for good.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    internal GameObject gameObject;
    internal bool y, pingPong;
    internal float from, to, time, elapsed;

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scaleX(GameObject gameObject, float to, float time) => Add(gameObject, false, to, time);
    public static LTDescr scaleY(GameObject gameObject, float to, float time) => Add(gameObject, true, to, time);

    static LTDescr Add(GameObject gameObject, bool y, float to, float time)
    {
        Console.WriteLine($"[LeanTween] scale{(y ? "Y" : "X")} {gameObject.name} to {to} in {time} s");
        var scale = gameObject.transform.localScale;
        var tween = new LTDescr { gameObject = gameObject, y = y, from = y ? scale.y : scale.x, to = to, time = time };
        tweens.Add(tween);
        return tween;
    }

    internal static void Update(float deltaTime)
    {
        foreach (var t in tweens.ToList())
        {
            if (!t.gameObject)
            {
                tweens.Remove(t);
                continue;
            }
            t.elapsed += deltaTime;
            float k = t.elapsed / t.time;
            if (t.pingPong)
            {
                k %= 2;
                if (k > 1) k = 2 - k;
            }
            else if (k >= 1)
            {
                k = 1;
                tweens.Remove(t);
            }
            var scale = t.gameObject.transform.localScale;
            if (t.y) scale.y = t.from + (t.to - t.from) * k;
            else scale.x = t.from + (t.to - t.from) * k;
            t.gameObject.transform.localScale = scale;
        }
    }
}
