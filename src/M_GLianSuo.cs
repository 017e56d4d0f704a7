/*
 * Gives typed, row-by-row access to one BGDatabase table, the meta found by a fixed BGId, as
 * M_GLianSuo objects. Each instance property reads or writes one column at this entity's Index
 * through a static field object. That field object is looked up from MetaDefault on first use, and
 * looked up again if the cached one has since been marked deleted. The static Find and Get methods
 * forward to MetaDefault and cast each BGEntity it hands back to M_GLianSuo. Instances come from
 * the private constructors, reached through the nested Factory, while NewEntity asks the meta to
 * create one.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
public partial class M_GLianSuo : BGEntity
{
   
   #region Init
   /// <summary>
   /// Cached meta; it stays null until MetaDefault is first read.
   /// </summary>
   private static BGMetaRow _metaDefault;
   public static BGMetaRow MetaDefault
   {
      // Reuses the cached meta unless it is null or marked deleted, in which case it fetches it
      // again from the repository singleton; the assignment inside the conditional both stores and
      // returns the new value.
      get{ return _metaDefault!=null && !_metaDefault.IsDeleted? _metaDefault: (_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5741241651598888803ul, 15408776208156651654ul)));}
   }
   /// <summary>
   /// Returns the event hub of the shared repository, which is not limited to this table.
   /// </summary>
   public static BGRepoEvents Events{ get { return BGRepo.I.Events; } }
   #endregion
   
   #region Entities
   
   /// <summary>
   /// Reads through MetaDefault, so asking for the count can trigger the meta lookup.
   /// </summary>
   public static int CountEntities{ get { return MetaDefault.CountEntities; } }	
   #endregion
   
   #region Fields
   /// <summary>
   /// Index selects this entity's row inside the field's storage, so the value lives in the field
   /// object and not in this instance.
   /// </summary>
   public string f_name
   {
      // DebuggerHidden keeps the debugger from stepping into these one-line accessors.
      [DebuggerHidden]
      get { return _f_name[Index];}
      [DebuggerHidden]
      set { _f_name[Index]=value; }
   }
   public static BGFieldEntityName _f_name
   { 
      [DebuggerHidden]
      get
      {
         // Same caching as MetaDefault: the field is looked up by id on the first call and again
         // whenever the cached object reports IsDeleted; the cast throws if the field found is not
         // a BGFieldEntityName.
         if(__f_name == null || __f_name.IsDeleted) __f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(4634765532684828336L, 4792106167155483809L), true);
         return __f_name;
      }
   }
   /// <summary>
   /// Cache for _f_name; null until first use.
   /// </summary>
   private static BGFieldEntityName __f_name;
   
      
   public string f_chnname
   {
      [DebuggerHidden]
      get { return _f_chnname[Index];}
      [DebuggerHidden]
      set { _f_chnname[Index]=value; }
   }
   public static BGFieldString _f_chnname
   { 
      [DebuggerHidden]
      get
      {
         // Same lookup and re-lookup as _f_name, cast to BGFieldString.
         if(__f_chnname == null || __f_chnname.IsDeleted) __f_chnname = (BGFieldString)MetaDefault.GetField(new BGId(5463384282179970028ul, 15751157890789162897ul), true);
         return __f_chnname;
      }
   }
   private static BGFieldString __f_chnname;
   
      
   /// <summary>
   /// Integer column, read and written at this entity's Index like f_name.
   /// </summary>
   public int f_qty
   {
      [DebuggerHidden]
      get { return _f_qty[Index];}
      [DebuggerHidden]
      set { _f_qty[Index]=value; }
   }
   public static BGFieldInt _f_qty
   { 
      [DebuggerHidden]
      get
      {
         if(__f_qty == null || __f_qty.IsDeleted) __f_qty = (BGFieldInt)MetaDefault.GetField(new BGId(5172597425346358763ul, 13181855656010600832ul), true);
         return __f_qty;
      }
   }
   private static BGFieldInt __f_qty;
   
      
   public string f_desc
   {
      [DebuggerHidden]
      get { return _f_desc[Index];}
      [DebuggerHidden]
      set { _f_desc[Index]=value; }
   }
   public static BGFieldString _f_desc
   { 
      [DebuggerHidden]
      get
      {
         if(__f_desc == null || __f_desc.IsDeleted) __f_desc = (BGFieldString)MetaDefault.GetField(new BGId(4836380217025251943ul, 16526425491239833732ul), true);
         return __f_desc;
      }
   }
   private static BGFieldString __f_desc;
   
      
   /// <summary>
   /// The field holds values as Enum: the getter casts the stored value to LianSuoType and the
   /// setter boxes the value back to Enum.
   /// </summary>
   public LianSuoType f_qtytype
   {
      [DebuggerHidden]
      get { return (LianSuoType)_f_qtytype[Index];}
      [DebuggerHidden]
      set { _f_qtytype[Index]=(Enum)value; }
   }
   public static BGFieldEnum _f_qtytype
   { 
      [DebuggerHidden]
      get
      {
         if(__f_qtytype == null || __f_qtytype.IsDeleted) __f_qtytype = (BGFieldEnum)MetaDefault.GetField(new BGId(5592403550898997794L, 1109074234515512984L), true);
         return __f_qtytype;
      }
   }
   private static BGFieldEnum __f_qtytype;
   
      
   public int f_lv
   {
      [DebuggerHidden]
      get { return _f_lv[Index];}
      [DebuggerHidden]
      set { _f_lv[Index]=value; }
   }
   public static BGFieldInt _f_lv
   { 
      [DebuggerHidden]
      get
      {
         if(__f_lv == null || __f_lv.IsDeleted) __f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(5747642800111179993ul, 12638827272693430438ul), true);
         return __f_lv;
      }
   }
   private static BGFieldInt __f_lv;
   
      
   public string f_png
   {
      [DebuggerHidden]
      get { return _f_png[Index];}
      [DebuggerHidden]
      set { _f_png[Index]=value; }
   }
   public static BGFieldString _f_png
   { 
      [DebuggerHidden]
      get
      {
         if(__f_png == null || __f_png.IsDeleted) __f_png = (BGFieldString)MetaDefault.GetField(new BGId(4872718949591587625ul, 13385892766694949026ul), true);
         return __f_png;
      }
   }
   private static BGFieldString __f_png;
   
      
   /// <summary>
   /// Same Enum boxing as f_qtytype, with LianSuo_MP as the value type.
   /// </summary>
   public LianSuo_MP f_menpai
   {
      [DebuggerHidden]
      get { return (LianSuo_MP)_f_menpai[Index];}
      [DebuggerHidden]
      set { _f_menpai[Index]=(Enum)value; }
   }
   public static BGFieldEnum _f_menpai
   { 
      [DebuggerHidden]
      get
      {
         if(__f_menpai == null || __f_menpai.IsDeleted) __f_menpai = (BGFieldEnum)MetaDefault.GetField(new BGId(5532346395220212273L, 1189841896720080815L), true);
         return __f_menpai;
      }
   }
   private static BGFieldEnum __f_menpai;
   
      
   /// <summary>
   /// Same Enum boxing as f_qtytype, with LianSuo_FG as the value type.
   /// </summary>
   public LianSuo_FG f_fengge
   {
      [DebuggerHidden]
      get { return (LianSuo_FG)_f_fengge[Index];}
      [DebuggerHidden]
      set { _f_fengge[Index]=(Enum)value; }
   }
   public static BGFieldEnum _f_fengge
   { 
      [DebuggerHidden]
      get
      {
         if(__f_fengge == null || __f_fengge.IsDeleted) __f_fengge = (BGFieldEnum)MetaDefault.GetField(new BGId(5453711188127566186L, 6394615151481878435L), true);
         return __f_fengge;
      }
   }
   private static BGFieldEnum __f_fengge;
   
      
   /// <summary>
   /// Integer column, stored the same way as f_qty.
   /// </summary>
   public int f_nextqty
   {
      [DebuggerHidden]
      get { return _f_nextqty[Index];}
      [DebuggerHidden]
      set { _f_nextqty[Index]=value; }
   }
   public static BGFieldInt _f_nextqty
   { 
      [DebuggerHidden]
      get
      {
         if(__f_nextqty == null || __f_nextqty.IsDeleted) __f_nextqty = (BGFieldInt)MetaDefault.GetField(new BGId(5565564931443051352ul, 11199256585308704940ul), true);
         return __f_nextqty;
      }
   }
   private static BGFieldInt __f_nextqty;
   
      
   /// <summary>
   /// Float column; f_value2 below works the same way.
   /// </summary>
   public float f_value1
   {
      [DebuggerHidden]
      get { return _f_value1[Index];}
      [DebuggerHidden]
      set { _f_value1[Index]=value; }
   }
   public static BGFieldFloat _f_value1
   { 
      [DebuggerHidden]
      get
      {
         if(__f_value1 == null || __f_value1.IsDeleted) __f_value1 = (BGFieldFloat)MetaDefault.GetField(new BGId(4716315446232590938L, 8716524884427953575L), true);
         return __f_value1;
      }
   }
   private static BGFieldFloat __f_value1;
   
      
   public float f_value2
   {
      [DebuggerHidden]
      get { return _f_value2[Index];}
      [DebuggerHidden]
      set { _f_value2[Index]=value; }
   }
   public static BGFieldFloat _f_value2
   { 
      [DebuggerHidden]
      get
      {
         if(__f_value2 == null || __f_value2.IsDeleted) __f_value2 = (BGFieldFloat)MetaDefault.GetField(new BGId(5188525973697496953ul, 16789152087465377411ul), true);
         return __f_value2;
      }
   }
   private static BGFieldFloat __f_value2;
   
      
   /// <summary>
   /// Same Enum boxing as f_qtytype, with BeiDongType as the value type.
   /// </summary>
   public BeiDongType f_beidong
   {
      [DebuggerHidden]
      get { return (BeiDongType)_f_beidong[Index];}
      [DebuggerHidden]
      set { _f_beidong[Index]=(Enum)value; }
   }
   public static BGFieldEnum _f_beidong
   { 
      [DebuggerHidden]
      get
      {
         if(__f_beidong == null || __f_beidong.IsDeleted) __f_beidong = (BGFieldEnum)MetaDefault.GetField(new BGId(5002130123075031297L, 7418141442583612323L), true);
         return __f_beidong;
      }
   }
   private static BGFieldEnum __f_beidong;
   
      
   #endregion

   #region constructors
   /// <summary>
   /// The constructors are private, so code outside this class gets instances only through
   /// NewEntity, the Find and Get methods or the nested Factory; this one binds to MetaDefault.
   /// </summary>
   private M_GLianSuo():base(MetaDefault)
   {
   }

   private M_GLianSuo(BGId id):base(MetaDefault, id)
   {
   }
   /// <summary>
   /// Takes an explicit meta instead of MetaDefault, which is the form the Factory uses.
   /// </summary>
   private M_GLianSuo( BGMetaEntity meta):base(meta)
   {
   }
   
   private M_GLianSuo(BGMetaEntity meta, BGId id):base(meta, id)	{	}
   #endregion
   #region Find
   
   /// <summary>
   ///  Finds and returns first entity that matches given filter or null. Filter can be null.
   /// </summary>
   public static M_GLianSuo FindEntity(Predicate<M_GLianSuo> filter)
   {
      // The filter is wrapped so that a null filter matches every entity, which makes the result
      // the first entity the meta checks; "as" gives null both when nothing matches and when the
      // entity found is not an M_GLianSuo.
      return MetaDefault.FindEntity(entity => filter == null || filter((M_GLianSuo)entity)) as M_GLianSuo;
   }
   
   /// <summary>
   /// Scratch list shared by every FindEntities call: it is cleared before each query and again
   /// after its items are copied out, so it holds nothing between calls.
   /// </summary>
   private static readonly List<BGEntity> _find_Entities_Result= new List<BGEntity>();
   /// <summary>
   /// Finds and returns all entities that match given filter. Filter can be null.
   /// if <c>result</c> is provided then results are added to it.
   /// if <c>sort</c> is provided, then results are sorted.
   /// </summary>
   public static List<M_GLianSuo> FindEntities(Predicate<M_GLianSuo> filter, List<M_GLianSuo> result=null, Comparison<M_GLianSuo> sort=null)
   {
      // A null filter or sort is passed on as null rather than wrapped; non-null delegates are
      // wrapped to cast each BGEntity. Matches are appended to the caller's list, whose earlier
      // items stay; with no list given, a new one is made.
      result = result ??  new List<M_GLianSuo>(); _find_Entities_Result.Clear();  MetaDefault.FindEntities(filter==null? (Predicate<BGEntity>)null: e => filter((M_GLianSuo)e), _find_Entities_Result, sort==null? (Comparison<BGEntity>)null: (e1,e2)=>sort((M_GLianSuo)e1, (M_GLianSuo)e2));
      // Example: if the caller's list already holds 2 entities and 3 match, it comes back with 5,
      // the 3 new ones in the order the meta produced (sorted when sort was given).
      if(_find_Entities_Result.Count!=0)
      {
         for (int i = 0; i < _find_Entities_Result.Count; i++) {result.Add((M_GLianSuo)_find_Entities_Result[i]);}		 _find_Entities_Result.Clear();
      }   
      return result;
   }
   
   /// <summary>
   /// Receives an <c>action</c> and applies it to all entities that match given <c>filter</c>.
   /// Filter can be null. Action cannot be null.
   /// If <c>sort</c> is provided, then action is applied in sort order.
   /// </summary>
   public static void ForEachEntity(Action<M_GLianSuo> action, Predicate<M_GLianSuo> filter=null, Comparison<M_GLianSuo> sort=null)
   {
      // The action wrapper calls action directly on each visited entity, which is why action must
      // not be null; filter and sort are passed on as null or wrapped, as in FindEntities.
      MetaDefault.ForEachEntity(entity => action((M_GLianSuo)entity), filter==null? (Predicate<BGEntity>)null:(entity)=>filter((M_GLianSuo)entity), sort==null? (Comparison<BGEntity>)null: (e1,e2)=>sort((M_GLianSuo)e1, (M_GLianSuo)e2));
   }   	
   
   public static M_GLianSuo GetEntity(BGId entityId)
   {
      // Direct cast: a null result stays null, but an entity of another type throws
      // InvalidCastException.
      return (M_GLianSuo) MetaDefault.GetEntity(entityId);
   }
   
   public static M_GLianSuo GetEntity(int index)
   {
      // Looks up by position in MetaDefault rather than by id.
      return (M_GLianSuo) MetaDefault[index];
   }
   
   public static M_GLianSuo GetEntity(string entityName)
   {
      // Looks up by entity name; the same cast rule as the id overload applies.
      return (M_GLianSuo) MetaDefault.GetEntity(entityName);
   }
   
   /// <summary>
   /// Use it to create new entity instead of 'NEW'.
   /// </summary>
   public static M_GLianSuo NewEntity()
   {
      // Creation goes through the meta, which then builds the object through the private
      // constructors.
      return (M_GLianSuo) MetaDefault.NewEntity();
   }
     
   /// <summary>
   /// Each factory is static readonly, so it is built once when this class's static fields are
   /// initialized.
   /// </summary>
   private static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
   private static readonly M_XingNang.Factory _factory1_PFS = new M_XingNang.Factory();
   private static readonly M_ShangBing.Factory _factory2_PFS = new M_ShangBing.Factory();
   private static readonly M_JSWugong.Factory _factory3_PFS = new M_JSWugong.Factory();
   private static readonly M_GWuGong.Factory _factory4_PFS = new M_GWuGong.Factory();
   private static readonly M_GWuGongDetail.Factory _factory5_PFS = new M_GWuGongDetail.Factory();
   private static readonly M_GItem.Factory _factory6_PFS = new M_GItem.Factory();
   private static readonly M_GArea.Factory _factory7_PFS = new M_GArea.Factory();
   private static readonly M_GNpc.Factory _factory8_PFS = new M_GNpc.Factory();
   private static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS = new M_GNpcJiaRuTiaoJian.Factory();
   private static readonly M_GNpcAttribute.Factory _factory10_PFS = new M_GNpcAttribute.Factory();
   private static readonly M_GNpcWuGong.Factory _factory11_PFS = new M_GNpcWuGong.Factory();
   private static readonly M_GNpcXieDai.Factory _factory12_PFS = new M_GNpcXieDai.Factory();
   private static readonly M_RenWu.Factory _factory13_PFS = new M_RenWu.Factory();
   private static readonly M_Area.Factory _factory14_PFS = new M_Area.Factory();
   private static readonly M_QingYuan.Factory _factory15_PFS = new M_QingYuan.Factory();
   private static readonly M_Npc.Factory _factory16_PFS = new M_Npc.Factory();
   private static readonly M_JiGou.Factory _factory17_PFS = new M_JiGou.Factory();
   private static readonly M_Life.Factory _factory18_PFS = new M_Life.Factory();
   private static readonly M_GLianSuo.Factory _factory19_PFS = new M_GLianSuo.Factory();
   private static readonly M_GShangBing.Factory _factory20_PFS = new M_GShangBing.Factory();
   private static readonly M_PeiFang.Factory _factory21_PFS = new M_PeiFang.Factory();
   private static readonly M_GYaoQing.Factory _factory22_PFS = new M_GYaoQing.Factory();
   private static readonly M_JiaoXue.Factory _factory23_PFS = new M_JiaoXue.Factory();
   private static readonly M_CaiJi.Factory _factory24_PFS = new M_CaiJi.Factory();
   private static readonly M_AttackArea.Factory _factory25_PFS = new M_AttackArea.Factory();
   private static readonly M_Xing.Factory _factory26_PFS = new M_Xing.Factory();
   private static readonly M_Ming.Factory _factory27_PFS = new M_Ming.Factory();
   private static readonly M_ChuanShou.Factory _factory28_PFS = new M_ChuanShou.Factory();
   private static readonly M_Shop.Factory _factory29_PFS = new M_Shop.Factory();
   private static readonly M_GWeiLi.Factory _factory30_PFS = new M_GWeiLi.Factory();
   private static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS = new M_GQingJiaoPeiFang.Factory();
   private static readonly M_MingZi.Factory _factory32_PFS = new M_MingZi.Factory();
   private static readonly M_TouXiang.Factory _factory33_PFS = new M_TouXiang.Factory();
   private static readonly M_JingMai.Factory _factory34_PFS = new M_JingMai.Factory();
   private static readonly M_GNPCWuGongType.Factory _factory35_PFS = new M_GNPCWuGongType.Factory();
   private static readonly M_MuBiao.Factory _factory36_PFS = new M_MuBiao.Factory();
   private static readonly M_ChengHao.Factory _factory37_PFS = new M_ChengHao.Factory();
   private static readonly M_NpcGongLi.Factory _factory38_PFS = new M_NpcGongLi.Factory();
   private static readonly M_XiaKeDao.Factory _factory39_PFS = new M_XiaKeDao.Factory();
   private static readonly M_MenPaiInfo.Factory _factory40_PFS = new M_MenPaiInfo.Factory();
   private static readonly M_Ads.Factory _factory41_PFS = new M_Ads.Factory();
   private static readonly M_QYTemp.Factory _factory42_PFS = new M_QYTemp.Factory();
   private static readonly M_GCdKey.Factory _factory43_PFS = new M_GCdKey.Factory();
   
   /// <summary>
   /// Builds M_GLianSuo objects for whatever meta it is given, with or without a set id, by calling
   /// the private constructors that outside code cannot reach.
   /// </summary>
   public class Factory: EntityFactory
   {
      public BGEntity NewEntity(BGMetaEntity meta){return new M_GLianSuo(meta);}
      public BGEntity NewEntity(BGMetaEntity meta
      , BGId id){return new M_GLianSuo(meta
      , id);}
   }
   #endregion
}
