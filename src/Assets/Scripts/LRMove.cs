using System;
using UnityEngine;
[Serializable]
public class LRMove : MonoBehaviour
{
	public float iSpeed;

	public float dis;

	private float orgX;

	private bool dir;

	public LRMove()
	{
	}

    public virtual void Awake()
    {
        orgX = ((Component)this).transform.position.x;
    }

    public virtual void Update()
    {
        if (dir) ((Component)this).transform.Translate(iSpeed * Time.deltaTime, (float)0, (float)0); else ((Component)this).transform.Translate(-iSpeed * Time.deltaTime, (float)0, (float)0);
        if (((((Component)this).transform.position.x - orgX > dis) || (((Component)this).transform.position.x - orgX < -dis)) && dir == (((Component)this).transform.position.x - orgX > 0))
        {
            dir = !dir;
        }
    }

    public virtual void Main()
    {
    }
}
