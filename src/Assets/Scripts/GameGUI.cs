/*
 * Draws the in-game HUD and the popup panels of a level with Unity's immediate-mode GUI, using the
 * GameControl component found in Awake as the source of state and the target of button actions.
 * Update counts down two timers that OnGUI reads: the money-digit brightness set by GetMoney and
 * the tip fade set by toTips. OnGUI first draws the top HUD (record height, current height, money,
 * the oxygen bar in MODEL_O and the speedup gauge) in every state but STATE_HELP, then one panel
 * for the current state. The panel's buttons change main.iState, call GameControl, or load the
 * menu scene. Positions are scaled by Common.iScreenSize and offset by Common.adbH, and digits are
 * drawn with whichever texture set is in the shared Common.number.
 */
using UnityEngine;

[System.Serializable]
public class GameGUI : MonoBehaviour {

	public GUISkin gameSkin;  //皮肤

	public GUISkin nullSkin;  //空白

	public GUISkin menuSkin1;//菜单按键皮肤

	public GUISkin menuSkin2;//菜单按键皮肤

	public GUISkin menuSkin4;//菜单按键皮肤

	public GUISkin menuSkin5;//菜单按键皮肤

	public GUISkin speedupGUISkin;

	public Texture2D[] guiNumber;	//公共图片数字

	public Texture2D[] GUILanguage;	//公共语言

	public Texture2D pop_bg;	//弹出界面

	public int teachIndex;	//教学页面

	public Texture2D[] teachAnimation;//教学动画1----
	public Texture2D[] recoderAnimation;
	public Texture2D o2_bg;	//氧气背景条
	public Texture2D o2;   //氧气图片	


	public Texture2D blood;  //回氧
	public Texture2D blood_b;
	public Texture2D zhi;	//减速
	public Texture2D zhi_b;
	public Texture2D ink;	//弹墨
	public Texture2D ink_b;
	public Texture2D selectM;  //选项木板
	/// <summary>
	/// GameControl found by tag in Awake; every branch of OnGUI reads its state, and most buttons
	/// act through it.
	/// </summary>
	private GameControl main;
	
	public Texture2D speedupGUI0;
	public Texture2D speedupGUI1;
	public Texture2D[] gouyu;


	public Texture2D money;  //金币
	public Texture2D setbg;  //设置
	public Texture2D gongxi;
	public Texture2D mi;
	public Texture2D jilu;	//记录
	public Texture2D[] jiluNum;//记录
	public Texture2D[] moneyNums0;//金币数字
	public Texture2D[] moneyNums1;//金币数字
	
	public Texture2D[] tips;  //提示界面

	public Texture2D openLevel;  //开启新关卡
	/// <summary>
	/// Set only by LoadGameLevelSussce; while it is null the STATE_OPEN_LEVEL panel draws only the
	/// openLevel background.
	/// </summary>
	private Texture2D gameLevelBName;//新关卡背景图

	public Texture2D nextLevel;	  //下一关按钮
	public Texture2D continueFont;//继续战斗按键

	public Texture2D xin;	//新纪录
	/// <summary>
	/// Loaded from Resources only when the xin button on the result panel is pressed, just before
	/// the state becomes STATE_PINGJIA, whose layout reads its size.
	/// </summary>
	private Texture2D pingjia;	//评价
	public Texture2D yes;	//评价按钮
	public Texture2D late;

	/// <summary>
	/// Seconds left for the current tip; it starts at 2 and also drives the alpha in drawTips.
	/// </summary>
	private float tipsTime;	//提示显示时间
	private int tipsIndex;	//提示索引
	private float gongxiTime;//恭喜显示时间
	private int gongxiMi;	//显示米数
	/// <summary>
	/// Set to 2 by GetMoney, then lowered by one every 0.05 s in Update, so the digits pass through
	/// three looks in about 0.1 s before resting at 0.
	/// </summary>
	private int moneyNumIndex;	//数字的亮度索引
	private float moneyTime;	//数字改变时间
	private float iGouyuIndexTime;	//狗鱼动画时间
	private int gouyuIndex;		//狗鱼动画帧
	public Texture2D[] gouyuH;	//狗鱼
	public int gouyuHIndex;
	public float iGouyuTime;
	public Texture2D muqian;	//目前高度
	public Texture2D getMoney;	//获得的金币

	public virtual  void Awake ()
	{
		// Looks the component up by its type name as a string and casts it; the object tagged
		// GameControl must carry that component.
		main = (GameControl)GameObject.FindWithTag ("GameControl").GetComponent("GameControl");
	}
	
	/// <summary>
	/// Runs the per-frame timers here rather than in OnGUI, which can run several times per frame.
	/// </summary>
	public virtual void Update () {

		//更改数字属性
		if (moneyNumIndex > 0) {
			moneyTime -= Time.deltaTime;
			if (moneyTime <= 0) 
			{
				moneyNumIndex--;
				moneyTime = 0.05f;
			}
		}
		//更新弹出提示窗口时间
		updateTips();
	}

	public virtual void OnGUI () {
		GUI.skin = gameSkin;
		//游戏状态下的界面
		if (main.GetState () != GameControl.GameState.STATE_HELP) {
			//绘制当前游戏记录记录
			GUI.DrawTexture (new Rect (Screen.width / 2 - jilu.width * Common.iScreenSize + 20 * Common.iScreenSize, Common.adbH + 10 * Common.iScreenSize, jilu.width * Common.iScreenSize, jilu.height * Common.iScreenSize), jilu);
			// DrawNumberInSize reads the shared digit set, so jiluNum is swapped in for this one
			// number and guiNumber restored for the calls after it.
			Common.number = jiluNum;
			Common.DrawNumberInSize (Common.iGameLevelHights [Common.iCurGameLevel], 1, (int)(Screen.width / 2 + 20 * Common.iScreenSize), (int)(Common.adbH + 10 * Common.iScreenSize), 1);
			Common.number = guiNumber;
			//绘制当前游戏目标
			GUI.DrawTexture (new Rect (Screen.width / 2 - muqian.width * Common.iScreenSize + 20 * Common.iScreenSize, Common.adbH + (10 + jilu.height) * Common.iScreenSize, muqian.width * Common.iScreenSize, muqian.height * Common.iScreenSize), muqian);
			Common.DrawNumber (main.GetHeight (), 1, (int)(Screen.width / 2 + 20 * Common.iScreenSize), (int)(Common.adbH + (10 + jilu.height) * Common.iScreenSize));
			//绘制当前游戏金币
			GUI.DrawTexture (new Rect (0, Common.adbH + 10 * Common.iScreenSize, money.width * Common.iScreenSize, money.height * Common.iScreenSize), money);
			// The digits are drawn at 0.8 size, so the y offset centres a row of height
			// mHeight*0.8 on the icon. For example, mHeight 50 and money.height 30 give (40-30)/2
			// = 5, and the digits start 5 scaled units above the icon's top.
			int mHeight = 0;
			if(moneyNumIndex == 0) mHeight = moneyNums0[0].height;
			else mHeight = moneyNums1[0].height;
			// When moneyNumIndex is 2, drawMoneyNum leaves Common.number as set on the line
			// restoring guiNumber, so the first flash frame uses guiNumber.
			drawMoneyNum (Common.MONEY, moneyNumIndex, (int)(money.width * Common.iScreenSize), (int)(Common.adbH - (mHeight * 0.8f - money.height) / 2 * Common.iScreenSize + 10 * Common.iScreenSize));

			//绘制氧气狗鱼
			int speedupW = (int)(speedupGUI0.width * Common.iScreenSize);
			int speedupH = (int)(speedupGUI0.height * Common.iScreenSize);
			int speedupX = (int)(Screen.width - 5 * Common.iScreenSize - speedupW);
			int speedupY = Common.adbH;
			int sTemp = 0;
			if(main.GetModel () == GameControl.GameModel.MODEL_O)
			{
				// The outer group holds the background; the inner group clips the fill to the
				// ratio GetRen()/MAX_REN, measured from the bottom.
				GUI.BeginGroup(new Rect(Screen.width - 100 * Common.iScreenSize,Common.adbH,o2_bg.width * Common.iScreenSize,o2_bg.height * Common.iScreenSize));
				GUI.DrawTexture(new Rect(0,0,o2_bg.width * Common.iScreenSize,o2_bg.height * Common.iScreenSize),o2_bg);
				GUI.BeginGroup(new Rect(0,(o2.height - main.GetRen() / Common.MAX_REN * o2.height) * Common.iScreenSize ,o2.width * Common.iScreenSize,main.GetRen() / Common.MAX_REN * o2.height * Common.iScreenSize));
				// The fill texture is drawn at a negative offset inside the clipping group, so
				// only its lower part shows. With a ratio of 0.25 and o2.height 200, the group
				// sits at y 150 with height 50, the texture at y -150, and the bottom 50 pixels
				// are visible.
				GUI.DrawTexture(new Rect(0,-(o2.height - main.GetRen() / Common.MAX_REN * o2.height) * Common.iScreenSize,o2.width * Common.iScreenSize,o2.height * Common.iScreenSize),o2);	
				GUI.EndGroup();
				GUI.EndGroup();
				// Moves the gauge below the oxygen bar only in MODEL_O.
				speedupY += (int)(o2_bg.height * Common.iScreenSize);
			}
			if(main.speedupTime > 0)
			{
				// Remaining speedup time as a share of the gauge height, truncated to an int. Half
				// of MAX_SPEEDUP_TIME fills half of speedupH.
				sTemp = (int)(main.speedupTime * speedupH / Common.MAX_SPEEDUP_TIME);
				GUI.skin = nullSkin;
				GUI.DrawTexture(new Rect(speedupX,speedupY,speedupW,speedupH),speedupGUI0);
				// The same bottom-up clipping as the oxygen bar: speedupGUI1 shows over the lower
				// sTemp pixels of speedupGUI0.
				GUI.BeginGroup(new Rect(speedupX,speedupY + (speedupH - sTemp),speedupW,sTemp));
				GUI.DrawTexture(new Rect(0,-(speedupH - sTemp),speedupW,speedupH),speedupGUI1);
				GUI.EndGroup();
			}
			else
			{
				// Fill height is speedupNum over the threshold MAX_SPEEDUP[curFish] - MAX_GOUYU.
				// With a threshold of 10, speedupNum 4 and a speedupH of 100, the fill is 40.
				sTemp = (int)(main.speedupNum * speedupH / (Common.MAX_SPEEDUP[Common.curFish] - Common.MAX_GOUYU));
				GUI.skin = nullSkin;
				// Below the threshold the gauge fills; at or above it the animated button replaces
				// the gauge.
				if(main.speedupNum < (Common.MAX_SPEEDUP[Common.curFish] - Common.MAX_GOUYU))
				{
					GUI.DrawTexture(new Rect(speedupX,speedupY,speedupW,speedupH),speedupGUI0);
					GUI.BeginGroup(new Rect(speedupX,speedupY + (speedupH - sTemp),speedupW,sTemp));
					GUI.DrawTexture(new Rect(0,-(speedupH - sTemp),speedupW,speedupH),speedupGUI1);
					GUI.EndGroup();
				}
				else 
				{
					//绘制爆炸的狗
					GUI.skin = speedupGUISkin;
					// Time advances only on Repaint events, because OnGUI is also called for
					// layout and input events in the same frame and would otherwise speed up the
					// animation.
					if(Event.current.type == EventType.Repaint) iGouyuIndexTime += Time.deltaTime;
					if(iGouyuIndexTime > 0.5f)
					{
						iGouyuIndexTime = 0;
						gouyuIndex ++;
						// Cycles four fixed frames at half a second each, so gouyu needs at least
						// four textures; gouyuH, by contrast, wraps at its own length.
						if(gouyuIndex > 3) gouyuIndex = 0;
					}
					// Centres the current frame on the gauge, whatever the frame's size.
					GUI.DrawTexture(new Rect(speedupX - (gouyu[gouyuIndex].width - speedupGUI0.width)/2 * Common.iScreenSize,speedupY - (gouyu[gouyuIndex].height - speedupGUI0.height)/2 * Common.iScreenSize,gouyu[gouyuIndex].width * Common.iScreenSize,gouyu[gouyuIndex].height * Common.iScreenSize),gouyu[gouyuIndex]);
					// An invisible button over the gauge area. Pressing it starts the speedup and
					// zeroes speedupNum, so the next call draws an empty gauge again.
					if(GUI.Button(new Rect(speedupX,speedupY,speedupW,speedupH),string.Empty))
					{
						main.Speedup();
						main.speedupNum = 0;
						main.PlayerAudio(GameControl.AUDIOS.BUTTON);
					}
					if(Event.current.type == EventType.Repaint) iGouyuTime += Time.deltaTime;
					if(iGouyuTime > 0.5f)
					{
						iGouyuTime = 0;
						gouyuHIndex++;
						if(gouyuHIndex >= gouyuH.Length) gouyuHIndex = 0;
					}
					// The second animation is placed a third of the gauge width in and half its
					// height down.
					GUI.DrawTexture(new Rect(speedupX + speedupGUI0.width/3*Common.iScreenSize,speedupY + speedupGUI0.height/2*Common.iScreenSize,gouyuH[gouyuHIndex].width * Common.iScreenSize,gouyuH[gouyuHIndex].height * Common.iScreenSize),
					                gouyuH[gouyuHIndex]);
				}
			}
		}

		// Restores the skin, since the gauge code may leave nullSkin or speedupGUISkin active.
		GUI.skin = gameSkin;

		// In teaching, the fish is hidden once its vertical velocity stops rising, and this call
		// returns before any panel is drawn; the hint animation starts on the next call.
		if (main.GetState () == GameControl.GameState.STATE_TEACHING) {
			if (main.fish.gameObject.active) {
				if (main.fish.gameObject.rigidbody.velocity.y <= 0)
				{
					main.fish.gameObject.active = false;
					return;
				}
			}
			if (main.fish.gameObject.active == false) {
				// Five frames per second from Time.time. At 1.3 s with 4 frames, 6.5 % 4 = 2.5,
				// giving frame 2. It is drawn at half size, centred horizontally, at two-thirds of
				// the screen height.
				int itemp = (int)(Time.time * 5 % teachAnimation.Length);
				GUI.DrawTexture(new Rect((Screen.width - teachAnimation[itemp].width/2 * Common.iScreenSize) / 2, Screen.height / 3 * 2, teachAnimation[itemp].width / 2 * Common.iScreenSize, teachAnimation[itemp].height / 2 * Common.iScreenSize), teachAnimation[itemp]);
			}
		} else if (main.GetState () == GameControl.GameState.STATE_RUN) {
			GUI.skin = gameSkin;
			// When Common.isAD is set, the pause button is raised by an eighth of the screen
			// height.
			float fTmp = 0;
			if(Common.isAD)
				fTmp = Screen.height - 80 * Common.iScreenSize - Screen.height/8;
			else 
				fTmp = Screen.height - 80 * Common.iScreenSize;
			if(GUI.Button(new Rect(Screen.width - 140 * Common.iScreenSize ,fTmp,120 * Common.iScreenSize ,60 * Common.iScreenSize ),GUILanguage[1]))
			{
				main.Pause ();
				main.PlayerAudio(GameControl.AUDIOS.BUTTON);
			}
			// Tips count down in Update in any state but are drawn only while running.
			drawTips();
		} else 
		if (main.GetState () == GameControl.GameState.STATE_OPEN_LEVEL) 
		{
			//绘制新关卡
			float x = Screen.width / 2 - openLevel.width/2 * Common.iScreenSize;
			float y = Screen.height / 2 - openLevel.height/2 * Common.iScreenSize;
			GUI.DrawTexture (new Rect (x,y, openLevel.width * Common.iScreenSize, openLevel.height * Common.iScreenSize), openLevel);//背景图
			// The optional level image is drawn so its bottom edge sits on the screen's centre
			// line.
			if(gameLevelBName)
				GUI.DrawTexture (new Rect (Screen.width / 2 - gameLevelBName.width/2 * Common.iScreenSize, Screen.height / 2 - gameLevelBName.height*Common.iScreenSize/1, gameLevelBName.width * Common.iScreenSize, gameLevelBName.height * Common.iScreenSize), gameLevelBName);//背景图
			// Saves, loads the menu scene and sets Time.timeScale back to 1 before leaving.
			if (GUI.Button (new Rect (Screen.width / 7 + 10 * Common.iScreenSize, Screen.height * 2 / 3 + 10 * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), nextLevel)) {
				main.SetOrgV();
				Common.SaveCommon();
				Common.LoadLevel("mainmenuScens");
				Common.isBackMainMenu = true;
				Time.timeScale = 1;
				bottonAudio();
			} else if (GUI.Button (new Rect (Screen.width * 6/ 7 - 130 * Common.iScreenSize, Screen.height * 2 / 3 + 10 * Common.iScreenSize, 120 * Common.iScreenSize, 60 * Common.iScreenSize), continueFont)) {
				// The else-if chain means one click handles at most one of the two buttons per
				// event.
				main.continueGame();
				bottonAudio();
			}
		} 
		//设置界面
		else if (main.GetState () == GameControl.GameState.STATE_MENU) {
			GUI.skin = gameSkin;
			GUI.DrawTexture (new Rect ((Screen.width - setbg.width*Common.iScreenSize) / 2 + 10 * Common.iScreenSize, (Screen.height - setbg.height * Common.iScreenSize) / 2, setbg.width * Common.iScreenSize, setbg.height * Common.iScreenSize), setbg);
			// GUILanguage[2] holds three option areas. Invisible buttons 46 scaled units wide sit
			// at fx, fx+133 and fx+266 scaled units, and the strip itself is drawn last so its
			// image is on top.
			float fx = (Screen.width - GUILanguage[2].width * Common.iScreenSize) / 2;
			float fy = (Screen.height - GUILanguage[2].height * Common.iScreenSize) / 2;
			float fw = GUILanguage[2].width * Common.iScreenSize;
			float fh= GUILanguage[2].height * Common.iScreenSize;
			float fitemW = 133 * Common.iScreenSize;
			float fbutton = 46 * Common.iScreenSize;
			if(Common.iScreenSize == 1) GUI.skin = menuSkin1;
			else GUI.skin = menuSkin4;
			if(GUI.Button(new Rect(fx,fy,fbutton,fh),string.Empty))
			{
				// Saves through Common before leaving for the menu scene.
				main.SetOrgV();
				Common.SaveCommon();
				Common.LoadLevel("mainmenuScens");
				Common.isBackMainMenu = true;
				bottonAudio();
			}
			else if(GUI.Button(new Rect(fx+fitemW,fy,fbutton,fh),string.Empty))
			{
				// Switches to the settings panel; its back button returns to STATE_MENU.
				main.iState = GameControl.GameState.STATE_SET;
				bottonAudio();
			}
			else if(GUI.Button(new Rect(fx + fitemW*2,fy,fbutton,fh),string.Empty))
			{
				main.Resume();
				bottonAudio();
			}
			GUI.DrawTexture(new Rect(fx,fy,fw,fh),GUILanguage[2]);
		}
		//游戏结束界面
		else if (main.GetState () == GameControl.GameState.STATE_OVER) {
			// This panel has no buttons; it shows the record height, Common.MONEY and
			// GetResultMoney side by side.
			float fx = (Screen.width - pop_bg.width * Common.iScreenSize) / 2;
			float fy = (Screen.height - pop_bg.height * Common.iScreenSize) / 2;
			GUI.skin = gameSkin;
			GUI.DrawTexture (new Rect (fx, fy, pop_bg.width * Common.iScreenSize, pop_bg.height / 2 * Common.iScreenSize), pop_bg);
			GUI.DrawTexture (new Rect (fx + 50 * Common.iScreenSize, fy + 70 * Common.iScreenSize, GUILanguage[4].width * Common.iScreenSize, GUILanguage[4].height * Common.iScreenSize), GUILanguage[4]);
			Common.number = guiNumber;
			Common.DrawNumber (Common.iGameLevelHights [Common.iCurGameLevel], 1, (int)(fx + 70 * Common.iScreenSize + GUILanguage [4].width * Common.iScreenSize), (int)(fy + 80 * Common.iScreenSize));
			GUI.DrawTexture(new Rect(fx + 70 * Common.iScreenSize,fy + 180 * Common.iScreenSize,GUILanguage[0].width * Common.iScreenSize,GUILanguage[0].height * Common.iScreenSize),GUILanguage[0]);//金币
			Common.DrawNumber (Common.MONEY, 1, (int)(fx + (70 + GUILanguage[0].width + 60) * Common.iScreenSize), (int)(fy + 190 * Common.iScreenSize));
			// The result money sits 100 scaled units right of the total, both after the label plus
			// 60.
			Common.DrawNumber (main.GetResultMoney (), 1, (int)(fx + (70 + GUILanguage[0].width + 60 + 100) * Common.iScreenSize), (int)(fy + 190 * Common.iScreenSize));
		}
		//结束场
		else if (main.GetState() == GameControl.GameState.STATE_RESULT)
		{
			float fx = (Screen.width - pop_bg.width * Common.iScreenSize) / 2;
			// Centres on half the pop_bg height, the size the panel is actually drawn at.
			float fy = (Screen.height  - pop_bg.height/2 * Common.iScreenSize) / 2;
			GUI.skin = gameSkin;
			GUI.DrawTexture (new Rect (fx, fy, pop_bg.width * Common.iScreenSize, pop_bg.height / 2 * Common.iScreenSize), pop_bg);
			GUI.DrawTexture (new Rect (fx + 50 * Common.iScreenSize, fy + 70 * Common.iScreenSize, GUILanguage[4].width * Common.iScreenSize, GUILanguage[4].height * Common.iScreenSize), GUILanguage[4]);
			Common.number = guiNumber;
			Common.DrawNumber (Common.iGameLevelHights [Common.iCurGameLevel], 1, (int)(fx + 70 * Common.iScreenSize + GUILanguage [4].width * Common.iScreenSize), (int)(fy + 80 * Common.iScreenSize));
		
			int itemp = 0;
			// The new-record animation plays at five frames per second near the panel's right
			// edge.
			if(main.newRecoder)
			{
				//绘制新纪录
				itemp = (int)(Time.time * 5 % recoderAnimation.Length);
				GUI.DrawTexture(new Rect(fx + (pop_bg.width - recoderAnimation[itemp].width - 80) * Common.iScreenSize,fy + 25 * Common.iScreenSize,recoderAnimation[itemp].width * Common.iScreenSize,recoderAnimation[itemp].height * Common.iScreenSize),recoderAnimation [itemp]);
			}
			//绘制评价
			GUI.skin = nullSkin;
			// The && short-circuits, so no button exists when Common.OpenPingJia is false. Without
			// a new record itemp stays 0 and the button is placed using frame 0's width.
			if(Common.OpenPingJia && GUI.Button(new Rect(fx + (pop_bg.width - recoderAnimation[itemp].width - 40) * Common.iScreenSize,fy + 80 * Common.iScreenSize,xin.width * Common.iScreenSize,xin.height * Common.iScreenSize),xin))
			{
				pingjia = (Texture2D)Resources.Load("pingjia");
				main.iState = GameControl.GameState.STATE_PINGJIA;
			}
			
			
			GUI.skin = gameSkin;
			GUI.DrawTexture(new Rect(fx + 65 * Common.iScreenSize,fy + 160 * Common.iScreenSize,GUILanguage[0].width * Common.iScreenSize,GUILanguage[0].height * Common.iScreenSize),GUILanguage[0]);//金币
			Common.number = guiNumber;
			// getMoney's width is used here only as spacing between the label and the number.
			Common.DrawNumber (main.GetCurLevelMoney(), 1, (int)(fx  + (75 + GUILanguage [0].width + getMoney.width) * Common.iScreenSize), (int)(fy + 170 * Common.iScreenSize));
			//按键
			if(GUI.Button(new Rect(fx + 50 * Common.iScreenSize,fy + (pop_bg.height/2 - 110) * Common.iScreenSize,120 * Common.iScreenSize,60 * Common.iScreenSize),GUILanguage[5]))
			{
				// The restart button and the menu button share an else-if chain, so one click
				// triggers one of them.
				main.ReStart();
				main.PlayerAudio(GameControl.AUDIOS.BUTTON);
			}
			else if(GUI.Button(new Rect(fx + (pop_bg.width - 170) * Common.iScreenSize,fy + (pop_bg.height/2 - 110) * Common.iScreenSize,120 * Common.iScreenSize,60 * Common.iScreenSize),GUILanguage[8]))
			{
				main.SetOrgV();
				Common.LoadLevel("mainmenuScens");
				Common.isBackMainMenu = true;
				main.PlayerAudio(GameControl.AUDIOS.BUTTON);
			}
		}
		//设置
		else if (main.GetState () == GameControl.GameState.STATE_SET) {
			GUI.skin = gameSkin;
			// The back button returns to the pause menu panel.
			if (GUI.Button (new Rect (Screen.width - 140 * Common.iScreenSize, 5 + Common.adbH, 120 * Common.iScreenSize, 60 * Common.iScreenSize), GUILanguage [9])) {
				main.iState = GameControl.GameState.STATE_MENU;
				bottonAudio();
			}
			GUI.DrawTexture (new Rect ((Screen.width - setbg.width*Common.iScreenSize) / 2 + 10 * Common.iScreenSize, (Screen.height - setbg.height * Common.iScreenSize) / 2, setbg.width * Common.iScreenSize, setbg.height * Common.iScreenSize), setbg);
			float fx = (Screen.width - GUILanguage[3].width * Common.iScreenSize) / 2;
			float fy = (Screen.height - GUILanguage[3].height * Common.iScreenSize) / 2;
			float fw = GUILanguage[3].width * Common.iScreenSize;
			float fh= GUILanguage[3].height * Common.iScreenSize;
			// Two toggles 190 scaled units apart. selectM is drawn behind a toggle's button only
			// while that setting is on, marking it as selected.
			float fitemW = 190 * Common.iScreenSize;
			float fbutton = 46 * Common.iScreenSize;
			if(Common.iScreenSize == 1) GUI.skin = menuSkin2;
			else GUI.skin = nullSkin;
			if(Common.iMusicEffectOpen)
				GUI.DrawTexture(new Rect(fx - 32 * Common.iScreenSize ,fy -20 * Common.iScreenSize,62 * Common.iScreenSize+fbutton,5 * Common.iScreenSize + fh),selectM);
			if(GUI.Button(new Rect(fx,fy,fbutton,fh),string.Empty))
			{
				// Each toggle flips the setting and saves it at once.
				Common.iMusicEffectOpen = !Common.iMusicEffectOpen;
				Common.SaveCommon();
				bottonAudio();
			}
			if(Common.iMusicOpen)
				GUI.DrawTexture(new Rect(fx + fitemW - 32 * Common.iScreenSize ,fy -20 * Common.iScreenSize,62 * Common.iScreenSize + fbutton,5* Common.iScreenSize + fh),selectM);
			if(GUI.Button(new Rect(fx+fitemW,fy,fbutton,fh),string.Empty))
			{
				Common.iMusicOpen = !Common.iMusicOpen;
				// SetAudio applies the new music setting before it is saved.
				main.SetAudio();
				Common.SaveCommon();
				bottonAudio();
			}
			GUI.DrawTexture(new Rect(fx,fy,fw,fh),GUILanguage[3]);
		}
		else 
		if(main.GetState () == GameControl.GameState.STATE_PINGJIA)
		{
			//评价
			float scale = 0.7f;
			// The rating image is shown at 0.7 of its size, and its two buttons are placed 70
			// scaled units above its scaled bottom.
			float pingx = (Screen.width - pingjia.width * scale *Common.iScreenSize) / 2;
			float pingy =  Screen.height / 6;
			GUI.skin = gameSkin;
			if(pingjia)
				GUI.DrawTexture(new Rect(pingx,pingy,pingjia.width * scale *Common.iScreenSize,pingjia.height * scale * Common.iScreenSize),pingjia);
			// Both buttons return to STATE_RESULT; only yes also opens an external URL with
			// Application.OpenURL.
			if(GUI.Button(new Rect(pingx + 20 * Common.iScreenSize,pingy + (pingjia.height * scale - 70) * Common.iScreenSize,120 * Common.iScreenSize,60 * Common.iScreenSize),yes))
			{
				main.iState = GameControl.GameState.STATE_RESULT;
				Application.OpenURL("market://details?id=APP_ID_PLACEHOLDER");
			}
			else if(GUI.Button(new Rect(pingx + (pingjia.width * scale - 140) * Common.iScreenSize,pingy + (pingjia.height * scale - 70) * Common.iScreenSize,120 * Common.iScreenSize,60 * Common.iScreenSize),late))
				main.iState = GameControl.GameState.STATE_RESULT;
		}
	}

	//氧气狗鱼的坐标
	public virtual Rect GetSpeedUPRect()
	{
		// Repeats the gauge layout from OnGUI, including the MODEL_O shift below the oxygen bar,
		// so other code can locate the gauge.
		int speedupW = (int)(speedupGUI0.width * Common.iScreenSize);
		int speedupH = (int)(speedupGUI0.height * Common.iScreenSize);
		int speedupX = (int)(Screen.width - 5 * Common.iScreenSize - speedupW);
		int speedupY = Common.adbH;
		
		if(main.GetModel () == GameControl.GameModel.MODEL_O)
		{
			speedupY += (int)(o2_bg.height * Common.iScreenSize);
		}
		
		return new Rect(speedupX,speedupY,speedupW,speedupH);
	}
	//获取金币面板的坐标大小
	public virtual Rect GetMoneyRect()
	{
		// The money icon's area widened by 50 scaled units to cover the digits after it.
		return new Rect(0,Common.adbH,(money.width + 50) * Common.iScreenSize,money.height * Common.iScreenSize);
	}
	
	//绘制金币的数字
	public virtual void drawMoneyNum(int num,int numIndex,int xPos,int yPos)
	{
		// Index 0 selects moneyNums0 and index 1 selects moneyNums1; any other value keeps the
		// current Common.number. Digits are drawn at 0.8 size.
		if (numIndex == 0) Common.number = moneyNums0;
		else if (numIndex == 1) Common.number = moneyNums1;
		Common.DrawNumberInSize (num, 1, xPos, yPos, 0.8f);
	}

	//获得金币
	public virtual void GetMoney()
	{
		// Starts the digit flash that Update steps down to 0.
		moneyNumIndex = 2;
		moneyTime = 0.05f;
	}

	//设置界面点击声音
	public virtual void bottonAudio()
	{
		// Shared click sound for the panel buttons.
		main.PlayerAudio(GameControl.AUDIOS.BUTTON);
	}
	
	//绘制恭喜界面
	public virtual void drawGongxi()
	{
		// Shows for the 3 seconds set by toGongxi, counting down on Repaint events only and
		// clamping at 0.
		if(gongxiTime > 0)
		{
			if(Event.current.type == EventType.Repaint) gongxiTime -= Time.deltaTime;
			if(gongxiTime <= 0) gongxiTime = 0;
			float fPos = 28 * Common.iScreenSize;
			// Centres the gongxi image, four digit slots of 28 scaled units each, and mi. With a
			// screen width of 800, a scale of 1, gongxi 200 wide and mi 40 wide: gx =
			// (800-200-112-40)/2 = 224, the digits start at 424 and mi at 536.
			float gx = (Screen.width - gongxi.width * Common.iScreenSize - fPos * 4 - mi.width * Common.iScreenSize)/2;
			int gy = Screen.height / 3 ;
			GUI.DrawTexture(new Rect(gx,gy - gongxi.height/2 * Common.iScreenSize,gongxi.width * Common.iScreenSize,gongxi.height * Common.iScreenSize),gongxi);
			Common.number = moneyNums0;
			// Common.number is set to moneyNums0 just above and index 2 keeps it, so the number is
			// drawn in moneyNums0.
			drawMoneyNum(gongxiMi,2,(int)(gx + gongxi.width * Common.iScreenSize),(int)(gy - 26 * Common.iScreenSize));
			GUI.DrawTexture(new Rect(gx + gongxi.width * Common.iScreenSize + fPos * 4,gy - mi.height/2 * Common.iScreenSize,mi.width * Common.iScreenSize,mi.height * Common.iScreenSize),mi);
		}
	}

	public virtual void toGongxi(int m)
	{
		// Shows m for three seconds.
		gongxiTime = 3;
		gongxiMi = m;
	}

	//绘制提示
	public virtual void toTips(int index)
	{
		// index selects a texture in tips, so it must be a valid index of that array; the tip
		// lasts two seconds.
		tipsTime = 2;
		tipsIndex = index;
	}
	
	//绘制提示
	public virtual void drawTips()
	{
		if (tipsTime > 0) {
			// Alpha is the remaining share of the two seconds: 2 s gives 1, and 1 s gives 0.5.
			float iAlp = tipsTime / 2f;
			Color col = GUI.color;
			col.a = iAlp;
			GUI.color = col;
			GUI.DrawTexture (new Rect (Screen.width / 2 - tips [tipsIndex].width / 2 * Common.iScreenSize, Screen.height / 6, tips [tipsIndex].width * Common.iScreenSize, tips [tipsIndex].height * Common.iScreenSize),tips[this.tipsIndex]);
			// Alpha is set back to 1 so that later GUI drawing is not faded.
			iAlp = 1;
			col = GUI.color;
			col.a = iAlp;
			GUI.color = col;
		}
	}
	
	//更新弹出提示框
	public virtual void updateTips()
	{
		if (tipsTime > 0) {
			tipsTime -= Time.deltaTime;
			// Clamps at 0 so the tip checks elsewhere see it as finished.
			if (tipsTime <= 0) tipsTime = 0;
		}
	}


	public virtual void LoadGameLevelSussce()
	{
		// Resource names count from 1, so level index 0 loads game_levelB1; the OPEN_LEVEL panel
		// skips the image while the field is null.
		gameLevelBName = (Texture2D)Resources.Load ("game_levelB"+(Common.iCurGameLevel+1));
	}

	/// <summary>
	/// Empty body.
	/// </summary>
	public virtual void Main()
	{

	}
}
