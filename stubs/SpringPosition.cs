// Stand-in for NGUI's SpringPosition, written from MenuItemResizer's one call: springs the local
// position toward a target, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength;
	public bool ignoreTimeScale;
	// Only false, local space, is done: the project's one use.
	public bool worldSpace;

	public static SpringPosition Begin(GameObject _go, Vector3 _pos, float _strength)
	{
		SpringPosition spr = _go.GetComponent<SpringPosition>() ?? _go.AddComponent<SpringPosition>();
		spr.target = _pos;
		spr.strength = _strength;
		spr.enabled = true;
		return spr;
	}

	void Update()
	{
		Vector3 p = transform.localPosition;
		float t = strength * Time.deltaTime;
		p = new Vector3(Mathf.Lerp(p.x, target.x, t), Mathf.Lerp(p.y, target.y, t), Mathf.Lerp(p.z, target.z, t));
		if(Mathf.Abs(p.x - target.x) + Mathf.Abs(p.y - target.y) + Mathf.Abs(p.z - target.z) < 0.01f)
		{
			p = target;
			enabled = false;
		}
		transform.localPosition = p;
	}
}
