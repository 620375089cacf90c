/*
 * Loads the SignInConfig XML into two indexes: one by entry id, and one that groups entries into a
 * list per round. Queries use only the round index. GetListByRound hands back a round's list, and
 * GetData searches that list for the entry whose m_key equals the requested day. Load builds both
 * indexes and must run before any query.
 */
using System.Collections.Generic;

public class SignInDescContainer : DescContianer
{
    private Dictionary<int, SignInDesc> m_SignDescDic;

    /// <summary>
    /// Maps each round number to its entries, in the order they appear in the config.
    /// </summary>
    private Dictionary<int, List<SignInDesc>> m_SignRoundList;

    public SignInDescContainer()
    {
    }

    /// <summary>
    /// Returns null with a warning when the round is unknown, and null without a warning when the
    /// round has no entry for that day. If several entries match, the first in config order is
    /// returned.
    /// </summary>
    public SignInDesc GetData(int round, int day)
    {
        List<SignInDesc> dateList;
        m_SignRoundList.TryGetValue(round, out dateList);
        if (dateList == null)
        {
            Debuger.LogWarning("signinConfig not exist round : " + round + "  list");
            return null;
        }
        for (int i = 0; i < dateList.Count; i++)
        {
            if (dateList[i].m_key == day)
            {
                return dateList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the stored list itself, or null for an unknown round.
    /// </summary>
    public List<SignInDesc> GetListByRound(int round)
    {
        List<SignInDesc> roundList = null;
        m_SignRoundList.TryGetValue(round, out roundList);
        return roundList;
    }

    public override void Load()
    {
        m_SignDescDic = new Dictionary<int, SignInDesc>();
        m_SignRoundList = new Dictionary<int, List<SignInDesc>>();

        string xml = ResourcesManager.Instance.LoadConfigXML("SignInConfig");
        SignInDesc[] signinDescList = SignInDesc.Parse(xml);

        for (int i = 0; i < signinDescList.Length; i++)
        {
            if (!m_SignDescDic.ContainsKey(signinDescList[i].m_id))
            {
                m_SignDescDic.Add(signinDescList[i].m_id, signinDescList[i]);
            }
            else
            {
                Debuger.LogWarning("SignInConfig :id is repeated: " + signinDescList[i].m_id);
            }
            // Every parsed row is added to its round's list, including rows whose id was already
            // seen, because this step does not depend on the id check above.
            if (m_SignRoundList.ContainsKey(signinDescList[i].m_round))
            {
                m_SignRoundList[signinDescList[i].m_round].Add(signinDescList[i]);
            }
            else
            {

                m_SignRoundList.Add(signinDescList[i].m_round, new List<SignInDesc>());
                m_SignRoundList[signinDescList[i].m_round].Add(signinDescList[i]);
            }
        }

    }
}
