/*
 * Flies a game object toward an on-screen GUI rectangle and records when it gets there. setAim
 * stores the target rect, converts its y from GUI space (top-left origin) to screen space
 * (bottom-left origin), and starts the flight. Each Update then turns the object's up axis toward
 * the world point at the rect's bottom-centre edge and moves it forward. It also adds the
 * GameControl offset from GetFishMoveH, and stops once the object's screen position lies inside
 * the rect. Callers poll isComplete, which stays true after arrival.
 */
using System;
using UnityEngine;
[Serializable]
public class GameObjectToScreenRect : MonoBehaviour
{
    private Rect iAimRect;

    private float iSpeed;

    private bool isStart;

    private Vector3 iAimPosition;

    private bool complete;

    private GameControl main;

	public GameObjectToScreenRect()
	{
		iSpeed = 80f;
	}

    public virtual void Awake()
    {
        main = (GameControl)GameObject.FindWithTag("GameControl").GetComponent("GameControl");
    }

    public virtual void Update()
    {
        if (isStart)
        {
            // The target is recomputed every frame at the object's depth from the camera, so it
            // keeps up with camera movement; z is then flattened to the play plane.
            iAimPosition = Camera.main.ScreenToWorldPoint(new Vector3(this.iAimRect.x + this.iAimRect.width / 2, this.iAimRect.y, transform.position.z - Camera.main.transform.position.z));
            iAimPosition.z = 0;
            // Turns at most 0.6 radians per frame, independent of frame time, so the object curves
            // toward the target rather than snapping to it.
            transform.up = Vector3.RotateTowards(transform.up, iAimPosition - transform.position, 0.6f, Time.deltaTime);
            transform.Translate(0, this.iSpeed * Time.deltaTime, 0);
            Vector3 v;
            Vector2 v2;
            transform.position = new Vector3(transform.position.x, transform.position.y + this.main.GetFishMoveH(), transform.position.z);
            v = Camera.main.WorldToScreenPoint(transform.position);
            v2 = new Vector2(v.x, v.y);
            if (this.iAimRect.Contains(v2))
            {
                this.complete = true;
                this.isStart = false;
            }
        }
    }

    public virtual void  setAim(Rect rect)
    {
        this.isStart = true;
        // Example: with Screen.height 480, the rect (0, 380, w, 100) becomes (0, 0, w, 100), the
        // bottom strip of the screen.
        this.iAimRect = new Rect(rect.x,Screen.height - rect.y - rect.height, rect.width, rect.height);
        this.iAimPosition = Camera.main.ScreenToWorldPoint(new Vector3(this.iAimRect.x + this.iAimRect.width / 2, this.iAimRect.y, 0));
        this.iAimPosition.z = 0;
    }

    public virtual bool isComplete()
    {
        return this.complete;
    }

    public virtual void Main()
    {
    }
}
