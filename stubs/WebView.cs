// Stand-in for the web view plug-in: a page that is loaded, shown or hidden. LoadURL navigates: it keeps the
// URL and, where a callback is set, calls its onLoadStart then onLoadFinish.
using UnityEngine;

namespace Kogarasi.WebView
{
    public interface IWebViewCallback
    {
        void onLoadStart(string url);
        void onLoadFinish(string url);
        void onLoadFail(string url);
    }

    public abstract class WebViewBase : MonoBehaviour
    {
        internal string url;
        internal bool visible;
        private IWebViewCallback callback;

        public void LoadURL(string url)
        {
            this.url = url;
            if (callback == null) return;
            callback.onLoadStart(url);
            callback.onLoadFinish(url);
        }

        public void SetVisibility(bool state) { visible = state; }
        public void setCallback(IWebViewCallback callback) { this.callback = callback; }
    }

    public class WebViewBehavior : WebViewBase { }

    public class WebViewBehavior2 : WebViewBase { }
}
