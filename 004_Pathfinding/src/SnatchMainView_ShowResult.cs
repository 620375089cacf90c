/*
 * Plays the fusion result animation: the crafted item in the centre and up to six material icons
 * whose effects fly toward it. It then hides itself after a fixed real-time delay and notifies the
 * parent view. ShowResult looks up the DuoBao description and lays out material slots by count
 * through SetItemPos. It then starts each material's tweens and registers two real-time timers,
 * one for the sound and one for hiding. The six slots are built once in InitUI from children named
 * Material/0 to Material/5.
 */
using UnityEngine;
using System.Collections.Generic;
public class SnatchMainView_ShowResult
{
    private class SpecMaterilItem
    {
        private GameObject m_objItem;
        public GameObject m_objIcon;
        private ItemIcon m_ItemIcon;
        private TweenPosition m_tpEffect;
        private TweenAlpha m_taIcon;
        private GameObject m_objEffect;

        public SpecMaterilItem(GameObject obj)
        {
            m_objItem = obj;
            m_objIcon = UIHelper.GetChild(m_objItem, "ItemIcon");
            m_ItemIcon = new ItemIcon(m_objIcon);
            m_tpEffect = UIHelper.GetChild(m_objItem, "effect_duobaohecheng_3").GetComponent<TweenPosition>();
            m_taIcon = m_objIcon.GetComponent<TweenAlpha>();
            m_objEffect = UIHelper.GetChild(m_objItem, "effect_duobaohecheng_3");
        }

        /// <summary>
        /// The effect tween moves from the item's own origin to (-x, -50 - y), which is the parent
        /// point (0, -50). For example, start (-195, 40) gives a target of (195, -90). The effect
        /// is switched off and on again around showing the item, so it starts after the icon is
        /// placed.
        /// </summary>
        public void ShowEffect(int itemId,int type,Vector3 startPos)
        {
            m_objItem.transform.localPosition = startPos;
            m_tpEffect.ResetToBeginning();
            m_tpEffect.from = Vector3.zero;
            m_tpEffect.to = new Vector3(-startPos.x, -50 - startPos.y, 0);          
            m_ItemIcon.RefreshIcon(type, itemId);    
            m_objEffect.SetActive(false);     
            m_taIcon.ResetToBeginning();
            m_taIcon.PlayForward();
            m_objItem.SetActive(true);
            m_objEffect.SetActive(true);
        }
        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
  
    private GameObject m_objWgt;
    private SnatchMainView m_parent;
    private GameObject m_objItem;
    private ItemIcon m_nResult;
    private List<SpecMaterilItem> m_nItemList = new List<SpecMaterilItem>();
    private List<Vector3> m_posList = new List<Vector3>();


    private GameObject m_objEffectTarget;

    /// <summary>
    /// Delays in seconds of real time: the widget hides after 3.8 s and the fusion sound plays
    /// after 0.7 s.
    /// </summary>
    private float m_nDelayTime = 3.8f;
    private float m_nDelayPlaySoundTime = 0.7f;

    public SnatchMainView_ShowResult(GameObject obj, SnatchMainView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        InitUI();
    }
    private void InitUI()
    {
        // Exactly six material slots are created, which bounds how many materials ShowResult can
        // index.
        for (int i = 0; i < 6; ++i)
        {
            GameObject obj = UIHelper.GetChild(m_objWgt, "Material/" + i);
            SpecMaterilItem item = new SpecMaterilItem(obj);
            m_nItemList.Add(item);
        }
        GameObject m_goTarget = UIHelper.GetChild(m_objWgt, "Target/Target");
        m_nResult = new ItemIcon(m_goTarget);
        m_objEffectTarget = UIHelper.GetChild(m_objWgt, "Target/effect_duobaohecheng_1");
        NsEffectManager.SetReplayEffect(m_objEffectTarget);
    }
    public void ShowResult(int id)
    {
        // An unknown id returns without showing anything.
        if (!DataManager.Instance.DuoBaoDescContainer.IsExist(id))
        {
            return;
        }
        DuobaoDesc desc = DataManager.Instance.DuoBaoDescContainer.GetDuoBaoData(id);
        m_objWgt.SetActive(true);
        // m_posList[i] and m_nItemList[i] are indexed directly, so len must be 2, 4 or 6; those
        // are the only counts SetItemPos lays out.
        int len = desc.m_material.Length;
        SetItemPos(len);
        NsEffectManager.RunReplayEffect(m_objEffectTarget, true);
        m_nResult.RefreshIcon(desc.m_targetType,desc.m_itemId,0);
        for(int i=0;i<len;++i)
        {
            // Each material entry is read by XmlHelper: field 0 is the item id and field 1 is the
            // item type.
            int itemId = XmlHelper.GetIntValue(desc.m_material[i], 0);
            int type = XmlHelper.GetIntValue(desc.m_material[i], 1);
            m_nItemList[i].ShowEffect(itemId,type,m_posList[i]);
        }
        // Slots beyond the material count are hidden.
        for(int i=len;i<m_nItemList.Count;++i)
        {
            m_nItemList[i].HideItem();
        }
        // The sound fires at 0.7 s. HideWgt runs at 3.8 s, hiding the widget and calling the
        // parent's OnShowFusionBack.
        TimerManager.Instance.AddRealTimer("DelayPlaySound", m_nDelayPlaySoundTime, PlayFusionSound);
        TimerManager.Instance.AddRealTimer("DelayHideResult", m_nDelayTime, HideWgt);
    }


    private void PlayFusionSound()
    {
        AudioManager.Instance.Play2DSound("Sound_130038");
    }

    private void HideWgt()
    {
        m_objWgt.SetActive(false);
        m_parent.OnShowFusionBack();
    }

    /// <summary>
    /// The left column is at x -195 and the right at 192. Four materials form a 2x2 block at y 40
    /// and -140, and six add a pair at x ±350, y -50. Any other count leaves the list empty.
    /// </summary>
    private void SetItemPos(int materialNum)
    {
        m_posList.Clear();
        if (materialNum == 2)
        {
            m_posList.Add(new Vector3(-195, -50, 0));
            m_posList.Add(new Vector3(192, -50, 0));
        }
        else if (materialNum == 4)
        {
            m_posList.Add(new Vector3(-195, 40, 0));
            m_posList.Add(new Vector3(192, 40, 0));
            m_posList.Add(new Vector3(-195, -140, 0));
            m_posList.Add(new Vector3(192, -140, 0));
        }
        else if (materialNum == 6)
        {
            m_posList.Add(new Vector3(-195, 40, 0));
            m_posList.Add(new Vector3(192, 40, 0));
            m_posList.Add(new Vector3(-195, -140, 0));
            m_posList.Add(new Vector3(192, -140, 0));
            m_posList.Add(new Vector3(-350, -50, 0));
            m_posList.Add(new Vector3(350, -50, 0));
        }
    }
}
