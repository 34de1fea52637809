/*
 * Lets a food item named "1" to "5" be dragged onto its target. OnMouseDown remembers the start
 * position and shows the matching "N_rect0" highlight at half alpha. OnMouseDrag moves the item
 * with the pointer and checks whether the pointer point lies inside the bounds of "N_rect". On a
 * hit it destroys the item, plays the hit particle at "N_rect0", makes that highlight opaque, adds
 * one to DragController.counter and plays the done sound. OnMouseUp snaps the item back to its
 * start and hides the highlight. Objects with any other name can be dragged and snap back, but
 * never score.
 */
using UnityEngine;
using System;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour
{

	/// <summary>
	/// Its z is the depth used when converting mouse positions to world space, in both OnMouseDown
	/// and OnMouseDrag.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Gap between the object and the pointer at press time, so the item keeps its grip point
	/// instead of jumping to the cursor.
	/// </summary>
	Vector3 offset;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	Vector3 pos;
	bool flag = true;

	void Start()
	{
		// Turning off multitouch is a global Input setting, so it affects every script in the
		// scene.
		Input.multiTouchEnabled = false;
	}

	void OnMouseDown ()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Cursor.visible = true;

		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
		// The return point used by OnMouseUp.
		pos =gameObject.transform.position;
		// Half alpha shows where the item belongs while it is held. OnMouseUp sets alpha to 0, and
		// a hit sets it to 1.
		if (this.gameObject.name == "1") {
            GameObject.Find ("1_rect0").transform.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, .5f);

		}


		if (this.gameObject.name == "2") {
            GameObject.Find ("2_rect0").transform.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);

		}


		if (this.gameObject.name == "3") {
            GameObject.Find ("3_rect0").transform.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);

		}


		if (this.gameObject.name == "4") {
            GameObject.Find ("4_rect0").transform.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);

		
		}


		if (this.gameObject.name == "5") {
            GameObject.Find ("5_rect0").transform.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
            // Item 5's target has a child sprite that must fade along with it, here and in
            // OnMouseDrag and OnMouseUp.
            GameObject.Find ("5_rect0").transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);


		}

	}

	void OnMouseDrag ()
	{
		

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// The stored offset is added back, so the item moves with the pointer and stays where it
		// was grabbed.
		Vector3 curPosition =  Camera.main.ScreenToWorldPoint (curScreenPoint) + offset ;
		
		transform.position = curPosition;

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		// The four nested tests are strict, so the point must lie inside the target's renderer
		// bounds and not on an edge. Example: bounds x -1..1 and y 0..2 accept (0.5, 1) but reject
		// (1, 1).
		if (this.gameObject.name == "1") {
            // The tested point is the item's new position (pointer plus offset), not the raw
            // pointer position.
            if (curPosition.x > GameObject.Find("1_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("1_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("1_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("1_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            // The hit runs in the middle of a drag, so a drop counts as soon as
                            // the item enters the target, before the button is released.
                            Destroy(gameObject);
                            Helper.Instance.PlayParticle("hit", 0f);
                            Helper.Instance.SetParticlePosition("hit", "1_rect0");
                            // Each item destroys itself on its first hit, which keeps it from
                            // adding to the counter more than once.
                            FindObjectOfType<DragController>().counter += 1;
                            GameObject.Find("1_rect0").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            // Item 1 plays the sound straight from the "s_done" AudioSource; items
                            // 2 to 5 go through Helper.PlaySound with the same name.
                            GameObject.Find("s_done").GetComponent<AudioSource>().Play();
                        }
                    }
                }

            }

		}

		if (this.gameObject.name == "2") {
            if (curPosition.x > GameObject.Find("2_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("2_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("2_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("2_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            // For item 2 the counter is raised before the particle plays; the
                            // other items raise it after their visual updates.
                            Destroy(gameObject);
                            FindObjectOfType<DragController>().counter += 1;
                            Helper.Instance.PlayParticle("hit", 0f);
                            Helper.Instance.SetParticlePosition("hit", "2_rect0");
                            GameObject.Find("2_rect0").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            Helper.Instance.PlaySound("s_done", 0f);
                        }
                    }
                }

            }
		}

		if (this.gameObject.name == "3") {
            if (curPosition.x > GameObject.Find("3_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("3_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("3_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("3_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject);
                            Helper.Instance.PlayParticle("hit", 0f);
                            Helper.Instance.SetParticlePosition("hit", "3_rect0");
                            GameObject.Find("3_rect0").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            FindObjectOfType<DragController>().counter += 1;
                            Helper.Instance.PlaySound("s_done", 0f);
                        }
                    }
                }

            }

		}
      

		if (this.gameObject.name == "4") {
            if (curPosition.x > GameObject.Find("4_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("4_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("4_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("4_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject);
                            Helper.Instance.PlayParticle("hit", 0f);
                            Helper.Instance.SetParticlePosition("hit", "4_rect0");
                            GameObject.Find("4_rect0").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            FindObjectOfType<DragController>().counter += 1;
                            Helper.Instance.PlaySound("s_done", 0f);
                        }
                    }
                }

            }
		}

		if (this.gameObject.name == "5") {
            if (curPosition.x > GameObject.Find("5_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("5_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("5_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("5_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject);
                            Helper.Instance.PlayParticle("hit", 0f);
                            Helper.Instance.SetParticlePosition("hit", "5_rect0");
                            GameObject.Find("5_rect0").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            // The child sprite is made opaque together with its parent so item 5's
                            // target lights up completely.
                            GameObject.Find("5_rect0").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            FindObjectOfType<DragController>().counter += 1;
                            Helper.Instance.PlaySound("s_done", 0f);

                        }
                    }
                }

            }

		}
    }

	void OnMouseUp()
	{
		 
		Cursor.visible = true; 
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
			// Every release snaps the item back to the position stored in OnMouseDown.
			this.gameObject.transform.position = pos;
		// Alpha 0 hides the target highlight again once the item is let go.
		if (this.gameObject.name == "1") {
            GameObject.Find("1_rect0").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}


		if (this.gameObject.name == "2") {
            GameObject.Find("2_rect0").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		}


		if (this.gameObject.name == "3") {
            GameObject.Find("3_rect0").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		}


		if (this.gameObject.name == "4") {
            GameObject.Find("4_rect0").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        
		}


		if (this.gameObject.name == "5") {
            GameObject.Find("5_rect0").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("5_rect0").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


		}
	}


}
