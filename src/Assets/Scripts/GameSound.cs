/*
 * Empty MonoBehaviour whose Update and Main do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class GameSound : MonoBehaviour
{
	public GameSound()
	{
	}

    public virtual void Update()
    {
    }

    public virtual void  Main()
    {
    }
}
