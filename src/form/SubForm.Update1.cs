/*
 * Per-frame input handling for the menu and form screens, with all state kept in static GameForm
 * fields. The modes ModeMenu, ModeForm and MainMode decide which branch reads the keys, and each
 * branch moves shared cursor fields (FormX, FormY, StatusX, StatusY, FormPageNow) and switches
 * ModeForm to open the next screen. Because the cursor fields are shared by every screen, each
 * transition resets them before it changes ModeForm. The top submenu is handled first and returns,
 * so a mode chosen there is only handled on a later call.
 */
using System;

using System.Collections.Generic;


using main;


using bririlin.common.cfg;


using bririlin.unity.ui;

using bririlin.unity.util;



namespace form
{

	public partial class SubForm:MyFormBase
	{
		/// <summary>
		/// Returns true on every path, so callers cannot use the result to tell which branch ran.
		/// </summary>
		public bool Update1()
		{
			// Forms are redrawn while the submenu is open and in modes 1 and 16; mode 1 calls
			// DrawAllForms again inside its own branch.
			if(GameForm.ModeMenu==1)
				formMan_.DrawAllForms();
			if(GameForm.ModeForm==1)
				formMan_.DrawAllForms();
			if(GameForm.ModeForm==16)
				formMan_.DrawAllForms();

			// Generic B-to-close shortcut. The inner test excludes ModeForm 0, so in effect it
			// only acts for a positive ModeForm missing from this list (mode 7, for example, is
			// closed only here). It clears both modes and returns at once.
			if(((GameForm.ModeForm==0)&&(GameForm.ModeMenu==1))||(GameForm.ModeForm>0))
			 if(GameForm.ModeForm!=0&&
			    GameForm.ModeForm!=1&&
			    GameForm.ModeForm!=6&&
			    GameForm.ModeForm!=8&&GameForm.ModeForm!=9&&
			    GameForm.ModeForm!=10&&
			    GameForm.ModeForm!=12&&
			    GameForm.ModeForm!=13&&
			    GameForm.ModeForm!=14&&
			    GameForm.ModeForm!=15&&
			   GameForm.ModeForm!=16&&
			    GameForm.ModeForm!=18&&
			    GameForm.ModeForm!=19&&

			    GameForm.ModeForm!=20&&

			    GameForm.ModeForm!=22&&
			    GameForm.ModeForm!=23&&
			    GameForm.ModeForm!=24&&
			    GameForm.ModeForm!=25&&
			    GameForm.ModeForm!=26&&
			    GameForm.ModeForm!=27&&
			    GameForm.ModeForm!=28&&
			    GameForm.ModeForm!=29&&
			    GameForm.ModeForm!=30&&
			    GameForm.ModeForm!=31&&
			    GameForm.ModeForm!=32&&
			   GameForm.ModeForm!=34&&
			   GameForm.ModeForm!=35&&
			    GameForm.ModeForm!=91&&
			    GameForm.ModeForm!=99&&
			    GameForm.ModeForm!=100)
			{	if(canvas_.CheckKeyPulse(Canvas.KEY_B))
				{	GameForm.ModeForm=0;
					GameForm.ModeMenu=0;
					GameForm.KeyTime=-999;
					return true;
		}	}

			// Top submenu of five rows, 0 to 4, which wrap: pressing up on row 0 gives -1, which
			// becomes 4.
			if(GameForm.ModeMenu==1&&GameForm.ModeForm==0)
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_UP)) GameForm.MenuSubY--;
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) GameForm.MenuSubY++;
				if(GameForm.MenuSubY<0) GameForm.MenuSubY=4;
				if(GameForm.MenuSubY>4) GameForm.MenuSubY=0;
				// B only clears ModeMenu and does not return, so an A or soft-label press in the
				// same frame is still checked below.
				if(canvas_.CheckKeyPulse(Canvas.KEY_B)){GameForm.ModeMenu=0;GameForm.KeyPress=0;}
				if(apdat_.IsPushSoftLabel(11))
				{	Canvas.OpenBrowser(GameDefines.URL_SITE);
					return true;
				}
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyPulse(Canvas.KEY_RIGHT))
				{	GameForm.MenuSubTime=0;
					// StatusY is restored from the last row remembered for the chosen entry, and
					// that entry's MenuNew mark is cleared.
					GameForm.StatusY=GameForm.MenuZenkaiY[GameForm.MenuSubY];
					GameForm.MenuNew[GameForm.MenuSubY]=0;

					// Entry 0 opens mode 1 with the cursor already on the grid row (FormY=1). The
					// first-time help line is shown once, guarded by HelpTalk[1].
					if(GameForm.MenuSubY==0)
					{	GameForm.ModeMenu=0;
						GameForm.FormX=0;GameForm.FormY=1;GameForm.StatusX=0;GameForm.StatusY=0;
						GameForm.MenuTime[1]=0;
						GameForm.FormPageNow=0;GameForm.KentikuHanten=-1;
						GameForm.ModeForm=1;
						if(GameForm.HelpTalk[1]==0)
						{	GameForm.HelpTalk[1]=1;
							GameForm.AddKaiwa("住民を増やすには|『入居募集』を建てます。",GameForm.ModeForm);
					}	}

					// Entry 1 collects every building with KentikuEnabled 2. Their sort keys start
					// at 0, and any building with research in progress gets -10. The insertion
					// sort stops on ties, so in-progress buildings move to the front and the rest
					// keep index order. For example, 3, 5, 7 with 7 in progress becomes 7, 3, 5.
					if(GameForm.MenuSubY==1)
					{	GameForm.ModeMenu=0;
						int swap;
						int[] time=new int[GameForm.KentikuMax];

						GameForm.ListMax=0;
						for(int k=0;k<GameForm.KentikuMax;k++)
						 if(GameForm.KentikuEnabled[k]==2)
						{	GameForm.List[GameForm.ListMax++]=k;
							if(GameForm.KentikuTimeKenkyu[k]>0) time[k]-=10;
						}
						for(int x=0;x<GameForm.ListMax;x++)
						 for(int y=x;y>0;y--)
							if(time[GameForm.List[y]]<time[GameForm.List[y-1]])
							 {	swap=GameForm.List[y-1];GameForm.List[y-1]=GameForm.List[y];GameForm.List[y]=swap;}
							else break;
						// With nothing to research, only a message is added, and both modes stay
						// at 0.
						if(GameForm.ListMax==0)
						{	GameForm.AddKaiwa("特に新しく研究できる建物はないようです。",0);
						}else{
							GameForm.StatusX=GameForm.StatusY=0;
							GameForm.FormX=GameForm.FormY=0;
							GameForm.KenkyuNoTime=0;
							GameForm.ModeForm=3;
						}
					}
					// Entries 2, 3 and 4 only set ModeForm; their cursors are left to those modes.
					if(GameForm.MenuSubY==2)
						GameForm.ModeForm=19;
					if(GameForm.MenuSubY==3)
						GameForm.ModeForm=8;
					if(GameForm.MenuSubY==4)
					{	GameForm.ModeForm=6;
				}	}
				return true;
			}
			// Debug mode 99 shifts the DebugHumanPata offsets. It does not return, so the ModeForm
			// branches still run in this frame.
			if(GameForm.MainMode==99)
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) GameForm.DebugHumanPataX++;
				if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) GameForm.DebugHumanPataX--;
				if(canvas_.CheckKeyRepeat(Canvas.KEY_UP)) GameForm.DebugHumanPataY--;
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) GameForm.DebugHumanPataY++;
				if(canvas_.CheckKeyPulse(Canvas.KEY_B)) GameForm.MainMode=0;
			}
			if(GameForm.MainMode==9)
			{	if(canvas_.CheckKeyPulse(Canvas.KEY_B)) GameForm.MainMode=0;
				// A restarts the race only once RaceEnd is 1.
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) && GameForm.RaceEnd==1)
				{	GameForm.RaceMode=0;GameForm.RaceTime=0;}
				return true;
			}

			// Mode 1 has a tab row (FormY 0, three tabs in FormX 0 to 2) above a grid of 2 columns
			// by 3 rows (StatusX 0 to 1, StatusY 0 to 2), paged by FormPageNow.
			if(GameForm.ModeForm==1)
			{	formMan_.DrawAllForms();
				if(GameForm.FormY==0)
				{	if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{	GameForm.FormX++;
						if(GameForm.FormX>2) GameForm.FormX=0;
						GameForm.FormPageNow=0;
					}
					if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{	GameForm.FormX--;
						if(GameForm.FormX<0)
						 GameForm.FormX=2;
						GameForm.FormPageNow=0;
					}
					if(canvas_.CheckKeyPulse(Canvas.KEY_B))
					{	GameForm.ModeForm=0;
						GameForm.KeyTime=-999;
					}
					if(canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{	GameForm.FormY=1;
						GameForm.StatusX=0;GameForm.StatusY=0;
				}	}else
				if(GameForm.FormY==1)
				{	if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{	GameForm.StatusX++;
						// Moving past either side column goes to the neighbouring tab, wraps over
						// the three tabs, and resets the row and the page.
						if(GameForm.StatusX>1)
						{	GameForm.StatusX=0;GameForm.StatusY=0;GameForm.FormPageNow=0;
							GameForm.FormX++;
							if(GameForm.FormX>2) GameForm.FormX=0;
					}	}
					if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{	GameForm.StatusX--;
						if(GameForm.StatusX<0)
						{	GameForm.StatusX=1;GameForm.StatusY=0;GameForm.FormPageNow=0;
							GameForm.FormX--;
							if(GameForm.FormX<0) GameForm.FormX=2;
						}
					}
					if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{	GameForm.StatusY--;
						// Going above row 0 or below row 2 scrolls FormPageNow by one step
						// instead, bounded by 0 and FormPageMax.
						if(GameForm.StatusY<0)
						{	GameForm.StatusY=0;if(GameForm.FormPageNow>0) GameForm.FormPageNow--;}
					}
					if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{	GameForm.StatusY++;
						if(GameForm.StatusY>2){GameForm.StatusY=2;if(GameForm.FormPageNow<GameForm.FormPageMax) GameForm.FormPageNow++;}
					}
					if(canvas_.CheckKeyPulse(Canvas.KEY_B))
					{	GameForm.ModeForm=0;
						GameForm.KeyTime=-999;
					}
					// The selected list slot is FormPageNow*2+StatusY*2+StatusX, so one page step
					// is one grid row of 2. For example, page 1, row 2, column 1 gives 2+4+1=7,
					// which needs ListMax above 7. SaveForm runs for any valid slot, but only the
					// listed KentikuMode values, or KentikuPoint 47, open mode 34.
					if(canvas_.CheckKeyPulse(Canvas.KEY_SOFT_1) && GameForm.ListMax>GameForm.FormPageNow*2+GameForm.StatusY*2+GameForm.StatusX)
						{	GameForm.SaveForm(GameForm.ModeForm);
						 	int k=GameForm.List[GameForm.FormPageNow*2+GameForm.StatusY*2+GameForm.StatusX];
							if(GameForm.KentikuMode[k]==2 ||GameForm.KentikuMode[k]==3
						    || GameForm.KentikuMode[k]==4 ||GameForm.KentikuMode[k]==5
						    || GameForm.KentikuMode[k]==6 ||GameForm.KentikuMode[k]==7
						    || GameForm.KentikuMode[k]==8 ||GameForm.KentikuMode[k]==10
						    || GameForm.KentikuPoint[k]==47)
						{	GameForm.KentikuIndex=GameForm.List[GameForm.FormPageNow*2+GameForm.StatusY*2+GameForm.StatusX];
							GameForm.StatusY=0;GameForm.FormX=0;GameForm.FormY=0;GameForm.FormPageNow=0;
							GameForm.ModeForm=34;
						}
					}
					// A starts placing the selected building on the map (PointerMode 1,
					// PointerIndex from KentikuPoint) and closes both modes. At most one help line
					// follows, in else-if order: index 26 once via HelpTalk[3], indexes 120 to 129
					// once via save int 4, then any index other than 2 once via save int 5.
					if(canvas_.CheckKeyPulse(Canvas.KEY_A) && GameForm.ListMax>GameForm.FormPageNow*2+GameForm.StatusY*2+GameForm.StatusX)
					{	GameForm.MessageTime=0;GameForm.KentikuStep=0;
						GameForm.PointerMode=1;
						GameForm.PointerIndex=GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow*2+GameForm.StatusY*2+GameForm.StatusX]];
						GameForm.MapDrawFlag=0;
						GameForm.SetCursorCamera();
						GameForm.KentikuHanten=0;
						GameForm.ModeForm=0;GameForm.ModeMenu=0;GameForm.KeyPress=0;
						if(GameForm.PointerIndex==26 && GameForm.HelpTalk[3]==0)
						{	GameForm.HelpTalk[3]=1;
							GameForm.AddKaiwa("ついにお城の建築ですね!!/お城は一度建てると撤去できないので今後の町の発展を考えて、場所を決めると良いと思います。",GameForm.ModeForm);
						}else if(apdat_.save_.ints[4]==0 && GameForm.PointerIndex>=120 && GameForm.PointerIndex<=129)
						{	apdat_.save_.ints[4]=1;
							GameForm.AddKaiwa(MyFormBase.LT("これから道路を敷きます!!|敷き始めたい場所をタッチで決めると、そのままドラッグで通路を伸ばせます。"),GameForm.ModeForm);
						}else if(apdat_.save_.ints[5]==0 && GameForm.PointerIndex!=2)
						{	apdat_.save_.ints[5]=1;
							GameForm.AddKaiwa(MyFormBase.LT("画面をスクロールしながら建てる場所を選びます。建物をタッチしながら動かせば細かい調整もできます。"),GameForm.ModeForm);
				}	}	}
				return true;
			}else
			if(GameForm.ModeForm==2)//施設変更
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{	GameForm.StatusY--;
					if(GameForm.StatusY<0)
					 {	GameForm.StatusY=0;
						GameForm.FormY--;
						if(GameForm.FormY<0)
						{	GameForm.StatusY=5;
							GameForm.FormY=GameForm.ListMax-5-1;
							if(GameForm.FormY<0) GameForm.FormY=0;
				}	}	}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{	GameForm.StatusY++;
					if(GameForm.StatusY>5)
					{	GameForm.StatusY=5;
						GameForm.FormY++;
						if(GameForm.FormY>GameForm.ListMax-5-1)
						{	GameForm.StatusY=0;
							GameForm.FormY=0;
				}	}	}
				if(canvas_.CheckKeyPulse(Canvas.KEY_B)){GameForm.ModeForm=0;}
				// In mode 2, A only checks that the slot is in range and performs no action.
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) && GameForm.FormY+GameForm.StatusY<GameForm.ListMax)
				{	
				}
			}else
			if(GameForm.ModeForm==3)
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{	GameForm.FormX++;
					if(GameForm.FormX>1) GameForm.FormX=0;
				}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{	GameForm.FormX--;
					if(GameForm.FormX<0)
					GameForm.FormX=1;
				}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{	GameForm.StatusY--;
					if(GameForm.StatusY<0)
					 {	GameForm.StatusY=0;
						GameForm.FormY--;
						if(GameForm.FormY<0)
						{	GameForm.StatusY=5;
							GameForm.FormY=GameForm.ListMax-5-1;
							if(GameForm.FormY<0) GameForm.FormY=0;
				}	}	}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{	GameForm.StatusY++;
					if(GameForm.StatusY>5)
					{	GameForm.StatusY=5;
						GameForm.FormY++;
						if(GameForm.FormY>GameForm.ListMax-5-1)
						{	GameForm.StatusY=0;
							GameForm.FormY=0;
				}	}	}
				if(canvas_.CheckKeyPulse(Canvas.KEY_B)){GameForm.ModeForm=0;}
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) && GameForm.FormY+GameForm.StatusY<GameForm.ListMax)
				{	GameForm.KentikuIndex=GameForm.List[GameForm.FormY+GameForm.StatusY];

					// Finds the highest building index with research in progress; when that index
					// is above 0, progress is shown in whole percent. For example, 30*100/120
					// gives 25.
					int index=-1;
					for(int i=0;i<GameForm.KentikuMax;i++)
					 if(GameForm.KentikuTimeKenkyu[i]>0) index=i;
					if(index>0)
						GameForm.AddKaiwa(MyFormBase.LT("現在<0>の研究を <1>%まで進めています。",
						                                MyFormBase.LT(GameForm.KentikuName[index])+"\t"+(GameForm.KentikuTimeKenkyu[index]*100/GameForm.KentikuMaxKenkyu)),GameForm.ModeForm);
					else{	int p=-1;
						if(GameForm.Shikin<GameForm.KenkyuCost(0,GameForm.List[GameForm.FormY+GameForm.StatusY],4))
						{	p=4;GameForm.KenkyuNoTime=40;GameForm.KenkyuNoIndex=4;}
						for(int i=0;i<4;i++)
						 if(GameForm.KenkyuPoint[i]<GameForm.KenkyuCost(0,GameForm.List[GameForm.FormY+GameForm.StatusY],i))
						 {	p=i;GameForm.KenkyuNoTime=40;GameForm.KenkyuNoIndex=i;}
						if(GameForm.KentikuTimeKenkyu[GameForm.KentikuIndex]>0) p=5;
						// The else binds to the inner if, so research starts in mode 26 only when
						// p is still -1 and funds cover cost slot 4.
						if(p==-1)
						 if(GameForm.Shikin<GameForm.KenkyuCost(0,GameForm.KentikuIndex,4))
							GameForm.AddKaiwa("資金が足りません…",GameForm.ModeForm);
						else{	GameForm.SaveForm(GameForm.ModeForm);
							GameForm.EventGraphic=6;
							GameForm.EventGChange(4,GameForm.EventGraphic);
							GameForm.EventGraphMode=3;
							GameForm.StatusX=GameForm.StatusY=0;
							GameForm.FormX=GameForm.FormY=0;GameForm.FormPageNow=0;
							GameForm.KenkyuNoTime=0;
							GameForm.ModeForm=26;
				}	}	}
				return true;

			}else
			if(GameForm.ModeForm==6)//メニュー
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{	GameForm.StatusY--;
					if(GameForm.StatusY<0) GameForm.StatusY=4;
				}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{	GameForm.StatusY++;
					if(GameForm.StatusY>4) GameForm.StatusY=0;
				}

				if(apdat_.IsPushSoftLabel(11))
				{	Canvas.OpenBrowser(GameDefines.URL_SITE);
					return true;
				}
				if(canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyPulse(Canvas.KEY_LEFT))
				{	GameForm.ModeForm=0;GameForm.KeyPress=0;
					GameForm.KeyTime=-999;
				}
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyPulse(Canvas.KEY_RIGHT))
				{	GameForm.MenuZenkaiY[5]=GameForm.StatusY;
					GameForm.ModeMenu=0;
					if(GameForm.StatusY==0)
					{	GameForm.GamePlaySave(0);Log.Info("セーブ完了",null);
						GameForm.ModeFormBack=0;
						GameForm.ModeForm=15;
						GameForm.ModeCaption=51;
					}else if(GameForm.StatusY==1)
					{	GameForm.StatusY=1;
						GameForm.ModeForm=9;
					}else if(GameForm.StatusY==2)
					{	GameForm.EventGraphic=3;
						GameForm.EventGChange(4,GameForm.EventGraphic);
						GameForm.HelpX=0;
						GameForm.ModeForm=7;
					}else if(GameForm.StatusY==3)
					 if(Config.TRIAL_VERSION)
					{	GameForm.ModeMenu=1;
						GameForm.AddKaiwa("ハイスコア機能は正式版でご利用いただけます!!",GameForm.ModeForm);
					}else{
						GameForm.HiScoreSave();
						GameForm.EventGraphic=0;
						GameForm.EventGChange(0,GameForm.EventGraphic);
						GameForm.ModeForm=91;
						GameForm.StatusX=0;GameForm.StatusY=0;
					}else if(GameForm.StatusY==4)
					{	GameForm.YesNoX=1;
						GameForm.ModeFormBack=0;
						GameForm.ModeForm=15;
						GameForm.ModeCaption=150;
				}	}
				return true;
			}else
			if(GameForm.ModeForm==7)//遊び方
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyPulse(Canvas.KEY_A))
				{	GameForm.HelpX++;
				}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{	GameForm.HelpX--;
				}
				if(GameForm.HelpX>24) GameForm.HelpX=0;
				if(GameForm.HelpX<0) GameForm.HelpX=24;
				return true;
			}else
			if(GameForm.ModeForm==8)//メニュー
			{	if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{	GameForm.StatusY--;
						if(GameForm.StatusY<0) GameForm.StatusY=4;
					}
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{	GameForm.StatusY++;
						if(GameForm.StatusY>4) GameForm.StatusY=0;
					}
				if(canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyPulse(Canvas.KEY_LEFT))
					{	GameForm.ModeForm=0;GameForm.KeyPress=0;
						GameForm.KeyTime=-999;
					}
				if(canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyPulse(Canvas.KEY_RIGHT))
					{	GameForm.ModeMenu=0;
						if(GameForm.StatusY==0)
						{	GameForm.StatusX=GameForm.StatusY=0;
							GameForm.FormX=GameForm.FormZyuminX;GameForm.FormY=0;GameForm.FormPageNow=0;
							GameForm.ListMax=0;
							// Residents are listed in two passes: HumanZyumin 0 first, then the
							// rest. A human counts as a resident when enabled, with a home whose
							// building's KentikuMode is 1.
							for(int i=0;i<GameForm.HumanMax;i++)
							 if(GameForm.HumanEnabled[i]>0 && GameForm.HumanHome[i]>=0)
							  if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[i]]]==1)
							  if(GameForm.HumanZyumin[i]==0) GameForm.List[GameForm.ListMax++]=i;
							for(int i=0;i<GameForm.HumanMax;i++)
							 if(GameForm.HumanEnabled[i]>0 && GameForm.HumanHome[i]>=0)
							  if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[i]]]==1)
							  if(GameForm.HumanZyumin[i]!=0) GameForm.List[GameForm.ListMax++]=i;
							GameForm.ModeForm=12;
						}else if(GameForm.StatusY==1)
						{	GameForm.CheckTown();GameForm.CheckBillKokudaka();
							GameForm.StatusX=GameForm.StatusY=0;
							GameForm.FormX=GameForm.FormY=0;GameForm.FormPageNow=0;
							GameForm.ModeForm=13;
						}else if(GameForm.StatusY==2)
						{	GameForm.StatusX=GameForm.StatusY=0;
							// This list reuses mode 12 but starts with FormPageNow 1 and lists
							// building slots with KentikuPointMax above 0, except KentikuMode 1
							// and 5.
							GameForm.FormX=GameForm.FormY=0;GameForm.FormPageNow=1;
							GameForm.ListMax=0;
							for(int i=0;i<GameForm.KentikuMax;i++)
							 if(GameForm.KentikuPointMax[GameForm.KentikuPoint[i]]>0 &&GameForm.KentikuMode[i]!=1 && GameForm.KentikuMode[i]!=5)
								GameForm.List[GameForm.ListMax++]=i;
							GameForm.ModeForm=12;
						}else if(GameForm.StatusY==3)
						{	GameForm.StatusX=GameForm.StatusY=0;
							GameForm.FormX=GameForm.FormY=0;GameForm.FormPageNow=0;
							GameForm.ModeForm=23;
						}else if(GameForm.StatusY==4)
						{	GameForm.RefreshMode=0;
							GameForm.ModeForm=16;
					}	}
				return true;
			}else
			if(GameForm.ModeForm==9)
			{
				// frame_ counts 0 to 19 and repeats.
				frame_ = (frame_+1)%20 ;

				GameForm.ModeFormZenkai=-1;

				if(canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					select_=(select_-1+CONFIG_NAMES.Length)%CONFIG_NAMES.Length;
				if(canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					select_=(select_+1)%CONFIG_NAMES.Length;

				// Stored values are turned into shown values. Reversed settings swap 0 and 1. For
				// orientation, a stored -1 is shown as 0 and any other value as 1.
				int value=GetTouchValue(CONFIG_VALUES[select_],0);
				if(CONFIG_VALUE_REVERSE[select_])
					value=(value+1)%2;
				if(select_==CONFIG_ORIENTATION) {
					if(value==-1) {
						value=0;
					}else{
						value=1;
					}
				}
				int preValue=value;
				// Speed can change only when system save TYPE_TEST2 is nonzero, and orientation
				// only outside trial builds. Values wrap within CONFIG_VALUE_MAX.
				if((select_!=CONFIG_SPEED || apdat_.sysSave_.ints[TYPE_TEST2]!=0) && (select_!=CONFIG_ORIENTATION || !Config.TRIAL_VERSION)) {
					if(canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						value=(value-1+CONFIG_VALUE_MAX[select_])%CONFIG_VALUE_MAX[select_];
					if(canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						value=(value+1)%CONFIG_VALUE_MAX[select_];
				}
				// Only a changed value is written, after the reverse mapping. Orientation shown as
				// 0 is stored as -1, and shown as 1 it stores the app's current orientation.
				if(preValue!=value) {
					if(CONFIG_VALUE_REVERSE[select_])
						value=(value+1)%2;
					if(select_==CONFIG_ORIENTATION) {
						if(value==0) {
							value=-1;
						}else{
							value=app_.GetOrientation();
						}
					}
					SetTouchValue(CONFIG_VALUES[select_],value);
				}

				if(canvas_.CheckKeyPulse(Canvas.KEY_B))
				{	try{
						apdat_.SaveSystem();
					}catch(Exception e){
						if(Config.PRINT) Log.Info(e);
					}
					GameForm.ModeForm=0;
					return true;
				}
				return true;
		}
		return true;
		}
	}
}
