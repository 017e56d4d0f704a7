/*
 * Runs the random events that may fire for the player entity (record 0 of M_ZhuJue) and keeps the
 * active event in static state. RandomEvent builds a weighted pool of every Events value, lowers
 * the weight of events named in the entity's recent history, rolls against f_event_percent and
 * stores the chosen event. ReceiveMsg forwards messages to that event and, once it finishes
 * outside test mode, moves the dialogue to the next year and clears it. EventResult records BAD
 * outcomes so that CancelResult can restore the backup and list what was undone; EventResult.Begin
 * has to run before Append or Cancel, because it creates the list they use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEvent
{
    private static EventClass _currentEvent;
    private static bool _isTest;


    /// <summary>
    /// Sets up one chosen event and marks test mode, so that ReceiveMsg will neither clear it nor
    /// advance the year when it finishes.
    /// </summary>
    public static void TestEvent(Events events)
    {
        Debug.Log(events.GetPetcent());
        events.GetInstance();
        _currentEvent = events.GetInstance();
        _currentEvent.Init();

        _isTest = true;

    }

    public static bool RandomEvent()
    {
        _isTest = false;
        M_ZhuJue data = M_ZhuJue.GetEntity(0);
        if (data.f_old == 19)
        {
            //第一次战斗先写死
            _currentEvent = new E_ZhanDouTutor();
            return true;
        }
         // Events only roll once f_old is above 20; at exactly 20, or below 19, nothing fires and
         // the event chance stays as it is.
         if (data.f_old > 20)
        { 
            List<Events> eventList = new List<Events>();
            foreach (Events events in Enum.GetValues(typeof(Events)))
            {
                // The pool takes one copy of the event per point of weight, so a weight of 0
                // leaves the event out of the pool.
                var chance = events.GetPetcent();

                if (data.f_event_list != null&&data.f_event_list.Count>0)
                {
                    for (int i = 0; i < data.f_event_list.Count; i++)
                    {
                        if (data.f_event_list[i].Equals(events.ToString()))
                        {
                            // The later an event sits in the history, the more its weight drops,
                            // and a repeated name compounds the cut. For a weight of 20: at index
                            // 0 it becomes floor(20*0.7)=14, and at index 1 it becomes
                            // floor(20*0.4)=8.
                            chance =(int) Mathf.Floor(chance * (1-((i+1)*0.3f)));
                        }
                    }
                }
                for (int i = 0; i < chance; i++)
                {
                    eventList.Add(events);
                }
            }

            var percent = data.f_event_percent;
            // A pool smaller than 100 scales the chance down. With 50 entries and f_event_percent
            // 60, the chance is floor(60*50/100)=30, so the roll has to land on 0 to 29.
            if (eventList.Count < 100)
            {
                percent =(int) Mathf.Floor(data.f_event_percent * eventList.Count / 100f);
            }
            if (eventList.Count > 0 && UnityEngine.Random.Range(0, 100) < percent)
            {
                // A hit lowers the next chance by 20, and a miss (below) raises it by 30.
                data.f_event_percent -= 20;
                int i = UnityEngine.Random.Range(0, eventList.Count);
                _currentEvent = eventList[i].GetInstance();
                _currentEvent.Init();

                List<string> args = new List<string>();
                if (data.f_event_list != null)
                {
                    for (int j = 0; j < data.f_event_list.Count; j++)
                    {
                        // Drops the oldest entry only when the history already holds 3 or more, so
                        // after the new name is added the list holds at most 3 names, newest last.
                        if (j > 0 || data.f_event_list.Count < 3)
                        {
                            args.Add(data.f_event_list[j]);
                        }
                    }
                }
                    args.Add(eventList[i].ToString());
                data.f_event_list = args;

                // Reports true only when the event has not already finished during Init.
                return !_currentEvent.isFinish;
            }
            data.f_event_percent += 30;
        }
        return false;
    }

    public static QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo ret = new QuestDialogueInfo();

        if (_currentEvent != null)
            ret = _currentEvent.ReceiveMsg(msg);

        // Test-mode events stay in place after finishing, and only real events advance the year.
        if (_currentEvent != null && _currentEvent.isFinish && !_isTest)
        {
            ZhuJue.NextYearDialogue(1);
            _currentEvent = null;
        }

        return ret;
    }

    //消除事件后果
    public static void CancelResult()
    {
        // Restores the backup before the result popup is rebuilt and the event is ended, so the UI
        // refresh at the end shows the restored data.
        DB.LoadBackUp();
        EventResult.Cancel();
        GameQuest.ReceiveMsg(new QuestMsg("消除负面"));

        ReceiveMsg(new EventMsg("结束"));

        Top.UpdateTop();
        ZhuJue.UpdateInfo();
    }
}

public class EventMsg
{
    public string message;
    public string stringParam;
    public int intParam;
    public bool boolParam;

    public EventMsg(string msg)
    {
        this.message = msg;
    }

    public EventMsg(string msg, bool isWin)
    {
        message = msg;
        boolParam = isWin;
    }

}

public class EventResult
{
    private static List<string> results;

    public static void Begin()
    {
        results = new List<string>();
        GameResult.Begin();
    }

    /// <summary>
    /// Only BAD outcomes are kept for Cancel, but every outcome is still passed on to GameResult.
    /// </summary>
    public static void Append(string text, ResultType type)
    {
        if (type.Equals(ResultType.BAD))
        {
            results.Add(text);
        }
        GameResult.Append(text, type);
    }

    //消除事件后果
    public static void Cancel()
    {
        // When nothing bad was recorded, the popup is left unchanged.
        if (results.Count>0)
        {
            GameResult.Begin();
            GameResult.Append("成功消除了以下影响：",ResultType.GOOD);
            foreach (var result in results)
            {
                GameResult.Append(result, ResultType.BAD);
            }
        }
    }
}
