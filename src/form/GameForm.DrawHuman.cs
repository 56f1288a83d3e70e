/*
 * Composes one character sprite at (x, y) by drawing layered sheet regions onto g in a fixed
 * back-to-front order. Props tied to TMode come first, then the body and face layers, whose source
 * rectangles and offsets come from the BodyFace row for TMode, then props that sit in front, and
 * finally an optional debug label. Field 12 of that row decides whether the body is painted before
 * or after the face. The sprite sheets (imgBodyOp, imgBody, imgFace), the KeyAnimeT counter and
 * the debug offsets are static state read here. Flip mode is set to 1 around each mirrored draw
 * and reset to 0 right after, so the next draw is unflipped.
 */
using bririlin.unity.ui;

namespace form
{
public partial class GameForm : MyFormBase
{
	/// <summary>
	/// Draws a character at screen position x, y. TMode selects the BodyFace row and the props,
	/// TBody the imgBody sheet, TFace the face cell, and TFish the fish sprite row, where 0 draws
	/// no fish.
	/// </summary>
	public static void DrawHuman(Graphics g, int x, int y, int TFace, int TBody, int TMode, int TFire, int TFish)
	{
		// Stays 0 throughout, so field 14 plus TBody2 is always just field 14.
		var TBody2 = 0;
		// TAnime is added to the face x position and stays 0. TAnimeG gates the face layer and
		// stays 1, so only the face size fields decide whether a face is drawn.
		var TAnime = 0;
		var TAnimeK = 0;
		var TAnimeG = 1;
		
		// Vertical face offset is -2 by default and -1 for body sheets 48, 49, 51, 52 and 53, so
		// faces on those bodies sit one pixel lower.
		TAnimeK = -2;
		if (TBody == 48 || TBody == 49 || TBody == 51 || TBody == 52 || TBody == 53)
		{
			TAnimeK = -1;
		}
		// BodyX and BodyY are added to every body and face position and stay 0 here.
		var BodyX = 0;
		var BodyY = 0;
		// Props for these modes are drawn before the body so the body layer paints over them. All
		// come from imgBodyOp[12] and are shifted by DebugFishX/Y.
		if (TMode == 210)
		{
			g.DrawImage(imgBodyOp[12], x + 6 + DebugFishX, y - 12 + DebugFishY, 0, 0, 12, 30);
			// TFish picks a 15-pixel-high row of the fish strip at source x 86. TFish 1 reads from
			// y 26 and TFish 3 from y 56. The fish is placed from x, y alone, without the
			// DebugFish offsets.
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x + 9, y + 10, 86, 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		if (TMode == 211)
		{
			g.DrawImage(imgBodyOp[12], x + 14 + DebugFishX, y - 1 + DebugFishY, 13, 0, 23, 30);
		}
		if (TMode == 212)
		{
			g.DrawImage(imgBodyOp[12], x + 14 + DebugFishX, y + DebugFishY, 13, 0, 23, 30);
		}
		if (TMode == 213)
		{
			g.DrawImage(imgBodyOp[12], x + 15 + DebugFishX, y - 1 + DebugFishY, 37, 0, 28, 30);
		}
		if (TMode == 214)
		{
			g.DrawImage(imgBodyOp[12], x - 2 + DebugFishX, y - 13 + DebugFishY, 66, 0, 20, 30);
			if (TFish > 0)
			{
				// KeyAnimeT / 5 % 2 switches between 0 and 1 every five ticks, so the fish source
				// alternates between x 86 and x 97.
				g.DrawImage(imgBodyOp[12], x + 11, y + 3, 86 + 11 * (KeyAnimeT / 5 % 2), 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		// Modes 225–229 use the strip cells of 210–214 from source row 90, with offsets to the
		// left of x.
		if (TMode == 225)
		{
			g.DrawImage(imgBodyOp[12], x + DebugFishX, y - 12 + DebugFishY, 0, 90, 12, 30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x - 5, y + 10, 86, 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		if (TMode == 226)
		{
			g.DrawImage(imgBodyOp[12], x - 21 + DebugFishX, y + DebugFishY, 13, 90, 23, 30);
		}
		if (TMode == 227)
		{
			g.DrawImage(imgBodyOp[12], x - 21 + DebugFishX, y + 2 + DebugFishY, 13, 90, 23, 30);
		}
		if (TMode == 228)
		{
			g.DrawImage(imgBodyOp[12], x - 26 + DebugFishX, y + DebugFishY, 37, 90, 28, 30);
		}
		if (TMode == 229)
		{
			g.DrawImage(imgBodyOp[12], x - 2 + DebugFishX, y - 14 + DebugFishY, 66, 90, 20, 30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x - 9, y + 3, 86 + 11 * (KeyAnimeT / 5 % 2), 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		// Modes 250–261 are four groups of three 49×42 frames in imgBodyOp[3]. The group sets the
		// source row (0, 42, 84, 126) and TMode minus the group base sets the column, so 257 reads
		// from (49, 84).
		if (TMode >= 250 && TMode < 253)
		{
			g.DrawImage(imgBodyOp[3], x - 23 + DebugFishX, y + 1 + DebugFishY, 49 * (TMode - 250), 0, 49, 42);
		}
		if (TMode >= 253 && TMode < 256)
		{
			g.DrawImage(imgBodyOp[3], x - 21 + DebugFishX, y - 2 + DebugFishY, 49 * (TMode - 253), 42, 49, 42);
		}
		if (TMode >= 256 && TMode < 259)
		{
			g.DrawImage(imgBodyOp[3], x - 12 + DebugFishX, y - 2 + DebugFishY, 49 * (TMode - 256), 84, 49, 42);
		}
		if (TMode >= 259 && TMode < 262)
		{
			g.DrawImage(imgBodyOp[3], x - 10 + DebugFishX, y + DebugFishY, 49 * (TMode - 259), 126, 49, 42);
		}
		// Modes 91–94 and 95–98 share four 17×34 frames on row 24 of imgBodyOp[11], spaced 17
		// pixels apart.
		if (TMode == 91 || TMode == 95)
		{
			g.DrawImage(imgBodyOp[11], x - 1 + DebugFishX, y - 9 + DebugFishY, 0, 24, 17, 34);
		}
		if (TMode == 92 || TMode == 96)
		{
			g.DrawImage(imgBodyOp[11], x - 1 + DebugFishX, y - 9 + DebugFishY, 17, 24, 17, 34);
		}
		if (TMode == 93 || TMode == 97)
		{
			g.DrawImage(imgBodyOp[11], x - 1 + DebugFishX, y - 9 + DebugFishY, 34, 24, 17, 34);
		}
		if (TMode == 94 || TMode == 98)
		{
			g.DrawImage(imgBodyOp[11], x - 1 + DebugFishX, y - 9 + DebugFishY, 51, 24, 17, 34);
		}
		// Only 91–93 add an 18×8 piece at y + 24, stepping 18 pixels along source row 15.
		if (TMode == 91)
		{
			g.DrawImage(imgBodyOp[11], x - 8 + DebugFishX, y + 24 + DebugFishY, 19, 15, 18, 8);
		}
		if (TMode == 92)
		{
			g.DrawImage(imgBodyOp[11], x - 8 + DebugFishX, y + 24 + DebugFishY, 37, 15, 18, 8);
		}
		if (TMode == 93)
		{
			g.DrawImage(imgBodyOp[11], x - 8 + DebugFishX, y + 24 + DebugFishY, 55, 15, 18, 8);
		}
		// Body layer drawn behind the face, used when field 12 is 0 and the width and height in
		// fields 4 and 5 are positive. Fields 0 and 1 offset the destination, 2 and 3 give the
		// source corner, and 4 and 5 the size. A non-negative field 14 selects an imgBodyOp sheet;
		// a negative one uses imgBody[TBody].
		if (BodyFace[TMode][12] == 0 &&
		    BodyFace[TMode][4] > 0 &&
		    BodyFace[TMode][5] > 0)
		{
			if (BodyFace[TMode][14] >= 0)
			{
				// Some sheets draw mirrored once field 3 reaches a per-sheet threshold: flip mode
				// 1, with field 3 replaced by a constant minus it. Sheets 0 and 2 use 75 from 50,
				// sheets 4 and 14 use 72 from 48, sheet 1 uses 57 from 38, and sheet 13 uses 81
				// from 54. Sheet 0 with field 3 at 60 passes 15.
				if ((BodyFace[TMode][14] + TBody2 == 0 || BodyFace[TMode][14] + TBody2 == 2) && BodyFace[TMode][3] >= 50)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 75 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 4 && BodyFace[TMode][3] >= 48)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 72 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 1 && BodyFace[TMode][3] >= 38)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 57 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 13 && BodyFace[TMode][3] >= 54)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 81 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 14 && BodyFace[TMode][3] >= 48)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 72 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 < 13 || BodyFace[TMode][14] + TBody2 == 14)
				{
					// Sheets below 13, and sheet 14 under its threshold, are drawn unflipped as
					// stored. Sheet 13 below 54 and sheets above 14 fall through to the two
					// branches below.
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], (int) BodyFace[TMode][3], (int) BodyFace[TMode][4],
						(int) BodyFace[TMode][5]);
				}
				else if (isFirst == 0)
				{
					// When isFirst is 0, the body comes from imgBodyOp[15], shifted by 0.2 on both
					// axes.
					g.DrawImage(imgBodyOp[15],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX + 0.2f,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY + 0.2f,
						(int) BodyFace[TMode][2], (int) BodyFace[TMode][3], (int) BodyFace[TMode][4],
						(int) BodyFace[TMode][5]);
				}
				else
				{
					// Otherwise TFace chooses the imgBodyOp sheet and a fractional x offset, with
					// a 0.2 y offset (0.5 for face 1). An unlisted face keeps TBody as the index
					// with no x offset. TFace 24, for example, draws imgBodyOp[48] at +0.7, +0.2.
					var bodyImage = TBody;
					var bodyOffX = 0f;
					var bodyOffY = 0.2f;
					switch (TFace)
					{
						case 0: bodyImage = 15; bodyOffX = 0.2f; break;
						case 1: bodyImage = 16; bodyOffX = 0.3f; bodyOffY = 0.5f; break;
						case 7: bodyImage = 45; bodyOffX = 0.8f; break;
						case 9: bodyImage = 34; bodyOffX = 0.8f; break;
						case 10: bodyImage = 49; bodyOffX = 0.8f; break;
						case 11: bodyImage = 23; bodyOffX = 0.6f; break;
						case 12: bodyImage = 47; bodyOffX = 0.3f; break;
						case 14: bodyImage = 46; bodyOffX = 0.6f; break;
						case 20: bodyImage = 43; bodyOffX = 0.3f; break;
						case 24: bodyImage = 48; bodyOffX = 0.7f; break;
						case 28: bodyImage = 24; bodyOffX = 0.8f; break;
						case 30: bodyImage = 42; bodyOffX = 0.6f; break;
						case 37: bodyImage = 44; bodyOffX = 0.4f; break;
						case 40: bodyImage = 32; bodyOffX = 0.8f; break;
						case 43: bodyImage = 39; bodyOffX = 0.8f; break;
						case 55: bodyImage = 17; bodyOffX = 0.2f; break;
						case 57: bodyImage = 26; bodyOffX = 1f; break;
						case 58: bodyImage = 27; bodyOffX = 1f; break;
						case 59: bodyImage = 22; bodyOffX = 0.8f; break;
						case 68: bodyImage = 28; bodyOffX = 0.3f; break;
						case 69: bodyImage = 36; bodyOffX = 1.3f; break;
						case 70: bodyImage = 41; bodyOffX = 1.2f; break;
						case 71: bodyImage = 31; bodyOffX = 1.3f; break;
						case 72: bodyImage = 19; bodyOffX = 1f; break;
						case 73: bodyImage = 33; bodyOffX = 0.6f; break;
						case 74: bodyImage = 50; bodyOffX = 0.8f; break;
						case 76: bodyImage = 35; bodyOffX = 1.3f; break;
						case 77: bodyImage = 37; bodyOffX = 0.8f; break;
						case 82: bodyImage = 30; bodyOffX = 0.1f; break;
						case 83: bodyImage = 38; break;
						case 84: bodyImage = 25; bodyOffX = 1.2f; break;
						case 85: bodyImage = 18; bodyOffX = 0.8f; break;
						case 86: bodyImage = 20; bodyOffX = 1.2f; break;
						case 87: bodyImage = 29; bodyOffX = 1.5f; break;
						case 88: bodyImage = 21; bodyOffX = 0.7f; break;
						case 89: bodyImage = 40; bodyOffX = 0.8f; break;
					}
					g.DrawImage(imgBodyOp[bodyImage],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX + bodyOffX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY + bodyOffY,
						(int) BodyFace[TMode][2], (int) BodyFace[TMode][3], (int) BodyFace[TMode][4],
						(int) BodyFace[TMode][5]);
				}
			}
			else if (BodyFace[TMode][3] >= 32 && TBody != 51)
			{
				// With field 14 negative, field 3 at 32 or more draws imgBody[TBody] flipped with
				// 48 minus field 3, so 40 becomes 8. TBody 51 is never flipped.
				g.SetFlipMode(1);
				g.DrawImage(imgBody[TBody],
					x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
					y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
					(int) BodyFace[TMode][2], 48 - (int) BodyFace[TMode][3],
					(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
				g.SetFlipMode(0);
			}
			else
			{
				g.DrawImage(imgBody[TBody],
					x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
					y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
					(int) BodyFace[TMode][2], (int) BodyFace[TMode][3], (int) BodyFace[TMode][4],
					(int) BodyFace[TMode][5]);
			}
		}
		// Face layer, drawn when fields 10 and 11 give a positive size. Fields 6 and 7 offset it
		// and 8 and 9 give the base source corner. TFace / 45 picks the imgFace sheet, so faces
		// 0–44, 45–89 and 90–134 each come from their own sheet.
		if (BodyFace[TMode][10] > 0 &&
		    BodyFace[TMode][11] > 0 &&
		    TAnimeG == 1)
		{
			// On the first two sheets, the face index within the sheet maps to 15 rows of 32×16
			// steps: column (index / 15) × 32, row (index % 15) × 16. TFace 20 adds (32, 80) to
			// the base corner; TFace 52 is index 7 on sheet 1 and adds (0, 112).
			if (TFace < 45)
			{
				// Field 8 at 32 or more draws mirrored, using 48 minus field 8 as the base. A
				// value of 40 becomes 8 before the column step is added.
				if (BodyFace[TMode][8] >= 32)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgFace[TFace / 45],
						x + (int) BodyFace[TMode][6] + TAnime + BodyX,
						y + (int) BodyFace[TMode][7] + TAnimeK + BodyY,
						48 - (int) BodyFace[TMode][8] + TFace % 45 / 15 * 32,
						(int) BodyFace[TMode][9] + TFace % 45 % 15 * 16,
						(int) BodyFace[TMode][10], (int) BodyFace[TMode][11]);
					g.SetFlipMode(0);
				}
				else
				{
					g.DrawImage(imgFace[TFace / 45],
						x + (int) BodyFace[TMode][6] + TAnime + BodyX,
						y + (int) BodyFace[TMode][7] + TAnimeK + BodyY,
						(int) BodyFace[TMode][8] + TFace % 45 / 15 * 32,
						(int) BodyFace[TMode][9] + TFace % 45 % 15 * 16,
						(int) BodyFace[TMode][10], (int) BodyFace[TMode][11]);
				}
			}
			else if (TFace < 90)
			{
				if (BodyFace[TMode][8] >= 32)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgFace[TFace / 45],
						x + (int) BodyFace[TMode][6] + TAnime + BodyX,
						y + (int) BodyFace[TMode][7] + TAnimeK + BodyY,
						48 - (int) BodyFace[TMode][8] + (TFace - 45) % 45 / 15 * 32,
						(int) BodyFace[TMode][9] + (TFace - 45) % 45 % 15 * 16,
						(int) BodyFace[TMode][10], (int) BodyFace[TMode][11]);
					g.SetFlipMode(0);
				}
				else
				{
					g.DrawImage(imgFace[TFace / 45],
						x + (int) BodyFace[TMode][6] + TAnime + BodyX,
						y + (int) BodyFace[TMode][7] + TAnimeK + BodyY,
						(int) BodyFace[TMode][8] + (TFace - 45) % 45 / 15 * 32,
						(int) BodyFace[TMode][9] + (TFace - 45) % 45 % 15 * 16,
						(int) BodyFace[TMode][10], (int) BodyFace[TMode][11]);
				}
			}
			else if (BodyFace[TMode][8] >= 32)
			{
				// Faces from 90 up use fixed 20×20 cells drawn 2 left and 4 up. The base is field
				// 8 / 16 × 20, and the index (TFace − 90) % 45 maps to column (index / 10) × 40
				// and row (index % 10) × 20, so TFace 103 adds (40, 60). Flipped, the base becomes
				// 60 minus the scaled value: field 8 at 32 gives 60 − 40 = 20.
				g.SetFlipMode(1);
				g.DrawImage(imgFace[TFace / 45],
					x + (int) BodyFace[TMode][6] + TAnime + BodyX - 2,
					y + (int) BodyFace[TMode][7] + TAnimeK + BodyY - 4,
					60 - (int) BodyFace[TMode][8] / 16 * 20 +
					(TFace - 45 - 45) % 45 / 10 * 40, (int) BodyFace[TMode][9] +
					                                  (TFace - 45 - 45) % 45 % 10 * 20, 20, 20);
				g.SetFlipMode(0);
			}
			else
			{
				g.DrawImage(imgFace[TFace / 45],
					x + (int) BodyFace[TMode][6] + TAnime + BodyX - 2,
					y + (int) BodyFace[TMode][7] + TAnimeK + BodyY - 4,
					(int) BodyFace[TMode][8] / 16 * 20 +
					(TFace - 45 - 45) % 45 / 10 * 40, (int) BodyFace[TMode][9] +
					                                  (TFace - 45 - 45) % 45 % 10 * 20, 20, 20);
			}
		}
		// Same body drawing when field 12 is 1, painted after the face so it covers it. Here every
		// sheet not caught by a flip case is drawn directly, with no isFirst or TFace
		// substitution.
		if (BodyFace[TMode][12] == 1 &&
		    BodyFace[TMode][4] > 0 &&
		    BodyFace[TMode][5] > 0)
		{
			if (BodyFace[TMode][14] >= 0)
			{
				if ((BodyFace[TMode][14] + TBody2 == 0 || BodyFace[TMode][14] + TBody2 == 2) && BodyFace[TMode][3] >= 50)
				{
					g.SetFlipMode(1);
					g.DrawImage(
						imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 75 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 4 && BodyFace[TMode][3] >= 48)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 72 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 1 && BodyFace[TMode][3] >= 38)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 57 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 13 && BodyFace[TMode][3] >= 54)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 81 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else if (BodyFace[TMode][14] + TBody2 == 14 && BodyFace[TMode][3] >= 48)
				{
					g.SetFlipMode(1);
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], 72 - (int) BodyFace[TMode][3],
						(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
					g.SetFlipMode(0);
				}
				else
				{
					g.DrawImage(imgBodyOp[BodyFace[TMode][14] + TBody2],
						x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
						y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
						(int) BodyFace[TMode][2], (int) BodyFace[TMode][3], (int) BodyFace[TMode][4],
						(int) BodyFace[TMode][5]);
				}
			}
			else if (BodyFace[TMode][3] >= 32 && TBody != 51)
			{
				g.SetFlipMode(1);
				g.DrawImage(imgBody[TBody],
					x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
					y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
					(int) BodyFace[TMode][2], 48 - (int) BodyFace[TMode][3],
					(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
				g.SetFlipMode(0);
			}
			else
			{
				g.DrawImage(imgBody[TBody],
					x + (int) BodyFace[TMode][0] + BodyX + DebugBodyX,
					y + (int) BodyFace[TMode][1] + BodyY + DebugBodyY,
					(int) BodyFace[TMode][2], (int) BodyFace[TMode][3],
					(int) BodyFace[TMode][4], (int) BodyFace[TMode][5]);
			}
		}
		// Front pieces for modes 91–94 from imgBodyOp[11], drawn over body and face.
		if (TMode == 91 ||
		    TMode == 92 ||
		    TMode == 93 ||
		    TMode == 94)
		{
			g.DrawImage(imgBodyOp[11], x + 16 + DebugFishX, y + 15 + DebugFishY, 33, 0, 11,
				11);
			g.DrawImage(imgBodyOp[11], x + 1 + DebugFishX, y + 7 + DebugFishY, 0, 4, 14, 5);
		}
		// Modes 215–224 draw their props after the body so they appear in front. 215 and 220 carry
		// a still fish; 219 and 224 carry the alternating one.
		if (TMode == 215)
		{
			g.DrawImage(imgBodyOp[12], x + 2 + DebugFishX, y - 10 + DebugFishY, 0, 30, 13,
				30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x + 7, y + 12, 86,
					26 + (TFish - 1) * 15, 12, 15);
			}
		}
		if (TMode == 216)
		{
			g.DrawImage(imgBodyOp[12], x + 9 + DebugFishX, y + 16 + DebugFishY, 14, 30,
				20, 30);
		}
		if (TMode == 217)
		{
			g.DrawImage(imgBodyOp[12], x + 9 + DebugFishX, y + 17 + DebugFishY, 14, 30,
				20, 30);
		}
		if (TMode == 218)
		{
			g.DrawImage(imgBodyOp[12], x + 10 + DebugFishX, y + 16 + DebugFishY, 35, 30,
				22, 30);
		}
		if (TMode == 219)
		{
			g.DrawImage(imgBodyOp[12], x - 3 + DebugFishX, y - 11 + DebugFishY, 58, 30, 23,
				30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x + 12, y + 14,
					86 + 11 * (KeyAnimeT / 5 % 2), 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		// Modes 220–224 read source row 60 instead of 30 and use offsets to the left of x.
		if (TMode == 220)
		{
			g.DrawImage(imgBodyOp[12], x + 2 + DebugFishX, y - 9 + DebugFishY, 0, 60, 13, 30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x - 4, y + 12, 86,
					26 + (TFish - 1) * 15, 12, 15);
			}
		}
		if (TMode == 221)
		{
			g.DrawImage(imgBodyOp[12], x - 13 + DebugFishX, y + 17 + DebugFishY, 14, 60,
				20, 30);
		}
		if (TMode == 222)
		{
			g.DrawImage(imgBodyOp[12], x - 13 + DebugFishX, y + 18 + DebugFishY, 14, 60,
				20, 30);
		}
		if (TMode == 223)
		{
			g.DrawImage(imgBodyOp[12], x - 15 + DebugFishX, y + 17 + DebugFishY, 35, 60,
				22, 30);
		}
		if (TMode == 224)
		{
			g.DrawImage(imgBodyOp[12], x - 4 + DebugFishX, y - 10 + DebugFishY, 58, 60, 23,
				30);
			if (TFish > 0)
			{
				g.DrawImage(imgBodyOp[12], x - 10, y + 14,
					86 + 11 * (KeyAnimeT / 5 % 2), 26 + (TFish - 1) * 15, 12, 15);
			}
		}
		// Debug label: TMode is written four times in white at one-pixel offsets, then once in red
		// on top, giving an outlined number at (x − 6, y).
		if (DebugVisNumber == 1)
		{
			g.SetColor(255, 255, 255);
			g.DrawString(TMode + "", x - 6 - 1, y + 12 - 12);
			g.DrawString(TMode + "", x - 6 + 1, y + 12 - 12);
			g.DrawString(TMode + "", x - 6, y + 1 + 12 - 12);
			g.DrawString(TMode + "", x - 6, y - 1 + 12 - 12);
			g.SetColor(255, 30, 30);
			g.DrawString(TMode + "", x - 6, y + 12 - 12);
		}
	}
}
}
