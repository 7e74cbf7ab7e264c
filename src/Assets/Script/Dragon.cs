/*
 * Animates a dragon by cycling textures at framesPerSecond and switches it between an appear
 * sequence and a looping fly sequence. When the appear frames run out, Update switches to FLY,
 * which pushes the body upward, and asks GameControl to play the speed-up sound. While it flies,
 * trigger contacts destroy barriers, Shitou and Qipao objects through GameControl and launch
 * items. SetGameControl must be called first, since both paths use main unchecked.
 */
using UnityEngine;

[System.Serializable]
public class Dragon : MonoBehaviour {
	
	[System.Serializable]
	public enum DragonState{APPEAR, FLY};
		
		GameControl main;
		public Texture[] fly;
		public Texture[] appear;
		
		public int  framesPerSecond = 15;
		
		public DragonState state = DragonState.FLY;
		int  index = 0;
		float accum = 0;
		
		
		public virtual void  SetGameControl (GameControl  aMain) {
			main = aMain;
		}
	
		/// <summary>
		/// FLY adds an upward force of 1200; APPEAR zeroes only the vertical velocity. Both restart
		/// the frame counters.
		/// </summary>
		public virtual void  SetState (DragonState  aState) {state = aState;
			if (state == DragonState.FLY)
				rigidbody.AddForce(new Vector3(0,1200,0));
			else
			{
				Vector3 vel = rigidbody.velocity;
				vel.y = 0;
				rigidbody.velocity = vel;
			}
			
		
			accum = 0;
			index = 0;
	
			
			// The first appear frame is shown even when entering FLY; Update swaps in fly[0] on
			// the next frame.
			renderer.material.mainTexture = appear[index];
		}
		
		
		
		// Update is called once per frame
		public virtual void Update ()
	
		{	accum += Time.deltaTime;
			
			
			
			if (state == DragonState.APPEAR) {
		
		
				// At the default 15 fps a frame advances after about 0.067 s of accumulated time.
				if (accum >= 1.0f/framesPerSecond) {
					
					index ++;
					
					// SetState resets index to 0, so the fly loop starts at its first frame;
					// without it fly[index] could be read past its end.
					if (index >= appear.Length)
					{
						SetState(DragonState.FLY);
						
						main.PlayerAudio(GameControl.AUDIOS.SPEEDUP);
					
					}
					
					accum = 0;
				}
				else
			
				if (renderer.material.mainTexture != appear[index])
					renderer.material.mainTexture = appear[index];
			
			} else {
		
				if (accum >= 1.0f/framesPerSecond) {
			
					index ++;
					if (index >= fly.Length) index = 0;
					accum = 0;
				}
			
				if (renderer.material.mainTexture != fly[index])
					renderer.material.mainTexture = fly[index];
			}
				
			
			
			
		}
		public virtual void OnTriggerEnter (Collider  col){
			if (col.gameObject.tag == "Barrier")
				
				main.DestroyPlatforms(col.gameObject);
			
			
			
			else if (col.gameObject.tag == "Shitou")
			
				main.DestroyPlatforms(col.gameObject);
			else if (col.gameObject.tag == "Qipao")
			{  
				// The bubble's death action runs before GameControl removes the object.
				Qipao qipao=(Qipao) col.gameObject.GetComponent("Qipao");	
				qipao.SetDeadAction();		
				main.DestroyPlatforms(col.gameObject);
			}
			else if (col.gameObject.tag == "Item")
			
			{ 	
				
				Item itemScript=(Item)col.gameObject.GetComponent(typeof(Item));
					itemScript.Fly();

			}
					
		
		
		
	}
}
