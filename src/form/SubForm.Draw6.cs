/*
 * Draws the contents of one sub-form per frame, choosing the block by the value of
 * GameForm.ModeForm (26 through 33) and reading nearly all of its data from static GameForm state.
 * Each block paints a window, a box and its rows through the Graphics wrapper, then registers
 * touch regions with GameView.AddTouch so that input handling can map taps back to codes such as
 * 0x20000 plus a list index. Animation comes from GameForm.KeyAnimeT and GameForm.FormTime
 * counters, which are read here and never advanced. Two fields, scrollValue_ and select_, are
 * resynchronised from FormY and StatusY by the list-based blocks. Drawing order matters: clips are
 * set and cleared around sprites, and some GameForm arrays are overwritten temporarily and
 * restored within the same frame.
 */
using System.Collections.Generic;
using bririlin.unity.ui;
using bririlin.unity.surface;
using surface;

namespace form
{
public partial class SubForm : MyFormBase
{

/// <summary>
/// Every block below is a separate if on GameForm.ModeForm, so at most one of them paints in a
/// given call, and a mode outside 26–33 draws nothing.
/// </summary>
private void _draw6(Graphics g) {
int i;
int j, a, b, c;
int w, h;
Font fontPrev = g.GetFont();
//店の研究
if(GameForm.ModeForm == 26){
	GameForm.DrawWindow(g,214,176,11,"お店の研究");
	GameForm.DrawBox(g,20,66,220,212);

		//Icon
	GameForm.DrawEvent(g,30,72,GameForm.EventGraphic);
		g.SetColor(30,30,30);
	g.DrawString(MyFormBase.LT("<0>の研究をします",MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex])),120,160,2);

	g.SetColor(60,100,200);
	g.DrawString("研究費用",60,176);
	g.SetColor(30,30,30);
	g.DrawString(MyFormBase.YEN(GameForm.KenkyuCost(0,GameForm.KentikuIndex,4)),180,176,4);
	g.SetColor(255,177,159);
	// The highlight moves between the two button slots: StatusX 0 gives x 70 and StatusX 1 gives x
	// 130, which line up with the two touch rectangles registered just below.
	g.FillRect((70+60*GameForm.StatusX),191f,40f,14f);
	// The low bit of the touch code tells the two buttons apart: 0xf0000 for the left one and
	// 0xf0001 for the right one.
	GameView.AddTouch(g,3,70,191,40,14,0xf0000);
	GameView.AddTouch(g,3,130,191,40,14,0xf0001);
	// The cursor x alternates between two values 1 pixel apart, switching every 6 ticks of
	// KeyAnimeT (KeyAnimeT/6%2 is 0 or 1). With StatusX 1 it sits at 167 or 168.
	g.DrawImage(GameForm.imgMain
		,(108+60*GameForm.StatusX-1+GameForm.KeyAnimeT/6%2),194
		,66,( 16),10,10);
	g.SetColor(30,30,30);
	g.DrawString("はい",90,192,2);
	g.DrawString("いいえ",150,192,2);
}

//転職
if(GameForm.ModeForm == 27){
	// The window title is built from the name of the resident linked to the current human through
	// HumanZyumin.
	GameForm.DrawWindow(g,220,170,11,MyFormBase.LT("<0>さん",(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]])));
	GameForm.DrawBox(g,17,85,17+89,195);//left
	GameForm.DrawBox(g,112,85,223,173);//right
	g.SetColor(60,100,200);
	g.DrawString("転職先",26,70);
	g.DrawString("費用",132,70);
	i= GameForm.HumanJobIndex[GameForm.HumanIndex];
	// FormY+StatusY is the absolute index of the selected row. It is checked against ListMax so
	// that List is never read past the filled entries when the cursor sits on an empty row.
	if(GameForm.FormY+GameForm.StatusY<GameForm.ListMax){
		GameForm.HumanJobIndex[GameForm.HumanIndex]=(sbyte)GameForm.List[GameForm.FormY+GameForm.StatusY];
		g.SetColor(30,30,30);
		g.DrawString(GameForm.JobMemo[GameForm.List[GameForm.FormY+GameForm.StatusY]],120,198,2);
	}
	// This sprite is drawn while HumanJobIndex still holds the hovered job, so HumanBody shows the
	// preview job rather than the current one.
	GameForm.DrawHuman(g,196,166,GameForm.HumanFace[GameForm.HumanIndex],GameForm.HumanBody(GameForm.HumanIndex),6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
	// The saved job is restored before any stats are read, so the left column of stat values below
	// reflects the current job.
	GameForm.HumanJobIndex[GameForm.HumanIndex]=(sbyte)i;
	for(i=0;i<4;i++){
		g.SetColor(60,100,200);
		g.DrawImage(GameForm.imgDataIcon,120,(108+i*18-10-4),16*i,0,( 16),16);
		g.SetColor(30,30,30);
		GameForm.DrawYen(g,168,108+18*i-11,GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),0,1);
	}
	if(GameForm.FormY+GameForm.StatusY<GameForm.ListMax){
		g.SetColor(30,30,30);
		g.DrawString(MyFormBase.YEN(GameForm.JobHiyou[GameForm.List[GameForm.FormY+GameForm.StatusY]]),212,70,4);
		for(i=0;i<4;i++){
			g.SetColor(60,100,200);
			g.DrawImage(GameForm.imgDataIcon,120,(108+i*18-10-4),16*i,0,( 16),16);
			g.SetColor(30,30,30);
			GameForm.DrawYen(g,168,108+18*i-11,GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),0,1);
			// j holds the stat value under the current job. The hovered job is then written in at
			// the next line, and the same stat is read again for comparison.
			j= GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i);
			a= GameForm.HumanJobIndex[GameForm.HumanIndex];GameForm.HumanJobIndex[GameForm.HumanIndex]=(sbyte)GameForm.List[GameForm.FormY+GameForm.StatusY];
			// A higher value under the hovered job uses the icon at source x 46 and DrawYen style
			// 1. A lower value uses x 56 and style 2. An equal value uses x 66 and the default
			// style.
			if(j<GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i)){
				g.DrawImage(GameForm.imgMain,172,(108+i*18-11),46,10,10,10);
				GameForm.DrawYen(g,212,108+18*i-11,GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),0,1,1);
			}
			else if(j>GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i)){
				g.DrawImage(GameForm.imgMain,172,(108+i*18-11),56,10,10,10);
				GameForm.DrawYen(g,212,108+18*i-11,GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),0,1,2);
			}
			else{
				g.DrawImage(GameForm.imgMain,172,(108+i*18-11),66,10,10,10);
				GameForm.DrawYen(g,212,108+18*i-11,GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),0,1);
			}
			// The job is restored after each stat, so every iteration starts from the current job
			// and the array is left unchanged when the loop ends.
			GameForm.HumanJobIndex[GameForm.HumanIndex]=(sbyte)a;
		}
	}

	// scrollValue_ and select_ are rebuilt only when either one disagrees with GameForm. select_
	// is the absolute index, for example FormY 2 and StatusY 1 give select_ 3.
	if(GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_){
		scrollValue_ = GameForm.FormY;
		select_ = GameForm.StatusY + scrollValue_;
	}
	g.SetColor(30,30,30);
	// Up to five rows are visible. Row i has its text baseline at 90+19*(1+i)-12, so rows are 19
	// px apart, and rows past ListMax are skipped.
	for(i=0;i<5;i++){
		if(GameForm.FormY+i<GameForm.ListMax){
			if(GameForm.HumanJobIndex[GameForm.HumanIndex]==GameForm.List[i]){
				g.SetColor(168,255,168);
				// A 1-pixel larger green frame is drawn first so that the white fill over it
				// leaves a border around the matching row.
				g.FillRect(23,90+19*(1+i)-12-2-1,76,18);
			}

			g.SetColor(255,245,255);
			g.FillRect(24,90+19*(1+i)-12-2,74,16);
			// The touch code packs the absolute list index into the low bits (0x20000 |
			// scrollValue_+i), so a tap identifies the entry regardless of scrolling.
			GameView.AddTouch(g,11,24,90+19*(1+i)-12-2,74,16,0x20000|(scrollValue_+i),
				TouchOption.Create(16).Margin(20,20,0,0)
					);

			if(GameForm.StatusY==i){
				g.SetColor(255,177,159);
				g.FillRect(24,90+19*(1+i)-14,74,16);
			}
			g.SetColor(60,100,200);
			g.DrawString(GameForm.JobName[i],26,(90+19*(1+i)-12));
			//RPG ShokugyoLevel mark
			if(((GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]])[GameForm.List[i]])>0){
				g.SetColor(30,30,30);
				g.DrawImage(GameForm.imgMain,72,(90+19*(1+i)-12+2),77,10,13,10);
				// The level digit sprite is picked from the level: the source x is 131+10*level
				// and the source row is level/5*12 below y 20. Level 3 reads from (161,20) and
				// level 7 from (201,32).
				g.DrawImage(GameForm.imgMain,86,(90+19*(1+i)-12+1),((131+10*(GameForm.ZyuminJobLevel[((int)
GameForm.HumanZyumin[GameForm.HumanIndex])])[GameForm.List[i]])),(20+(GameForm.ZyuminJobLevel[((int)GameForm.HumanZyumin[GameForm.HumanIndex])])[GameForm.List[i]]/5*12),10,12);
			} else {
				g.SetColor(30,30,255);
				// A level of zero or less shows this text marker in place of the level sprites.
				g.DrawString("初",90,(90+19*(1+i)-12),4);
			}
		}
	}
	// The row cursor steps through x 96, 95 and 94, changing every 5 ticks (KeyAnimeT/5%3), on the
	// selected row.
	g.DrawImage(GameForm.imgMain,96-GameForm.KeyAnimeT/5%3,90+19*(1+GameForm.StatusY)-14+3,66,0,(16),10);
	w= 170;h=168;
	i= 38;
	if(GameForm.FormY+GameForm.StatusY<GameForm.ListMax){
		// The bubble is drawn only when the selection points at a real list entry, the same guard
		// used above.
		GameForm.DrawFukidashi(g,w,h+25,i,0);
	}
}

if(	(GameForm.ModeForm == 28)
	){
	// An item used on a human (ItemHuman>=0) takes priority over one used on a building
	// (ItemBill). If neither is set, no window title is drawn.
	if(GameForm.ItemHuman>=0){
		GameForm.DrawWindow(g,214,176,(11),GameForm.Seibetu(GameForm.HumanZyumin[GameForm.ItemHuman]));
	}
	else if(GameForm.ItemBill>=0){
		GameForm.DrawWindow(g,214,176,(11),MyFormBase.LT(GameForm.KentikuName[GameForm.BillKentiku[GameForm.ItemBill]])+" "+GameForm.BillName[GameForm.ItemBill]);
	}
	GameForm.DrawBox(g,20,66,220,212);

	//Item Icon
	w= 30;
	h= 72;
	// The backdrop and the five strips from imgEffect[1] build a framed panel. Everything inside
	// it is clipped to the 76×69 area set next.
	g.DrawImage(GameForm.imgEvent[0],(w),(h),0,0,180,80);
	g.DrawImage(GameForm.imgEffect[1],(w+90-43),(h+2),60,0,25,76);
	g.DrawImage(GameForm.imgEffect[1],(w+90-43+19),(h+2),66,0,19,76);
	g.DrawImage(GameForm.imgEffect[1],(w+90-43+38),(h+2),66,0,19,76);
	g.DrawImage(GameForm.imgEffect[1],(w+90-43+57),(h+2),66,0,19,76);
	g.DrawImage(GameForm.imgEffect[1],(w+90-43+86-25),(h+2),66,0,25,76);
	g.SetClip((w+90-43+5),(h+2+3),76,69);
	c= 0;
	if(GameForm.ItemHuman>=0){
		// c becomes the building kind to sample: the kind of the human's home, or of the building
		// itself. It stays 0 if neither index is set.
		c = GameForm.BillKentiku[GameForm.HumanHome[GameForm.ItemHuman]];
	}
	else if(GameForm.ItemBill>=0){
		c = GameForm.BillKentiku[GameForm.ItemBill];
	}
	i= 0;a=0;
	// KentikuKatati shifts the sample building. A value of 1 moves it 15 px right and 5 px down, 2
	// moves it 15 px left and 5 px down, and 3 moves it only down. Any other value leaves it at
	// (90,116).
	if((GameForm.KentikuKatati[c])==1){i=15;a=5;}
	else if((GameForm.KentikuKatati[c])==2){i=-15;a=5;}
	else if((GameForm.KentikuKatati[c])==3){a=5;}
	GameForm.DrawBillSample(g,(90+i),(116+a),c);
	if(GameForm.ItemHuman>=0){
		GameForm.DrawHuman(g,134,116,GameForm.HumanFace[GameForm.ItemHuman],GameForm.HumanBody(GameForm.ItemHuman),3+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
	}
	g.ClearClip();

	g.SetClip(w,h,180,80);
	// Per-frame vertical offsets for the falling item icon, indexed by FormTime. The steps shrink
	// toward the end so the icon slows as it lands.
	int[] index = new int[]{
		 3,6,9,
		 12,
		15,18,
		21,24,27,30,33,
		36,39,42,44,46,
		48,50,51,52,53
	};
	j = GameForm.FormTime;
	// FormTime is clamped to the last table index so that later frames cannot read past the array.
	if(j >= index.Length - 1) {
		j = index.Length - 1;
	}
	if(GameForm.FormTime<20){
		// The icon sheet is read as a grid 14 icons wide: column KougeiGraph%14 and row
		// KougeiGraph/14, each 16 px. Graph 30 reads from (32,32). The icon disappears from
		// FormTime 20 on.
		g.DrawImage(GameForm.imgDataIcon2,113,h-15+index[j],16*(GameForm.KougeiGraph[GameForm.KougeiIndex]%14),16*(GameForm.KougeiGraph[GameForm.KougeiIndex]/14),16,16);
	}
	if(GameForm.FormTime==20){
		// The sound fires only on the frame where FormTime equals 20, which is the frame the icon
		// stops being drawn.
		GameForm.SoundPlay(1);
	}


	// The effect runs for 28 frames, FormTime 18 through 45, and receives a local frame number
	// from 0 to 27.
	if(GameForm.FormTime>=18 && (GameForm.FormTime-18)<28){
		GameForm.DrawHanabi(g,120,120,GameForm.FormTime-18,2);
	}

	g.ClearClip();

	// EventGraphMode 2 and 3 draw the same four figures and differ only in the fourth DrawYorokobi
	// argument (0 or 2). Other modes draw none.
	if(GameForm.EventGraphMode==2){
		GameForm.DrawYorokobi(g,w+3,h+46,7,0,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+3+20,h+46-1,5,0,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+180-20,h+46,0,0,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+180-20-20,h+46-1,2,0,GameForm.KeyAnimeT);
	}
	else if(GameForm.EventGraphMode==3){
		GameForm.DrawYorokobi(g,w+3,h+46,7,2,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+3+20,h+46-1,5,2,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+180-20,h+46,0,2,GameForm.KeyAnimeT);
		GameForm.DrawYorokobi(g,w+180-20-20,h+46-1,2,2,GameForm.KeyAnimeT);
	}
	// The item-use caption stays visible only while FormTime is below 32.
	if((GameForm.FormTime-18)<14){
		g.SetColor(30,30,30);
		g.DrawString(MyFormBase.LT("<0>を使用",MyFormBase.LT(GameForm.KougeiName[GameForm.KougeiIndex])),120,176,2);
	}

	// Once FormTime passes 50 the results are shown. c counts the nonzero effects, at most six:
	// the sales value, four parameters and the kokudaka value.
	if(GameForm.FormTime>50){
		c = 0;
		if(GameForm.KougeiUseHanbai!=0){c++;}
		for(i=0;i<4;i++){
			if(GameForm.KougeiUsePara[i]!=0){c++;}
		}
		if(GameForm.KougeiUseKokudaka!=0){c++;}
		a=0;
		h=188;
		// The first text line moves up as the number of effects grows, so the block stays inside
		// the box. With c 3 the lines land at 160, 176 and 192 (h+16*a-12).
		if(c==1){h=188;}
		else if(c==2){h=180;}
		else if(c>=3){h=172;}
		if(c==0)
		{
			g.SetColor(30,30,30);
			g.DrawString("特に効果がありませんでした…",120,h-12,2);
		}
		if(GameForm.ItemHuman>=0){
			if(GameForm.KougeiUseHanbai!=0){
				g.SetColor(30,30,255);
				// The same KougeiUseHanbai value gets a different caption depending on whether the
				// item went to a human or to a building. a advances one line only when a caption
				// is actually drawn.
				g.DrawString(MyFormBase.LT("財布の中身が <0>アップ!!",(MyFormBase.YEN(GameForm.KougeiUseHanbai))),120,h+16*a-12,2);
				a++;
			}
		}
		else if(GameForm.ItemBill>=0){
			if(GameForm.KougeiUseHanbai!=0){
				g.SetColor(30,30,255);
				g.DrawString(MyFormBase.LT("最大商品価格が <0>アップ!!",(MyFormBase.YEN(GameForm.KougeiUseHanbai))),120,h+16*a-12,2);
				a++;
			}
		}
		for(i=0;i<4;i++){
			if(GameForm.KougeiUsePara[i]!=0){
				g.SetColor(30,30,255);
				// The parameter name and the value are joined with a tab, which LT presumably
				// splits into its <0> and <1> slots.
				g.DrawString(MyFormBase.LT("<0>が <1>アップしました!!",MyFormBase.LT(GameForm.ParaName[i])+"\t"+GameForm.KougeiUsePara[i]),120,h+16*a-12,2);
				a++;
			}
		}
		if(GameForm.KougeiUseKokudaka!=0){
			g.SetColor(30,30,255);
			g.DrawString(MyFormBase.LT("石高が <0>アップしました!!",(long)(GameForm.KougeiUseKokudaka)),120,h+16*a-12,2);
			a++;
		}
		if(GameForm.ItemHuman>=0 && GameForm.FormTime>70 && c>0){
			GameForm.DrawFukidashi(g,142,112,12,0);
		}
		// FormUnload is set on every frame from here on. The blinking marker below depends on it.
		GameForm.FormUnload = 1;
	}
	if(GameForm.FormUnload==1 && GameForm.KeyAnimeT/8%2==0)
	{
		// The marker blinks: it is visible for 8 ticks and hidden for the next 8 (KeyAnimeT/8%2).
		g.DrawImage(GameForm.imgMain,208,213,60,0,6,3);
	}
	GameView.AddTouch(2);//kettei
}

//年貢収入
if(GameForm.ModeForm == 29){
	GameForm.DrawWindow(g,220,170,11,"年貢収入");
	GameForm.DrawBox(g,17,85,219,195);
	// Same resynchronisation of scrollValue_ and select_ as in the job list above.
	if(GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_){
		scrollValue_ = GameForm.FormY;
		select_ = GameForm.StatusY + scrollValue_;
	}

	// The option array passes the list length, the visible row count of 3 and the row code base
	// 0x20000 along with this touch strip on the right edge of the box.
	GameView.AddTouch(g,12,220,85,3,110,0x40000,
		TouchOption.Create(new int[]{GameForm.ListMax,3,0x20000}).Flag(0x04)
	);	//KETTEI


	g.SetColor(60,100,200);
	g.DrawString("住宅の種類",28,70);
	j=0;
	c= 0;
	// Three visible rows, each two text lines tall (32 px). Row i uses y 106+32*i for its heading
	// and 16 px more for its detail line.
	for(i=0;i<3;i++){
		if(GameForm.FormY+i<GameForm.ListMax){
			a=0;
			c = 0;
			for(b=0;b<GameForm.HumanMax;b++){
				// A human is counted for a row only if enabled, housed, living in a building whose
				// KentikuMode is 1, and of the kind listed on that row.
				if(GameForm.HumanEnabled[b]>0 && GameForm.HumanHome[b]>=0 && 
					(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[b]]])==1 &&
					GameForm.BillKentiku[GameForm.HumanHome[b]]==GameForm.List[GameForm.FormY+i]){
					// Each human adds CallHumanKokudaka times the kind's percentage, divided by
					// 100 per human, so remainders are dropped one by one. For example, 250 at 30%
					// adds 75.
					c += GameForm.CallHumanKokudaka(b)*(GameForm.KentikuShort[GameForm.List[GameForm.FormY+i]])[0]/100;
					// At most six faces are drawn per row, 16 px apart, each clipped to a 17 px
					// strip so it cannot spill into the next row. a still counts every match.
					if(a<6){
						g.SetClip(0,(106+16*(i*2)-15),240,17);
						GameForm.DrawHuman(g,(118+a*16),(106+16*(i*2)-15),GameForm.HumanFace[b],GameForm.HumanBody(b),3);
						g.ClearClip();
					}
					a++;
					j++;
				}
			}
			g.SetColor(60,100,200);
			g.DrawString(LF("11,-2,+1"),"▼"+MyFormBase.LT(GameForm.KentikuName[GameForm.List[GameForm.FormY+i]]),28,(106+16*(i*2)-12));
			g.SetColor(30,30,30);
			g.DrawString(LF("11,,+1"),MyFormBase.LT("石高の <0>%",((long)((GameForm.KentikuShort[GameForm.List[GameForm.FormY+i]])[0]))),110,(106+16*(i*2+1)-12),4);
			g.DrawString(LF("11,,+1"),"=",158,(106+16*(i*2+1)-12),4);
			g.DrawString(LF("11,,+1"),MyFormBase.LT("<0>人",(long)((GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormY+i]]]))),140,(106+16*(i*2+1)-12),4);
			g.DrawString(LF("11,,+1"),MyFormBase.YEN(c),212,(106+16*(i*2+1)-12),4);
		}
	}
	g.SetColor(30,30,30);
	g.DrawString("収入額",210,70,4);
	// j counts only the humans in the visible rows, while the total at the right comes from
	// NenguTotal.
	g.DrawString(MyFormBase.LT("<0>人",(long)(j)),28,198);
	g.DrawString(MyFormBase.YEN(GameForm.NenguTotal),212,198,4);
}

//クリアポイント画面(エンディング)
if(GameForm.ModeForm == 30){
	GameForm.DrawWindow(g,220,170,11,"エンディング");
	GameForm.DrawBox(g,17,85,219,195);

	GameView.AddTouch(g,12,220,67,3,130,0x100000,
		TouchOption.Create(new int[]{1,1,0}).Flag(0x02)
	);	//KETTEI


	w= 0;
	// The reveal grows 3 px per FormTime tick and caps at 135 px, reached at FormTime 45, which
	// also sets FormUnload. The clip below uses it as its height.
	w = GameForm.FormTime*3;
	if(w>=135){
		w = 135;
		GameForm.FormUnload = 1;
	}
	if(GameForm.FormX==0){
		g.SetColor(60,100,200);
		g.DrawString("ｸﾘｱﾎﾟｲﾝﾄ計算 その1",120,70,2);
		g.SetClip(0,92,240,w);
		g.SetColor(60,100,200);
		g.DrawString(MyFormBase.LT("最終資金")+" "+MyFormBase.YEN(GameForm.Shikin),28,94);
		g.DrawString("住民数",28,126);
		g.DrawString("建物数",28,142);
		g.DrawString("お店合計ﾚﾍﾞﾙ",28,158);
		g.DrawString("横丁発見",28,174);
		g.DrawString("小計",28,198);
		g.SetColor(30,30,30);
		g.DrawString("=",146,110,4);
		g.DrawString(MyFormBase.LT("<0>人",(long)(GameForm.ClearMax[1]))+" =",146,126,4);
		g.DrawString(MyFormBase.LT("<0>種",(long)(GameForm.ClearMax[2]))+" =",146,142,4);
		g.DrawString((GameForm.ClearMax[3])+" =",146,158,4);
		g.DrawString(MyFormBase.LT("<0>種",(long)(GameForm.ClearMax[4]))+" =",146,174,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[0])+"点",212,110,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[1])+"点",212,126,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[2])+"点",212,142,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[3])+"点",212,158,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[4])+"点",212,174,4);
		// The page-one subtotal is the sum of ClearPoint[0] through [4], computed here and not
		// read from a stored field.
		g.DrawString((MyFormBase.YENP(GameForm.ClearPoint[0]+GameForm.ClearPoint[1]+GameForm.ClearPoint[2]+GameForm.ClearPoint[3]+GameForm.ClearPoint[4]))+"点",128,198,4);

		g.SetColor(255,177,159);
		g.FillRect(166,197,46,14);
		g.DrawImage(GameForm.imgMain,210+GameForm.KeyAnimeT/6%2,199,66,0,(16),10);
		g.SetColor(30,30,30);
		g.DrawString("次へ >>",168,198);


	}
	else if(GameForm.FormX==1){
		g.SetColor(60,100,200);
		g.DrawString("ｸﾘｱﾎﾟｲﾝﾄ計算 その2",120,70,2);
		g.SetClip(0,92,240,w);
		g.SetColor(60,100,200);
		g.DrawString("総石高",28,94);
		g.DrawString("住民の財布",28,126);
		g.DrawString("白馬の数",28,142);
		g.DrawString("工芸品",28,158);
		g.DrawString("訪れた旅行者",28,174);
		g.DrawString("合計",28,198);
		g.SetColor(30,30,30);
		// Page two lists indices 5, 6, 9, 7, 8 in that order, so rows and arrays do not line up
		// one-to-one. The total is ClearPointTotal.
		g.DrawString(MyFormBase.LT("<0>石",(MyFormBase.YEN("",GameForm.ClearMax[5])))+" =",146,110,4);
		g.DrawString(MyFormBase.YEN(GameForm.ClearMax[6])+" =",146,126,4);
		g.DrawString(MyFormBase.LT("<0>体",(MyFormBase.YEN(GameForm.ClearMax[9])))+" =",146,142,4);
		g.DrawString(MyFormBase.LT("<0>個",(long)(GameForm.ClearMax[7]))+" =",146,158,4);
		g.DrawString(MyFormBase.LT("<0>組",(long)(GameForm.ClearMax[8]))+" =",146,174,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[5])+"点",212,110,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[6])+"点",212,126,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[9])+"点",212,142,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[7])+"点",212,158,4);
		g.DrawString(" "+MyFormBase.YENP(GameForm.ClearPoint[8])+"点",212,174,4);
		g.DrawString((MyFormBase.YENP(GameForm.ClearPointTotal))+"点",128,198,4);

		g.SetColor(255,177,159);
		g.FillRect(136,197,76,14)				;
		g.DrawImage(GameForm.imgMain,210+GameForm.KeyAnimeT/6%2,199,66,0,(16),10);
		g.SetColor(30,30,30);
		g.DrawString("おつかれさま",174,198,2);

	}
	g.ClearClip();
	GameView.AddTouch(2);
}

//はじめから(ゲーム選択画面)
if(GameForm.ModeForm == 31){
	// FormX 0 is the map-selection page and FormX 1 is the setup page. StatusY picks the window
	// hint only on page 1, and only for values 0–4.
	if(GameForm.FormX==0){
		GameForm.DrawWindow(g,214,182,(11),"はじめから");
	}
	if(GameForm.FormX==1){
		if(GameForm.StatusY==0){
			GameForm.DrawWindow(g,214,182,(11),"上下で移動 決定で名前変更");
		}
		else if(GameForm.StatusY==1){
			GameForm.DrawWindow(g,214,182,(11),"決定で名前を変更");
		}
		else if(GameForm.StatusY==2){
			GameForm.DrawWindow(g,214,182,(11),"左右ボタンで性別を変更");
		}
		else if(GameForm.StatusY==3){
			GameForm.DrawWindow(g,214,182,(11),"左右ボタンで 顔 を変更");
		}
		else if(GameForm.StatusY==4){
			GameForm.DrawWindow(g,214,182,(11),"決定でゲーム開始");
		}
	}
	GameForm.DrawBox(g,20,63,220,202);
	g.SetColor(188,157,70);
	g.FillRect(30,83,180,53);
	g.DrawImage(GameForm.imgEvent[2],(30),(84),0,20,180,51);
	if(GameForm.FormX==0){
		g.SetClip(30+1,84+1,180-2,50-1);
		// Each StatusY 0–2 stages a fixed scene of figures inside the clipped banner. Any other
		// value leaves the banner empty.
		if(GameForm.StatusY==0){
			GameForm.DrawYorokobi(g,155+1,101-1,1+4,2,0);
			GameForm.DrawYorokobi(g,180-0,101-1,0+0,2,0);
			GameForm.DrawHuman(g, (23+17), 102, 53,51, 3);
			GameForm.DrawHuman(g, (23+31), 102, 29,51, (03*100+02));
			GameForm.DrawHuman(g,(23+77), 102, 11,0, (03*100));
		}
		else if(GameForm.StatusY==1){
			GameForm.DrawHuman(g, (23+17), 103, 39,0, (1*100+90));
			GameForm.DrawYorokobi(g,116+0,101,1+0,2,0);
			GameForm.DrawHuman(g,(23+159), 102, 53,51, 3+3);
			GameForm.DrawHuman(g, (23+123), 102, 0,0, (03*100+03));
			GameForm.DrawHuman(g,  (23+57), 102, 11,0, (03*42+01));
		}
		else if(GameForm.StatusY==2){
			GameForm.DrawHuman(g, (23+13), 102, 102,0, 3);
			GameForm.DrawYorokobi(g,63+0,99+0,0+0,2,0);
			GameForm.DrawHuman(g,90-0,104,80,0, (02*100+76));
			GameForm.DrawHuman(g,150-0,104,116,0, (03*100+1));
			GameForm.DrawHuman(g,(23+145), 102, 106,29, 6);
			GameForm.DrawHuman(g,(23+163), 102, 112,33, 6);
			GameForm.DrawHuman(g,(23+181), 102, 53,51, 6);
		}
		g.ClearClip();

		g.SetColor(60,100,200);

		g.DrawString("マップ選択",(30+14),(84-16));
		g.DrawString("ｸﾘｱﾎﾟｲﾝﾄ",208,84-16,4);
		g.SetColor(255,177,159);
		// Map rows are 18 px apart starting at y 161. The highlight top is 161+18*StatusY-17.
		g.FillRect(30,161+18*GameForm.StatusY-13-4,180,14);
		g.DrawImage(GameForm.imgMain,209-GameForm.KeyAnimeT/5%3,161+(18*GameForm.StatusY)
			-13+2-4,66,0,(16),10);
		for(i=0;i<3;i++){
			g.SetColor(30,30,30);
			g.DrawString((""+(i+1)+".")+MyFormBase.LT((GameForm.MapFieldName[i])),32,161+(18*i)-(12)-4);
			if(GameForm.MapFieldClear[i]==0){
				g.SetColor(255,30,30);
				g.DrawString("未ｸﾘｱ ",208,161+(18*i)-(12)-4,4);
			}
			else{
				// The medal icon's source x is chosen by MapFieldToro: 129-15*value, for example
				// 114 for a value of 1. It is drawn only for maps with a nonzero clear score.
				g.DrawImage(GameForm.imgDataIcon,122,161+(18*i)-15+1-4,129-15*GameForm.MapFieldToro[i],77,15,15);
				g.SetColor(30,30,30);
				g.DrawString(MyFormBase.YENP(GameForm.MapFieldClear[i])+"点",208,161+(18*i)-(12)-4,4);
			}

			GameView.AddTouch(g,11,(23+7),161+(18*i)-13-4,180,14,0x20000|i,
				TouchOption.Create(16).Margin(20,20,1,1)
			);	//mapselect


			// In the trial build the loop stops after the first map, so only one row and one touch
			// region are created.
			if(bririlin.common.cfg.Config.TRIAL_VERSION){
				g.SetColor(60,100,200);
				g.DrawString("このLite版では一番上の",120,165,2);
				g.DrawString(MyFormBase.LT("｢<0>｣をお楽しみ頂けます",MyFormBase.LT(GameForm.MapFieldName[GameForm.List[GameForm.FormY+i]])),120,181,2);
				break;
			}
		}
		g.SetColor(60,100,200);
		g.DrawString(GameForm.MapFieldMemo[GameForm.StatusY],120,205,2);
	}//----------------------------------end==mapselect--
	else if(GameForm.FormX==1){
		g.SetColor(60,100,200);

		g.DrawString(LF("11,-27,+1"),"藩の名前",56,(84-16));
		g.DrawString(LF("11,-15,+1"),"第一移住者",44,141);
		g.DrawString(LF("11,-27,+1"),"性別変更",56,162);
		g.DrawString(LF("11,-27,+1"),"顔を変更",56,183);
		GameForm.DrawFukidashi(g,(23+97),(141-38),16);
		// The preview figure uses ZyuminFace[0] as the face and ZyuminSeibetu[0] as the body
		// argument, so changing gender changes the sprite.
		GameForm.DrawHuman(g,(16+96),(141-37),GameForm.ZyuminFace[0],(GameForm.ZyuminSeibetu[0]),3+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);

		g.SetColor(255,177,159);
		if(GameForm.StatusY==0){
			g.FillRect(110,67,100,14);
			g.DrawImage(GameForm.imgMain,209-GameForm.KeyAnimeT/5%3,69,66,0,(16),10);
		}
		else if(GameForm.StatusY==1){
			g.FillRect(110,139,100,14);
			g.DrawImage(GameForm.imgMain,209-GameForm.KeyAnimeT/5%3,141,66,0,(16),10);
		}
		else if(GameForm.StatusY==2){
			g.FillRect(130,160,60,14);
			g.DrawImage(GameForm.imgMain,209-GameForm.KeyAnimeT/5%3,162,66,0,(16),10);
		}
		else if(GameForm.StatusY==3){
			g.FillRect(130,181,60,14);
			g.DrawImage(GameForm.imgMain,209-GameForm.KeyAnimeT/5%3,183,66,0,(16),10);
		}
		else if(GameForm.StatusY==4){
			g.FillRect(70,205,100,14);
			g.DrawImage(GameForm.imgMain,(209-40)-GameForm.KeyAnimeT/5%3,207,66,0,(16),10);
		}
		g.SetColor(255,177,159);
		GameForm.DrawFillTouch(g,110,67,100,14,GameForm.KeyAnimeT);
		GameForm.DrawFillTouch(g,110,139,100,14,GameForm.KeyAnimeT);
		GameView.AddTouch(g,3,110,64,100,14,0x20000);	//touch town name
		GameView.AddTouch(g,3,110,139,100,14,0x20001);//touch resident name
		GameView.AddTouch(g,3,130,160,60,14,0x20002);//touch gender
		// Each arrow reuses the code of the field it sits beside. The ExtendValues 0x10010 and
		// 0x10012 tell the left arrow from the right one, and the wide one-sided margins enlarge
		// the target away from the label.
		GameView.AddTouch(g,28,121-GameForm.KeyAnimeT/6%3,163,0,8,0x20002,
			TouchOption.Create().ExtendValues(0x10010).Margin(45,25,15,15)
		);//touch gender - L
		GameView.AddTouch(g,27,(192+1)+GameForm.KeyAnimeT/6%3,163,0,8,0x20002,
			TouchOption.Create().ExtendValues(0x10012).Margin(25,45,15,15)
		);//touch gender - R

		GameView.AddTouch(g,3,130,181,60,14,0x20003);//touch face
		GameView.AddTouch(g,28,121-GameForm.KeyAnimeT/6%3,184,0,8,0x20003,
			TouchOption.Create().ExtendValues(0x10010).Margin(45,25,15,15)
		);//touch face - L
		GameView.AddTouch(g,27,(192+1)+GameForm.KeyAnimeT/6%3,184,0,8,0x20003,
			TouchOption.Create().ExtendValues(0x10012).Margin(25,45,15,15)
		);//touch face - R

		g.SetColor(30,30,30);
		g.DrawString(GameForm.TownName,158+2,68,2);
		// The default name shown is picked by ZyuminSeibetu[0]. A value of 0 also selects the
		// first gender label below, and any other value the second.
		g.DrawString(GameForm.ZyuminNewName[GameForm.ZyuminSeibetu[0]],145+15,140,2);
		if(GameForm.ZyuminSeibetu[0]==0){
			g.DrawString("男性",145+15,161,2);
		}
		else{
			g.DrawString("女性",145+15,161,2);
		}
		// SetFaceIndex is zero-based, so it is shown plus one.
		g.DrawString(MyFormBase.LT("その <0>",(long)(GameForm.SetFaceIndex+1)),145+15,182,2);
		g.SetColor(30,30,30);
		g.DrawString("ゲームを開始する",120,206,2);
		GameView.AddTouch(g,2,(120-50),205,100,14,0x20004,TouchOption.Create());	//touch ON
	}
}

if(GameForm.ModeForm == 32){
	GameForm.DrawWindow(g,220,170,(11),MyFormBase.LT("<0> 年間推移",(GameForm.TownName)));
	GameForm.DrawBox(g,17,85,219,195);
	GameView.AddTouch(g, 1,20-GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],3,16);//keycur_yoko
	GameView.AddTouch(g, 1,220+GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],1,18);//keycur_yoko
	g.SetColor(60,100,200);
	if(GameForm.TownKakoKokudaka[GameForm.StatusX]>0){
		GameForm.DrawYen(g,204,72,GameForm.TownKakoKokudaka[GameForm.StatusX],0,1,3);
	}
	// w and h start at 1 and take the largest kokudaka and sales values. This keeps both divisors
	// nonzero even when every entry is zero.
	w=1;
	h=1;
	for(i=0;i<GameForm.TownKakoKokudaka.Length;i=i+1){
		if(w<(GameForm.TownKakoKokudaka[i])){
			w=GameForm.TownKakoKokudaka[i];
		}
		if(h<(GameForm.TownKakoUriage[i])){
			h=GameForm.TownKakoUriage[i];
		}
	}
	g.SetColor(159,189,255);
	// Gridlines every 20 px from y 100 to 180 split the 80 px chart height into quarters. The
	// darker lines fall at 0%, 50% and 100%.
	g.FillRect(38,100,163,1);
	g.FillRect(38,140,163,1);
	g.FillRect(38,180,163,1);
	g.SetColor(220,235,255);
	g.FillRect(38,120,163,1);
	g.FillRect(38,160,163,1);
	for(i=0;i<GameForm.TownKakoKokudaka.Length;i=i+1){
		GameView.AddTouch(g, 29,194-i*(11),100,7,80,0xf0000|i,
			TouchOption.Create().Margin(2,2,15,35)
		);
		g.SetColor(30,255,30);
		// Bar height scales to 80 px for the maximum. With w 400 and a value of 200, j is 40 and
		// the bar runs from y 140 to 180. Index 0 is the rightmost bar at x 194, and each earlier
		// year sits 11 px to the left.
		j=80*GameForm.TownKakoKokudaka[i]/w;
		g.DrawImage(GameForm.imgMain,194-i*11,180-j,123,10,7,j);
		if(GameForm.TownKakoUriage[i]>0){
			// Sales points are only drawn when nonzero, as a 3×3 blue dot with a white centre, on
			// the same 80 px scale but against the sales maximum h.
			c = 80*GameForm.TownKakoUriage[i]/h;
			g.SetColor(30,30,255);
			g.FillRect(194-i*11+2,179-c,3,3);
			g.SetColor(255,255,255);
			g.FillRect(194-i*11+2+1,179-c+1,1,1);
		}
		}
	for(i=0;i<GameForm.TownKakoKokudaka.Length;i=i+1){
		g.SetColor(30,64,255);
		// A segment joins year i to year i+1 only when the later entry is nonzero, so the line
		// stops where data runs out.
		if(i<GameForm.TownKakoKokudaka.Length-1 && GameForm.TownKakoUriage[i+1]!=0){
			g.DrawLine(194-i*11+2+1,179-(80*GameForm.TownKakoUriage[i]/h)+1,194-(i+1)*11+2+1,179-(80*GameForm.TownKakoUriage[i+1]/h)+1,2);
		}
	}
	g.DrawImage(GameForm.imgMain,(195-GameForm.StatusX*11),84-GameForm.KeyAnimeT/4%3,131,0,10,(16));
	g.DrawImage(GameForm.imgMain,(194-GameForm.StatusX*11-1),183+GameForm.KeyAnimeT/5%3,82,4,8,4);

	g.DrawImage(GameForm.imgDataIcon,32,68,53,58,15,15);
	g.SetColor(30,30,30);
	g.FillRect(51,72,9,9)	;
	g.DrawImage(GameForm.imgMain,52,73,123,10,7,7);
	g.SetColor(60,100,200);
	// StatusX selects the year under the markers: 0 and 1 have fixed labels, and larger values
	// show the number of years back.
	if(GameForm.StatusX==0){
		g.DrawString("現在の総石高",68,70);
	}
	else if(GameForm.StatusX==1){
		g.DrawString("去年の総石高",68,70);
	}
	else{
		g.DrawString(MyFormBase.LT("<0>年前の総石高",(long)((GameForm.StatusX))),68,70);
	}
	g.SetColor(30,30,255);
	g.FillRect(52,204,3,3);
	g.SetColor(30,30,255);
	g.FillRect(60,204,3,3);
	g.SetColor(30,30,255);
	g.FillRect(53,205,7,1);
	g.DrawString("店売上(折れ線)",68,198);
	g.SetColor(30,30,30);
	if((GameForm.TownKakoUriage[GameForm.StatusX])==0)
	{
		// Zero sales show dashes, with the unit chosen by Jp().
		if(MyFormBase.Jp()){
			g.DrawString("--両",208,198,4);
		}
		else{
			g.DrawString("--金",208,198,4);
		}
	}
	else{
		g.DrawString(MyFormBase.YEN(GameForm.TownKakoUriage[GameForm.StatusX]),208,198,4);
	}
	GameForm.DrawYorokobi(g,24,178,1,2,0);
}

//旅客名簿
if(GameForm.ModeForm == 33){
	// w is the traveler record shown on this page, taken from the list slot at StatusX. The title
	// shows StatusX+1 of ListMax.
	w= GameForm.List[GameForm.StatusX];
	GameForm.DrawWindow(g,220,170,(11),MyFormBase.LT("旅客名簿")+" "+(GameForm.StatusX+1)+"/"+GameForm.ListMax);
	GameForm.DrawBox(g,17,85,223,195);
	GameView.AddTouch(g, 1,24-GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],3,16);//keycur_yoko
	GameView.AddTouch(g, 1,214+GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],1,18);//keycur_yoko

	g.SetColor(30,30,30);
	g.DrawString(MyFormBase.LT("訪問  <0>回",(long)(GameForm.RyokoVisit[w])),210,70,4);
	g.SetColor(215,187,156);
	g.FillRect(29,(95-1),87,55);
	g.DrawImage(GameForm.imgEvent[0],((30)),(95),34,20,85,53);
	// Party members are spaced 22 px apart, or 19 px once there are four or more, and drawn
	// leftward from x 84. Each member's walk frame is offset by 5*i ticks so they do not step in
	// unison.
	c = 22;
	if(GameForm.RyokoZyuminMax[w]>=4)
	{
		c = 19;
	}
	for(i=0;i<GameForm.RyokoZyuminMax[w];i=i+1){
		GameForm.DrawHuman(g,84-c*i,(141-27),(GameForm.ZyuminFace[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[w][i]]])
			,(GameForm.ZyuminBody[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[w][i]]]),
			3+GameForm.WalkAnime[(GameForm.KeyAnimeT+5*i)/6%4]);
	}
	g.ClearClip();
	i = -1;
	// i ends as the last enabled human who leads an active group travelling as record w. It stays
	// -1 if none matches, which decides between the move prompt and the away message.
	for(a=0;a<GameForm.HumanMax;a=a+1){
		if(GameForm.HumanEnabled[a]>0 && GameForm.HumanGyoretu[a]>=0 && GameForm.GyoretuEnabled[(GameForm.HumanGyoretu[a])]>0 && 
			GameForm.GyoretuHuman[(GameForm.HumanGyoretu[a])][0]==a &&
			GameForm.GyoretuRyoko[(GameForm.HumanGyoretu[a])]==w){
			i = a;
		}
	}
	g.SetColor(60,100,200);
	g.DrawString(LF("11,-10,+1"),"財布",134,112);
	g.DrawString(LF("11,-10,+1"),"達成",134,128);
	// Records with no visits hide the name and the leader behind placeholders. The wallet and
	// progress values are still shown.
	if(GameForm.RyokoVisit[w]==0){
		g.SetColor(100,100,100);
		g.DrawString("？？？？？？？",30,70);
		g.SetColor(100,100,100);
		g.DrawString("？？？？",172,96,2);
	}
	else{
		g.SetColor(30,30,30);
		g.DrawString((GameForm.RyokoName[w]),30,70);
		g.SetColor(30,30,30);
		g.DrawString(GameForm.ZyuminName[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[w][0]]],172,96,2);
	}
	g.SetColor(30,30,30);
	g.DrawString(LF("11,,+1"),MyFormBase.YEN(GameForm.RyokoChokin[w]),210,112,4);
	g.DrawImage(GameForm.imgMain,134,143,0,42,75+1,6);
	if(GameForm.RyokoManzokuNow[w]==0){
		g.DrawString(LF("11,,+1"),"--%",210,128,4);
	}
	else{
		// The bar width scales progress to 76 px, and the percentage is computed on its own. Now
		// 30 of max 60 gives b 38 and 50%.
		b = GameForm.RyokoManzokuNow[w]*(75+1)/GameForm.RyokoManzokuMax[w];
		g.DrawImage(GameForm.imgMain,134,143,0,48,b,6);
		if(b>=(GameForm.RyokoManzokuNow[w]*100/GameForm.RyokoManzokuMax[w])){
			g.SetColor(30,30,255);
		}
		else{
			g.SetColor(30,30,30);
		}
		g.DrawString(LF("11,,+1"),GameForm.RyokoManzokuNow[w]*100/GameForm.RyokoManzokuMax[w]+"%",210,128,4);
	}
	g.DrawImage(GameForm.imgMain,134+58+18,143,0,42,1,6);
	// The conversation is laid out into KaiwaLine, and only its first two lines are drawn next, so
	// the call must come before those reads.
	GameForm.AddKaiwa_Ryokyaku(GameForm.RyokoMemo[w][0],0,0,15,4,string.Empty,-1,-1);
	g.DrawString(GameForm.KaiwaLine[0],(30),159);
	g.DrawString(GameForm.KaiwaLine[1],30,175);
	if(i>=0){
		GameForm.DrawFukidashi(g,96-4,112,5*11+4,0);
		g.SetColor(30,30,255);
		g.DrawString("決定で旅行者に移動します",170,320,2);
		// The confirm touch is registered only when the party was found above.
		GameView.AddTouch(2, TouchOption.Create(2));	//KETTEI
	}
	else{
		g.SetColor(60,100,200);
		g.DrawString("他の藩を旅行中です",(120),198,2);
	}
}


}

}
}
