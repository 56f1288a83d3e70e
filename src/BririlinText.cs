//==========================================================
/**
 * フォームの外から使う文字列の翻訳.
 */
//==========================================================
public static class BririlinText
{
	/// <summary>
	/// Delegates to form.MyFormBase.LT, so callers outside forms get the same translation.
	/// </summary>
	public static string LT(string text)
	{
		return form.MyFormBase.LT(text);
	}
}
