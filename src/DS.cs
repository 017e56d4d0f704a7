/*
 * Bridges game events to Java methods on the current Android activity, reached through
 * UnityPlayer's currentActivity. login makes a player id on first run, keeps it in ES2 through DB,
 * and sends register only for a new id, then login. setEvent builds an id string: today's yyyyMMdd
 * date, an underscore, a number, an underscore and the event name. The number comes from DB
 * counters or player data. Many cases bump the counter as they read it, so each call records a new
 * count. Every call goes through CallJavaFunc, which logs failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily counter record for DB.LaES2ToInfo. date is stamped with the day at construction, and a
/// stored record whose date differs from today is discarded.
/// </summary>
public class DS_Info
{
    public string date;

    public int value;

    public DS_Info(){
        this.date = DateTime.Now.ToString("yyyyMMdd");
        this.value = 0;
    }
}

public class DS : MonoBehaviour
{
    /// <summary>
    /// Java class whose static currentActivity field receives every call.
    /// </summary>
    static String JAVA_CLASS_Name = "com.unity3d.player.UnityPlayer";    

    /// <summary> 
    /// 调用Android的静态方法
    /// </summary> 
    /// <param name="javaFuncName">Android原生方法名字</param> 
    /// <param name="args">传入原生的参数的数组</param> 
    private static void CallJavaFunc(string javaFuncName, params object[] args)
    {
        // Any exception from the Java call is logged and swallowed, so callers never see a
        // failure.
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS_Name))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call(javaFuncName, args);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("callSdk error:" + e.Message);
        }
    }

    public static void register()
    {
        CallJavaFunc("register","test");
    }

    /// <summary>
    /// isNew is fixed before loading because LoadES2ToString returns an empty string for a missing
    /// key. A new id is saved first, so later calls find it and skip register.
    /// </summary>
    public static void login()
    {
        bool isNew = false;

        if (!DB.ExistsES2(DBKey.PlayID))
            isNew = true;

        var userID = DB.LoadES2ToString(DBKey.PlayID);

        if(isNew)
        {
            userID = ID.create().ToString();
            DB.SaveES2(DBKey.PlayID,userID);
        }

        if(isNew)
            CallJavaFunc("register",userID);        

        CallJavaFunc("login", userID);
    }    

    /// <summary>
    /// The value is multiplied by 100 before sending, so 6 is sent as 600. The enum's integer and
    /// its name are both passed.
    /// </summary>
    public static void setCost(DS_Cost cost, int value)
    {
        value*=100;
        CallJavaFunc("setCost", ((int)cost).ToString(), cost.ToString(), value);
    }    

    /// <summary>
    /// DB.LaES2ToDictionary returns false only the first time a given step i is seen, so each
    /// tutorial step is reported once per install, for example as date_3_xinshou.
    /// </summary>
    public static void setTutorEvent(int i)
    {
        if(!DB.LaES2ToDictionary(DBKey.引导,i))
        {
            string id = DateTime.Now.ToString("yyyyMMdd") + "_"; 
            id = id + i + "_" + DS_Event.xinshou;
            CallJavaFunc("setEvent", id);
        }
    }    

    /// <summary>
    /// Builds date_number_eventname, for example date_3_menpai on the third menpai event of the
    /// day. Most cases take the number from a DB counter that resets daily.
    /// </summary>
    public static void setEvent(DS_Event dS_Event)
    {
        M_ZhuJue user =M_ZhuJue.GetEntity(0);
        string id = DateTime.Now.ToString("yyyyMMdd") + "_"; 
        int count;
        switch(dS_Event)
        {            
            // Reads the 人生 counter without incrementing it and appends it directly after the event
            // name with no separator.
            case DS_Event.suishu:
                int level = DB.LoadES2ToInt(DBKey.人生);
                id = id + user.f_old + "_" + dS_Event + level;
                break;
            case DS_Event.siwang:
                id = id + user.f_old + "_" + dS_Event;
                break;
            case DS_Event.duiyou:
                List<M_Npc> npcs = M_Npc.FindEntities(entity => entity.f_isteammate, null, null);                
                id = id + npcs.Count + "_" + dS_Event;
                break;
            // Increments the same 人生 counter that suishu only reads.
            case DS_Event.xinrensheng:
                int exp = DB.LaES2ToInt(DBKey.人生);
                id = id + exp + "_" + dS_Event;
                break;
            case DS_Event.menpai:
                count = DB.LaES2ToInfo(DBKey.门派未完成);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.wugong:
                count = DB.LaES2ToInfo(DBKey.武功数);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.yunbiao:
                count = DB.LaES2ToInfo(DBKey.运镖);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.xuanshang:
                count = DB.LaES2ToInfo(DBKey.悬赏);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.miling:
                count = DB.LaES2ToInfo(DBKey.密令);
                id = id + count + "_" + dS_Event;
                break;
            // Uses the lifetime counter, so unlike the others here this count does not reset each
            // day.
            case DS_Event.chongxue:
                count = DB.LaES2ToInt(DBKey.冲穴);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.wakuang:
                count = DB.LaES2ToInfo(DBKey.挖矿);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.caiyao:
                count = DB.LaES2ToInfo(DBKey.采药);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.dalie:
                count = DB.LaES2ToInfo(DBKey.打猎);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.duanzao:
                count = DB.LaES2ToInfo(DBKey.锻造);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.liandan:
                count = DB.LaES2ToInfo(DBKey.炼丹);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.caifeng:
                count = DB.LaES2ToInfo(DBKey.裁缝);
                id = id + count + "_" + dS_Event;
                break;
            // Sends f_diwei's integer value plus one.
            case DS_Event.jinsheng:
                id = id + ((int)user.f_diwei + 1) + "_" + dS_Event;
                break;
            case DS_Event.mijing:
                count = DB.LaES2ToInfo(DBKey.秘境);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.xingdongli:
                count = DB.LaES2ToInfo(DBKey.广告_行动力);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.tongqian:
                count = DB.LaES2ToInfo(DBKey.广告_钱);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.zhenqi:
                count = DB.LaES2ToInfo(DBKey.广告_真气);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.zaizhan:
                count = DB.LaES2ToInfo(DBKey.广告_高手);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.xisuidan:
                count = DB.LaES2ToInfo(DBKey.广告_洗髓丹);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.baoxiang:
                count = DB.LaES2ToInfo(DBKey.广告_丹药);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.xiaochu:
                count = DB.LaES2ToInfo(DBKey.广告_负面);
                id = id + count + "_" + dS_Event;
                break;
            case DS_Event.hejie:
                count = DB.LaES2ToInfo(DBKey.广告_和解);
                id = id + count + "_" + dS_Event;
                break;

        }
        // An event value with no matching case sends only the date prefix and underscore.
        CallJavaFunc("setEvent", id);
    }    
}
