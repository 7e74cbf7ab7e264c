/*
 * Plays frame-by-frame texture animations. The frames of every action sit back to back in
 * iActionFrames and iActionFrameTimes. SetAction copies one action's slice out by summing the
 * earlier lengths. Update then advances a frame whenever its time has elapsed, and at the end it
 * either loops or sets the end flag.
 */
using UnityEngine;

public class Sprite2D : MonoBehaviour {
	public Texture2D[] iFrames;
	public int[] iActionFrames;
	public float[] iActionFrameTimes;
	public int iActionNum;
	public int[] iActionLength;
	public bool[] iActionLoop;
	int curAction;
	int curActionFrame;
	Renderer iRenderer;
	int[] curActionFrames;
	float[] curActionFrameTimes;
	float iTime;
	bool isEnd;
	// Use this for initialization
	public virtual void Awake () {
		iRenderer = (Renderer)gameObject.GetComponent("Renderer");
		SetAction(0);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(isEnd==false)
		{
			iTime+=Time.deltaTime;
			if(iTime>=curActionFrameTimes[curActionFrame])
			{
				iTime=0;
				curActionFrame++;
				if(curActionFrame<curActionFrames.Length)
				{
					iRenderer.material.mainTexture=iFrames[curActionFrames[curActionFrame]];
				}else{
					// A non-looping action stays on its last frame, and isActionEnd reports true
					// until SetAction is called again.
					if(iActionLoop[curAction])
					{
						curActionFrame=0;
						iRenderer.material.mainTexture=iFrames[curActionFrames[curActionFrame]];
					}else
						isEnd=true;
				}
			}
		}
	}
	
	public virtual void SetAction(int index)
	{
		curAction=index;
		curActionFrame=0;
		curActionFrames=new int[iActionLength[curAction]];
		curActionFrameTimes=new float[iActionLength[curAction]];
		int nCnt=0;
		// Offset of this action in the packed arrays: with lengths {4,3}, action 1 starts at index
		// 4.
		for(int i=0;i<curAction;i++)
			nCnt+=iActionLength[i];
		for(int i=0;i<iActionLength[curAction];i++)
		{
			curActionFrames[i]=iActionFrames[nCnt+i];
			curActionFrameTimes[i]=iActionFrameTimes[nCnt+i];
		}
		iRenderer.material.mainTexture=iFrames[curActionFrames[0]];
		isEnd=false;
		iTime=0;
	}
	public virtual int GetCurAction()
	{
		return curAction;
	}
	
	public virtual bool isActionEnd()
	{
		return isEnd;
	}
	
	public virtual void SetActionFrame()
	{
		
	}
}
