// Stand-in for the iTween plugin: ScaleTo alone, a straight scale to "scale" over "time" seconds of
// scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private float time;
	private float t;

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = (Vector3)args["scale"];
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		t = Math.Min(t + Time.deltaTime, time);
		transform.localScale = from + (to - from) * (time > 0 ? t / time : 1);
		if (t >= time)
		{
			Destroy(this);
		}
	}
}
