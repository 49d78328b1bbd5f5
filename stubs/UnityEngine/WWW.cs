// Stand-in for the Unity engine: WWW, a web request done with System.Net.Http (GET) in the background;
// a coroutine that yields it resumes once isDone.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Runs the GET in the background from the constructor; isDone turns true once bytes or error
    /// are set.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly string m_Url;
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url)
        {
            m_Url = url;
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage resp = await s_Client.GetAsync(url))
                    {
                        m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { m_Error = e.Message; }
                m_Done = true;
            });
        }

        public string url { get { return m_Url; } }

        public bool isDone { get { return m_Done; } }

        public string error { get { return m_Error; } }

        public byte[] bytes { get { return m_Bytes; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }

        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }

        /// <summary>
        /// Empty here; Unity's Dispose aborts the download.
        /// </summary>
        public void Dispose() { }
    }
}
