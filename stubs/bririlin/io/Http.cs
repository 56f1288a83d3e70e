// Stand-in for the bririlin framework's Http (the maker's library, not served): HTTP over
// System.Net.Http.HttpClient. A failed connection or an error status throws, as the callers expect
// (BootForm shows its communication error); GetErrorText gives the text of the last error the server
// answered with, or null when the connection itself failed.
namespace bririlin.unity.io
{
	public class Http
	{
		private static readonly System.Net.Http.HttpClient client_ = new System.Net.Http.HttpClient() { Timeout = System.TimeSpan.FromSeconds(30) };
		private static string errorText_;

		// utn: 端末IDを送るか (この版では送らない)
		public static byte[] Connect(string url, byte[] post, bool utn)
		{
			errorText_ = null;
			System.Net.Http.HttpRequestMessage req = new System.Net.Http.HttpRequestMessage(post == null ? System.Net.Http.HttpMethod.Get : System.Net.Http.HttpMethod.Post, url);
			if (post != null)
			{
				req.Content = new System.Net.Http.ByteArrayContent(post);
			}
			using (System.Net.Http.HttpResponseMessage res = client_.Send(req))
			{
				if (!res.IsSuccessStatusCode)
				{
					errorText_ = "通信エラー(" + (int)res.StatusCode + ")";
					throw new System.IO.IOException(errorText_ + " " + url);
				}
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
				{
					res.Content.ReadAsStream().CopyTo(ms);
					return ms.ToArray();
				}
			}
		}

		// 応答をファイル単位で返す。この版の応答は1ファイル
		public static byte[][] Connect(string url, byte[] post, bool utn, bool multi)
		{
			return new byte[][] { Connect(url, post, utn) };
		}

		public static string GetErrorText()
		{
			return errorText_;
		}
	}
}
