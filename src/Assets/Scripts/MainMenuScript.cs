/*
 * Drives the game's main menu as a state machine held in the static iState, with Update handling
 * per-state motion and the back key and OnGUI drawing and hit-testing the screen for the same
 * state through Unity's immediate-mode GUI. From the main screen the player branches to fish
 * selection, level selection, shop, settings and help; the help and shop panels slide in and out
 * by moving scene objects at the signed speed in iYSpeed, and their buttons are shown only once
 * that speed is zero. Upgrades, purchases, audio toggles and chosen fish and level are written
 * into the shared Common state, and changes to it are persisted through Common.SaveCommon.
 * Background music plays on the object's own AudioSource while button clicks use a second one
 * added in Awake, so a click never cuts off the music.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {

	//主UI界面背景皮肤
	public GUISkin menuSkin;
    public GUISkin menuSkin1;
    public GUISkin menuSkin2;
    public GUISkin menuSkin3;
    public GUISkin menuSkin4;
    public GUISkin menuSkin5;
    public GUISkin menuSkin6;
	//主菜单背景音乐
	public AudioClip musicBackground;
	public Texture2D[] GUIContent;
	public Texture2D[] GUILanguage;
	public Texture2D[] guiNumber;
	public Texture2D[] guiGameIcons;
	public GUISkin noBGSkin;
	public Texture2D[] helpContent;
	/// <summary>
	/// Page of helpContent currently shown; reset to 0 on entering help and kept within
	/// 0..helpContent.Length-1 by the page buttons.
	/// </summary>
	public int helpIndex = 0;
	//背景物
	public GameObject background;
	public GameObject help;
	public GameObject top;
	public GameObject shop;
	public GameObject fishPreab;//鱼的样式
	//背景界面
	public Texture2D pop_bg;
	public Texture2D setbg;
	//按键音效
	public AudioClip iButtonAudio;
	//是否选择标记
	public Texture2D selectM;

	public Texture2D[] fishs;//鱼的图片
	public Texture2D buy;//购买按钮按钮
	public Texture2D buynull;//购买按钮按钮
	public Texture2D bebuy;//购买按钮按钮
	public Texture2D use;

	public Texture2D[] loadingGUI;
	public Texture2D[] gameLevelNames;//关卡名称
	public Texture2D[] gameLevelState;//关卡状态
	public Texture2D[] gameLevelBNames;
	public Texture2D selectBg;
	public Texture2D levelPage;
	public Texture2D levelFont;
	public Texture2D[] modelFont;
    public Texture2D rank;
	//pingJia
    private Texture2D pingjia;
    public Texture2D yes;
    public Texture2D late;

	//音效
	private AudioSource iAudio;

	#region 变量
	//当前主菜单状态
	public static MenuState iState;
	//y轴移动速度
	private int iYSpeed = 0;
	/// <summary>
	/// Holds the Transform of every spawned background fish so Update can find and destroy ones
	/// that fall below the screen.
	/// </summary>
	private ArrayList iFishList;//鱼列表
	/// <summary>
	/// Seconds left until the next fish spawns on the main screen; counts down in Update.
	/// </summary>
	private float iFishTime;//创建鱼的时间
	//商店提示
	private bool isShopTips = false;
	public Texture2D[] shopTips;//商店提示
	private Texture2D iShopTips;
	//当前选择的关卡
	private int iSelectLevelIndex = 0;
	public Texture2D[] iloadings;
	public Texture2D iloadingbg;
	
	//读取
	private float iloadingTime;
	private int iloadingIndex = 0;

	#endregion

	/// <summary>
	/// Static, so it survives scene reloads; Start clears it after the first pass so the startup
	/// block runs once until it is set true again.
	/// </summary>
	public static bool iIsFirst;//是否首次进入

	/// <summary>
	/// Chooses the opening state before the first frame: a true Common.isBackMainMenu opens level
	/// select directly and is cleared so the next menu load starts on the main screen.
	/// </summary>
	public void Awake() {

		if (Common.isBackMainMenu) {
			iState=MenuState.STATE_LEVEL_SELECTED;
			Common.isBackMainMenu=false;
		} else iState = MenuState.STATE_MAIN;

		iYSpeed = 0;
		iFishList = new ArrayList();
		// First spawn comes sooner (1 to 3 s) than later ones (1 to 8 s).
		iFishTime = Random.Range (1.0f, 3.0f);

		if(Common.iMusicOpen) {
			this.audio.loop = true;
			this.audio.Stop();
			this.audio.clip = musicBackground;
			this.audio.Play();
		}
		// Loads the shared saved settings; SetAudio in Start then applies the music flag as read
		// here.
		Common.ReadCommon ();
		//音效
		iAudio = gameObject.AddComponent<AudioSource>();
		// Replaces each inspector slot with a loaded texture, so the array length set in the
		// inspector decides the page count; a length of 3 loads language_help1 through
		// language_help3.
		for (int i=0;i<helpContent.Length;i++) helpContent[i]=(Texture2D)Resources.Load("language_help"+(i+1));
		// Resets the time scale in case a previous scene left it changed, since the fish motion
		// depends on it.
		Time.timeScale = 1;
        pingjia = (Texture2D)Resources.Load("pingjia");
    }
	
	public void Start () {
		// Keeps the screen on while the menu is open.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		GameCenterBinding.authenticateLocalPlayer ();

		SetAudio ();
		
		// Runs only when both flags are true, and clears iIsFirst first so a later load of this
		// scene skips the block.
		if(Common.ADJOY && iIsFirst) {
			iIsFirst=false;
			AdunionUnityIns.Instance.InitAdunionInsCs();
			AdunionUnityIns.Instance.ShowFullScreenAdCs("gamestart");
			AdunionUnityIns.Instance.ShowBannerAdCs(7);
		}
	}

	/// <summary>
	/// Reads the state once into a local so one branch runs per frame even if a handler changes
	/// iState.
	/// </summary>
	public void Update () {
		MenuState iLocalState = iState;
		if (iLocalState == MenuState.STATE_MAIN) {

			// Spawn timer: when it runs out, one fish is launched from below the screen with a
			// random upward force, spin and yaw, and the timer is reset.
			iFishTime -= Time.deltaTime;
			if(iFishTime<=0) {
				// Starts at y = -12, just above the -13 cleanup line, so the upward force carries
				// it into view before gravity brings it back down.
				Transform iFish=(Transform) Instantiate(fishPreab.transform,new Vector3(Random.Range(-4.0f,4.0f),-12.0f,-3.0f),Quaternion.identity);
				iFish.rigidbody.AddForce(new Vector3(Random.Range(-100,100),Random.Range(800,1200),0), ForceMode.Force);
				// Random.Range with int arguments excludes the upper bound, giving a yaw from -180
				// to 179.
				int iFishRoation = Random.Range(-180,180);
				Vector3 iAngles = iFish.localEulerAngles;
				iAngles.y = iFishRoation;
				iFish.localEulerAngles = iAngles;
				Fish iFishState=(Fish)iFish.gameObject.GetComponent("Fish");
				iFishState.SetRoation(Random.Range(-360.0f,360.0f));
				//添加到列表中
				iFishList.Add(iFish);
				//设定下一个鱼出现的时间
				iFishTime = Random.Range (1.0f, 8.0f);

				// Shrinks the fish to two thirds on each axis in turn; a prefab at scale 1 ends at
				// about 0.667 on x, y and z.
				float iNewScale=iFish.localScale.x*2/3;
				Vector3 iScale=iFish.localScale;
				iScale.x=iNewScale;
				iFish.localScale = iScale;
				iNewScale=iFish.localScale.y*2/3;
				iScale=iFish.localScale;
				iScale.y=iNewScale;
				iFish.localScale = iScale;
				iNewScale=iFish.localScale.z*2/3;
				iScale=iFish.localScale;
				iScale.z=iNewScale;
				iFish.localScale = iScale;
			}
			//物体移动
			foreach(var item in iFishList) {
				var iFish=(Transform)item;
				//如果鱼超出屏幕,消除效果
				if(iFish.position.y<-13) {
					iFishList.Remove(iFish);
					Fish iFishState=(Fish)iFish.GetComponent("Fish");
					// The fish's effect is cleared through its Fish component before the object is
					// destroyed.
					iFishState.delSpeedupEffect();
					Destroy(iFish.gameObject);
					break;
				}
			}
			//处理返回
            if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
		}
		//如果处于帮助界面
		else if (iLocalState == MenuState.STATE_HELP) {
			// Positive iYSpeed slides the panel up and returns to the main screen once it passes y
			// = 25; negative slides it down and stops it 0.3 above the background so the buttons
			// appear.
			if(iYSpeed>0) {
				help.transform.position=new Vector3(help.transform.position.x,help.transform.position.y+Time.deltaTime*iYSpeed,help.transform.position.z);
				if(help.transform.position.y>=25)  iState = MenuState.STATE_MAIN;
			} else if(iYSpeed<0) {
				help.transform.position=new Vector3(help.transform.position.x,help.transform.position.y+Time.deltaTime*iYSpeed,help.transform.position.z);
				if(help.transform.position.y<=background.transform.position.y+0.3f) {
					help.transform.position=new Vector3(help.transform.position.x,background.transform.position.y+0.3f,help.transform.position.z);
					iYSpeed=0;
				}
			}
			// Back only starts the slide-out once the panel has settled, so it cannot reverse a
			// slide that is still running.
			if(Application.platform == RuntimePlatform.Android) if(Input.GetKeyDown(KeyCode.Escape)) if(iYSpeed==0) iYSpeed=20;
		//如果处于商店界面
		} else if (iLocalState == MenuState.STATE_SHOP) {
			// Same slide scheme as help, but the panel comes to rest 0.1 above the background.
			if(iYSpeed>0) {
				shop.transform.position=new Vector3(shop.transform.position.x,shop.transform.position.y+Time.deltaTime*iYSpeed,shop.transform.position.z);
				if(shop.transform.position.y>=25)  iState = MenuState.STATE_MAIN;
			} else if(iYSpeed<0) {
				shop.transform.position=new Vector3(shop.transform.position.x,shop.transform.position.y+Time.deltaTime*iYSpeed,shop.transform.position.z);
				if(shop.transform.position.y<=background.transform.position.y+0.1f) {
					shop.transform.position=new Vector3(shop.transform.position.x,background.transform.position.y+0.1f,shop.transform.position.z);
					iYSpeed=0;
				}
			}
			// With the purchase overlay open, back dismisses the overlay and does not start the
			// slide-out.
			if(Application.platform == RuntimePlatform.Android) if(Input.GetKeyDown(KeyCode.Escape)) {
				if(!isShopTips) {
					if(iYSpeed==0) iYSpeed=20;
				} else isShopTips=false;
			}
		//如果处于更多游戏
		} else if (iLocalState == MenuState.STATE_MOREGAME) {
			// Reuses the help object, but exits at y = 10 and stops level with the background
			// without snapping to it.
			if(iYSpeed>0) {
				help.transform.position=new Vector3(help.transform.position.x,help.transform.position.y+Time.deltaTime*iYSpeed,help.transform.position.z);
				if(help.transform.position.y>=10)  iState = MenuState.STATE_MAIN;
			} else if(iYSpeed<0) {
				help.transform.position=new Vector3(help.transform.position.x,help.transform.position.y+Time.deltaTime*iYSpeed,help.transform.position.z);
				if(help.transform.position.y<=background.transform.position.y) iYSpeed=0;
			}
			if(Application.platform == RuntimePlatform.Android)
				if(Input.GetKeyDown(KeyCode.Escape))
					if(iYSpeed==0) iYSpeed=20;
		}
		//如果处于设置界面
		else if (iLocalState == MenuState.STATE_SET) {
			if(Application.platform == RuntimePlatform.Android) if(Input.GetKeyDown(KeyCode.Escape)) {
				iState = MenuState.STATE_MAIN;
				bottonAudio();
			}
		//如果处于退出界面
		} else if (iLocalState == MenuState.STATE_EXIT) {
			if(Application.platform == RuntimePlatform.Android)
				if(Input.GetKeyDown(KeyCode.Escape)) iState = MenuState.STATE_MAIN;
		//如果处于模式选择界面
		} else if (iLocalState == MenuState.STATE_MODEL_SELECTED) {
			if(Application.platform == RuntimePlatform.Android)
				if(Input.GetKeyDown(KeyCode.Escape)) iState = MenuState.STATE_MAIN;
		//如果处于已选关卡分数统计界面
		} else if (iLocalState == MenuState.STATE_LEVEL_SELECTED) {
            // Switches once to the rating prompt when both flags are set, clearing isNeedPingjia
            // so it is not shown again until that flag is set once more.
            if (Common.OpenPingJia && Common.isNeedPingjia)
            {
                iState = MenuState.STATE_PINGJIA;
                Common.isNeedPingjia = false;
            }
            else
            {
                if (Application.platform == RuntimePlatform.Android)
                    if (Input.GetKeyDown(KeyCode.Escape)) iState = MenuState.STATE_MAIN;
            }
        //如果处于已选关卡
		} else if (iLocalState == MenuState.STATE_LEVEL) {
			if(Application.platform == RuntimePlatform.Android)
				if(Input.GetKeyDown(KeyCode.Escape)) iState = MenuState.STATE_LEVEL_SELECTED;
        //如果处于鱼列表
        } else if (iLocalState == MenuState.STATE_SELECT_FISH) {
            if (Application.platform == RuntimePlatform.Android)
                if (Input.GetKeyDown(KeyCode.Escape)) iState = MenuState.STATE_MAIN;
        }

    }

	/// <summary>
	/// Immediate-mode drawing: Unity can call this several times per frame, and each call both
	/// draws the current state and reports clicks through GUI.Button's return value.
	/// </summary>
	public void OnGUI () {
		int adbH = Common.adbH;
		// Local copy keeps a state change made by a button in this pass from drawing a second
		// screen in the same pass; the new screen appears on the next call.
		MenuState iLocalState = iState;
        if (iLocalState == MenuState.STATE_PINGJIA)
        {
            float scale = 0.7f;
            // Centres the scaled prompt: at a width of 800, a texture 600 wide, scale 0.7 and
            // iScreenSize 1, w = (800 - 420) / 2 = 190.
            float w = (Screen.width - pingjia.width * scale * Common.iScreenSize) / 2;
            int h = Screen.height / 6;
            GUI.skin = menuSkin;
            if (pingjia) GUI.DrawTexture(new Rect(w, h, pingjia.width * scale * Common.iScreenSize, pingjia.height * scale * Common.iScreenSize), pingjia);
            // Both buttons sit 70 scaled units above the prompt's bottom edge; either one returns
            // to level select, and only the first also opens the store page.
            if (GUI.Button(new Rect(w + 20 * Common.iScreenSize, h + (pingjia.height * scale - 70) * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), yes))
            {
                iState = MenuState.STATE_LEVEL_SELECTED;
                Application.OpenURL("market://details?id=com.example.fishjumpen");
            }
            else if (GUI.Button(new Rect(w + (pingjia.width * scale - 140) * Common.iScreenSize, h + (pingjia.height * scale - 70) * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), late))
            {
                iState = MenuState.STATE_LEVEL_SELECTED;
            }
        } else
		//如果处于主菜单
		if (iLocalState == MenuState.STATE_MAIN) {
            GUI.skin = menuSkin;
			//游戏名称
			GUI.DrawTexture(new Rect((Screen.width-GUILanguage[0].width*Common.iScreenSize) / 2,80 * Common.iScreenSize,GUILanguage[0].width*Common.iScreenSize,GUILanguage[0].height*Common.iScreenSize), GUILanguage[0]);
			// Picks a button scale for a few exact screen sizes: iScreenSize 1.5 gives 1.8, 1.3
			// gives 1.5, 2.6 gives 3.0, under 1 gives 0.6, and any other value, 1.0 included,
			// gives 0.8.
			float iNewScale=0.8f;
			if(Common.iScreenSize==1.5f) iNewScale=1.8f;
			else if(Common.iScreenSize==1.3f) iNewScale=1.5f;
			else if(Common.iScreenSize==2.6f) iNewScale=3.0f;
			else if(Common.iScreenSize<1.0f) iNewScale=0.6f;
			//开始游戏
			float iSpace=59*iNewScale;
			float Hight=58*iNewScale;
			float X=(Screen.width-GUILanguage[1].width*iNewScale) / 2;
			// Places the menu image centred in the lower half of the screen, then shifts it up by
			// 50 scaled units and down by half a spacing.
			float Y=Screen.height/2+(Screen.height/2-GUILanguage[1].height*iNewScale)/2-50*iNewScale+iSpace/2;
			float iWidth=GUILanguage[1].width*iNewScale;
			float iHight=GUILanguage[1].height*iNewScale;
			if(Common.iScreenSize==1f) {
			} else Y+=25;
			//开始游戏
			if(GUI.Button(new Rect(X,Y,iWidth,Hight), string.Empty)) {
				iState = MenuState.STATE_SELECT_FISH;
				bottonAudio();
			//商店
            } else if (GUI.Button(new Rect(X, Y + iSpace * 1, iWidth, Hight), string.Empty))
            {
                iState = MenuState.STATE_SHOP;
				// Negative speed starts the shop panel sliding in; Update stops it and the shop
				// buttons appear.
				iYSpeed=-30;
				bottonAudio();
			//游戏设置
            } else if (GUI.Button(new Rect(X, Y + iSpace * 2, iWidth, Hight), string.Empty))
            {
                iState = MenuState.STATE_SET;
				bottonAudio();
			//游戏介绍
            } else if (GUI.Button(new Rect(X, Y + iSpace * 3, iWidth, Hight), string.Empty))
            {
                iState = MenuState.STATE_HELP;
				helpIndex=0;
				iYSpeed=-30;
				bottonAudio();
            }
			// The corner button is sized from menuSkin6's own background texture and drawn only
			// when Common.isMoreGame is true; the && skips the GUI.Button call otherwise.
			GUI.skin = menuSkin6;
			//更多游戏
			if(Common.isMoreGame && GUI.Button(new Rect(Screen.width-menuSkin6.button.normal.background.width/2*iNewScale - 20 * iNewScale,Screen.height-menuSkin6.button.normal.background.height/2*iNewScale-40*iNewScale,menuSkin6.button.normal.background.width*iNewScale,menuSkin6.button.normal.background.height*iNewScale), string.Empty)) {
				if(Common.ADJOY) {
					AdunionUnityIns.Instance.ShowFullScreenAdCs("gamedefault");
				} else Application.OpenURL("http://www.moregames.example/more.html");
			}
			// Drawn last so the labels sit above the empty buttons placed over the same area.
			GUI.DrawTexture(new Rect(X,Y,iWidth,iHight), GUILanguage[1]);

		} else if (iLocalState == MenuState.STATE_MODEL_SELECTED) {
            GUI.skin = menuSkin;
			//出口
			if(GUI.Button(new Rect(Screen.width-155*Common.iScreenSize,10*Common.iScreenSize+Common.adbH,120*Common.iScreenSize,60*Common.iScreenSize), GUILanguage[12])) {
				iState = MenuState.STATE_MAIN;
				bottonAudio();
			}
            GUI.skin = menuSkin;
			// Dialog frame centred on screen, with its title drawn 50 scaled units below the
			// frame's top edge.
			GUI.DrawTexture(new Rect((Screen.width-GUIContent[9].width*Common.iScreenSize) / 2,(Screen.height-GUIContent[9].height*Common.iScreenSize) / 2,
                GUIContent[9].width*Common.iScreenSize,GUIContent[9].height*Common.iScreenSize),GUIContent[9]);
			GUI.DrawTexture(new Rect((Screen.width-GUILanguage[5].width*Common.iScreenSize) / 2,(Screen.height-GUIContent[9].height*Common.iScreenSize) / 2+50*Common.iScreenSize,
                GUILanguage[5].width*Common.iScreenSize,GUILanguage[5].height*Common.iScreenSize),GUILanguage[5]);
			float Width=200*Common.iScreenSize;
			float Hight=70*Common.iScreenSize;
			// Each mode button stores its GameControl.GameModel in Common before loading the game
			// scene.
			if(GUI.Button(new Rect((Screen.width-Width)/ 2, Screen.height/2-Hight+8, Width, Hight), GUILanguage[6])) {
				Common.GAME_MODEL=GameControl.GameModel.MODEL_B;
				Common.LoadLevel("gameScens");
				bottonAudio();
            }
            else if (GUI.Button(new Rect((Screen.width - Width) / 2, Screen.height / 2 + 13, Width, Hight), GUILanguage[7]))
            {
				Common.GAME_MODEL=GameControl.GameModel.MODEL_O;
				Common.LoadLevel("gameScens");
				bottonAudio();
			}
			
			
		//如果处于已选关卡分数统计界面
		} else if (iLocalState == MenuState.STATE_LEVEL_SELECTED) drawSelectLevel();
		//如果处于已选关卡
		else if (iLocalState == MenuState.STATE_LEVEL) {
            GUI.skin = menuSkin;
			float _scale=1.3f;
			// Background scaled to 1.3 times the screen and shifted by -0.15 of each dimension, so
			// the overflow is split evenly on both sides before the small fixed offsets.
			GUI.DrawTexture(new Rect(Screen.width*(1-_scale)/2-5*Common.iScreenSize,Screen.height*(1-_scale)/2-30*Common.iScreenSize,Screen.width*_scale,Screen.height*_scale), levelPage);
			
			GUI.DrawTexture(new Rect((Screen.width-gameLevelBNames[Common.iCurGameLevel].width*Common.iScreenSize) / 2,Screen.height/8,gameLevelBNames[Common.iCurGameLevel].width*Common.iScreenSize,gameLevelBNames[Common.iCurGameLevel].height*Common.iScreenSize), gameLevelBNames[Common.iCurGameLevel]);
			//绘制分数
			float h = Screen.height/4+30*Common.iScreenSize;
			float iSpace=57*Common.iScreenSize;
			GUI.DrawTexture(new Rect(Screen.width/6 - 5*Common.iScreenSize,h,levelFont.width*Common.iScreenSize,levelFont.height*Common.iScreenSize), levelFont); 

			// Common.DrawNumberRight takes its digit images from Common.number, so it is set
			// before drawing.
			Common.number=guiNumber;
			h-=4;
			float w=Screen.width*3/4+32*Common.iScreenSize;
			// The three records of the current level are right-aligned at x = w and stacked 57
			// scaled units apart.
			Common.DrawNumberRight(Common.GAME_PERFECT_HIGHTS[Common.iCurGameLevel],1,(int)w,(int)h,1f);
			Common.DrawNumberRight(Common.GAME_COMPLETE_HIGHTS[Common.iCurGameLevel],1,(int)w,(int)(h+iSpace),1f);
			Common.DrawNumberRight(Common.iGameLevelHights[Common.iCurGameLevel],1,(int)w,(int)(h+iSpace*2),1f);
			//绘制模式
			h = Screen.height/2;
			GUI.skin = noBGSkin;
			h=Screen.height*2/3-30*Common.iScreenSize;
			_scale=1f;
			GUI.DrawTexture(new Rect(Screen.width/2-modelFont[Common.iCurGameLevel].width/2*Common.iScreenSize*_scale,h,modelFont[Common.iCurGameLevel].width*Common.iScreenSize*_scale,modelFont[Common.iCurGameLevel].height*Common.iScreenSize*_scale), modelFont[Common.iCurGameLevel]); 
			//开始游戏
			h = Screen.height*6/7;
            GUI.skin = menuSkin;
			// Game mode and level were already set when the level was picked, so this only loads
			// the scene.
			if (GUI.Button(new Rect(Screen.width / 2 - 80*Common.iScreenSize, h, 160 * Common.iScreenSize, 70 * Common.iScreenSize), GUILanguage[16])) {
				Common.LoadLevel("gameScens");
				bottonAudio();
			}
			//返回
			if (GUI.Button(new Rect(Screen.width - 155*Common.iScreenSize, 20*Common.iScreenSize+Common.adbH, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[12])) {
				iState = MenuState.STATE_LEVEL_SELECTED;
				bottonAudio();
			}
		//如果处于帮助界面	
		} else if (iLocalState == MenuState.STATE_HELP) {
            GUI.skin = menuSkin;
			// Controls appear only once the panel has stopped sliding; the back button starts it
			// sliding up, and Update returns to the main screen.
			if(iYSpeed==0) {
				//返回
				if(GUI.Button(new Rect(Screen.width - 155*Common.iScreenSize, 20*Common.iScreenSize+Common.adbH, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[12])) {
					iYSpeed=20;
					bottonAudio();
				}
				GUI.DrawTexture(new Rect((Screen.width-helpContent[helpIndex].width*Common.iScreenSize) / 2,(Screen.height-helpContent[helpIndex].height*Common.iScreenSize) / 2-20*Common.iScreenSize,
				  helpContent[helpIndex].width*Common.iScreenSize,helpContent[helpIndex].height*Common.iScreenSize), helpContent[helpIndex]);
				if(helpIndex>0){
					//上一页
					if(GUI.Button(new Rect(60 * Common.iScreenSize, Screen.height-130 * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[10])) {
						helpIndex--;
						bottonAudio();
					}
				}
				//下一页
				if(helpIndex<helpContent.Length-1){
					if(GUI.Button(new Rect(Screen.width - 180*Common.iScreenSize, Screen.height - 130 * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[11])) {
						helpIndex++;
						bottonAudio();
					}
				}
			}
		//如果处于商店界面	
		} else if (iLocalState == MenuState.STATE_SHOP) {
			GUI.skin = menuSkin;
			// Common.DrawNumber uses these digit images for levels, prices and money.
			Common.number=guiNumber;
			float iSpace=90*Common.iScreenSize;
			float iHight=65*Common.iScreenSize;
			if(iYSpeed==0) {
				//出口
				if(GUI.Button(new Rect(Screen.width-155*Common.iScreenSize,10*Common.iScreenSize+Common.adbH,120*Common.iScreenSize,60*Common.iScreenSize), GUILanguage[12])) 
					if(!isShopTips) iYSpeed=20;
				
				// Every coordinate inside the group is relative to a 360 x 600 scaled panel
				// centred on screen, until EndGroup.
				GUI.BeginGroup (new Rect ((Screen.width - 360*Common.iScreenSize) / 2, (Screen.height - 600*Common.iScreenSize) / 2, 360*Common.iScreenSize, 600*Common.iScreenSize));
				GUI.DrawTexture (new Rect (70*Common.iScreenSize,55*Common.iScreenSize, GUILanguage[8].width*Common.iScreenSize, GUILanguage[8].height*Common.iScreenSize), GUILanguage[8]);
				//等级
				GUI.DrawTexture (new Rect (160*Common.iScreenSize,55*Common.iScreenSize, GUILanguage[9].width*Common.iScreenSize, GUILanguage[9].height*Common.iScreenSize), GUILanguage[9]);
				//最大载重量
				GUI.DrawTexture (new Rect (0, 90*Common.iScreenSize, GUIContent[4].width*Common.iScreenSize, GUIContent[4].height*Common.iScreenSize), GUIContent[4]);
 
				// Each upgrade row follows the same pattern: show the level, and only while level
				// - 1 is a valid index into its price array show the price and a buy or greyed
				// button; at the last level the row shows just the number.
				Common.DrawNumber (Common.MAX_LENGTH_LEVEL, 0, (int)(80*Common.iScreenSize),(int)(iSpace+10*Common.iScreenSize));
				// With a 5 entry price table, levels 1 to 5 show a price (index 0 to 4) and level
				// 6 shows none.
				if(Common.MAX_LENGTH_LEVEL-1<Common.MAX_LENGTH_LEVEL_MONEY.Length) {
					Common.DrawNumber (Common.MAX_LENGTH_LEVEL_MONEY[Common.MAX_LENGTH_LEVEL-1], 0, (int)(140*Common.iScreenSize),(int)(100*Common.iScreenSize));
					// Purchase: take the price, raise the level, save, click, then show the tip
					// texture that matches this upgrade.
					if(Common.MONEY>=Common.MAX_LENGTH_LEVEL_MONEY[Common.MAX_LENGTH_LEVEL-1]) {
						//鱼钩长度增加
						if(GUI.Button(new Rect (260*Common.iScreenSize, 90*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[1])) 
							if(!isShopTips) {
							Common.MONEY-=Common.MAX_LENGTH_LEVEL_MONEY[Common.MAX_LENGTH_LEVEL-1];
							Common.MAX_LENGTH_LEVEL++;
							Common.SaveCommon();
							bottonAudio();
							iShopTips=shopTips[0];
							isShopTips=true;
						}
					} else {
						//购买失败
						if(GUI.Button(new Rect (260*Common.iScreenSize, 90*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[2])) 
							if(!isShopTips) bottonAudio();
					}
				}
				//附加时间
				GUI.DrawTexture (new Rect (0, 155*Common.iScreenSize, GUIContent[5].width*Common.iScreenSize, GUIContent[5].height*Common.iScreenSize), GUIContent[5]);
				
				Common.DrawNumber (Common.MAX_REN_LEVEL, 0, (int)(80*Common.iScreenSize),(int)(165*Common.iScreenSize));
				
				if(Common.MAX_REN_LEVEL-1<Common.MAX_REN_LEVEL_MONEY.Length) {
					Common.DrawNumber (Common.MAX_REN_LEVEL_MONEY[Common.MAX_REN_LEVEL-1], 0, (int)(140*Common.iScreenSize),(int)(165*Common.iScreenSize));
					if(Common.MONEY>=Common.MAX_REN_LEVEL_MONEY[Common.MAX_REN_LEVEL-1]) {
						if(GUI.Button(new Rect (260*Common.iScreenSize, 155*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[1])) 
							if(!isShopTips) {
							Common.MONEY-=Common.MAX_REN_LEVEL_MONEY[Common.MAX_REN_LEVEL-1];
							Common.MAX_REN_LEVEL++;
							
							Common.SaveCommon();
							bottonAudio();
							// Tip textures are not in row order: this row uses shopTips[1], the
							// next uses 3 and the one after that uses 2.
							iShopTips=shopTips[1];
							isShopTips=true;
						}
					} else if(GUI.Button(new Rect (260*Common.iScreenSize, 155*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[2])) bottonAudio();
				}
				
				//高度延迟
				GUI.DrawTexture (new Rect (0, iSpace+iHight*2, GUIContent[5].width*Common.iScreenSize, GUIContent[5].height*Common.iScreenSize), GUIContent[6]);
				
				Common.DrawNumber (Common.MAX_LONG_LEVEL, 0, (int)(80*Common.iScreenSize),(int)(iSpace+iHight*2+10*Common.iScreenSize));
				
				if(Common.MAX_LONG_LEVEL-1<Common.MAX_LONG_LEVEL_MONEY.Length) {
					Common.DrawNumber (Common.MAX_LONG_LEVEL_MONEY[Common.MAX_LONG_LEVEL-1], 0, (int)(140*Common.iScreenSize),(int)(iSpace+iHight*2+10*Common.iScreenSize));
					if(Common.MONEY>=Common.MAX_LONG_LEVEL_MONEY[Common.MAX_LONG_LEVEL-1]) {
						if(GUI.Button(new Rect (260*Common.iScreenSize, iSpace+iHight*2-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[1])) 
							if(!isShopTips) {
							Common.MONEY-=Common.MAX_LONG_LEVEL_MONEY[Common.MAX_LONG_LEVEL-1];
							Common.MAX_LONG_LEVEL++;

							Common.SaveCommon();
							bottonAudio();
							iShopTips=shopTips[3];
							isShopTips=true;
						}
					} else if(GUI.Button(new Rect (260*Common.iScreenSize, iSpace+iHight*2-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[2])) bottonAudio();
				}
		
				//单次购买量
				GUI.DrawTexture (new Rect (0, iSpace+iHight*3, GUIContent[5].width*Common.iScreenSize, GUIContent[5].height*Common.iScreenSize), GUIContent[7]);
				
				Common.DrawNumber (Common.MAX_GOUYU_LEVEL, 0, (int)(80*Common.iScreenSize),(int)(iSpace+iHight*3+10*Common.iScreenSize));
				
				if(Common.MAX_GOUYU_LEVEL-1<Common.MAX_GOUYU_LEVEL_MONEY.Length) {
					Common.DrawNumber (Common.MAX_GOUYU_LEVEL_MONEY[Common.MAX_GOUYU_LEVEL-1], 0, (int)(140*Common.iScreenSize),(int)(iSpace+iHight*3+10*Common.iScreenSize));
					if(Common.MONEY>=Common.MAX_GOUYU_LEVEL_MONEY[Common.MAX_GOUYU_LEVEL-1]) {
						if(GUI.Button(new Rect (260*Common.iScreenSize, iSpace+iHight*3-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[1])) 
							if(!isShopTips) {
							Common.MONEY-=Common.MAX_GOUYU_LEVEL_MONEY[Common.MAX_GOUYU_LEVEL-1];
							Common.MAX_GOUYU_LEVEL++;

							Common.SaveCommon();
							bottonAudio();
							iShopTips=shopTips[2];
							isShopTips=true;
						}
					} else if(GUI.Button(new Rect (260*Common.iScreenSize, iSpace+iHight*3-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), GUIContent[2])) bottonAudio();
				}

				GUI.DrawTexture (new Rect (0, iSpace+iHight*4, GUIContent[5].width*Common.iScreenSize, GUIContent[5].height*Common.iScreenSize), fishs[2]);
				// The fish rows are one-time buys: the flag at isHaveFish[1] pairs with price
				// HAVEFISH_MONEY[0], and once it is 1 the row shows the bebuy image instead of a
				// price.
				if(Common.isHaveFish[1]!=1) {
					Common.DrawNumber (Common.HAVEFISH_MONEY[0], 0, (int)(140*Common.iScreenSize),(int)(iSpace+iHight*4+10*Common.iScreenSize));
					// The buy images bring their own artwork, so the skin without backgrounds is
					// used for them.
					GUI.skin = noBGSkin;
					if(Common.MONEY>=Common.HAVEFISH_MONEY[0]) {
						if(GUI.Button (new Rect (260*Common.iScreenSize,iSpace+iHight*4-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), buy)) 
							if(!isShopTips) {
							Common.MONEY-=Common.HAVEFISH_MONEY[0];
							// Unlike the upgrades, a fish purchase shows no confirmation overlay.
							Common.isHaveFish[1]=1;

							Common.SaveCommon();
							bottonAudio();
						}
					} else if(GUI.Button (new Rect (260*Common.iScreenSize,iSpace+iHight*4-5*Common.iScreenSize, 100*Common.iScreenSize, 65*Common.iScreenSize), buynull)) {
					}
				}
				else GUI.DrawTexture (new Rect (275*Common.iScreenSize,iSpace+iHight*4+10*Common.iScreenSize, bebuy.width/2*Common.iScreenSize, bebuy.height*Common.iScreenSize), bebuy);
				// Restores the default skin that the previous fish row may have switched away
				// from.
				GUI.skin = menuSkin;
				GUI.DrawTexture (new Rect (0, iSpace+iHight*5, GUIContent[5].width*Common.iScreenSize, GUIContent[5].height*Common.iScreenSize), fishs[3]);
				// Second fish row: flag isHaveFish[2] with price HAVEFISH_MONEY[1]; slot 0 is
				// never sold here.
				if(Common.isHaveFish[2]!=1) {
					Common.DrawNumber (Common.HAVEFISH_MONEY[1], 0, (int)(140*Common.iScreenSize),(int)(iSpace+iHight*5+10*Common.iScreenSize));
					GUI.skin = noBGSkin;
					if(Common.MONEY>=Common.HAVEFISH_MONEY[1]) {
						if(GUI.Button (new Rect (260*Common.iScreenSize,iSpace+iHight*5-5, 100*Common.iScreenSize, 65*Common.iScreenSize), buy)) 
							if(!isShopTips) {
							Common.MONEY-=Common.HAVEFISH_MONEY[1];
							Common.isHaveFish[2]=1;
							Common.SaveCommon();
							bottonAudio();
						}
					} else if(GUI.Button (new Rect (260*Common.iScreenSize,iSpace+iHight*5-5, 100*Common.iScreenSize, 65*Common.iScreenSize), buynull)) {

					}
				}
				else GUI.DrawTexture (new Rect (275*Common.iScreenSize,iSpace+iHight*5+10*Common.iScreenSize, bebuy.width/2*Common.iScreenSize, bebuy.height*Common.iScreenSize), bebuy);
				//我的金钱
				GUI.DrawTexture (new Rect (0, 480*Common.iScreenSize, GUIContent[0].width*Common.iScreenSize, GUIContent[0].height*Common.iScreenSize), GUIContent[0]);
				// Money is drawn 20 scaled units to the right of its label's width.
				Common.DrawNumber (Common.MONEY, 0, (int)((GUIContent[0].width+20)*Common.iScreenSize),(int)(490*Common.iScreenSize));
				
				// Closes the group opened above; drawing after this is back in screen coordinates.
				GUI.EndGroup ();

					
				//提示
				if(isShopTips) {

					if(Common.iScreenSize==1f) GUI.skin = menuSkin3;
					else GUI.skin = menuSkin3;
					int iFishColum=0;
					float Y = Screen.height/2-loadingGUI[0].height/2*Common.iScreenSize;
					
					float a=Screen.width/(loadingGUI[1].width*Common.iScreenSize);

					float Width=loadingGUI[1].width*Common.iScreenSize;
					Y = Screen.height/2-loadingGUI[1].height/4*Common.iScreenSize;
					// Tiles the strip across the screen: a = 800 / 200 = 4 draws four tiles, and a
					// fractional a such as 4.2 draws a fifth to cover the rest.
					for(int i=0;i<a;i++)
						GUI.DrawTexture (new Rect (20*Common.iScreenSize+Width*i, Y, loadingGUI[1].width*Common.iScreenSize, loadingGUI[1].height/2*Common.iScreenSize), loadingGUI[1]);
					Y = Screen.height/2-loadingGUI[0].height/4*Common.iScreenSize;
					GUI.DrawTexture (new Rect (iFishColum, Y+1, loadingGUI[0].width*Common.iScreenSize, loadingGUI[0].height/2*Common.iScreenSize), loadingGUI[0]);
					
					// Turning 180 degrees about the pivot draws the second end piece mirrored; the
					// matching +180 afterwards restores the GUI matrix for what follows.
					GUIUtility.RotateAroundPivot(-180,new Vector2(Screen.width-loadingGUI[0].width*Common.iScreenSize, Y+loadingGUI[0].height/4*Common.iScreenSize));
					GUI.DrawTexture (new Rect (Screen.width-loadingGUI[0].width*2*Common.iScreenSize, Y, loadingGUI[0].width*Common.iScreenSize, loadingGUI[0].height/2*Common.iScreenSize), loadingGUI[0]);
					GUIUtility.RotateAroundPivot(180,new Vector2(Screen.width-loadingGUI[0].width*Common.iScreenSize, Y+loadingGUI[0].height/4*Common.iScreenSize));
					// An invisible button over the lower third of the tip image closes the
					// overlay.
					if(GUI.Button (new Rect (Screen.width/2-70*Common.iScreenSize,Screen.height/2-iShopTips.height/2*Common.iScreenSize+iShopTips.height/3*2*Common.iScreenSize-10*Common.iScreenSize,120*Common.iScreenSize,(iShopTips.height/3+20)*Common.iScreenSize), string.Empty)) {
						isShopTips=false;
					}
					// The tip image is drawn after the button so its artwork covers the click
					// area.
					GUI.DrawTexture (new Rect ((Screen.width-iShopTips.width*Common.iScreenSize)/2,(Screen.height-iShopTips.height*Common.iScreenSize)/2, iShopTips.width*Common.iScreenSize,iShopTips.height*Common.iScreenSize), iShopTips);
				}
			}
		//如果处于网站	
		} else if (iLocalState == MenuState.STATE_MOREGAME) {

		//如果处于退出菜单界面	
		} else if (iLocalState == MenuState.STATE_EXIT) {
            GUI.skin = menuSkin;
			GUI.DrawTexture(new Rect((Screen.width-GUIContent[9].width*Common.iScreenSize) / 2,(Screen.height-GUIContent[9].height*Common.iScreenSize) / 2,GUIContent[9].width*Common.iScreenSize,GUIContent[9].height*Common.iScreenSize),GUIContent[9]);
			GUI.DrawTexture(new Rect((Screen.width-GUILanguage[13].width*Common.iScreenSize) / 2,(Screen.height-GUIContent[9].height*Common.iScreenSize) / 2+70*Common.iScreenSize,
                            GUILanguage[13].width*Common.iScreenSize,GUILanguage[13].height*Common.iScreenSize),GUILanguage[13]);

			// Confirming quits; the other button returns to the main screen.
			if(GUI.Button(new Rect(Screen.width/2-130*Common.iScreenSize, (Screen.height-GUIContent[9].height*Common.iScreenSize) / 2+160*Common.iScreenSize, 120 * Common.iScreenSize, 70 * Common.iScreenSize),GUILanguage[14])) {
				Application.Quit();
				bottonAudio();
			}
			else if(GUI.Button(new Rect(Screen.width/2+10*Common.iScreenSize, (Screen.height-GUIContent[9].height*Common.iScreenSize) / 2+160*Common.iScreenSize, 120 * Common.iScreenSize, 70 * Common.iScreenSize),GUILanguage[15])) {
				iState=MenuState.STATE_MAIN;
				bottonAudio();
			}
		//如果处于设置界面	
		} else if (iLocalState == MenuState.STATE_SET) {
			GUI.skin = menuSkin;
			//出口
			if(GUI.Button(new Rect(Screen.width - 155*Common.iScreenSize, 10*Common.iScreenSize+Common.adbH, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[12])) {
				iState = MenuState.STATE_MAIN;
				bottonAudio();
			}
			GUI.DrawTexture(new Rect((Screen.width-setbg.width*Common.iScreenSize) / 2+10*Common.iScreenSize,(Screen.height-setbg.height*Common.iScreenSize) / 2,setbg.width*Common.iScreenSize,setbg.height*Common.iScreenSize),setbg);
			float ox = (Screen.width-GUILanguage[2].width*Common.iScreenSize) / 2;
			float oy = (Screen.height-GUILanguage[2].height*Common.iScreenSize) / 2 ; 
			float iWidth=GUILanguage[2].width*Common.iScreenSize;
			float iHight=GUILanguage[2].height*Common.iScreenSize;
			
			float iOffset=190*Common.iScreenSize;
			float iButtonWidth=46*Common.iScreenSize;
			//显示选择框
			if(Common.iScreenSize==1f) GUI.skin = menuSkin2;
			else GUI.skin = noBGSkin;
			// A highlight is drawn behind each toggle while its setting is on.
			if (Common.iMusicEffectOpen) GUI.DrawTexture(new Rect(ox-32*Common.iScreenSize,oy-20*Common.iScreenSize,62*Common.iScreenSize+iButtonWidth,5*Common.iScreenSize+iHight),selectM);
			
			// Toggles click sounds and saves; bottonAudio then reads the new value, so a click
			// sounds when effects are switched on but not when they are switched off.
			if (GUI.Button(new Rect(ox, oy, iButtonWidth, iHight), string.Empty))
            {
                Common.iMusicEffectOpen = !Common.iMusicEffectOpen;
                Common.SaveCommon();
                bottonAudio();
            }
            if (Common.iMusicOpen) GUI.DrawTexture(new Rect(ox + iOffset - 32 * Common.iScreenSize, oy - 20 * Common.iScreenSize, 62 * Common.iScreenSize + iButtonWidth, 5 * Common.iScreenSize + iHight), selectM);
			
			if (GUI.Button(new Rect(ox + iOffset, oy, iButtonWidth, iHight), string.Empty))
            {
                Common.iMusicOpen = !Common.iMusicOpen;
				// SetAudio applies the new music setting at once before it is saved.
				SetAudio();
                Common.SaveCommon();
                bottonAudio();
            }
			
			// The labels image is drawn over both toggle buttons, which have no text.
			GUI.DrawTexture(new Rect(ox, oy, iWidth, iHight), GUILanguage[2]);

		//如果处于鱼选择界面	
		} else if (iLocalState == MenuState.STATE_SELECT_FISH) {
            GUI.skin = menuSkin;
            //出口
            if (GUI.Button(new Rect(Screen.width - 155 * Common.iScreenSize, 10 * Common.iScreenSize + Common.adbH, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[12]))
            {
                iState = MenuState.STATE_MAIN;
                bottonAudio();
            }
            GUI.DrawTexture(new Rect((Screen.width - setbg.width * Common.iScreenSize) / 2 + 10 * Common.iScreenSize, (Screen.height - setbg.height * Common.iScreenSize) / 2, setbg.width * Common.iScreenSize, setbg.height * Common.iScreenSize), setbg);
            float scale = 140 * Common.iScreenSize;
            float iSize=120*Common.iScreenSize;
            // Centres three columns of 140 scaled units each; at a width of 800 and scale 1, ox =
            // (800 - 420) / 2 = 190.
            float ox = (Screen.width - scale * 3) / 2;
            float oy = (Screen.height - iSize - use.height * Common.iScreenSize) * 1 / 2;
            GUI.skin = noBGSkin;
			// Slot i shows fish image fishs[i + 1]; fishs[0] is the locked image.
			for (int i=0;i<3;i++) {
				if(Common.isHaveFish[i]==1) {

					//使用
                    if (GUI.Button(new Rect(ox + scale * i + (iSize - use.width * Common.iScreenSize) / 2, oy + iSize, use.width * Common.iScreenSize, use.height * Common.iScreenSize), use) || GUI.Button(new Rect(ox + scale * i, oy, iSize, iSize), fishs[i + 1]))
                    {
                        Common.curFish = i;
                        iState = MenuState.STATE_LEVEL_SELECTED;
                        bottonAudio();
                    }
                } else {
                    GUI.DrawTexture(new Rect(ox + scale * i, oy, iSize, iSize), fishs[0]);
					if(GUI.Button(new Rect(ox + scale * i + (iSize - use.width * Common.iScreenSize) / 2, oy+iSize, buy.width * Common.iScreenSize,buy.height * Common.iScreenSize), buy)) {
						// Buying from here opens the shop with its slide-in speed, the same way as
						// from the main screen.
						iState = MenuState.STATE_SHOP;
						iYSpeed=-30;
						bottonAudio();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Draws the level list: 7 rows per page, each with a state image and, when unlocked, the level
	/// name; it also handles paging and picking a level.
	/// </summary>
	public void drawSelectLevel() {
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), selectBg);
        GUI.skin = menuSkin;
		GUI.DrawTexture(new Rect((Screen.width-pop_bg.width*Common.iScreenSize) / 2,(Screen.height-pop_bg.height*Common.iScreenSize) / 2,
                pop_bg.width*Common.iScreenSize,pop_bg.height*Common.iScreenSize),pop_bg);
		// Rechecked because a button earlier in this pass may already have changed iState.
		if (iState == MenuState.STATE_LEVEL_SELECTED) {
			//出口
			if(GUI.Button(new Rect(Screen.width-155*Common.iScreenSize,20*Common.iScreenSize+Common.adbH,120*Common.iScreenSize,60*Common.iScreenSize), GUILanguage[12])) {
				iState = MenuState.STATE_MAIN;
				bottonAudio();
			}
		}
		float scale=0.8f*Common.iScreenSize;
		//绘制关卡按钮
		GUI.skin = noBGSkin;
		int iMaxLevel=7;
		float iRowSpace=gameLevelState[0].height*scale+20*scale;
		float _x=(Screen.width-gameLevelState[0].width*scale)/ 2;
		float _y=(Screen.height-iRowSpace*iMaxLevel)/ 2+10*scale;
		for(int i=0;i<iMaxLevel;i++) {
			// Global level index: page 1, row 3 gives 3 + 1 * 7 = 10; rows at or above
			// Common.GAME_LEVEL_NUM are left empty.
			int iLevel=i+iSelectLevelIndex*iMaxLevel;
			float iButtonY=_y+i*iRowSpace;
			if(iLevel<Common.GAME_LEVEL_NUM) {
				GAME_LEVEL_STATE iCurState=Common.iGameLevelStates[iLevel];
				// Indexes gameLevelState by the enum's integer value, so the array order must
				// match GAME_LEVEL_STATE.
				Texture2D iButtonImage=gameLevelState[(int)iCurState];
				//绘制按钮
				if(iState==MenuState.STATE_LEVEL_SELECTED) {					GUI.skin = noBGSkin;
					if(GUI.Button(new Rect(_x, iButtonY,iButtonImage.width*scale,iButtonImage.height*scale), string.Empty)) 
					if(iState==MenuState.STATE_LEVEL_SELECTED && iCurState!=GAME_LEVEL_STATE.LOCK){
						Common.iCurGameLevel=iLevel;
						Common.GAME_MODEL=(GameControl.GameModel)Common.GAME_LEVEL_MODELS[iLevel];
						iState=MenuState.STATE_LEVEL;
						bottonAudio();
					}
				}
				GUI.DrawTexture(new Rect(_x, iButtonY,iButtonImage.width*scale,iButtonImage.height*scale), iButtonImage); 
				//绘制文本
				if(iCurState!=GAME_LEVEL_STATE.LOCK){
					// Centres the name vertically in the row: with a row 80 high, a name 40 high
					// and scale 0.8, the offset is (80 - 40) / 2 * 0.8 = 16.
					iButtonY+=(gameLevelState[0].height-gameLevelNames[iLevel].height)/2*scale;
					GUI.DrawTexture(new Rect(_x+10*Common.iScreenSize,iButtonY,gameLevelNames[iLevel].width*scale,gameLevelNames[iLevel].height*scale), gameLevelNames[iLevel]);
				}
			}
		}
        GUI.skin = menuSkin;
		float iHight = 0;
		// When Common.isAD is true, the paging buttons move up by an eighth of the screen height.
		if(Common.isAD) iHight = Screen.height-100*Common.iScreenSize-Screen.height/8;
		else iHight = Screen.height-100*Common.iScreenSize;
		//选择关卡
		if(iSelectLevelIndex>0) {
			//向左按钮
			if(GUI.Button(new Rect(60 * Common.iScreenSize, iHight, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[10])) 
				if(iState==MenuState.STATE_LEVEL_SELECTED){
					iSelectLevelIndex--;
					bottonAudio();
				}
		}
		// Paging is limited to two pages: right only from page 0, left only from page 1.
		if(iSelectLevelIndex<1) {
			//向右按钮
			if(GUI.Button(new Rect(Screen.width - 180*Common.iScreenSize, iHight, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage[11])) 
				if(iState==MenuState.STATE_LEVEL_SELECTED){
					iSelectLevelIndex++;
					bottonAudio();
				}
		}
	}

	//背景音乐
	public void SetAudio() {
		// Restarts the music from the start on each call while it is on; when it is off it only
		// stops.
		if (Common.iMusicOpen) {
			this.audio.loop = true;
			this.audio.Stop();
			this.audio.clip = musicBackground;
			this.audio.Play();
        } else this.audio.Stop();
    }
	//设置音效
	public void bottonAudio() {

		// Stop before Play lets a quick second click restart the sound instead of being dropped.
		if (Common.iMusicEffectOpen) {
            iAudio.loop = false;
            iAudio.Stop();
            iAudio.clip = iButtonAudio;
            iAudio.Play();
        } else iAudio.Stop();

    }
	//应用程序退出
	public void OnApplicationQuit() {
	

	}
	
	//应用程序暂停
	public void OnApplicationPause() {
		
	}
	
	/// <summary>
	/// These lifecycle callbacks have empty bodies, so quitting, pausing and focus changes take no
	/// action here.
	/// </summary>
	public void OnApplicationFocus () {
		
	}


}
