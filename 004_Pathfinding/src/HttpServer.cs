/*
 * Sends the game's HTTP traffic: downloads of config text, and form posts to report, login,
 * CD-key, account, gift-code and account-server endpoints. Each public method builds a WWWForm and
 * starts a coroutine on this component. The coroutine then waits for the WWW request and passes
 * the response text, or an empty string on error, to an optional callback. Most JSON-style
 * requests put their fields in a dictionary serialized into one "message" form field. Posts that
 * block the UI show WaitingView for the whole request and hide it before the callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using XUPorterJSON;
using UnityEngine;

public class HttpServer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until this component has awoken; if several instances exist,
    /// the last one to wake replaces the others.
    /// </summary>
    private static HttpServer m_Instance = null;
    public static HttpServer Instance { get { return m_Instance; } }
    void Awake()
    {
        m_Instance = this;
    }

    public void LoadHttpConfig(string url, CommonObjectDelegate callBack)
    {
        StartCoroutine(DownloadHttpConfig(url, callBack));
    }
    /// <summary>
    /// Runs as a coroutine; the callback is invoked even on failure, receiving an empty string, so
    /// callers must treat empty text as an error.
    /// </summary>
    private IEnumerator DownloadHttpConfig(string url, CommonObjectDelegate callBack)
    {
        string xmlText = string.Empty;
        // The frame count is appended as a query value so that repeated downloads use different
        // URLs.
        url = url + "?p=" + Time.frameCount;
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            xmlText = www.text;
        }
        else
        {
            Debuger.LogError(www.error + " :" + url);
        }
        
        // The callback runs after the error log, whether the download succeeded or not.
        if (callBack != null)
        {
            callBack(xmlText);
        }
    }

    public void LoadHttpConfigMore(string url, string backUrl1, string backUrl2, CommonObjectDelegate callBack)
    {
        StartCoroutine(DownloadHttpConfigMore(url, backUrl1, backUrl2, callBack));
    }
    /// <summary>
    /// Tries url, then backUrl1, then backUrl2, and moves on only when the previous request
    /// reported an error. The callback runs once, with the first successful response; if all three
    /// fail it is never invoked.
    /// </summary>
    private IEnumerator DownloadHttpConfigMore(string url, string backUrl1, string backUrl2, CommonObjectDelegate callBack)
    {
        string xmlText = string.Empty;
        // Random.Range with ints excludes the upper bound, so the query value lies between 1 and
        // 999999999 and differs from one request to the next.
        string httpUrl = url + "?p=" + UnityEngine.Random.Range(1, 1000000000);
        WWW www = new WWW(httpUrl);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            xmlText = www.text;
            if (callBack != null)
            {
                callBack(xmlText);
            }
        }
        else
        {
            // First fallback, reached only when the primary request reported an error.
            httpUrl = backUrl1 + "?p=" + UnityEngine.Random.Range(1, 1000000000);
            WWW www1 = new WWW(httpUrl);
            yield return www1;
            if (string.IsNullOrEmpty(www1.error))
            {
                xmlText = www1.text;
                if (callBack != null)
                {
                    callBack(xmlText);
                }
            }
            else
            {
                // Second fallback; no branch handles its failure, so nothing is logged or called
                // back.
                httpUrl = backUrl2 + "?p=" + UnityEngine.Random.Range(1, 1000000000);
                WWW www2 = new WWW(httpUrl);
                yield return www2;
                if (string.IsNullOrEmpty(www2.error))
                {
                    xmlText = www2.text;
                    if (callBack != null)
                    {
                        callBack(xmlText);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Time.time of the last accepted report, shared by every call to SendGameReport.
    /// </summary>
    private float m_LastSendReportTime = 0;

    public void SendGameReport(string content, string contact)
    {
        // Calls within 30 seconds of the last accepted report are dropped silently. Because the
        // field starts at 0, a call at Time.time 12 is also dropped: 12 - 0 < 30.
        if (Time.time - m_LastSendReportTime < 30) return;
        m_LastSendReportTime = Time.time;

        WWWForm form = new WWWForm();
        form.AddField("type", "100");
        if (GamePlayer.Instance != null)
        {
            form.AddField("cid", GamePlayer.Instance.Cid);
            form.AddField("name", GamePlayer.Instance.Name);
        }
        else
        {
            form.AddField("cid", 0);
            form.AddField("name", "UnLogin");
        }
        form.AddField("platform", CommonDefine.Psp);
        form.AddField("content", content);
        form.AddField("contact", contact);
        form.AddField("version", CommonDefine.LocalVersion + "-" + CommonDefine.ProtoVersion);
        form.AddField("serverId", GamePlayer.CurServerId);

        StartCoroutine(SendWebForm(CommonDefine.SugReportUrl, form, null, false));

    }

    /// <summary>
    /// Counts bug reports sent by this instance; it is never reset here.
    /// </summary>
    private int m_BugSendNum = 0;
    public void SendGameBug(string errorContent)
    {
        if (string.IsNullOrEmpty(CommonDefine.BugReportUrl)) return;

        // Only the first bug report per instance is sent; later errors return here.
        if (m_BugSendNum >= 1) return;

        // Incremented before the request starts, so a failed post still uses up the single allowed
        // report.
        m_BugSendNum++;

        WWWForm form = new WWWForm();
        form.AddField("type", "101");
        if (GamePlayer.Instance != null)
        {
            form.AddField("cid", GamePlayer.Instance.Cid);
            form.AddField("name", GamePlayer.Instance.Name);
        }
        else
        {
            form.AddField("cid", 0);
            form.AddField("name", "UnLogin");
        }

        // Single quotes in the error text become double quotes before the text goes into the form.
        errorContent = errorContent.Replace("'", "\"");
        form.AddField("platform", CommonDefine.Psp);
        form.AddField("content", errorContent);
        form.AddField("version", CommonDefine.LocalVersion + "-" + CommonDefine.ProtoVersion);
        form.AddField("serverId", GamePlayer.CurServerId);

        StartCoroutine(SendWebForm(CommonDefine.BugReportUrl, form, null, false));


    }



    /// <summary>
    /// Posts the sdkLogin event. It does nothing without a user id; the device id is sent only when
    /// one is known.
    /// </summary>
    public void SendSdkLogin()
    {
        // userId is required for this call, unlike SendEnterGame, which sends the event without
        // it.
        if (string.IsNullOrEmpty(GamePlayer.UserId)) return;

        WWWForm form = new WWWForm();
        form.AddField("func", "sdkLogin");
        form.AddField("userId", GamePlayer.UserId);
        if (!string.IsNullOrEmpty(CommonDefine.DeviceId))
        {
            form.AddField("deviceId", CommonDefine.DeviceId);
        }

        form.AddField("psp", CommonDefine.Psp);
        StartCoroutine(SendWebForm(CommonDefine.SdkLoginUrl, form, null, false));
    }

    /// <summary>
    /// Posts enterGame to the same endpoint as SendSdkLogin; both userId and deviceId are optional
    /// here.
    /// </summary>
    public void SendEnterGame()
    {
        WWWForm form = new WWWForm();
        form.AddField("func", "enterGame");
        if (!string.IsNullOrEmpty(GamePlayer.UserId))
        {
            form.AddField("userId", GamePlayer.UserId);
        }
        if (!string.IsNullOrEmpty(CommonDefine.DeviceId))
        {
            form.AddField("deviceId", CommonDefine.DeviceId);
        }

        form.AddField("psp", CommonDefine.Psp);
        StartCoroutine(SendWebForm(CommonDefine.SdkLoginUrl, form, null, false));
    }

    /// <summary>
    /// Verify and activate show the waiting view and report the server reply through the callback.
    /// Bind and reset-bind send their requests with no view and no callback.
    /// </summary>
    public void SendVerifyCDKey(CommonStringDelegate callBack)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "verify";
        dicMessage["userId"] = GamePlayer.UserId;
        dicMessage["cdKey"] = CommonDefine.CDKey;
        dicMessage["psp"] = CommonDefine.Psp;
        // The fields travel as one JSON string in the "message" field, produced by the toJson
        // extension from XUPorterJSON.
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.ActivateUrl, form, callBack, true));
    }

    public void SendActivateCDKey(string cdKey, CommonStringDelegate callBack)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "activate";
        dicMessage["userId"] = GamePlayer.UserId;
        dicMessage["cdKey"] = cdKey;
        dicMessage["psp"] = CommonDefine.Psp;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.ActivateUrl, form, callBack, true));
    }

    public void SendBindCDKey()
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "bind";
        dicMessage["userId"] = GamePlayer.UserId;
        dicMessage["cdKey"] = CommonDefine.CDKey;
        dicMessage["psp"] = CommonDefine.Psp;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.ActivateUrl, form, null, false));
    }

    public void RestBindCDKey(string oldUserId,string newUserId)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "resetBind";
        dicMessage["oldUser"] = oldUserId;
        dicMessage["userId"] = newUserId;
        dicMessage["psp"] = CommonDefine.Psp;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.ActivateUrl, form, null, false));
    }


    /// <summary>
    /// Register, find-password and reset-password all post a JSON "message" to RegisterUrl with the
    /// waiting view shown; only the func value and fields differ.
    /// </summary>
    public void SendRegister(string username, string password, CommonStringDelegate callBack)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "register";
        dicMessage["username"] = username;
        dicMessage["password"] = password;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.RegisterUrl, form, callBack, true));
    }

    public void SendFindPwd(string username, string cdKey, CommonStringDelegate callBack)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "findPwd";
        dicMessage["username"] = username;
        dicMessage["cdKey"] = cdKey;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.RegisterUrl, form, callBack, true));
    }

    public void SendRestPwd(string username, string newPwd, string cdKey, CommonStringDelegate callBack)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "restPwd";
        dicMessage["username"] = username;
        dicMessage["newPwd"] = newPwd;
        dicMessage["cdKey"] = cdKey;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebForm(CommonDefine.RegisterUrl, form, callBack, true));
    }

    /// <summary>
    /// An empty gift code returns before any request. The fields go as plain form fields, not JSON,
    /// and no waiting view is shown.
    /// </summary>
    public void SendGiftCodeActivite(string giftCode, CommonStringDelegate callBack)
    {
        if (string.IsNullOrEmpty(giftCode)) return;

        WWWForm form = new WWWForm();
        form.AddField("key", giftCode);
        form.AddField("userId", GamePlayer.UserId);
        form.AddField("serverId", GamePlayer.CurServerId);
        StartCoroutine(SendWebForm(CommonDefine.GiftUrl, form, callBack, false));
    }

    /// <summary>
    /// Posts the current server id for the user. It needs a configured AccountServerUrl, a user id
    /// and a nonzero CurServerId; the first failure logs a warning, the others return silently.
    /// </summary>
    public void SendSetAccountServer()
    {
        if (string.IsNullOrEmpty(CommonDefine.AccountServerUrl))
        {
            Debuger.LogWarning("SendGetAccountServer accountserver url error...");
            return;
        }
        if (string.IsNullOrEmpty(GamePlayer.UserId) || GamePlayer.CurServerId == 0)
        {
            return;
        }
        Debuger.Log("SendSetAccountServer: userId@" + GamePlayer.UserId + " serverId@" + GamePlayer.CurServerId);
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "setAccountServer";
        dicMessage["userId"] = GamePlayer.UserId;
        dicMessage["serverId"] = GamePlayer.CurServerId.ToString();
        form.AddField("message", dicMessage.toJson());
        // Up to 3 attempts, with no callback and no waiting view.
        StartCoroutine(SendWebFormRepeat(CommonDefine.AccountServerUrl, form, null, false, 3));
    }

    public void SendGetAccountServer(CommonStringDelegate callBack)
    {
        if (string.IsNullOrEmpty(CommonDefine.AccountServerUrl))
        {
            Debuger.LogWarning("SendGetAccountServer accountserver url error...");
            return;
        }
        if (string.IsNullOrEmpty(GamePlayer.UserId))
        {
            return;
        }
        Debuger.Log("SendGetAccountServer: userId@" + GamePlayer.UserId);
        WWWForm form = new WWWForm();
        Dictionary<string, string> dicMessage = new Dictionary<string, string>();
        dicMessage["func"] = "getAccountServer";
        dicMessage["userId"] = GamePlayer.UserId;
        form.AddField("message", dicMessage.toJson());
        StartCoroutine(SendWebFormRepeat(CommonDefine.AccountServerUrl, form, callBack, true, 3));
    }

    private IEnumerator SendWebForm(string url, WWWForm form, CommonStringDelegate callBack, bool isWaiting)
    {
        if (isWaiting)
        {
            // Shown before the request starts and hidden once it finishes, so the view covers the
            // whole wait whatever the outcome.
            GUIManager.Instance.ShowView<WaitingView>();
        }
        string xmlText = string.Empty;
        WWW www = new WWW(url, form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            xmlText = www.text;
        }
        else
        {
            Debuger.LogWarning(www.error + ":" + url);
        }
        // Hidden before the callback runs, so a callback that opens its own view is not covered by
        // the waiting view.
        if (isWaiting)
        {
            GUIManager.Instance.HideView<WaitingView>();
        }

        if (callBack != null)
        {
            callBack(xmlText);
        }
    }

    /// <summary>
    /// Like SendWebForm, but it repeats the same post up to tryTimes times and stops at the first
    /// response without an error. With tryTimes 3 and two failures, the third reply is delivered;
    /// if all three fail the callback gets an empty string.
    /// </summary>
    private IEnumerator SendWebFormRepeat(string url, WWWForm form, CommonStringDelegate callBack, bool isWaiting, int tryTimes)
    {
        if (isWaiting)
        {
            GUIManager.Instance.ShowView<WaitingView>();
        }
        string xmlText = string.Empty;
        // With tryTimes of 0 or less no request is made, and the callback still receives an empty
        // string.
        for (int i = 0; i < tryTimes; i++)
        {
            WWW www = new WWW(url, form);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                xmlText = www.text;
                // Leaves the loop on success so that no further attempts are made.
                break;
            }
            else
            {
                Debuger.LogWarning(www.error + ":" + url);
            }
        }

        // The waiting view spans every attempt and is hidden only once, after the loop.
        if (isWaiting)
        {
            GUIManager.Instance.HideView<WaitingView>();
        }

        if (callBack != null)
        {
            callBack(xmlText);
        }
    }

    
}
