// Stand-in for the iTween tweening plugin: only MoveTo, which moves the target to the position
// over that many seconds of game time, frame by frame, at an even pace.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.elapsed = 0;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = from + (to - from) * Mathf.Lerp(0, 1, elapsed / time);
	}
}
