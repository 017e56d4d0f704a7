// Stand-in for BG Database's BansheeGz.BGDatabase.BGEntity: one row of a table. The generated M_*
// classes derive from it; its cells live here (one slot per field) and are read through the
// fields' indexers by the row's Index.
using System;

namespace BansheeGz.BGDatabase
{
    public abstract class BGEntity
    {
        // The generated M_* classes' nested Factory implements this; the table makes its rows through it.
        public interface EntityFactory
        {
            BGEntity NewEntity(BGMetaEntity meta);
            BGEntity NewEntity(BGMetaEntity meta, BGId id);
        }

        internal object[] Values;

        protected BGEntity(BGMetaEntity meta) : this(meta, BGId.NewId())
        {
        }

        protected BGEntity(BGMetaEntity meta, BGId id)
        {
            Meta = meta;
            Id = id;
        }

        public BGMetaEntity Meta { get; }
        public BGId Id { get; }

        // Position in the table; -1 once deleted.
        public int Index { get; internal set; } = -1;

        public bool IsDeleted { get; internal set; }

        public string Name => Meta.NameField == null || IsDeleted ? null : Meta.NameField[Index];

        public void Delete()
        {
            Meta.DeleteEntity(this);
        }

        // A new row at the end of the table with this row's values (lists copied), made by the table's factory.
        public BGEntity Duplicate()
        {
            if (IsDeleted) throw new InvalidOperationException("Duplicate of a deleted " + Meta.Name + " row");
            var copy = Meta.NewEntity();
            for (int i = 0; i < Values.Length; i++) copy.Values[i] = Meta.Fields[i].CopyValue(Values[i]);
            return copy;
        }

        public override string ToString() => Meta.Name + "[" + Index + "] " + Name;
    }
}
