/*
 * Key activation panel: sends the entered key to the HTTP server and maps the JSON result code to
 * a popup, saving the key in CommonDefine.CDKey on success.
 */
using System.Collections;
using UnityEngine;
using XUPorterJSON;

public class LoginGroupCDKey : IGroup
{
    private GameObject m_ObjGroup;
    private UIInput m_InputKey;

    protected override void Init()
    {
        m_InputKey = GetChild<UIInput>("InpuKey");

        UIButton btnActive = GetChild<UIButton>("BtnActive");
        EventDelegate.Add(btnActive.onClick, OnUseCDKey);
        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);
    }

    private void OnUseCDKey()
    {
        // An empty key is rejected locally without a request.
        if (!string.IsNullOrEmpty(m_InputKey.value))
        {
            HttpServer.Instance.SendActivateCDKey(m_InputKey.value, OnActivateCallBack);
        }
        else
        {
            GUIManager.Instance.ShowPopView("PleaseInputCDKey");
        }
    }

    /// <summary>
    /// The result field is unboxed as a double. A body that yields no table leaves result at 0,
    /// which falls to ActivateFailed. 1 succeeds, -1 means already used and -2 means unknown key.
    /// </summary>
    private void OnActivateCallBack(string arg)
    {
        if (string.IsNullOrEmpty(arg))
        {
            GUIManager.Instance.ShowPopView("ActivateFailed");
            return;
        }
        double result = 0;
        Hashtable ht = MiniJsonExtensions.hashtableFromJson(arg);
        if (ht != null)
        {
            result = (double)ht["result"];
        }

        if (result == 1)
        {
            CommonDefine.CDKey = m_InputKey.value;
            GUIManager.Instance.ShowPopView("ActivateSuccess");
            Hide();
        }
        else if (result == -1)
        {
            GUIManager.Instance.ShowPopView("CDKeyHasUsed");
        }
        else if (result == -2)
        {
            GUIManager.Instance.ShowPopView("CDKeyNotExist");
        }
        else
        {
            GUIManager.Instance.ShowPopView("ActivateFailed");
        }
    }
}
