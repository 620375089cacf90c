using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    /// <summary>Issue 10: the fight loop, the tutorial battle, a campaign level, star rewards, sweep and the PVE formation.</summary>
    public class BattleTests : ClientTest
    {
        readonly ITestOutputHelper m_Out;
        public BattleTests(ITestOutputHelper output) { m_Out = output; }

        [Fact]
        public void DevFight()
        {
            try
            {
                EnterCity("battle.json");
                Tap("MainUI/topObject/BtnTaskGuide");
                RunUntil(() => GUIManager.Instance.IsViewEnabled<LevelInfoView>());
                PlayerLoop.RunFrames(30);
                m_Out.WriteLine("LIV " + string.Join("|", Labels("LevelInfoView")));
                m_Out.WriteLine("CV " + string.Join("|", Labels("ChapterView")));
                Tap("LevelInfoView/bottom/btns/btnStart");
                RunUntil(() => Requests("overPve").Count > 0);
                RunUntil(() => GUIManager.Instance.IsViewEnabled<ResultView>());
                PlayerLoop.RunFrames(60);
                m_Out.WriteLine("RV " + string.Join("|", Labels("ResultView")));
                Tap("ResultView/btnClose");
                PlayerLoop.RunFrames(200);
                Assert.Fail("show");
                PlayerLoop.RunFrames(60);
            }
            finally
            {
                foreach (var g in PlayerLoop.Exceptions.GroupBy(e => e.ToString())) m_Out.WriteLine(g.Count() + " x " + g.Key);
                foreach (var l in m_Server.RequestLog) m_Out.WriteLine(l);
                var st = typeof(GameMain).GetField("m_CurState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameMain.Instance);
                m_Out.WriteLine("state " + st);
                var views = (System.Collections.Generic.List<IView>)typeof(GUIManager).GetField("m_ViewList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GUIManager.Instance);
                foreach (var v in views) m_Out.WriteLine("view " + v.GetType().Name + " " + v.Enabled);
                m_Out.WriteLine("pop " + string.Join("|", Labels("PopView")));
                if (FightData.Instance().kFightMain != null) {
                m_Out.WriteLine("frame " + Time.frameCount + " result " + FightData.Instance().eBattleResult + " stars " + FightData.Instance().nResultStars);
                foreach (Army a in UnityEngine.Object.FindObjectsOfType(typeof(Army))) m_Out.WriteLine("army " + a.gameObject.name + " parent " + (a.transform.parent == null ? "-" : a.transform.parent.name) + " inited " + (a.GetMiliData() != null) + " tid " + a.GetTempId());
                foreach (var m in FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self).Concat(FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy))) m_Out.WriteLine(m.GetTempId() + " hp " + m.GetMiliData().fHP + " dead " + m.IsDead() + " pos " + m.transform.position); }
            }
        }
    }
}
