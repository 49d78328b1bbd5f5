/*
 * Holds one error message in four languages, filled from a tcgData.ErrorConfig record by Parse.
 * Reading strError returns the text that matches Globals.Instance.Language.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrorInfo
{
    /// <summary>
    /// Stays -1 until Parse runs.
    /// </summary>
    public int nID = -1;
    private string strZH = "";
    private string strEN = "";
    private string strFR = "";
    private string strDE = "";

    /// <summary>
    /// 本地错误提示
    /// </summary>
    private static Dictionary<string, int> localErrors;

    public string strError
    {
        get
        {
            if (string.IsNullOrEmpty(Globals.Instance.Language))
            {
                return strEN;
            }

            // Unrecognised codes fall back to English, as a null or empty language does; for
            // example, "JA" returns strEN.
            switch (Globals.Instance.Language)
            {
                case "EN": return strEN;
                case "ZH_CN": return strZH;
                case "FR": return strFR;
                case "DE": return strDE;
                default: return strEN;
            }
        }
        
    }
    public void Parse(tcgData.ErrorConfig sData)
    {
        nID = sData.ID;
        strZH = sData.ZH_CN;
        strEN = sData.EN;
        strFR = sData.FR;
        strDE = sData.DE;
    }
}
