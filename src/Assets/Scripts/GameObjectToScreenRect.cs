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
        main = ((GameControl)(GameObject.FindWithTag("GameControl").GetComponent("GameControl")));
    }

    public virtual void Update()
    {
        if (isStart)
        {
            iAimPosition = Camera.main.ScreenToWorldPoint(new Vector3(this.iAimRect.x + this.iAimRect.width / 2, this.iAimRect.y, ((Component)this).transform.position.z - Camera.main.transform.position.z));
            iAimPosition.z = 0;
            ((Component)this).transform.up = Vector3.RotateTowards(((Component)this).transform.up, iAimPosition - ((Component)this).transform.position, 0.6f, Time.deltaTime);
            ((Component)this).transform.Translate((float)0, this.iSpeed * Time.deltaTime, (float)0);
            Vector3 v;
            Vector2 v2;
            ((Component)this).transform.position = new Vector3(((Component)this).transform.position.x, (float)(((Component)this).transform.position.y + this.main.GetFishMoveH()), ((Component)this).transform.position.z);
            v = Camera.main.WorldToScreenPoint(((Component)this).transform.position);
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
        this.iAimRect = new Rect(rect.x,Screen.height - rect.y - rect.height, rect.width, rect.height);
        this.iAimPosition = Camera.main.ScreenToWorldPoint(new Vector3(this.iAimRect.x + this.iAimRect.width / 2, this.iAimRect.y, (float)0));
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
