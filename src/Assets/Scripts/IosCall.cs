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
        var iAdbH = 80f;
        Common.adbHB = (int)iAdbH;
    }

    public virtual void ClearAdbH()
    {
        var iAdbH = 0;
        Common.adbHB = (int)iAdbH;
    }

    public virtual void Main()
    {
    }
}
