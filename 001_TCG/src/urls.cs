/*
 * Holds the service endpoints as static strings. Some are filled in elsewhere, and some are built
 * from environment variables with built-in fallbacks. The getter methods append a query string of
 * 30 random characters to a configured base, so each returned URL differs, and they return an
 * empty string while the base is unset.
 */
using System;

public static class urls
{
	public static string NoticeURL;
	public static string VersionURL;
	public static string RecordListURL;
	public static string RecordInfoURL;

	public static string ServerListURL = null;

	public static string pack1(string suffix){

		// When the environment variable is set, it replaces the default base; suffix is appended
		// in either case.
		return (System.Environment.GetEnvironmentVariable("TCG_PACK1") ?? "http://203.0.113.10:8055") + suffix;
	}

	public static string pack2(string suffix){
		return (System.Environment.GetEnvironmentVariable("TCG_PACK2") ?? "http://203.0.113.10:8045") + suffix;
	}

	public static string getUrls()
	{
		string sl = "https://content-cdn.example";

		sl = System.Environment.GetEnvironmentVariable("TCG_URLS") ?? "https://files-cdn.example/pfd/urls";
		return sl;
	}

    public static string getRecordListURL()
    {
        if (!string.IsNullOrEmpty(RecordListURL))
        {
            return RecordListURL + "Pvp/" + "?" + RandomStr(30);
        }

        return string.Empty;
    }


    public static string getFvfRecordListURL()
    {
        if (!string.IsNullOrEmpty(RecordListURL))
        {
            return RecordListURL + "Fvf/" + "?" + RandomStr(30);
        }

        return string.Empty;
    }


    /// <summary>
    /// isFvf picks the Fvf folder over Pvp; for example, strName "a" gives RecordInfoURL + "Fvf/a?"
    /// followed by 30 random characters.
    /// </summary>
    public static string getRecordInfoURL(string strName, bool isFvf)
    {
        if (!string.IsNullOrEmpty(RecordInfoURL))
        {
            if (isFvf)
                return RecordInfoURL + "Fvf/" + strName + "?" + RandomStr(30);
            return RecordInfoURL + "Pvp/" + strName + "?" + RandomStr(30);
        }

        return string.Empty;
    }

	/// <summary>
	/// 取得服务器列表url
	/// </summary>
	/// <returns></returns>
	public static string getServerListURL() 
	{
		if (!string.IsNullOrEmpty (ServerListURL)) 
		{ 
			return ServerListURL + "?" + RandomStr (30); 
		} 
		return string.Empty;
	}

	/// <summary>
	/// Builds the same string as getServerListURL.
	/// </summary>
	public static string getTestServerListURL() 
	{ 
		if (!string.IsNullOrEmpty (ServerListURL)) 
		{ 
			return ServerListURL + "?" + RandomStr (30); 
		} 
		return string.Empty; 
	}


	public static string getNoticeURL() 
	{ 
		if (!string.IsNullOrEmpty (NoticeURL)) 
		{ 
			return NoticeURL + "?" + RandomStr (30); 
		} 
		return string.Empty; 
	}


	public static string RandomStr(int codeCount)
    {
        string result = string.Empty;
        Random random = new Random();

        int num = random.Next(1, 100);
        long seedValue = DateTime.Now.Ticks + num;
        // The new seed combines the low 32 bits of the tick count with the tick value shifted
        // right by num; C# masks a long shift count to its low 6 bits, so num 70 shifts by 6.
        random = new Random((int)(seedValue & uint.MaxValue) | (int)(seedValue >> num));

        for (int i = 0; i < codeCount; i++)
        {
            char chNum;
            int num1 = random.Next();

            // The parity of num1 chooses the branch, so digits appear only as 0, 2, 4, 6 or 8 and
            // letters only at odd offsets from 'a' (b, d, ..., z).
            if (num1 % 2 == 0)
                chNum = (char)('0' + (char)(num1 % 10));
            else
                chNum = (char)('a' + (char)(num1 % 26));
            result += chNum.ToString();
        }
        return result;
    }
}
