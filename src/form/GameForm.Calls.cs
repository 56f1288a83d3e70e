/*
 * Per-building and per-human helpers working on the shared static tables of the form: construction
 * sprites for buildings, body sprite choice, soft key labels, a tick-driven animation for getting
 * into or out of a vehicle, adding a whole group of humans at once, and small formulas for costs,
 * sales and parameter values. SetChangeCar does work only while HumanChangeTime is positive and
 * moves one step per call. CallRyokoBill builds on AddHuman and DelHuman and keeps a group
 * all-or-nothing. The formula methods read per-type tables at column KentikuLevel - 1, so levels
 * start at 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace form
{
 public partial class GameForm : MyFormBase
 {
  public static void SetBillKouzi( int TBillIndex)
  {
   int j;
   
   // Places the building's object for stage BillKouzi 1 to 5 (4 and 5 look alike) on the isometric
   // map: x is (bx - by) x 30 and y is (bx + by) x 15 minus a stage offset and 15 px per 20 units
   // of MapTakasa. Example: tile (5, 3) at height 40 gives x 60 and, at stage 1, y 120 - 26 - 30 =
   // 64. Other stages leave the main object unchanged.
   int idx = BillObjec[TBillIndex];
   int bpx = BillPointX[TBillIndex];
   int bpy = BillPointY[TBillIndex];
   if(BillKouzi[TBillIndex] == 1)
   {
    ObjecVisible[idx] = 1;
    ObjecX[idx] = (short)(bpx*30 -bpy*30);
    ObjecY[idx] = (short)(bpx*15 +bpy*15 -26 -MapTakasa[bpx][bpy]/20*15);
    ObjecCY[idx] = 88;
    ObjecWX[idx] = 60;
    ObjecWY[idx] = 55;
    ObjecCX[idx] = 0;
    ObjecSY[idx] = 37;
    // KentikuKatati 3 uses a double-width image shifted 30 px left and up.
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 3)
    {
     ObjecX[idx] -= 30;
     ObjecY[idx] -= 30;
     ObjecWX[idx] = 120;
     ObjecWY[idx] = 85;
     ObjecSY[idx] = 64;
    }
   }else
   if(BillKouzi[TBillIndex] == 2)
   {
    ObjecVisible[idx] = 1;
    ObjecX[idx] = (short)(bpx*30 -bpy*30);
    ObjecY[idx] = (short)(bpx*15 +bpy*15 -18 -MapTakasa[bpx][bpy]/20*15);
    ObjecCY[idx] = 41;
    ObjecWX[idx] = 60;
    ObjecWY[idx] = 47;
    ObjecCX[idx] = 0;
    ObjecSY[idx] = 33;
    // Stages 2 to 5 set the object kind to 2; stage 1 leaves it as it was.
    ObjecSyurui[idx] = 2;
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 3)
    {
     ObjecX[idx] -= 30;
     ObjecY[idx] -= 30;
     ObjecWX[idx] = 120;
     ObjecWY[idx] = 77;
     ObjecSY[idx] = 57;
    }
   }else
   if(BillKouzi[TBillIndex] == 3)
   {
    ObjecVisible[idx] = 1;
    ObjecX[idx] = (short)(bpx*30 -bpy*30);
    ObjecY[idx] = (short)(bpx*15 +bpy*15 -12 -MapTakasa[bpx][bpy]/20*15);
    ObjecCX[idx] = 0;
    ObjecCY[idx] = 0;
    ObjecWX[idx] = 60;
    ObjecWY[idx] = 41;
    ObjecSY[idx] = 22;
    ObjecSyurui[idx] = 2;
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 3)
    {
     ObjecX[idx] -= 30;
     ObjecY[idx] -= 30;
     ObjecWX[idx] = 120;
     ObjecWY[idx] = 71;
     ObjecSY[idx] = 49;
    }
   }else
   if(BillKouzi[TBillIndex] == 4 || BillKouzi[TBillIndex] == 5)
   {
    ObjecVisible[idx] = 1;
    ObjecX[idx] = (short)(bpx*30 -bpy*30);
    ObjecY[idx] = (short)(bpx*15 +bpy*15 -16 -MapTakasa[bpx][bpy]/20*15);
    ObjecCX[idx] = 0;
    ObjecCY[idx] = 143;
    ObjecWX[idx] = 60;
    ObjecWY[idx] = 45;
    ObjecSY[idx] = 22;
    ObjecSyurui[idx] = 2;
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 3)
    {
     ObjecX[idx] -= 30;
     ObjecY[idx] -= 30;
     ObjecWX[idx] = 120;
     ObjecWY[idx] = 71;
     ObjecSY[idx] = 52;
    }
   }
   // Shapes 1 and 2 show only the first extra object, while the loop positions all
   // BillPlusObjecMax of them.
   if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 1 ||
      KentikuKatati[(int)BillKentiku[TBillIndex]] == 2)
   {
    ObjecVisible[(int)BillPlusObjec[TBillIndex][0]] = 1;
    ObjecSyurui[(int)BillPlusObjec[TBillIndex][0]] = 2;
   }
   for( j= 0 ; j<BillPlusObjecMax[TBillIndex] ; j++)
   {
    // Extra objects sit on the neighbouring tile, x - 1 for shape 1 and y - 1 for shape 2, using
    // that tile's height, so bpx (or bpy) must be at least 1; their y offset follows the main
    // image height and they copy its source rectangle.
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 1)
    {
     ObjecX[(int)BillPlusObjec[TBillIndex][j]] = (short)((bpx-1)*30 -bpy*30);
     ObjecY[(int)BillPlusObjec[TBillIndex][j]] = (short)((bpx-1)*15 +bpy*15 -(ObjecWY[idx]-29) -MapTakasa[bpx-1][bpy]/20*15);
    }
    if(KentikuKatati[(int)BillKentiku[TBillIndex]] == 2)
    {
     ObjecX[(int)BillPlusObjec[TBillIndex][j]] = (short)(bpx*30 -(bpy-1)*30);
     ObjecY[(int)BillPlusObjec[TBillIndex][j]] = (short)(bpx*15 +(bpy-1)*15 -(ObjecWY[idx]-29) -MapTakasa[bpx][bpy-1]/20*15);
    }
    ObjecCX[(int)BillPlusObjec[TBillIndex][j]] = ObjecCX[idx];
    ObjecCY[(int)BillPlusObjec[TBillIndex][j]] = ObjecCY[idx];
    ObjecWX[(int)BillPlusObjec[TBillIndex][j]] = ObjecWX[idx];
    ObjecWY[(int)BillPlusObjec[TBillIndex][j]] = ObjecWY[idx];
    ObjecSY[(int)BillPlusObjec[TBillIndex][j]] = ObjecSY[idx];
   }
  }

  public static int HumanBody( int t)
  {
   // Returns the resident's body id, except for kind 0 humans whose home has KentikuMode 1 and
   // whose current job level is at least 3: even ids 64 to 126 move to the next odd id, and 2, 6,
   // 9 and 33 become 5, 31, 13 and 35. Example: body 70 at level 3 gives 71.
   int a = 0;
   
   if(HumanSyurui[t] == 0)
   {
    // The job level is read before the home check, so a kind 0 human needs a valid resident and
    // job index even without a home.
    int job = ZyuminJobLevel[(int)HumanZyumin[t]][(int)HumanJobIndex[t]];
    if(HumanHome[t] >= 0 && KentikuMode[(int)BillKentiku[(int)HumanHome[t]]] == 1)
    {
     a = ZyuminBody[(int)HumanZyumin[t]];
     if(job >= 3)
     {
      switch(a)
      {
      case 64:case 65:
       a = 65;
       break;
      case 66:case 67:
       a = 67;
       break;
      case 68:case 69:
       a = 69;
       break;
      case 70:case 71:
       a = 71;
       break;
      case 72:case 73:
       a = 73;
       break;
      case 74:case 75:
       a = 75;
       break;
      case 76:case 77:
       a = 77;
       break;
      case 78:case 79:
       a = 79;
       break;
      case 80:case 81:
       a = 81;
       break;
      case 82:case 83:
       a = 83;
       break;
      case 84:case 85:
       a = 85;
       break;
      case 86:case 87:
       a = 87;
       break;
      case 88:case 89:
       a = 89;
       break;
      case 90:case 91:
       a = 91;
       break;
      case 92:case 93:
       a = 93;
       break;
      case 94:case 95:
       a = 95;
       break;
      case 96:case 97:
       a = 97;
       break;
      case 98:case 99:
       a = 99;
       break;
      case 100:case 101:
       a = 101;
       break;
      case 102:case 103:
       a = 103;
       break;
      case 104:case 105:
       a = 105;
       break;
      case 106:case 107:
       a = 107;
       break;
      case 108:case 109:
       a = 109;
       break;
      case 110:case 111:
       a = 111;
       break;
      case 112:case 113:
       a = 113;
       break;
      case 114:case 115:
       a = 115;
       break;
      case 116:case 117:
       a = 117;
       break;
      case 118:case 119:
       a = 119;
       break;
      case 120:case 121:
       a = 121;
       break;
      case 122:case 123:
       a = 123;
       break;
      case 124:case 125:
       a = 125;
       break;
      case 126:case 127:
       a = 127;
       break;
      case 9:
       a = 13;
       break;
      case 6:
       a = 31;
       break;
      case 33:
       a = 35;
       break;
      case 2:
       a = 5;
       break;
      default:
       break;
      }
     }else
     {
      a = ZyuminBody[(int)HumanZyumin[t]];
     }
    }else
    {
     a = ZyuminBody[(int)HumanZyumin[t]];
    }
   }else
   {
    a = ZyuminBody[(int)HumanZyumin[t]];
   }
   return a;
  }
  
  public static int KentikuHiyou_(int TIndex)
  {
   // Point 26 costs a flat 500 while its KaishaPListMax entry is 0; point 35 adds 20 per entry, so
   // 4 entries add 80.
   int result = KentikuHiyou[TIndex];
   if(KentikuPoint[TIndex] == 26 &&
      KaishaPListMax[KentikuPoint[TIndex]] == 0)
   {
    result = 500;
   }
   if(KentikuPoint[TIndex] == 35)
   {
    result += KaishaPListMax[KentikuPoint[TIndex]] * 20;
   }
   return result;
  }
  
  public static int ZyuminParaNow_( int TZyuminIndex ,  int TIndex)
  {
   // While the resident is placed as a human, the value is scaled by that human's job percentage:
   // 50 at 120 gives 60.
   int result = ZyuminParaNow[TZyuminIndex][TIndex];
   if(ZyuminHuman[TZyuminIndex] >= 0)
   {
    result = result * JobParaPer[(int)HumanJobIndex[(int)ZyuminHuman[TZyuminIndex]]][TIndex] / 100;
   }
   
   return result;
  }
  
  public static void SoftKeyChange()
  {
   // The first matching branch wins, so branch order matters; branches that set one label or none
   // leave the other as it was. The plain map shows Save and Menu, placement shows Rotate and
   // Cancel, and most forms show Back.
   if(MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
   {
    if(PointerMode == 0)
    {
     SoftLabelTemp1 = "セーブ";
     SoftLabelTemp2 = "メニュー";
    }else
    if(PointerMode == 1)
    {
     // Rotate appears only when KentikuHanten >= 0, the selection is not index 2, and the item has
     // non-zero KentikuMode or is index 47; otherwise label 1 keeps its text.
     if(KentikuHanten >= 0 && PointerIndex != 2)
     {
      if(KentikuMode[(int)KentikuPointIndex[PointerIndex]] != 0 ||
         PointerIndex == 47)
      {
       SoftLabelTemp1 = "回転";
      }
     }
     SoftLabelTemp2 = "中止";
    }else
    if(PointerMode == 2)
    {
     SoftLabelTemp1 = string.Empty;
     SoftLabelTemp2 = "戻る";
    }else
    if(PointerMode == 3)
    {
     SoftLabelTemp1 = string.Empty;
     SoftLabelTemp2 = "戻る";
    }
   }else
   if(ModeForm == 15 && ModeCaption >= 150 ||
      ModeForm == 14 ||
      ModeForm == 25 ||
      ModeForm == 28 ||
      ModeForm == 30)
   {
    // Caption pages from 150, the conversation form 14 opened by AddKaiwa, and forms 25, 28 and 30
    // show no labels.
    SoftLabelTemp1 = string.Empty;
    SoftLabelTemp2 = string.Empty;
   }else
   if(ModeForm == 6 ||
      ModeForm == 0 && ModeMenu == 1)
   {
    SoftLabelTemp1 = "ｻｲﾄ";
    SoftLabelTemp2 = "戻る";
   }else
   if(ModeForm == 11)
   {
    SoftLabelTemp1 = "改名";
    SoftLabelTemp2 = "戻る";
   }else
   if(ModeForm == 12)
   {
    SoftLabelTemp2 = "戻る";
   }
   
   else
   if(ModeForm == 1)
   {
    SoftLabelTemp1 = string.Empty;
    // The cursor entry is FormPageNow x 2 + StatusY x 2 + StatusX; the bounds check keeps a cell
    // past the list from reading List.
    if(ListMax > FormPageNow*2+StatusY*2+StatusX)
    {
     int KentikuIndex = List[FormPageNow*2+StatusY*2+StatusX];
     if(KentikuMode[KentikuIndex] == 2 ||
        KentikuMode[KentikuIndex] == 3 ||
        KentikuMode[KentikuIndex] == 4 ||
        KentikuMode[KentikuIndex] == 5 ||
        KentikuMode[KentikuIndex] == 6 ||
        KentikuMode[KentikuIndex] == 7 ||
        KentikuMode[KentikuIndex] == 8 ||
        KentikuMode[KentikuIndex] == 10 ||
        KentikuPoint[KentikuIndex] == 47)
     {
      SoftLabelTemp1 = "説明";
     }
    }
    SoftLabelTemp2 = "戻る";
   }else
   if(ModeForm == 20)
   {
    if(FormX == 0)
    {
     
    }else
    if(FormX == 1)
    {
     SoftLabelTemp2 = "戻る";
    }else
    if(FormX == 2)
    {
     
    }
   }else
   if(ModeForm == 24)
   {
    if(FormX == 0)
    {
     SoftLabelTemp2 = "戻る";
    }
   }else
   if(MainMode == 5 && ModeForm == 0 )
   {
    // No labels until GameInstall is set; after that only label 1 changes.
    if(GameInstall == 0)
    {
     SoftLabelTemp1 = string.Empty;
     SoftLabelTemp2 = string.Empty;
    }else
    {
     SoftLabelTemp1 = "ｻｲﾄ";
    }
   }else
   if(ModeForm == 10)
   {
    if(FormPageNow == 0)
    {
     SoftLabelTemp1 = "追跡";
     SoftLabelTemp2 = "戻る";
    }else
    {
     SoftLabelTemp2 = "戻る";
    }
   }else
   if(ModeForm == 100 && NetPage == 2)
   {
    if(NetPageZibun == 0)
    {
     SoftLabelTemp1 = "上位";
     SoftLabelTemp2 = "戻る";
    }else
    {
     SoftLabelTemp1 = "自分";
     SoftLabelTemp2 = "戻る";
    }
   }else
   {
    SoftLabelTemp1 = string.Empty;
    SoftLabelTemp2 = "戻る";
   }
  }
  
  
  public void SetChangeCar( int t)
  {
   // With HumanCarIndex 0 the human boards the vehicle reserved in HumanCarYoyaku (1 to 6);
   // otherwise it leaves its current vehicle. The counter rises before the checks, so thresholds
   // see the new value, and either way the switch happens at tick 30.
   if(HumanChangeTime[t] > 0)
   {
    
    HumanChangeTime[t]++;
    
    int Change = 0;
    // Hop heights for ticks 10 to 19, rising to 5 and back to 0, written to the object's
    // ObjecTakasa.
    int[] ChangePara = new int[]{1,2,3,4,5,4,3,2,1,0};
    if(HumanCarIndex[t] == 0)
    {
     if(HumanCarYoyaku[t] == 1)
     {
      if(HumanChangeTime[t] == 4)
      {
       // ((360 - HumanDegree + 135) % 360) / 90 picks one of four directions, each with 3 frames:
       // degree 0 gives 135, direction 1, offset 3; degree 90 gives 45, direction 0.
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      // Boarding shows frame 0 at tick 4 and frame 2 at tick 10 as the hop starts; at tick 14,
      // near the top of the hop, the sprite switches to the base for the reserved vehicle (100,
      // 120, 140, 270, 160 or 290 for 1 to 6).
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(100+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }else
     if(HumanCarYoyaku[t] == 2)
     {
      if(HumanChangeTime[t] == 4)
      {
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(120+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }else
     if(HumanCarYoyaku[t] == 3)
     {
      if(HumanChangeTime[t] == 4)
      {
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(140+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }else
     if(HumanCarYoyaku[t] == 4)
     {
      if(HumanChangeTime[t] == 4)
      {
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(270+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }else
     if(HumanCarYoyaku[t] == 5)
     {
      if(HumanChangeTime[t] == 4)
      {
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(160+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }else
     if(HumanCarYoyaku[t] == 6)
     {
      if(HumanChangeTime[t] == 4)
      {
       HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] == 10)
      {
       HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
      }
      if(HumanChangeTime[t] >= 10 &&
         HumanChangeTime[t] <= 19)
      {
       ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
      }
      if(HumanChangeTime[t] == 14)
      {
       HumanAnime[t] = (short)(290+((360-HumanDegree[t]+90+45) % 360 / 90)*2);
      }
      if(HumanChangeTime[t] >= 30)
      {
       Change = 1;
      }
     }
    }
    
    // Leaving vehicles 1 to 6 runs the same hop, with frame 2 at tick 15 and frame 0 at tick 25.
    if(HumanCarIndex[t] == 1)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }else
    if(HumanCarIndex[t] == 2)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }else
    if(HumanCarIndex[t] == 3)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }else
    if(HumanCarIndex[t] == 4)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }else
    if(HumanCarIndex[t] == 5)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }else
    if(HumanCarIndex[t] == 6)
    {
     if(HumanChangeTime[t] >= 10 &&
        HumanChangeTime[t] <= 19)
     {
      ObjecTakasa[(int)HumanObjec[t]] = (sbyte)ChangePara[HumanChangeTime[t]-10];
     }
     if(HumanChangeTime[t] == 15)
     {
      HumanAnime[t] = (short)(2+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] == 25)
     {
      HumanAnime[t] = (short)(0+((360-HumanDegree[t]+90+45) % 360 / 90)*3);
     }
     if(HumanChangeTime[t] >= 30)
     {
      Change = 1;
     }
    }
    if(Change == 1)
    {
     // Boarding takes the reservation as HumanCarIndex, leaving sets it back to 0, and the
     // counter, reservation, car count and temporary animation are cleared for the next change.
     HumanChangeTime[t] = 0;
     if(HumanCarIndex[t] == 0)
     {
      HumanCarIndex[t] = HumanCarYoyaku[t];
     }else
     {
      HumanCarIndex[t] = 0;
     }
     HumanCarYoyaku[t] = 0;
     HumanCarCount[t] = 0;
     HumanTempAnime[t] = 0;
    }
   }
  }
  
  public static int CallRyokoBill( int TRyokoIndex ,  int TBillIndex)
  {
   int j, k;
   // Adds the members of group TRyokoIndex as kind 1 humans whose home is TBillIndex, in the first
   // free Gyoretu slot. Returns the slot, -1 if none is free, -2 if any add failed and -3 if no
   // member entry is above 0; the slot is marked used only on success.
   int result = -1;
   
   j = 0;
   for( ; j<GyoretuEnabled.Length ; j++)
   {
    if(GyoretuEnabled[j] == 0)
    {
     result = j;
     break;
    }
   }
   if(result >= 0)
   {
    Print("宿泊の追加チェックへ TGyoretu="+result);
    DebugCode = 100062;
    
    int t = 0;
    // th is one GyoretuHuman row long, so a group may not list more members than that row.
    int[] th = new int[GyoretuHuman[0].Length];
    
    DebugCode = 100064;
    Print("宿泊 TRyokoIndex="+TRyokoIndex);
    j = 0;
    for( ; j<RyokoZyuminMax[TRyokoIndex] ; j++)
    {
     DebugCode = 1000640;
     if(RyokoZyuminPoint[TRyokoIndex][j] > 0)
     {
      DebugCode = 1000641;
      th[t++] = AddHuman(ZyuminPoint[(int)ZyuminPointIndex[(int)RyokoZyuminPoint[TRyokoIndex][j]]], 1, TBillIndex);
     }
    }
    DebugCode = 100065;
    if(t > 0)
    {
     DebugCode = 100066;
     k = 1;
     j = 0;
     for( ; j<t ; j++)
     {
      if(th[j] < 0)
      {
       k = 0;
      }
     }
     // All or nothing: humans already added are removed with DelHuman, so a partial group never
     // stays.
     if(k == 0)
     {
      DebugCode = 100067;
      j = 0;
      for( ; j<t ; j++)
      {
       if(th[j] >= 0)
       {
        DelHuman(th[j]);
       }
      }
      Print("宿泊客の追加失敗");
      result = -2;
     }else
     {
      DebugCode = 100068;
      // Each human is linked to the slot and back, and the first member receives RyokoChokin as
      // its HumanChokin.
      GyoretuEnabled[result] = 1;
      GyoretuMax[result] = (sbyte)t;
      GyoretuRyoko[result] = (short)TRyokoIndex;
      j = 0;
      for( ; j<t ; j++)
      {
       GyoretuHuman[result][j] = (short)th[j];
       HumanGyoretu[(int)GyoretuHuman[result][j]] = (sbyte)result;
      }
      
      HumanChokin[(int)GyoretuHuman[result][0]] = RyokoChokin[TRyokoIndex];
      
      // Counts the visit, stores TimeDay, queues event 9 for the group and shows a message with
      // its name.
      RyokoVisit[TRyokoIndex]++;
      RyokoDay[TRyokoIndex] = TimeDay;
      AddEvent(9, TRyokoIndex, 0);
      AddMessage(0, 0, LT("<0> ご一行宿泊", LT(RyokoName[TRyokoIndex])));
      Print("宿泊客の追加成功!!");
     }
    }else
    {
     result = -3;
    }
   }
   return result;
  }
  
  public static int CallKougeiHiyou( int TIndex ,  int TMode)
  {
   // Mode 0 and unknown modes give 100. Mode 1 is 30 plus an eighth of KougeiKokudaka_, rounded
   // down to tens: 400 gives 80, 500 gives 92 and then 90.
   int result = 100;
   if(TMode == 0)
   {
    
   }else
   if(TMode == 1)
   {
    result = 30;
    result += KougeiKokudaka_[TIndex]/8;
    result = result/10 * 10;
   }
   
   return result;
  }
  
  
  public static int KougeiKokudaka( int TIndex)
  {
   int result = 0;
   // Each level above 1 adds 20 %: 250 at level 3 gives 250 x 140 / 100 = 350.
   result = KougeiKokudaka_[TIndex] * (100 + (KougeiLevel[TIndex]-1)*20) / 100;
   return result;
  }
  public static int CallHanbai( int TMode ,  int TIndex)
  {
   int i;
   int result = 0;
   int Senmon = 0;
   // Mode 0 takes TIndex as a building: its type's sales value at the current level, raised by the
   // SenmonUpPara percentage of each specialty it has, plus its BillUpHanbai bonus; 200 with 10
   // and 15 gives 250, plus 5 gives 255. Other modes take a building type with no bonuses.
   if(TMode == 0)
   {
    result = KentikuHanbai[(int)BillKentiku[TIndex]][KentikuLevel[(int)BillKentiku[TIndex]]-1];
    for( i= 0 ; i<SenmonMax ; i++)
    {
     if(BillSenmon[TIndex][i] > 0)
     {
      Senmon += SenmonUpPara[i][1];
     }
    }
   }else
   {
    result = KentikuHanbai[TIndex][KentikuLevel[TIndex]-1];
   }
   result = result * (100+Senmon) / 100;
   if(TMode == 0)
   {
    result += BillUpHanbai[TIndex];
   }
   return result;
  }
  public static int CallSeikakuPower( int TPara)
  {
   int result = 0;
   
   // Maps a value to -3 to 6: 1-10 gives -3, 11-20 -2, 21-35 -1, 36-43 0, 44-52 1, 53-60 2, 61-87
   // 3, 88-92 4, 93-97 5, 98 and up 6. Exactly 0 gives 0, and negatives give -3.
   if(TPara == 0)
   {
    
   }else
   if(TPara >= 44 && TPara <= 52)
   {
    result = 1;
   }else
   if(TPara >= 53 && TPara <= 60)
   {
    result = 2;
   }else
   if(TPara >= 61 && TPara <= 87)
   {
    result = 3;
   }else
   if(TPara >= 88 && TPara <= 92)
   {
    result = 4;
   }else
   if(TPara >= 93 && TPara <= 97)
   {
    result = 5;
   }else
   if(TPara >= 98)
   {
    result = 6;
   }else
   if(TPara <= 35)
   {
    result = 0;
    if(TPara <= 10)
    {
     result = -3;
    }else
    if(TPara <= 20)
    {
     result = -2;
    }else
    if(TPara <= 35)
    {
     result = -1;
    }
   }
   return result;
  }
  
  public static int SubKentikuPara( int TMode ,  int TIndex ,  int TSeikakuIndex)
  {
   int j;
   int result = 0;
   
   
   int SenmonPara = 0;
   int Index = 0;
   int BillIndex = -1;
   // Mode 0 takes TIndex as a building and adds SenmonUpSeikaku for each specialty it has before
   // its type's value at the current level; other modes take a building type and return only the
   // table value.
   if(TMode == 0)
   {
    Index = BillKentiku[TIndex];
    BillIndex = TIndex;
    for( j= 0 ; j<SenmonMax ; j++)
    {
     if(BillSenmon[BillIndex][j] > 0)
     {
      result += SenmonUpSeikaku[j][TSeikakuIndex];
     }
    }
   }else
   {
    Index = TIndex;
   }
   result += KentikuSeikaku[Index][TSeikakuIndex][KentikuLevel[Index]-1];
   return result;
  }
  public static int SubHumanWalk( int THumanIndex ,  int TMode)
  {
   // Mode 1 adds 10 when HumanHaveCar entry 1 is 1, mode 2 adds 20 for entry 2, and mode 3 returns
   // 999 for entry 3; otherwise the base value is returned.
   int result = ZyuminWalkLong[THumanIndex];
   if(TMode == 1)
   {
    if(HumanHaveCar[THumanIndex][1] == 1)
    {
     result += 10;
    }
   }
   if(TMode == 2)
   {
    if(HumanHaveCar[THumanIndex][2] == 1)
    {
     result += 20;
    }
   }
   if(TMode == 3)
   {
    if(HumanHaveCar[THumanIndex][3] == 1)
    {
     result = 999;
    }
   }
   
   return result;
  }
  public static int SubKentikuKenkyu( int TMode ,  int TIndex ,  int TKenkyuIndex)
  {
   int j;
   int result = 0;
   
   int SenmonPara = 0;
   int Index = 0;
   int BillIndex = -1;
   if(TMode == 0)
   {
    Index = BillKentiku[TIndex];
    BillIndex = TIndex;
    for( j= 0 ; j<SenmonMax ; j++)
    {
     if(BillSenmon[BillIndex][j] > 0)
     {
      result += SenmonUpKenkyu[j][TKenkyuIndex];
     }
    }
   }else
   {
    Index = TIndex;
   }
   result += KentikuKenkyu[Index][TKenkyuIndex][KentikuLevel[Index]-1];
   // Same sum as SubKentikuPara using the Kenkyu tables, capped at 15: 12 from the table plus 5
   // from specialties gives 15.
   if(result > 15)
   {
    result = 15;
   }
   return result;
  }
 }
}
