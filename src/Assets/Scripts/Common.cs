/*
 * Holds game-wide static settings, upgrade tables and saved progress shared across scenes.
 * ReadCommon loads every persisted value from PlayerPrefs and derives the current values: upgrade
 * stats, screen scale, per-level arrays and item and barrier weight tables. SaveCommon writes them
 * back, recomputes the derived values and reports flagged level heights as scores. The DrawNumber
 * methods render integers from the digit textures in number, scaled by iScreenSize. LoadLevel
 * records the target scene and routes through the Loading scene.
 */
using UnityEngine;
using System.Collections;

public class Common : MonoBehaviour {
	public string LANGUAGE="cn";
	
	public static string LANGUAGE_KEY="CurrentLanguage";
	public static int HEIGHT_TO_MONEY=2;
	public static string HEIGHT_TO_MONEY_KEY="HeightToMoney";
	//弹射板最长长度
	public static float[] LENGTH = {12,14,16,18,20,24};
	public static int MAX_LENGTH_LEVEL=1;
	public static int[] MAX_LENGTH_LEVEL_MONEY = {100,300,500,700,1000};
	/// <summary>
	/// Static initializers run in textual order, so this uses the default level 1: LENGTH[0] = 12.
	/// MAX_SPRINGBOARD below then becomes (int)(12/3) = 4 until ReadCommon reloads the level.
	/// </summary>
	public static float MAX_LENGTH = LENGTH[MAX_LENGTH_LEVEL-1];
	public static string MAX_LENGTH_KEY="SpringboardMaxLengthLevel";
	//弹射板最短长度
	public static float MIN_LENGHT = 3;
	//弹射板最大数量
	public static int MAX_SPRINGBOARD = (int)(MAX_LENGTH/MIN_LENGHT);
	//人气
	public static float[] REN = {10,15,20,25,30};
	public static int MAX_REN_LEVEL = 1;
	public static int[] MAX_REN_LEVEL_MONEY = {300,600,1200,2400};
	public static float MAX_REN=REN[MAX_REN_LEVEL-1];
	public static string MAX_REN_KEY="MaxRenLevel";
	//长度
	public static float[] LONG = {6,7,8,9,11,13};
	public static int MAX_LONG_LEVEL = 1;
	public static int[] MAX_LONG_LEVEL_MONEY = {300,600,1200,2400,4800};
	public static float MAX_LONG=LONG[MAX_LONG_LEVEL-1];
	public static string MAX_LONG_KEY="MaxLongLevel";
	//够语天赋
	public static int[] GOUYU = {0,1,2,3,4,5};
	public static int MAX_GOUYU_LEVEL = 1;
	public static int[] MAX_GOUYU_LEVEL_MONEY = {300,600,1200,2400,4800};
	public static int MAX_GOUYU=GOUYU[MAX_GOUYU_LEVEL-1];
	public static string MAX_GOUYU_KEY="MaxGouyuLevel";
	//智慧天赋
	public static int ZHI = 2;
	public static int MAX_ZHI_LEVEL = 1;
	public static int[] MAX_ZHI_LEVEL_MONEY = {5000,10000};
	/// <summary>
	/// The level does not affect this value; ReadCommon and SaveCommon both set it back to 1.
	/// </summary>
	public static int MAX_ZHI = 1;
	public static float MAX_ZHI_TIME = 7;
	public static int ZHI_VELOCITY=20;
	public static string MAX_ZHI_KEY="MaxZhiLevel";
	//艺术天赋
	public static int YI = 2;
	public static int MAX_YI_LEVEL = 1;
	public static int[] MAX_YI_LEVEL_MONEY = {250};
	/// <summary>
	/// Level 1 gives 1-1+2 = 2, and each extra level adds one.
	/// </summary>
	public static int MAX_YI=MAX_YI_LEVEL-1+YI;
	public static string MAX_YI_KEY="MaxYiLevel";
	//记录
	public static float RECORD_B=0;//传送门模式记录
	public static float RECORD_O=0;//无限模式记录
	public static string RECORD_B_KEY="RecodrB";
	public static string RECORD_O_KEY="RecordO";
	//金钱
	public static int MONEY=0;
	public static string MONEY_KEY="Money";
	//教学次数
	public static int TEACHING=1;
	public static string TEACHING_KEY="Teaching";
	
	public static GameControl.GameModel GAME_MODEL=GameControl.GameModel.MODEL_O;
	
	public static bool IsSound=true;
	public static int Volume=100;
	public const int ReadyTime=3;
	
	public static RuntimePlatform RP = Application.platform;
	
	/// <summary>
	/// The draw methods index this by digit value, so it needs ten textures in order 0 to 9 before
	/// any number is drawn.
	/// </summary>
	public static Texture2D[] number;
	
	/// <summary>
	/// Created by ReadCommon, so SaveCommon needs ReadCommon to have run first.
	/// </summary>
	public static int[] isHaveFish;
	public static int curFish;
	public static int adbH;
	public static string iNextScenes;
	
	public static int[] MAX_SPEEDUP = {10,9,7};//加速最大时间
	public static float MAX_SPEEDUP_TIME = 30f;
	public static int[] iBoardCountNeed = {10,5,5};//击中目标需击中跳板数量
	public static int adbHB;
	public static float iScreenSize=1;//移动平台屏幕适配大小
	
	public static int iCurGameLevel;
	public static bool iMusicOpen=true;
	public static bool iMusicEffectOpen=true;
	public static GAME_LEVEL_STATE[] iGameLevelStates;
	public static float[] iGameLevelHights;
	public static System.Collections.ArrayList iGameLevelItemPre;
	public static System.Collections.ArrayList iGameLevelBarrierPre;
	public static bool isBackMainMenu=false;
	public static bool isPingjia=false;
	
	public static bool isNeedPingjia=true;
	
	public static bool ADJOY;
	
	public static int[] HAVEFISH_MONEY={2500,5000};
	public static string HAVEFISH_KEY="HaveFish";
	
	public static bool isAD=true;
	
	public static string GAME_LEVEL_STATE_KEY="GameLevelState";
	public static string GAME_LEVEL_HIGHT_KEY="GameLevelHight";
	public static int GAME_LEVEL_NUM=10;
	/// <summary>
	/// This and the following per-level tables have GAME_LEVEL_NUM (10) entries, indexed by level
	/// number minus one.
	/// </summary>
	public static float[] GAME_COMPLETE_HIGHTS={70,150,100,200,200,200,150,150,200,200};
	public static float[] GAME_PERFECT_HIGHTS={400,450,450,500,500,450,450,300,450,700};
	
	public static float[] GAME_LEVEL_ITEM_HIGHTS={5f,3.5f,3f,3.5f,3f,3f,2f,2.5f,2.5f,2f};
	public static float[] GAME_LEVEL_BARRIER_HIGHTS={3f,3f,3.5f,3f,2f,3f,3f,2f,2f,2.5f};
	public static int[] GAME_LEVEL_FGS={1,2,1,4,3,2,2,3,3,4};
	public static int[] GAME_LEVEL_PERFECT_MONEYS={100,150,200,250,300,350,400,450,500,650};
	
	public static int[] GAME_LEVEL_MODELS={0,0,0,0,0,0,2,1,1,2};
	
	/// <summary>
	/// SubmitHighScore picks the leaderboard ID from here by level index.
	/// </summary>
	public static string[] GAME_LEVEL_GC_ID={"level1en","level2en","level3en","level4en","level5en","level6en","level7en","level8en","level9en","level10en"};
	
	public static bool OpenPingJia=true;
	public static string PINTJIA_KEY="Pingjia";
	public static bool isMoreGame=true;
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Every upgrade level defaults to 1 and is turned into its table value with level-1. A stored
	/// level of 0, or one past the table, throws an index error. For example, a stored length level
	/// of 3 gives LENGTH[2] = 16 and MAX_SPRINGBOARD = (int)(16/3) = 5.
	/// </summary>
	public static void ReadCommon() {
		MAX_LENGTH_LEVEL=PlayerPrefs.GetInt(MAX_LENGTH_KEY,1);
		MAX_LENGTH = LENGTH[MAX_LENGTH_LEVEL-1];
		MAX_SPRINGBOARD = (int)(MAX_LENGTH/MIN_LENGHT);
		
		MAX_REN_LEVEL=PlayerPrefs.GetInt(MAX_REN_KEY,1);
		MAX_REN = REN[MAX_REN_LEVEL-1];
		
		MAX_LONG_LEVEL=PlayerPrefs.GetInt(MAX_LONG_KEY,1);
		MAX_LONG=LONG[MAX_LONG_LEVEL-1];
		
		MAX_GOUYU_LEVEL=PlayerPrefs.GetInt(MAX_GOUYU_KEY,1);
		MAX_GOUYU=GOUYU[MAX_GOUYU_LEVEL-1];
		
		MAX_YI_LEVEL=PlayerPrefs.GetInt(MAX_YI_KEY,1);
		MAX_YI=MAX_YI_LEVEL-1+YI;
		
		MAX_ZHI_LEVEL=PlayerPrefs.GetInt(MAX_ZHI_KEY,1);
		MAX_ZHI=1;
		
		
		RECORD_B=PlayerPrefs.GetFloat(RECORD_B_KEY,0);
		RECORD_O=PlayerPrefs.GetFloat(RECORD_O_KEY,0);
		
		MONEY=PlayerPrefs.GetInt(MONEY_KEY,0);
		
		TEACHING=PlayerPrefs.GetInt(TEACHING_KEY,1);
		
		HEIGHT_TO_MONEY=PlayerPrefs.GetInt(HEIGHT_TO_MONEY_KEY,2);
		
		
		// The first fish is always owned; ownership of the other two comes from the keys HaveFish1
		// and HaveFish2.
		isHaveFish = new int[3];
		isHaveFish[0]=1;
		isHaveFish[1]=PlayerPrefs.GetInt(HAVEFISH_KEY+"1",0);
		isHaveFish[2]=PlayerPrefs.GetInt(HAVEFISH_KEY+"2",0);
		
		
		// Picks a UI scale from screen width. For example, 800 px falls in 720–1079 and gives 1.5;
		// widths of 1080 and above give 2.6.
		if(Screen.width<320)
			iScreenSize=0.5f;
		else if(Screen.width<480) 
			iScreenSize=0.65f;
		else if(Screen.width>=480&&Screen.width<640)
			iScreenSize=1f;
		else if(Screen.width>=640&&Screen.width<720)
			iScreenSize=1.3f;
		else if(Screen.width>=720&&Screen.width<1080)
			iScreenSize=1.5f;
		else
			iScreenSize=2.6f;
		
		
		// Per-level keys get the level index appended, e.g. GameLevelState3.
		// GameCenterEventListener.iHaveNewHights must have at least GAME_LEVEL_NUM entries.
		iGameLevelStates=new GAME_LEVEL_STATE[GAME_LEVEL_NUM];
		iGameLevelHights=new float[GAME_LEVEL_NUM];
		for(int i=0;i<GAME_LEVEL_NUM;i++){
			iGameLevelStates[i]=(GAME_LEVEL_STATE)PlayerPrefs.GetInt(GAME_LEVEL_STATE_KEY+i,0);
			iGameLevelHights[i]=PlayerPrefs.GetFloat(GAME_LEVEL_HIGHT_KEY+i,0);
			int temp = PlayerPrefs.GetInt("iHaveNewHights"+i,0);
			if(temp==0)
				GameCenterEventListener.iHaveNewHights[i]=false;
			else
				GameCenterEventListener.iHaveNewHights[i]=true;
		}
		
		// The first level is never left locked, whatever was stored.
		if(iGameLevelStates[0]==GAME_LEVEL_STATE.LOCK)
			iGameLevelStates[0]=GAME_LEVEL_STATE.OPEN;
		
		int tempOpen = PlayerPrefs.GetInt("iMusicOpen",1);
		if(tempOpen==0)
			iMusicOpen=false;
		else
			iMusicOpen=true;
			
		int tempOpenE = PlayerPrefs.GetInt("iMusicEffectOpen",1);
		if(tempOpenE==0)
			iMusicEffectOpen=false;
		else
			iMusicEffectOpen=true;
		
		
		//item barrier 百分比
		iGameLevelItemPre=new System.Collections.ArrayList(GAME_LEVEL_NUM);
		//Bomb,Boom,Propeller,Recovery,Miracle
		iGameLevelItemPre.Add(new float[]{30,20,10,10,10,0});
		// Each Add appends one level's weights in level order, so the list index is the level
		// index. Rows need not sum to 100: the first sums to 80 and this one to 90.
		iGameLevelItemPre.Add(new float[]{60,10,5,5,10,0});
		iGameLevelItemPre.Add(new float[]{30,10,10,10,30,0});
		iGameLevelItemPre.Add(new float[]{20,10,10,7,10,25});
		iGameLevelItemPre.Add(new float[]{25,15,15,10,10,5});
		iGameLevelItemPre.Add(new float[]{20,10,10,10,20,10});
		iGameLevelItemPre.Add(new float[]{20,20,25,15,10,5});
		iGameLevelItemPre.Add(new float[]{20,10,10,25,20,15});
		iGameLevelItemPre.Add(new float[]{20,10,20,25,15,10});
		iGameLevelItemPre.Add(new float[]{25,5,15,30,15,10});
		//Wall,Beer,Board,Penguins,Iceburg
		iGameLevelBarrierPre=new System.Collections.ArrayList(GAME_LEVEL_NUM);	
		// One row per level in level order. In the first level only the third kind has weight.
		iGameLevelBarrierPre.Add(new float[]{0,0,60,0,0});		
		iGameLevelBarrierPre.Add(new float[]{0,0,55,15,0});		
		iGameLevelBarrierPre.Add(new float[]{0,0,50,30,10});		
		iGameLevelBarrierPre.Add(new float[]{0,0,50,30,20});		
		iGameLevelBarrierPre.Add(new float[]{0,20,40,15,20});		
		iGameLevelBarrierPre.Add(new float[]{15,10,45,15,15});		
		iGameLevelBarrierPre.Add(new float[]{5,10,35,15,15});		
		iGameLevelBarrierPre.Add(new float[]{10,10,50,15,15});		
		iGameLevelBarrierPre.Add(new float[]{10,10,50,15,15});		
		iGameLevelBarrierPre.Add(new float[]{10,10,50,15,15});	
		
		int tmpPingjia=PlayerPrefs.GetInt(PINTJIA_KEY,0);
		if(tmpPingjia==0)
			isPingjia=false;
		else
			isPingjia=true;
	}
	/// <summary>
	/// Persists each upgrade level and also recomputes its derived value. Calling this after
	/// raising a level both saves the change and applies it.
	/// </summary>
	public static void SaveCommon() {
		PlayerPrefs.SetInt(MAX_LENGTH_KEY,MAX_LENGTH_LEVEL);
		MAX_LENGTH = LENGTH[MAX_LENGTH_LEVEL-1];
		MAX_SPRINGBOARD = (int)(MAX_LENGTH/MIN_LENGHT);
		
		PlayerPrefs.SetInt(MAX_REN_KEY,MAX_REN_LEVEL);
		MAX_REN = REN[MAX_REN_LEVEL-1];
		
		PlayerPrefs.SetInt(MAX_LONG_KEY,MAX_LONG_LEVEL);
		MAX_LONG=LONG[MAX_LONG_LEVEL-1];
		
		PlayerPrefs.SetInt(MAX_GOUYU_KEY,MAX_GOUYU_LEVEL);
		MAX_GOUYU=GOUYU[MAX_GOUYU_LEVEL-1];
		
		PlayerPrefs.SetInt(MAX_YI_KEY,MAX_YI_LEVEL);
		MAX_YI=MAX_YI_LEVEL-1+YI;
		
		PlayerPrefs.SetInt(MAX_ZHI_KEY,MAX_ZHI_LEVEL);
		MAX_ZHI=1;
		
		PlayerPrefs.SetFloat(RECORD_B_KEY,RECORD_B);
		PlayerPrefs.SetFloat(RECORD_O_KEY,RECORD_O);
		
		PlayerPrefs.SetInt(MONEY_KEY,MONEY);
		
		
		
		
		PlayerPrefs.SetInt(TEACHING_KEY,TEACHING);
		
		PlayerPrefs.SetInt(HEIGHT_TO_MONEY_KEY,HEIGHT_TO_MONEY);
		
		PlayerPrefs.SetInt(HAVEFISH_KEY+"1",isHaveFish[1]);
		PlayerPrefs.SetInt(HAVEFISH_KEY+"2",isHaveFish[2]);
		
		for(int i=0;i<GAME_LEVEL_NUM;i++){
			PlayerPrefs.SetInt(GAME_LEVEL_STATE_KEY+i, (int)iGameLevelStates[i]);
			PlayerPrefs.SetFloat(GAME_LEVEL_HIGHT_KEY+i, iGameLevelHights[i]);
			// A score is reported only for a level with a positive height and a set new-height
			// flag. The flag is saved as 1 or 0 and is not cleared here.
			if(iGameLevelHights[i]>0&&GameCenterEventListener.iHaveNewHights[i])
				SubmitHighScore(i,iGameLevelHights[i]);
			if(GameCenterEventListener.iHaveNewHights[i])
				PlayerPrefs.SetInt("iHaveNewHights"+i,1);
			else
				PlayerPrefs.SetInt("iHaveNewHights"+i,0);
		}
		
		// PlayerPrefs has no bool type, so flags are stored as 1 or 0.
		int tmpI=0;
		if(isPingjia)
			tmpI=1;
		else
			tmpI=0;
		PlayerPrefs.SetInt(PINTJIA_KEY,tmpI);
		
		//音乐开关
		if(iMusicOpen)
			PlayerPrefs.SetInt("iMusicOpen",1);
		else
			PlayerPrefs.SetInt("iMusicOpen",0);
			
		if(iMusicEffectOpen)
			PlayerPrefs.SetInt("iMusicEffectOpen",1);
		else
			PlayerPrefs.SetInt("iMusicEffectOpen",0);
	}
	
	public static void SubmitHighScore(int level,float score){
		// The height is scaled by 10 and truncated, e.g. 152.37 becomes 1523.
		GameCenterBinding.reportScore((long)(score*10),GAME_LEVEL_GC_ID[level]);
	}
	
	//绘制数字
	public static void DrawNumber(float num, int space, int x, int y) {
		DrawNumberInSize(num,space,x,y,1);
	}
	
	/// <summary>
	/// Sign and fraction are dropped, so -42.9 draws as 42. Each digit's char minus '0' selects its
	/// texture.
	/// </summary>
	public static void DrawNumberInSize(float num, int space, int x, int y, float size) {
		string digits=((int)System.Math.Abs(num)).ToString();
		float dx=x;
		for(int i=0;i<digits.Length;i++){
			Texture2D t=number[digits[i]-'0'];
			GUI.DrawTexture(new Rect(dx,y,t.width*size*iScreenSize,t.height*size*iScreenSize),t);
			// The spacing is scaled along with the digit width, so gaps grow with iScreenSize.
			dx+=(t.width*size+space)*iScreenSize;
		}
	}
	
	//右对齐,结束于x
	public static void DrawNumberRight(float num, int space, int x, int y, float size) {
		// Starting at -space counts gaps only between digits. Example: two 20 px digits, size 1,
		// space 2 give w = -2+22+22 = 42; at scale 1.5, drawing starts 63 px left of x.
		string digits=((int)System.Math.Abs(num)).ToString();
		float w=-space;
		for(int i=0;i<digits.Length;i++)
			w+=number[digits[i]-'0'].width*size+space;
		DrawNumberInSize(num,space,(int)(x-w*iScreenSize),y,size);
	}
	
	/// <summary>
	/// The target name is kept in iNextScenes, and the scene named Loading is loaded in its place.
	/// </summary>
	public static void LoadLevel(string name) {
		Loading.AddConrentsIndex();
		iNextScenes=name;
		Application.LoadLevel("Loading");
	}
	
}
