/*
 * Draws one of three sub-form screens, chosen by GameForm.ModeForm: a paged building-details panel
 * (34), a paged news text reader (35) and a two-page high-score viewer (91). Each branch reads
 * shared static state on GameForm and indexes parallel per-building arrays with KentikuIndex. Each
 * branch draws its window first and then its content. The building panel also keeps the local
 * scrollValue_ and select_ in step with GameForm.FormY and StatusY, and registers its scroll area
 * with GameView.AddTouch, so the page count it computes feeds the touch handling.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using main;
using form;
using surface;


namespace form {
	public partial class SubForm : MyFormBase {
		/// <summary>
		/// The three ModeForm tests are separate ifs rather than an else chain, but they compare
		/// against distinct constants, so at most one screen is drawn per call.
		/// </summary>
		private void _draw7(Graphics g)
		{int i, j, n;
			Font m=g.GetFont();
		
			if(GameForm.ModeForm==34)
			{
				// Only mode-2 buildings carry a level in the title; every other mode shows the
				// name alone.
				if( GameForm.KentikuMode[GameForm.KentikuIndex]==2)
					GameForm.DrawWindow(g,220, 170,11, LT("建物情報")+" "+LT(GameForm.KentikuName[GameForm.KentikuIndex])+" "+LT("Lv.<0>",GameForm.KentikuLevel[GameForm.KentikuIndex]));
				else
					GameForm.DrawWindow(g,220, 170,11, LT("建物情報")+" "+LT(GameForm.KentikuName[GameForm.KentikuIndex]));
				GameForm.DrawBox(g,17, 85,219, 195);
				// Modes 3 to 8 and 10, and point value 47, get a single page; any other building
				// gets two. Mode is tested before point, so a building matching both still ends up
				// with 1.
				if(GameForm.KentikuMode[GameForm.KentikuIndex]==3)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==4)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==5)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==6)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==7)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==8)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuMode[GameForm.KentikuIndex]==10)
					GameForm.FormScrollMax = 1;
				else if( GameForm.KentikuPoint[GameForm.KentikuIndex]==47)
					GameForm.FormScrollMax = 1;
				else
					GameForm.FormScrollMax = 2;
					
				// Resyncs the local state when the external scroll or row has moved. StatusY is
				// compared with the row relative to the scroll. Example: FormY 1 and StatusY 0
				// give scrollValue_ 1 and select_ 1.
				if(GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_)
				{
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}

				// FormScrollMax is passed in the option array, so the touch scroll range matches
				// the page count chosen above.
				GameView.AddTouch(g, 12,  220, 85, 3, 110, 262144, TouchOption.Create(new int[]{GameForm.FormScrollMax, 1, 131072}).Flag(4));
						
				// Category and price are drawn on both pages of a mode-2 building, because FormY
				// may be 0 or 1 here.
				if(GameForm.FormY<=1 && GameForm.KentikuMode[GameForm.KentikuIndex]==2)
				{
					g.SetColor(60,100, 200);
					g.DrawString("分類", 126, 198);
					// The source x of 131+15*category picks one 15-pixel icon from a strip in
					// imgMain at y 70.
					g.DrawImage(GameForm.imgMain,154, 197, 131+15*GameForm.KentikuAisyo[GameForm.KentikuIndex], 70, 15, 15);
					g.SetColor(30,30, 30);
					g.DrawString(GameForm.AisyoName[GameForm.KentikuAisyo[GameForm.KentikuIndex]],210, 198, 4);
					g.SetColor(60,100, 200);
					g.DrawString("商品価格", 114, 70);
					g.SetColor(30,30, 30);
					// When the stored price is below the CallHanbai value, the CallHanbai amount
					// is drawn right-aligned at 216. Its returned value i then shifts a glyph and
					// the stored price further left. Otherwise only the CallHanbai amount is
					// drawn, at 200.
					if(GameForm.KentikuHanbai[GameForm.KentikuIndex][0]<GameForm.CallHanbai(1, GameForm.KentikuIndex))
					{
						i = GameForm.DrawYen(g,216, 72, GameForm.CallHanbai(1, GameForm.KentikuIndex),1,1,3);
						g.DrawImage(GameForm.imgNum,196-i, 72,100, 0, 8,10);
						GameForm.DrawYen(g,196-i-2, 72, GameForm.KentikuHanbai[GameForm.KentikuIndex][0],0,1);
					}
					else
						GameForm.DrawYen(g,200, 72, GameForm.CallHanbai(1, GameForm.KentikuIndex),1,-1);
				}
				// Page 0. x starts at 44 and moves to 84 in every special-mode branch below, which
				// shifts the building preview and yield drawn after the branches.
				if(GameForm.FormY==0)
				{
					int x=118-74;
					// Monthly upkeep is shown only for non-mode-2 buildings with positive upkeep.
					if( GameForm.KentikuMode[GameForm.KentikuIndex]!=2 && GameForm.KentikuIzihi[GameForm.KentikuIndex]>0)
					{
						g.SetColor(60,100, 200);
						g.DrawString("月額維持費", 114, 70);
						g.SetColor(30,30, 30);
						g.DrawString(YEN(GameForm.KentikuIzihi[GameForm.KentikuIndex]),216, 70, 4);
					}
					if( GameForm.KentikuMode[GameForm.KentikuIndex]==8)
					{
						x=118-34;
						g.SetColor(60,100, 200);
						g.DrawString("宿泊客", 25+95, 70+24);
						g.SetColor(30,30, 30);
						g.DrawString("旅行客から予約が入ることがある", 25+95, 70+104, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==3)
					{
						x=118-34;
						g.DrawString("周囲のお店の石高があがりやすい", 25+95, 70+104, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==4)
					{
						x=118-34;
						g.DrawString("全職業が収入を得られます", 25+95, 70+104, 2);
						g.SetColor(60,100, 200);
						g.DrawString("周囲の建物により石高がアップ", 25+95, 70+128, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==5)
					{
						x=118-34;
						g.SetColor(30,30, 30);
						g.DrawString("周囲の石高もアップします", 25+95, 70+104, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==6)
					{
						x=118-34;
						g.DrawString("農民が耕して収入を得ます", 25+95, 70+104, 2);
						g.SetColor(60,100, 200);
						g.DrawString("石高が高いほど収入が増えます", 25+95, 70+128, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==7)
					{
						x=118-34;
						g.DrawString("職人と商人が収入を得ます", 25+95, 70+104, 2);
						g.SetColor(60,100, 200);
						g.DrawString("周囲の建物から工芸品も発見", 25+95, 70+128, 2);
					}
					else if( GameForm.KentikuMode[GameForm.KentikuIndex]==10)
					{
						x=118-34;
						g.DrawString("住民たちが集まり能力を高めます", 25+95, 70+104, 2);
					}
					else if( GameForm.KentikuPoint[GameForm.KentikuIndex]==47)
					{
						x=118-34;
						g.SetColor(60,100, 200);
						g.DrawString("新たな住民が引っ越してきます", 25+95, 70+104, 2);
					}
					else
					{
						// Default page-0 content is a four-row parameter panel. For each parameter
						// it draws the name, an icon picked by column 16*i, and |j| marks. For
						// positive j the fourth mark onward comes from another source row and
						// restarts at x 175. For example, j=5 draws marks at 175, 185, 195 and
						// then two more over 175 and 185. Negative j draws -j marks from row 21,
						// and j=0 draws none.
						g.SetColor(224,255,224);
						g.FillRect(24+104, 94, 16* 5, 71);
						for(i=0;i<4;i++)
						{
							g.SetColor(60,100, 200);
							g.DrawString(GameForm.ParaName[i],148,107+18*i-12);
							g.DrawImage(GameForm.imgDataIcon,128,108+i*18-10-4, 16*i,0, 16, 16);
							j = GameForm.CallSeikakuPower(GameForm.SubKentikuPara(1, GameForm.KentikuIndex, i));
							if(j>=0)
							{for(n=0;n<j;n++)
									if(n>=3)
										g.DrawImage(GameForm.imgNum,175+10*(n-3),107+i*18-9, 92, 31, 8,9);
									else
										g.DrawImage(GameForm.imgNum,175+10*n,107+i*18-9,92, 11, 8,9);
							}
							else if(j<0)
							{for(n=0;n<-j;n++)
									g.DrawImage(GameForm.imgNum,175+10*n,107+i*18-9,100, 21, 8,9);
							}
						}
						// Below level 5, the threshold lookup uses index level-1, so the level
						// must be at least 1.
						if( GameForm.KentikuLevel[GameForm.KentikuIndex]>=5)
						{
							g.SetColor(30,30, 255);
							g.DrawString("建物の最高Lvに達しています", 25+95, 70+102, 2);
						}
						else if(GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex]-1]>0)
						{
							g.SetColor(30,30, 30);
							g.DrawString("次のLvまで", 32, 102+70);
							// j is the number of visitors still needed: this level's threshold
							// minus the current visitor count.
							j = GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex]-1]-GameForm.KentikuRaikyaku[GameForm.KentikuIndex];
							g.DrawString("あと", 148, 102+70);
							n=0;
							// For Chinese locales the count text moves 10 pixels right and the
							// progress bar 10 pixels left (x 86 instead of 96).
							if((Language.GetLanguageCode()=="zh") || (Language.GetLanguageCode()=="zh-CN") )
							n = 10;
							g.DrawString(LF(",-12"), LT("<0>人", j),208+n, 102+70,4);
							if((Language.GetLanguageCode()=="zh") || (Language.GetLanguageCode()=="zh-CN") ) // 中国語圏
							g.DrawImage(GameForm.imgMain,  86, 176, 0,42, 47, 6);
							else
							g.DrawImage(GameForm.imgMain,  96, 176, 0,42, 47, 6);
							// n is the width of the current level band: the first threshold at
							// level 1, otherwise the gap to the previous threshold. Example:
							// thresholds 100 and 250 at level 2 with 190 visitors give j=60 and
							// n=150, so the fill is 90*47/150 = 28 pixels of the 47-pixel bar.
							n = 1;
							if(GameForm.KentikuLevel[GameForm.KentikuIndex]==1)
								n=GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex]-1];
							else
								n=GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex]-1]-GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex]-2];
							if((Language.GetLanguageCode()=="zh") || (Language.GetLanguageCode()=="zh-CN") ) // 中国語圏
							{
							g.DrawImage(GameForm.imgMain,  86, 176, 0,48, (n-j)*47/n, 6);
							// A one-pixel cap is drawn at the bar's right end, at 86+47 or 96+47.
							g.DrawImage(GameForm.imgMain,  133, 176, 0,42, 1,6);
							}
							else
							{
							g.DrawImage(GameForm.imgMain,  96, 176, 0,48, (n-j)*47/n, 6);
							g.DrawImage(GameForm.imgMain,  143, 176, 0,42, 1,6);
							}
						}
					}
					// Two pale areas back the preview and the yield line. The clip keeps the
					// building sample inside the upper 93x53 box, and it must be cleared before
					// the text below.
					g.SetColor(255,255,220);
					g.FillRect(x-14, 94, 93,53);
					g.SetColor(255,255,220);
					g.FillRect(x-14, 94+54, 93,17);
					g.SetClip(x-14, 94,93,53);
					n=0;
					j=0;
					// The shape value offsets the sample. Shape 1 moves it 15 right and shape 2
					// moves it 15 left. Shape 3 moves it 15 down, or 88 down for mode 4, from the
					// base y of 115.
					if(GameForm.KentikuKatati[GameForm.KentikuIndex]==1)
						n = 0x0f;
					else if(GameForm.KentikuKatati[GameForm.KentikuIndex]==2)
						n = -0x0f;
					else if(GameForm.KentikuKatati[GameForm.KentikuIndex]==3)
					{
						if(GameForm.KentikuMode[GameForm.KentikuIndex]==4)
						{
							j=88;
						}
						else
							j = 0x0f;
					}
					GameForm.DrawBillSample(g, x+n, 085+ 30 +j, GameForm.KentikuIndex);
					g.ClearClip();
					g.SetColor(60,100, 200);
					g.DrawString("石高", x-8, 150);
					n = GameForm.KentikuKokudaka[GameForm.KentikuIndex];
					GameForm.DrawYen(g,x-12+78,152,n,0,1,3);
				}
				else if(GameForm.FormY==1 && GameForm.KentikuMode[GameForm.KentikuIndex]!=4 && GameForm.KentikuMode[GameForm.KentikuIndex]==2)
				{
					g.SetColor(224,255,224);
					g.FillRect(128, 112, 80,71);
					g.SetColor(60,100, 200);
					g.DrawString("得られるﾎﾟｲﾝﾄ", 129, 95);
					g.DrawString("年間利益", 28, 113);
					g.DrawString("年間利用", 28, 131);
					g.DrawString("毎月の維持費", 28, 149);
					g.SetColor(30,30, 30);
					if(MyFormBase.Jp())
						g.DrawString("--両",  116, 113,4);
					else
						g.DrawString("--金",  116, 113,4);
					g.DrawString("--人",  116, 131,4);
					g.DrawString(YEN(GameForm.KentikuIzihi[GameForm.KentikuIndex]),  116, 167,4);
					for(i=0;i<4;i++)
					{
						// Each of the four research values is capped at 5 icons, drawn as one row
						// per value at 18-pixel spacing.
						n = GameForm.SubKentikuKenkyu(1, GameForm.KentikuIndex, i);
						if(n>5)
							n=5;
						for(j=0;j<n;j++)
						{
							g.DrawImage(GameForm.imgDataIcon,128+j*16,108+(1+i)*18-10-4, 16*i,17, 16, 15);
						}
					}
				}
			}
			if(GameForm.ModeForm==35)
			{
				// The page count is (KaiwaMax-1)/6+1, at six lines per page. For example, 13 lines
				// give 12/6+1 = 3 pages. With 0 lines, C# truncates -1/6 to 0, so the title still
				// reads 1 page. The page number is shown 1-based.
				GameForm.DrawWindow(g,192, 186,11, LT("かわら版")+" "+(GameForm.KaiwaPage+1)+"/"+((GameForm.KaiwaMax-1)/6+1));
				GameView.AddTouch(2);
				// The left and right arrow buttons bob outward by KeyAnimeT/4%3 pixels, a 0-to-2
				// pixel cycle.
				GameView.AddTouch(g, 1, 036 - GameForm.KeyAnimeT / 4 % 3, 45, 
										apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 204 + GameForm.KeyAnimeT / 4 % 3, 45, 
										apdat_.resCom_.seb[0], 1, 18);
				g.DrawImage(GameForm.imgInterface0,27, 61,0, 154, 187, 28);
				g.SetColor(60,100, 200);
				g.DrawString(LF("10,,+2"),GameForm.NewsTitle, 120, 68, 2);
				GameForm.DrawBox(g,31,90,209,216);
				g.SetColor(0,0, 60);
				n=0;
				for(i=0;i<6;i++)
				{
					// Slots past KaiwaMax are skipped, so the last page can show fewer than six
					// lines.
					if(GameForm.KaiwaMax>GameForm.KaiwaPage*6+i)
						g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage*6+i],42, 114+18*i-12);
				}
			}
			if(GameForm.ModeForm==91)
			{
				// StatusX (0 or 1) selects the record shown, displayed as page StatusX+1 of 2.
				GameForm.DrawWindow(g,200, 170,0, LT("ハイスコア")+" "+(GameForm.StatusX+1)+"/2");
				GameView.AddTouch(g, 1, 042 - GameForm.KeyAnimeT / 4 % 3,44, 
										apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 192 + GameForm.KeyAnimeT / 4 % 3,44, 
										apdat_.resCom_.seb[0], 1, 18);
				g.SetColor(70, 84, 79);
				g.DrawImage(GameForm.imgEvent[2],30, 80,0, 0, 180,80);
				
				g.SetColor(60,100, 200);
				if(GameForm.StatusX==0)
					g.DrawString("クリアポイント", 120, 60,2);
				else
					g.DrawString("15年までの最高資金", 120, 60,2);

				i=31;
				j=76;
				g.SetColor( 0,0, 60);
				// A KirokuSuzi of zero is treated as no record. That case draws the no-record text
				// and the four side figures with a fourth argument of 2 instead of 0.
				if(GameForm.KirokuSuzi[GameForm.StatusX]==0)
				{
					g.DrawString("記録がありません", 120, 166,2);
					GameForm.DrawYorokobi(g,i+ 4,j+46,6+1,2, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+ 4+20,j+46-1,4+1,2,GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+180-21,j+46,0,2, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+180-21-20,j+46-1,2,2, GameForm.KeyAnimeT);
				}
				else
				{
					g.DrawString(GameForm.KirokuName[GameForm.StatusX], 120, 166,2);
					GameForm.DrawYorokobi(g,i+ 4,j+46,6+1,0, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+ 4+20,j+46-1,4+1,0,GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+180-21,j+46,0,0, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g,i+180-21-20,j+46-1,2,0, GameForm.KeyAnimeT);
				}
				// The centre figure and speech balloon appear only for a positive record.
				// WalkAnime cycles through four frames, advancing every 6 ticks of KeyAnimeT.
				if(GameForm.KirokuSuzi[GameForm.StatusX]>0)
				{
					if(GameForm.StatusX==0)
					{
						GameForm.DrawHuman(g, 120-8, 120, 0,0,6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
						GameForm.DrawFukidashi(g,118+2, 116, 36+1+3, 0,0);
					}
					else
					{
						GameForm.DrawHuman(g, 120-8, 120, 22+1,1,6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
						GameForm.DrawFukidashi(g,118+2, 116, 12,0,0);
					}
				}
				g.SetColor(200,100, 60);
				// Record 0 is formatted by YENP with a 点 suffix, while record 1 uses YEN
				// formatting.
				if(GameForm.StatusX==0)
					g.DrawString(YENP(GameForm.KirokuSuzi[GameForm.StatusX])+"点", 120+60, 176+8,4);
				else
					g.DrawString(YEN(GameForm.KirokuSuzi[GameForm.StatusX]), 120+60, 176+8,4);
				g.SetColor(60,100, 200);
				g.DrawString("ﾊｲｽｺｱ", 120-60, 176+8);
			}
		}
		private void _draw8(Graphics g)
		{
			Font m=g.GetFont();
		}
	}
}
