/*
 * Persists the game's BGDatabase repository to files under Application.persistentDataPath and
 * wraps the ES2 key-value store with typed save, load and counter helpers. The main and backup
 * file names are themselves kept in ES2, so they stay the same across runs. Save, Load, BackUp and
 * LoadBackUp pass the whole repository through BGAddonSaveLoad as one byte array. When no save
 * file exists, InitDB equips eligible NPCs with generated items from recipes and then saves. That
 * gives later loads a file to read. The La helpers read a stored value, update it and write it
 * back in one call.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;
using System.IO;

public static class DB {

    /// <summary>
    /// When false, DebugMessage returns without logging, so all save/load messages stay silent.
    /// </summary>
    public static bool DebugOn = false;

    #region Properties

    /// <summary>
    /// The file name is the text of ID.create(), stored under DBKey.SavePath the first time this is
    /// read, so later reads resolve to the same file. Reading the property can therefore write to
    /// ES2.
    /// </summary>
    private static string FilePath 
    {
        get
        {
            string path;            
            if( ExistsES2(DBKey.SavePath) )
               path = LoadES2ToString(DBKey.SavePath);
            else
            {          
                path = ID.create().ToString();
                SaveES2(DBKey.SavePath,path);
            }
            return Path.Combine(Application.persistentDataPath, path );
        }
    }

    /// <summary>
    /// Uses its own key, DBKey.BackUpPath, so the backup file name is stored separately from the
    /// main save's.
    /// </summary>
    private static string BackUpPath
    {
        get
        {
            string path;            
            if( ExistsES2(DBKey.BackUpPath) )
               path = LoadES2ToString(DBKey.BackUpPath);
            else
            {          
                path = ID.create().ToString();
                SaveES2(DBKey.BackUpPath,path);
            }
            return Path.Combine(Application.persistentDataPath,path );
        }

    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Serializes the entire repository and overwrites any previous file at that path.
    /// </summary>
    public static void Save()
    {
        string path = FilePath;        
        File.WriteAllBytes(path, BGRepo.I.Addons.Get<BGAddonSaveLoad>().Save());
        DebugMessage("Data saved to " + path);
    }

    /// <summary>
    /// With no save file, InitDB seeds the repository and calls Save, so the next Load finds a
    /// file.
    /// </summary>
    public static void Load()
    {
        string path = FilePath;
        if (File.Exists(path))
        {
            BGRepo.I.Addons.Get<BGAddonSaveLoad>().Load(File.ReadAllBytes(path));
            DebugMessage("Data loaded from " + path);       
        }
        else
        {
            InitDB();
            DebugMessage("Loading is skipped cause no save file found at " + path);
        }
    }

    public static void BackUp()
    {
        string path = BackUpPath;        
        File.WriteAllBytes(path, BGRepo.I.Addons.Get<BGAddonSaveLoad>().Save());
        DebugMessage("Data saved to " + path);
    }

    /// <summary>
    /// If the backup is missing, InitDB runs only when the main save file is also absent. Otherwise
    /// the current repository is kept as it is. Reading FilePath here can create the DBKey.SavePath
    /// entry.
    /// </summary>
    public static void LoadBackUp()
    {
        string path = BackUpPath;        
        if(File.Exists(path))
        {
            BGRepo.I.Addons.Get<BGAddonSaveLoad>().Load(File.ReadAllBytes(path));
            DebugMessage("Data loaded from " + path);       
        }
        else
        {
            if (!File.Exists(FilePath))
                InitDB();
            DebugMessage("Loading is skipped cause no save file found at " + path);
        }
    }

    public static void SaveES2(DBKey key, List<string> value)
    {               
        ES2.Save<string>(value,key.ToKeyString());
    }
    
    /// <summary>
    /// A missing key yields a new empty list rather than null.
    /// </summary>
    public static List<string> LoadES2ToList(DBKey key)
    {        
        if(ES2.Exists(key.ToKeyString()))                
            return ES2.LoadList<string>(key.ToKeyString());
        else
            return new List<string>();
    }

    public static void SaveES2(DBKey key,string value)
    {   
        ES2.Save<string>(value,key.ToKeyString());
    }    
    
    /// <summary>
    /// A missing key yields an empty string, so callers that must tell absent from empty check
    /// ExistsES2 first, as FilePath does.
    /// </summary>
    public static string LoadES2ToString(DBKey key)
    {
        if(ES2.Exists(key.ToKeyString()))        
            return ES2.Load<string>(key.ToKeyString());        
        else
            return "";
        
    }

    public static void SaveES2(DBKey key, int value)
    {
        ES2.Save<int>(value, key.ToKeyString());
    }

    /// <summary>
    /// A missing key reads as 0.
    /// </summary>
    public static int LoadES2ToInt(DBKey key)
    {
        if(ES2.Exists(key.ToKeyString()))
            return ES2.Load<int>(key.ToKeyString());
        else
            return 0;        
    }

    public static void SaveES2(DBKey key, bool value)
    {
        ES2.Save<bool>(value,key.ToKeyString());
    }

    /// <summary>
    /// Unlike the other loaders, a missing key reads as true, not false.
    /// </summary>
    public static bool LoadES2ToBool(DBKey key)
    {
        if(ES2.Exists(key.ToKeyString()))
            return ES2.Load<bool>(key.ToKeyString());        
        return true;
    }

    /// <summary>
    /// Daily counter: a stored DS_Info from an earlier day is replaced by a fresh one with value 0.
    /// For example, a stored value of 4 from yesterday gives 1 today, while the same value stored
    /// today gives 5. The incremented result is saved and then returned.
    /// </summary>
    public static int LaES2ToInfo(DBKey key)
    {
        DS_Info info;
        if(ES2.Exists(key.ToKeyString()))
        {
            info = ES2.Load<DS_Info>(key.ToKeyString());
            if (!info.date.Equals(DateTime.Now.ToString("yyyyMMdd")))
                info = new DS_Info();
        }
        else         
            info = new DS_Info();
        
        info.value++;
        ES2.Save<DS_Info>(info, key.ToKeyString());
        return info.value;
    }

    /// <summary>
    /// Lifetime counter with no daily reset: a missing key counts from 0, so the first call returns
    /// 1.
    /// </summary>
    public static int LaES2ToInt(DBKey key)
    {
        int value = 0;
        if(ES2.Exists(key.ToKeyString()))
            value = ES2.Load<int>(key.ToKeyString());
        
        value++;
        ES2.Save<int>(value, key.ToKeyString());
        return value;
    }

    /// <summary>
    /// Returns the flag's value before this call and then sets it to true. For a new dickey, the
    /// first call returns false and every later call returns true. The whole dictionary is
    /// rewritten on each call.
    /// </summary>
    public static bool LaES2ToDictionary(DBKey key, int dickey)
    {
        bool result = false;
        Dictionary<int,bool> D;
        if(ES2.Exists(key.ToKeyString()))        
          D = ES2.LoadDictionary<int,bool>(key.ToKeyString());        
        else        
          D = new Dictionary<int,bool>();
        
        if(D.ContainsKey(dickey))
        {
            result = D[dickey];
            D[dickey] = true;
        }
        else
        {
            result = false;
            D.Add(dickey,true);
        }

        ES2.Save<int,bool>(D, key.ToKeyString());
        return result;
    }

    public static bool ExistsES2(DBKey key)
    {
        return ES2.Exists(key.ToKeyString());
    }
    #endregion

    #region Private Methods

    private static void DebugMessage(string message)
    {
        if (!DebugOn)
            return;
        Debug.Log("SaveLoadManager: " + message);
    }

    #endregion

    /// <summary>
    /// Loading an empty byte array clears the repository; InitDB then re-seeds it and saves,
    /// replacing the main save file.
    /// </summary>
    public static void Clear()
    {        
        BGRepo.I.Addons.Get<BGAddonSaveLoad>().Load(new byte[0]);
        InitDB();
    }

    /// <summary>
    /// For each NPC whose f_type is 普通, 龙套 or 野怪, the weapon and armour are built from the
    /// M_PeiFang recipe whose f_chanwuname matches the NPC's item name. Each is tagged with the
    /// NPC's f_name, its f_zhuangbeiid is stored on the NPC, and it is equipped. The optional
    /// f_otherwuqiname item is only created and tagged, not equipped. All changes are saved at the
    /// end.
    /// </summary>
    public static void InitDB()
    {
        M_Npc.ForEachEntity((entity) =>{
            
            if(entity.f_type.Equals(JueSeType.普通) || entity.f_type.Equals(JueSeType.龙套) || entity.f_type.Equals(JueSeType.野怪))
            {
                
                M_XingNang xingnang = newItem(M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_wuqiname)));
                xingnang.f_juesename = entity.f_name;
                entity.f_wuqingid = xingnang.f_zhuangbeiid;
                entity.ChangeZhuangBei(null,xingnang);

                xingnang = newItem(M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_fangjuname)));
                xingnang.f_juesename = entity.f_name;
                entity.f_fangjuid = xingnang.f_zhuangbeiid;
                entity.ChangeZhuangBei(null,xingnang);

                if(!string.IsNullOrEmpty(entity.f_otherwuqiname))
                {
                    xingnang = newItem(M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_otherwuqiname)));
                    xingnang.f_juesename = entity.f_name;
                }

                GongLi.Count(entity);
            }    
        },null,null);
        DB.Save();
    }

    /// <summary>
    /// Copies the product fields from the recipe and sets f_name and f_zhuangbeiid from
    /// ID.create(). Integer Random.Range excludes its maximum, hence the +1. For example,
    /// f_zhushuxingmin 5 and f_zhushuxingmax 8 give a main stat from 5 to 8 inclusive.
    /// </summary>
    static M_XingNang newItem(M_PeiFang peiFang)
    {
        M_XingNang item = M_XingNang.NewEntity();
        item.f_name = ID.create().ToString();
        item.f_daojuname = peiFang.f_chanwuname;        
        item.f_qty = peiFang.f_chanwuqty;
        item.f_type = peiFang.f_chanwutype;
        item.f_rare = peiFang.f_chanwurare;
        item.f_zhuangbeiid = ID.create();
        item.f_zhushuxing = UnityEngine.Random.Range(peiFang.f_zhushuxingmin,peiFang.f_zhushuxingmax+1);
      
        // Pool of the four secondary stat names. Each stat rolled below is removed so the
        // extra-stat loop cannot pick it again.
        List<string> tempList = new List<string>(new string[]{"lvli","gengu","tipo","shenfa"}) ;

        // Each stat whose f_guding_ flag is set is always rolled within the f_fujiavalue range and
        // taken out of the pool.
        if(peiFang.f_guding_lv)
        {
            item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);      
            tempList.Remove("lvli");
        }                    

        if(peiFang.f_guding_gengu)
        {
            item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);      
            tempList.Remove("gengu");
        }
            
        if(peiFang.f_guding_tipo)
        {
            item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);                 
            tempList.Remove("tipo");
        }

        if(peiFang.f_guding_shenfa)
        {
            item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);  
            tempList.Remove("shenfa");
        }

        // Draws qty extra stats from what remains in the pool. For example, with only f_guding_lv
        // set the pool holds gengu, tipo and shenfa, and qty 2 rolls two different stats among
        // them.
        int qty = UnityEngine.Random.Range(peiFang.f_fujiaqtymin,peiFang.f_fujiaqtymax+1);
        if(qty>0)
        {            
            for(int i = 0; i < qty; i ++)
            {
                int randomIndex = UnityEngine.Random.Range(0,tempList.Count);
                if(tempList[randomIndex].Equals("lvli"))                
                    item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1); 

                else if(tempList[randomIndex].Equals("gengu"))                
                    item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);
                
                else if(tempList[randomIndex].Equals("tipo"))                
                    item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);
                
                else if(tempList[randomIndex].Equals("shenfa"))                
                    item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin,peiFang.f_fujiavaluemax+1);
                
                // Removing the drawn name means the loop gives each stat at most one roll.
                tempList.RemoveAt(randomIndex);
            }
        }

        return item;
    }    
}
