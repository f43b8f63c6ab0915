/*
 * Scales and lifts each item in a horizontally scrolled row by its distance from the row's zero
 * point. When the mouse button is released, it springs the row to the nearest whole item step.
 * Start places the row at -2 steps.
 */
using UnityEngine;

public class MenuItemResizer : MonoBehaviour {

	#region Public Variables
	public Transform[] Elements;
	public float MaxPos = 183.5f;
	public float Step = 80;
	#endregion
	#region Variables
	int elemLength;
	Transform tr;
	#endregion
	// Use this for initialization
	void Start () 
	{
		elemLength = Elements.Length;
		tr = transform;
		tr.localPosition = new Vector3(-2 * Step,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		for(int i=0; i<elemLength; i++)
		{
			// With Step 80 and x -160, item 2 gets 1, so scale 0.8 and height 0. Item 0 gets
			// 1-160/183.5≈0.13, and Lerp clamps beyond MaxPos.
			float procent = 1 - Mathf.Abs(tr.localPosition.x + i * Step)/ MaxPos;
			float scale = Mathf.Lerp(0.55f, 0.8f, procent);
			float pos = Mathf.Lerp(13, 0, procent);
			Elements[i].localScale = new Vector3(scale, scale, scale);
			Elements[i].localPosition = new Vector3(Elements[i].localPosition.x, pos, 0);
			// Dividing by scale keeps the collider about 80 units after the item's scaling.
			Elements[i].GetComponent<BoxCollider>().size = new Vector3(80/scale,80/scale, 0);
		}

		if(Input.GetMouseButtonUp(0))
		{
			// x -250 rounds to -3 steps, giving -240; the clamp keeps results between
			// -(elemLength-3) and -2 steps.
			float pos = Mathf.Clamp(Mathf.RoundToInt(tr.localPosition.x/Step),-elemLength + 3, -2) * Step;
			SpringPosition spr = SpringPosition.Begin(gameObject, new Vector3(pos,0,0), 13);
			spr.ignoreTimeScale = true;
			spr.worldSpace = false;
		}
	}
}
