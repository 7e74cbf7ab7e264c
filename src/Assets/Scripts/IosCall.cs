/*
 * Sets the shared Common.adbHB value to 80 through SetAdbH and back to 0 through ClearAdbH; the
 * other methods are empty.
 */
using System;
using UnityEngine;
[Serializable]
public class IosCall : MonoBehaviour
{
	public IosCall()
	{
	}

    public virtual void Update()
    {
    }

    public virtual void SetAdbH()
    {
        Common.adbHB = 80;
    }

    public virtual void ClearAdbH()
    {
        Common.adbHB = 0;
    }

    public virtual void Main()
    {
    }
}
