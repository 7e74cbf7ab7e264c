/*
 * Moves the object back and forth along x around its position at Awake, reversing once it passes
 * dis in the direction it is travelling.
 */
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
        orgX = transform.position.x;
    }

    public virtual void Update()
    {
        if (dir) transform.Translate(iSpeed * Time.deltaTime, 0, 0); else transform.Translate(-iSpeed * Time.deltaTime, 0, 0);
        // The dir check prevents repeated flips while the object is still past the limit. With dis
        // 5, an offset of 5.2 while moving right flips it; the next frame, at 5.1 moving left, it
        // does not flip.
        if (((transform.position.x - orgX > dis) || (transform.position.x - orgX < -dis)) && dir == (transform.position.x - orgX > 0))
        {
            dir = !dir;
        }
    }

    public virtual void Main()
    {
    }
}
