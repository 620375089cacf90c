/*
 * Base driver for a looping preview. LoadArmy builds the armies from the description once and
 * shows them, and Update waits 2.5 s after showing before calling the subclass's Start. Once a
 * subclass sets IsFinished, Update waits SHOW_TIME (6 s) and asks the util to reset and replay the
 * same innate id. Subclasses share the main army, the optional second army and the enemy list, and
 * they rely on OnShow and OnHide bracketing each run.
 */
using System.Collections.Generic;
using UnityEngine;

public class PreviewInnate {
    public const int GONG_RANGE = 18;
    public const int QIANG_RANGE = 6;
    public const int QI_RANGE = 7;
    public const int CE_RANGE = 21;

    protected SkillPreveiwUtil m_Util;
    protected int m_InnateId;
    protected InnatePreviewDesc m_PreviewDesc;
    protected PreviewArmy m_MainArmy;
    protected PreviewArmy m_Army2;
    protected bool m_IsInit;
    protected bool m_IsStart;
    protected float m_ShowTime;
    protected float SHOW_TIME = 6;
    protected bool m_IsFinished;
    protected float m_FinishedTime;
    protected List<PreviewArmy> m_EnmeyList = new List<PreviewArmy>();

    public PreviewInnate( SkillPreveiwUtil util, int innateId ) {
        m_Util = util;
        m_InnateId = innateId;
        // The description is fetched once here; LoadArmy later reads its hero and enemy strings.
        m_PreviewDesc = DataManager.Instance.InnatePreviewDescContainer.GetData( innateId );
    }

    public bool IsFinished {
        get { return m_IsFinished; }
        // Setting true stamps the time that Update measures SHOW_TIME from; setting false leaves
        // the old stamp in place.
        set {
            if (value) {
                m_FinishedTime = Time.time;
            }
            m_IsFinished = value;
        }
    }

    public void LoadArmy() {
        // The guard makes army creation happen only on the first call; later calls just show the
        // existing armies again.
        if (!m_IsInit) {
            m_IsInit = true;
            string[] heros = XmlHelper.Str2StrArray( m_PreviewDesc.m_hero );
            // Each entry carries an army id at index 0 and a position at index 1. The first entry
            // becomes the main army and a second one becomes Army2; any further entries are not
            // read.
            if (heros.Length > 0) {
                int id = XmlHelper.GetIntValue( heros[0], 0 );
                Vector3 pos = XmlHelper.GetVector3Value( heros[0], 1 );
                m_MainArmy = m_Util.CreateArmy( id, ESide.SIDE_Self, pos );
            }
            if (heros.Length > 1) {
                int id = XmlHelper.GetIntValue( heros[1], 0 );
                Vector3 pos = XmlHelper.GetVector3Value( heros[1], 1 );
                m_Army2 = m_Util.CreateArmy( id, ESide.SIDE_Self, pos );
            }
            string[] enmeys = XmlHelper.Str2StrArray( m_PreviewDesc.m_enmey );
            for (int i = 0; i < enmeys.Length; i++) {
                int id = XmlHelper.GetIntValue( enmeys[i], 0 );
                Vector3 pos = XmlHelper.GetVector3Value( enmeys[i], 1 );
                PreviewArmy enmey = m_Util.CreateArmy( id, ESide.SIDE_Enemy, pos );
                m_EnmeyList.Add( enmey );
            }
        }
        OnShow();
    }

    public void ReleseArmy() {
        OnHide();
    }

    public virtual void Update() {

        // Clearing m_IsStart before calling Start makes Start run only once per show.
        if (m_IsStart && Time.time - m_ShowTime > 2.5f) {
            m_IsStart = false;
            Start();
        }

        if (m_IsFinished && Time.time - m_FinishedTime > SHOW_TIME) {
            Restart();
        }
    }

    protected virtual void Start() {
    }

    protected virtual void OnShow() {
        if (m_MainArmy != null) { m_MainArmy.Show(); }
        if (m_Army2 != null) { m_Army2.Show(); }
        for (int i = 0; i < m_EnmeyList.Count; i++) {
            m_EnmeyList[i].Show();
        }
        m_IsStart = true;
        m_ShowTime = Time.time;
    }

    protected virtual void OnHide() {
        m_IsStart = false;
        m_IsFinished = false;
        if (m_MainArmy != null) { m_MainArmy.Hide(); }
        if (m_Army2 != null) { m_Army2.Hide(); }
        for (int i = 0; i < m_EnmeyList.Count; i++) {
            m_EnmeyList[i].Hide();
        }
    }

    public void Restart() {
        m_Util.Reset();
        m_Util.PreviewInnate( m_InnateId );
    }
}
