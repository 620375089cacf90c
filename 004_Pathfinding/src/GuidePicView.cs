/*
 * Shows one guide picture chosen by the static currentShow key, and when closed reports back to
 * the guide flow with a GuideEvent carrying that key.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuidePicView: IView
{
    public static string currentShow;
    Dictionary<string, UnityEngine.GameObject> templateDic = new Dictionary<string, UnityEngine.GameObject>();
    UIButton btnClose;

    protected override void Init()
    {
        base.Init();
        m_IsStack = false;
        m_Layer = UILayer.Layer3;
        templateDic.Add("pvp", this.GetChild("pvp"));
        btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickBack);
    }
    protected override void OnShow()
    {
        base.OnShow();
        List<string> keys = new List<string>(templateDic.Keys);
        for (int i=0;i<keys.Count;i++)
        {
            // Only the entry whose key equals currentShow is activated; if no key matches, every
            // picture stays hidden.
            templateDic[keys[i]].SetActive(keys[i] == currentShow ? true : false);
        }
    }
    private void OnClickBack()
    {
        Hide();
        Debuger.Log("Guide_PicEvent");
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "Guide_PicEvent", currentShow);
    }
}
