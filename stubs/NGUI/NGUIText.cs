// Stand-in for the NGUI toolkit: NGUIText, text helpers for colour and style codes.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
    static readonly Regex mSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[biusc]|/?sub|/?sup|/url|url=[^\]]*)\]");

    // The text without its colour and style codes such as [ff0000], [-], [b] and [url=...].
    public static string StripSymbols(string text) { return text == null ? null : mSymbols.Replace(text, ""); }

    // "rrggbb" at offset as an opaque colour.
    public static Color ParseColor24(string text, int offset)
    {
        int r = System.Convert.ToInt32(text.Substring(offset, 2), 16);
        int g = System.Convert.ToInt32(text.Substring(offset + 2, 2), 16);
        int b = System.Convert.ToInt32(text.Substring(offset + 4, 2), 16);
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }
}
