/*
 * A fish subclass that wears out after five counted contacts. Awake caches the child animation and
 * parks a speed-up effect instance 10 units low and inactive. While the game runs and GameControl
 * allows control, the trigger handler does the following: it bounces the fish off springboard
 * ends, removes non-falling obstacles and items, and swaps velocity components with other fish.
 * Springboard bounces and fish contacts each call AddDeadNum. The fifth call runs dead, which
 * hides the fish, clears the black-fish flag and spawns an item explosion.
 */
using UnityEngine;

public class BlackFish : Fish {
	int deadNum=0;
	// Use this for initialization
	void Awake () {
		fishAnimation = (Animation)GetComponentInChildren(typeof(Animation));
		speedupG=(GameObject)Instantiate(speedupEffect,new Vector3(1,3,1),Quaternion.identity);
		
		// The effect is spawned at (1,3,1) and shifted to y = -7 before being deactivated.
		Vector3 tmpV=speedupG.transform.position;
		tmpV.y-=10f;
		speedupG.transform.position=tmpV;
		speedupG.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}
	
	public void OnTriggerEnter (Collider col) {
		// Contacts are ignored entirely outside the run state or when GameControl.Control() is
		// false.
		if(main.GetState()==GameControl.GameState.STATE_RUN&&main.Control()){
			//起跳平台
            if (col.gameObject.tag == "SBBack") {
				// A bounce happens only when the fish is not moving upward, so one rising pass
				// cannot trigger it twice.
				if(!(rigidbody.velocity.y>0)){
					Jump(col,false);
					AddDeadNum();
				}
			} else if (col.gameObject.tag =="SBFront") {
				if(!(rigidbody.velocity.y>0)){
					Jump(col,true);
					main.PlayerAudio(GameControl.AUDIOS.BOARD);
					AddDeadNum();
				}
			} else if (col.gameObject.tag =="Barrier"&&!col.attachedRigidbody.useGravity) {
				main.DestroyPlatforms(col.gameObject);
			} else if (col.gameObject.tag =="Shitou"&&!col.attachedRigidbody.useGravity) {
				main.DestroyPlatforms(col.gameObject);
			}else if (col.gameObject.tag =="Qipao"&&!col.attachedRigidbody.useGravity) {
				main.DestroyPlatforms(col.gameObject);
			} else if(col.gameObject.tag =="Item"){
				Item item=(Item)col.gameObject.GetComponent(typeof(Item));
				main.DestroyItem(item.gameObject);
			} else if(col.gameObject.tag=="Fish"){
				Vector3 collisionPos = col.ClosestPointOnBounds(transform.position);  
				
				Fish fish2=(Fish)col.gameObject.GetComponent("Fish");
				Vector3 cP=collisionPos;
				//碰撞面在碰撞体正前面或正后面
				if(cP.x>= col.bounds.min.x && cP.x== col.bounds.min.x|| cP.x<= col.bounds.max.x && cP.x== col.bounds.max.x) {
					if(cP.y>col.bounds.min.y&&cP.y<col.bounds.max.y){
						float tmpF = transform.rigidbody.velocity.x;
						float tmpF2  = fish2.transform.rigidbody.velocity.x;
						
						Vector3 tmpV=transform.rigidbody.velocity;
						tmpV.x=tmpF2;
						transform.rigidbody.velocity=tmpV;
						
						tmpV=fish2.transform.rigidbody.velocity;
						tmpV.x=tmpF;
						fish2.transform.rigidbody.velocity=tmpV;
					}
				} else if(cP.y<= col.bounds.min.y) {//碰撞面在碰撞体正下面
					
					float tmpF = transform.rigidbody.velocity.y;
					float tmpF2  = fish2.transform.rigidbody.velocity.y;
					
					Vector3 tmpV=transform.rigidbody.velocity;
					tmpV.y=tmpF2;
					transform.rigidbody.velocity=tmpV;
					
					tmpV=fish2.transform.rigidbody.velocity;
					tmpV.y=tmpF;
					fish2.transform.rigidbody.velocity=tmpV;
				} else if(cP.y >= col.bounds.max.y) {////碰撞面在碰撞体正上面
					float tmpF = transform.rigidbody.velocity.y;
					float tmpF2  = fish2.transform.rigidbody.velocity.y;
					
					Vector3 tmpV=transform.rigidbody.velocity;
					tmpV.y=tmpF2;
					transform.rigidbody.velocity=tmpV;
					
					tmpV=fish2.transform.rigidbody.velocity;
					tmpV.y=tmpF;
					fish2.transform.rigidbody.velocity=tmpV;
				}
				// Every fish contact counts toward death, whichever branch ran.
				AddDeadNum();
			}
		}
	}
	
	public override void Appear(){//出现
		gameObject.SetActiveRecursively(true);
		transform.rigidbody.AddForce(new Vector3(0,iForce[Common.curFish]+1000,0),ForceMode.Force); 
	}
	
	public override void dead(){
		gameObject.SetActiveRecursively(false);
		main.SetHaveBlackFish(false);
		main.AddItemExplosion(transform.position,5);
	}
	
	public override void JumpB() {//起跳平台跳跃
		iRoationA = 360;
		iState =Fish.FISH_STATE.UP;
		fishAnimation.CrossFade("readyJump");
		
		// Only a falling fish is relaunched. Its velocity is zeroed, then a force of
		// iForce[curFish]+1000 is applied at 30, 90 or 120 degrees. For example, a roll of 1.5
		// gives 90 degrees, so the push is straight up, since cos 90° is about 0.
		if(rigidbody.velocity.y<0){
			float tmpF=0;
			float rand=Random.Range(0f,3f);
			if(rand<1){tmpF=30;}
			else if(rand<2){tmpF=90;}
			else if(rand<3){tmpF=120;}
			
			rigidbody.velocity=new Vector3(0,0,0);
			rigidbody.AddForce(new Vector3((iForce[Common.curFish]+1000)*Mathf.Cos((tmpF)/Mathf.Rad2Deg),(iForce[Common.curFish]+1000)*Mathf.Sin((tmpF)/Mathf.Rad2Deg),0),ForceMode.Force);
		}
	}
	public override void AddDeadNum() {
		deadNum++;
		// The counter resets before dead runs, so a reappearing fish starts again from zero.
		if(deadNum>=5){
			deadNum=0;
			dead();
		}
		
	}
}
