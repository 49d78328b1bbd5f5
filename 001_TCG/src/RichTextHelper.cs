using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 富文本转换：把邮件和公告的模板文字变成 NGUI 带颜色的文字。
/// The template is split into segments on '|'. In a segment, "$name$" is replaced by args[name]
/// (an unknown name gives an empty string), and a trailing "^colorType" picks the segment's color
/// from the color map (white when unknown). Example: "Hi $UserName$^red|!" with UserName "Bob"
/// gives the red code + "Hi Bob" + "[FFFFFF]!".
/// </summary>
public static class RichTextHelper
{
    private const string DEFAULT_COLOR = "[FFFFFF]";

    public static string Convert(string strSource, Dictionary<string, string> args, Dictionary<string, string> colorMap)
    {
        if (string.IsNullOrEmpty(strSource))
            return string.Empty;

        StringBuilder sb = new StringBuilder();
        foreach (string strSegment in strSource.Split('|'))
        {
            if (string.IsNullOrEmpty(strSegment))
                continue;

            string strText = strSegment;
            string strColor = DEFAULT_COLOR;
            int nColIndex = strText.IndexOf('^');
            if (nColIndex >= 0)
            {
                string strColType = strText.Substring(nColIndex + 1);
                strText = strText.Remove(nColIndex);
                if (colorMap != null && colorMap.ContainsKey(strColType))
                    strColor = colorMap[strColType];
            }

            sb.Append(strColor);
            sb.Append(ReplaceArgs(strText, args));
        }
        return sb.ToString();
    }

    /// <summary>
    /// An unpaired '$' is kept as it is.
    /// </summary>
    private static string ReplaceArgs(string strText, Dictionary<string, string> args)
    {
        StringBuilder sb = new StringBuilder();
        int nIndex = 0;
        while (nIndex < strText.Length)
        {
            int nStart = strText.IndexOf('$', nIndex);
            int nEnd = nStart < 0 ? -1 : strText.IndexOf('$', nStart + 1);
            if (nEnd < 0)
            {
                sb.Append(strText.Substring(nIndex));
                break;
            }

            sb.Append(strText.Substring(nIndex, nStart - nIndex));
            string strName = strText.Substring(nStart + 1, nEnd - nStart - 1);
            string strValue = null;
            if (args != null && args.TryGetValue(strName, out strValue))
                sb.Append(strValue);
            nIndex = nEnd + 1;
        }
        return sb.ToString();
    }
}
