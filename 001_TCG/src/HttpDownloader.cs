using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// HTTP 下载：Download 是协程，结束后 IsDone 表示是否成功取到数据。
/// Parameters are name/value pairs ({ "token", token, "accountId", id }) sent as the query string.
/// One downloader serves one request; Dispose releases it.
/// </summary>
public class HttpDownloader : IDisposable
{
    private WWW m_www;
    private bool m_bIsDone;

    /// <summary>
    /// True only when the request finished without an error.
    /// </summary>
    public bool IsDone
    {
        get { return m_bIsDone; }
    }

    public IEnumerator Download(string url, string[] pairs = null)
    {
        return Download(url, string.Empty, pairs, null, false);
    }

    /// <summary>
    /// The address is url + path; query is appended as is, after a '?' when bQueryMark is set
    /// (url + "download.do" + "?file=v.txt"), and the pairs follow it.
    /// </summary>
    public IEnumerator Download(string url, string path, string[] pairs, string query, bool bQueryMark)
    {
        StringBuilder sb = new StringBuilder(url).Append(path);
        bool bHasQuery = url.IndexOf('?') >= 0;
        if (!string.IsNullOrEmpty(query))
        {
            if (bQueryMark)
            {
                sb.Append(bHasQuery ? '&' : '?');
            }
            sb.Append(query);
            bHasQuery = bHasQuery || bQueryMark || query.IndexOf('?') >= 0;
        }
        for (int i = 0; pairs != null && i + 1 < pairs.Length; i += 2)
        {
            sb.Append(bHasQuery ? '&' : '?').Append(WWW.EscapeURL(pairs[i])).Append('=').Append(WWW.EscapeURL(pairs[i + 1] ?? string.Empty));
            bHasQuery = true;
        }

        m_bIsDone = false;
        Dispose();
        m_www = new WWW(sb.ToString());
        while (!m_www.isDone)
        {
            yield return null;
        }

        if (!string.IsNullOrEmpty(m_www.error))
        {
            LogMgr.Log(string.Format("http error: {0} {1}", m_www.url, m_www.error), LogType.Warning);
            yield break;
        }
        m_bIsDone = true;
    }

    public string GetDataAsText()
    {
        return m_www != null ? m_www.text : null;
    }

    public byte[] GetDataAsBytes()
    {
        return m_www != null ? m_www.bytes : null;
    }

    public void Dispose()
    {
        if (m_www != null)
        {
            m_www.Dispose();
        }
    }
}
