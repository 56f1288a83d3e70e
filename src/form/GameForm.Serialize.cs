/*
 * Writes the whole running game state to a Java-style output stream as one flat, unlabeled
 * sequence of ints, shorts, bytes, longs and strings, then reads a separate block of system values
 * back in. The byte stream carries no field names or section markers, so anything that reads it
 * must repeat every write below in the same order, with the same width and under the same
 * conditions. Many sections are skipped for unused slots or chosen by lookups into tables the
 * stream never writes, so a reader has to rebuild those flags and tables before it reaches the
 * parts that depend on them. Deserialize_sys reads a different layout from the one Serialize
 * writes; it is not Serialize's inverse.
 */
using UnityEngine;

using bririlin.unity.util;


namespace form
{
	public partial class GameForm : MyFormBase
	{

		//----------

		public static void Serialize( java.io.OutputStream os){
			// The version goes first so a reader can learn which layout follows before it parses
			// anything else.
			StreamUtil.WriteInt( os, SaveVersion);

			// The town name is the only variable-length value in the header; the four ints after
			// it follow in a fixed order.
			StreamUtil.WriteString( os, TownName);
			StreamUtil.WriteInt( os, TimeDay);
			StreamUtil.WriteInt( os, TimeHour);
			StreamUtil.WriteInt( os, GameClear);
			StreamUtil.WriteInt( os, GameSpeed);

			// Display and input settings are stored with the town, so loading this save also
			// restores them.
			StreamUtil.WriteInt( os, SetDrawAlpha);
			StreamUtil.WriteInt( os, SetDrawWall);
			StreamUtil.WriteInt( os, PointingDevicePower);

			//---------------------
			StreamUtil.WriteInt( os, MapFieldIndex);

			//---------------------
			StreamUtil.WriteByte( os, TownStar);
			StreamUtil.WriteByte( os, TownZisinIndex);
			StreamUtil.WriteInt( os, TownZisinTime);

			StreamUtil.WriteInt( os, TownKenMax);
			StreamUtil.WriteInt( os, TownKokudakaKiso);
			StreamUtil.WriteInt( os, TownHisyoGraph);
			StreamUtil.WriteInt( os, TownGokigen);

			// These arrays carry no length prefix, so a reader must allocate them with the same
			// length as the writer had.
			for ( int i=0; i<TownRank.Length; i++){
				StreamUtil.WriteInt( os, TownRank[i]);
			}

			// TownKakoKokudaka's length also bounds TownKakoUriage, so the two values are written
			// as interleaved pairs per index, and TownKakoUriage must be at least as long.
			for ( int i=0; i < TownKakoKokudaka.Length; i++){
				StreamUtil.WriteInt( os, TownKakoKokudaka[i]);
				StreamUtil.WriteInt( os, TownKakoUriage[i]);
			}

			for ( int i=0; i<SaigaiWeek.Length; i++){
				StreamUtil.WriteInt( os, SaigaiWeek[i]);
			}

			for ( int i=0; i<SchoolCar.Length; i++){
				StreamUtil.WriteByte( os, SchoolCar[i]);
			}

			for ( int i=0; i<KenkyuPoint.Length; i++){
				StreamUtil.WriteInt( os, KenkyuPoint[i]);
			}


			//---------------------
			StreamUtil.WriteInt( os, BirdMax);
			// BirdMax is written, but the loop runs over the array's full length, and each slot
			// starts with its enabled value.
			for ( int i=0; i<BirdEnabled.Length; i++){
				StreamUtil.WriteInt( os, BirdEnabled[i]);
				// The ten bird fields appear only for slots whose enabled value is positive, so a
				// reader must test the same value before it reads them.
				if ( BirdEnabled[i] > 0){
					StreamUtil.WriteInt( os, BirdObjec[i]);
					StreamUtil.WriteInt( os, BirdGraph[i]);
					StreamUtil.WriteInt( os, BirdDegree[i]);
					StreamUtil.WriteInt( os, BirdX[i]);
					StreamUtil.WriteInt( os, BirdY[i]);
					StreamUtil.WriteInt( os, BirdPX[i]);
					StreamUtil.WriteInt( os, BirdPY[i]);
					StreamUtil.WriteInt( os, BirdMode[i]);
					StreamUtil.WriteInt( os, BirdTime[i]);
					StreamUtil.WriteInt( os, BirdSpeed[i]);
				}
			}

			//---------------------
			for ( int i=0; i<CloudX.Length; i++){
				// Each cloud writes eight ints, always, with no enabled flag, for each slot in
				// CloudX's length.
				StreamUtil.WriteInt( os, CloudX[i]);
				StreamUtil.WriteInt( os, CloudY[i]);
				StreamUtil.WriteInt( os, CloudCX[i]);
				StreamUtil.WriteInt( os, CloudCY[i]);
				StreamUtil.WriteInt( os, CloudWX[i]);
				StreamUtil.WriteInt( os, CloudWY[i]);
				StreamUtil.WriteInt( os, CloudRain[i]);
				StreamUtil.WriteInt( os, CloudTakasaY[i]);
			}

			//---------------------
			for ( int i=0; i<HelpTalk.Length; i++){
				// HelpTalk and NewsTalk entries are written as shorts, which is narrower than the
				// int fields around them.
				StreamUtil.WriteShort( os, HelpTalk[i]);
			}

			for ( int i=0; i<NewsTalk.Length; i++){
				StreamUtil.WriteShort( os, NewsTalk[i]);
			}

			// The four event tables are written back to back with no count, each over its own
			// array length, the call counts as ints and the day, month and year tables as bytes.
			for ( int i=0; i<EventCall.Length; i++){
				StreamUtil.WriteInt( os, EventCall[i]);
			}
			for ( int i=0; i<EventDayCall.Length; i++){
				StreamUtil.WriteByte( os, EventDayCall[i]);
			}
			for ( int i=0; i<EventMonthCall.Length; i++){
				StreamUtil.WriteByte( os, EventMonthCall[i]);
			}
			for ( int i=0; i<EventYearCall.Length; i++){
				StreamUtil.WriteByte( os, EventYearCall[i]);
			}
			StreamUtil.WriteInt( os, EventMax);
			// An EventMode of zero means the slot holds no event, so the two temp ints are written
			// only for nonzero modes.
			for ( int i=0; i<EventMode.Length; i++){
				StreamUtil.WriteShort( os, EventMode[i]);
				if ( EventMode[i] != 0){
					StreamUtil.WriteInt( os, EventTemp[i]);
					StreamUtil.WriteInt( os, EventTemp2[i]);
				}
			}

			//-------------
			StreamUtil.WriteLong( os, Shikin);

			// Unlike the other arrays, SyusiList's bounds are fixed in code at 7 by 2 by 3, giving
			// 42 ints in all, so any array of another size throws or is cut short here.
			for ( int s=0; s<7; s++){
				for ( int i=0; i<2; i++){
					for ( int j=0; j<3; j++){
						StreamUtil.WriteInt( os, SyusiList[s][i][j]);
					}
				}
			}

			//-------------
			StreamUtil.WriteInt( os, CameraX);
			StreamUtil.WriteInt( os, CameraY);

			//-------------
			StreamUtil.WriteInt( os, PointX);
			StreamUtil.WriteInt( os, PointY);

			// Pointer state, including the previous position, is saved, so a reload puts the
			// cursor back where it was.
			StreamUtil.WriteInt( os, PointerMode);
			StreamUtil.WriteInt( os, PointerIndex);
			StreamUtil.WriteInt( os, PointerTime);
			StreamUtil.WriteInt( os, PointerX);
			StreamUtil.WriteInt( os, PointerY);
			StreamUtil.WriteInt( os, PointerZenkaiX);
			StreamUtil.WriteInt( os, PointerZenkaiY);

			//-------------
			StreamUtil.WriteInt( os, MapMaxX);
			StreamUtil.WriteInt( os, MapMaxY);

			// The map is written column by column, with x outer and y inner: for MapMaxX 2 and
			// MapMaxY 2 the cells come out as (0,0), (0,1), (1,0), (1,1), each as a byte, a short
			// and a byte.
			for ( int i=0; i<MapMaxX; i++){
				for ( int j=0; j<MapMaxY; j++){
					StreamUtil.WriteByte( os, MapIndex[i][j]);
					StreamUtil.WriteShort( os, MapData[i][j]);
					StreamUtil.WriteByte( os, MapTakasa[i][j]);
				}
			}

			//-----------
			StreamUtil.WriteInt( os, KentikuMax);

			// Every building-type slot up to KentikuMax is written in full, with no enabled check,
			// because the enabled flag is one of its fields.
			for ( int i=0; i<KentikuMax; i++){
				StreamUtil.WriteByte( os, KentikuEnabled[i]);
				StreamUtil.WriteByte( os, KentikuBillMax[i]);

				StreamUtil.WriteShort( os, KentikuNumber[i]);
				StreamUtil.WriteShort( os, KentikuTimeKenkyu[i]);
				StreamUtil.WriteInt( os, KentikuRieki[i]);
				StreamUtil.WriteInt( os, KentikuSyukaku[i]);

				StreamUtil.WriteInt( os, KentikuUse[i]);
			}

			//-------------
			StreamUtil.WriteInt( os, BillMax);
			StreamUtil.WriteInt( os, BillIndex);

			// Only BillMax slots are written; BillIndex comes before them, outside the loop.
			for ( int i=0; i<BillMax; i++){
				StreamUtil.WriteByte( os, BillEnabled[i]);
				if ( BillEnabled[i] > 0){

					// A bill's name and all its fields come only after a positive enabled byte, so
					// an empty slot adds just that one byte.
					StreamUtil.WriteString( os, BillName[i]);

					StreamUtil.WriteByte( os, BillPointX[i]);
					StreamUtil.WriteByte( os, BillPointY[i]);
					StreamUtil.WriteInt( os, BillTime[i]);
					StreamUtil.WriteShort( os, BillNumber[i]);
					StreamUtil.WriteShort( os, BillKaziMode[i]);
					StreamUtil.WriteShort( os, BillKaziTime[i]);
					StreamUtil.WriteShort( os, BillKaziPower[i]);
					StreamUtil.WriteShort( os, BillKentiku[i]);
					StreamUtil.WriteShort( os, BillObjec[i]);
					StreamUtil.WriteInt( os, BillRieki[i]);
					StreamUtil.WriteByte( os, BillInNow[i]);
					StreamUtil.WriteByte( os, BillInMax[i]);	// 移住
					StreamUtil.WriteByte( os, BillKouzi[i]);	// 工事
					StreamUtil.WriteShort( os, BillWaitMax[i]);	// 需要
					StreamUtil.WriteShort( os, BillRaikyaku[i]);	// 来店数
					StreamUtil.WriteByte( os, BillMast[i]);	// 看板
					StreamUtil.WriteByte( os, BillPlusObjecMax[i]);
					// The count is written first and then exactly that many objects, so the reader
					// has to read the count back before it can size the loop.
					for ( int j=0; j<BillPlusObjecMax[i]; j++){
						StreamUtil.WriteShort( os, BillPlusObjec[i][j]);
					}

					StreamUtil.WriteShort( os, BillGraph[i]);
					StreamUtil.WriteShort( os, BillSeichoNow[i]);
					StreamUtil.WriteShort( os, BillSeichoMax[i]);
					StreamUtil.WriteShort( os, BillMeet[i]);

					// Which sections follow depends on KentikuMode and KentikuSeichoMax for the
					// bill's building type, and this method writes neither table, so a reader must
					// already have them loaded with the same values or it will lose its place in
					// the stream.
					if ( KentikuMode[BillKentiku[i]] != 5){
						StreamUtil.WriteShort( os, BillUpKokudaka[i]);
						StreamUtil.WriteByte( os, BillUpHanbai[i]);
						// The row width comes from BillUpPara[0] and is used for every bill, so
						// all rows must be at least that long.
						for ( int j=0; j<BillUpPara[0].Length; j++){
							StreamUtil.WriteByte( os, BillUpPara[i][j]);
						}
					}

					// The plant section appears only when the building type's first
					// KentikuSeichoMax entry is positive, and its history width is taken from row
					// 0 in the same way.
					if ( KentikuSeichoMax[BillKentiku[i]][0] > 0){
						for ( int j=0; j<BillPlantKakoIndex[0].Length; j++){
							StreamUtil.WriteByte( os, BillPlantKakoIndex[i][j]);
							StreamUtil.WriteInt( os, BillPlantKakoNedan[i][j]);
						}
						StreamUtil.WriteByte( os, BillPlantStep[i]);
						StreamUtil.WriteByte( os, BillPlantIndex[i]);
						StreamUtil.WriteShort( os, BillPlantTime[i]);
						StreamUtil.WriteInt( os, BillPlantNedan[i]);
						StreamUtil.WriteInt( os, BillPlantMost[i]);
					}
				}
			}

			//-------------
			for ( int i=0; i<KentikuEnabled.Length; i++){
				// This loop is bounded by KentikuEnabled's array length, not by KentikuMax, so it
				// can write a different number of entries than the building loop above.
				StreamUtil.WriteByte( os, KaishaPListNew[i]);
			}

			//---------------------
			StreamUtil.WriteInt( os, RyokoMax);
			for ( int i=0; i<RyokoMax; i++){
				StreamUtil.WriteByte( os, RyokoEnabled[i]);
				StreamUtil.WriteInt( os, RyokoVisit[i]);
				StreamUtil.WriteInt( os, RyokoWait[i]);	//基本ポイント
				StreamUtil.WriteInt( os, RyokoDay[i]);	//日にち
				StreamUtil.WriteShort( os, RyokoManzokuNow[i]);	//満足度　今回
			}

			//---------------------
			StreamUtil.WriteInt( os, ZyuminMax);

			// Resident 0's face, body and sex are written once here, before the count loop, and
			// face and sex are written again inside the loop for index 0, so a reader must consume
			// both copies.
			StreamUtil.WriteByte( os, ZyuminFace[0]);
			StreamUtil.WriteByte( os, ZyuminBody[0]);

			StreamUtil.WriteByte( os, ZyuminSeibetu[0]);

			for ( int i=0; i<ZyuminMax; i++){

				StreamUtil.WriteString( os, ZyuminName[i]);

				StreamUtil.WriteByte( os, ZyuminEnabled[i]);
				StreamUtil.WriteByte( os, ZyuminHuman[i]);
				StreamUtil.WriteByte( os, ZyuminSyurui[i]);

				// Only the first resident writes face and sex inside the loop; every other
				// resident skips them.
				if ( i == 0){
					StreamUtil.WriteByte( os, ZyuminFace[i]);
					StreamUtil.WriteByte( os, ZyuminSeibetu[i]);
				}

				// Current and base parameters are written as interleaved short pairs, and the row
				// length comes from ZyuminParaNow[i].
				for ( int j=0; j<ZyuminParaNow[i].Length; j++){
					StreamUtil.WriteShort( os, ZyuminParaNow[i][j]);
					StreamUtil.WriteShort( os, ZyuminParaMoto[i][j]);
				}

				for ( int j=0; j<ZyuminJobLevel[i].Length; j++){
					StreamUtil.WriteByte( os, ZyuminJobLevel[i][j]);
				}


			}

			//---------------------

			for ( int i=0; i<MeetEnabled.Length; i++){
				// Meeting slots use the enabled-byte pattern over the array's full length;
				// MeetHumanMax sets how many now/max short pairs follow.
				StreamUtil.WriteByte( os, MeetEnabled[i]);
				if ( MeetEnabled[i] > 0){
					StreamUtil.WriteInt( os, MeetMode[i]);
					StreamUtil.WriteInt( os, MeetTime[i]);
					StreamUtil.WriteInt( os, MeetFirstTime[i]);
					StreamUtil.WriteInt( os, MeetHumanNow[i]);
					StreamUtil.WriteInt( os, MeetHumanMax[i]);
					for ( int j=0; j<MeetHumanMax[i]; j++){
						StreamUtil.WriteShort( os, MeetHumanNowList[i][j]);
						StreamUtil.WriteShort( os, MeetHumanMaxList[i][j]);
					}
					StreamUtil.WriteInt( os, MeetBill[i]);
					StreamUtil.WriteInt( os, MeetNextKigae[i]);
				}
			}

			//---------------------
			for ( int i=0; i<GyoretuEnabled.Length; i++){
				// For a used procession slot, GyoretuMax sets how many human indices follow, while
				// the visible, x, y and anime entries use the fixed width of GyoretuVisible[0].
				StreamUtil.WriteByte( os, GyoretuEnabled[i]);
				if ( GyoretuEnabled[i] > 0){
					StreamUtil.WriteByte( os, GyoretuMax[i]);
					StreamUtil.WriteShort( os, GyoretuRyoko[i]);
					for ( int j=0; j<GyoretuMax[i]; j++){
						StreamUtil.WriteShort( os, GyoretuHuman[i][j]);
					}
					for ( int j=0; j<GyoretuVisible[0].Length; j++){
						StreamUtil.WriteByte( os, GyoretuVisible[i][j]);
						StreamUtil.WriteShort( os, GyoretuX[i][j]);
						StreamUtil.WriteShort( os, GyoretuY[i][j]);
						StreamUtil.WriteShort( os, GyoretuAnime[i][j]);
					}
				}
			}

			//---------------------
			StreamUtil.WriteInt( os, HumanMax);
			StreamUtil.WriteInt( os, HumanIndex);

			// Each enabled human writes a long fixed sequence, and nested arrays use their own row
			// lengths, except the path, whose length comes from HumanPMax.
			for ( int i=0; i<HumanMax; i++){
				StreamUtil.WriteByte( os, HumanEnabled[i]);
				if ( HumanEnabled[i] > 0){
					StreamUtil.WriteShort( os, HumanDegree[i]);
					StreamUtil.WriteShort( os, HumanWalkLong[i]);
					StreamUtil.WriteShort( os, HumanGoalLong[i]);
					StreamUtil.WriteInt( os, HumanTime[i]);
					StreamUtil.WriteByte( os, HumanFish[i]);
					StreamUtil.WriteByte( os, HumanActionMode[i]);
					StreamUtil.WriteShort( os, HumanActionTime[i]);
					StreamUtil.WriteShort( os, HumanStop[i]);
					StreamUtil.WriteShort( os, HumanAnime[i]);
					StreamUtil.WriteByte( os, HumanTempAnime[i]);
					StreamUtil.WriteByte( os, HumanGyoretu[i]);
					StreamUtil.WriteByte( os, HumanGoTime[i]);
					StreamUtil.WriteShort( os, HumanX[i]);
					StreamUtil.WriteShort( os, HumanY[i]);
					StreamUtil.WriteShort( os, HumanHome[i]);
					StreamUtil.WriteShort( os, HumanBill[i]);
					StreamUtil.WriteByte( os, HumanBillMode[i]);
					StreamUtil.WriteByte( os, HumanBillData[i]);
					StreamUtil.WriteShort( os, HumanNextFuki[i]);
						StreamUtil.WriteShort( os, HumanNextBill[i]);	//次の建物
					StreamUtil.WriteByte( os, HumanMode[i]);
					StreamUtil.WriteByte( os, HumanCarIndex[i]);
					StreamUtil.WriteByte( os, HumanCarYoyaku[i]);
					StreamUtil.WriteByte( os, HumanCarCount[i]);
					StreamUtil.WriteByte( os, HumanChangeTime[i]);
					StreamUtil.WriteByte( os, HumanChangeCar[i]);
					for ( int j=0; j<HumanHaveCar[i].Length; j++){
						StreamUtil.WriteByte( os, HumanHaveCar[i][j]);
					}
					StreamUtil.WriteShort( os, HumanBackTime[i]);
					StreamUtil.WriteByte( os, HumanFireNow[i]);
					StreamUtil.WriteByte( os, HumanBillWaitCount[i]);	//順番待ちカウント
					StreamUtil.WriteShort( os, HumanBillMax[i]);	//作業時間うp
					StreamUtil.WriteShort( os, HumanZyumin[i]);

					StreamUtil.WriteByte( os, HumanFace[i]);
					StreamUtil.WriteByte( os, HumanKigae[i]);
					StreamUtil.WriteShort( os, HumanObjec[i]);
					StreamUtil.WriteInt( os, HumanTanka[i]);
					StreamUtil.WriteInt( os, HumanChokin[i]);	//貯金

					StreamUtil.WriteByte( os, HumanJobIndex[i]);	//職業
					StreamUtil.WriteShort( os, HumanJobKeiken[i]);	//使用した職業経験

					for ( int j=0; j<HumanByte[i].Length; j++){
						StreamUtil.WriteByte( os, HumanByte[i][j]);
					}
					for ( int j=0; j<HumanData[i].Length; j++){
						StreamUtil.WriteShort( os, HumanData[i][j]);
					}

					for ( int j=0; j<HumanDayAction[i].Length; j++){
						StreamUtil.WriteByte( os, HumanDayAction[i][j]);
					}

					StreamUtil.WriteByte( os, HumanStatus[i]);
					StreamUtil.WriteByte( os, HumanHeartIndex[i]);
					StreamUtil.WriteByte( os, HumanHeartTime[i]);
					StreamUtil.WriteByte( os, HumanMeetHost[i]);
					StreamUtil.WriteShort( os, HumanGoMeet[i]);
					StreamUtil.WriteShort( os, HumanMeetWait[i]);

					StreamUtil.WriteByte( os, HumanSyurui[i]);	//種類

					StreamUtil.WriteByte( os, HumanPNow[i]);	//現在のパレット
					StreamUtil.WriteByte( os, HumanNarabuLock[i]);	//ならんでいる
					StreamUtil.WriteShort( os, HumanNarabuIndex[i]);	//ならんでいる
					StreamUtil.WriteByte( os, HumanNarabuDirec[i]);	//ならんでいる
					StreamUtil.WriteByte( os, HumanNarabuNon[i]);	//ならんでいる

					StreamUtil.WriteShort( os, HumanLastPX[i]);
					StreamUtil.WriteShort( os, HumanLastPY[i]);

					StreamUtil.WriteByte( os, HumanPMax[i]);
					// HumanPMax is written as a byte right before the points, and it decides how
					// many x and y int pairs follow.
					for ( int j=0; j<HumanPMax[i]; j++){
						StreamUtil.WriteInt( os, HumanPX[i][j]);
						StreamUtil.WriteInt( os, HumanPY[i][j]);
					}
					StreamUtil.WriteShort( os, HumanZX[i]);
					StreamUtil.WriteShort( os, HumanZY[i]);
					StreamUtil.WriteInt( os, HumanRoadCancel[i]);
				}
			}

			// Friendship values are written only between distinct humans that are both enabled and
			// of kind 0, and the reader can check this because the human records come first. With
			// three such humans, each writes two bytes, six in all, and the diagonal is skipped.
			for ( int i=0; i<HumanMax; i++){
				if ( HumanEnabled[i] > 0 && HumanSyurui[i] == 0){
					for ( int j=0; j<HumanMax; j++){
						if ( i != j && HumanEnabled[j] > 0 && HumanSyurui[j] == 0){
							StreamUtil.WriteByte( os, HumanFriend[i][j]);
						}
					}
				}
			}

			//-----------
			StreamUtil.WriteInt( os, ObjecMax);

			// Objects with a kind of 2 or less carry an extra height byte and speech-bubble
			// entries; higher kinds stop after the visible byte.
			for ( int i=0; i<ObjecMax; i++){
				StreamUtil.WriteByte( os, ObjecEnabled[i]);
				if ( ObjecEnabled[i] > 0){
					StreamUtil.WriteByte( os, ObjecHanten[i]);
					StreamUtil.WriteShort( os, ObjecHuman[i]);
					StreamUtil.WriteByte( os, ObjecSyurui[i]);
					StreamUtil.WriteShort( os, ObjecKentiku[i]);
					StreamUtil.WriteShort( os, ObjecBill[i]);

					StreamUtil.WriteShort( os, ObjecX[i]);
					StreamUtil.WriteShort( os, ObjecY[i]);
					StreamUtil.WriteShort( os, ObjecCX[i]);
					StreamUtil.WriteShort( os, ObjecCY[i]);
					StreamUtil.WriteShort( os, ObjecTX[i]);
					StreamUtil.WriteShort( os, ObjecTY[i]);
					StreamUtil.WriteShort( os, ObjecWX[i]);
					StreamUtil.WriteShort( os, ObjecWY[i]);
					StreamUtil.WriteShort( os, ObjecSY[i]);
					StreamUtil.WriteByte( os, ObjecVisible[i]);

					if ( ObjecSyurui[i] <= 2){	//元アーサー形式のやつ
						StreamUtil.WriteByte( os, ObjecTakasa[i]);
						for ( int j=0; j<ObjecFukidasiTime[i].Length; j++){
							StreamUtil.WriteShort( os, ObjecFukidasiTime[i][j]);
							// A bubble slot writes its index and plus value only when its time is
							// positive, so an expired bubble adds just a zero short.
							if ( ObjecFukidasiTime[i][j] > 0){
								StreamUtil.WriteShort( os, ObjecFukidasiIndex[i][j]);
								StreamUtil.WriteInt( os, ObjecFukidasiPlus[i][j]);
							}
						}
					}
				}
			}

			//-----------
			StreamUtil.WriteInt( os, IzyuTime);
			// The IzyuTime int comes first, then IzyuList over its full length with no count.
			for ( int i=0; i<IzyuList.Length; i++){
				StreamUtil.WriteByte( os, IzyuList[i]);
			}

			//-----------
			StreamUtil.WriteInt( os, JobMax);
			// Job, han, meisan, kougei and item tables each write their count and then that many
			// fixed-shape records.
			for ( int i=0; i<JobMax; i++){
				StreamUtil.WriteByte( os, JobEnabled[i]);
			}

			//-----------
			StreamUtil.WriteInt( os, HanMax);
			for ( int i=0; i<HanMax; i++){
				StreamUtil.WriteByte( os, HanEnabled[i]);
				StreamUtil.WriteInt( os, HanKokudaka[i]);
			}

			//-----------
			StreamUtil.WriteInt( os, MeisanMax);
			for ( int i=0; i<MeisanMax; i++){
				StreamUtil.WriteByte( os, MeisanEnabled[i]);
				StreamUtil.WriteInt( os, MeisanHave[i]);
			}

			StreamUtil.WriteInt( os, KougeiMax);
			for ( int i=0; i<KougeiMax; i++){
				StreamUtil.WriteByte( os, KougeiEnabled[i]);
				StreamUtil.WriteByte( os, KougeiLevel[i]);
				StreamUtil.WriteInt( os, KougeiHave[i]);
			}

			StreamUtil.WriteInt( os, ItemMax);
			for ( int i=0; i<ItemMax; i++){
				StreamUtil.WriteByte( os, ItemEnabled[i]);
				StreamUtil.WriteByte( os, ItemHave[i]);
			}

			//-----------
			for ( int i=0; i<SenmonPointList.Length; i++){
				// The last section is SenmonPointList as shorts; the log call afterwards writes
				// nothing to the stream.
				StreamUtil.WriteShort( os, SenmonPointList[i]);
			}

			//-----------
			Log.Info( "ゲームのセーブデータの準備完了", null);
		}

		/// <summary>
		/// Reads the system record in the order shown, and several counts read along the way set
		/// loop bounds, so the target arrays must already be big enough for whatever count the
		/// stream holds.
		/// </summary>
		public static void Deserialize_sys( java.io.InputStream stream){
			SaveVersion = StreamUtil.ReadInt( stream);

			ResourceVersion = StreamUtil.ReadInt( stream);

			KirokuLoad = StreamUtil.ReadInt( stream);

			KidouKaisuu = StreamUtil.ReadInt( stream);

			SoundVolume[0] = StreamUtil.ReadInt( stream);
			SoundVolume[1] = StreamUtil.ReadInt( stream);

			KirokuName[0] = StreamUtil.ReadString( stream);

			KirokuName[1] = StreamUtil.ReadString( stream);

			// KirokuTouroku's length bounds the loop, and each pass reads a long and then a byte,
			// so KirokuSuzi must be at least as long.
			for ( int i=0; i<KirokuTouroku.Length; i++){
				KirokuSuzi[i] = StreamUtil.ReadLong( stream);
				KirokuTouroku[i] = StreamUtil.ReadByte( stream);
			}

			// SenmonMax is read and stored, but the loop runs over SenmonEnabled's own length.
			SenmonMax = StreamUtil.ReadInt( stream);
			for ( int i=0; i<SenmonEnabled.Length; i++){
				SenmonEnabled[i] = StreamUtil.ReadByte( stream);
			}

			// KentikuMax is replaced by the stored count, and it then bounds the loop; a count
			// larger than KentikuLevel or KentikuRaikyaku throws IndexOutOfRangeException partway
			// through the read.
			KentikuMax = StreamUtil.ReadInt( stream);
			for ( int i=0; i<KentikuMax; i++){
				KentikuLevel[i] = StreamUtil.ReadByte( stream);
				KentikuRaikyaku[i] = StreamUtil.ReadInt( stream);
			}

			// MapFieldMax works the same way, reading an int pair for each field up to the stored
			// count.
			MapFieldMax = StreamUtil.ReadInt( stream);
			for ( int i=0; i<MapFieldMax; i++){
				MapFieldClear[i] = StreamUtil.ReadInt( stream);
				MapFieldToro[i] = StreamUtil.ReadInt( stream);
			}

			//----デバッグモード
			for ( int i=0; i<DM_On.Length; i++){
				// DM_On is filled over its full length, and one more int goes into slot 2 of
				// DebugMode only.
				DM_On[i] = StreamUtil.ReadInt( stream);
			}
			DebugMode[2] = StreamUtil.ReadInt( stream);
		}


	}
}
