namespace form
{
	public partial class GameForm : MyFormBase
	{
		// システムセーブ (Deserialize_sys は NewGamePara より前に読むので、ここで確保)
		internal static int[] DM_On = new int[6];
		/// <summary>
		/// Sized here rather than in NewGamePara because the system save is deserialized before
		/// NewGamePara runs. An allocation made there would come too late for that read. Indices
		/// run 0..149, the same as KentikuRaikyaku. Keep the two lengths equal if they are indexed
		/// with the same value. sbyte elements hold only -128..127. Arithmetic on them yields int,
		/// and casting back wraps silently in the default unchecked context: (sbyte)(127 + 1) is
		/// -128.
		/// </summary>
		internal static sbyte[] KentikuLevel = new sbyte[150];
		internal static int[] KentikuRaikyaku = new int[150];
		/// <summary>
		/// KirokuName, KirokuSuzi and KirokuTouroku all hold exactly two entries, so valid indices
		/// are 0 and 1 for each. KirokuName starts as two null strings, and the other two start at
		/// zero. KirokuSuzi is long, so it does not wrap at int.MaxValue (2147483647).
		/// </summary>
		internal static string[] KirokuName = new string[2];
		internal static long[] KirokuSuzi = new long[2];
		internal static sbyte[] KirokuTouroku = new sbyte[2];
		/// <summary>
		/// Both map-field arrays hold ten entries, indices 0..9, and start at zero. MapFieldEnabled
		/// and the other map-field arrays declared further down are not allocated here. Do not
		/// assume they have the same length.
		/// </summary>
		internal static int[] MapFieldClear = new int[10];
		internal static int[] MapFieldToro = new int[10];
		/// <summary>
		/// Fifty entries, indices 0..49, all zero until the system save fills them. sbyte limits
		/// each value to -128..127.
		/// </summary>
		internal static sbyte[] SenmonEnabled = new sbyte[50];
		/// <summary>
		/// Two entries, indices 0 and 1, both 0 until loaded or set.
		/// </summary>
		internal static int[] SoundVolume = new int[2];

		// 画面・メニュー
		internal static int CameraZenkaiX;
		/// <summary>
		/// Nothing from here on has an initializer. Every array and string stays null and every
		/// number stays 0 until other code assigns it. Reading an element here before that throws
		/// NullReferenceException, so only the system-save block above can safely be read first.
		/// </summary>
		internal static int DisplayX;
		internal static int DisplayY;
		internal static sbyte[] FormBackX;
		internal static sbyte[] FormBackY;
		internal static sbyte[] FormPageBack;
		internal static int[] KeyDown;
		internal static int MainModeZenkai;
		internal static int[] MenuNew;
		internal static int[] MenuTime;
		internal static int[] MenuZenkaiY;
		internal static int ModeFormZenkai;
		internal static string SoftLabelTemp1;
		internal static string SoftLabelTemp2;
		internal static sbyte[] StatusBackX;
		internal static sbyte[] StatusBackY;
		/// <summary>
		/// VIEW_H and VIEW_W start at 0 until set. Dividing by either before then throws
		/// DivideByZeroException in integer arithmetic.
		/// </summary>
		internal static int VIEW_H;
		internal static int VIEW_W;
		internal static int errorFunc_;

		// 画像と枚数
		internal static int DDBillMax;
		internal static int DDBirdMax;
		internal static int DDBodyMax;
		internal static int DDBodyOpMax;
		internal static int DDEffectMax;
		internal static int DDFaceMax;
		internal static int DDRoadMax;
		/// <summary>
		/// Each image array is null until assigned. Once created, its elements also start as null,
		/// so a slot that was never loaded still throws on use.
		/// </summary>
		internal static bririlin.unity.ui.Image[] imgAnimal;
		internal static bririlin.unity.ui.Image[] imgBill;
		internal static bririlin.unity.ui.Image[] imgBird;
		internal static bririlin.unity.ui.Image[] imgBody;
		internal static bririlin.unity.ui.Image[] imgBodyOp;
		internal static bririlin.unity.ui.Image[] imgEffect;
		internal static bririlin.unity.ui.Image[] imgEvent;
		internal static bririlin.unity.ui.Image[] imgFace;
		internal static bririlin.unity.ui.Image[] imgRoad;

		// デバッグ
		internal static int DDBGM;
		internal static int DDSE;
		internal static int DebugHumanAlpha;
		internal static int DebugHumanDirec;
		internal static int DebugScrollBar;
		internal static int DebugStatusY;

		// 時間・町
		internal static string[] AisyoName;
		internal static int[] ClearMax;
		internal static int[] ClearPoint;
		internal static int GameEndYear;
		internal static string[] KenkyuName;
		internal static int[] KenkyuPoint;
		internal static string[] ParaName;
		internal static int[] SaigaiWeek;
		internal static sbyte[] SchoolCar;
		internal static int SeasonGraph;
		/// <summary>
		/// Held as long, so sums with int operands widen to long and do not wrap at 2147483647.
		/// Assigning it back to an int needs an explicit cast that drops the high bits. For
		/// example, (int)3000000000L becomes -1294967296.
		/// </summary>
		internal static long Shikin;
		internal static string[] StarName;
		/// <summary>
		/// A three-level jagged array, where each level is a separate allocation. SyusiList[i] and
		/// SyusiList[i][j] can each be null, or differ in length from their siblings, until filled.
		/// Check the length at each level rather than assuming a rectangular shape.
		/// </summary>
		internal static int[][][] SyusiList;
		internal static int TaikenEnd;
		internal static int TimeDay;
		internal static int TimeDayWidth;
		internal static int TimeHour;
		internal static int TownGokigen;
		internal static int[] TownKakoKokudaka;
		internal static int[] TownKakoUriage;
		internal static int TownKokudakaKiso;
		internal static int[] TownListKokudaka;
		internal static string TownName;
		internal static int[] TownRank;
		internal static sbyte TownStar;

		// セーブ
		internal static int SaveSlot;
		/// <summary>
		/// 0 until assigned. Any comparison against this value before the save data is read sees 0.
		/// </summary>
		internal static int SaveVersion;
		internal static string[] SlotName;
		internal static int[] SlotTimeDay;

		// 計算用テーブル
		internal static int[] AnimeKazi;
		internal static int[] AnimeKemuriY;
		internal static int[] AroundX;
		internal static int[] AroundY;
		internal static int[][] MTakasaBox;
		internal static int[] SerchAroundX;
		internal static int[] SerchAroundY;
		internal static int[] TakasaMy3CX;
		internal static int[] TakasaMy3CY;
		internal static int[] TakasaMy3WY;
		internal static int[] TakasaMy3ZY;
		internal static int[] WalkAnime;
		/// <summary>
		/// A jagged table: each atantbl[i] is its own short[] and may differ in length. Values are
		/// confined to the short range, and results read from it promote to int in arithmetic.
		/// </summary>
		internal static short[][] atantbl;
		internal static int[] costbl;
		internal static int[] sintbl;

		// 雲
		internal static int[] CloudCX;
		internal static int[] CloudCY;
		internal static int[] CloudRain;
		internal static int[] CloudTakasaY;
		internal static int[] CloudWX;
		internal static int[] CloudWY;
		internal static int[] CloudX;
		internal static int[] CloudY;

		// 鳥
		internal static short[][] BirdAverageX;
		internal static short[][] BirdAverageY;
		internal static int[] BirdDegree;
		internal static int[] BirdEnabled;
		internal static int[] BirdGraph;
		internal static int BirdMax;
		internal static int[] BirdMode;
		internal static int[] BirdObjec;
		internal static int[] BirdPX;
		internal static int[] BirdPY;
		internal static int[] BirdSpeed;
		internal static int[] BirdTime;
		internal static int[] BirdX;
		internal static int[] BirdY;

		// イベント・会話・吹き出し
		internal static int[] EventCall;
		internal static string EventCaption;
		internal static sbyte[] EventDayCall;
		internal static int[] EventGraphAnime;
		internal static int EventGraphic;
		internal static int[][] EventKokudaka;
		internal static short[] EventMode;
		internal static sbyte[] EventMonthCall;
		internal static int[] EventTemp;
		internal static int[] EventTemp2;
		internal static sbyte[] EventYearCall;
		internal static int EventYesNo;
		internal static short[] FukiCX;
		internal static short[] FukiCY;
		internal static string[] FukiText;
		internal static string[] FukiText2;
		internal static short[] FukiWX;
		internal static short[] FukiWY;
		internal static short[] FukiZWX;
		internal static short[] FukiZX;
		internal static short[] FukiZY;
		internal static short[] HelpTalk;
		internal static string[] KaiwaLine;
		internal static int KaiwaNextNews;
		internal static short[] NewsTalk;
		/// <summary>
		/// long elements, so values beyond the int range fit without wrapping.
		/// </summary>
		internal static long[] RefreshEvent;

		// 建物の種類
		internal static short[][] KaishaPList;
		internal static short[] KaishaPListMax;
		internal static sbyte[] KaishaPListNew;
		internal static short[] KenPlusCX;
		internal static short[] KenPlusCY;
		internal static short[] KenPlusPoint;
		internal static short[] KenPlusSY;
		internal static short[] KenPlusWX;
		internal static short[] KenPlusWY;
		internal static short[] KenPlusX;
		internal static short[] KenPlusY;
		internal static int[] KentikuActionMax;
		internal static int KentikuAdFormX;
		internal static sbyte[] KentikuBarY;
		internal static sbyte[] KentikuBillMax;
		internal static sbyte[] KentikuFormX;
		internal static int[] KentikuGraph;
		internal static int[] KentikuHX;
		internal static int[] KentikuHY;
		internal static int[][] KentikuHanbai;
		internal static int[] KentikuHiyou;
		internal static sbyte[] KentikuInMax;
		internal static int[] KentikuIzihi;
		/// <summary>
		/// A three-level jagged array like SyusiList. Allocating the outer array leaves every inner
		/// slot null. Each inner array must be created before it is indexed.
		/// </summary>
		internal static sbyte[][][] KentikuKenkyu;
		internal static sbyte[] KentikuKoumoku;
		internal static int[] KentikuKouziTime;
		internal static sbyte[] KentikuLook;
		internal static int[][] KentikuLvUpRaikyaku;
		internal static int KentikuMaxKenkyu;
		internal static string[] KentikuMemo;
		internal static string[] KentikuName;
		/// <summary>
		/// Each KentikuNinki[i] is a separate sbyte[], which is null until created. Its values stay
		/// within -128..127.
		/// </summary>
		internal static sbyte[][] KentikuNinki;
		internal static sbyte[] KentikuNoTurn;
		internal static int[] KentikuNukemiti;
		internal static short[] KentikuNumber;
		internal static sbyte[] KentikuPointIndex;
		internal static int[] KentikuPointMax;
		internal static int[] KentikuRieki;
		internal static int[] KentikuSY;
		internal static int[][] KentikuSeichoMax;
		internal static sbyte[] KentikuSeigen;
		/// <summary>
		/// A jagged short array three levels deep. Elements are limited to -32768..32767, and inner
		/// lengths may differ per entry.
		/// </summary>
		internal static short[][][] KentikuSeikaku;
		internal static short[][] KentikuShort;
		internal static int[] KentikuSyukaku;
		internal static short[] KentikuTimeKenkyu;
		internal static int[] KentikuUse;
		internal static int[] KentikuZX;
		internal static int[] KentikuZY;

		// 建物 (町に建てたもの)
		internal static sbyte[] BillEnabled;
		internal static short[] BillGraph;
		internal static int[] BillHomeMax;
		internal static sbyte[] BillInMax;
		internal static sbyte[] BillInNow;
		internal static short[] BillKaziMode;
		internal static short[] BillKaziPower;
		internal static short[] BillKaziTime;
		internal static int[] BillKokudaka;
		internal static sbyte[] BillMast;
		internal static short[] BillMeet;
		internal static string[] BillName;
		internal static short[] BillNumber;
		internal static short[] BillObjec;
		internal static sbyte[] BillPlantIndex;
		internal static sbyte[][] BillPlantKakoIndex;
		internal static int[][] BillPlantKakoNedan;
		internal static int[] BillPlantMost;
		internal static int[] BillPlantNedan;
		internal static sbyte[] BillPlantStep;
		internal static short[] BillPlantTime;
		internal static short[][] BillPlusObjec;
		internal static sbyte[] BillPlusObjecMax;
		internal static short[] BillRaikyaku;
		internal static int[] BillRieki;
		internal static short[] BillSeichoMax;
		internal static short[] BillSeichoNow;
		internal static int[] BillTime;
		internal static sbyte[] BillUpHanbai;
		internal static sbyte[][] BillUpPara;
		internal static short[] BillWaitMax;
		internal static short[] BillZenkaiKokudaka;

		// 人間
		internal static short[][] BodyFace;
		internal static int[] BodySeibetu;
		internal static int[] BodySyurui;
		internal static sbyte[] HumanActionMode;
		internal static short[] HumanActionTime;
		internal static short[] HumanAnime;
		internal static short[][] HumanAverageX;
		internal static short[][] HumanAverageY;
		internal static short[] HumanBackTime;
		internal static short[] HumanBill;
		internal static sbyte[] HumanBillData;
		internal static short[] HumanBillMax;
		internal static sbyte[] HumanBillMode;
		internal static sbyte[] HumanBillWaitCount;
		internal static sbyte[][] HumanByte;
		internal static sbyte[] HumanCarCount;
		internal static int HumanCarDistan;
		internal static sbyte[] HumanCarIndex;
		internal static sbyte[] HumanCarYoyaku;
		internal static sbyte[] HumanChangeCar;
		internal static sbyte[] HumanChangeTime;
		internal static int[] HumanChokin;
		internal static short[][] HumanData;
		internal static sbyte[][] HumanDayAction;
		internal static short[] HumanDegree;
		internal static sbyte[] HumanEnabled;
		internal static sbyte[] HumanFace;
		internal static sbyte[] HumanFireNow;
		internal static sbyte[] HumanFish;
		internal static sbyte[][] HumanFriend;
		internal static short[] HumanGoMeet;
		internal static sbyte[] HumanGoTime;
		internal static short[] HumanGoalLong;
		internal static sbyte[] HumanGyoretu;
		internal static sbyte[][] HumanHaveCar;
		internal static sbyte[] HumanHeartIndex;
		internal static sbyte[] HumanHeartTime;
		internal static short[] HumanHome;
		internal static sbyte[] HumanJobIndex;
		internal static short[] HumanJobKeiken;
		internal static sbyte[] HumanKigae;
		internal static short[] HumanLastPX;
		internal static short[] HumanLastPY;
		internal static int HumanMax;
		internal static sbyte[] HumanMeetHost;
		internal static short[] HumanMeetWait;
		internal static sbyte[] HumanMode;
		internal static sbyte[] HumanNarabuDirec;
		internal static short[] HumanNarabuIndex;
		internal static sbyte[] HumanNarabuLock;
		internal static sbyte[] HumanNarabuNon;
		internal static short[] HumanNextBill;
		internal static short[] HumanNextFuki;
		internal static short[] HumanObjec;
		internal static sbyte[] HumanPMax;
		internal static sbyte[] HumanPNow;
		internal static int[][] HumanPX;
		internal static int[][] HumanPY;
		internal static int HumanRange;
		internal static int[] HumanRoadCancel;
		internal static sbyte[] HumanStatus;
		internal static short[] HumanStop;
		internal static sbyte[] HumanSyurui;
		internal static int[] HumanTanka;
		internal static sbyte[] HumanTempAnime;
		internal static int[] HumanTime;
		internal static short[] HumanWalkLong;
		internal static int HumanWidthDistan;
		/// <summary>
		/// short coordinates range -32768..32767. Adding to them yields int, and storing back with
		/// (short) wraps without an exception: (short)(32767 + 1) is -32768.
		/// </summary>
		internal static short[] HumanX;
		internal static short[] HumanY;
		internal static short[] HumanZX;
		internal static short[] HumanZY;
		internal static short[] HumanZyumin;

		// 住民
		internal static int IzyuJobIndex;
		internal static sbyte[] IzyuList;
		internal static int IzyuZyuminIndex;
		internal static sbyte[] ZyuminBody;
		internal static sbyte[] ZyuminEnabled;
		internal static sbyte[] ZyuminFace;
		internal static string[] ZyuminFrom;
		internal static sbyte[] ZyuminHuman;
		internal static sbyte[] ZyuminJobIndex;
		internal static sbyte[][] ZyuminJobLevel;
		internal static string[] ZyuminName;
		internal static string[] ZyuminNameMoto;
		internal static int[][] ZyuminNewFace;
		internal static string[] ZyuminNewName;
		internal static short[][] ZyuminParaMoto;
		internal static short[][] ZyuminParaNow;
		internal static int[] ZyuminPoint;
		internal static short[] ZyuminPointIndex;
		internal static sbyte[] ZyuminRank;
		internal static sbyte[] ZyuminSeibetu;
		internal static sbyte[] ZyuminSyurui;
		internal static sbyte[] ZyuminWalkLong;
		internal static int humanindex;
		internal static int isFirst;

		// 行列
		internal static short[][] GyoretuAnime;
		internal static sbyte[] GyoretuEnabled;
		internal static short[][] GyoretuHuman;
		internal static sbyte[] GyoretuMax;
		internal static short[] GyoretuRyoko;
		internal static sbyte[][] GyoretuVisible;
		internal static short[][] GyoretuX;
		internal static short[][] GyoretuY;

		// 集まり
		internal static int[] MeetBill;
		internal static sbyte[] MeetEnabled;
		internal static int[] MeetFirstTime;
		internal static int[] MeetHumanMax;
		internal static short[][] MeetHumanMaxList;
		internal static int[] MeetHumanNow;
		internal static short[][] MeetHumanNowList;
		internal static short[] MeetList;
		internal static int[] MeetMode;
		internal static int[] MeetNextKigae;
		internal static int[] MeetTime;

		// オブジェクト
		internal static short[] ObjecBill;
		internal static short[] ObjecCX;
		internal static short[] ObjecCY;
		internal static sbyte[] ObjecEnabled;
		internal static short[][] ObjecFukidasiIndex;
		internal static int[][] ObjecFukidasiPlus;
		internal static short[][] ObjecFukidasiTime;
		internal static sbyte[] ObjecHanten;
		internal static short[] ObjecHuman;
		internal static short[] ObjecKentiku;
		internal static short[] ObjecSY;
		internal static int[] ObjecSound;
		internal static sbyte[] ObjecSyurui;
		internal static short[] ObjecTX;
		internal static short[] ObjecTY;
		internal static sbyte[] ObjecTakasa;
		internal static short[] ObjecUpDown;
		internal static sbyte[] ObjecVisible;
		internal static short[] ObjecWX;
		internal static short[] ObjecWY;
		internal static short[] ObjecX;
		internal static short[] ObjecY;
		internal static int PointerBill;
		internal static int PointerObjec;

		// 旅行
		internal static int[] RyokoAddKokudaka;
		internal static int[] RyokoChokin;
		internal static int[] RyokoDay;
		internal static sbyte[] RyokoEnabled;
		internal static short[] RyokoManzokuMax;
		internal static short[] RyokoManzokuNow;
		internal static string[][] RyokoMemo;
		internal static string[] RyokoName;
		internal static sbyte[] RyokoPoint;
		internal static int[] RyokoPointIndex;
		internal static int[] RyokoVisit;
		internal static int[] RyokoWait;
		internal static int[] RyokoZyuminMax;
		internal static short[][] RyokoZyuminPoint;

		// 職業
		internal static sbyte[] JobEnabled;
		internal static short[] JobHiyou;
		internal static short[][] JobLevelKeiken;
		internal static string[] JobMemo;
		internal static string[] JobName;
		internal static short[][] JobParaPer;
		internal static int[] JobPoint;
		internal static int[] JobPointIndex;

		// 藩
		internal static int[] HanBody;
		internal static sbyte[] HanEnabled;
		internal static int[] HanFace;
		internal static int[] HanKokudaka;
		internal static string[] HanName;
		internal static int[] HanPoint;
		internal static int[] HanPointIndex;

		// 名産
		internal static sbyte[] MeisanEnabled;
		internal static int[] MeisanHave;
		internal static int[] MeisanKokudaka;
		internal static string[] MeisanName;
		internal static int[] MeisanPoint;
		internal static int[] MeisanPointIndex;

		// 工芸
		internal static sbyte[][] KougeiAisyo;
		internal static sbyte[] KougeiEnabled;
		internal static sbyte[] KougeiGraph;
		internal static int[] KougeiHave;
		internal static int[] KougeiKokudaka_;
		internal static sbyte[] KougeiLevel;
		internal static int[] KougeiList;
		internal static string[] KougeiName;
		internal static int[] KougeiPoint;
		internal static int[] KougeiPointIndex;
		internal static int[][] KougeiUpPara;
		internal static int[] KougeiUsePara;
		internal static sbyte[] KougeiWalk;
		internal static sbyte[] KougeiZairyoKen;

		// 道具
		internal static int ItemBill;
		internal static sbyte[] ItemEnabled;
		internal static sbyte[] ItemHave;
		internal static int ItemHuman;
		internal static int[][] ItemKenkyu;
		internal static string[] ItemMemo;
		internal static string[] ItemName;
		internal static int[] ItemPoint;
		internal static int[] ItemPointIndex;
		internal static sbyte[] ItemStar;

		// 専門
		internal static short[][] SenmonKentikuP;
		internal static int[] SenmonList;
		internal static string[] SenmonName;
		internal static int[] SenmonPointIndex;
		internal static short[] SenmonPointList;
		internal static int[][] SenmonUpKenkyu;
		internal static int[][] SenmonUpSeikaku;

		// マップ
		internal static sbyte[] MapFieldEnabled;
		internal static string[] MapFieldMemo;
		internal static string[] MapFieldName;
		internal static int[] MapFieldPoint;
		internal static int[] MapFieldPointIndex;

		// 競馬
		internal static int[] UmaGoalIndex;
		internal static int[] UmaRunMode;
		internal static int[] UmaRunSpeed;
		internal static int[] UmaTempAnime;
		internal static int[] UmaX;
		internal static int[] UmaY;

		// タイトル画面
		internal static int TitleBririlinTime;
		internal static int TitleBririlinX;
		internal static int[] TitleFukuyokaAnime;
		internal static int[] TitleFukuyokaFukiIndex;
		internal static int[] TitleFukuyokaFukiTime;
		internal static int[] TitleFukuyokaGet;
		internal static int[] TitleFukuyokaJump;
		internal static int[] TitleFukuyokaMode;
		internal static int[] TitleFukuyokaTime;
		internal static int[] TitleFukuyokaX;
		internal static int[] TitleFukuyokaY;
		internal static int[] TitleHumanAnime;
		internal static int[] TitleHumanFace;
		internal static int[] TitleHumanGoalX;
		internal static int TitleHumanMax;
		internal static int[] TitleHumanMode;
		internal static int[] TitleHumanTime;
		internal static int[] TitleHumanX;
		internal static int[] TitleHumanY;
		internal static int[] TitleItemIndex;
		internal static int[] TitleItemJumpY;
		internal static int[] TitleItemPowerX;
		internal static int[] TitleItemPowerY;
		internal static int[] TitleItemX;
		internal static int[] TitleItemY;
		internal static int TitleMenuTime;
		internal static int TitleMiniGameTime;
		internal static int TitleTime;

		// リスト
		internal static int[] List;
		internal static int NextKensakuLong;
		internal static int[] TList;
	}
}
