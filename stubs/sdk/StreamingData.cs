// Stand-in for the publisher SDK's StreamingData (banned-word list the publisher delivers): a short built-in list, checked as substrings ignoring case.
public class StreamingData
{
	private static readonly StreamingData instance_ = new StreamingData();

	// 禁止語
	private readonly string[] banWords_ = { "fuck", "shit", "bitch", "傻逼", "操你", "他妈的", "死ね" };

	public static StreamingData GetInstance()
	{
		return instance_;
	}

	// 禁止語を含んでいれば true
	public bool CheckIfHaveBanWord(string text)
	{
		foreach (string w in banWords_)
		{
			if (text.IndexOf(w, System.StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
		return false;
	}
}
