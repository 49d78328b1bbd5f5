/*
 * Translates text through the public Google Translate web endpoint and passes the result to a
 * callback. The one scene instance registers itself in the static instance field on Awake and
 * clears it on OnDestroy. Translate and AutoTranslate each start a coroutine that builds and logs
 * the query URL, waits for the WWW request and then hands back a translated string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoogleTranslate : MonoBehaviour {
    public static GoogleTranslate instance = null;
    public Action<string> callback;

    void Awake()
    {
        instance = this;
    }
    void Start () {
    }

    /// <summary>
    /// Maps the device language to a code. Chinese gives "zh-CN", and every other language,
    /// including those with empty cases, falls back to "en".
    /// </summary>
    public string GetLacalLanStr()
    {
        string lan = "en";
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                lan = "zh-CN";
                break;
            case SystemLanguage.English:
                lan = "en";
                break;
            case SystemLanguage.Japanese:
                break;
            case SystemLanguage.Korean:
                break;
            case SystemLanguage.Italian:
                break;
            case SystemLanguage.Spanish:
                break;
            default:
                break;
        }
        return lan;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void Translate(string sourceLan, string targetLan, string sourceText, Action<string> callbackStr)
    {
        StartCoroutine(Process(sourceLan, targetLan, sourceText, callbackStr));
    }

    public void AutoTranslate(string targetLan, string sourceText, Action<string> callbackStr)
    {
        StartCoroutine(Process(targetLan, sourceText, callbackStr));
    }

    public IEnumerator Process(string sourceLang, string targetLang, string sourceText, Action<string> callbackStr)
    {
        string url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl=" + sourceLang + "&tl=" + targetLang + "&dt=t&q=" + WWW.EscapeURL(sourceText) + "&ie=UTF-8&oe=UTF-8";
        LogMgr.Log(url, LogType.Log);
        WWW www = new WWW(url);
        yield return www;
        // On a request error the callback is never invoked, so a caller waiting on it gets
        // nothing.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            // The text between the first pair of double quotes is returned. For a body like
            // [[["Hola","Hello"..., strs[1] is "Hola". A body with no quote returns the source
            // text.
            string[] strs = www.text.Split(new char[] {'"'});
            if (strs.Length > 1)
            {
                callbackStr(strs[1]);
            }
            else
            {
                callbackStr(sourceText);
            }
        }
    }

    /// <summary>
    /// Same as the four-argument overload, except it sends sl=auto so the service detects the
    /// source language.
    /// </summary>
    public IEnumerator Process(string targetLang, string sourceText, Action<string> callbackStr)
    {
        string url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl=auto" + "&tl=" + targetLang + "&dt=t&q=" + WWW.EscapeURL(sourceText) + "&ie=UTF-8&oe=UTF-8";
        LogMgr.Log(url, LogType.Log);
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            string[] strs = www.text.Split(new char[] { '"' });
            if (strs.Length > 1)
            {
                callbackStr(strs[1]);
            }
            else
            {
                callbackStr(sourceText);
            }
        }
    }
}
