/*
 * Runs one play session of a vertical climbing game in which the player draws spring boards that
 * bounce a fish upward. The camera follows the fish up, and its y position is the yardstick for
 * everything else. Walls, items, barriers and yun are spawned just above the camera and destroyed
 * once they fall below fixed lines under it. Update moves a state machine from the help pages
 * through a countdown and a first teaching drag into the run, then game over and result, and OnGUI
 * draws each state's screens and the board being dragged. Timers for speedup, the zhi/dragon swap,
 * danger warnings, feng and camera shake advance only in the RUN branch. Level data, settings and
 * money live in the static Common class.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Fish, Dragon and the black fish get a reference to this controller through SetGameControl; the
/// public getters and actions below are what other components can reach.
/// </summary>
[System.Serializable]
public class GameControl : MonoBehaviour
{
	//Game Resource---------------------------------------
	public AudioClip musicBackground;
	/// <summary>
	/// Countdown images for the ready state: OnGUI draws index 2 while more than two seconds
	/// remain, index 1 during the next second and index 0 in the last.
	/// </summary>
	public Texture2D[] gameUI;
	public Transform gameUIsss;
	
	/// <summary>
	/// Default board preview textures; speedup expiry, ReSetSpeedUPBoard and SetOrgV all return to
	/// this set.
	/// </summary>
	public Texture2D[] springBoard2D0;//level 1
	public Texture2D[] springBoard2D1;//speedup board
	public Texture2D[] springBoard2D2;//zhi2 board
	/// <summary>
	/// Active preview set, swapped between the three public sets. drawSpringBoard2D reads indices 0
	/// to 4, so every set must hold at least five textures.
	/// </summary>
	private Texture2D[] springBoard2D;
	/// <summary>
	/// Prefab cloned by OnMouseButtonUp. It is always switched together with springBoard2D: index 0
	/// with set 0, 1 with set 1, 2 with set 2.
	/// </summary>
	private GameObject springBoard;
	/// <summary>
	/// Needs at least three entries: default, speedup, and the board given after enough rebounds.
	/// </summary>
	public GameObject[] springBoards;
	public GameObject fishPreab;
	public GameObject dragonPreab;
	/// <summary>
	/// Indexed by (int)ItemType in UpdateItem, so the order must follow the ItemType enum.
	/// </summary>
	public GameObject[] itemPreabs;
	/// <summary>
	/// UpdateBarrier uses index 0 for the scaled board, index 1 for the shitou, and 2 to 4 for wall
	/// groups. Random.Range(2,5) on ints excludes 5, so at least five entries are needed.
	/// </summary>
	public GameObject[] barrier;
	public GameObject dangerBarrier;
	public GameObject wall;
	public GameObject safePreab;
	public GameObject yunPreab;
	public GameObject gantanhaoPreab;
	public GameObject caiDai;
	public GameObject barrierExplosion;
	public GameObject barrierExplosion2;
	public GameObject itemExplosion;
	/// <summary>
	/// DestroyItem uses indices 0, 1 and 6 without a bounds check. AddItemExplosion checks the
	/// index first.
	/// </summary>
	public Texture[] iItemExplosionTextures;
	private GameGUI iGameGUI;
	private Texture wallTexture;
	public RuntimePlatform RP;
	
	/// <summary>
	/// Copied from Common.GAME_MODEL in Awake. MODEL_H adds the black fish, and MODEL_O chooses the
	/// second model help page.
	/// </summary>
	private GameModel model;
	private GameObject gamecamera;
	/// <summary>
	/// Awake starts it at STATE_HELP and moves it to STATE_READY when Common.TEACHING is zero.
	/// </summary>
	public GameState iState;
	/// <summary>
	/// Counts the countdown down in READY, then is reused in OVER as a 0.1 second accumulator for
	/// the money transfer.
	/// </summary>
	private float readyTime;
	/// <summary>
	/// Money waiting to move into Common.MONEY during the OVER state; both Awake and SetOrgV zero
	/// it.
	/// </summary>
	private int resultMoney;
	
	//Touch-----------------------------------------------
	private bool isAlreadyDown;
	/// <summary>
	/// Drag start in screen pixels. OnMouseButtonUp turns it into world space in place.
	/// </summary>
	private Vector3 orgPosition;
	/// <summary>
	/// Last drag point that was at least Common.MIN_LENGHT pixels from the start; the preview is
	/// drawn to this point.
	/// </summary>
	private Vector3 movePositon;
	private float forceDegree;
	/// <summary>
	/// World-space offset from the board start to the release point, used for the board angle.
	/// </summary>
	private float wLen;
	private float hLen;
	
	//GameProp--------------------------------------------
	public Transform fish;
	/// <summary>
	/// Created in READY beside the fish and kept inactive until the zhi swap. While it is active
	/// the fish is hidden and rides along at its position.
	/// </summary>
	public Transform dragon;
	/// <summary>
	/// Each entry is a Transform. The Destroy and Clear methods below remove game objects from
	/// these lists, and the Update methods cull entries that fall below the camera.
	/// </summary>
	private ArrayList springboardList;//already created spring boards.
	/// <summary>
	/// Holds the separate child transforms of wall groups, not the group roots, as well as single
	/// barriers.
	/// </summary>
	private ArrayList barrierList;//barriers
	private ArrayList wallList;//walls
	private ArrayList itemList;//items
	private ArrayList yunList;
	private Transform safe;//safe
	
	//Next----------------------------------------------
	private float nextRen;
	/// <summary>
	/// Spawn thresholds are world y positions compared with the camera y.
	/// </summary>
	private float nextYi;
	private float nextOtherItem;
	private float nextLongItem;
	private float nextGouyuItem;
	private float nextYuwangItem;
	private float nextWall;
	private float nextPlatformCheck;//next check time
	private float platformsSpawnedUpTo;//platforms already created
	private float nextQipao;
	private float nextShitou;
	private float nextDanger;
	private float nextYun;
	/// <summary>
	/// Items, yun and barriers under camera y minus this value are destroyed. The safe sits 3 units
	/// below this line.
	/// </summary>
	[NonSerialized]	
	public static float DESTORY_LINE_DISTANCE=19;//line to destory role
	/// <summary>
	/// The run ends when the fish drops under camera y minus this value. The black fish also
	/// appears at this line.
	/// </summary>
	[NonSerialized]	
	public static float DEAD_LINE_DISTANCE=21;//line to destory role
	[NonSerialized]	
	public static float WALL_DISTANCE=11;
	/// <summary>
	/// Vertical spacing of wall segments. WallMaintenaince removes a segment once it is more than
	/// 1.1 times this value, 43.45 units, below the camera.
	/// </summary>
	[NonSerialized]	
	public static float WALL_HEIGHT=39.5f;
	
	//spring board data
	public float renVolume;
	public int yiVolume;
	/// <summary>
	/// True while a safe exists. SafeMaintenaince sets it and DestroySafe clears it, which keeps it
	/// to one safe at a time.
	/// </summary>
	public bool liVolume;
	/// <summary>
	/// Once it reaches Common.MAX_ZHI while zhiTime is not running, the RUN branch swaps the fish
	/// for the dragon and resets this value to zero.
	/// </summary>
	public int zhiVolume;
	/// <summary>
	/// Seconds left as the dragon, set to Common.MAX_LONG when the swap begins.
	/// </summary>
	public float zhiTime;
	/// <summary>
	/// When true, the next controlled RUN frame blows up every tracked barrier and then clears the
	/// flag.
	/// </summary>
	public bool xinVolume=false;
	public int speedupNum;
	/// <summary>
	/// Seconds of speedup left. When it runs out, the RUN branch turns fish speedup off and
	/// restores the default board set.
	/// </summary>
	public float speedupTime;
	/// <summary>
	/// Longest board the player can draw, in world units. ClearSpringBoard resets it to
	/// Common.MAX_LENGTH.
	/// </summary>
	public float inkVolume;
	/// <summary>
	/// Length of the board preview in world units, clamped to inkVolume, or zero when no drag is
	/// active. GetTempInk returns it.
	/// </summary>
	public float inkTemp;
	
	private float pauseV;
	
	//new recorder
	public bool newRecoder=false;
	
	public GameObject nianyuPreab;
	private nianyu iNianyu;
	/// <summary>
	/// Seconds until the warning shown 5 units below the camera ends and iNianyu.Begin is called.
	/// </summary>
	private float iDangerTime1;
	private GameObject gantanhao1;
	/// <summary>
	/// Seconds until the warning shown above the camera ends and Feng runs.
	/// </summary>
	private float iDangerTime2;
	private GameObject gantanhao2;
	private int iDangerType1;
	/// <summary>
	/// Value 1 puts the warning at x=8, turns on fengLeft and pushes toward negative x. Value 2
	/// puts it at x=-8, turns on fengRight and pushes toward positive x.
	/// </summary>
	private int iDangerType2;
	/// <summary>
	/// Each value indexes both iAudio and iAudioSource, so iAudio must keep this order and be long
	/// enough for every value that is played.
	/// </summary>
	public enum AUDIOS
	{START,ITEM,LONG,BUTTON,LINE,SPEEDUP,BESIDE,OTIMEWILLEND,BARRIER,M100,BOARD,HURT,OTIMEENDCOUNT,FENG,NIANYU,ITEM1,START1,FILD,GANTANHAO};
	/// <summary>
	/// How far the camera rose this frame, and zero on frames where it did not follow the fish.
	/// </summary>
	private float fishMoveH;
	
	/// <summary>
	/// The board placed last. The next release destroys it before placing a new one, so a drag
	/// replaces the previous board.
	/// </summary>
	private GameObject curObject;
	/// <summary>
	/// ToGameOver clears it and SetOrgV sets it again. While it is false, RUN skips input, camera
	/// follow, spawning and the death check, but the game-over delay still counts down.
	/// </summary>
	private bool isControl=true;
	/// <summary>
	/// Delay set to 1 second by ToGameOver, after which the RUN branch calls GameOver.
	/// </summary>
	private float gameOverTime;
	
	//feng
	public GameObject fengLeftPreab;
	public GameObject fengRightPreab;
	private GameObject fengLeft;
	private GameObject fengRight;
	/// <summary>
	/// Seconds of feng push left; the RUN branch adds the push force on each frame while it is
	/// above zero.
	/// </summary>
	private float fengTime;
	/// <summary>
	/// True pushes toward positive x, false toward negative x.
	/// </summary>
	private bool fengDir;
	/// <summary>
	/// The i shock.
	/// </summary>
	private bool iShock;
	/// <summary>
	/// Shake offset added to the camera each RUN frame; updateShock cycles it through the offset,
	/// its negative and zero.
	/// </summary>
	private float cameraYoff;
	private float iShockOff;
	private Fish iFish;
	
	public AudioClip[] iAudio;
	/// <summary>
	/// One AudioSource per clip, so different effects can overlap and each can be checked with
	/// IsPlaying.
	/// </summary>
	private AudioSource[] iAudioSource;
	
	/// <summary>
	/// Set only through toMap. Index 0 enables AddDayan, and indices above 0 add to the shitou
	/// spacing in Awake and SetOrgV.
	/// </summary>
	private int iCurMapIndex;
	
	private GameObject iBg;
	
	private float nextLevelH;
	
	/// <summary>
	/// Index into helpTeach of the help page on screen. It starts at 1 and each tap adds one.
	/// </summary>
	public int iTeachIndex;
	/// <summary>
	/// Entry 0 is replaced in Awake by a model help image. Entries from 1 on are loaded from
	/// Resources as "language_help" plus the index, and all are set to null after the first
	/// teaching drag.
	/// </summary>
	public Texture2D[] helpTeach;
	public Texture2D helpBg;
	public Texture2D helpBgSmall;
	
	public Texture2D[] modelhelp;
	
	private float iDayanTime;
	public GameObject dayanPreab;
	
	/// <summary>
	/// Rebounds counted by SpeedUPBoardCount while no speedup is running.
	/// </summary>
	private int iBoardCount;
	
	public bool isSpeedUPBoard;
	
	/// <summary>
	/// Selected by Common.GAME_MODEL; MODEL_H and MODEL_O change setup as noted on the model field.
	/// </summary>
	public enum GameModel
	{
		MODEL_B,
		MODEL_O,
		MODEL_H
	};

	/// <summary>
	/// Update has no case for OPEN_LEVEL, SET or PINGJIA, and OnGUI handles only HELP, READY,
	/// TEACHING and RUN. In the other states only wall upkeep runs each frame.
	/// </summary>
	public enum GameState
	{
		STATE_READY,
		STATE_TEACHING,
		STATE_RUN,
		STATE_OVER,
		STATE_RESULT,
		STATE_MENU,
		STATE_SET,
		STATE_HELP,
		STATE_OPEN_LEVEL,
		STATE_PINGJIA
	};	
	
	/// <summary>
	/// State to return to when leaving the pause menu. Pause and openNextLevel both store it.
	/// </summary>
	private GameState iGameStateBak;
	/// <summary>
	/// World y of the next item and barrier rows. Awake and SetOrgV start each at its level table
	/// value times 10.
	/// </summary>
	private float nextItem;
	private float nextBarrier;
	
	public GameObject blackFishPreab;
	private BlackFish iBlackFish;
	
	/// <summary>
	/// True while the black fish is out. SetHaveBlackFish lets the black fish clear it, which
	/// restarts the cooldown.
	/// </summary>
	private bool isHaveBlackFish;
	
	/// <summary>
	/// Cooldown before the next black fish. It starts at zero, so the first one appears on the
	/// first RUN frame above height 100.
	/// </summary>
	private float iBlackTime;
	
	/// <summary>
	/// Object found by the "huaban" tag. It stays hidden until the camera reaches the level's
	/// completion height.
	/// </summary>
	private GameObject iHuaban;
	
	/// <summary>
	/// Set by Resume and continueGame so that the next RUN frame does nothing at all: no input, no
	/// timers and no camera movement.
	/// </summary>
	private bool isContinue;
	
	/// <summary>
	/// Money earned this level, from AddMoney and the perfect bonus.
	/// </summary>
	private int iCurLevelMoney;
		////input
	public Vector3 curPosition;
	/// <summary>
	/// Screen-pixel length of the current drag, compared with Common.MIN_LENGHT before the preview
	/// end point moves. curPosition above has z set to minus the camera z, so ScreenToWorldPoint
	/// gives points on the z=0 plane for a camera at negative z facing +z.
	/// </summary>
	public float tLength;
	public Transform prefabObject;
	/// <summary>
	/// Angle of the last placed board, in radians; deg holds the same angle in degrees.
	/// </summary>
	public float testAngel;
	public float deg;
	
	/// <summary>
	/// Prepares the level from Common: it loads the textures, resets the camera, lists, timers and
	/// counters, creates the helper objects hidden, adds the audio sources and chooses the start
	/// state. Helpers such as the gantanhao, feng and nianyu objects are made once here and only
	/// toggled afterwards, so later code assumes they exist.
	/// </summary>
	public virtual void Awake(){
		readyTime=Common.ReadyTime;
		resultMoney=0;
		model=Common.GAME_MODEL;
		iState=GameState.STATE_HELP;
		iGameGUI=(GameGUI)GameObject.FindWithTag("GameGUI").GetComponent("GameGUI");
		gamecamera=GameObject.FindWithTag("MainCamera");
		iBg=gamecamera.gameObject.transform.GetChild(0).gameObject;
		// Level textures are picked by name: the wall texture comes from a per-level table, and
		// the background uses the 1-based level number.
		wallTexture=(Texture)Resources.Load("fg"+Common.GAME_LEVEL_FGS[Common.iCurGameLevel]);
		Renderer mr=(Renderer)iBg.GetComponentInChildren(typeof(Renderer));
		mr.materials[0].mainTexture=(Texture)Resources.Load("bg"+(Common.iCurGameLevel+1));
		// The camera starts at y=0, so all spawn heights below are measured from the start of the
		// climb.
		gamecamera.transform.position=new Vector3(0,0,gamecamera.transform.position.z);
		//lists
		springboardList=new ArrayList();
		barrierList=new ArrayList();
		wallList=new ArrayList();
		itemList=new ArrayList();
		yunList=new ArrayList();
		//check next
		nextPlatformCheck=0;
		platformsSpawnedUpTo=0;
		nextWall=0;
		// Random.Range with float bounds can return any value between them, so each run staggers
		// its first spawns differently.
		nextRen=UnityEngine.Random.Range(15f,18f);
		nextYi=0;
		nextOtherItem=UnityEngine.Random.Range(20f,25f);
		nextLongItem=UnityEngine.Random.Range(200f,201f);
		nextGouyuItem=UnityEngine.Random.Range(10f,14f);
		nextYuwangItem=UnityEngine.Random.Range(150f,151f);
		nextQipao=UnityEngine.Random.Range(80f,200f);
		// This adds to nextShitou rather than setting it, so the value builds up with later
		// SetOrgV calls; map index 0 adds nothing.
		if (iCurMapIndex>1)
		{
			nextShitou+=UnityEngine.Random.Range(100f,150f);
		}
		else if (iCurMapIndex>0)
		{
			nextShitou+=UnityEngine.Random.Range(700f,701f);
		}
		nextDanger=UnityEngine.Random.Range(20f,30f);
		
		//data
		renVolume=Common.MAX_REN;
		yiVolume=Common.MAX_YI;
		liVolume=false;
		safe=null;
		zhiVolume=0;
		zhiTime=0;
		xinVolume=false;
		inkVolume=Common.MAX_LENGTH;
		inkTemp=0;
		
		newRecoder=false;
		
		// The background music plays only when music is turned on in the settings; SetAudio
		// repeats this logic when the setting changes.
		if(Common.iMusicOpen)
		{
			audio.loop=true;
			audio.Stop();			
			audio.clip=musicBackground;
			audio.Play();
		}
		// Starts with the default board set; springBoard2D and springBoard must always be switched
		// as a pair.
		springBoard2D=springBoard2D0;
		springBoard=springBoards[0];		
		//nian yu
		GameObject obj1=(GameObject)GameObject.Instantiate(nianyuPreab,new Vector3(0,0,0),Quaternion.identity);
		iNianyu=(nianyu)obj1.GetComponent("nianyu");
		//ganTanHao
		gantanhao1=(GameObject)GameObject.Instantiate(gantanhaoPreab,new Vector3(0,0,0),Quaternion.identity);
		// Two warning objects are shared by every danger: gantanhao1 for the nianyu and gantanhao2
		// for feng.
		gantanhao1.SetActiveRecursively(false);
		gantanhao2=(GameObject)GameObject.Instantiate(gantanhaoPreab,new Vector3(0,0,0),Quaternion.identity);
		gantanhao2.SetActiveRecursively(false);
		//feng
		fengLeft=(GameObject)GameObject.Instantiate(fengLeftPreab,new Vector3(15,0,0),Quaternion.identity);
		fengRight=(GameObject)GameObject.Instantiate(fengRightPreab,new Vector3(-15,0,0),Quaternion.identity);
		fengLeft.SetActiveRecursively(false);
		fengRight.SetActiveRecursively(false);
		//music 
		iAudioSource=new AudioSource[iAudio.Length];
		// Adds the audio sources to this GameObject after iAudio is known; PlayerAudio relies on
		// the two arrays having the same length.
		for(int i=0;i<iAudio.Length;i++)
			iAudioSource[i]=(AudioSource)gameObject.AddComponent("AudioSource");	
		
		nextLevelH=1000;
		//teach
		iTeachIndex=1;
		// Fills page 0 with the help image for the current model; the other pages are loaded by
		// index.
		if (GetModel()==GameControl.GameModel.MODEL_O)
			helpTeach[0]=modelhelp[1];
		else
			helpTeach[0]=modelhelp[0];
		for (int i=1;i<helpTeach.Length;i++)
			helpTeach[i]=(Texture2D)Resources.Load("language_help"+i);
		//items and barriers depens on level
		nextItem=Common.GAME_LEVEL_ITEM_HIGHTS[Common.iCurGameLevel]*10;
		nextBarrier=Common.GAME_LEVEL_BARRIER_HIGHTS[Common.iCurGameLevel]*10;
		
		//init black fish
		if (GetModel()==GameControl.GameModel.MODEL_H)
			InitBlackFish();
		//to readu
		if (Common.TEACHING==0)
		{
			// When teaching is already done, the help pages are skipped and the countdown starts
			// at once.
			iState=GameState.STATE_READY;
			PlayerAudio(AUDIOS.START);
		}
		// Must run after the tag lookup succeeds; the object is then kept hidden until
		// updateLevelMap shows it.
		iHuaban=GameObject.FindWithTag("huaban");
		iHuaban.SetActiveRecursively(false);
		iCurLevelMoney=0;
	}


	/// <summary>
	/// Runs the state machine once per frame. Wall upkeep runs first in every state, so walls keep
	/// covering the screen even in the help, menu and result screens.
	/// </summary>
	public virtual void Update(){
		//wall
		WallMaintenaince();
		////check state
		switch(iState)
		{
			// Each finished tap or mouse release turns one help page. On the teaching path it
			// waits until the index passes the last page, then clears Common.TEACHING and saves
			// it. For example, with four pages, starting at 1, the third tap reaches 4 and starts
			// the countdown.
			case GameState.STATE_HELP:
				UpdateYun();
				if ((Common.RP==RuntimePlatform.Android||Common.RP==RuntimePlatform.IPhonePlayer)){
               		// Only touch 0 is read, and only its Ended phase turns the page.
               		if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Ended)){//a finger has come off  touch screen
						iTeachIndex++;
						//to help
						if (Common.TEACHING!=0)
						{
							// The check comes right after the increment, so OnGUI never draws a
							// page index equal to helpTeach.Length.
							if (iTeachIndex>=helpTeach.Length)
							{
								iState=GameState.STATE_READY;
								Common.TEACHING=0;
								Common.SaveCommon();
								PlayerAudio(AUDIOS.START);
								print("Start");
							}
						}
						else
						{
							//to start
							iState=GameState.STATE_READY;
							PlayerAudio(AUDIOS.START);
						}
					}								
				}
				else
				{
					if (Input.GetMouseButtonUp(0))
					{
						iTeachIndex++;
						//to help
						if (Common.TEACHING!=0)
						{
							if (iTeachIndex>=helpTeach.Length)
							{
								iState=GameState.STATE_READY;
								Common.TEACHING=0;
								Common.SaveCommon();
								PlayerAudio(AUDIOS.START);
							}
						}
						else
						{
							//to start
							iState=GameState.STATE_READY;
							PlayerAudio(AUDIOS.START);
						}
					}
				}
				break;
			// Counts readyTime down with the scaled frame time. At zero it spawns the fish and the
			// dragon 10 units below the camera, creates the safe and moves to TEACHING.
			case GameState.STATE_READY:
				UpdateYun();
				readyTime-=Time.deltaTime;
				if (readyTime<=0)
				{	
					
					// START1 plays only when neither start sound is still playing, so the two do
					// not overlap.
					if (IsPlaying(AUDIOS.START)==false&&IsPlaying(AUDIOS.START1)==false)
					{
						PlayerAudio(AUDIOS.START1);
					}
					//fish
					fish=(Transform)GameObject.Instantiate(fishPreab.transform,new Vector3(0,gamecamera.transform.position.y-10,0),Quaternion.identity);
					fish.localEulerAngles=new Vector3(fish.localEulerAngles.x,0,fish.localEulerAngles.z);
					// A small upward velocity plus a one-off force makes the fish rise before the
					// player draws anything.
					fish.rigidbody.velocity=new Vector3(fish.rigidbody.velocity.x,0.2f,fish.rigidbody.velocity.z);
					fish.rigidbody.AddForce(new Vector3(0,1000,0),ForceMode.Force);
					Fish fishtrans=(Fish)fish.gameObject.GetComponent("Fish");
					fishtrans.SetGameControl(this);
					iFish=fishtrans;
					//dragon
					dragon=(Transform)GameObject.Instantiate(dragonPreab.transform,new Vector3(0,gamecamera.transform.position.y-10,0),Quaternion.identity);
					dragon.localEulerAngles=new Vector3(dragon.localEulerAngles.x,180,dragon.localEulerAngles.z);
					Dragon dg=(Dragon)dragon.gameObject.GetComponent("Dragon");
					dg.SetGameControl(this);
					// The dragon stays inactive until zhiVolume fills.
					dragon.gameObject.active=false;	
					//refresh safe
					SafeMaintenaince();
					// The safe must already exist when TEACHING starts, because TEACHING moves it
					// every frame.
					iState=GameState.STATE_TEACHING;
				}
				break;
			// Drawing is allowed only while the fish object is inactive. The first finished drag
			// places a board, turns the fish on, frees the help textures and switches to RUN.
			case GameState.STATE_TEACHING:
					UpdateYun();
				// While the fish is active and still rising this frame does nothing. While it is
				// active but not rising it also does nothing, because the inner branch needs the
				// fish inactive.
				if (fish.gameObject.active && fish.gameObject.rigidbody.velocity.y>0){}
				else 
				{
					if (!fish.gameObject.active )
					{
						///check input
						if (Common.RP==RuntimePlatform.Android||Common.RP==RuntimePlatform.IPhonePlayer)
						{
							// The touch position is stored with z set to minus the camera z so
							// that OnMouseButtonUp can convert it straight to world space.
							if (Input.touchCount>0) curPosition=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,-gamecamera.transform.position.z);
						
							//now is touching the screen
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Moved) && isAlreadyDown==true){
								tLength=Vector3.Distance(orgPosition,curPosition);
								if (tLength>=Common.MIN_LENGHT)
									movePositon=curPosition;
							}
						
												
							// A drag can start only while fewer than Common.MAX_SPRINGBOARD boards
							// are tracked.
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Began) && isAlreadyDown==false && springboardList.Count<Common.MAX_SPRINGBOARD){//a finger has touched screen
								isAlreadyDown=true;
								orgPosition=curPosition;
								movePositon=curPosition;
								PlayerAudio(AUDIOS.LINE);
							}
							// The release is handled only if a drag began, so a touch that started
							// before this state does not place a board.
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Ended) && isAlreadyDown==true){//a finger has come off  touch screen
								OnMouseButtonUp();
								Common.TEACHING=0;
								fish.gameObject.active=true;
								SetState(GameState.STATE_RUN);
								// Clearing the help references lets Resources.UnloadUnusedAssets
								// free those textures.
								for (int i=0;i<helpTeach.Length;i++)
									helpTeach[i]=null;
								Resources.UnloadUnusedAssets();
							}
						}
						else
						{
							// The mouse path reads the pointer every frame and, unlike the touch
							// path, does not check the board limit before a drag starts.
							curPosition=new Vector3(Input.mousePosition.x,Input.mousePosition.y,-gamecamera.transform.position.z);
							// PlayerAudio does not restart a clip that is still playing, so
							// calling it every frame of a drag only keeps the line sound going.
							if (isAlreadyDown==true)
							{
								tLength=Vector3.Distance(orgPosition,curPosition);
								
								if (tLength>=Common.MIN_LENGHT)
									movePositon=curPosition;
								PlayerAudio(AUDIOS.LINE);
							}
														
							if (Input.GetMouseButtonDown(0) && isAlreadyDown==false){
								isAlreadyDown=true;
								orgPosition=curPosition;
								movePositon=curPosition;
							}
							if (Input.GetMouseButtonUp(0) && isAlreadyDown==true){
								OnMouseButtonUp();
								Common.TEACHING=0;
								fish.gameObject.active=true;
								SetState(GameState.STATE_RUN);
								for (int i=0;i<helpTeach.Length;i++)
									helpTeach[i]=null;
								Resources.UnloadUnusedAssets();
							}
						}
					}
					
				}
				//safe is damaged
				if (liVolume==true )
				{
					if (safe!=null)
					{
				        // The safe follows the camera at 22 units below it, or 18 when
				        // Common.adbHB is positive. For example, camera y 100 puts the safe at 78,
				        // or 82.
				        if (Common.adbHB>0)
						{
							safe.position=new Vector3(safe.position.x,gamecamera.transform.position.y-DESTORY_LINE_DISTANCE-3+4,safe.position.z);
						}
						else
						{
							safe.position=new Vector3(safe.position.x,gamecamera.transform.position.y-DESTORY_LINE_DISTANCE-3,safe.position.z);
						}
					}
				}
				break;
				// On Android the Escape key resumes from the pause menu; Pause enters this state
				// on the same key in RUN.
				case GameState.STATE_MENU:
					if (Application.platform==RuntimePlatform.Android  && Input.GetKeyDown(KeyCode.Escape))
					{
						Resume();
					}
					break;
			case GameState.STATE_RUN:
				// Skipping one frame after a resume also skips all the timers below for that
				// frame.
				if (isContinue)
					isContinue=false;
				else
				{
					// The order below matters: shake and level progress come first, then timers,
					// then input, spawning, camera follow, death check, safe, the zhi swap and
					// barrier clearing. Spawning uses the camera position from before this frame's
					// follow.
					updateShock();
					updateLevelMap();
					if (GetModel()==GameControl.GameModel.MODEL_H)
						UpdateBlackFish();
					if (iCurMapIndex==0)
						AddDayan();
					//key cancel
					if (Application.platform==RuntimePlatform.Android  && Input.GetKeyDown(KeyCode.Escape))
					{
						Pause();
					}
					// After ToGameOver this runs even with isControl false, and GameOver starts
					// after one second of unpaused frames.
					if (gameOverTime>0)
					{
						audio.Stop();
						gameOverTime-=Time.deltaTime;
						if (gameOverTime<=0)
						{
							GameOver();
							gameOverTime=0;
							PlayerAudio(AUDIOS.FILD);
						}
					}
					// The wind keeps pushing the fish sideways with force 10 every frame for
					// fengTime seconds, and both feng objects stay 20 units above the camera.
					if (fengTime>0)
					{
						fengTime-=Time.deltaTime;
						fengLeft.transform.position=new Vector3(fengLeft.transform.position.x,gamecamera.transform.position.y+20,fengLeft.transform.position.z);
						fengRight.transform.position=new Vector3(fengRight.transform.position.x,gamecamera.transform.position.y+20,fengRight.transform.position.z);
						if (fengDir)
							fish.rigidbody.AddForce(new Vector3(10,0,0),ForceMode.Force);
						else
							fish.rigidbody.AddForce(new Vector3(-10,0,0),ForceMode.Force);
						if (fengTime<=0)
						{
							fengLeft.SetActiveRecursively(false);
							fengRight.SetActiveRecursively(false);
							fengTime=0;
						}
					}
					// When speedup ends, the fish speedup turns off and the default board set and
					// prefab come back.
					if (speedupTime>0)
					{
						speedupTime-=Time.deltaTime;
						if (speedupTime<=0)
						{
							speedupTime=0;
							iFish.SetSpeedUP(false);
							springBoard2D=springBoard2D0;
							springBoard=springBoards[0];
						}
					}
					//danger
					if (iDangerTime1>0)
					{
						// The nianyu warning follows the camera 5 units below it. After 3 seconds
						// the nianyu starts and the warning hides.
						gantanhao1.transform.position=new Vector3(gantanhao1.transform.position.x,gamecamera.transform.position.y-5,gantanhao1.transform.position.z);
						iDangerTime1-=Time.deltaTime;
						if (iDangerTime1<=0)
						{
							iDangerTime1=0;
							iNianyu.Begin();
							PlayerAudio(AUDIOS.NIANYU);
							gantanhao1.SetActiveRecursively(false);
						}
					}
					// Both danger types keep the warning 20 units above the camera; they differ
					// only in the x set by Danger or UpdateBarrier. When the timer ends, Feng
					// runs.
					if (iDangerTime2>0)
					{
						if (iDangerType2==1)
							gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
						else if (iDangerType2==2)
							gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
						iDangerTime2-=Time.deltaTime;
						if (iDangerTime2<=0)
						{
							iDangerTime2=0;
							Feng();
							gantanhao2.SetActiveRecursively(false);
						}	
					}
					// Input handling here matches TEACHING, except that a release only places a
					// board and does not change state.
					if (isControl)
					{
						///check input
						if (Common.RP==RuntimePlatform.Android||Common.RP==RuntimePlatform.IPhonePlayer)
						{
							if (Input.touchCount>0) curPosition=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,-gamecamera.transform.position.z);
						
							//now is touching the screen
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Moved) && isAlreadyDown==true){
								tLength=Vector3.Distance(orgPosition,curPosition);
								if (tLength>=Common.MIN_LENGHT)
									movePositon=curPosition;
							}
						
												
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Began) && isAlreadyDown==false && springboardList.Count<Common.MAX_SPRINGBOARD){//a finger has touched screen
								isAlreadyDown=true;
								orgPosition=curPosition;
								movePositon=curPosition;
								PlayerAudio(AUDIOS.LINE);
							}
							if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Ended) && isAlreadyDown==true){//a finger has come off  touch screen
								OnMouseButtonUp();
							}
						}
						else
						{
							curPosition=new Vector3(Input.mousePosition.x,Input.mousePosition.y,-gamecamera.transform.position.z);
							if (isAlreadyDown==true)
							{
								tLength=Vector3.Distance(orgPosition,curPosition);
								
								if (tLength>=Common.MIN_LENGHT)
									movePositon=curPosition;
								PlayerAudio(AUDIOS.LINE);
							}
							
							
							if (Input.GetMouseButtonDown(0) && isAlreadyDown==false){
								isAlreadyDown=true;
								orgPosition=curPosition;
								movePositon=curPosition;
							}
							if (Input.GetMouseButtonUp(0) && isAlreadyDown==true){
								OnMouseButtonUp();
							}
						}
						//refresh camera's position
						float camerapos=fish.position.y;
						// Culling and spawning run before the camera moves, against last frame's
						// camera y.
						UpdateBarrier();
						UpdateItem();
						UpdateYun();
						fishMoveH=0;
						float curpos=gamecamera.transform.position.y;
			            // The camera moves a fraction deltaTime*10 of the gap toward the fish and
			            // only when the fish is at or above it, so it never scrolls down. At 60
			            // fps the fraction is about 0.17 of the gap per frame.
			            float lenpos=Mathf.Lerp(curpos,camerapos,Time.deltaTime*10);
						if (fish.position.y>=curpos)
						{
							float lastpos=gamecamera.transform.position.y;
			            	gamecamera.transform.position=new Vector3(gamecamera.transform.position.x,lenpos,gamecamera.transform.position.z);
							// fishMoveH records how far the camera actually rose, before the shake
							// offset is added.
							fishMoveH=gamecamera.transform.position.y-lastpos;
						}
						// The shake offsets +off, then -off, then 0 over three frames add up to no
						// net movement.
						gamecamera.transform.position=new Vector3(gamecamera.transform.position.x,gamecamera.transform.position.y+cameraYoff,gamecamera.transform.position.z);
						
						// be destoryed?
						if(fish.position.y < gamecamera.transform.position.y-DEAD_LINE_DISTANCE || renVolume<=0)
						{
							// The run ends when the fish drops below the dead line or renVolume
							// runs out. GameOver calls SetOrgV, which records the height and
							// resets the spawners.
							GameOver();
							audio.Stop();
							PlayerAudio(AUDIOS.FILD);
						}
						//safe is damaged
						if (liVolume==true )
						{
							if (safe!=null)
							{
						        // The raised safe position for a positive Common.adbHB is 4 units
						        // higher, matching SafeMaintenaince.
						        if (Common.adbHB>0)
								{
									safe.position=new Vector3(safe.position.x,gamecamera.transform.position.y-DESTORY_LINE_DISTANCE-3+4,safe.position.z);
								}
								else
								{
									safe.position=new Vector3(safe.position.x,gamecamera.transform.position.y-DESTORY_LINE_DISTANCE-3,safe.position.z);
								}
							}
						}
						//refresh man
						if (zhiTime>0)
						{
							zhiTime-=Time.deltaTime;
						}
						// When the dragon time runs out, the fish comes back at the dragon's
						// position with an upward Common.ZHI_VELOCITY and no horizontal speed.
						// Speedup is restored if its timer is still running.
						if (zhiTime<=0 && dragon.gameObject.active==true && fish.gameObject.active==false)
						{
							Dragon tdrag=(Dragon)dragon.gameObject.GetComponent("Dragon");
							tdrag.SetState(Dragon.DragonState.APPEAR);
							dragon.gameObject.SetActiveRecursively(false);
							fish.gameObject.SetActiveRecursively(true);
							fish.position=dragon.position;
							fish.gameObject.rigidbody.velocity=new Vector3(fish.gameObject.rigidbody.velocity.x,Common.ZHI_VELOCITY,fish.gameObject.rigidbody.velocity.z);
							fish.gameObject.rigidbody.velocity=new Vector3(0,fish.gameObject.rigidbody.velocity.y,fish.gameObject.rigidbody.velocity.z);
							StopAudio(AUDIOS.SPEEDUP);
							if (speedupTime>0)
								iFish.SetSpeedUP(true);
						}
						else if (zhiTime>0 && dragon.gameObject.active==true && fish.gameObject.active==false)
						{
							// While the dragon is active, the hidden fish is kept at its position
							// so the swap back is seamless.
							fish.position=dragon.position;
						}
						// Starting the dragon clears every board and resets the ink, and it turns
						// off fish speedup for the length of the swap.
						if (zhiVolume>=Common.MAX_ZHI && zhiTime<=0)
						{
							dragon.position=fish.position;
							zhiVolume=0;
							zhiTime=Common.MAX_LONG;
							Dragon tdrag=(Dragon)dragon.gameObject.GetComponent("Dragon");
							tdrag.SetState(Dragon.DragonState.APPEAR);
							dragon.gameObject.SetActiveRecursively(true);
							fish.gameObject.SetActiveRecursively(false);							
							ClearSpringBoard();							
							PlayerAudio(AUDIOS.LONG);
							iFish.SetSpeedUP(false);
						}
						//destory lines
						if (xinVolume==true )
						{
							// DestroyPlatforms without an argument spawns an explosion at each
							// tracked barrier and empties the list.
							DestroyPlatforms();
							xinVolume=false;
						}
					}
				}
				break;
			case GameState.STATE_OVER:
				// Moves one unit of money from resultMoney to Common.MONEY every 0.1 seconds. For
				// example, 25 units take 2.5 seconds, and a tap moves the rest at once.
				readyTime+=Time.deltaTime;
				if (readyTime>=0.1f)
				{
					readyTime-=0.1f;
					resultMoney--;
					Common.MONEY+=1;
				}
				if ((Common.RP==RuntimePlatform.Android||Common.RP==RuntimePlatform.IPhonePlayer))
				{
               		// A finished tap or click moves the whole remaining balance in one go.
               		if (Input.touchCount>0) if ((Input.GetTouch(0).phase == TouchPhase.Ended)){//a finger has come off  touch screen
						//to result.
						Common.MONEY+=resultMoney;
						resultMoney=0;
	
					}
				}
				else
				{
					if (Input.GetMouseButtonUp(0))
					{
						//to result.
						Common.MONEY+=resultMoney;
						resultMoney=0;
					}
					
				}
				// Once the balance is spent it moves to RESULT, shows a full-screen ad when
				// Common.ADJOY is set, and saves Common.
				if (resultMoney<=0)
				{
					iState=GameState.STATE_RESULT;
					if (Common.ADJOY)
						AdunionUnityIns.Instance.ShowFullScreenAdCs("gamepause");
					Common.SaveCommon();
				}
				break;
			case GameState.STATE_RESULT:
				// On Android, Escape saves the height record through SetOrgV and loads the main
				// menu scene.
				if (Application.platform==RuntimePlatform.Android  && Input.GetKeyDown(KeyCode.Escape))
				{
					SetOrgV();
					Common.LoadLevel("mainmenuScens");
				}
				break;
		}
	}
	
	//spring board method
	// Count every time the spring board is rebound
	public virtual void SpeedUPBoardCount(){
		// Rebounds count only while no speedup is active. When the count reaches
		// Common.iBoardCountNeed for the current fish, the board set and prefab switch to index 2
		// and the count starts over. For example, a need of 5 switches on the fifth rebound.
		if (speedupTime<=0)
		{
	        iBoardCount++;
			if (iBoardCount>=Common.iBoardCountNeed[Common.curFish])
			{
				isSpeedUPBoard=true;
				iBoardCount=0;
				springBoard2D=springBoard2D2;
				springBoard=springBoards[2];
			}
		}
	}
	
	// reset the board
	public virtual void ReSetSpeedUPBoard(){
		// Sets the flag back and returns to the default board set and prefab; any speedup timer is
		// left as it is.
		isSpeedUPBoard=false;
		springBoard2D=springBoard2D0;
		springBoard=springBoards[0];			
	}
	
	// Called when mouse is released.
	public virtual void OnMouseButtonUp()
	{
		// Turns the finished drag into a board. It converts both ends to world space, destroys the
		// previous board, and clones the current prefab rotated to the drag angle. The board's
		// length is the drag length capped at inkVolume.
		isAlreadyDown=false;
		//resume by scale
		orgPosition=Camera.main.ScreenToWorldPoint(orgPosition);
		// After this conversion orgPosition and curPosition are in world space until the next drag
		// sets them again from screen input.
		curPosition=Camera.main.ScreenToWorldPoint(curPosition);

		//destory current
		DestroySpringBoard(curObject);

		//add the spring board				
		prefabObject=(Transform)GameObject.Instantiate(springBoard.transform,orgPosition,Quaternion.identity);	
		// The angle comes from Atan2 of the world offsets. For example, from (0,0) to (6,8) it is
		// about 53.13 degrees.
		wLen=curPosition.x-orgPosition.x;
		hLen=curPosition.y-orgPosition.y;
		// Find the angle in radians
		testAngel=Mathf.Atan2(hLen, wLen);
		// Convert it to degrees
		deg=testAngel * Mathf.Rad2Deg;
		// Use it to set your object's rotation
		prefabObject.eulerAngles=new Vector3(0,0,deg);

		// A drag longer than the ink is shortened from its start point. In the example above with
		// inkVolume 5, the board is centred at (1.5,2) with x scale 5 instead of 10.
		if (Vector3.Distance(orgPosition,curPosition)>inkVolume)
		{
			prefabObject.position=new Vector3(orgPosition.x+(inkVolume*Mathf.Cos(testAngel)/2),orgPosition.y+(inkVolume*Mathf.Sin(testAngel)/2),orgPosition.z);
		    // Scale x is set to the board length, so a prefab one unit long on its local x axis
		    // spans exactly that length.
		    prefabObject.localScale=new Vector3((1)*inkVolume,1,1);	
		}
		else
		{
		    // Within the ink limit the board sits at the midpoint of the drag and spans its full
		    // length.
		    prefabObject.position=(orgPosition+curPosition)/2;
		    prefabObject.localScale=new Vector3((1)*Vector3.Distance(orgPosition,curPosition),1,1);		
		}
		// The board is tracked so the limit check, ClearSpringBoard and DestroySpringBoard can
		// find it.
		springboardList.Add(prefabObject);
		curObject=prefabObject.gameObject;
	}
	
	/// <summary>
	/// Draws per state: centred help pages, a growing countdown number in READY, and the board
	/// preview while dragging in TEACHING and RUN. Other states draw nothing here.
	/// </summary>
	public virtual void OnGUI()
	{
		//search state
		switch(iState)
		{
			case GameState.STATE_HELP:
				// Index 0 uses the small background and later pages the large one, both scaled by
				// Common.iScreenSize and centred.
				if (iTeachIndex<1)
					GUI.DrawTexture(new Rect((Screen.width-helpBgSmall.width*Common.iScreenSize)/2,(Screen.height-helpBgSmall.height*Common.iScreenSize)/2,helpBgSmall.width*Common.iScreenSize,helpBgSmall.height*Common.iScreenSize), helpBgSmall);
				else
					GUI.DrawTexture(new Rect((Screen.width-helpBg.width*Common.iScreenSize)/2,(Screen.height-helpBg.height*Common.iScreenSize)/2,helpBg.width*Common.iScreenSize,helpBg.height*Common.iScreenSize), helpBg);
				GUI.DrawTexture(new Rect((Screen.width-helpTeach[iTeachIndex].width*Common.iScreenSize)/2,(Screen.height-helpTeach[iTeachIndex].height*Common.iScreenSize)/2,helpTeach[iTeachIndex].width*Common.iScreenSize,helpTeach[iTeachIndex].height*Common.iScreenSize), helpTeach[iTeachIndex]);
				break;
			case GameState.STATE_READY:
				float scale;
				if (readyTime>2)
				{
					// Within each second the scale grows from 0.5 to 1.5. For example, readyTime
					// 2.9 gives 0.6 and 2.1 gives 1.4.
					scale=3-readyTime+0.5f;
					GUI.DrawTexture(new Rect((Screen.width-gameUI[2].width*scale*Common.iScreenSize)/2,(Screen.height-gameUI[2].height*scale*Common.iScreenSize)/2,gameUI[2].width*scale*Common.iScreenSize,gameUI[2].height*scale*Common.iScreenSize), gameUI[2]);
				}
				else if (readyTime>1)
				{
					scale=2-readyTime+0.5f;
					GUI.DrawTexture(new Rect((Screen.width-gameUI[1].width*scale*Common.iScreenSize)/2,(Screen.height-gameUI[1].height*scale*Common.iScreenSize)/2,gameUI[1].width*scale*Common.iScreenSize,gameUI[1].height*scale*Common.iScreenSize), gameUI[1]);
				}
				else if (readyTime>0)
				{
					scale=1-readyTime+0.5f;
					GUI.DrawTexture(new Rect((Screen.width-gameUI[0].width*scale*Common.iScreenSize)/2,(Screen.height-gameUI[0].height*scale*Common.iScreenSize)/2,gameUI[0].width*scale*Common.iScreenSize,gameUI[0].height*scale*Common.iScreenSize), gameUI[0]);
				}
				break;
			case GameState.STATE_TEACHING:
				// This uses the same condition as Update's TEACHING branch, so the preview shows
				// only when input is accepted.
				if (fish.gameObject.active && fish.gameObject.rigidbody.velocity.y>0){}
				else 
				{
					if (!fish.gameObject.active )
					{
						drawSpringBoard2D();
					}
				}
				break;
			case GameState.STATE_RUN:
				drawSpringBoard2D();
				
				break;
		}
	}
	
	//draw the line
	public virtual void drawSpringBoard2D()
	{
		// Draws the dragged board in GUI space. The GUI y axis points down, so positions use
		// Screen.height minus y and the texture is rotated by the negative angle around the start
		// point.
		if (isAlreadyDown==true)
		{
			 float x = movePositon.x - orgPosition.x;
		     float y = movePositon.y - orgPosition.y;
		     float directionAngle = Mathf.Atan2(y, x);
		     float dangle = directionAngle * Mathf.Rad2Deg;
			 // The length test is made in world units, so it can be compared with inkVolume, while
			 // the drawn width of the uncapped case stays in pixels.
			 float len=Vector3.Distance(Camera.main.ScreenToWorldPoint(orgPosition),Camera.main.ScreenToWorldPoint(movePositon));
			if (len>inkVolume)
			{
				GUIUtility.RotateAroundPivot(-dangle, new Vector2(orgPosition.x, Screen.height - orgPosition.y));
				// When the drag exceeds the ink, the width is inkVolume converted to pixels by
				// projecting a one-unit world vector to screen, and texture 4 is used.
				GUI.DrawTexture(new Rect(orgPosition.x,Screen.height-orgPosition.y-15,inkVolume*Vector3.Distance(Camera.main.WorldToScreenPoint(new Vector3(1,0,0)),Camera.main.WorldToScreenPoint(new Vector3(0,0,0))),30), springBoard2D[4]);
				// The pivot rotation is undone right after drawing, otherwise every later GUI call
				// this frame would be rotated.
				GUIUtility.RotateAroundPivot(dangle, new Vector2(orgPosition.x, Screen.height - orgPosition.y));
				inkTemp=inkVolume;		
			}
			else
			{
				GUIUtility.RotateAroundPivot(-dangle, new Vector2(orgPosition.x, Screen.height - orgPosition.y));
				float len1=Vector3.Distance(orgPosition,movePositon);
				// The texture is chosen by how much of the ink the drag uses. With inkVolume 10,
				// lengths 2, 4, 6 and 8 choose textures 0, 1, 2 and 3.
				if (len<inkVolume*31/100)		
					GUI.DrawTexture(new Rect(orgPosition.x,Screen.height-orgPosition.y-15,len1,30), springBoard2D[0]);
				else if (len<inkVolume*51/100)
					GUI.DrawTexture(new Rect(orgPosition.x,Screen.height-orgPosition.y-15,len1,30), springBoard2D[1]);
				else if (len<inkVolume*74/100)
					GUI.DrawTexture(new Rect(orgPosition.x,Screen.height-orgPosition.y-15,len1,30), springBoard2D[2]);
				else
					GUI.DrawTexture(new Rect(orgPosition.x,Screen.height-orgPosition.y-15,len1,30), springBoard2D[3]);
				GUIUtility.RotateAroundPivot(dangle, new Vector2(orgPosition.x, Screen.height - orgPosition.y));
				// inkTemp mirrors the world length shown, so the GUI can display the ink a pending
				// board would use.
				inkTemp=len;						
			}
		}
		else
			inkTemp=0;
	}
	
	//restart game
	public virtual void ReStart()
	{
		// Destroys every spawned object, saves the height record and resets through SetOrgV, then
		// reloads the game scene.
		isAlreadyDown=false;

		ClearSpringBoard();
		ClearPlatforms();
		ClearWall();
		ClearItem();
		DestroySafe();
		UnityEngine.Object.Destroy(fish.gameObject);
		fish=null;
		UnityEngine.Object.Destroy(dragon.gameObject);
		dragon=null;
		if (safe && safe.gameObject)
		{
			UnityEngine.Object.Destroy(safe.gameObject);
			safe=null;
		}
		// SetOrgV runs before the reload so the best height is stored before this object goes
		// away.
		SetOrgV();
		Common.LoadLevel("gameScens");
	}
	
	//pause
	public virtual void Pause(){
		// Only a running game pauses. Setting timeScale to 0 makes Time.deltaTime zero, so timers
		// stop while Update still reads keys.
		if (iState==GameState.STATE_RUN)
		{
			Time.timeScale=0;
			iGameStateBak=GetState();
			SetState(GameState.STATE_MENU);
		}
	}

	//resume
	public virtual void Resume(){
		// Leaves the menu only; isContinue makes the next RUN frame do nothing.
		if (iState==GameState.STATE_MENU)
		{
			Time.timeScale=1;
			SetState(iGameStateBak);
			isContinue=true;
		}
	}
	
	//continue
	public virtual void continueGame()
	{
		// Forces RUN from any state, with the same one-frame skip as Resume.
		Time.timeScale=1;
		isContinue=true;
		SetState(GameState.STATE_RUN);
	}

	//set game model
	public virtual void SetModel(GameModel aModel){
		model=aModel;
	}
	
	//get game model
	public virtual GameModel GetModel(){
		return model;
	}
	
	//set state
	public virtual void SetState(GameState aState){
		// Entering RUN drops any drag in progress, so a press made in another state cannot become
		// a board.
		iState=aState;
		if (iState==GameState.STATE_RUN)
			isAlreadyDown=false;
	}
	
	//get state
	public virtual GameState GetState(){
		return iState;
	}

	//get height
	public virtual float GetHeight(){
		// The height shown to the player is camera y divided by 10. For example, camera y 523
		// reads as 52.3.
		return gamecamera.transform.position.y/10;
	}

	//get ink
	public virtual float GetInk(){
		return inkVolume;
	}
	
	//get temp ink
	public virtual float GetTempInk(){
		return inkTemp;
	}
	
	//get ren
	public virtual float GetRen(){
		return renVolume;
	}
	
	//get yi
	public virtual int GetYi(){
		return yiVolume;
	}	
	//mai
	public virtual int GetZhi(){
		return zhiVolume;
	}
	
	//get result money
	public virtual int GetResultMoney(){
		return resultMoney;
	}	
	#region wall
	//wall
	public virtual void WallMaintenaince(){
		//remove invisible walls
		for (int i=wallList.Count-1;i>=0;i--)
		{
			// Walls are removed back to front so that RemoveAt does not shift entries that are
			// still to be checked.
			Transform tempnt=(Transform)wallList[i];
			if (tempnt.position.y<gamecamera.transform.position.y-WALL_HEIGHT*1.1f)
			{
				UnityEngine.Object.Destroy(tempnt.gameObject);
				wallList.RemoveAt(i);
			}
		}
		//create wall
		while (gamecamera.transform.position.y>=(nextWall-WALL_HEIGHT))
		{
			// Segments are added until one is ready 39.5 units ahead. At the start, with the
			// camera at 0, segments are made at y 0 and 39.5, and nextWall ends at 79.
			Transform tempwall=(Transform)GameObject.Instantiate(wall.transform,new Vector3(0,nextWall,2f),Quaternion.identity);
			MeshRenderer mr=(MeshRenderer)tempwall.gameObject.GetComponentInChildren(typeof(MeshRenderer));
		    mr.materials[0].mainTexture=wallTexture;
            wallList.Add(tempwall);
			nextWall+=WALL_HEIGHT;
		}
	}
	#endregion

	#region safe
	//safe
	public virtual void SafeMaintenaince(){
		//only one safe
		if (liVolume==false)
		{
			// The safe is created 22 units below the camera at z=-3, tipped -90 degrees on x and
			// 180 on z, and liVolume then blocks a second one.
			safe=(Transform)GameObject.Instantiate(safePreab.transform,new Vector3(0,gamecamera.transform.position.y-DESTORY_LINE_DISTANCE-3,-3),Quaternion.identity);
			safe.localEulerAngles=new Vector3(-90,safe.localEulerAngles.y,safe.localEulerAngles.z);
            safe.localEulerAngles=new Vector3(safe.localEulerAngles.x,safe.localEulerAngles.y,180);
			if (Common.adbHB>0)
			{
				safe.position=new Vector3(safe.position.x,safe.position.y+4,safe.position.z);
			}
			liVolume=true;
		}
	}
	#endregion
	
	#region lines
	//destory lines
	public virtual void DestroySpringBoard(GameObject sb){
		// Finds the board by its GameObject. A null or unknown argument matches nothing, which is
		// the case for the very first board. The loop breaks right after Remove because an
		// ArrayList enumerator fails once its list changes.
		foreach(Transform lb in springboardList)
		{
			if (sb==lb.gameObject)
			{
				//explosion
				Instantiate(barrierExplosion2.transform,lb.position,Quaternion.identity);
				UnityEngine.Object.Destroy(lb.gameObject);
				springboardList.Remove(lb);
				break;
			}
		}
	}
	#endregion
	
	#region platform
	//destory a barrier might be lines
	public virtual void DestroyPlatforms(GameObject barrier){
		// Only Barrier and Shitou tagged objects are destroyed with an explosion; any other match
		// is only dropped from tracking and left in the scene.
		foreach(Transform lb in barrierList)
		{
			if (barrier==lb.gameObject)
			{
				if (barrier.tag=="Barrier" || barrier.tag=="Shitou")
				{
					//explosion
					Instantiate(barrierExplosion.transform,lb.position,Quaternion.identity);
					UnityEngine.Object.Destroy(lb.gameObject);
				}
				barrierList.Remove(lb);
				break;
			}
		}
	}
	
	//destroy a yun
	public virtual void DestroyYun(GameObject yun){
		// Removes the yun from tracking and destroys it, stopping right after the change as above.
		foreach(Transform lb in yunList)
		{
			if (yun==lb.gameObject)
			{
				UnityEngine.Object.Destroy(lb.gameObject);
				yunList.Remove(lb);
				break;
			}
		}
	}
	
	// destory all
	public virtual void DestroyPlatforms(){
		// Unlike ClearPlatforms, this spawns an explosion for each barrier before destroying it.
		foreach(Transform lb in barrierList)
		{
			//explosion
			Instantiate(barrierExplosion.transform,lb.position,Quaternion.identity);
			UnityEngine.Object.Destroy(lb.gameObject);
		}
		barrierList.Clear();
	}
	#endregion
	
	#region item
	//destory an item
	public virtual void DestroyItem(GameObject item){
		// The explosion texture depends on the item type: the three coin-like types use index 1,
		// GOUYU uses index 0 and every other type uses index 6.
		foreach(Transform lb in itemList)
		{
			if (item==lb.gameObject)
			{
				//explosion
				Transform exp=(Transform)Instantiate(itemExplosion.transform,lb.position,Quaternion.identity);
				
				ItemType tIndex=((Item)item.GetComponent(typeof(Item))).GetItemType();
				ParticleRenderer mr=(ParticleRenderer)exp.gameObject.GetComponentInChildren(typeof(ParticleRenderer));
				if (tIndex==ItemType.ITEM_YINYUANBAO || tIndex==ItemType.ITEM_TONGQIAN || tIndex==ItemType.ITEM_JINYUANBAO)
				    mr.materials[0].mainTexture=iItemExplosionTextures[1];
				else if (tIndex==ItemType.ITEM_GOUYU)
				    mr.materials[0].mainTexture=iItemExplosionTextures[0];
				else
				    mr.materials[0].mainTexture=iItemExplosionTextures[6];//yuwang
				UnityEngine.Object.Destroy(lb.gameObject);
				itemList.Remove(lb);
				break;
			}
		}

	}
	#endregion
	
	#region safe
	//destory the safe
	public virtual void DestroySafe(){
		// Clearing liVolume lets the next SafeMaintenaince call create a new safe.
		if (safe!=null)
			UnityEngine.Object.Destroy(safe.gameObject);
		liVolume=false;
	}
	#endregion
	
	//clear sb
	public virtual void ClearSpringBoard(){
		// Removing every board also refills the ink to Common.MAX_LENGTH.
		foreach(Transform lb in springboardList)
		{
			UnityEngine.Object.Destroy(lb.gameObject);
		}
		springboardList.Clear();
		inkVolume=Common.MAX_LENGTH;
	}
	
	//clear lines
	public virtual void ClearPlatforms(){
		foreach(Transform lb in barrierList)
		{
			UnityEngine.Object.Destroy(lb.gameObject);
		}
		barrierList.Clear();
	}

	//clear wall
	public virtual void ClearWall(){
		foreach(Transform lb in wallList)
		{
			UnityEngine.Object.Destroy(lb.gameObject);
		}
		wallList.Clear();
	}
	
	//clear Item
	public virtual void ClearItem(){
		foreach(Transform lb in itemList)
		{
			UnityEngine.Object.Destroy(lb.gameObject);
		}
		itemList.Clear();
	}


	//speed up
	public virtual void Speedup(){
		// Switches to board set 1 and its prefab for Common.MAX_SPEEDUP_TIME seconds; the RUN
		// branch reverts them when the timer ends.
		speedupTime=Common.MAX_SPEEDUP_TIME;
		springBoard2D=springBoard2D1;	
		springBoard=springBoards[1];
		iFish.SetSpeedUP(true);
	}	
	
	//get dead y other
	public virtual float GetDeadY(){
		// Uses the same line as the death check in the RUN branch.
		return gamecamera.transform.position.y-DEAD_LINE_DISTANCE;
	}
	
	//get fish's height
	public virtual float GetFishMoveH(){
		return fishMoveH;
	}
	
	#region danger
	//show danger area
	public virtual void Danger(){
		// Picks one of two dangers with even odds: the nianyu warning, or a feng warning whose
		// side is picked with even odds too. Integer Random.Range(0,100) gives 0 to 99.
		float tempW=UnityEngine.Random.Range(0,100);
		if (tempW<50)
		{
			iDangerTime1=3f;
			iDangerType1=0;
			gantanhao1.SetActiveRecursively(true);
			gantanhao1.transform.position=new Vector3(0,gantanhao1.transform.position.y,gantanhao1.transform.position.z);
			gantanhao1.transform.position=new Vector3(gantanhao1.transform.position.x,gamecamera.transform.position.y-5,gantanhao1.transform.position.z);
		}
		else
		{
			gantanhao2.SetActiveRecursively(true);
			iDangerTime2=3f;
			tempW=UnityEngine.Random.Range(0,100);
			if (tempW<50)
			{
				iDangerType2=1;
				gantanhao2.transform.position=new Vector3(8,gantanhao2.transform.position.y,gantanhao2.transform.position.z);
				gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
			}
			else
			{
				iDangerType2=2;
				gantanhao2.transform.position=new Vector3(-8,gantanhao2.transform.position.y,gantanhao2.transform.position.z);
				gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
			}
		}
	}
	
	//show feng
	public virtual void Feng()
	{
		// Pushes the fish once at once and then for 3 more seconds through fengTime. Type 1 pushes
		// toward negative x and type 2 toward positive x.
		if (iDangerType2==1)
		{
			fengLeft.SetActiveRecursively(true);
			fish.rigidbody.AddForce(new Vector3(-10,0,0),ForceMode.Force);
			fengDir=false;
		}
		else if (iDangerType2==2)
		{
			fengRight.SetActiveRecursively(true);
			fish.rigidbody.AddForce(new Vector3(10,0,0),ForceMode.Force);
			fengDir=true;
		}
		fengTime=3f;
		PlayerAudio(AUDIOS.FENG);
	}	
	#endregion

	//to game over
	public virtual void ToGameOver(){
		// Hides the fish and removes control right away. The RUN branch ends the game after a
		// one-second delay.
		gameOverTime=1f;
		isControl=false;
		fish.gameObject.SetActiveRecursively(false);
	}
	//game over
	public virtual void GameOver(){
		// The state changes before SetOrgV, so the Resume call at the end of SetOrgV does nothing
		// here.
		iState=GameState.STATE_OVER;
		SetOrgV();
	}
	
	//set the original game value
	public virtual void SetOrgV(){
		// Stores a new best height for the level and flags it, clears timers and board sets,
		// resets spawn heights, hides the hazards and gives control back. The scene objects
		// themselves are left in place.
		readyTime=0;
		// A record is set only by beating the stored height, and the flag for that level is raised
		// as well.
		if (GetHeight()>Common.iGameLevelHights[Common.iCurGameLevel])
		{
			Common.iGameLevelHights[Common.iCurGameLevel]=GetHeight();
			//if height is the real recoder
			newRecoder=true;
			GameCenterEventListener.iHaveNewHights[Common.iCurGameLevel]=true;
		}
		resultMoney=0;
		springBoard2D=springBoard2D0;
		springBoard=springBoards[0];
		speedupNum=0;
		speedupTime=0;
		iDangerTime1=0;
		iDangerTime2=0;
		// These ranges match Awake, so spawning after a reset starts the same way as in a new
		// session.
		nextOtherItem=UnityEngine.Random.Range(20f,25f);
		nextLongItem=UnityEngine.Random.Range(200f,201f);
		nextGouyuItem=UnityEngine.Random.Range(10f,14f);
		nextYuwangItem=UnityEngine.Random.Range(150f,151f);
		nextQipao=UnityEngine.Random.Range(80f,200f);
		nextYun=UnityEngine.Random.Range(50f,60f);
		if (iCurMapIndex>1)
		{
			nextShitou+=UnityEngine.Random.Range(100f,150f);
		}
		else if (iCurMapIndex>0)
		{
			nextShitou+=UnityEngine.Random.Range(700f,701f);
		}
		//items and barriers depens on level
		nextItem=Common.GAME_LEVEL_ITEM_HIGHTS[Common.iCurGameLevel]*10;
		nextBarrier=Common.GAME_LEVEL_BARRIER_HIGHTS[Common.iCurGameLevel]*10;
		// Hides the hazards that may be running, whatever their timers were.
		iNianyu.gameObject.SetActiveRecursively(false);
		gantanhao1.SetActiveRecursively(false);
		gantanhao2.SetActiveRecursively(false);
		isControl=true;
		fengLeft.SetActiveRecursively(false);
		fengRight.SetActiveRecursively(false);
		// Resume acts only in the MENU state, so calling it here leaves every other state alone.
		Resume();
	}
	
	//get control
	public virtual bool Control(){
		return isControl;
	}
	
	//need shock
	public virtual void ToShock(float off){
		// Starts a three-frame shake of the given size, advanced by updateShock.
		iShock=true;
		iShockOff=off;
	}
	
	//update shock
	public virtual void updateShock(){
		if (iShock)
		{
			// The steps rely on exact float equality with the stored offset. With an offset of 0.5
			// the camera shifts +0.5, then -0.5, then 0, and the shake stops.
			if (cameraYoff==0)
				cameraYoff=iShockOff;
			else if (cameraYoff==iShockOff)
				cameraYoff=-iShockOff;
			else if (cameraYoff==-iShockOff)
			{
				cameraYoff=0;
				iShock=false;
			}
		}
	}
	
	//get audio
	public virtual void PlayerAudio(AUDIOS type){
		// Effects play only when they are turned on in the settings. A clip already playing is
		// left alone rather than restarted.
		if (Common.iMusicEffectOpen)
		{
			if (iAudioSource[(int)type].isPlaying==false)
			{
				iAudioSource[(int)type].Stop();
				iAudioSource[(int)type].loop=false;
				iAudioSource[(int)type].clip=iAudio[(int)type];
				iAudioSource[(int)type].Play();
			}
		}
	}
	
	//IsPlaying
	public virtual bool IsPlaying(AUDIOS type){
		// Checks the source even when effects are off, in which case it is not playing.
		return iAudioSource[(int)type].isPlaying;
	}
	
	//stop music
	public virtual void StopAudio(AUDIOS type){
		if (Common.iMusicEffectOpen)
			iAudioSource[(int)type].Stop();
	}
	
	//get fish
	public virtual Fish GetFish(){
		return iFish;
	}
	
	//GameGUI
	public virtual GameGUI GetGameGUI(){
		return iGameGUI;
	}
	
	//music
	public virtual void SetAudio(){
		// Restarts or stops the music after the music setting changes.
		if(Common.iMusicOpen)
		{
			audio.loop=true;
			audio.Stop();			
			audio.clip=musicBackground;
			audio.Play();
		}
		else
			audio.Stop();
	}
	
	//update level map
	public virtual void toMap(int index){
		iCurMapIndex=index;
	}
	
	//update level use for end game
	public virtual void updateLevelMap()
	{
		// Shows the huaban once the camera passes the completion height. Then, based on the saved
		// level state, the completion height opens the next level and the perfect height awards
		// the perfect bonus.
		if (!iHuaban.active)
			if (gamecamera.transform.position.y>=Common.GAME_COMPLETE_HIGHTS[Common.iCurGameLevel]*10)
				iHuaban.SetActiveRecursively(true);
				
		if (Common.iGameLevelStates[Common.iCurGameLevel]==GAME_LEVEL_STATE.OPEN)
		{
			if (gamecamera.transform.position.y>=Common.GAME_COMPLETE_HIGHTS[Common.iCurGameLevel]*10)
			{
				openNextLevel();
			}
		}
		else if (Common.iGameLevelStates[Common.iCurGameLevel]==GAME_LEVEL_STATE.COMPLETE)
		{
			if (gamecamera.transform.position.y>=Common.GAME_PERFECT_HIGHTS[Common.iCurGameLevel]*10)
			{
				perfectLevel();
			}
		}
	}
	
#region event
	/// <summary>
	/// Quitting while running pauses the game; other states are left alone.
	/// </summary>
	public virtual void OnApplicationQuit(){
		switch(iState)
		{
        	case GameState.STATE_RUN:
        		Pause();
			break;
		}
	}
	
	//quit temporary
	public virtual void OnApplicationPause(){
		// Pauses only while running; Pause itself also checks for RUN.
		switch(iState)
		{
        	case GameState.STATE_RUN:
        		Pause();
			break;
		}
	}
	
	/// <summary>
	/// Pauses only while running, the same as quitting and app pause.
	/// </summary>
	public virtual void OnApplicationFocus(){
		switch(iState)
		{
        	case GameState.STATE_RUN:
        		Pause();
			break;
		}
	}
		
#endregion
	public virtual GameObject GetGamecamera(){
		return gamecamera;
	}
	
	// add a crocodile
	public virtual void AddDayan(){
		// Counts RUN time and every 15 seconds rolls for a spawn. Half the rolls pass, and
		// Range(0,2) then gives 0 or 1, so at most one is created, at the camera position. The
		// direction is rolled once per batch.
		iDayanTime+=Time.deltaTime;
		if (iDayanTime>15f)
		{
			iDayanTime=0;
			int rand=UnityEngine.Random.Range(0,100);
			int tnum=UnityEngine.Random.Range(0,2);
			if (rand<50)
			{
				int dayan=UnityEngine.Random.Range(0,2);//0 left;1 right
				for (int i=0;i<tnum;i++)
				{
					GameObject obj=(GameObject)GameObject.Instantiate(dayanPreab,gamecamera.transform.position,Quaternion.identity);
					Dayan tdayan=(Dayan)obj.GetComponent("Dayan");
					if (dayan==0)
						tdayan.SetDir(false);
					else
						tdayan.SetDir(true);
				}
			}
		}
	}
	
	#region item
	//said if a line could be destoryed,if be lower than the destory line
  	public virtual void UpdateItem(){
		//remove items
		for (int i=itemList.Count-1;i>=0;i--)
		{
			// Items below the destroy line are removed back to front, for the same reason as the
			// walls.
			Transform tempnt=(Transform)itemList[i];
			if (tempnt.position.y<(gamecamera.transform.position.y-DESTORY_LINE_DISTANCE))
			{
				UnityEngine.Object.Destroy(tempnt.gameObject);
				itemList.RemoveAt(i);
			}
		}
		//create items 
		//check item position
		if (gamecamera.transform.position.y>=(nextItem-20))
		{
			// A row is rolled once the camera is within 20 units of it. The roll is compared with
			// running totals of the level's weights. For example, with weights 60 and 20, rolls 0
			// to 60 give GOUYU and 61 to 80 give TONGQIAN.
			ItemType tempItemType=ItemType.ITEM_LONG;
			int rand=UnityEngine.Random.Range(0,100);
			// The level table entry may come from UnityScript as another array type, so it is
			// converted to float[] first.
			object temp=Common.iGameLevelItemPre[Common.iCurGameLevel];
		    if (!(temp is float[]))  
		    	temp=RuntimeServices.Coerce(temp,typeof(float[]));
		    float[] ipre=(float[])temp;//[60,20,20,20,4,10];
			if (rand<=ipre[0]) 
				tempItemType=ItemType.ITEM_GOUYU;
			else if (rand<=(ipre[0]+ipre[1]))
				tempItemType=ItemType.ITEM_TONGQIAN;
			else if (rand<=(ipre[0]+ipre[1]+ipre[2]))
				tempItemType=ItemType.ITEM_YINYUANBAO;
			else if (rand<=(ipre[0]+ipre[1]+ipre[2]+ipre[3]))
				tempItemType=ItemType.ITEM_JINYUANBAO;
			else if (rand<=(ipre[0]+ipre[1]+ipre[2]+ipre[3]+ipre[4]))
				tempItemType=ItemType.ITEM_YUWANG;
			else if (rand<=(ipre[0]+ipre[1]+ipre[2]+ipre[3]+ipre[4]+ipre[5]))
				tempItemType=ItemType.ITEM_LONG;
						
			// If the roll is above the sum of all weights, nothing spawns, but nextItem still
			// moves up one row.
			if (rand<=(ipre[0]+ipre[1]+ipre[2]+ipre[3]+ipre[4]+ipre[5]))
			{
				float tempX=UnityEngine.Random.Range(-10f,10f);
				Vector3 tempPos=new Vector3(tempX,nextItem,0);
				Transform tempnt=(Transform)GameObject.Instantiate(itemPreabs[(int)tempItemType].transform,tempPos,Quaternion.identity);
			  	Item tempitem=(Item)tempnt.gameObject.GetComponent("Item");
			  	tempitem.SetItemType(tempItemType);
				itemList.Add(tempnt);
			}
			// Rows are spaced by the level item height times 10, the same unit rule as Awake.
			nextItem+=Common.GAME_LEVEL_ITEM_HIGHTS[Common.iCurGameLevel]*10;
		}
	}
	
	
#endregion
  	/// <summary>
  	/// Culls yun below the destroy line and, within 20 units of nextYun, spawns one 70 percent of
  	/// the time at z=-10, scaled 2 to 5 times on x and y. The next threshold moves 50 to 60 units
  	/// up either way. It runs in the help, ready, teaching and run states.
  	/// </summary>
  	public virtual void UpdateYun(){
  		//remove items
  		for (int i=yunList.Count-1;i>=0;i--)
  		{
  			Transform tempnt=(Transform)yunList[i];
  			if (tempnt.position.y<(gamecamera.transform.position.y-DESTORY_LINE_DISTANCE))
  			{
  				UnityEngine.Object.Destroy(tempnt.gameObject);
  				yunList.RemoveAt(i);
  			}
  		}
  		//create items 
  		//check item position
  		if (gamecamera.transform.position.y>=(nextYun-20))
  		{
			int rand=UnityEngine.Random.Range(0,100);
			if (rand<70) 
			{
				float tempX=UnityEngine.Random.Range(-10f,10f);
  				Vector3 tempPos=new Vector3(tempX,nextYun,-10);
				float t;
  				Transform tempnt=(Transform)GameObject.Instantiate(yunPreab.transform,tempPos,Quaternion.identity);
  				t=UnityEngine.Random.Range(2f,5f);
				tempnt.localScale=new Vector3(tempnt.localScale.x*t,tempnt.localScale.y*t,tempnt.localScale.z);
  				yunList.Add(tempnt);
			}
  			nextYun+=UnityEngine.Random.Range(50f,60f);
  		}
  	}

	//barriers
  	public virtual void UpdateBarrier(){
		//remove barriers
		for (int i=barrierList.Count-1;i>=0;i--)
		{
			// Barriers are culled back to front, one tracked child at a time for wall groups.
			Transform tempnt=(Transform)barrierList[i];
			if (tempnt.position.y<(gamecamera.transform.position.y-DESTORY_LINE_DISTANCE))
			{
				UnityEngine.Object.Destroy(tempnt.gameObject);
				barrierList.RemoveAt(i);
			}
		}
		//check barrier position was less than next barrier position 
		if (gamecamera.transform.position.y>=(nextBarrier-20))
		{
			// The roll picks walls, a nianyu warning, a scaled board, a feng warning or three
			// shitou, using running totals of the level's barrier weights. Rolls above the total
			// spawn nothing.
			int rb=UnityEngine.Random.Range(0,100);
			object temp=Common.iGameLevelBarrierPre[Common.iCurGameLevel];
    		if (!(temp is float[]))  
    			temp=RuntimeServices.Coerce(temp,typeof(float[]));
    		float[] ipre=(float[])temp;//{75,5,3,2,1};
			if (rb<=ipre[0]) //case 0:
			{
				//walls
				int wallIndex=UnityEngine.Random.Range(2,5);
				Vector3 pos1=new Vector3(0,nextBarrier,0);
				Transform node1=null;
				node1=(Transform)GameObject.Instantiate(barrier[wallIndex].transform,pos1,Quaternion.identity);
				for (int i=0;i<node1.GetChildCount();i++)
				{
					Transform node2=null;
					node2=node1.GetChild(i).transform;
					barrierList.Add(node2);
				}
			}
			else if (rb<=(ipre[0]+ipre[1])) // 1 is ni yu
			{
				// A new nianyu warning starts only when no warning is counting down and the nianyu
				// is inactive.
				if (iDangerTime1<=0 && iNianyu.gameObject.active==false)
				{
					gantanhao1.SetActiveRecursively(true);
					iDangerTime1=3f;
					iDangerType1=0;
					gantanhao1.transform.position=new Vector3(0,gantanhao1.transform.position.y,gantanhao1.transform.position.z);
					gantanhao1.transform.position=new Vector3(gantanhao1.transform.position.x,gamecamera.transform.position.y-5,gantanhao1.transform.position.z);
				}
			}
			else if (rb<=(ipre[0]+ipre[1]+ipre[2])) // 2 is speed
			{
				float tempX=UnityEngine.Random.Range(-10f,10f);
				Vector3 pos1=new Vector3(tempX,nextBarrier,0);
				Transform node1=null;
				float t;
				node1=(Transform)GameObject.Instantiate(barrier[0].transform,pos1,Quaternion.identity);
				t=UnityEngine.Random.Range(1f,2f);
				node1.localScale=new Vector3(node1.localScale.x*t,node1.localScale.y*t,node1.localScale.z);
				// Half of these boards are turned 180 degrees on z, after a random uniform scale
				// of 1 to 2.
				if (UnityEngine.Random.Range(0,2)!=0)
				{
					node1.localEulerAngles=new Vector3(node1.localEulerAngles.x,node1.localEulerAngles.y,node1.localEulerAngles.z+180);
				}
				barrierList.Add(node1);
			}
			else if (rb<=(ipre[0]+ipre[1]+ipre[2]+ipre[3])) // 3 is daanger
			{
				// A feng warning starts only when no warning is pending and no feng push is
				// active.
				if (iDangerTime2<=0 && !(fengTime>0))
				{
					gantanhao2.SetActiveRecursively(true);
					iDangerTime2=3f;
					rb=UnityEngine.Random.Range(0,100);
					if (rb<50)
					{
						iDangerType2=1;
						gantanhao2.transform.position=new Vector3(8,gantanhao2.transform.position.y,gantanhao2.transform.position.z);
						gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
					}
					else
					{
						iDangerType2=2;
						gantanhao2.transform.position=new Vector3(-8,gantanhao2.transform.position.y,gantanhao2.transform.position.z);
						gantanhao2.transform.position=new Vector3(gantanhao2.transform.position.x,gamecamera.transform.position.y+20,gantanhao2.transform.position.z);
					}
				}
			}
			else if (rb<=(ipre[0]+ipre[1]+ipre[2]+ipre[3]+ipre[4])) // 4 is shitou
			{
				// Three shitou are placed above the row at gaps of 30 to 60 units that add up, so
				// the highest can be up to 180 units above nextBarrier.
				float ts=0;
				for (int i=0;i<3;i++)
				{
				    ts+=UnityEngine.Random.Range(30f,60f);
				    float tempX=UnityEngine.Random.Range(-10f,10f);
				    Vector3 pos1=new Vector3(tempX,nextBarrier+ts,0);
			  		Transform node1=(Transform)GameObject.Instantiate(barrier[1].transform,pos1,Quaternion.Euler(new Vector3(0,0,180))); 
				  	barrierList.Add(node1);
				}			
			}
			
			// Row spacing shrinks as the camera climbs. It is halved once for each full 2000 units
			// up to 6000, and divided by 10 beyond 8000. For example, a base of 300 at camera y
			// 4500 gives 75, and at 9000 gives 30.
			float nexthigh=Common.GAME_LEVEL_BARRIER_HIGHTS[Common.iCurGameLevel]*10;
			//depends on number of barriers
			int jp=(int)(gamecamera.transform.position.y);
			int num=jp/2000;
			if (num>3)
				nexthigh/=10;
			else
			for (int i=0;i<num;i++)
				nexthigh/=2;
            nextBarrier+=nexthigh;
		}
	}

#region game level
	// open next level
	public virtual void openNextLevel(){
		// Marks the level complete. If a next level exists, it opens that level, shows the tip,
		// freezes time, enters OPEN_LEVEL, flags a rating prompt after certain level indices, and
		// saves Common.
		if (Common.iGameLevelStates[Common.iCurGameLevel]==GAME_LEVEL_STATE.OPEN)
		{
				Common.iGameLevelStates[Common.iCurGameLevel]=GAME_LEVEL_STATE.COMPLETE;
				if ((Common.iCurGameLevel+1)<Common.GAME_LEVEL_NUM)
				{
					Common.iGameLevelStates[Common.iCurGameLevel+1]=GAME_LEVEL_STATE.OPEN;
					iGameGUI.toTips(0);
					// Time stays frozen in OPEN_LEVEL until something outside Update, such as
					// continueGame, sets timeScale back.
					Time.timeScale=0;
					iGameStateBak=GetState();
					iGameGUI.LoadGameLevelSussce();
					SetState(GameState.STATE_OPEN_LEVEL);
					if (Common.iCurGameLevel==2 || Common.iCurGameLevel==7 || Common.iCurGameLevel==9)
						Common.isNeedPingjia=true;
					Common.SaveCommon();
				}
			
		}
	}
	
	//open perfect level
	public virtual void perfectLevel(){
		// The state moves from COMPLETE to PERFECT, so the bonus is paid at most once per level.
		// It is added to both the total and this level's money.
		if (Common.iGameLevelStates[Common.iCurGameLevel]==GAME_LEVEL_STATE.COMPLETE)
		{
			Common.iGameLevelStates[Common.iCurGameLevel]=GAME_LEVEL_STATE.PERFECT;
			iGameGUI.toTips(1);
			Common.MONEY+=Common.GAME_LEVEL_PERFECT_MONEYS[Common.iCurGameLevel];
			iCurLevelMoney+=Common.GAME_LEVEL_PERFECT_MONEYS[Common.iCurGameLevel];
		}
	}
#endregion

#region blackFish
	/// <summary>
	/// The local variable named fish hides the fish field inside this method. The prefab's Fish
	/// component must really be a BlackFish for the cast to succeed. It starts inactive and is not
	/// present.
	/// </summary>
	public virtual void InitBlackFish(){
		Transform fish=(Transform)GameObject.Instantiate(blackFishPreab.transform,new Vector3(0,gamecamera.transform.position.y-10,0),Quaternion.identity);
		fish.localEulerAngles=new Vector3(fish.localEulerAngles.x,0,fish.localEulerAngles.z);
		fish.rigidbody.velocity=new Vector3(fish.rigidbody.velocity.x,0.2f,fish.rigidbody.velocity.z);
		Fish fishtrans=(Fish)fish.gameObject.GetComponent("Fish");
		fishtrans.SetGameControl(this);
		iBlackFish=(BlackFish)fishtrans;
		fish.gameObject.SetActiveRecursively(false);
		isHaveBlackFish=false;
	}
	
	// update
	public virtual void UpdateBlackFish(){
		// Nothing happens below camera y 100. When no black fish is present, a 15 second cooldown
		// brings it up at the dead line. When one is present and within 3 units of that line, it
		// is told to jump.
		if (gamecamera.transform.position.y>100)
		{
			if (!isHaveBlackFish)
			{
				iBlackTime-=Time.deltaTime;
				if (iBlackTime<=0)
				{
					iBlackTime=15f;
					float deadY=gamecamera.transform.position.y-DEAD_LINE_DISTANCE;
					iBlackFish.gameObject.transform.position=new Vector3(iBlackFish.gameObject.transform.position.x,deadY,iBlackFish.gameObject.transform.position.z);
					isHaveBlackFish=true;
					iBlackFish.Appear();
				}
			}
			else if (iBlackFish.gameObject.transform.position.y<(gamecamera.transform.position.y-DEAD_LINE_DISTANCE+3f))
			{
				iBlackFish.JumpB();
			}
		}
	}
	
	/// <summary>
	/// Lets the black fish report whether it is present; setting false restarts the cooldown in
	/// UpdateBlackFish.
	/// </summary>
	public virtual void SetHaveBlackFish(bool b){
		isHaveBlackFish=b;
	}
	
	/// <summary>
	/// Swaps in the chosen texture only when the renderer, its first material and texture, and the
	/// chosen array entry all exist and the index is within range; otherwise the prefab's own
	/// texture stays.
	/// </summary>
	public virtual void AddItemExplosion(Vector3 pos,int tIndex){
		Transform exp=(Transform)Instantiate(itemExplosion.transform,pos,Quaternion.identity);
		MeshRenderer mr=(MeshRenderer)exp.gameObject.GetComponentInChildren(typeof(MeshRenderer));
		if (mr && mr.materials[0] && mr.materials[0].mainTexture && tIndex<iItemExplosionTextures.Length && iItemExplosionTextures[tIndex])
		    mr.materials[0].mainTexture=iItemExplosionTextures[tIndex];
	}
#endregion

#region other
	//money
	public virtual void AddMoney(int num){
		// Money for this level only; Common.MONEY is not changed here.
		iCurLevelMoney+=num;
	}
	
	//get money
	public virtual int GetCurLevelMoney(){
		return iCurLevelMoney;
	}
#endregion
}
