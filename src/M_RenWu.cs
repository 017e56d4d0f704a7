/*
 * Gives typed access to one table of a BansheeGz BGDatabase repository, where each M_RenWu object
 * is a row view over that table. The static MetaDefault property finds the table by a fixed BGId,
 * and each static _f_ property finds one column by its own BGId. The instance properties read and
 * write a column's value at the row's Index, so every value lives in the column objects and not in
 * fields of this class. The static query helpers call the table's untyped BGEntity methods and
 * cast their results back to M_RenWu. The nested Factory is what calls the private constructors.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class M_RenWu : BGEntity
{
  /// <summary>
  /// Cached table object, filled and refreshed only through MetaDefault; read it through that
  /// property, not directly.
  /// </summary>
  private static BGMetaRow _metaDefault;
  /// <summary>
  /// Cached column objects. Each one is filled on first use by the _f_ property with the same
  /// suffix and is looked up again whenever it is null or reports IsDeleted.
  /// </summary>
  private static BGFieldEntityName _ufle12jhs77_f_name;
  private static BGFieldString _ufle12jhs77_f_renwuname;
  private static BGFieldInt _ufle12jhs77_f_qixian;
  private static BGFieldString _ufle12jhs77_f_detail;
  private static BGFieldString _ufle12jhs77_f_reward;
  private static BGFieldEnum _ufle12jhs77_f_missiontype;
  private static BGFieldEnum _ufle12jhs77_f_questtype;
  private static BGFieldString _ufle12jhs77_f_missiontarget;
  private static BGFieldBool _ufle12jhs77_f_isfinish;
  private static BGFieldString _ufle12jhs77_f_faqijuese;
  private static BGFieldEnum _ufle12jhs77_f_rewardtype;
  private static BGFieldInt _ufle12jhs77_f_rewardvalue;
  private static BGFieldString _ufle12jhs77_f_rewarditem;
  private static BGFieldBool _ufle12jhs77_f_valid;
  private static BGFieldInt _ufle12jhs77_f_step;
  private static BGFieldString _ufle12jhs77_f_strparam1;
  private static BGFieldString _ufle12jhs77_f_strparam2;
  private static BGFieldInt _ufle12jhs77_f_intparam1;
  private static BGFieldInt _ufle12jhs77_f_intparam2;
  private static BGFieldBool _ufle12jhs77_f_isnew;
  /// <summary>
  /// Looks the table up again when the cache is null or the cached object reports IsDeleted. If the
  /// repository's meta objects are replaced, the next read finds the current one instead of keeping
  /// a stale reference. Everything else in the class reaches the table through here.
  /// </summary>
  public static BGMetaRow MetaDefault => _metaDefault == null || _metaDefault.IsDeleted ? _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4877549534437537595, 14747549034630524088)) : _metaDefault;
  /// <summary>
  /// Passes the repository's event hub through unchanged, so any listener added here is on the
  /// whole repository and not just this table.
  /// </summary>
  public static BGRepoEvents Events => BGRepo.I.Events;
  /// <summary>
  /// Reads the current row count from the table, so a row added through NewEntity shows up on the
  /// next read.
  /// </summary>
  public static int CountEntities => MetaDefault.CountEntities;
  /// <summary>
  /// Each row property indexes a static column with this row's Index, so two M_RenWu objects that
  /// share an Index see the same values.
  /// </summary>
  public string f_name
  {
    get => _f_name[Index];
    set => _f_name[Index] = value;
  }
  public string f_renwuname
  {
    get => _f_renwuname[Index];
    set => _f_renwuname[Index] = value;
  }
  public int f_qixian
  {
    get => _f_qixian[Index];
    set => _f_qixian[Index] = value;
  }
  public string f_detail
  {
    get => _f_detail[Index];
    set => _f_detail[Index] = value;
  }
  public string f_reward
  {
    get => _f_reward[Index];
    set => _f_reward[Index] = value;
  }
  /// <summary>
  /// The enum column's indexer is cast to MissionType on read, and the setter passes the enum value
  /// straight to the column; f_questtype and f_rewardtype follow the same pattern.
  /// </summary>
  public MissionType f_missiontype
  {
    get => (MissionType) _f_missiontype[Index];
    set => _f_missiontype[Index] = value;
  }
  public QuestType f_questtype
  {
    get => (QuestType) _f_questtype[Index];
    set => _f_questtype[Index] = value;
  }
  public string f_missiontarget
  {
    get => _f_missiontarget[Index];
    set => _f_missiontarget[Index] = value;
  }
  /// <summary>
  /// Bool and int columns need no cast because their indexers already use the property's type.
  /// </summary>
  public bool f_isfinish
  {
    get => _f_isfinish[Index];
    set => _f_isfinish[Index] = value;
  }
  public string f_faqijuese
  {
    get => _f_faqijuese[Index];
    set => _f_faqijuese[Index] = value;
  }
  public RewardType f_rewardtype
  {
    get => (RewardType) _f_rewardtype[Index];
    set => _f_rewardtype[Index] = value;
  }
  public int f_rewardvalue
  {
    get => _f_rewardvalue[Index];
    set => _f_rewardvalue[Index] = value;
  }
  public string f_rewarditem
  {
    get => _f_rewarditem[Index];
    set => _f_rewarditem[Index] = value;
  }
  public bool f_valid
  {
    get => _f_valid[Index];
    set => _f_valid[Index] = value;
  }
  public int f_step
  {
    get => _f_step[Index];
    set => _f_step[Index] = value;
  }
  public string f_strparam1
  {
    get => _f_strparam1[Index];
    set => _f_strparam1[Index] = value;
  }
  public string f_strparam2
  {
    get => _f_strparam2[Index];
    set => _f_strparam2[Index] = value;
  }
  public int f_intparam1
  {
    get => _f_intparam1[Index];
    set => _f_intparam1[Index] = value;
  }
  public int f_intparam2
  {
    get => _f_intparam2[Index];
    set => _f_intparam2[Index] = value;
  }
  public bool f_isnew
  {
    get => _f_isnew[Index];
    set => _f_isnew[Index] = value;
  }
  /// <summary>
  /// Column lookup by fixed BGId, passing true as GetField's second argument. The result is cast to
  /// BGFieldEntityName, so a column with this id but of another field class throws
  /// InvalidCastException. The other _f_ properties below repeat the pattern with their own ids and
  /// field classes.
  /// </summary>
  public static BGFieldEntityName _f_name => _ufle12jhs77_f_name != null && !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name : _ufle12jhs77_f_name = ((BGFieldEntityName) MetaDefault.GetField(new BGId(4777373805887575269, 17907865723288459144), true));
  public static BGFieldString _f_renwuname => _ufle12jhs77_f_renwuname != null && !_ufle12jhs77_f_renwuname.IsDeleted ? _ufle12jhs77_f_renwuname : _ufle12jhs77_f_renwuname = ((BGFieldString) MetaDefault.GetField(new BGId(5660589571891393760, 17658436654967446930), true));
  public static BGFieldInt _f_qixian => _ufle12jhs77_f_qixian != null && !_ufle12jhs77_f_qixian.IsDeleted ? _ufle12jhs77_f_qixian : _ufle12jhs77_f_qixian = ((BGFieldInt) MetaDefault.GetField(new BGId(5255658847288525272, 11273108955797017751), true));
  public static BGFieldString _f_detail => _ufle12jhs77_f_detail != null && !_ufle12jhs77_f_detail.IsDeleted ? _ufle12jhs77_f_detail : _ufle12jhs77_f_detail = ((BGFieldString) MetaDefault.GetField(new BGId(5695380039109799740, 17048412166368117399), true));
  public static BGFieldString _f_reward => _ufle12jhs77_f_reward != null && !_ufle12jhs77_f_reward.IsDeleted ? _ufle12jhs77_f_reward : _ufle12jhs77_f_reward = ((BGFieldString) MetaDefault.GetField(new BGId(5542977870854624589, 10440097311744386987), true));
  /// <summary>
  /// Cast to BGFieldEnum. The typed enum properties above depend on this column's values being of
  /// their enum type.
  /// </summary>
  public static BGFieldEnum _f_missiontype => _ufle12jhs77_f_missiontype != null && !_ufle12jhs77_f_missiontype.IsDeleted ? _ufle12jhs77_f_missiontype : _ufle12jhs77_f_missiontype = ((BGFieldEnum) MetaDefault.GetField(new BGId(5225440553702850859, 13176280463814997417), true));
  public static BGFieldEnum _f_questtype => _ufle12jhs77_f_questtype != null && !_ufle12jhs77_f_questtype.IsDeleted ? _ufle12jhs77_f_questtype : _ufle12jhs77_f_questtype = ((BGFieldEnum) MetaDefault.GetField(new BGId(5602403476866457386, 16931799918473130670), true));
  public static BGFieldString _f_missiontarget => _ufle12jhs77_f_missiontarget != null && !_ufle12jhs77_f_missiontarget.IsDeleted ? _ufle12jhs77_f_missiontarget : _ufle12jhs77_f_missiontarget = ((BGFieldString) MetaDefault.GetField(new BGId(4897077076743198546, 13052126629575240869), true));
  public static BGFieldBool _f_isfinish => _ufle12jhs77_f_isfinish != null && !_ufle12jhs77_f_isfinish.IsDeleted ? _ufle12jhs77_f_isfinish : _ufle12jhs77_f_isfinish = ((BGFieldBool) MetaDefault.GetField(new BGId(5759488921984817890, 12476052055880821890), true));
  public static BGFieldString _f_faqijuese => _ufle12jhs77_f_faqijuese != null && !_ufle12jhs77_f_faqijuese.IsDeleted ? _ufle12jhs77_f_faqijuese : _ufle12jhs77_f_faqijuese = ((BGFieldString) MetaDefault.GetField(new BGId(5395785337768062219, 1588764934300370060), true));
  public static BGFieldEnum _f_rewardtype => _ufle12jhs77_f_rewardtype != null && !_ufle12jhs77_f_rewardtype.IsDeleted ? _ufle12jhs77_f_rewardtype : _ufle12jhs77_f_rewardtype = ((BGFieldEnum) MetaDefault.GetField(new BGId(5184178956067018869, 11874839165762225060), true));
  public static BGFieldInt _f_rewardvalue => _ufle12jhs77_f_rewardvalue != null && !_ufle12jhs77_f_rewardvalue.IsDeleted ? _ufle12jhs77_f_rewardvalue : _ufle12jhs77_f_rewardvalue = ((BGFieldInt) MetaDefault.GetField(new BGId(5036403946589556659, 2726253289805863085), true));
  public static BGFieldString _f_rewarditem => _ufle12jhs77_f_rewarditem != null && !_ufle12jhs77_f_rewarditem.IsDeleted ? _ufle12jhs77_f_rewarditem : _ufle12jhs77_f_rewarditem = ((BGFieldString) MetaDefault.GetField(new BGId(4769972175596310962, 2493552028820353974), true));
  public static BGFieldBool _f_valid => _ufle12jhs77_f_valid != null && !_ufle12jhs77_f_valid.IsDeleted ? _ufle12jhs77_f_valid : _ufle12jhs77_f_valid = ((BGFieldBool) MetaDefault.GetField(new BGId(5030426155982977154, 2450165973679486128), true));
  public static BGFieldInt _f_step => _ufle12jhs77_f_step != null && !_ufle12jhs77_f_step.IsDeleted ? _ufle12jhs77_f_step : _ufle12jhs77_f_step = ((BGFieldInt) MetaDefault.GetField(new BGId(5163663357907839926, 14916337105122563999), true));
  public static BGFieldString _f_strparam1 => _ufle12jhs77_f_strparam1 != null && !_ufle12jhs77_f_strparam1.IsDeleted ? _ufle12jhs77_f_strparam1 : _ufle12jhs77_f_strparam1 = ((BGFieldString) MetaDefault.GetField(new BGId(4773116980961018347, 6806145497574393732), true));
  public static BGFieldString _f_strparam2 => _ufle12jhs77_f_strparam2 != null && !_ufle12jhs77_f_strparam2.IsDeleted ? _ufle12jhs77_f_strparam2 : _ufle12jhs77_f_strparam2 = ((BGFieldString) MetaDefault.GetField(new BGId(5466030889228391573, 10624019066715753141), true));
  public static BGFieldInt _f_intparam1 => _ufle12jhs77_f_intparam1 != null && !_ufle12jhs77_f_intparam1.IsDeleted ? _ufle12jhs77_f_intparam1 : _ufle12jhs77_f_intparam1 = ((BGFieldInt) MetaDefault.GetField(new BGId(4967708138198555483, 9087900467283665574), true));
  public static BGFieldInt _f_intparam2 => _ufle12jhs77_f_intparam2 != null && !_ufle12jhs77_f_intparam2.IsDeleted ? _ufle12jhs77_f_intparam2 : _ufle12jhs77_f_intparam2 = ((BGFieldInt) MetaDefault.GetField(new BGId(4997444207775595300, 7720960376890386081), true));
  public static BGFieldBool _f_isnew => _ufle12jhs77_f_isnew != null && !_ufle12jhs77_f_isnew.IsDeleted ? _ufle12jhs77_f_isnew : _ufle12jhs77_f_isnew = ((BGFieldBool) MetaDefault.GetField(new BGId(5268753642329159438, 9538267862378271378), true));
  /// <summary>
  /// All four constructors are private. In the code shown, only Factory calls them, when the table
  /// asks it to build a row object.
  /// </summary>
  private M_RenWu() : base(MetaDefault)
  {
  }
  /// <summary>
  /// Constructors without a meta argument bind to MetaDefault; those taking a meta use the given
  /// table.
  /// </summary>
  private M_RenWu(BGId id) : base(MetaDefault, id)
  {
  }
  private M_RenWu(BGMetaEntity meta) : base(meta)
  {
  }
  private M_RenWu(BGMetaEntity meta, BGId id) : base(meta, id)
  {
  }
  /// <summary>
  /// A null filter is turned into a predicate that accepts every entity, so the table's first match
  /// is returned. The `as` cast yields null both when nothing matches and when the match is not an
  /// M_RenWu.
  /// </summary>
  public static M_RenWu FindEntity(Predicate<M_RenWu> filter) => MetaDefault.FindEntity(entity => filter == null || filter((M_RenWu) entity)) as M_RenWu;
  /// <summary>
  /// Results are appended to the caller's list when one is given, and that list is not cleared
  /// first. For example, passing a list that already holds 2 rows and matching 3 returns 5.
  /// </summary>
  public static List<M_RenWu> FindEntities(Predicate<M_RenWu> filter, List<M_RenWu> result = null, Comparison<M_RenWu> sort = null)
  {
    result = result ?? new List<M_RenWu>();
    // Uses the shared static scratch list instead of allocating a new one each call. It is cleared
    // before the query so leftovers from an earlier call cannot leak into this result.
    List<BGEntity> FindEntities_Result = _find_Entities_Result;
    FindEntities_Result.Clear();
    // Typed filter and sort are wrapped as BGEntity delegates. A null filter or sort stays null
    // rather than being wrapped, so the table applies no filtering or ordering.
    MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>) null : e => filter((M_RenWu) e), FindEntities_Result, sort == null ? (Comparison<BGEntity>) null : (Comparison<BGEntity>) ((e1, e2) => sort((M_RenWu) e1, (M_RenWu) e2)));
    // When the query finds nothing, the copy and the second clear are skipped, because the scratch
    // list is already empty.
    if (FindEntities_Result.Count != 0)
    {
      for (int index = 0; index < FindEntities_Result.Count; ++index)
        result.Add((M_RenWu) FindEntities_Result[index]);
      // Empties the scratch list after copying so it does not keep references to rows between
      // calls.
      FindEntities_Result.Clear();
    }
    return result;
  }
  /// <summary>
  /// The action is wrapped without a null check. Filter and sort are optional and are passed as
  /// null to the table when omitted, as in FindEntities.
  /// </summary>
  public static void ForEachEntity(Action<M_RenWu> action, Predicate<M_RenWu> filter = null, Comparison<M_RenWu> sort = null) => MetaDefault.ForEachEntity(entity => action((M_RenWu) entity), filter == null ? (Predicate<BGEntity>) null : entity => filter((M_RenWu) entity), sort == null ? (Comparison<BGEntity>) null : (Comparison<BGEntity>) ((e1, e2) => sort((M_RenWu) e1, (M_RenWu) e2)));
  /// <summary>
  /// A direct cast rather than `as`: a null result stays null, but an entity of another class
  /// throws InvalidCastException.
  /// </summary>
  public static M_RenWu GetEntity(BGId entityId) => (M_RenWu) MetaDefault.GetEntity(entityId);
  /// <summary>
  /// Reads the row at a position in the table through its indexer; the valid range and behaviour
  /// outside it are the table's.
  /// </summary>
  public static M_RenWu GetEntity(int index) => (M_RenWu) MetaDefault[index];
  /// <summary>
  /// Looks the row up by its entity name, the value that f_name reads and writes.
  /// </summary>
  public static M_RenWu GetEntity(string entityName) => (M_RenWu) MetaDefault.GetEntity(entityName);
  /// <summary>
  /// Asks the table to create a row and casts the result, so the table must produce M_RenWu objects
  /// for this to succeed.
  /// </summary>
  public static M_RenWu NewEntity() => (M_RenWu) MetaDefault.NewEntity();
  /// <summary>
  /// Scratch buffer shared by every FindEntities call; it is empty between calls.
  /// </summary>
  private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
  /// <summary>
  /// One Factory instance per listed table class, created when this class's static fields are
  /// initialized. The list includes this class's own Factory as _factory13_PFS.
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
  /// Plugs into BGDatabase's EntityFactory so rows of this table are built as M_RenWu. As a nested
  /// class, it can reach the private constructors.
  /// </summary>
  public class Factory : BGEntity.EntityFactory
  {
    /// <summary>
    /// Builds a row object for the given table without an explicit id, so the base constructor
    /// decides the id.
    /// </summary>
    public BGEntity NewEntity(BGMetaEntity meta) => new M_RenWu(meta);

    /// <summary>
    /// Builds a row object with a known id, for example when an existing row is recreated and must
    /// keep its id.
    /// </summary>
    public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new M_RenWu(meta, id);
  }
}
