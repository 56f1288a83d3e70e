/*
 * Two unlock searches over shared game state. SerchNewKougei finds at most one new craft for a
 * single resident and announces it. It counts the distinct buildings around the bill the resident
 * stands in and sums the research points. It also checks the resident's four parameters against
 * each craft, then walks a fixed priority list of craft indexes. SerchNewKentiku builds town-wide
 * counts of bills, business kinds and housed residents, then walks a fixed list of building
 * indexes and enables every one whose thresholds pass. It reports the unlocks and returns how many
 * there were. Both write their results into the shared KougeiEnabled and KentikuEnabled arrays.
 */
using System;
using UnityEngine;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Looks for one craft the resident at THumanIndex can newly devise. A negative index
		/// leaves KougeiUp at zero, so no craft can pass and nothing is changed or announced.
		/// </summary>
		public void SerchNewKougei( int THumanIndex )
		{
			int i , j ;
			
			// KentikuBill is the bill under the resident, or -1 when there is none. KoueiPoint
			// holds the craft index found, and stays -1 until one is.
			int KentikuBill = -1 ;
			int RateFlag = 0 ;
			int KoueiPoint = -1 ;
			int KentikuBillGyousyu = -1 ;
			
			// Pixel positions map to cells by dividing by 600, so a resident at (1500, 2400)
			// stands on cell (2, 4). Cells whose MapIndex is 3 hold a bill, and MapData then gives
			// the bill number.
			if(THumanIndex >= 0 && MapIndex[( HumanX[THumanIndex])/600][( HumanY[THumanIndex])/600] == 3)
			{
				KentikuBill = MapData[( HumanX[THumanIndex])/600][( HumanY[THumanIndex])/600] ;
				KentikuBillGyousyu = KentikuPoint[ BillKentiku[ MapData[( HumanX[THumanIndex])/600][( HumanY[THumanIndex])/600] ] ];
			}
			// Cnt1 is indexed by building kind and Cnt2 by bill number. Both start at zero on
			// every call, so nothing carries over between searches.
			int[] SenmonCnt = new int [SenmonMax];
			int[] Cnt1 = new int  [KentikuEnabled.Length];
			int[] Cnt2 = new int  [BillMax];
			
			int DokushoHirouba = 0 ;
			int OtoHirouba = 0 ;
			int AkariNashi = 0 ;
			int TooSemai = 0 ;
			
			// TooSemai is the sum of the four research point totals. For example, 50+40+20+10
			// gives 120, which meets the 120 thresholds of crafts 6 and 13.
			TooSemai += KenkyuPoint[0];
			TooSemai += KenkyuPoint[1];
			TooSemai += KenkyuPoint[2];
			TooSemai += KenkyuPoint[3];
			
			// Without a bill under the resident, the neighbour counts stay zero, so every craft
			// that needs a nearby building kind fails.
			if( KentikuBill >= 0 )
			{
				// The 25 AroundX/AroundY entries are offsets from the bill's anchor cell at
				// BillPointX/BillPointY.
				for( i = 0 ; i < 25; i++)
				{
					if( MapIndex[ BillPointX [KentikuBill] + AroundX [i] ][ BillPointY [KentikuBill] + AroundY [i]] == 3)
					{
						var Billtmp = MapData [ BillPointX [KentikuBill] + AroundX [i] ] 
							[BillPointY [KentikuBill] + AroundY [i]];
						
						// Only bills whose BillKouzi is zero add their nonzero BillSenmon slots to
						// SenmonCnt.
						if( BillKouzi [Billtmp] == 0 )
						{
							for( j = 0; j < SenmonMax ; j++)
							{
								if( BillSenmon [Billtmp] [j] > 0)
								{
									SenmonCnt [ SenmonPoint [ j ] ] += 1;
								}
							}
							
						}
						
						// A bill spanning several scanned cells would otherwise be counted once
						// per cell. Cnt2 marks each bill, so it adds one to its kind's Cnt1 entry
						// only the first time, and the resident's own bill is never counted. So
						// Cnt1[k] is the number of distinct neighbouring bills of kind k.
						if ( (Cnt2[Billtmp] == 0 ) && ( Billtmp != KentikuBill) )
						{
							Cnt2 [Billtmp] = 1;
							Cnt1 [ KentikuPoint[ BillKentiku[Billtmp] ] ] ++;
						}
						
					}
					var WorkX = BillPointX [KentikuBill] + AroundX[i];
					var WorkY = BillPointY [KentikuBill] + AroundY[i];
					
					// The two-cell margin keeps these reads away from the map edge.
					if( WorkX >= 2 && WorkY >= 2 && WorkX < MapMaxX - 2 && WorkY < MapMaxY - 2)
					{
						// Counts cells whose MapTakasa is not a multiple of 20, cells of MapIndex
						// 2, and bills whose kind has mode 5.
						if( MapTakasa [ WorkX ][ WorkY ] % 20 != 0) 
						{
							OtoHirouba ++ ;
						}
						if( MapIndex [ WorkX ][ WorkY ] == 2)
						{
							AkariNashi ++ ;
						}
						else if( MapIndex [ WorkX ][ WorkY ] == 3 && 
						        KentikuMode[BillKentiku[ MapData [ WorkX ][WorkY ] ] ] == 5)
						{
							DokushoHirouba ++ ;
						}
					}
					
				}
			}
			
			// Logs the research total used by the thresholds below.
			Print("工芸チェック" + " 研究ポイント" + TooSemai );
			var KougeiUp = new int[KougeiEnabled.Length];
			
			
			// For each enabled craft, KougeiUp counts how many of the resident's four current
			// parameters reach the craft's required values, so 4 means all of them do. For
			// example, requirements {10,0,5,20} against values {12,3,5,19} give 3, and that craft
			// cannot be found.
			for( i = 0 ; i < KougeiMax ; i++)
			{
				if( KougeiEnabled [i] > 0 && THumanIndex >= 0 )
				{
					for (j = 0; j < 4 ; j++)
					{
						if(KougeiUpPara [i] [j] <= ZyuminParaNow_(HumanZyumin[THumanIndex] , j) ) 
						{
							KougeiUp [i] ++;
						}
					}
				} 
			}
			
			// Each block tests one craft index. KouEnb must return 1, nothing may be found yet,
			// and all four parameters must pass; most blocks add a TooSemai minimum and/or a
			// nearby building kind. A pass sets KougeiEnabled to 2 and fills KoueiPoint, which
			// blocks every later entry, so list order is priority. With TooSemai at 120 and both
			// eligible, 6 wins over 13.
			i = 3;
			if(  KouEnb(i) == 1  && KoueiPoint == -1 && Cnt1[62] > 0 && ( (KougeiUp[KougeiPointIndex [i]] >= 4)) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]=2;
				KoueiPoint=i;						
			}
			i = 4;
			// KoueiPoint < 0 behaves the same as the == -1 tests elsewhere, since the value is
			// only ever -1 or a found index.
			if(KouEnb(i) == 1 && KoueiPoint < 0 && Cnt1[61] > 0 && ((KougeiUp[KougeiPointIndex [i]] >= 4)))
			{
				KougeiEnabled [KougeiPointIndex[i]]=2;
				KoueiPoint=i;			
			}
			i = 5;
			// Kind 102 nearby is needed here and again for craft 34, which also demands 3520
			// research.
			if(KouEnb(i) == 1 && KoueiPoint == -1 && Cnt1[102] > 0 && (KougeiUp[KougeiPointIndex [i]] >= 4 ))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}
			
			i = 6;
			// Entries with no Cnt1 term need only parameters and research, so they can pass even
			// when the resident is not standing in a building.
			if(KouEnb(i) == 1 && KoueiPoint == -1 && (KougeiUp[KougeiPointIndex [i]] >= 4) && TooSemai >= 120)
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}
			
			i = 7;
			if(KouEnb(i) == 1 && KoueiPoint == -1 && (KougeiUp[KougeiPointIndex [i]] >= 4) && TooSemai >= 200)
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}
			
			i = 8;
			if(KouEnb(i) == 1 && KoueiPoint == -1 && (KougeiUp[KougeiPointIndex [i]] >= 4) && TooSemai >= 360)
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}
			
			i = 9;
			if(KouEnb(i) == 1 && KoueiPoint == -1 && Cnt1[42] > 0 && TooSemai >= 600 && (KougeiUp[KougeiPointIndex [i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}
			
			i = 10;
			if(KouEnb(i) == 1 && KoueiPoint == -1 && TooSemai >= 160 && (KougeiUp[KougeiPointIndex [i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}                                    
			
			i = 11;
			if(KouEnb(i) == 1 && KoueiPoint == -1 && TooSemai >= 800 && Cnt1[28] > 0 && (KougeiUp[KougeiPointIndex [i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			
			i = 12;
			// Requires bills of both kind 27 and kind 26 among the neighbours.
			if( KouEnb(i)==1 && KoueiPoint == -1 &&  TooSemai >= 1200 && Cnt1[27] > 0 && Cnt1[26] > 0 
			   && ( KougeiUp[ KougeiPointIndex[i]] >= 4) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			i = 13;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 120 && ( KougeiUp[ KougeiPointIndex[i]] >= 4) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			
			i = 14;
			if( KouEnb(i)==1 && KoueiPoint == -1 &&  TooSemai >= 560 && ( KougeiUp[ KougeiPointIndex[i]] >= 4) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			
			i = 15;
			if( KouEnb(i)==1 && KoueiPoint == -1 && TooSemai >= 800 && Cnt1[ 40 ]>0 && ( KougeiUp[ KougeiPointIndex[i]] >= 4) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			i = 16;
			if( KouEnb(i)==1 && KoueiPoint == -1 && TooSemai >= 320 && ( KougeiUp[ KougeiPointIndex[i]] >= 4) )
			{
				KougeiEnabled [ KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;		
			}  
			i = 17;
			if( KouEnb(i)==1 && KoueiPoint == -1&&   TooSemai >= 480 && Cnt1[85]>0 && 
			   (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;  
				KoueiPoint= i ; 
			}
			
			i = 18;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 1200 && Cnt1[ 27 ]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;  
				KoueiPoint= i ;  
			}
			i = 19;
			if( KouEnb(i)==1 && KoueiPoint == -1 &&  TooSemai >= 1600  && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i;   
			}
			
			i = 20;
			if( KouEnb(i)==1 && KoueiPoint == -1 &&  TooSemai >= 2000 && Cnt1[57]>0 && 
			   (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i; 
			}
			
			i = 21;
			if( KouEnb(i)==1 && KoueiPoint==-1 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 22;
			if( KouEnb(i)==1 && KoueiPoint==-1 && TooSemai >= 3600 && Cnt1[96]>0 &&( KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			
			i = 23;
			if( KouEnb(i) == 1 && KoueiPoint == -1 &&  TooSemai >= 400 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}                 
			
			i = 24;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 800 && Cnt1[37] > 0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			i = 25;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 480 && Cnt1[66]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 26;
			if( KouEnb(i) == 1 && KoueiPoint==-1 && TooSemai >= 640 && Cnt1[133] >0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 27;
			if( KouEnb(i) == 1 && KoueiPoint==-1 &&  TooSemai >= 1200 && Cnt1[97]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}                                  
			
			
			i = 28;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 1000 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}             
			
			i = 29;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 1800 && Cnt1[63]>0 && 
			   (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 30;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 2000 && Cnt1[91]>0 && (KougeiUp[KougeiPointIndex[i]]>= 4))
			{
				KougeiEnabled[KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 31;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 240 && Cnt1[31]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 32;
			if( KouEnb(i)==1 && KoueiPoint==-1 && TooSemai >= 2640 && Cnt1[93]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}                          
			
			i = 33;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 3080 && Cnt1[65]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			i = 34;
			if( KouEnb(i)==1 && KoueiPoint==-1 && TooSemai >= 3520 && Cnt1[102]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}          
			
			i = 35;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 200 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}                
			
			i = 36;
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 352 && Cnt1[43]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 37;
			if( KouEnb(i)==1 && KoueiPoint== -1 &&  TooSemai >= 480 && Cnt1[37]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 38;
			if( KouEnb(i)==1 && KoueiPoint== -1 &&  TooSemai >= 960 && Cnt1[80]>0 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			i = 39;
			// Unlike the other checks, this one needs at least two distinct neighbouring bills of
			// kind 103.
			if( KouEnb(i)==1 && KoueiPoint==-1 &&  TooSemai >= 3960 && Cnt1[103]>1 && (KougeiUp[KougeiPointIndex[i]] >= 4))
			{
				KougeiEnabled [KougeiPointIndex[i]]= 2 ;
				KoueiPoint= i ;
			}
			
			// Reached only when a craft was found, which also guarantees that THumanIndex is valid
			// for the lookups below.
			if( KoueiPoint >= 0)
			{
				KeyDown[ 5 ] =0 ;
				// NewsTalk[15] lets the event fire only on the first craft discovery; later
				// discoveries only log and show the message.
				if( NewsTalk[15] == 0)
				{
					NewsTalk[15] = 1;
					AddEvent( EventType.Nious,newsEvent.NiousHatudou, THumanIndex );
					
				}
				
				Print(ZyuminName[ HumanZyumin[THumanIndex] ]+" " +KougeiName[ KougeiPointIndex[KoueiPoint] ] + "を発見");
				
				// The resident's name and the localized craft name are joined with a tab into the
				// single argument passed alongside the template.
				AddMessage(MessageType.AbstractMessage,0,LT("<0>『<1>』を考案",ZyuminName[ HumanZyumin[THumanIndex] ]+ "\t"+ LT(KougeiName[ KougeiPointIndex[KoueiPoint] ]) ) );
				
			}
		}
		
		/// <summary>
		/// Unlike the craft search, which stops at the first match, this enables every qualifying
		/// building in one call. It returns the number enabled, and 0 means nothing changed and no
		/// message was shown.
		/// </summary>
		public int SerchNewKentiku()
		{
			int i ;
			int Cntmp = 0 ;
			int ret = 0;
			
			// tmpint lists the indexes unlocked in this call in order, with Cntmp as its length;
			// ret holds the most recent one.
			var tmpint = new int[KentikuEnabled.Length];
			
			int GyoushuCnt = 0 ;
			
			var Cnt2 = new int [KentikuEnabled.Length ];
			
			// Cnt2[k] counts bills of kind k whose BillKouzi is 0 across all BillMax bills. It is
			// taken before any unlock, so it reflects only bills already on the map.
			for( i = 0 ; i < BillMax;i++)
			{
				if(  BillKouzi[i] == 0 )
				{
					Cnt2[ KentikuPoint[(int)BillKentiku[i]] ] ++;
				}
			}
			
			// GyoushuCnt counts building indexes of mode 2 whose kind has a positive
			// KaishaPListMax.
			for( i = 0 ; i < KentikuMax ; i++)
			{
				if( KaishaPListMax[KentikuPoint[i]] > 0 && KentikuMode[i] == 2 )
				{
					GyoushuCnt ++;
				}
			}
			
			int SenmonCnt = 0;
			for ( i = 0; i < SenmonMax; i++)
			{
				if(  SenmonPointList[i] > 0)
				{
					SenmonCnt ++ ;
				}
			}
			
			
			int   ZyumCnt = 0;
			// ZyumCnt counts enabled residents whose home bill is of a mode-1 kind. Residents with
			// home -1 are skipped before the home lookup, so BillKentiku is never indexed with -1.
			for( ZyumCnt =0,i = 0 ; i < HumanMax ; i ++)
			{
				if( HumanEnabled[i] > 0 
				   && HumanHome[i] >= 0
				   &&  KentikuMode[ BillKentiku[ HumanHome[i] ] ] == 1)
				{
					ZyumCnt ++ ;
				}
			}
			
			// Every block follows one pattern. KenEnb(i) must be 1, plus thresholds on TownStar,
			// TownRank[0] (an upper bound, so a smaller value is needed), the counts above,
			// TownKokudaka, Shikin, TimeDay or a news flag. A pass writes 2 or 3 into
			// KentikuEnabled, appends i to tmpint and sets ret.
			i= 35;
			if ((KenEnb(i ) == 1) && (TownStar >= 4) && (TownRank[0] <= 60))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i;
				Cntmp += 1 ;
				ret= i;
			}
			
			i = 123; if ((KenEnb( i ) == 1) && (TownStar >= 4))
			{
				// Writes state 3 rather than 2; the single-unlock message at the end picks its
				// wording by which of these was written.
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 125; if ((KenEnb( i ) == 1) && (TownStar >= 2))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 120; if ((KenEnb( i ) == 1) && (TownStar >= 3))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 124; if ((KenEnb( i ) == 1) && (TownStar >= 4))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			// Needs at least 20 housed residents from ZyumCnt.
			i = 12; if ((KenEnb( i ) == 1) && (TownStar >= 5) && (ZyumCnt >= 20))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			// GyoushuCnt gates several entries at different levels: 6, 7, 8, 12, 13, 14 and 15
			// qualifying business kinds.
			i = 18; if ((KenEnb( i ) == 1) && (TownStar >= 2) && (GyoushuCnt >= 8))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 81; if ((KenEnb( i ) == 1) &&  (TownStar >= 1))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;

			}
			
			i = 33;
			if ((KenEnb( i ) == 1) && ( TownStar >= 1))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 34;
			if ((KenEnb( i ) == 1) && (TownStar >= 1))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 130; if ((KenEnb( i ) == 1) &&  (TownStar >= 2))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 7; if ((KenEnb( i ) == 1) && (TownStar >= 3) && (GyoushuCnt >= 15))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 137; if ((KenEnb( i ) == 1) && (TownStar >= 3) && (TownRank[0] <= 100))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 132; if ((KenEnb( i ) == 1) && (TownStar >= 3) && (TownRank[0] <= 20))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 131; if ((KenEnb( i ) == 1) && (TownStar >= 4) && (TownRank[0] <= 10))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 138; if ((KenEnb( i ) == 1) && (TownStar >= 5) && (TownRank[0] <= 50))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 136; if ((KenEnb( i ) == 1) && (TownStar >= 5) && (TownRank[0] <= 50))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 9; if ((KenEnb( i ) == 1) && (TownStar >= 5))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 82; if ((KenEnb( i ) == 1) && (TownStar >= 2) && (GyoushuCnt >= 7))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=3;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 23;
			if ((KenEnb( i ) == 1) && (TownStar >= 3) && (GyoushuCnt >= 14)) {
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++ ;
				ret= i;
			}
			
			i = 20;
			if ((KenEnb( i ) == 1) && (TownStar >= 1)) {
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			i = 51; 
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (GyoushuCnt >= 8)) {
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			i = 52;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (GyoushuCnt >= 8))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i= 53; if (( KenEnb( i ) == 1)
			           &&  (TownStar >= 2)
			           && (TownKokudaka >= 8000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			// A Cnt2 term requires an existing bill of that kind, here kind 66; building 66 itself
			// needs kind 60 further down.
			i = 56; if (( KenEnb( i ) == 1)
			            &&  (TownStar >= 2)
			            && (Cnt2[66] > 0))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 57; if (( KenEnb( i ) == 1)
			            &&  (TownStar >= 2)
			            && (TownKokudaka >= 38000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 39;
			// One of only two entries that also require funds, with Shikin of at least 400.
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (Shikin >= 400)
			    && (GyoushuCnt >= 8))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 40;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (GyoushuCnt >= 13))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 59;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 1))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				// The chained assignment sets tmpint and ret together and has the same effect as
				// the plain form used in the other blocks.
				tmpint[Cntmp] = ret = i ;
				Cntmp ++; ret= i;
			}
			
			i = 60;
			if (( KenEnb( i ) == 1) && (TownStar >= 2)
			    && (TownKokudaka >= 4500))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 61;
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 3)
			    && (TownKokudaka >= 20000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 66;
			if (( KenEnb( i ) == 1 )
			    &&  (TownStar >= 2)
			    && (Cnt2[60] > 0))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 68;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 1)
			    && (Shikin >= 600)
			    && (TownKokudaka >= 6000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 69;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (TownKokudaka >= 12000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			// TimeDay is compared raw. Under the date formula at the end, 28 is month 8, week 1:
			// 28/4 = 7, 7 % 12 + 1 = 8, and 28 % 4 + 1 = 1.
			i = 70;
			if ((KenEnb( i ) == 1)
			    && (TownStar >= 1)
			    && (TimeDay >= 28))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 85;
			if (( KenEnb( i ) == 1) 
			    &&  (TownStar >= 1)
			    && (TimeDay >= 33))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 89; if (( KenEnb( i ) == 1) 
			            && (TownStar >= 3)
			            && (TownKokudaka >= 24000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				ret= tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 37; if (( KenEnb( i ) == 1)
			            &&  (TownStar >= 1)
			            && (TimeDay >= 29))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				ret= tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 62;
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 4)
			    && (TownKokudaka >= 40000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 93;
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 1)
			    && (GyoushuCnt >= 13))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			i = 94;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (TownKokudaka >= 7000)
			    && (GyoushuCnt >= 12))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 73; if (( KenEnb( i ) == 1) 
			            &&  (TownStar >= 1)
			            && (TownKokudaka >= 12000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 74;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 3) && (TimeDay >= 125))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 41;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 3))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 72;
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 1)
			    && (TimeDay >= 29))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 42;
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 2)
			    && (TownKokudaka >= 10000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 83;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (TownKokudaka >= 20000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 58;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (TownKokudaka >= 43000))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 63;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 2)
			    && (GyoushuCnt >= 6))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 64;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 3)
			    && (TownKokudaka >= 70000)
			    &&  (TimeDay >= 77))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 86;
			if (( KenEnb( i ) == 1)
			    &&  (TownStar >= 3)
			    && (TownKokudaka >= 50000)
			    && (TimeDay >= 173))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 87;
			// Needs both a kokudaka of 150000 and TimeDay 509, among the highest thresholds in the
			// list.
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 3)
			    && (TownKokudaka >= 150000)
			    && (TimeDay >= 509))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; ret= i;
			}
			
			i = 43;
			// Requires news flag 6 to be nonzero instead of any town size.
			if (( KenEnb( i ) == 1)
			    && (TownStar >= 1)
			    && (NewsTalk[6] > 0))
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 95;
			if (KenEnb( i ) == 1 
			    &&  TownStar >= 3
			    && TownKokudaka >= 82000
			    && TimeDay >= 365 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 96;
			if (KenEnb( i ) == 1
			    &&  TownStar >= 4
			    && TownKokudaka >= 78000
			    && TimeDay >= 605 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 97;
			if (KenEnb( i ) == 1
			    && TownStar >= 4
			    && TownKokudaka >= 66000
			    && TimeDay >= 269 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 91;
			if (KenEnb( i ) == 1
			    &&  TownStar >= 3
			    && TownKokudaka >= 60000
			    && TimeDay >= 221 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 54;
			if (KenEnb( i ) == 1
			    &&  TownStar >= 1
			    && TownKokudaka >= 30000 && Cnt2[ 26 ] > 0)
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 102;
			if (KenEnb( i ) == 1 && TownStar >= 5 && TimeDay >= 613)
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			i = 80;
			if (KenEnb( i ) == 1 && TownStar >= 2 && TimeDay >= 101)
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				ret= tmpint[Cntmp] = i ;
				Cntmp ++; 
			}
			
			i = 27;
			if (KenEnb( i ) == 1 &&  TownStar >= 3 && TimeDay >= 365)
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			// This block has no TownStar term, so an existing kind-26 bill and TimeDay 317 are
			// enough.
			i = 36;
			if (KenEnb( i ) == 1 
			    &&  Cnt2[26] > 0
			    && TimeDay >= 317 )
			{
				KentikuEnabled [ KentikuPointIndex[i]] = 2;	
				ret= tmpint[Cntmp] = i ;
				Cntmp ++; 
			}
			
			i = 45;
			if (KenEnb( i ) == 1
			    &&  TownStar >= 3 
			    && TownKokudaka >= 35000)
			{
				KentikuEnabled [ KentikuPointIndex[i]] = 2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 28;
			if (KenEnb( i ) == 1
			    && TownStar >= 2
			    && TownKokudaka >= 15000 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			i = 32;
			if (KenEnb( i ) == 1
			    && TownStar >= 2
			    && TownKokudaka >= 25000 )
			{
				KentikuEnabled [ KentikuPointIndex[i]]=2;	
				tmpint[Cntmp] = i ;
				Cntmp ++; 
				ret= i;
			}
			
			
			// With one unlock, ret is that index and the message names it. With two or more, a
			// single generic message is shown instead.
			if (Cntmp == 1)
			{
				if (KentikuEnabled[KentikuPointIndex[ret]]==3)
				{
					AddMessage(0,0,LT("『<0>』が追加されました!!",LT(KentikuName[KentikuPointIndex[ret]]) ),0,35 );	
				}
				else
				{
					AddMessage(0,0,LT("『<0>』が研究できます",LT( KentikuName[ KentikuPointIndex[ret] ] ) ),0,35 );	
				}
			}
			else if (Cntmp >= 2)
			{
				AddMessage(0,0,"研究できるお店が増えました",0,35 );	
			}
			// Logs each unlock with a date taken from TimeDay. Month is TimeDay/4 % 12 + 1 and
			// week is TimeDay % 4 + 1, so TimeDay 53 prints month 2, week 2.
			for (i = 0; i < Cntmp; i++)
			{
				Print( Convert.ToString(TimeDay /4 % 12 +1) +"月" + Convert.ToString(TimeDay % 4 +1) + "週 建物 " + KentikuName[KentikuPointIndex[tmpint[i] ] ] + "が追加");
			}
			// The caller gets the count, not an index; the index in ret was used only to name the
			// building in the message above.
			ret= Cntmp;
			return ret;
		}
	}
	
}
