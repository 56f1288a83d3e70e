/*
 * Declares GameForm's state: public constants, a large set of static fields shared by every
 * GameForm and by the rest of the assembly, a smaller set of per-instance fields for build, touch,
 * camera and offscreen handling, and the constructor. The constructor passes 2 to the MyFormBase
 * constructor. It then stores the objects returned by AppData.GetInstance, Canvas.GetInstance and
 * FormManager.GetInstance in apdat_, canvas_ and formMan_. Fields without an initializer start at
 * 0, false or null. Any image, font, string or JRandom here therefore reads as null until some
 * other code assigns it.
 */
using bririlin.unity.ui;
using bririlin.unity.graphics;
using UnityEngine;
using java.util;
using main;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Public const values are copied into each assembly that is compiled against them, so a
		/// changed value reaches other assemblies only after they are rebuilt.
		/// </summary>
		public const int PINCH_SACLE_PADDING = 40;
		public const int STATE_MAIN = 0;
		public const int BOTTOM_INFO_BAR = 0;
		public const int VIEW_X = 0;
		public const int VIEW_Y = 0;

		/// <summary>
		/// From here on, static fields belong to the type rather than to a form, so every GameForm
		/// and any other code in the assembly reads and writes the same value; an explicit = 0
		/// gives the same value a static int already has by default.
		/// </summary>
		internal static int BririlinServer;
		internal static int AppliMode = 0;
		internal static int PointingDeviceOn = 0;
		internal static int ResourceVersion = 0;
		internal static int GameSpeed = 0;
		internal static int ScratchpadKeyDown = 0;
		internal static int ScratchChangeMode = 0;

		internal static int ErrorTime = 0;
		/// <summary>
		/// Static strings such as this one start as null, so reading its length or contents before
		/// an assignment throws a NullReferenceException.
		/// </summary>
		internal static string KisyuName;

		internal static int DebugBodyIndex;
		internal static int DebugFaceIndex;
		internal static int DebugVisNumber;
		internal static int DebugVisSyurui;

		internal static int DebugHumanFire;
		internal static int DebugBodyX;
		internal static int DebugBodyY;
		internal static int DebugFishX;
		internal static int DebugFishY;
		internal static int DebugTerminate;
		internal static int DebugCode;
		internal static int DebugPaintCode;
		internal static int DebugSubCode;
		internal static int DebugBackForm;
		internal static int DebugRyokoX;
		internal static int DebugEventX;
		internal static int DebugZyugyoX;
		internal static int DebugEventStartX;
		internal static int DebugFormY;
		internal static int DebugZougakuX;
		internal static int DebugEmulator;
		internal static int DebugSave;

		internal static int DebugObjecDraw;
		internal static int DebugDrawFlag;
		internal static int DebugAlphaDraw;
		/// <summary>
		/// Both of these start at 0 like every other static int here; the explicit initializer
		/// changes nothing about their starting value.
		/// </summary>
		internal static int DebugDCopyMode = 0;
		internal static int DebugDCopytest = 0;

		internal static int DebugHumanPataX;
		internal static int DebugHumanPataY;

		internal static int OffScreenMode;

		internal static int FukiMax;
		internal static int BodyFaceMax;

		internal static int ClearPointTotal = 0;

		/// <summary>
		/// MessageText to MessageNoSound form a group of seven fields that the MessageWait fields
		/// below repeat suffix for suffix with the same types, so code moving one set into the
		/// other has seven values to keep in step.
		/// </summary>
		internal static string MessageText;
		internal static int MessageColor;
		internal static int MessageIcon;
		internal static int MessageAnime;
		internal static int MessageTime;
		internal static int MessageMode;
		internal static int MessageNoSound;

		internal static string MessageWaitText;
		internal static int MessageWaitColor;
		internal static int MessageWaitIcon;
		internal static int MessageWaitAnime;
		internal static int MessageWaitTime;
		internal static int MessageWaitMode;
		internal static int MessageWaitNoSound;

		/// <summary>
		/// These race fields have no initializer, so each starts at 0 when the type is first used
		/// and keeps the last value written by any form.
		/// </summary>
		internal static int RaceTime;
		internal static int RaceMode;
		internal static int RaceStart;
		internal static int RaceGoal;
		internal static int RaceEnd;

		internal static int RaceCameraX = 0;
		internal static int RaceCameraMode = 0;

		internal static int UmaMax;
		internal static int UmaGraph;
		internal static int UmaHito;

		internal static int PanelMode;

		/// <summary>
		/// Each image reference starts as null until other code assigns it; imgInterface0 and
		/// imgComTouch_ are public rather than internal, so code outside the assembly can also read
		/// or replace them.
		/// </summary>
		internal static bririlin.unity.ui.Image imgOff;
		internal static bririlin.unity.ui.Image imgKazi;
		internal static bririlin.unity.ui.Image imgKirakira;
		internal static bririlin.unity.ui.Image imgBririlin;
		internal static bririlin.unity.ui.Image imgDataIcon;
		internal static bririlin.unity.ui.Image imgDataIcon2;
		internal static bririlin.unity.ui.Image imgCursorNo;
		internal static bririlin.unity.ui.Image imgChimpan;
		internal static bririlin.unity.ui.Image imgCloud;
		internal static bririlin.unity.ui.Image imgDestruct;
		internal static bririlin.unity.ui.Image imgFuki;
		internal static bririlin.unity.ui.Image imgFloorEdge;
		internal static bririlin.unity.ui.Image imgMain;
		internal static bririlin.unity.ui.Image imgNum;
		public static bririlin.unity.ui.Image imgInterface0;
		internal static bririlin.unity.ui.Image imgInterface1;
		internal static bririlin.unity.ui.Image imgInterface2;
		internal static bririlin.unity.ui.Image imgInterface3;
		internal static bririlin.unity.ui.Image imgInterface4;
		internal static bririlin.unity.ui.Image imgItem;
		internal static bririlin.unity.ui.Image imgKouzi;
		internal static bririlin.unity.ui.Image imgFire;
		internal static bririlin.unity.ui.Image imgFence;
		internal static bririlin.unity.ui.Image imgFence2;
		internal static bririlin.unity.ui.Image imgYorokobi;
		internal static bririlin.unity.ui.Image imgSeason;
		internal static bririlin.unity.ui.Image imgSeasonB;
		internal static bririlin.unity.ui.Image imgHito;
		internal static bririlin.unity.ui.Image imgUma;
		public static bririlin.unity.ui.Image imgComTouch_;

		internal static int KeyAnimeT;
		internal static int KeyAnimeMain;
		/// <summary>
		/// Public, unlike the neighbouring key fields, so it is reachable from outside the
		/// assembly.
		/// </summary>
		public static int KeyAnimeBird;
		internal static int KeyNext107;

		internal static int FormTime;
		internal static int FormTime2;
		internal static int FormUnload;

		internal static int GameClear;
		internal static int GameSeason;
		internal static int NenguTotal;

		internal static int SetFaceIndex;

		internal static int TownStart;
		/// <summary>
		/// Declared as sbyte, so it holds only -128 to 127; storing an int needs an explicit cast,
		/// which in an unchecked context keeps only the low eight bits, turning 200 into -56.
		/// </summary>
		internal static sbyte TownZisinIndex;
		internal static int TownZisinTime;
		internal static int TownKenMax;
		internal static int TownZyuminMax;
		internal static int TownKokudaka;
		internal static int TownHisyoGraph;
		internal static int KenkyuNoTime;
		internal static int KenkyuNoIndex;

		internal static int NewsDay;
		internal static string NewsTitle;
		internal static int NewsMode;
		internal static int NewsNextMode;
		internal static int NewsNextShikin;
		internal static int NewsNextShikinMode;

		internal static int KaiwaMax;
		internal static int KaiwaTime;
		internal static int KaiwaPage;
		internal static int KaiwaFaceG;
		internal static int KaiwaBodyG;
		
		internal static int KaiwaMoforiForm;

		internal static int KaiwaNextAction;
		internal static int KaiwaNextShikin;
		internal static int KaiwaNextShikinMode;
		internal static int KaiwaNextKenkyu;
		internal static int KaiwaNextKenkyuMode;
		internal static string KaiwaName;

		/// <summary>
		/// Time1 to Time7 are 64-bit longs, unlike the int fields around them, so they can hold
		/// values beyond int's 2,147,483,647 limit without wrapping.
		/// </summary>
		internal static long Time1;
		internal static long Time2;
		internal static long Time3;
		internal static long Time4;
		internal static long Time5;
		internal static long Time6;
		internal static long Time7;
		
		internal static int SetDrawAlpha;
		internal static int SetDrawWall;
		
		internal static int PointingDevicePower;
		
		internal static int SoundBGM;
		internal static int SoundNextBGM;
		internal static int SoundOffBGM;
		
		internal static int PreLoadSlot;
		internal static int KirokuLoad;
		
		/// <summary>
		/// Fields without static, starting here, are per instance: each GameForm keeps its own
		/// build, touch and autosave state, all false or 0 on a new form.
		/// </summary>
		public bool buildTrackX_;
		public bool buildTrachY_;
		public bool isBuildTrack_;

		public int buildDownX_;
		public int buildDownY_;
		public bool buildLock_;
		
		public int touchBuildDragFrame_;

		public bool touchSkip_;

		public bool autoSave_;

		internal static int KidouKaisuu;
		internal static int KidouAnime;
		
		internal static int SaveNowLoad;

		internal static int HelpX;
		
		internal static int EventSeitoMax;
		internal static int EventSuzi;
		internal static int EventSuzi2;
		internal static int EventMax;
		
		internal static int EventModoriForm;
		
		internal static int EventTextTime;
		
		internal static int EventNextGraph;
		internal static int EventNextShikin;
		internal static int EventNextShikinMode;
		internal static int EventNextLoad;

		internal static int EventActionMode;
		internal static int EventHuman;
		internal static int EventFukiIndex;
		internal static int EventFukiTime;
		internal static int EventObjecMode;
		internal static int EventJumpPower;
		internal static int EventJumpY;
		internal static int EventStringCenter;
		internal static int EventGraphMode;
		internal static int EventAnimaIndex;
		internal static int EventTargetHuman;
		internal static int EventSuccess;
		internal static int EventAnime;
		internal static int EventAnimeMode;
		internal static int EventTime;
		internal static int EventChinpan;
		internal static int EventBomb;
		
		internal static int KeyFlag;
		internal static int KeyTime;
		internal static int KeyPointerPower;
		internal static int KeyCameraTime;
		internal static int KeyPress;
		internal static int KeyRunOK;
		
		/// <summary>
		/// Static and without an initializer, so the same font reference is shared by every form
		/// and is null until assigned.
		/// </summary>
		internal static bririlin.unity.ui.Font font;
		
		internal static int GameStart;
		internal static int GameInstall;
		internal static int GameDownload;
		
		internal static int NewGameSet;
		
		internal static int ImageSizeMax;
		internal static int ImageSizeTotal;

		/// <summary>
		/// Public and static, so code anywhere can read or move CameraX and CameraY, and the change
		/// is seen by every form.
		/// </summary>
		public static int CameraX;
		public static int CameraY;
		
		internal static int DDCount;
		
		internal static int MapDrawFlag;
		internal static int TimeBarTime;
		internal static string TimeBarString;
		internal static int CameraZenkaiY;
		
		internal static int BombTime;
		internal static int BombKatati;
		internal static int BombX;
		internal static int BombY;
		
		internal static int ChosenHiyou;
		
		internal static int ChosenSuccess;
		internal static int ChosenSippai;
		internal static int ChosenKenkyuIndex;
		internal static int ChosenKenkyuPoint;
		internal static int ChosenPerSuccess;
		
		internal static int PointX;
		internal static int PointY;
		
		internal static int PointerMode;
		internal static int PointerIndex;

		internal static int PointerTime;

		internal static int PointerX;
		internal static int PointerY;

		internal static int PointerZenkaiX;
		internal static int PointerZenkaiY;
		internal static int PointerTimeHuman;

		internal static int PointerInfoTime;
		internal static int PointerInfoOut;
		internal static int PointerInfoObjec;
		internal static int PointerInfoBill;
		
		internal static int HosokuTime;
		internal static int HosokuSX;
		internal static int HosokuSY;
		internal static int HosokuGX;
		internal static int HosokuGY;
		internal static int TTakaOK;

		internal static int KentikuStep;
		internal static int KentikuHanten;
		internal static int KentikuX;
		internal static int KentikuY;
		internal static int KentikuX2;
		internal static int KentikuY2;
		internal static int KentikuIndex;
		internal static int KentikuMax;
		internal static int KenPlusMax;

		internal static int BillMax;
		internal static int BillIndex;
		
		internal static int RyokoMax;
		internal static int RyokoIndex;
		internal static int RyokoBG;
		
		internal static int ZyuminMax;
		internal static int ZyuminIndex;
		
		internal static int MeetListMax;
		internal static int MeetIndex;
		
		internal static int SceneMode;
		
		internal static int SceneGraph;
		internal static int SceneTime;

		internal static int SceneHome;

		internal static int SceneTimeNow;
		internal static int SceneTimeMax;
		internal static int SceneCount;
		internal static int SceneGokaku;
		internal static int SceneKouchoLeft;
		internal static int SceneKouchoRight;
		internal static int SceneHumanBack;
		internal static int SceneZenmenHumanY;

		internal static int SceneArchLeft;
		internal static int SceneArchRight;
		
		internal static int SceneStringMode;
		internal static int SceneStringTime;

		internal static int GyoretuIndex;
		internal static int HumanIndex;

		internal static int ObjecMax;
		internal static int ObjecRefresh;
		internal static int ObjecIndex;
		internal static int ObjecFukiNow;
		
		internal static int IzyuTime;
		
		internal static int JobMax;
		internal static int JobIndex;

		internal static int HanMax;
		internal static int HanIndex;

		internal static int MeisanMax;
		internal static int MeisanIndex;

		internal static int TListMax;
		internal static int ListMax;

		internal static int KougeiListMax;
		internal static int KougeiUseKokudaka;
		internal static int KougeiUseHanbai;
		internal static int KougeiUseWalk;
		internal static int KougeiMax;
		internal static int KougeiIndex;

		internal static int ItemMax;
		internal static int ItemIndex;
		internal static int ItemKoukaFuki;

		internal static int SenmonMode;
		internal static int SenmonListMax;
		internal static int SenmonMax;

		internal static int StatusX;
		internal static int StatusY;

		internal static int MapFieldMax;
		internal static int MapFieldIndex;

		internal static int ModeFormBack;
		internal static int MainForm;
		
		internal static int ModeForm;
		internal static int ModeNoAlpha;
		internal static int RefreshMode = 0;

		internal static int ZenkaiFormTime;

		internal static int FormZyuminBack;
		internal static int FormPageMax;
		internal static int FormPageNow;
		internal static int FormX;
		internal static int FormY;
		internal static int FormZyuminX;
		internal static int FormScrollMax;

		internal static int MenuSubY;
		internal static int ModeMenu;
		internal static int MenuSubTime;
		internal static int ModeCaption;

		internal static int YesNoX;
		internal static int MainMode;
		internal static string NetRank;
		internal static int NetTime = 0;
		
		/// <summary>
		/// A private two-element int array created once with each GameForm; only members of
		/// GameForm can reach it, and the same array instance lasts for the life of the form.
		/// </summary>
		private int[] getScaleRange_tmp = new int[2];
		
		internal static int NetPage;
		internal static int NetMode;
		internal static int NetPageNow;
		internal static int NetPageNext;
		internal static int NetPageZibun;
		internal static int NetPageOnZibun;
		
		/// <summary>
		/// These three repeat NetPageNow, NetPageNext and NetPageZibun under a Back prefix, giving
		/// a second, separate set of page values.
		/// </summary>
		internal static int NetPageBackNow;
		internal static int NetPageBackNext;
		internal static int NetPageBackZibun;

		/// <summary>
		/// Static and shared by all forms, whereas oldGameWidth_ and oldGameHeight_ below are kept
		/// separately for each instance.
		/// </summary>
		internal static int GameWidth;
		internal static int GameHeight;

		/// <summary>
		/// Static, yet assigned in the instance constructor, so each new GameForm overwrites the
		/// reference seen by all forms; canvas_ and formMan_ below are instance fields, so each
		/// form holds its own copy of the reference.
		/// </summary>
		static AppData apdat_;

		bririlin.unity.ui.Canvas canvas_;

		FormManager formMan_;

		/// <summary>
		/// scale_ is static and shared, while pinchScaleValue_ is per instance, so two forms can
		/// hold different pinch values but never different scale_ values.
		/// </summary>
		static public int scale_;
		public int pinchScaleValue_;

		public int state_;

		SubForm dialog_;
		SubForm menu_;
		int frame_;

		internal int TDragOn;
		internal int TDownX;
		internal int TDownY;
		internal int TDragStart;
		internal int TDown;
		internal int TRoadSkip;
		/// <summary>
		/// Built when the form is constructed by passing the dimension list {4, 4} to
		/// JTool.MakeArray; each GameForm gets its own array.
		/// </summary>
		internal int[][] TDownPo=JTool.MakeArray<int[][]>(new int[]{4, 4});

		/// <summary>
		/// Created with new at declaration, so these three are non-null on a fresh form and each
		/// GameForm has its own objects rather than shared ones.
		/// </summary>
		internal Vector3D touchCameraSpeed_ = new Vector3D();
		internal Vector3D touchCameraDecimal_ = new Vector3D();
		internal FastVector touchCameraPoint_ = new FastVector();

		Offscreen offGameScreen_;
		bool resetOffscreen_;

		bririlin.unity.ui.Image img;
		/// <summary>
		/// Static JRandom shared by every form; it is null until other code assigns it, so drawing
		/// numbers from it before then throws.
		/// </summary>
		internal static JRandom Rnd;
		int oldGameWidth_;

		int oldGameHeight_;

		/// <summary>
		/// Starts at -1 rather than the 0 that every other int field here starts with.
		/// </summary>
		public int select_ = -1;
		/// <summary>
		/// C# runs instance field initializers before the base(2) call, so select_,
		/// getScaleRange_tmp, TDownPo and the touch camera objects are already set if MyFormBase's
		/// constructor uses them, while apdat_, canvas_ and formMan_ stay unassigned until this
		/// body runs.
		/// </summary>
		public GameForm ()
			: base (2)
		{
			apdat_=AppData.GetInstance();
			
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();

			formMan_ = FormManager.GetInstance();

		}

		
		/// <summary>
		/// Declared after the constructor but still ordinary instance fields, so each new form
		/// starts with both set to false wherever they sit in the file.
		/// </summary>
		internal bool touchDragCamera_;
		internal bool touchBuildDrag_;
    }
}
