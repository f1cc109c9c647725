// Stand-in for the LeanTween asset: tweens (linear easing) advanced each frame through Host.OnFrame, in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInCubic, easeOutCubic, easeInOutCubic, easeInBack, easeOutBack, easeInOutBack, easeInExpo, easeOutBounce }

public class LTDescr
{
	internal GameObject go;
	internal Func<Action<float>> begin;
	internal Action<float> apply;
	internal Action onComplete;
	internal float time, delay, passed;
	internal int loops;
	internal bool pingPong, back;

	public LTDescr setDelay(float d) { delay = d; return this; }
	/// <summary>
	/// The ease type is ignored, so every tween runs linearly, unlike LeanTween, which applies the
	/// chosen easing curve.
	/// </summary>
	public LTDescr setEase(LeanTweenType t) { return this; }
	public LTDescr setRepeat(int n) { loops = n; return this; }
	/// <summary>
	/// The loop type is ignored, and the tween loops endlessly in place of any count from
	/// setRepeat; LeanTween uses the type to choose clamped or ping-pong looping.
	/// </summary>
	public LTDescr setLoopType(LeanTweenType t) { loops = -1; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; if (loops == 0) loops = -1; return this; }
	public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int lastFrame;

	// Host.Init restarts the frame count: the tweens of the old run are dropped.
	static void Check()
	{
		if (Time.frameCount < lastFrame) tweens.Clear();
		lastFrame = Time.frameCount;
	}

	static LTDescr Add(GameObject go, float time, Func<Action<float>> begin)
	{
		Host.OnFrame -= Frame;
		Host.OnFrame += Frame;
		Check();
		LTDescr d = new LTDescr { go = go, time = time, begin = begin };
		tweens.Add(d);
		return d;
	}

	static void Frame()
	{
		Check();
		float dt = Time.deltaTime;
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!tweens.Contains(d)) continue;
			if ((object)d.go != null && d.go == null) { tweens.Remove(d); continue; }
			if (d.delay > 0 && (d.delay -= dt) > 0) continue;
			if (d.apply == null && d.begin != null) d.apply = d.begin();
			d.passed += dt;
			float f = d.time > 0 ? Mathf.Clamp01(d.passed / d.time) : 1;
			if (d.apply != null) d.apply(d.back ? 1 - f : f);
			if (f < 1) continue;
			if (d.loops == 0 || d.loops == 1)
			{
				tweens.Remove(d);
				if (d.onComplete != null) d.onComplete();
			}
			else
			{
				if (d.loops > 1) d.loops--;
				d.passed = 0;
				if (d.pingPong) d.back = !d.back;
			}
		}
	}

	public static void cancel(GameObject go)
	{
		tweens.RemoveAll(d => (object)d.go == go);
	}

	public static LTDescr delayedCall(float delay, Action callback)
	{
		return Add(null, delay, null).setOnComplete(callback);
	}

	public static LTDescr delayedCall(GameObject go, float delay, Action callback)
	{
		return Add(go, delay, null).setOnComplete(callback);
	}

	public static LTDescr value(GameObject go, Action<float> callback, float from, float to, float time)
	{
		return Add(go, time, () => f => callback(from + (to - from) * f));
	}

	public static LTDescr value(GameObject go, Action<Vector3> callback, Vector3 from, Vector3 to, float time)
	{
		return Add(go, time, () => f => callback(Vector3.Lerp(from, to, f)));
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Vector3 a = t.position; return f => t.position = Vector3.Lerp(a, to, f); });
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Vector3 a = t.localPosition; return f => t.localPosition = Vector3.Lerp(a, to, f); });
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { float a = t.position.y; return f => { Vector3 p = t.position; p.y = a + (to - a) * f; t.position = p; }; });
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { float a = t.localPosition.y; return f => { Vector3 p = t.localPosition; p.y = a + (to - a) * f; t.localPosition = p; }; });
	}

	public static LTDescr moveLocalZ(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { float a = t.localPosition.z; return f => { Vector3 p = t.localPosition; p.z = a + (to - a) * f; t.localPosition = p; }; });
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Vector3 a = t.localScale; return f => t.localScale = Vector3.Lerp(a, to, f); });
	}

	public static LTDescr rotate(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Quaternion a = t.rotation, b = Quaternion.Euler(to); return f => t.rotation = Quaternion.Slerp(a, b, f); });
	}

	// Single-axis rotations tween that Euler angle from the angles held at the start.
	public static LTDescr rotateY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Vector3 e = t.eulerAngles; float a = e.y; return f => { e.y = a + (to - a) * f; t.eulerAngles = e; }; });
	}

	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Vector3 e = t.eulerAngles; float a = e.z; return f => { e.z = a + (to - a) * f; t.eulerAngles = e; }; });
	}

	// Turns by degrees around a world axis from the rotation held at the start (a repeat turns again).
	public static LTDescr rotateAround(GameObject go, Vector3 axis, float degrees, float time)
	{
		Transform t = go.transform;
		return Add(go, time, () => { Quaternion a = t.rotation; return f => t.rotation = Quaternion.AngleAxis(degrees * f, axis) * a; });
	}
}
