// Stand-in for BG Database's BansheeGz.BGDatabase.BGMetaObject/BGMetaEntity/BGMetaRow: a table
// ("meta") with its fields and rows, addressed by BGId; rows are made through the M_* class's Factory.
using System;
using System.Collections.Generic;

namespace BansheeGz.BGDatabase
{
    public abstract class BGMetaObject
    {
        protected BGMetaObject(BGId id, string name)
        {
            Id = id;
            Name = name;
        }

        public BGId Id { get; }
        public string Name { get; }
        public bool IsDeleted { get; internal set; }
    }

    public class BGMetaEntity : BGMetaObject
    {
        internal readonly List<BGField> Fields = new List<BGField>();
        internal readonly List<BGEntity> Entities = new List<BGEntity>();
        internal readonly BGEntity.EntityFactory Factory;
        internal BGFieldEntityName NameField;

        internal BGMetaEntity(BGId id, string name, BGEntity.EntityFactory factory) : base(id, name)
        {
            Factory = factory;
        }

        internal void AddField(BGField field)
        {
            field.Meta = this;
            field.Position = Fields.Count;
            Fields.Add(field);
            if (field is BGFieldEntityName nameField) NameField = nameField;
        }

        public int CountEntities => Entities.Count;

        public BGEntity this[int entityIndex] => Entities[entityIndex];

        public BGEntity GetEntity(BGId entityId) => Entities.Find(e => e.Id == entityId);

        public BGEntity GetEntity(string entityName) => Entities.Find(e => e.Name == entityName);

        public BGField GetField(BGId fieldId, bool throwIfMissing = false)
        {
            var field = Fields.Find(f => f.Id == fieldId);
            if (field == null && throwIfMissing) throw new KeyNotFoundException("Table " + Name + " has no field " + fieldId);
            return field;
        }

        public BGEntity FindEntity(Predicate<BGEntity> filter)
        {
            return filter == null ? (Entities.Count > 0 ? Entities[0] : null) : Entities.Find(filter);
        }

        public List<BGEntity> FindEntities(Predicate<BGEntity> filter, List<BGEntity> result = null, Comparison<BGEntity> sort = null)
        {
            result = result ?? new List<BGEntity>();
            var found = filter == null ? new List<BGEntity>(Entities) : Entities.FindAll(filter);
            if (sort != null) found.Sort(sort);
            result.AddRange(found);
            return result;
        }

        // Runs over a snapshot, so the action may add or delete rows; rows deleted meanwhile are skipped.
        public void ForEachEntity(Action<BGEntity> action, Predicate<BGEntity> filter = null, Comparison<BGEntity> sort = null)
        {
            var rows = FindEntities(filter, null, sort);
            foreach (var row in rows)
            {
                if (!row.IsDeleted) action(row);
            }
        }

        public BGEntity NewEntity() => NewEntity(BGId.NewId());

        public BGEntity NewEntity(BGId id)
        {
            var entity = Factory.NewEntity(this, id);
            entity.Values = new object[Fields.Count];
            for (int i = 0; i < Fields.Count; i++) entity.Values[i] = Fields[i].DefaultValue;
            entity.Index = Entities.Count;
            Entities.Add(entity);
            return entity;
        }

        internal void DeleteEntity(BGEntity entity)
        {
            if (entity.IsDeleted) return;
            Entities.RemoveAt(entity.Index);
            for (int i = entity.Index; i < Entities.Count; i++) Entities[i].Index = i;
            entity.IsDeleted = true;
            entity.Index = -1;
        }

        internal void ClearEntities()
        {
            foreach (var entity in Entities)
            {
                entity.IsDeleted = true;
                entity.Index = -1;
            }
            Entities.Clear();
        }

        internal object[] Row(int entityIndex)
        {
            if (entityIndex < 0 || entityIndex >= Entities.Count)
                throw new IndexOutOfRangeException("Table " + Name + " has no row " + entityIndex + " (deleted row?)");
            return Entities[entityIndex].Values;
        }
    }

    public class BGMetaRow : BGMetaEntity
    {
        internal BGMetaRow(BGId id, string name, BGEntity.EntityFactory factory) : base(id, name, factory)
        {
        }
    }
}
