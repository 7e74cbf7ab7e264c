/*
 * Drives the player fish: while the game is running it keeps the speed-up effect beside itself,
 * adds extra downward force, steps a small jump state machine, bounces off the side walls and
 * unwinds a spin. Trigger contacts route by tag: springboard parts launch it through Jump,
 * obstacles bounce or slow it and are destroyed through GameControl, items start flying, and a
 * nianyu contact ends the game. GetItem applies an item's reward to GameControl and Common, then
 * destroys the item. GetItem and Jump use main without a null check, so SetGameControl must be
 * called first.
 */
using UnityEngine;

[System.Serializable]
public class Fish : MonoBehaviour {

    [System.Serializable]
    public enum FISH_STATE { UP, READY_JUMP, DOWN, DEAD };
    protected Animation fishAnimation;

    protected GameControl main;

	public GameObject injureExplosion;//受伤惨烈
	public GameObject speedupEffect;//蛋花特效
	public GameObject itemExplosion;
	
	public Texture[] iTextures;
	 /// <summary>
	 /// Remaining spin in degrees; Jump sets it to 360 and Update winds it back to 0.
	 /// </summary>
	 protected float iRoationA = 0;
	 
	 /// <summary>
	 /// Launch force per fish type, indexed by Common.curFish, so curFish must be 0 to 2.
	 /// </summary>
	 protected float[] iForce;
	
	protected FISH_STATE iState = FISH_STATE.UP;
	
	private Collider iCol;
	/// <summary>
	/// Set when a jump is boosted and cleared once the fish starts falling; while set, obstacles
	/// are smashed without bouncing the fish.
	/// </summary>
	private bool isSpeedUP;
	protected GameObject speedupG;
	
	public Fish()
	{	
		
		iForce=new float[3]{2000,2500,3000};
	}
	
	
	public virtual void Awake () {
		fishAnimation = (Animation) GetComponentInChildren(typeof(Animation));
		
		Renderer ren=(Renderer) GetComponentInChildren(typeof(Renderer));
		ren.materials[0].mainTexture=iTextures[Common.curFish];
		
		 // The effect is spawned once, parked 10 units lower and hidden; Update repositions it and
		 // SetSpeedUP shows or hides it.
		 speedupG = (GameObject)Instantiate(speedupEffect, new Vector3( 1, 3, 1), Quaternion.identity);		
		Vector3 effectPos = speedupG.transform.position;
		effectPos.y-=10;
		speedupG.transform.position = effectPos;
		speedupG.SetActiveRecursively(false);
	}
    public virtual void delSpeedupEffect()
{
    Destroy(speedupG.gameObject);
}
	public virtual void SetGameControl (GameControl aMain ) {
        main = aMain;
    }

    // Update is called once per frame
    public virtual void Update () {
        // In menu, result, over, help, settings or open-level states nothing moves; with no main
        // set, the update still runs.
        if(main)
        {
            if (main.GetState() == GameControl.GameState.STATE_MENU)
                return;
            if (main.GetState() == GameControl.GameState.STATE_RESULT)
                return;
            if (main.GetState() == GameControl.GameState.STATE_OVER)
                return;
			if (main.GetState()==GameControl.GameState.STATE_HELP)
				return;
			if (main.GetState()==GameControl.GameState.STATE_SET)
				return;
			if (main.GetState()==GameControl.GameState.STATE_OPEN_LEVEL)
				return;
        }
		// Keeps the effect at the fish's position offset by (1, 3), on z = 1.
		Vector3 effectPos = speedupG.transform.position;
		effectPos.x=transform.position.x+1;
		effectPos.y=transform.position.y+3;
		effectPos.z=1;
		speedupG.transform.position = effectPos;
		
		 // The force is not scaled by frame time, so it pulls harder at higher frame rates.
		 transform.rigidbody.AddForce(new Vector3(0,-10,0));
		 switch (iState)
		 {	case FISH_STATE.READY_JUMP:	//准备起跳状态
		 		Jump(iCol,true);
		 		break;
		 	case FISH_STATE.UP:	//跳跃状态
		 		// Above an upward speed of 10 the "up" clip plays, below it idle, unless readyJump
		 		// is still playing.
		 		if (rigidbody.velocity.y<=10 && fishAnimation.IsPlaying("up") && !fishAnimation.IsPlaying("readyJump"))
		 			fishAnimation.CrossFade("idle");
		 		else if (rigidbody.velocity.y>10 && !fishAnimation.IsPlaying("up") && !fishAnimation.IsPlaying("readyJump"))
		 			fishAnimation.CrossFade("up");
		 		// Once the fish moves downward it enters DOWN, which does nothing until the next
		 		// Jump sets UP again.
		 		if(rigidbody.velocity.y<0)
		 		{	fishAnimation.CrossFade("idle");
		 			iState=FISH_STATE.DOWN;
					this.isSpeedUP=false;
		 		}
		 		break;
		 	case FISH_STATE.DOWN:	//下落状态
		 		break;

		 }
        //stop at left
		if (transform.position.x < -GameControl.WALL_DISTANCE)
		{ 
			// At a side wall the fish is clamped to the wall and its horizontal velocity reversed.
			Vector3 pos = transform.position;
			pos.x = -GameControl.WALL_DISTANCE;
			transform.position = pos;
			Vector3 vel = rigidbody.velocity;
			vel.x = -1 * vel.x;
			rigidbody.velocity = vel;
		}
        else if (transform.position.x > GameControl.WALL_DISTANCE)
        {
        	Vector3 pos = transform.position;
        	pos.x = GameControl.WALL_DISTANCE;
        	transform.position = pos;
        	Vector3 vel = rigidbody.velocity;
        	vel.x = -1 * vel.x;
        	rigidbody.velocity = vel;
        }
        if (iRoationA != 0)
        {
			if (iRoationA > 0)
			{
				// Turns back at 360 degrees per second, so a full 360 spin takes about one second;
				// overshoot is clamped to 0.
				iRoationA -= 360 * Time.deltaTime;
				if (iRoationA < 0)
					iRoationA = 0;
			}
			else if (iRoationA < 0)
			{
				iRoationA += 360 * Time.deltaTime;
				if (iRoationA > 0)
					iRoationA = 0;
			}
            Vector3 angles = transform.localEulerAngles;
            angles.y = iRoationA;
            transform.localEulerAngles = angles;
        }
		
		//半枯鱼红色渐淡的效果
		if (main!=null)
			if (main.GetModel()==GameControl.GameModel.MODEL_O)
				main.renVolume-=1f*Time.deltaTime;
	}

    public virtual void OnTriggerEnter (Collider col )
    {
       // Contacts count only in STATE_RUN and when main.Control() allows them.
       if (main && main.GetState() == GameControl.GameState.STATE_RUN && main.Control())
        {
			if (col.gameObject.tag == "SBBack") //STATE.RUN状态下的弹板判定
			{	//arrow is down  状态为下跳，震动效果等
				// A springboard part triggers only while the fish is falling or still, so rising
				// through it does nothing.
				if (rigidbody.velocity.y <= 0)
				{   Jump(col, false);

					main.PlayerAudio(GameControl.AUDIOS.BOARD);
				}
				return;
			}
			if  (col.gameObject.tag == "SBFront") //STATE.RUN状态下的弹板判定
			{	//arrow is front
				if (rigidbody.velocity.y <= 0)
				{  
					Jump(col, true);
					main.PlayerAudio(GameControl.AUDIOS.BOARD);
				}
				return;
			}
			

			if (col.gameObject.tag == "Barrier") {	//碰撞障碍物
				// A falling obstacle has gravity on, which is used here as a marker that it was
				// already hit.
				if (!col.attachedRigidbody.useGravity)
                {
					Vector3 point = col.ClosestPointOnBounds(transform.position);
					Barrier barrierSpring = (Barrier)col.gameObject.GetComponent(typeof(Barrier));

					if (!isSpeedUP)
					{
		
						// Slow vertical motion is reflected; faster motion is capped at 5 in the
						// opposite direction, so vy 3 becomes -3 and vy 8 becomes -5.
						if(transform.rigidbody.velocity.y <=5 &&( transform.rigidbody.velocity.y >=-5))
						{
							Vector3 vel = transform.rigidbody.velocity;
							vel.y *= -1;
							transform.rigidbody.velocity = vel;
						}

						else
						{

							if (transform.rigidbody.velocity.y > 5)
							{	Vector3 vel = transform.rigidbody.velocity;
								vel.y = -5;
								transform.rigidbody.velocity = vel;
	
							}
							else
							if (transform.rigidbody.velocity.y < -5)
							{	Vector3 vel = transform.rigidbody.velocity;
								vel.y = 5;
								transform.rigidbody.velocity = vel;
							}

						}
					}
					
					
					// A barrier is destroyed whether or not the fish bounced.
					col.attachedRigidbody.useGravity = true;
					main.DestroyPlatforms(col.gameObject);
					
				}
              
			}	//碰撞石头
			else if (col.gameObject.tag == "Shitou") {
				if (!col.attachedRigidbody.useGravity)
				{
					Vector3 point = col.ClosestPointOnBounds(transform.position);
					Barrier barrierSpring = (Barrier)col.gameObject.GetComponent(typeof(Barrier));

					if (!isSpeedUP)
					{
						// The closest bounds point tells which face was hit: a left or right face
						// reverses horizontal velocity, the bottom face stops vertical motion, and
						// the top face pushes the fish up with 1000.
						if (point.x < col.bounds.min.x || point.x == col.bounds.min.x || point.x > col.bounds.max.x || point.x == col.bounds.max.x) //左右
						{
							Vector3 vel = transform.rigidbody.velocity;
							vel.x *= -1;
							transform.rigidbody.velocity = vel;
						}
						else
						if (point.y <= col.bounds.min.y)	//上
						{
							Vector3 vel = transform.rigidbody.velocity;
							vel.y = 0;
							transform.rigidbody.velocity = vel;
						}
						else if (point.y >= col.bounds.max.y)	//下
						{
							transform.rigidbody.AddForce(new Vector3(0,1000,0));
						}
					}
					// Shitou is only smashed during a speed-up; otherwise it stays.
					if (isSpeedUP)
					{
						col.attachedRigidbody.useGravity = true;
						main.DestroyPlatforms(col.gameObject);
					}
				}
			}
			else if (col.gameObject.tag == "Qipao") {
				if (!col.attachedRigidbody.useGravity)
				{
					Vector3 point = col.ClosestPointOnBounds(transform.position);
					Qipao qipao=(Qipao)col.gameObject.GetComponent("Qipao");

					if (!isSpeedUP)
					{
						
						if (point.x < col.bounds.min.x || point.x == col.bounds.min.x || point.x > col.bounds.max.x || point.x == col.bounds.max.x) //左右
						{
							// Side hits at a corner height do not reverse the fish.
							if (point.y>col.bounds.min.y && point.y<col.bounds.max.y)
							{
								Vector3 vel = transform.rigidbody.velocity;
								vel.x *= -1;
								transform.rigidbody.velocity = vel;
							}
							
								
						}
						else
						if (point.y <= col.bounds.min.y)	//上
						{
							Vector3 vel = transform.rigidbody.velocity;
							vel.y = 0;
							transform.rigidbody.velocity = vel;
						}
						else if (point.y >= col.bounds.max.y)	//下
						{
							transform.rigidbody.AddForce(new Vector3(0,1000,0));
						}
					}
					// Unlike Shitou, a Qipao is always removed once touched.
					qipao.SetDeadAction();
					col.attachedRigidbody.useGravity = true;
					main.DestroyPlatforms(col.gameObject);
				}
			}
			else if (col.gameObject.tag == "Item") {
				Item itemScript=(Item)col.gameObject.GetComponent(typeof(Item));
				if (itemScript.GetState()==ItemState.IDLE)
					itemScript.Fly();
			}
			else if (col.gameObject.tag == "Safe")
			{


				// A null collider makes Jump launch straight up.
				Jump(null, true);
				main.DestroySafe();
				main.ClearSpringBoard();
			}
			else if (col.gameObject.tag == "nianyu") {
                // Only an object tagged "Fish" is hurt; vertical motion stops, an explosion spawns
                // and the game ends.
                if (this.gameObject.tag == "Fish")
                {
					Vector3 vel = transform.rigidbody.velocity;
					vel.y = 0;
					transform.rigidbody.velocity = vel;
					Instantiate(injureExplosion.transform, transform.position, Quaternion.identity);
					main.ToGameOver();
					main.PlayerAudio(GameControl.AUDIOS.HURT);
				}
				
				
			}
        }
      
    }
    public virtual void GetItem (Item  iItem ) {

        ItemType itemType = iItem.GetItemType();
        if (itemType == ItemType.ITEM_YUWANG)
        {
            main.SafeMaintenaince();
            
			main.PlayerAudio(GameControl.AUDIOS.ITEM1);
        
        }
        else if (itemType == ItemType.ITEM_LONG)
        {
			// While zhiTime is running the item is consumed with no effect or sound; otherwise
			// zhiVolume rises to at most Common.MAX_ZHI.
			if (main.zhiTime<=0)
			{
	            if (main.zhiVolume < Common.MAX_ZHI)
	                main.zhiVolume++;
				
				main.PlayerAudio(GameControl.AUDIOS.ITEM1);
			}
        }
        else if (itemType == ItemType.ITEM_GOUYU)
        {
			// The speed-up stock is capped at the fish's MAX_SPEEDUP minus MAX_GOUYU and grows
			// only while no speed-up is active; the sound plays either way.
			if (main.speedupNum<Common.MAX_SPEEDUP[Common.curFish]-Common.MAX_GOUYU && main.speedupTime<=0)
				main.speedupNum++;
		
			main.PlayerAudio(GameControl.AUDIOS.ITEM);
		}
		else if (itemType==ItemType.ITEM_TONGQIAN) {
			Common.MONEY+=2;
			main.AddMoney(2);
			main.PlayerAudio(GameControl.AUDIOS.ITEM);
			main.GetGameGUI().GetMoney();			
		}
		else if (itemType==ItemType.ITEM_YINYUANBAO) {
			Common.MONEY+=5;
			main.AddMoney(5);
			main.PlayerAudio(GameControl.AUDIOS.ITEM);
			main.GetGameGUI().GetMoney();
		}
		else if (itemType==ItemType.ITEM_JINYUANBAO) {
			Common.MONEY+=10;
			main.AddMoney(10);
			main.PlayerAudio(GameControl.AUDIOS.ITEM1);
			main.GetGameGUI().GetMoney();
		}
		
		// Every item is destroyed and adds 3 to renVolume, whatever its type.
		main.DestroyItem(iItem.gameObject);
		main.renVolume+=3;
	}

	/// <summary>
	/// Holds the fish still; the next Update performs the jump.
	/// </summary>
	public virtual void ReadyJump()
    {
    	iState=FISH_STATE.READY_JUMP;
    	Vector3 vel = transform.rigidbody.velocity;
    	vel.y=0;
    	transform.rigidbody.velocity = vel;
    	fishAnimation.CrossFade("readyJump");
    }
	public virtual void Jump (Collider col,bool front )
    {       iRoationA=360;
    	iState=FISH_STATE.UP;
    	fishAnimation.CrossFade("readyJump");
		Vector3 vel = transform.rigidbody.velocity;
		vel.x=0;
		vel.y=0;
		vel.z=0;
		transform.rigidbody.velocity = vel;
		if (col!=null)
		{	float tempForce=iForce[Common.curFish];
			// A boost multiplies the force by 1.5, so fish type 0 goes from 2000 to 3000; a
			// speed-up board is consumed by this jump.
			if (main.speedupTime>0 || main.isSpeedUPBoard)
			{	tempForce*=1.5f;
				isSpeedUP=true;
				if (main.isSpeedUPBoard)
					main.ReSetSpeedUPBoard();
				SetSpeedUP(true);
			}
			else 
				SetSpeedUP(false);
			// Board angles are degrees and dividing by Rad2Deg makes radians. The angle plus 90 is
			// the board's normal: a flat board gives force (0, tempForce) for front, while back
			// uses angle minus 90 and gives (0, -tempForce).
			if (front)
				transform.rigidbody.AddForce(
						new Vector3(
							tempForce*Mathf.Cos((col.transform.parent.gameObject.transform.eulerAngles.z+90)/Mathf.Rad2Deg),
							tempForce*Mathf.Sin((col.transform.parent.gameObject.transform.eulerAngles.z+90)/Mathf.Rad2Deg),0
						));
			else
				transform.rigidbody.AddForce(
						new Vector3(
							tempForce*Mathf.Cos((col.transform.parent.gameObject.transform.eulerAngles.z-90)/Mathf.Rad2Deg),
							tempForce*Mathf.Sin((col.transform.parent.gameObject.transform.eulerAngles.z-90)/Mathf.Rad2Deg),0
						));
			// Each springboard is used once and is removed after launching.
			main.DestroySpringBoard(col.transform.parent.gameObject);
			main.SpeedUPBoardCount();
		}		
		else
			transform.rigidbody.AddForce(new Vector3(0,iForce[Common.curFish],0));
		// The shake value is -1 during a speed-up and -0.3 otherwise.
		if (main.speedupTime>0)
			main.ToShock(-1);
		else
			main.ToShock(-0.3f);
    }
    public virtual void SetRoation ( float roationY)
    {
    	iRoationA = roationY;
    }
    public virtual void SetSpeedUP ( bool b)
    {
		speedupG.SetActiveRecursively(b);
    }
	//黑鱼覆盖
	public virtual void Appear() {}
	public virtual void dead() {}
	public virtual void JumpB() {}
	public virtual void AddDeadNum() {}
 	
}
