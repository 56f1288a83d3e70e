/*
 * Draws the third sub-window, choosing one of five panels from GameForm.ModeForm: a paged help
 * screen (7), a status submenu (8), an options screen (9), a resident detail window (10) and a
 * building detail window (11). Each panel is its own if block keyed on a different ModeForm value,
 * so a single call draws at most one of them. Each panel reads shared GameForm state such as
 * HelpX, StatusX, StatusY, FormY, HumanIndex, BillIndex and KeyAnimeT. Touch regions are
 * registered through surface.GameView.AddTouch while painting, so hit areas follow the drawn
 * layout on every frame. The resident and building panels copy StatusY and FormY into select_ and
 * scrollValue_ before drawing, and the building panel also rewrites GameForm.SenmonList,
 * SenmonListMax and FormScrollMax.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;

namespace form
{

/**
 * サブ画面
 */
public partial class SubForm : MyFormBase {

	///	<summary>
	///　3枚目のウィンドウ
	/// 建物と住民情報
	///	</summary>
	private void _draw3( Graphics g )
	{
		// i, work and step are scratch values shared by every panel; work in particular holds an
		// animation index, a drawn width, a found resident index or a remaining count, depending
		// on where it is used.
		int i, work, step;
		Font fontWakugumi = g.GetFont( null );

// 遊び方
if ( GameForm.ModeForm==7 ){
	// The title shows the page as 1-based, so HelpX 0 reads "1/25"; HelpX 24 is the about page
	// drawn by the first branch below, and lower values index the text pages.
	GameForm.DrawWindow( g, 180,180,11,
	LT("遊び方")+" "+(GameForm.HelpX+1)+"/25"
	);
	GameForm.DrawBox( g, 37 , 66 , 203 , 213  );
	// Left and right page arrows; KeyAnimeT/4%3 pushes each arrow 0 to 2 pixels outward over a
	// 12-tick cycle, e.g. tick 5 gives 1, putting the left arrow at x 39 and the right one at x
	// 201.
	surface.GameView.AddTouch( g, 1, 40-GameForm.KeyAnimeT/4%3, 48, apdat_.resCom_.seb[0], 3, 16 ); 
	surface.GameView.AddTouch( g, 1, 200+GameForm.KeyAnimeT/4%3, 48, apdat_.resCom_.seb[0], 1, 18 ); 
	g.SetColor(  0,  0, 60 );
	work = 0;
	if ( GameForm.HelpX==24 ){
		g.DrawString( "このゲームについて",120+0,78,2);
		int[] frames = { 0,0,3,3,4,4,4,3,3, 0,0,0,3,3,4,4,4,3,3, 0,0,0,2,1,2,1,2,1,2,1,2,1,2,1,2,1,0 };
		work = GameForm.KeyAnimeT%46;
		if ( work>=frames.Length-1 ){
			work = frames.Length-1;
		}
		step = frames[work];
		g.SetColor( 64, 64, 64 );
		// The grey fill is one pixel larger on every side than the clip set next (65,99,110,62
		// against 66,100,108,60), which leaves a border around the scene.
		g.FillRect(
			65,99,
			110,62
		);
		// The clip keeps the background image and the three figures inside the 108x60 frame until
		// ClearClip is called.
		g.SetClip(
			66,100,
			108,60
		);
		g.DrawImage( GameForm.imgEvent[0], 66, 100, 42, 15, 108,60 );
		g.DrawImage( GameForm.imgEvent[0],86,138,0, 80, 25,19 );

		GameForm.DrawHuman(
			g, 89, 128,
			90,0, 21
		);
		// The middle figure walks because WalkAnime is indexed by KeyAnimeT/5%4, which moves one
		// frame every five ticks; the other two figures use fixed frames.
		GameForm.DrawHuman(
			g, 130, 127,
			53,51, 6+GameForm.WalkAnime[GameForm.KeyAnimeT/5%4]
		);
		GameForm.DrawHuman(
			g, 164, 122,
			49,50, 0
		);

		g.ClearClip();
		// Both decorations are drawn after ClearClip, because at x 45 and 179 they fall outside
		// the scene frame and would otherwise be cut off.
		GameForm.DrawYorokobi( g, 45, 126, 5, 0, GameForm.KeyAnimeT );
		GameForm.DrawYorokobi( g, 179, 126, 0, 0, GameForm.KeyAnimeT );
		// The title gets a " Lite" suffix when Config.TRIAL_VERSION is set.
		g.DrawString( LT("大江戸タウンズ")+(Config.TRIAL_VERSION?(" Lite"):(""))
		,120,170,2);
		g.DrawString( "(C)callelin",120,188,2);
	} else {
		// The help text is one flat array of seven-line pages, with page HelpX at entries HelpX*7
		// to HelpX*7+6; every page must stay exactly seven entries long or all later pages shift.
		// The empty string before the shop page pads the six-line town-size page up to seven.
		string[] lines = { 
			"　このゲームは江戸時代の",
			"町開発シミュレーションゲ",
			"ームです。",
			"　城下町を発展させながら",
			"住民を成長させて、工芸品",
			"を集めて日本一の総石高を",
			"めざしましょう。",

			"▼ゲームの流れ",
			"　入居募集を行い住民を増",
			"やして行きます。",
			"　建物の研究を行い、マッ",
			"プに配置をして藩全体の総",
			"石高を増やしていきましょ",
			"う。",


			"▼石高とは",
			"　建物や住民の経済価値を",
			"示す数値です。",
			"　工芸品にも石高があり、",
			"全てを合計したものが総石",
			"高として集計され、毎年ラ",
			"ンキングが開催されます。",


			"▼住民の動き",
			"　道でつながったお店に買",
			"い物に行き、お金がなくな",
			"ると働いて稼ぎます。",
			"　移動できる距離に制限が",
			"ありますが、乗り物に乗る",
			"と延長が出来ます。",


			"▼住民の働く場所",
			"　農民は畑で、職人と商人",
			"は問屋で働いて稼ぎます。",
			"　お城では全ての職業が収",
			"入を得る場合があります。",
			"　職業Lvや職場周辺の建物",
			"により収入は増えます。",


			"▼住民を増やすには",
			"　藩の総石高をあげて魅力",
			"的な町にすると多くの住民",
			"がやってきます。",
			"　入居した土地の石高に応",
			"じて藩に現金収入がもたら",
			"されます。",


			"▼住民のパラメータ 1",
			"■知恵",
			"　新しい建物を発見したり",
			"職業Lvが上がりやすい。",
			"■忠誠",
			"　高いほど勤勉に働き財布",
			"の中身が増えやすい。",


			"▼住民のパラメータ 2",
			"■魅力",
			"　外出したり、他の住民と",
			"集まりやすくなる。",
			"■才能",
			"　研究ポイントや工芸品を",
			"発見しやすい。",


			"▼年貢",
			"　年度末に住民から現金で",
			"おさめられます。住宅の大",
			"さと石高によって金額が増",
			"えていきます。",
			"　年貢を払っても住民の財",
			"布は減りません。",


			"▼研究ポイントとは",
			"「食品」「武力」",
			"「技術」「学問」",
			"　お店で買い物したり住民",
			"同士が会話すると発見され",
			"て建物の研究や工芸品の制",
			"作に使えます。",

			"▼町の規模",
			"　住民やお店が増えて横丁",
			"が多くあると拡大します。",
			"　発見される建物や工芸品",
			"が増えて、旅行客も多く来",
			"るようになります。",


			"",
			"▼お店のパラメータ",
			"　住民がお店に入ると能力",
			"が成長し「食品」「武力」",
			"などの研究ポイントを見つ",
			"ける事があります。",
			"　利用者が増えると建物の",
			"レベルがあがります。",


			"▼建物の相性",
			"　家のまわりに井戸を建て",
			"たり相性が良い建物を置く",
			"と石高がアップします。",
			"　家のまわりは自然物を、",
			"お店の周囲は産業を集める",
			"と効果的なようです。",


			"▼お城の特徴",
			"　全ての職業が収入を得ら",
			"れ転職も行えます。",
			"　遠くの範囲まで他の建物",
			"との相性が発生し、総石高",
			"をあげるのに重要な役割を",
			"果たします。",


			"▼工芸品とは",
			"「虎の屏風」「西陣織」な",
			"ど高い石高価値を持つ特別",
			"なアイテムです。",
			"　職人が制作を行え、完成",
			"すると建物などに使うこと",
			"ができます。",


			"▼工芸品の制作",
			"　問屋のまわりの建物から",
			"新しい工芸品の設計図が見",
			"つかる場合があります。",
			"　研究ポイントを使って制",
			"作に挑戦し知恵や才能が高",
			"いと成功率もあがります。",


			"▼工芸品の使用",
			"　お店や住民に使うと石高",
			"や財布の中身が増えること",
			"があります。",
			"　レベルを上げると価値に",
			"磨きがかかり残りパワーも",
			"回復します。",


			"▼旅行者",
			"　全国を巡っている旅人が",
			"藩を訪れます。",
			"　横丁や工芸品が多いほど",
			"旅客は増え、目的を達成す",
			"るとステキなプレゼントを",
			"もらえます。",

			"▼職業について 1",
			"■農民",
			"　畑で働き能力も平均的な",
			"人々です。",
			"■職人",
			"　才能が高めで工芸品が制",
			"作できます。",


			"▼職業について 2",
			"■商人",
			"　使うお金が多くなり、よ",
			"く働くようになります。",
			"■武士",
			"　お城で働き家の石高が多",
			"い。城が遠いと畑で働く。",


			"▼横丁とは",
			"　相性の良い建物を近くに",
			"集めると発生します。",
			"　周囲にある建物を巻き込",
			"み建物の石高や商品価格が",
			"大幅にパワーアップして町",
			"が発展しやすくなります。",


			"▼ゲームのコツ",
			"　最初は無理をせずに資金",
			"や研究ポイントの使い道に",
			"注意をしましょう。",
			"　住民が増えてきたら相性",
			"の良い建物や横丁を建てて",
			"商品価格をあげましょう。",


			"▼エンディング",
			"　ゲームが 16年3月末にな",
			"ると迎えます。ここまでの",
			"最高資金とｸﾘｱﾎﾟｲﾝﾄはハイ",
			"スコアに登録できます。",
			"　その後もずっとゲームは",
			"続けることができます。",


			"▼その他",
			"　エンディング時のパラメ",
			"ータの一部は次回プレイに",
			"も引き継がれます。",
			"　ゲームを進めると秘密の",
			"特別キャラが旅人として登",
			"場するかもしれません。"
		};
		// The page heading, which is the first entry of the page, is searched for the castle
		// marker; on a match an icon is drawn whose source x moves 63 pixels right when Jp() is
		// false.
		if ( lines[GameForm.HelpX*7].IndexOf("▼お城")>=0 ){
			g.DrawImage( GameForm.imgDataIcon,
				123+(Jp()?0:(21+21+21)), 75,
				53,58,15,15
			);
		}
		i = 0;
		while ( i<7 ){
			// Rows past the end of the array are skipped. For row 0 only, a placeholder message is
			// drawn instead. The y position works out to 78+18*i, so the seven rows run from y 78
			// to y 186.
			if ( lines.Length>GameForm.HelpX*7+i ){
				g.DrawString( lines[GameForm.HelpX*7+i],48,79+18*i+11-12
				);
			} else if ( i==0 ){
				g.DrawString( "遊び方は工事中です",48,79+18*i+11-12
				);
			}
			i++;
		}

	}
}

// ステータス
if ( GameForm.ModeForm==8 ){
	// Labels for the status submenu; DrawMenu draws them at TSubMenuX/TSubMenuY and receives
	// GameForm.StatusY as the current row.
	string[] atxtMenu2 = { 
		"住民たち",
		"城下町",
		"建物一覧",
		"収支情報",
		"地图",
	};
	DrawMenu( g, atxtMenu2, TSubMenuX, TSubMenuY, GameForm.StatusY );
}

// オプション設定
if ( GameForm.ModeForm==9 ){
	GameForm.DrawWindow( g, 210,193,
	0,
	"設定変更"
	);
	GameForm.DrawBox( g, 21 , 50 , 219 , 176  );
	// box is read through the WNDRET_BOX_* indices. Labels start 10 pixels inside its left and top
	// edges, values start 65 pixels right of the labels, and the right-hand arrow sits 15 pixels
	// inside its right edge.
	int[] box = {
		43,225,213, 15, 200,200, 51,221,176, 19
	};
	int labelX = box[WNDRET_BOX_LEFT]+10;
	int rowY = box[WNDRET_BOX_TOP]+10;
	int valueX = labelX+65;
	int rightX = box[WNDRET_BOX_RIGHT]-15;
	// Five option rows, 24 pixels apart. Each row is told apart by comparing it with CONFIG_BGM,
	// CONFIG_SE, CONFIG_ORIENTATION, CONFIG_SPEED and CONFIG_QUALITY.
	for( int row=0; row<5; row++ ){
		// Width of the label highlight for the selected row: 54 for the two volume rows, 48 for
		// orientation and 36 for the rest. Outside Japanese a fixed width of 56 is used for every
		// row.
		int width = 36;
		if ( row==CONFIG_BGM || row==CONFIG_SE ){ width = 54; }
		if ( row==CONFIG_ORIENTATION ){ width = 48; }
		if ( select_==row ){
			g.SetColor( 159, 189, 255 );
			if ( Jp() ){
				g.FillRect(
					labelX-1, rowY-1,
					width+2, 14
				);
			} else {
				g.FillRect(
					labelX-1, rowY-1,
					56, 14
				);
			}
		}
		int touchX = labelX+30;
		// The label touch area spans from x -120 to touchX and is tagged 131072|row, so the
		// handler can tell which row was touched.
		surface.GameView.AddTouch( g, 6,
		-120, rowY-6, 120+touchX, 24, 131072|row
		);
		g.SetColor(  30, 30, 30 );
		g.DrawString(
			CONFIG_NAMES[row],
			labelX,  rowY
		);
		// current is the stored setting for the row. For rows marked in CONFIG_VALUE_REVERSE, 0
		// and 1 are swapped, so that current==col below still matches the column labels.
		int current = GetTouchValue(CONFIG_VALUES[row], 0);
		if ( CONFIG_VALUE_REVERSE[row] ){ current = (current+1)%2; }
		// Volume rows show the number plus three touch areas: a left area from touchX to
		// valueX+20, a right area from rightX-20, and between them a drag area rightX-valueX-50
		// pixels wide that writes CONFIG_VALUES[row] directly.
		if ( row==CONFIG_BGM || row==CONFIG_SE ){
			g.SetColor( Graphics.GetColorOfRGB(30, 30, 30) );
			g.DrawString( current,
			valueX-12,
			rowY,
			4
			);
			surface.GameView.AddTouch( g, 21,
			touchX, rowY-6, valueX+20-touchX, 24, 131072|row, TouchOption.Create()
			.ExtendValues( 65552 )
			);
			surface.GameView.AddTouch( g, 20,
			rightX-20, rowY-6, 240, 24, 131072|row, TouchOption.Create()
			.ExtendValues( 65554 )
			);
			surface.GameView.AddTouch( g, 19,
			valueX+25, rowY-6, rightX-valueX-50, 24, CONFIG_VALUES[row], TouchOption.Drag(
				g.GetOriginX()+valueX+25,
				g.GetOriginY(),
				rightX-valueX-50,
				0, 6, 0
			).Flag( 4
			).ExtendValues(131072|row)
			);
		}else{
			// Choice rows split the span from valueX to rightX into two even areas. area[0] and
			// area[1] are used as the left and right edges of each column, and each label is
			// centred between them.
			for( int col=0; col<CONFIG_VALUE_NAMES[row].Length; col++ ){
				int[] area = apdat_.GetEvenlyDivisionArea( valueX, rightX, 2, col, 2 );
				bool selected = false;
				// Orientation stores -1 for the first choice. Any other stored value selects the
				// second column, so the actual orientation number does not need to match 1.
				if ( row==CONFIG_ORIENTATION ){
					if ( col==0 && current==-1 ){ selected = true; }
					if ( col==1 && current!=-1 ){ selected = true; }
				} else {
					if ( current==col ){ selected = true; }
				}
				if ( selected ){
					g.SetColor( 159, 189, 255 );
					// The 54-pixel highlight is centred on the column with one pixel of slack on
					// the left; e.g. an area from 100 to 180 has its centre at 140, so the fill
					// starts at 113.
					g.FillRect(
						area[0]+(area[1]-area[0])/2-26-1,
						rowY-1,
						54, 14
					);
				}
				g.SetColor(  30, 30, 30 );
				// The first speed choice is drawn grey while sysSave_.ints[TYPE_TEST2] is 0, which
				// matches the speed hint in the footer saying the setting unlocks after clearing
				// the game.
				if ( row==CONFIG_SPEED && col==0 && apdat_.sysSave_.ints[TYPE_TEST2]==0 ){
					g.SetColor(  128, 128, 128 );
				}
				if ( row==CONFIG_ORIENTATION && Config.TRIAL_VERSION && col==0 ){
					g.SetColor(  128, 128, 128 );
				}
				g.DrawString(
					CONFIG_VALUE_NAMES[row][col],
					area[0]+(area[1]-area[0])/2,
					rowY,
					2
				);
				// value is what a tap on this column stores through Tv. For orientation, column 0
				// stores -1 and column 1 stores app_.GetOrientation(). In the trial build column 0
				// also stores the current orientation, so -1 is never stored there.
				int value;
				if ( row==CONFIG_ORIENTATION ){
					if ( col==0 ){
						value = -1;
					} else {
						value = app_.GetOrientation();
					}
					if ( row==CONFIG_ORIENTATION && col==0 && Config.TRIAL_VERSION ) {
						value = app_.GetOrientation();
					}
				} else {
					// Other rows store the column index, swapped for reversed rows. The locked
					// first speed choice is forced to store 0.
					value = col;
					if ( CONFIG_VALUE_REVERSE[row] ){ value = (value+1)%2; }
					if ( row==CONFIG_SPEED && col==0 && apdat_.sysSave_.ints[TYPE_TEST2]==0 ){
						value = 0;
					}
				}
				// Column 0's touch area runs from touchX to its right edge plus 2 pixels. Column
				// 1's area starts 2 pixels left of its own edge and is 240 pixels wide, reaching
				// past the box.
				if ( col==0 ){
					surface.GameView.AddTouch( g, 6,
					touchX, rowY-6, area[1]+2-touchX, 24, Tv(CONFIG_VALUES[row], value),
					TouchOption.Create().ExtendValues( 131072|row )
					);
				} else {
					surface.GameView.AddTouch( g, 6,
					area[0]-2, rowY-6, 240, 24, Tv(CONFIG_VALUES[row], value),
					TouchOption.Create().ExtendValues( 131072|row )
					);
				}
			}
			// The arrows on each side of the choices bob outward by loopCounter_%20/5 pixels,
			// which is 0 to 3 over a 20-tick cycle.
			apdat_.resCom_.DrawSeb( g,
			valueX-7-(loopCounter_%20/5),
			rowY+4,
			0, 3
			);
			apdat_.resCom_.DrawSeb( g,
			rightX+loopCounter_%20/5,
			rowY+4,
			0, 1
			);
		}

		// Advancing rowY here keeps the labels, highlights and touch areas of the next row aligned
		// on the same y.
		rowY+= 24;

	}

	// The two-line hint for the highlighted row (select_) is drawn at the footer position that
	// GetBoxFooterY derives from the bottom of box.
	rowY = GetBoxFooterY( box[WNDRET_BOX_BOTTOM] );
	if ( select_==CONFIG_QUALITY ){
		g.SetColor(  Graphics.GetColorOfRGB(30, 30, 30) );
		g.DrawString(
			"速度優先にすると一部の演出や",
			box[WNDRET_BOX_LEFT]+15,
			rowY
			, 17
		);
		g.DrawString(
			"表示が削除されます",
			box[WNDRET_BOX_LEFT]+15,
			rowY+18
			, 17
		);
	}else if ( select_==CONFIG_SPEED ){
		g.SetColor(  Graphics.GetColorOfRGB(30, 30, 30) );
		g.DrawString(
			"ゲームの動作速度を変更します",
			box[WNDRET_BOX_LEFT]+15,
			rowY
			, 17
		);
		g.SetColor(  Graphics.GetColorOfRGB(200, 0, 0) );
		g.DrawString(
			"ｹﾞｰﾑをｸﾘｱすると変更できます",
			box[WNDRET_BOX_LEFT]+15,
			rowY+18
		);
	}else if ( select_==CONFIG_BGM || select_==CONFIG_SE ){
		g.SetColor(  Graphics.GetColorOfRGB(30, 30, 30) );
		g.DrawString(
			"ゲーム中のボリュームを",
			box[WNDRET_BOX_LEFT]+15,
			rowY
			, 17
		);
		g.DrawString(
			"設定します",
			box[WNDRET_BOX_LEFT]+15,
			rowY+18
			, 17
		);
	}else if ( select_==CONFIG_ORIENTATION ){
		// In the trial build the orientation hint is red text saying landscape mode is only in the
		// full version, which matches the greyed first choice above.
		if ( Config.TRIAL_VERSION ) {
			g.SetColor(  Graphics.GetColorOfRGB(255, 30, 30) );
			g.DrawString(
				"横画面モードは",
				box[WNDRET_BOX_LEFT]+15,
				rowY
				, 17
			);
			g.DrawString(
				"正式版でご利用頂けます!!",
				box[WNDRET_BOX_LEFT]+15,
				rowY+18
				, 17
			);
		} else {
			g.SetColor(  Graphics.GetColorOfRGB(30, 30, 30) );
			g.DrawString(
				"本体の向きに合わせて",
				box[WNDRET_BOX_LEFT]+15,
				rowY
				, 17
			);
			g.DrawString(
				"画面を回転するか設定します",
				box[WNDRET_BOX_LEFT]+15,
				rowY+18
				, 17
			);
		}
	}

}

// ステータス ウィンドウ
if ( GameForm.ModeForm==10 ){
	// Page 0 shows the resident at GameForm.HumanIndex. Other pages step through GameForm.List
	// using StatusX and overwrite HumanIndex, so the rest of this panel, and anything later that
	// reads HumanIndex, sees the chosen candidate.
	if ( GameForm.FormPageNow==0 ){
		GameForm.DrawWindow( g, 220,170,
		11,
		LT("住民情報")+"  "+GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]
		);
	}else{
		GameForm.HumanIndex = GameForm.List[GameForm.StatusX];
		GameForm.DrawWindow( g, 220,170,
		11,
		LT("職人が制作に挑戦")+" "+(GameForm.StatusX+1)+"/"+GameForm.ListMax
		);
		// The paging arrows appear only when there is more than one candidate.
		if ( GameForm.ListMax>1 ){
			surface.GameView.AddTouch( g, 1, 24-GameForm.KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 3, 16 ); 
			surface.GameView.AddTouch( g, 1, 214+GameForm.KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 1, 18 ); 
		}

	}
	GameForm.DrawBox( g, 17,85,
	219,
	195);
	// If StatusY or FormY changed elsewhere, scrollValue_ is reset to FormY and select_ to StatusY
	// plus that scroll; e.g. StatusY 1 with FormY 1 gives select_ 2.
	if ( GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_ ){
		scrollValue_ = GameForm.FormY;
		select_ = GameForm.StatusY+scrollValue_;
	}
	// Scroll-bar touch strip on the right edge of the box. The building window passes
	// FormScrollMax in the first option slot; here that slot is 2, and this window draws FormY 0
	// and 1.
	surface.GameView.AddTouch( g, 12,
	220,86,
	3,107, 262144,	TouchOption.Create(new int[] {
	2,1,131072
	}).Flag( 4 ) );

	if ( GameForm.FormY==0 ){
		g.SetColor(  255, 255, 220 );
		g.FillRect(28,94,93,53);
		g.SetColor(  255, 255, 220 );
		g.FillRect(28,148,93,17);
		g.SetClip(
			28,94,
			93,53
		);
		// A home preview is drawn only when HumanHome is 0 or more. KentikuKatati 1 or 2 shifts
		// the sample 15 pixels right or left to centre it.
		int homeOffset;
		if ( GameForm.HumanHome[GameForm.HumanIndex]>=0 ){
			homeOffset = 0;
			if ( GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.HumanHome[GameForm.HumanIndex]]]==1 ){
				homeOffset = 15;
			} else if ( GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.HumanHome[GameForm.HumanIndex]]]==2 ){
				homeOffset = -15;
			}
			GameForm.DrawBillSample( g, 42+homeOffset,105,
			GameForm.BillKentiku[GameForm.HumanHome[GameForm.HumanIndex]] );
		}
		g.ClearClip();
		// The resident sprite walks, with WalkAnime advancing every six ticks.
		GameForm.DrawHuman(g,
		86,114,
		GameForm.HumanFace[GameForm.HumanIndex],
		GameForm.HumanBody(GameForm.HumanIndex), 3+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]
		);
		if ( GameForm.FormPageNow==0 ){
			if ( GameForm.StatusX==0 ){
				// A zero KaishaPListMax[26] gives the hint that a castle is needed to change jobs,
				// and the change-job label at 639 is greyed to match.
				if ( GameForm.KaishaPListMax[26]==0 ){
					g.SetColor(  30, 30, 30 );
					g.DrawString(
						"お城があると転職できます",
						120,198
						,2
					);
				} else {
					g.SetColor(  60, 100, 200 );
					g.DrawString(
						"上下で移動 決定で転職します",
						120,198,2
					);
				}
			}else{
				g.SetColor(  60, 100, 200 );
				g.DrawString(
					"決定で工芸品を使用します",
					120,198,2
				);
			}
			g.SetColor(  255, 177, 159 );
			// The highlight moves 96 pixels per StatusX step, to x 33 or 129, lining up with the
			// two button touch areas registered next, whose tags differ by one.
			g.FillRect( 33+ 96*GameForm.StatusX,171,78,14);
			g.DrawImage( GameForm.imgMain,
			33+ 96*GameForm.StatusX+72+6-GameForm.KeyAnimeT/5%3,173,
			66,0, 16,10 );
			surface.GameView.AddTouch( g, 3,
				33,171,
				78,14,
				983040
			);
			surface.GameView.AddTouch( g, 3,
				129,171,
				78,14,
				983041
			);
			g.SetColor(  30, 30, 30 );
				if ( GameForm.KaishaPListMax[26]==0 ){ g.SetColor(  100, 100, 100 ); }
			g.DrawString(
					"職業を変更",
					33 + 39,172
					,2
			);
			g.SetColor(  30, 30, 30 );
			g.DrawString(
					"工芸品を使う",
					129 + 39 ,172
					,2
			);
		}else if ( GameForm.FormPageNow==1 ){
			// Page 1, the craft attempt, shows a speech bubble, the candidate's name and one
			// confirm button. The button reads "start" when KougeiLevel of the craft is 0 and
			// "level up" otherwise.
			GameForm.DrawFukidashi(g,
				94,112,57,0,0
			);
			g.SetColor(  30, 30, 30 );
			g.DrawString(
				LT(
				"<0>さんが挑戦します"
				,LT(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]])
				),
				120,172
				,2
			);
			g.SetColor(  255, 177, 159 );
			g.FillRect( 52,     197,	136,14);
			g.DrawImage( GameForm.imgMain,
				185+GameForm.KeyAnimeT/6%2+0,200,
				66,0, 16,10 );
			g.SetColor(  30, 30, 30 );
			if ( GameForm.KougeiLevel[GameForm.KougeiIndex]==0 ){
				g.DrawString(
					"決定で制作開始",
					120,198
					,2
				);
			} else {
				g.DrawString(
					"決定でﾚﾍﾞﾙｱｯﾌﾟ",
					120,198
					,2
				);
			}
			surface.GameView.AddTouch( g, 2,
				52,197,
				136,14,
				131072, TouchOption.Create()
			);

		}
		// Green panel for the four parameters, drawn 18 pixels apart. Each row takes its icon at
		// source x 16*i and its value from ZyuminParaNow_.
		g.SetColor(  224, 255, 224 );
		g.FillRect(
			128,94,
			80,71
		);
		i = 0;
		while ( i<4 ){
			g.SetColor(  60, 100, 200 );
			g.DrawString(
				GameForm.ParaName[i],
				148,107+18*i-12
			);
			g.DrawImage( GameForm.imgDataIcon,
				128, 108+i*18-10-4,
				16*i,0, 16,16
			);
			g.SetColor(  30, 30, 30 );
			GameForm.DrawYen(g,
			202,108+18*i-11,
			GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex],i),
			0,1
			);
			i++;
		}
		g.SetColor(  60, 100, 200 );
		g.DrawString(
		"石高",
		36,
		150
		);
		// When the home's KentikuMode is 1, the resident's own kokudaka is shown; otherwise the
		// home building's kokudaka is shown. A resident with no home shows no value.
		if ( GameForm.HumanHome[GameForm.HumanIndex]>=0 ){
			if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[GameForm.HumanIndex]]]==1 ){
				GameForm.DrawYen(g,
				110, 152,
				GameForm.CallHumanKokudaka(GameForm.HumanIndex), 0, 1,3);
			} else {
				GameForm.DrawYen(g,
				110, 152,
				GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.HumanIndex]), 0, 1,3);
			}
		}
		g.DrawString(
		GameForm.JobName[GameForm.HumanJobIndex[GameForm.HumanIndex]],
		32,70
		);

		g.DrawImage( GameForm.imgMain,
			79, 72,
			77,10, 16,10
		);
		// Job-level badge: source x is 131+10*level and source y moves down 12 pixels every five
		// levels, e.g. level 7 reads from (201, 32).
		g.DrawImage( GameForm.imgMain,
			96, 71,
			131+10*GameForm.ZyuminJobLevel[
				GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]],
			20+GameForm.ZyuminJobLevel[
				GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]]/5*12,
			10,12
		);

		g.SetColor(  60, 100, 200 );
		g.DrawString(
			LF("11,-12,+1"),
			"財布",
			130,70
		);
		int yenWidth = GameForm.DrawYen( g,
		212,72,GameForm.HumanChokin[GameForm.HumanIndex], 1, 1 );
		g.DrawImage( GameForm.imgDataIcon,
		155, 70,
		39,59,14,13 );

	}else if ( GameForm.FormY==1 ){
		g.SetColor(  60, 100, 200 );
		g.DrawString(
			"経験した職業と使える乗り物",
			120,70,2
		);
		g.SetColor(  30, 30, 30 );
		i = 0;
		// Five job rows, 19 pixels apart; the current job gets a green frame. Unlearned jobs
		// (level 0) are drawn grey for indices 0 to 3, and an unlearned fifth job is not drawn at
		// all.
		while ( i<5 ){
			if ( GameForm.HumanJobIndex[GameForm.HumanIndex]==i ){
				g.SetColor(  168, 255, 168 );
				g.FillRect(
					23,90+19*(1+i)-12-2-1,
					76,18
				);
			}
			if ( GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][i]==0 ){
				if ( i<=3 ){
					g.SetColor(  255, 245, 255 );
					g.FillRect(
						24,90+19*(1+i)-12-2,
						74,16
					);
					g.SetColor(  200, 200, 200 );
					g.DrawString(
						GameForm.JobName[i],
						26,90+19*(1+i)-12
					);

				}
			}else{
				g.SetColor(  255, 245, 255 );
				g.FillRect(
					24,90+19*(1+i)-12-2,
					74,16
				);
				g.SetColor(  60, 100, 200 );
				g.DrawString(
					GameForm.JobName[i],
					26,90+19*(1+i)-12
				);
			}
			// Only learned jobs get the level badge, using the same source formula as the badge on
			// page 0.
			if ( GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][i]>0 ){
				g.SetColor(  30, 30, 30 );
				g.DrawImage( GameForm.imgMain,
					72, 90+19*(1+i)-12+2,
					77, 10,13,10
				);
				g.DrawImage( GameForm.imgMain,
					86, 90+19*(1+i)-12+1,
					131+10*GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][i],
					20+GameForm.ZyuminJobLevel[
						GameForm.HumanZyumin[GameForm.HumanIndex]][i]/5*12,
					10,12
				);
			}
			i++;
		}
		int walk = 0;
		i = 0;
		// The three vehicle slots read HumanHaveCar[index][1] to [3], each in its own clipped
		// strip 31 pixels apart. walk counts the owned vehicles so a "no vehicle" line can be
		// shown when the count is zero.
		while ( i<3 ){
			g.SetColor(  224, 255, 225 );
			g.FillRect( 107,95+31*i,
			102,30 );
			g.SetClip(
				108,95+31*i+1,
				100,28
			);

			if ( GameForm.HumanHaveCar[GameForm.HumanIndex][1+i]>0 ){
				walk++;
				if ( i==0 ){
					GameForm.DrawHuman(g,
						120,97,
						GameForm.HumanFace[GameForm.HumanIndex],
						GameForm.HumanBody(GameForm.HumanIndex), 106+GameForm.WalkAnime[GameForm.KeyAnimeT/4%4]
					);
					g.SetColor(  60, 100, 200 );
					g.DrawString(
					"お馬",
					152,96
					);
					g.SetColor(  30, 30, 30 );
					g.DrawString(
						LF("11,+2,+1"),
						"距離 +10",
						206,111
						,4
					);
				}
				if ( i==1 ){
					GameForm.DrawHuman(g,
						120,126,
						GameForm.HumanFace[GameForm.HumanIndex],
						GameForm.HumanBody(GameForm.HumanIndex), 166+GameForm.WalkAnime[GameForm.KeyAnimeT/3%4]
					);
					g.SetColor(  60, 100, 200 );
					g.DrawString(
					"白馬",
					152,127
					);
					g.SetColor(  30, 30, 30 );
					g.DrawString(
						LF("11,+2,+1"),
						"距離 +20",
						206,142
						,4
					);
				}
				if ( i==2 ){
					GameForm.DrawHuman(g,
						120,159,
						GameForm.HumanFace[GameForm.HumanIndex],
						GameForm.HumanBody(GameForm.HumanIndex), 294+GameForm.KeyAnimeT/6%2
					);
					g.SetColor(  60, 100, 200 );
					g.DrawString(
					"自動車",
					152,158
					);
					g.SetColor(  30, 30, 30 );
					g.DrawString(
						LF("11,+2,+1"),
						"距離  ∞",
						203,173
						,4
					);
				}
			}
			g.ClearClip();
			i++;
		}
		if ( walk==0 ){
			g.SetColor(  30, 30, 30 );
			g.DrawString(
				"乗り物なし",
				160,104
				,2
			);
		}

		g.SetColor(  60, 100, 200 );
		g.DrawString(
		LF(",-6"),
		"移動距離　歩き",
		26,
		198
		);
		g.DrawString(
			"最大",
			152,
			198
		);
		g.SetColor(  30, 30, 30 );
		// Walking distance is SubHumanWalk with mode 0; the unit image is chosen by Jp().
		GameForm.DrawYen(g,
		127,200,
		GameForm.SubHumanWalk(GameForm.HumanIndex,0), 0, 1,0);

		if ( Jp() ){
			g.DrawImage( GameForm.imgMain,
				128,201,	94,10,	16,9
			);
		} else {
			g.DrawImage( GameForm.imgMain,
				128,201,	44,72,	16,9
			);
		}

		// walk is reused here as the largest SubHumanWalk over modes 0 to 3. Because it starts
		// from the vehicle count, 999 is printed as ∞ rather than as a number.
		i = 0;
		while ( i<4 ){
			if ( walk<GameForm.SubHumanWalk(GameForm.HumanIndex,i) ){
				walk = GameForm.SubHumanWalk(GameForm.HumanIndex,i);
			}
			i++;
		}
		if ( walk==999  ){
			g.DrawString( "∞",198,198,4
			);
		}else{
			GameForm.DrawYen(g,
			195,200,
			walk,0, 1,0);

			if ( Jp() ){
				g.DrawImage( GameForm.imgMain,
					196,201,	94,10,	16,9
				);
			} else {
				g.DrawImage( GameForm.imgMain,
					196,201,	44,72,	16,9
				);
			}
		}
	}
}

// 建物情報ウィンドウ
if ( GameForm.ModeForm==11 ){
	// SenmonList is rebuilt on every draw from the Senmon entries of BillSenmon that are greater
	// than zero. SenmonListMax ends as their count, which is the number shown in the footer of the
	// list pages.
	GameForm.SenmonListMax = 0;
	i = 0;
	while ( i<GameForm.SenmonMax ){
		if ( GameForm.BillSenmon[GameForm.BillIndex][i]>0 ){
			GameForm.SenmonList[GameForm.SenmonListMax++] = i;
		}
		i++;
	}
	// Only KentikuMode 2 buildings show their level in the title.
	if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==2 ){
		GameForm.DrawWindow( g, 220,170,
		11,
		LT("建物情報")+" "+LT(
		GameForm.KentikuName[GameForm.BillKentiku[GameForm.BillIndex]])+" "+LT("Lv.<0>"
		,GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]])
		);
	} else {
		GameForm.DrawWindow( g, 220,170,
		11,
		LT("建物情報")+" "+LT(
		GameForm.KentikuName[GameForm.BillKentiku[GameForm.BillIndex]])
		);
	}

	GameForm.DrawBox( g, 17,85,219,195);

	// FormScrollMax is the page count for the scroll bar. Most special modes have one page. Mode 4
	// has 2 plus one page per six entries after the first; other buildings have 3 plus the same.
	// For example, 7 entries give 3+6/6 = 4 pages. With no entries, (-1)/6 truncates to 0.
	if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==3 ){
		GameForm.FormScrollMax = 1; // 周囲に影響
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==4 ){ // 周囲に影響
		GameForm.FormScrollMax = (2+(GameForm.SenmonListMax-1)/6);
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==5 ){
		GameForm.FormScrollMax = 1; // 周囲に影響
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==6 ){
		GameForm.FormScrollMax = 1; // 耕地
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==7 ){
		GameForm.FormScrollMax = 1; // 商産
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==8 ){
		GameForm.FormScrollMax = 1;
	} else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==10 ){
		GameForm.FormScrollMax = 1; // 集会
	} else if ( GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]]==47 ){
		GameForm.FormScrollMax = 1; //役所
	} else {
		GameForm.FormScrollMax = (3+(GameForm.SenmonListMax-1)/6);
	}
	// The same resync of select_ and scrollValue_ as in the resident window, done after
	// FormScrollMax is set.
	if ( GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_ ){
		scrollValue_ = GameForm.FormY;
		select_ = GameForm.StatusY+scrollValue_;
	}
	surface.GameView.AddTouch( g, 12,
	220,86,
	3,107, 262144,	TouchOption.Create(new int[] {
		GameForm.FormScrollMax,1,131072
	}).Flag( 4 ) );

	// The name appears on pages 0 and 1, but for mode 4 only on page 0, because its page 1 is
	// already the Senmon list.
	if ( GameForm.FormY<=1 ){
		if ( GameForm.FormY==0 || (GameForm.FormY==1
		&& GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]!=4
		) ){
			g.SetColor(  90, 50, 30 );
			g.DrawString(
			GameForm.BillName[GameForm.BillIndex],
			28,70
			);
		}
		if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==2 ){
			g.SetColor(  60, 100, 200 );
			g.DrawString(
			"商品価格",
			114,70
			);
			g.SetColor(  30, 30, 30 );
			// When CallHanbai is above the base KentikuHanbai, the values are drawn right to left:
			// the current price, a marker image, then the base price. Each is placed from the
			// width that DrawYen returned for the current price.
			if ( GameForm.KentikuHanbai[GameForm.BillKentiku[GameForm.BillIndex]][0]< GameForm.CallHanbai(0,GameForm.BillIndex) ){
				work = GameForm.DrawYen( g,
				216,72,
				GameForm.CallHanbai(0,GameForm.BillIndex), 1, 1,3 );
				g.DrawImage( GameForm.imgNum,
					196-work,	72,
					100,0,	8,10
				);
				GameForm.DrawYen( g,
				196-work-2,72,
				GameForm.KentikuHanbai[GameForm.BillKentiku[GameForm.BillIndex]][0], 0, 1 );
			} else {
				GameForm.DrawYen( g,
				200,72,
				GameForm.CallHanbai(0,GameForm.BillIndex), 1, -1 );
			}
			// The use-craft button for mode 2 buildings is drawn and touchable only on page 0.
			if ( GameForm.FormY==0 ){
				g.SetColor(  255, 177, 159 );
				g.FillRect( 63,     197,	114,14);
				g.DrawImage( GameForm.imgMain,
					177-GameForm.KeyAnimeT/5%3,199,
					66,0, 16,10 );
				surface.GameView.AddTouch( g, 3,
					63,197,
					114,14,
					131072
				);
				g.SetColor(  30, 30, 30 );
				g.DrawString(
					"工芸品を使用する",
					120,198
					,2
				);
			}

		}
	}
	if ( GameForm.FormY==0 ){
		// sampleX positions the building preview. Every special mode below moves it from 44 to 84,
		// so only the default case leaves room for the parameter panel at x 128.
		int sampleX = 44;
		if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]!=2
		&& GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]>0 ){
			g.SetColor(  60, 100, 200 );
			g.DrawString(
			"月額維持費",
			114,70
			);
			g.SetColor(  30, 30, 30 );
			g.DrawString(
				MyFormBase.YEN("両",GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]),
				216,70,
				4
			);
		}
		// Modes 8, 3, 4, 5 and 10 and the KentikuPoint 47 case share one layout: a description at
		// y 174, then base kokudaka and bonus at y 198. Modes 6 and 7 show a second text line
		// instead.
		if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==8 ){
			sampleX = 84;

			g.SetColor(  60, 100, 200 );
			g.DrawString(
			"宿泊客",
			120,94
			);
			// work ends as the highest index of an enabled resident whose HumanHome is this
			// building, or -1 if there is none.
			work = -1;
			i = 0;
			while ( i<GameForm.HumanMax ){
				if ( GameForm.HumanEnabled[i]>0 && GameForm.HumanHome[i]==GameForm.BillIndex ){
					work = i;
				}
				i++;
			}
			if ( work==-1 ){
				g.SetColor(  30, 30, 30 );
				g.DrawString(
				"旅行客から予約が入ることがある",
				120,174,2
				);
			} else {
				g.SetColor(  30, 30, 30 );
				g.DrawString(
				LT(
				"<0> ご一行が宿泊中"
				,LT(GameForm.RyokoName[GameForm.GyoretuRyoko[GameForm.HumanGyoretu[work]]]) )
				,120,174,2
				);
			}
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-6,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			// The bonus is CallBillKokudaka minus the base KentikuKokudaka. Non-Japanese layouts
			// move it 4 pixels right, or 10 pixels for mode 4.
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==3 ){
			sampleX = 84;

			g.DrawString(
			"周囲のお店の石高があがりやすい",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-6,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==4 ){ // 周囲に影響
			sampleX = 84;

			g.DrawString(
			"全職業が収入を得られます",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-8,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,-2,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:10),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==5 ){ // 周囲に影響
			sampleX = 84;

			g.SetColor(  30, 30, 30 );
			g.DrawString(
			"周囲の石高もアップします",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-6,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==6 ){ // 耕地
			sampleX = 84;

			g.DrawString(
			"農民が耕して収入を得ます",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			"石高が高いほど収入が増えます",
			120,198,2
			);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==7 ){ // 商産
			sampleX = 84;

			g.DrawString(
			"職人と商人が収入を得ます",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			"周囲の建物から工芸品も発見",
			120,198,2
			);
		}else if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==10 ){ // 集会
			sampleX = 84;

			g.DrawString(
			"住民たちが集まり能力を高めます",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-6,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		}else if ( GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]]==47 ){ // 役所
			sampleX = 84;

			g.SetColor(  60, 100, 200 );
			g.DrawString(
			"新たな住民がやってきます",
			120,174,2
			);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
			LF("11,-6,+1"),
			"基本石高",
			28,
			198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
		} else {
			// Default buildings get the parameter panel in place of a description, using the same
			// icon layout as the resident window.
			g.SetColor(  224, 255, 224 );
			g.FillRect(
				128,94,
				80,71
			);
			i = 0;
			while ( i<4 ){
				g.SetColor(  60, 100, 200 );
				g.DrawString(
					GameForm.ParaName[i],
					148,107+18*i-12
				);
				g.DrawImage( GameForm.imgDataIcon,
					128, 108+i*18-10-4,
					16*i,0, 16,16
				);
				// Each parameter's CallSeikakuPower is drawn as that many marks, 10 pixels apart.
				// Positive values use one glyph for the first three marks and another from the
				// fourth on, restarting at x 175 so the later marks sit over the first ones.
				// Negative values draw -power marks of a third glyph.
				int power = GameForm.CallSeikakuPower( GameForm.SubKentikuPara(0,GameForm.BillIndex,i) );
				if ( power>=0 ){
					work = 0;
					while ( work<power ){
						if ( work>=3 ){
							g.DrawImage( GameForm.imgNum,
								175+10*(work-3),107+i*18-9,
							92,31,	8,9
							);
						} else {
							g.DrawImage( GameForm.imgNum,
								175+10*work,107+i*18-9,
							92,11	,8,9
							);
						}
						work++;
					}
				} else if ( power<0 ){
					work = 0;
					while ( work< (-power) ){
						g.DrawImage( GameForm.imgNum,
							175+10*work,107+i*18-9,
							100,21,	8,9
						);
						work++;
					}
				}
				i++;
			}
			// Level 5 or above shows the max-level message. Otherwise
			// KentikuLvUpRaikyaku[kind][level-1] is the visitor total needed for the next level,
			// and a zero there hides the progress display.
			if ( GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]>=5 ){ // 建物Lv
				g.SetColor(  30, 30, 255 );
				g.DrawString(
					"建物の最高Lvに達しています",
					120,172,
					2
				);
			}else if ( GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]-1]>0 ){
				g.SetColor(  30, 30, 30 );
				g.DrawString(
					"次のLvまで",
					32,172
				);
				// work is the number of visitors still needed: the threshold for the current level
				// minus KentikuRaikyaku.
				work = GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]-1]-GameForm.KentikuRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]];
				g.DrawString(
					"あと",
					148,172
				);
				int langOffset = 0;
				// Chinese layouts move the count 10 pixels right and the bar to x 86, because the
				// text there has a different width.
				if ( Language.GetLanguageCode()=="zh" || Language.GetLanguageCode()=="zh-CN" ){ // 中文国際化対応
					langOffset = 10;
				}
				g.DrawString(
					LF(",-12"),
					LT("<0>人", work),
					208+langOffset,172
					,4
				);

				if ( Language.GetLanguageCode()=="zh" || Language.GetLanguageCode()=="zh-CN" ){ // 中文国際化対応
					g.DrawImage( GameForm.imgMain,
						86,176,
						0,42,
						47,6
					);
				} else {
					g.DrawImage( GameForm.imgMain,
						96+(Jp()?0:20),176,
						0,42,
						47,6
					);
				}
				// step is the visitor span of the current level: the first threshold at level 1,
				// otherwise this threshold minus the previous one. The fill is
				// (step-work)*47/step; e.g. thresholds 10 and 30 at level 2 with 25 visitors give
				// work 5, step 20 and a fill of 35 of 47 pixels.
				step = 1;
				if ( GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]==1 ){
					step = GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]-1];
				} else {
					step = GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]-1]-GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]-2];
				}
				if ( Language.GetLanguageCode()=="zh" || Language.GetLanguageCode()=="zh-CN" ){ // 中文国際化対応
					g.DrawImage( GameForm.imgMain,
						86,176,
						0,48,			(step-work)*47/step,6
					);
					g.DrawImage( GameForm.imgMain,
						133,176,
						0,42,			1,6
					);
				} else {
					g.DrawImage( GameForm.imgMain,
						96+(Jp()?0:20),176,
						0,48,			(step-work)*47/step,6
					);
					// A one-pixel end cap is drawn at the right end of the 47-pixel bar.
					g.DrawImage( GameForm.imgMain,
						143+(Jp()?0:20),176,
						0,42,			1,6
					);
				}
			}
		}

		// The preview box is drawn relative to sampleX, so it follows the shift chosen above.
		g.SetColor(  255, 255, 220 );
		g.FillRect(
			sampleX-14,94,93,53);
		g.SetColor(  255, 255, 220 );
		g.FillRect(
			sampleX-14,148,93,17);
		g.SetClip(
			sampleX-14,94,
			93,53
		);
		// Preview offset: KentikuKatati 1 and 2 shift the sample 15 pixels right or left;
		// KentikuKatati 3 shifts it down 15 pixels, or 88 pixels for mode 4.
		int offsetX = 0;
		int offsetY = 0;
		if ( GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]]==1 ){
			offsetX = 15;
		} else if ( GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]]==2 ){
			offsetX = -15;
		} else if ( GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]]==3 ){
			if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==4 ){
				offsetY=88;
			} else {
				offsetY=15;
			}
		}
		GameForm.DrawBillSample( g, sampleX+offsetX, 115+offsetY, GameForm.BillKentiku[GameForm.BillIndex] );
		g.ClearClip();
		g.SetColor(  60, 100, 200 );
		g.DrawString(
		"石高",
		sampleX-8,
		150
		);
		// The kokudaka under the preview is the computed CallBillKokudaka total, not the base
		// value.
		work = GameForm.CallBillKokudaka(GameForm.BillIndex);
		GameForm.DrawYen(g,
		sampleX-12+78,152,
		work, 0, 1, 3);
	} else if ( GameForm.FormY==1 && GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]!=4 ){
		// Page 1 of mode 2 buildings shows the category, the yearly profit and visitors, the
		// monthly upkeep, and a research panel on the right.
		if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==2 ){
			g.SetColor(  224, 255, 224 );
			g.FillRect(
				128,112,
				80,71);
			g.SetColor(  60, 100, 200 );

			g.DrawString(
				LF("11,,+1"),
				"基本石高",
				28,
				198
			);
			g.DrawString(
				LF("11,,+1"),
				"石高ｱｯﾌﾟ",
				120,198
			);
			GameForm.DrawYen(g,
			112,200,
			GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 0, 1,0);
			GameForm.DrawYen(g,
			208+(Jp()?0:4),200,
			GameForm.CallBillKokudaka(GameForm.BillIndex)-GameForm.KentikuKokudaka[GameForm.BillKentiku[GameForm.BillIndex]], 2, 1,1);
			g.SetColor(  60, 100, 200 );
			g.DrawString(
			"得られるﾎﾟｲﾝﾄ",
			129,95
			);

			g.DrawString(
			"分類",
			28,95
			);
			// The category icon is taken at source x 131+15*KentikuAisyo, one 15-pixel cell per
			// category.
			g.DrawImage( GameForm.imgMain,
				60,93,
				131+15*GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.BillIndex]],70,
				15,15
			);

			g.DrawString(
			"年間利益",
			28,113
			);
			g.DrawString(
			"年間利用",
			28,131
			);
			g.DrawString(
			"毎月の維持費",
			28,149
			);

			g.SetColor(  30, 30, 30 );
			g.DrawString(
				LF("11,,+1"),
				GameForm.AisyoName[GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.BillIndex]]],
				116,95,
				4
			);
			g.DrawString(
				MyFormBase.YEN("両",(long)GameForm.BillRieki[GameForm.BillIndex]),
				116,113,
				4
			);
			g.DrawString(
				MyFormBase.LT("<0>人", GameForm.BillRaikyaku[GameForm.BillIndex]),
				116,131,
				4
			);
			g.DrawString(
				MyFormBase.YEN("両",(long)GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]),
				116,167,
				4
			);

			// Research icons for each of the four point types, capped at 5 and drawn 16 pixels
			// apart. Rows are offset by one so the first row stays free for the heading at y 95.
			i = 0;
			while (i<4){
				int kenkyu = GameForm.SubKentikuKenkyu(0,GameForm.BillIndex,i);
				if ( kenkyu>=5 ){ kenkyu = 5; }
				work = 0;
				while ( work<kenkyu ){
					g.DrawImage( GameForm.imgDataIcon,
						128+16*work, 108+(1+i)*18-10-4,
						16*i,17, 16,15
					);
					work++;
				}
				i++;
			}
		}
	} else {
		// The Senmon list shows six entries per page starting at firstPage: page 2 for ordinary
		// buildings and page 1 for mode 4. For example, FormY 3 on an ordinary building lists
		// entries 6 to 11; positions past SenmonListMax stay blank.
		int firstPage = 2;
		if ( GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]]==4 ){
			firstPage = 1;
		}
		g.SetColor(  60, 100, 200 );
		g.DrawString(
		"名称",
		28,70
		);
		// Chinese and Korean layouts pull the kokudaka heading 10 pixels left.
		int nameOffset = 0;
		if ( Language.GetLanguageCode()=="zh" || Language.GetLanguageCode()=="zh-CN" || Language.GetLanguageCode()=="ko" ){ // 中文国際化対応
			nameOffset = -10;
		}
		g.DrawString(
		LF("11,+20,+1"),
		"石高",
		144+nameOffset,70,4
		);
		g.DrawString(
		"商品価格",
		210,70,
		4);
		g.SetColor(  30, 30, 30 );
		i = 0;
		while ( i<6 ){
			if ( (GameForm.FormY-firstPage)*6+i<GameForm.SenmonListMax ){
				int senmon = GameForm.SenmonList[(GameForm.FormY-firstPage)*6+i];
				g.DrawString(
				LF("11,,+1"),
				GameForm.SenmonName[senmon]+"",
				28,106+16*i-12
				);
				// The two bonus columns come from SenmonUpPara[senmon][0] and [1], and each is
				// drawn only when its value is positive.
				if ( GameForm.SenmonUpPara[senmon][0]>0 ){
					g.DrawString(
					LF("11,+10,+1"),
						LT(
						"<0>%ｱｯﾌﾟ"
						,GameForm.SenmonUpPara[senmon][0])
					,156,106+16*i-12,
					4);
				}
				if ( GameForm.SenmonUpPara[senmon][1]>0 ){
					g.DrawString(
					LF("11,,+1"),
						LT(
						"<0>%ｱｯﾌﾟ"
						,GameForm.SenmonUpPara[senmon][1])
					,210,106+16*i-12,
					4
					);
				}
			}
			i++;
		}

		// The footer states how many entries were collected. With none, a single message at y 94
		// replaces the list.
		if ( GameForm.SenmonListMax>0 ){
			g.DrawString(
				LT(
				"上の <0>個の横丁に指定されてます",GameForm.SenmonListMax),
				120,198,
				2
			);
		}
		if ( GameForm.SenmonListMax==0 ){
			g.SetColor(  70, 50, 90 );
			g.DrawString("横丁の認定はありません",
				120,94
				,2
			);
		}
	}
}
	}
} // form
}
