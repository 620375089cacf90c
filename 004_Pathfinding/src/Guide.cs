/*
 * Runs one guide: an ordered list of step configs loaded by guide id and branch. Guide events
 * arrive in OnGuideEvent. While no step is running, CheckGuideStepRun tests the current step's
 * start condition and either shows the step through GuideView (nonzero operate type) or, for type
 * 0, marks it running and tests its finish conditions at once. While a step is running, a matching
 * finish condition advances the index and tries the next step with the same event, or finishes the
 * guide after the last step. If RichPopManager is busy, the step pauses and ContinueStep replays
 * it later. All condition matching is delegated to the guide manager's CheckEventArgs.
 */
using System;
using System.Collections.Generic;

public class Guide
{
    public GuideDesc m_BaseData;
    public bool isRunning = false;
    /// <summary>
    /// Arguments of the event that started the current step; ContinueStep reuses them and Finish
    /// clears them.
    /// </summary>
    public object m_EventArgs;

    private List<GuideDetailDesc> m_StepsList;
    /// <summary>
    /// Index of the current step; it equals the step count once the last step has finished.
    /// </summary>
    private int m_CurrentIndex = 0;
    private bool isPausing = false;
    private string m_PausingEventType;

    public Guide(GuideDesc guideDesc)
    {
        m_BaseData = guideDesc;
        m_StepsList = DataManager.Instance.GuideDetailDescContainer.GetSteps(m_BaseData.m_id, m_BaseData.m_branch);
    }

    public void OnGuideEvent(string eventType, object args)
    {
        if (isRunning)
        {
            // Once the last step has finished, later events stop here.
            if(m_CurrentIndex == m_StepsList.Count)
            {
                return;
            }

            if (CheckGuideStepFinish(eventType, args, m_StepsList[m_CurrentIndex].m_finishCondition))
            {
                Debuger.Log("finish id : " + m_StepsList[m_CurrentIndex].m_id + " index : " + m_StepsList[m_CurrentIndex].m_index);
                // A break step reports the guide as finished to the manager and clears isRunning,
                // but the rest of this event's handling still runs.
                if (m_StepsList[m_CurrentIndex].m_isBreak == 1)
                {
                    GamePlayer.Instance.GetGuideManager().ReqFinishGuide(this);
                    isRunning = false;
                }
                LogicEventDispatcher.Instance.SendLogicEventForce<GuideView>(LogicEventType.HideGuide);
                // m_isLock 1 disables global input after the step ends; any other value enables
                // it.
                if (m_StepsList[m_CurrentIndex].m_isLock == 1)
                {
                    InputManager.Instance.GlobalSetInput(false);
                }
                else
                {
                    InputManager.Instance.GlobalSetInput(true);
                }

                if (m_CurrentIndex == m_StepsList.Count - 1)
                {
                    m_CurrentIndex++;
                    Finish(eventType, args);
                }
                else
                {
                    // Clearing isRunning lets CheckGuideStepRun test the next step's start
                    // condition against this same event, so several type-0 steps can complete
                    // within one event.
                    m_CurrentIndex++;
                    isRunning = false;
                    CheckGuideStepRun(eventType, args);
                }
            }
        }
        else
        {
            CheckGuideStepRun(eventType, args);
        }
    }
    
    bool CheckGuideStepFinish(string eventType, object args, string[] finishConditons)
    {
        // A null condition list means the step finishes on any event.
        if(finishConditons == null)
        {
            return true;
        }

        for(int i = 0; i < finishConditons.Length; i++)
        {
            // Any single matching condition is enough.
            if(GamePlayer.Instance.GetGuideManager().CheckEventArgs(eventType, args, finishConditons[i]))
            {
                return true;
            }
        }

        return false;
    }

    public void Finish(string eventType, object args)
    {
        Debuger.Log("FinishGuide: " + m_BaseData.m_id);
        m_EventArgs = null;    
        GamePlayer.Instance.GetGuideManager().FinishGuide(this, eventType, args);
    }

    public bool CanRuning(string eventType, object args)
    {
        return GamePlayer.Instance.GetGuideManager().CheckEventArgs(eventType, args, m_BaseData.m_startCondition);
    }

    void ShowGuide(GuideDetailDesc guideDetail)
    {
        isRunning = true;
        Debuger.Log("show guide : " + guideDetail.m_id + "  index : " + guideDetail.m_index + "     branch : " + guideDetail.m_branch);
        LogicEventDispatcher.Instance.SendLogicEventForce<GuideView>(LogicEventType.ShowGuide);
    }

    public GuideDetailDesc GetCurrentStep()
    {
        if (m_CurrentIndex < m_StepsList.Count)
        {
            return m_StepsList[m_CurrentIndex];
        }
        return null;
    }

    public void ContinueStep()
    {
        if (isPausing)
        {
            isPausing = false;
            GuideDetailDesc guideDetail = m_StepsList[m_CurrentIndex];
            // A type-0 step replays the stored event through OnGuideEvent; isRunning is still
            // false, so the start condition and the rich pop check run again.
            if (guideDetail.m_operateType == 0)
            {
                OnGuideEvent(m_PausingEventType, m_EventArgs);
            }
            else
            {
                ShowGuide(m_StepsList[m_CurrentIndex]);
            }
        }
    }

    public void CheckGuideStepRun(string eventType, object args)
    {
        // Expects a current step to exist, that is, m_CurrentIndex below the step count.
        GuideDetailDesc guideDetail = m_StepsList[m_CurrentIndex];
        if (CanStepRun(eventType, args))
        {
            m_EventArgs = args;
            if (RichPopManager.Instance.IsOperating)
            {
                // The event type is kept for ContinueStep; the arguments were already stored
                // above.
                isPausing = true;
                m_PausingEventType = eventType;
            }
            else
            {
                if (guideDetail.m_operateType == 0)
                {
                    isRunning = true;
                    OnGuideEvent(eventType, args);
                }
                else
                {
                    ShowGuide(guideDetail);
                }
            }
        }
        else if (CanRestartGuide(eventType, args))
        {
            // When the start condition fails but the step's restart condition matches, the manager
            // re-triggers the current guide.
            GamePlayer.Instance.GetGuideManager().RestTriggerCurGuide(eventType, args);
        }
    }

    bool CanStepRun(string eventType, object argObj)
    {
        GuideDetailDesc guideDetail = m_StepsList[m_CurrentIndex];
        string condition = guideDetail.m_startCondition;
        return GamePlayer.Instance.GetGuideManager().CheckEventArgs(eventType, argObj, condition);
    }

    bool CanRestartGuide(string eventType, object argObj)
    {
        GuideDetailDesc guideDetail = m_StepsList[m_CurrentIndex];
        string condition = guideDetail.m_RestartCondition;
        return GamePlayer.Instance.GetGuideManager().CheckEventArgs(eventType, argObj, condition);
    }

    public bool IsGuidePausing()
    {
        return isPausing;
    }
}
