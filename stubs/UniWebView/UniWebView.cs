// Stands in for UniWebView, the native web view: it holds its settings and url and tracks loaded/shown state; nothing is drawn.
using UnityEngine;

public struct UniWebViewEdgeInsets
{
    public int top, left, bottom, right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public class UniWebView : MonoBehaviour
{
    public UniWebViewEdgeInsets insets;
    public string url;
    public bool autoShowWhenLoadComplete;
    public bool bouncesEnable = true;
    public bool backButtonEnable = true;
    public bool zoomEnable;

    public bool IsLoaded { get; private set; }
    public bool IsShown { get; private set; }

    public void Load()
    {
        IsLoaded = true;
        if (autoShowWhenLoadComplete) Show();
    }

    public void Show() { IsShown = true; }

    public void Hide() { IsShown = false; }

    public void Stop() { IsLoaded = false; }
}
