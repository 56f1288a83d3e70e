/*
 * Base class for the game's forms: holds shared services, formatting helpers and window drawing.
 * Init caches the application, app data, canvas, form manager, view and pad singletons into
 * fields, so the drawing, dialog and touch-value helpers rely on Init having run first. Update and
 * Draw advance frame counters, and the window arrow animation reads the draw counter. Touch values
 * travel as one int: the high 16 bits select a setting and the low 16 bits carry the value.
 * GetTouchValue reads that setting from the save arrays, and SetTouchValue writes it and applies
 * side effects such as volume, filtering or orientation.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using bririlin.unity.form;
using bririlin.unity.surface;
using java.util;
using bririlin.common.cfg;


namespace form {
// ==========================================================================
// MyFormBase
// ==========================================================================
public class MyFormBase : FormBase
{
	internal IApplication app_;
	internal main.AppData apdat_;
	internal Canvas canvas_;
	internal FormManager formMan_;
	internal surface.GameView view_;
	internal surface.GamePad pad_;
	/// <summary>
	/// Frame counters advanced by Update and Draw; DrawWindow uses draw_ to animate its arrows.
	/// </summary>
	internal int update_;
	internal int draw_;
	/// <summary>
	/// Last dialog made by the Push overloads that take commands; the text-only Push leaves it
	/// unchanged.
	/// </summary>
	internal SubForm dialog_;
	/// <summary>
	/// Value handed to Pop(int); Init resets it to -1.
	/// </summary>
	internal int result_;
	internal int loopCounter_;
	/// <summary>
	/// Result array reused by every DrawWindow call, created on first use.
	/// </summary>
	internal int[] drawWindow_tmp;

internal MyFormBase(int id)
:base (id)
{}

/// <summary>
/// Height of the window title strip, subtracted from the content area in DrawWindow.
/// </summary>
internal static readonly int TITLE_HEIGHT = 16;
/// <summary>
/// Bit flags passed to DrawWindow.
/// </summary>
internal static readonly int WNDFLAG_LEFT_ARW = 1;
internal static readonly int WNDFLAG_RIGHT_ARW = 2;
internal static readonly int WNDFLAG_BOX = 4;
/// <summary>
/// Indices into the array returned by DrawWindow; WNDRET_BOX_END is its length.
/// </summary>
internal static readonly int WNDRET_TOP = 0;
internal static readonly int WNDRET_RIGHT = 1;
internal static readonly int WNDRET_BOTTOM = 2;
internal static readonly int WNDRET_LEFT = 3;
internal static readonly int WNDRET_WIDTH = 4;
internal static readonly int WNDRET_HEIGHT = 5;
internal static readonly int WNDRET_BOX_TOP = 6;
internal static readonly int WNDRET_BOX_RIGHT = 7;
internal static readonly int WNDRET_BOX_BOTTOM = 8;
internal static readonly int WNDRET_BOX_LEFT = 9;
internal static readonly int WNDRET_BOX_WIDTH = 10;
internal static readonly int WNDRET_BOX_HEIGHT = 11;
internal static readonly int WNDRET_BOX_END = 12;



public override bool Init()
{
	app_ = IApplication.GetCurrentApp();
	apdat_ = main.AppData.GetInstance();
	canvas_ = Canvas.GetInstance();
	formMan_ = FormManager.GetInstance();
	view_ = surface.SurfaceManager.view_;
	pad_ = surface.SurfaceManager.gpad_;
	// Starts at -1 so a caller can tell that Pop(int) has not stored a value yet.
	result_ = -1;
	canvas_.DecideKeyState();
	surface.TouchEffectManager.GetInstance().RemoveSurface(view_);
	return false;
}

public override bool Update()
{
	// Wraps to 0 instead of overflowing: at int.MaxValue - 1, adding 1 gives int.MaxValue, and
	// int.MaxValue % int.MaxValue is 0.
	update_ = (update_ + 1) % int.MaxValue;
	return false;
}

public override void  Draw(Graphics g)
{
	draw_ = (draw_ + 1) % int.MaxValue;
}

public override bool Resume()
{
	return true;
}

public override bool Finish()
{
	return false;
}

/// <summary>
/// Takes the absolute value, groups digits in threes from the right when cs is true, then puts the
/// sign back. Example: -1234567 gives "1234567", a comma goes in before each fourth, seventh and
/// later digit counted from the right, and the result is "-1,234,567".
/// </summary>
public static string Unit(long value, bool cs)
{
	bool minus = value < 0;
	string str = "" + JMath.Abs(value);

	if (cs)
	{
		string tempStr = str;
		str = "";
		for (int i = tempStr.Length - 1, count = 0; i >= 0; i--, count++)
		{
			// count is the number of digits already placed to the right, so a comma goes in just
			// before every third one.
			if (count > 0 && (count % 3) == 0)
			{
				str = ',' + str;
			}
			str = tempStr.CharAt(i) + str;
		}
	}

	if (minus)
	{
		str = "-" + str;
	}

	return str;
}

internal static string Comma(long value)
{
	return Unit(value, true);
}

internal static string Format(string str, int len)
{
	return StringUtil.FormatString(str, len);
}

internal static string Format(string str, int len, char padding)
{
	return StringUtil.FormatString(str, len, padding);
}

internal static string Format(int v, int len)
{
	return StringUtil.FormatString("" + v, len);
}

internal static string Format(int v, int len, char padding)
{
	return StringUtil.FormatString("" + v, len, padding);
}

internal static string Format(long v, int len)
{
	return StringUtil.FormatString("" + v, len);
}

internal static string Format(long v, int len, char padding)
{
	return StringUtil.FormatString("" + v, len, padding);
}

public static string Replace(string text, string arg)
{
	return StringUtil.Replace(text, arg);
}

public static string Replace(string text, string oldStr, string newStr)
{
	return StringUtil.Replace(text, oldStr, newStr);
}

internal void DrawStringShadow(Graphics g, string str, int x, int y)
{
	DrawStringShadow(g, str, x, y, 17);
}

/// <summary>
/// Draws the string in black offset by one pixel right and down, then again in the caller's color
/// on top. The original color is saved first so it can be restored.
/// </summary>
internal void DrawStringShadow(Graphics g, string str, int x, int y, int anchor)
{
	int color = g.GetColor();

	g.SetColor(0, 0, 0);
	g.DrawString(str, x+1, y+1, anchor);
	g.SetColor(color);
	g.DrawString(str, x, y, anchor);
}

internal bool Active()
{
	return apdat_.IsTopForm(this);
}

internal bool Push(string text)
{
	return Push(SubForm.MakeDialog(text));
}

internal bool Push(string text, string cmds)
{
	dialog_ = SubForm.MakeDialog(text, cmds);
	return Push(dialog_);
}

internal bool Push(string text, string cmds, int defaultSelect)
{
	dialog_ = SubForm.MakeDialog(text, cmds, defaultSelect);
	return Push(dialog_);
}

/// <summary>
/// Stores result before popping, so the result can be read once this form is gone.
/// </summary>
internal bool Pop(int result)
{
	result_ = result;
	return Pop();
}

/// <summary>
/// True if any bit of bit is set in flag. Example: Check(5, 4) is true and Check(5, 2) is false.
/// </summary>
internal bool Check(int flag, int bit)
{
	return (((flag) & (bit)) != 0);
}

internal static bool Jp()
{
	return Language.Japanese();
}

internal static bool En()
{
	return Language.English();
}

public virtual void SetSoftLabel(int left, int right)
{
	// left and right are indices into main.AppData.softLabels_; the two remaining labels are
	// passed as null.
	SetSoftLabel(main.AppData.softLabels_[left], main.AppData.softLabels_[right], null, null);
}

public static string YEN(long value)
{
	return YEN(value, true);
}

public static string YENP(long value)
{
	return value.ToString();
}

public static string YEN(long value, bool comma)
{
	return YEN("両", value, comma);
}

public static string YEN(string text, long value)
{
	return YEN(text, value, true);
}

public static string YEN(long value, string text)
{
	return YEN(text, value, true);
}

/// <summary>
/// Appends a unit to the number, comma-grouped unless comma is false. The text "両" and "\\" take
/// the branches below; any other text is appended as given.
/// </summary>
public static string YEN(string text, long value, bool comma)
{
	bool man = main.AppData.GetInstance().sysSave_.ints[13] == 1;
	if (text.Equals("両"))
	{
		if (!Jp())
		{
			return (comma ? Comma(value) : ("" + value)) + "金";
		}
		if (!Jp())
		{
			return (comma ? Comma(value) : ("" + value)) + "両";
		}
	}
	else if (text.Equals("\\"))
	{
		if (man)
		{
			return (comma ? Comma(value) : ("" + value)) + "金";
		}
		if (!Jp())
		{
			return (comma ? Comma(value) : ("" + value)) + "金";
		}
		return (comma ? Comma(value) : ("" + value)) + "金";
	}

	if (man)
	{
		return (comma ? Comma(value) : ("" + value)) + text;
	}
	else
	{
		return (comma ? Comma(value) : ("" + value)) + text;
	}
}

public static string UNI(string text, long value)
{
	return UNI(text, value, true);
}

public static string UNI(string text, long value, bool comma)
{
	return ("" + (comma ? Comma(value) : "" + value)) + text;
}

/// <summary>
/// Masks off the low 16 bits so a packed value from Tv still matches its case. Example: 0x00080003
/// becomes 0x00080000.
/// </summary>
public override int GetTouchValue(int type, int index)
{
	type = (int)((type) & 0xffff0000);

	switch (type)
	{
	case 0x00010000:
		return 0;
	case 0x00060000:
		return apdat_.save_.ints[3];
	case 0x00070000:
		return apdat_.save_.ints[1];
	case 0x00080000:
		return apdat_.sysSave_.ints[main.AppData.SYSSAVEI_BGM_LEVEL];
	case 0x00090000:
		return apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SE_LEVEL];
	case 0x000A0000:
		return apdat_.sysSave_.ints[13];
	case 0x000B0000:
		return apdat_.sysSave_.ints[12];
	case 0x00100000:
		return 0;
	default:
		// Unknown types throw only when Config.PRINT is set; otherwise they read as 0.
		if (Config.PRINT)
			throw new ArgumentException("getTouchValue() : not found value type (" + type + ")");
		return 0;
	}
}

/// <summary>
/// Masks type the same way as GetTouchValue; value is used as passed.
/// </summary>
public override void SetTouchValue(int type, int value)
{
	SoundPlayer sp = SoundPlayer.GetInstance();
	type = (int)((type) & 0xffff0000);

	switch (type)
	{
	case 0x00010000:
		// value is a key index, turned into a one-bit mask. Example: value 3 sends 8.
		canvas_.KeyClick(1 << value);
		break;
	case 0x00060000:
		apdat_.save_.ints[3] = value;
		// Changing this setting also rebuilds the game's offscreen image and redraws every form so
		// the new filtering shows at once.
		canvas_.SetLinearFilterEnable(value == 1);
		GameForm.ModeFormZenkai = -1;
		apdat_.frmGame_.ResetOffscreenImage();
		formMan_.DrawAllForms();
		break;
	case 0x00070000:
		apdat_.save_.ints[1] = value;
		break;
	case 0x00080000:
		// Returns early when the level is unchanged, so the player is not updated again. A level
		// of 0 also mutes the channel.
		if (apdat_.sysSave_.ints[main.AppData.SYSSAVEI_BGM_LEVEL] == value)
			break;
		apdat_.sysSave_.ints[main.AppData.SYSSAVEI_BGM_LEVEL] = value;
		sp.SetVolume(0, apdat_.sysSave_.ints[main.AppData.SYSSAVEI_BGM_LEVEL] * 51);
		sp.SetMute(0, apdat_.sysSave_.ints[main.AppData.SYSSAVEI_BGM_LEVEL] == 0);
		sp.ReflectVolumeAndMute();
		break;
	case 0x00090000:
		if (apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SE_LEVEL] == value)
			break;
		apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SE_LEVEL] = value;
		sp.SetVolume(1, apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SE_LEVEL] * 51);
		sp.SetMute(1, apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SE_LEVEL] == 0);
		sp.ReflectVolumeAndMute();
		// After a change, plays one sound as a preview of the new effect level.
		sp.Play(apdat_.resSound_.sound[3]);
		break;
	case 0x000A0000:
		apdat_.sysSave_.ints[13] = value;
		formMan_.DrawAllForms();
		break;
	case 0x000B0000:
		apdat_.sysSave_.ints[12] = value;
		// -1 is passed to SetOrientation unchanged; any other value reapplies the current
		// orientation. Forms are redrawn and screen rotation is checked afterwards.
		if (value == -1)
		{
			app_.SetOrientation(-1);
		}
		else
		{
			app_.SetOrientation(app_.GetOrientation());
		}
		GameForm.ModeFormZenkai = -1;
		formMan_.DrawAllForms();
		if (canvas_.GetSurfaceManager() != null)
		{
			canvas_.GetSurfaceManager().CheckScreenRotation(true);
		}
		break;
	default:
		if (Config.PRINT)
			throw new ArgumentException("setTouchValue() : not found value type (" + type + ")");
		break;
	}
}

public override bool OnTouchEvent(TouchEvent e)
{
	return true;
}

/// <summary>
/// Packs a value into the low 16 bits of a type. Example: Tv(0x00080000, 3) is 0x00080003; only the
/// low 16 bits of value survive.
/// </summary>
public int Tv(int type, int value)
{
	return type | ((value) & 0x0000ffff);
}

internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag)
{
	// pageMax -1 means no page suffix and no forced arrows.
	return DrawWindow(g, width, height, title, sideSpace, topSpace, bottomSpace, flag, 0, -1);
}


/// <summary>
/// Draws a window centred on (120, 120) and fills the shared array with its inner and box edges.
/// Example: width 200 and height 160 give top 56, left 20, right 220, bottom 200, width 201 and
/// height 145. With sideSpace 8 the box runs from 28 to 212. The same array comes back on each
/// call, so a caller that keeps it must copy it before the next call.
/// </summary>
internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag, int page, int pageMax)
{
	if (drawWindow_tmp == null)
	{
		drawWindow_tmp = new int[WNDRET_BOX_END];
	}

	// Any positive pageMax adds a "page/pageMax" suffix, with page shown 1-based. Both arrows are
	// forced on only when there is more than one page.
	if (pageMax >= 1)
	{
		title = title + " " + (page + 1) + "/" + pageMax;
	}

	if (pageMax > 1)
	{
		flag |= WNDFLAG_LEFT_ARW | WNDFLAG_RIGHT_ARW;
	}

	// Drawn two pixels wider than width; the returned edges still use width itself.
	apdat_.DrawWindow(g, width + 2, height, 0, title);

	// Arrows are drawn only while this form is on top. draw_ % 20 / 5 moves them by 0 to 3 pixels
	// over a 20-frame cycle.
	if (apdat_.IsTopForm(this))
	{
		if (BitUtil.Check(flag, WNDFLAG_LEFT_ARW))
		{
			apdat_.resCom_.seb[0].DrawFrame(g, 120 - width / 2 + 15 - draw_ % 20 / 5, 8 + (240 - height) / 2, apdat_.resCom_.img, 3, -1);
		}
		if (BitUtil.Check(flag, WNDFLAG_RIGHT_ARW))
		{
			apdat_.resCom_.seb[0].DrawFrame(g, 120 + width / 2 - 15 + draw_ % 20 / 5 - 5, 8 + (240 - height) / 2, apdat_.resCom_.img, 1, -1);
		}
	}
	drawWindow_tmp[WNDRET_TOP] = 120 - height / 2 + TITLE_HEIGHT;
	drawWindow_tmp[WNDRET_LEFT] = 120 - width / 2;
	drawWindow_tmp[WNDRET_RIGHT] = drawWindow_tmp[WNDRET_LEFT] + width;
	drawWindow_tmp[WNDRET_BOTTOM] = drawWindow_tmp[WNDRET_TOP] + height - TITLE_HEIGHT;
	drawWindow_tmp[WNDRET_WIDTH] = drawWindow_tmp[WNDRET_RIGHT] - drawWindow_tmp[WNDRET_LEFT] + 1;
	drawWindow_tmp[WNDRET_HEIGHT] = drawWindow_tmp[WNDRET_BOTTOM] - drawWindow_tmp[WNDRET_TOP] + 1;
	drawWindow_tmp[WNDRET_BOX_LEFT] = drawWindow_tmp[WNDRET_LEFT] + sideSpace;
	drawWindow_tmp[WNDRET_BOX_RIGHT] = drawWindow_tmp[WNDRET_RIGHT] - sideSpace;
	drawWindow_tmp[WNDRET_BOX_TOP] = drawWindow_tmp[WNDRET_TOP] + topSpace;
	drawWindow_tmp[WNDRET_BOX_BOTTOM] = drawWindow_tmp[WNDRET_BOTTOM] - bottomSpace;
	drawWindow_tmp[WNDRET_BOX_WIDTH] = drawWindow_tmp[WNDRET_BOX_RIGHT] - drawWindow_tmp[WNDRET_BOX_LEFT] + 1;
	drawWindow_tmp[WNDRET_BOX_HEIGHT] = drawWindow_tmp[WNDRET_BOX_BOTTOM] - drawWindow_tmp[WNDRET_BOX_TOP] + 1;

	if (BitUtil.Check(flag, WNDFLAG_BOX))
	{
		apdat_.DrawBox(g, drawWindow_tmp[WNDRET_BOX_LEFT], drawWindow_tmp[WNDRET_BOX_TOP], drawWindow_tmp[WNDRET_BOX_RIGHT], drawWindow_tmp[WNDRET_BOX_BOTTOM]);
	}

	return drawWindow_tmp;
}

public static string LT(string text)
{
	return Language.TranslateText(text, true);
}

public static string LT(string text, string arg)
{
	return Replace(Language.TranslateText(text, true), arg);
}

public static string LT(string text, long arg)
{
	return Replace(Language.TranslateText(text, true), JString.ValueOf(arg));
}

/// <summary>
/// Joins the arguments with tabs into one string and hands it to the single-argument replacement.
/// </summary>
public static string LT(string text, string[] args)
{
	return LT(text, string.Join("\t", args));
}

public TextFormat LF(string format)
{
	return TextFormat.Create(format);
}
} // MyFormBase
}
