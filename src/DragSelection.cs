/*
 * Drags an object by the point where it was grabbed and raises down, move and up events. An object
 * named "bg" gets a scroll limit. Its local y is pinned to 1.06 and its local x is clamped to the
 * range -2.49 to 2.49, so it scrolls only horizontally. Unlike Drag, release does not snap the
 * object back.
 */
using UnityEngine;
using System;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider))]

public class DragSelection : MonoBehaviour
{

	Vector3 screenPoint;
	Vector3 offset;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	Vector3 pos;
	bool flag = true;

	void Start()
	{
		Input.multiTouchEnabled = false;

	}

	void OnMouseDown ()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}

	void OnMouseDrag ()
	{		

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition =  Camera.main.ScreenToWorldPoint (curScreenPoint) + offset ;
		
		// For "bg", this free position is overwritten by the clamp below in the same call, before
		// the frame is drawn.
		transform.position = curPosition;

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		if (this.gameObject.name == "bg") {
			this.gameObject.transform.localPosition = new Vector2 (this.gameObject.transform.localPosition.x ,1.06f);
			// Example: dragging to local x -3.1 sets it to -2.49, and x 2.7 sets it to 2.49.
			if (this.gameObject.transform.localPosition.x < -2.49f) {
				this.gameObject.transform.localPosition = new Vector2 (-2.49f ,1.06f);

			}
			if (this.gameObject.transform.localPosition.x > 2.49f) {
				this.gameObject.transform.localPosition = new Vector2 (2.49f ,1.06f);
			}
		}
    }

	void OnMouseUp()
	{
			 
		Cursor.visible = true; 
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}

	}
}
