/*
 * Gives typed access to the rows of one BGDatabase table (meta) of items, cached in MetaDefault
 * and fetched again from BGRepo.I by id once the cached meta reports IsDeleted. Each instance is a
 * handle to one row: every property reads or writes the value at this entity's Index through a
 * static field object, which is looked up by id on MetaDefault and cached the same way. The static
 * search and lookup methods forward to the meta and cast what it returns to M_GItem. The nested
 * Factory builds M_GItem objects for a given meta, which gives outside code a way to reach the
 * private constructors. CountEntities and every static helper go through MetaDefault, so each call
 * first checks the cached meta.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// <summary>
/// Declares no instance fields of its own, so the column values are held by the field objects and
/// reached through the Index that BGEntity supplies.
/// </summary>
public class M_GItem : BGEntity
{
    /************************************ Meta fiedls **************/
    static BGMetaRow _metaDefault ;
        
    // by id
    public static BGMetaRow MetaDefault => _metaDefault!=null && !_metaDefault.IsDeleted ? _metaDefault : (_metaDefault=(BGMetaRow) BGRepo.I.GetMeta(new BGId (4753460956286255096L,6742134482204574625L)));


    
    
    
    /************************************ Static Fields ************/
    public static BGRepoEvents Events => BGRepo.I.Events;
    
    /// <summary>
    /// Reads through MetaDefault on each access, so the count comes from the current meta even
    /// after the cached one has been deleted and fetched again.
    /// </summary>
    public static int CountEntities => MetaDefault.CountEntities;
    
    
    /// <summary>
    /// Indexes the static _f_name field object with this row's Index, so a write is seen by every
    /// M_GItem handle that shares that Index.
    /// </summary>
    public  String f_name
    {
       get { return _f_name[Index];}
       set {  _f_name[Index]=value;}
    }
    
    /// <summary>
    /// Works like f_name but goes through a BGFieldString field object with its own id.
    /// </summary>
    public  String f_chnname
    {
       get { return _f_chnname[Index];}
       set {  _f_chnname[Index]=value;}
    }
    
    public  ItemType f_type
    {
       // The setter hands the ItemType value straight to the enum field, and the getter casts the
       // stored value back to ItemType.
       get { return (ItemType) _f_type[Index];}
       set {  _f_type[Index]=value;}
    }
    
    public  ItemRare f_rare
    {
       // Uses the same casting pattern as f_type, with ItemRare as the target type.
       get { return (ItemRare) _f_rare[Index];}
       set {  _f_rare[Index]=value;}
    }
    
    public  UseType f_usetype
    {
       // Uses the same casting pattern as f_type, with UseType as the target type.
       get { return (UseType) _f_usetype[Index];}
       set {  _f_usetype[Index]=value;}
    }
    
    /// <summary>
    /// Reads a float column. The other numeric properties follow the same pattern with BGFieldFloat
    /// or BGFieldInt.
    /// </summary>
    public  float f_usevalue
    {
       get { return _f_usevalue[Index];}
       set {  _f_usevalue[Index]=value;}
    }
    
    public  String f_usestring
    {
       get { return _f_usestring[Index];}
       set {  _f_usestring[Index]=value;}
    }
    
    /// <summary>
    /// Reads an int from a field separate from f_usevalue, so each of the two can be set without
    /// changing the other.
    /// </summary>
    public  int f_usevalue2
    {
       get { return _f_usevalue2[Index];}
       set {  _f_usevalue2[Index]=value;}
    }
    
    public  String f_desc
    {
       get { return _f_desc[Index];}
       set {  _f_desc[Index]=value;}
    }
    
    public  String f_png
    {
       get { return _f_png[Index];}
       set {  _f_png[Index]=value;}
    }
    
    public  float f_ccost
    {
       get { return _f_ccost[Index];}
       set {  _f_ccost[Index]=value;}
    }
    
    /// <summary>
    /// Opens a run of six int properties, each backed by its own BGFieldInt field object with its
    /// own id.
    /// </summary>
    public  int f_xianzhi_lvli
    {
       get { return _f_xianzhi_lvli[Index];}
       set {  _f_xianzhi_lvli[Index]=value;}
    }
    
    public  int f_xianzhi_gengu
    {
       get { return _f_xianzhi_gengu[Index];}
       set {  _f_xianzhi_gengu[Index]=value;}
    }
    
    public  int f_xianzhi_tipo
    {
       get { return _f_xianzhi_tipo[Index];}
       set {  _f_xianzhi_tipo[Index]=value;}
    }
    
    public  int f_xianzhi_shenfa
    {
       get { return _f_xianzhi_shenfa[Index];}
       set {  _f_xianzhi_shenfa[Index]=value;}
    }
    
    public  int f_xianzhi_xiuwei
    {
       get { return _f_xianzhi_xiuwei[Index];}
       set {  _f_xianzhi_xiuwei[Index]=value;}
    }
    
    public  int f_xianzhi_jingtong
    {
       get { return _f_xianzhi_jingtong[Index];}
       set {  _f_xianzhi_jingtong[Index]=value;}
    }
    
           
    // get field by code name (auto mapped)
    static BGFieldEntityName _ufle12jhs77_f_name;
    /// <summary>
    /// Gets the entity-name field object the first time it is needed and keeps it until the repo
    /// marks it deleted.
    /// </summary>
    public static BGFieldEntityName _f_name
    {
       get
       {
          // Looks the field up again when the cache is empty or IsDeleted is true, so a stale
          // handle is not kept after the field is removed. The cast throws if the field with this
          // id is of a different field type.
          if(_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name=(BGFieldEntityName)MetaDefault.GetField(new BGId (5618971132732754844ul,17562111816755831708ul), true);
          return _ufle12jhs77_f_name;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldString _ufle12jhs77_f_chnname;
    public static BGFieldString _f_chnname
    {
       get
       {
          // Follows the same cache-then-fetch pattern as _f_name. All the field getters below
          // differ only in the field type and the id they pass.
          if(_ufle12jhs77_f_chnname==null || _ufle12jhs77_f_chnname.IsDeleted) _ufle12jhs77_f_chnname=(BGFieldString)MetaDefault.GetField(new BGId (4750676756480037698ul,9648873589387841450ul), true);
          return _ufle12jhs77_f_chnname;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldEnum _ufle12jhs77_f_type;
    public static BGFieldEnum _f_type
    {
       get
       {
          // The three enum fields are looked up as BGFieldEnum. The matching properties above do
          // the cast to their own enum types.
          if(_ufle12jhs77_f_type==null || _ufle12jhs77_f_type.IsDeleted) _ufle12jhs77_f_type=(BGFieldEnum)MetaDefault.GetField(new BGId (5692347463111479570ul,10822424621895970458ul), true);
          return _ufle12jhs77_f_type;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldEnum _ufle12jhs77_f_rare;
    public static BGFieldEnum _f_rare
    {
       get
       {
          if(_ufle12jhs77_f_rare==null || _ufle12jhs77_f_rare.IsDeleted) _ufle12jhs77_f_rare=(BGFieldEnum)MetaDefault.GetField(new BGId (5002934694286588357l,4198763256622757817l), true);
          return _ufle12jhs77_f_rare;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldEnum _ufle12jhs77_f_usetype;
    public static BGFieldEnum _f_usetype
    {
       get
       {
          if(_ufle12jhs77_f_usetype==null || _ufle12jhs77_f_usetype.IsDeleted) _ufle12jhs77_f_usetype=(BGFieldEnum)MetaDefault.GetField(new BGId (5089503754449791306ul,14870362908603505026ul), true);
          return _ufle12jhs77_f_usetype;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldFloat _ufle12jhs77_f_usevalue;
    public static BGFieldFloat _f_usevalue
    {
       get
       {
          // Holds the float field behind f_usevalue. If its id matches a field of a different
          // type, the cast throws.
          if(_ufle12jhs77_f_usevalue==null || _ufle12jhs77_f_usevalue.IsDeleted) _ufle12jhs77_f_usevalue=(BGFieldFloat)MetaDefault.GetField(new BGId (4643694918394553812l,256349384983357880l), true);
          return _ufle12jhs77_f_usevalue;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldString _ufle12jhs77_f_usestring;
    public static BGFieldString _f_usestring
    {
       get
       {
          if(_ufle12jhs77_f_usestring==null || _ufle12jhs77_f_usestring.IsDeleted) _ufle12jhs77_f_usestring=(BGFieldString)MetaDefault.GetField(new BGId (5323694965303425191ul,10447070032595792296ul), true);
          return _ufle12jhs77_f_usestring;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_usevalue2;
    public static BGFieldInt _f_usevalue2
    {
       get
       {
          if(_ufle12jhs77_f_usevalue2==null || _ufle12jhs77_f_usevalue2.IsDeleted) _ufle12jhs77_f_usevalue2=(BGFieldInt)MetaDefault.GetField(new BGId (5189823138710813604l,4237629639978424742l), true);
          return _ufle12jhs77_f_usevalue2;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldString _ufle12jhs77_f_desc;
    public static BGFieldString _f_desc
    {
       get
       {
          if(_ufle12jhs77_f_desc==null || _ufle12jhs77_f_desc.IsDeleted) _ufle12jhs77_f_desc=(BGFieldString)MetaDefault.GetField(new BGId (4754921444542240830l,5252483733011506848l), true);
          return _ufle12jhs77_f_desc;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldString _ufle12jhs77_f_png;
    public static BGFieldString _f_png
    {
       get
       {
          if(_ufle12jhs77_f_png==null || _ufle12jhs77_f_png.IsDeleted) _ufle12jhs77_f_png=(BGFieldString)MetaDefault.GetField(new BGId (4968518206755974584ul,15864470315121830294ul), true);
          return _ufle12jhs77_f_png;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldFloat _ufle12jhs77_f_ccost;
    public static BGFieldFloat _f_ccost
    {
       get
       {
          if(_ufle12jhs77_f_ccost==null || _ufle12jhs77_f_ccost.IsDeleted) _ufle12jhs77_f_ccost=(BGFieldFloat)MetaDefault.GetField(new BGId (5358922256315662304ul,14298505253376024999ul), true);
          return _ufle12jhs77_f_ccost;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_lvli;
    public static BGFieldInt _f_xianzhi_lvli
    {
       get
       {
          // Each getter caches into its own static slot, so getters never share a cached field
          // object.
          if(_ufle12jhs77_f_xianzhi_lvli==null || _ufle12jhs77_f_xianzhi_lvli.IsDeleted) _ufle12jhs77_f_xianzhi_lvli=(BGFieldInt)MetaDefault.GetField(new BGId (4753503791554940302l,9206299082512128411l), true);
          return _ufle12jhs77_f_xianzhi_lvli;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_gengu;
    public static BGFieldInt _f_xianzhi_gengu
    {
       get
       {
          if(_ufle12jhs77_f_xianzhi_gengu==null || _ufle12jhs77_f_xianzhi_gengu.IsDeleted) _ufle12jhs77_f_xianzhi_gengu=(BGFieldInt)MetaDefault.GetField(new BGId (4840454046855286416ul,15874045428662419340ul), true);
          return _ufle12jhs77_f_xianzhi_gengu;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_tipo;
    public static BGFieldInt _f_xianzhi_tipo
    {
       get
       {
          if(_ufle12jhs77_f_xianzhi_tipo==null || _ufle12jhs77_f_xianzhi_tipo.IsDeleted) _ufle12jhs77_f_xianzhi_tipo=(BGFieldInt)MetaDefault.GetField(new BGId (4656300428064085125ul,10341352633192386998ul), true);
          return _ufle12jhs77_f_xianzhi_tipo;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_shenfa;
    public static BGFieldInt _f_xianzhi_shenfa
    {
       get
       {
          if(_ufle12jhs77_f_xianzhi_shenfa==null || _ufle12jhs77_f_xianzhi_shenfa.IsDeleted) _ufle12jhs77_f_xianzhi_shenfa=(BGFieldInt)MetaDefault.GetField(new BGId (5527597630206591411ul,13500003036931612571ul), true);
          return _ufle12jhs77_f_xianzhi_shenfa;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_xiuwei;
    public static BGFieldInt _f_xianzhi_xiuwei
    {
       get
       {
          if(_ufle12jhs77_f_xianzhi_xiuwei==null || _ufle12jhs77_f_xianzhi_xiuwei.IsDeleted) _ufle12jhs77_f_xianzhi_xiuwei=(BGFieldInt)MetaDefault.GetField(new BGId (5437213575667803300ul,14330509003646523279ul), true);
          return _ufle12jhs77_f_xianzhi_xiuwei;
       }
    }
    
    // get field by code name (auto mapped)
    static BGFieldInt _ufle12jhs77_f_xianzhi_jingtong;
    public static BGFieldInt _f_xianzhi_jingtong
    {
       get
       {
          if(_ufle12jhs77_f_xianzhi_jingtong==null || _ufle12jhs77_f_xianzhi_jingtong.IsDeleted) _ufle12jhs77_f_xianzhi_jingtong=(BGFieldInt)MetaDefault.GetField(new BGId (5219894556992082415l,7835087515504004541l), true);
          return _ufle12jhs77_f_xianzhi_jingtong;
       }
    }
    
    
    

    
    
    /************************************ constructors **************/
    // new entity
    M_GItem():base(MetaDefault)
    {            
    }    
        
    // restore
    M_GItem(BGId id):base(MetaDefault, id)
    {            
    }    
        
    // meta
    M_GItem(BGMetaEntity meta):base(meta)
    {            
    }    

    // meta
    M_GItem(BGMetaEntity meta, BGId id):base(meta, id)
    {            
    }    
    

    
    /************************************ Static methods ************/

    
    static readonly List<BGEntity> _find_Entities_Result=new List<BGEntity>();
    /// <summary>
    /// A null filter matches every entity, so the result is whatever entity the meta's FindEntity
    /// yields first.
    /// </summary>
    public static M_GItem FindEntity(Predicate<M_GItem> filter)
    {
        // Because of the as cast, the result is null both when nothing matches and when the found
        // entity is not an M_GItem.
        return MetaDefault.FindEntity((BGEntity entity)=> filter==null || filter((M_GItem) entity)) as M_GItem;
    }
    
    // never returns null
    public static List<M_GItem> FindEntities(Predicate<M_GItem> filter, List<M_GItem> result = null, Comparison<M_GItem> sort=null)
    {
        // Appends to the list the caller passes in without clearing it. For example, a list that
        // already holds 2 items and a search that matches 3 entities returns the same list holding
        // 5.
        result = result ?? new List<M_GItem>();
        // Clears the shared static buffer first, so nothing left over from an earlier call is
        // copied into this result.
        _find_Entities_Result.Clear();        
        // The filter and sort are wrapped so they receive M_GItem, and null stays null so the meta
        // can apply no filter or no ordering.
        MetaDefault.FindEntities(filter==null?null:(BGEntity e)=>filter((M_GItem) e), _find_Entities_Result, sort==null?null:(BGEntity e1,BGEntity e2)=>sort((M_GItem)e1,(M_GItem)e2));
        // With zero matches, nothing is copied and the caller's list comes back unchanged, or
        // empty if a new list was created.
        if (_find_Entities_Result.Count != 0)
        {
            for (int i = 0; i < _find_Entities_Result.Count; i++)
            {
                // Copies in the order the meta put into the buffer, so any sort the caller passes
                // in is kept.
                result.Add((M_GItem) _find_Entities_Result[i]);
            }
            // Empties the buffer after copying, so the static list does not keep references to the
            // entities it returned.
            _find_Entities_Result.Clear();
        }
                
        return result;
    }    
    
    /// <summary>
    /// The action is called once for each entity that passes the filter, so it must not be null
    /// when any entity matches.
    /// </summary>
    public static void ForEachEntity(Action<M_GItem> action, Predicate<M_GItem> filter=null, Comparison<M_GItem> sort=null)
    {        
        // Each delegate the caller passes in gets a wrapper that casts BGEntity to M_GItem. A null
        // filter or sort is passed as null.
        MetaDefault.ForEachEntity((BGEntity entity) =>action((M_GItem)entity),filter==null?null:(BGEntity entity)=>filter((M_GItem) entity), sort==null?null:(BGEntity e1,BGEntity e2)=>sort((M_GItem)e1,(M_GItem)e2));
    }    
    
    public static M_GItem GetEntity(BGId entityId)
    {
        // Uses a direct cast, so a returned entity that is not an M_GItem throws
        // InvalidCastException instead of giving null as FindEntity does.
        return (M_GItem) MetaDefault.GetEntity(entityId);
    }    
    
    public static M_GItem GetEntity(int index)
    {
        // Looks the entity up by its position in the meta's indexer, not by id. The cast works the
        // same way as in the id overload.
        return (M_GItem) MetaDefault[index];
    }

    public static M_GItem GetEntity(string entityName)
    {
        // Looks the entity up by name in the meta. The cast works the same way as in the other
        // GetEntity overloads.
        return (M_GItem) MetaDefault.GetEntity(entityName);
    }    
        
    /// <summary>
    /// The meta creates the row, and the cast expects it to hand back an M_GItem instance, as the
    /// nested Factory produces.
    /// </summary>
    public static M_GItem NewEntity()
    {
         return (M_GItem)MetaDefault.NewEntity();         
    }

    #region PFS
    #region Factories
    /// <summary>
    /// Creates one factory instance for each of 44 entity classes, _factory0 through _factory43,
    /// when this class's static fields are initialized.
    /// </summary>
    static readonly M_ZhuJue.Factory _factory0_PFS=new M_ZhuJue.Factory();
    static readonly M_XingNang.Factory _factory1_PFS=new M_XingNang.Factory();
    static readonly M_ShangBing.Factory _factory2_PFS=new M_ShangBing.Factory();
    static readonly M_JSWugong.Factory _factory3_PFS=new M_JSWugong.Factory();
    static readonly M_GWuGong.Factory _factory4_PFS=new M_GWuGong.Factory();
    static readonly M_GWuGongDetail.Factory _factory5_PFS=new M_GWuGongDetail.Factory();
    /// <summary>
    /// Holds an instance of this class's own nested Factory, built the same way as the others in
    /// the list.
    /// </summary>
    static readonly M_GItem.Factory _factory6_PFS=new M_GItem.Factory();
    static readonly M_GArea.Factory _factory7_PFS=new M_GArea.Factory();
    static readonly M_GNpc.Factory _factory8_PFS=new M_GNpc.Factory();
    static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS=new M_GNpcJiaRuTiaoJian.Factory();
    static readonly M_GNpcAttribute.Factory _factory10_PFS=new M_GNpcAttribute.Factory();
    static readonly M_GNpcWuGong.Factory _factory11_PFS=new M_GNpcWuGong.Factory();
    static readonly M_GNpcXieDai.Factory _factory12_PFS=new M_GNpcXieDai.Factory();
    static readonly M_RenWu.Factory _factory13_PFS=new M_RenWu.Factory();
    static readonly M_Area.Factory _factory14_PFS=new M_Area.Factory();
    static readonly M_QingYuan.Factory _factory15_PFS=new M_QingYuan.Factory();
    static readonly M_Npc.Factory _factory16_PFS=new M_Npc.Factory();
    static readonly M_JiGou.Factory _factory17_PFS=new M_JiGou.Factory();
    static readonly M_Life.Factory _factory18_PFS=new M_Life.Factory();
    static readonly M_GLianSuo.Factory _factory19_PFS=new M_GLianSuo.Factory();
    static readonly M_GShangBing.Factory _factory20_PFS=new M_GShangBing.Factory();
    static readonly M_PeiFang.Factory _factory21_PFS=new M_PeiFang.Factory();
    static readonly M_GYaoQing.Factory _factory22_PFS=new M_GYaoQing.Factory();
    static readonly M_JiaoXue.Factory _factory23_PFS=new M_JiaoXue.Factory();
    static readonly M_CaiJi.Factory _factory24_PFS=new M_CaiJi.Factory();
    static readonly M_AttackArea.Factory _factory25_PFS=new M_AttackArea.Factory();
    static readonly M_Xing.Factory _factory26_PFS=new M_Xing.Factory();
    static readonly M_Ming.Factory _factory27_PFS=new M_Ming.Factory();
    static readonly M_ChuanShou.Factory _factory28_PFS=new M_ChuanShou.Factory();
    static readonly M_Shop.Factory _factory29_PFS=new M_Shop.Factory();
    static readonly M_GWeiLi.Factory _factory30_PFS=new M_GWeiLi.Factory();
    static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS=new M_GQingJiaoPeiFang.Factory();
    static readonly M_MingZi.Factory _factory32_PFS=new M_MingZi.Factory();
    static readonly M_TouXiang.Factory _factory33_PFS=new M_TouXiang.Factory();
    static readonly M_JingMai.Factory _factory34_PFS=new M_JingMai.Factory();
    static readonly M_GNPCWuGongType.Factory _factory35_PFS=new M_GNPCWuGongType.Factory();
    static readonly M_MuBiao.Factory _factory36_PFS=new M_MuBiao.Factory();
    static readonly M_ChengHao.Factory _factory37_PFS=new M_ChengHao.Factory();
    static readonly M_NpcGongLi.Factory _factory38_PFS=new M_NpcGongLi.Factory();
    static readonly M_XiaKeDao.Factory _factory39_PFS=new M_XiaKeDao.Factory();
    static readonly M_MenPaiInfo.Factory _factory40_PFS=new M_MenPaiInfo.Factory();
    static readonly M_Ads.Factory _factory41_PFS=new M_Ads.Factory();
    static readonly M_QYTemp.Factory _factory42_PFS=new M_QYTemp.Factory();
    static readonly M_GCdKey.Factory _factory43_PFS=new M_GCdKey.Factory();
    #endregion
    #endregion
    
        
    /// <summary>
    /// Implements BGEntity.EntityFactory so that a meta can build M_GItem objects, with one
    /// overload for new rows and one for rows restored by id.
    /// </summary>
    public class Factory: BGEntity.EntityFactory
    {

        public BGEntity NewEntity(BGMetaEntity meta)
        {
            // Passes the given meta to the private constructor, which passes it on to the BGEntity
            // base.
            return new M_GItem(meta);
        }        
        
        public BGEntity NewEntity(BGMetaEntity meta, BGId id)
        {
            // Passes the given meta and id to the base, for rebuilding a row that already has an
            // id.
            return new M_GItem(meta, id);
        }      
    }
    
}
