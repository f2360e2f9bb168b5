// Stands in for UnityEngine.WWW: a real HTTP GET on a background task (3 s timeout, proxy from http_proxy); a coroutine that yields it waits until isDone.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };

        private volatile bool mIsDone;
        private string mText = string.Empty;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    mText = await mClient.GetStringAsync(url);
                }
                catch (Exception)
                {
                    // As in Unity, a failed request leaves the text empty.
                }
                mIsDone = true;
            });
        }

        internal bool isDone
        {
            get { return mIsDone; }
        }

        public string text
        {
            get { return mIsDone ? mText : string.Empty; }
        }
    }
}
