// Stand-in for UnityEngine.WWW and WWWForm (Unity 5 web requests, yielded by coroutines): these machines have
// no network, so every request completes on the frame after it was made with an error, text "" and no
// texture, as it would offline.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        const string OfflineError = "Cannot resolve destination host";

        readonly int m_Frame;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            m_Frame = Time.frameCount;
            Debug.Log("WWW " + (form == null ? "GET " : "POST ") + url + ": no network");
        }

        public override bool keepWaiting { get { return Time.frameCount <= m_Frame; } }
        public string error { get { return keepWaiting ? null : OfflineError; } }
        public string text { get { return ""; } }
        public Texture2D texture { get { return null; } }

        public void Dispose() { }
    }
}
