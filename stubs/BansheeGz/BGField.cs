// Stand-in for BG Database's field classes (BansheeGz.BGDatabase.BGField<T>, BGFieldInt, BGFieldString,
// BGFieldEnum, ...): a column of a table; its indexer reads/writes the cell of the row at an entity index.
// Each kind also says how its cells are written in the data/save JSON.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace BansheeGz.BGDatabase
{
    public abstract class BGField : BGMetaObject
    {
        protected BGField(BGId id, string name) : base(id, name)
        {
        }

        public BGMetaEntity Meta { get; internal set; }
        internal int Position;

        internal abstract object DefaultValue { get; }
        internal abstract object FromJson(JToken token);
        internal abstract JToken ToJson(object value);
        internal virtual object CopyValue(object value) => value;

        // The kinds the data file names in a field's "type".
        internal static BGField Create(string kind, BGId id, string name, Type enumType)
        {
            switch (kind)
            {
                case "BGFieldInt": return new BGFieldInt(id, name);
                case "BGFieldLong": return new BGFieldLong(id, name);
                case "BGFieldFloat": return new BGFieldFloat(id, name);
                case "BGFieldBool": return new BGFieldBool(id, name);
                case "BGFieldString": return new BGFieldString(id, name);
                case "BGFieldEntityName": return new BGFieldEntityName(id, name);
                case "BGFieldListString": return new BGFieldListString(id, name);
                case "BGFieldEnum": return new BGFieldEnum(id, name, enumType);
                default: throw new NotSupportedException("Unknown field type " + kind + " of field " + name);
            }
        }
    }

    public class BGField<T> : BGField
    {
        protected BGField(BGId id, string name) : base(id, name)
        {
        }

        public T this[int entityIndex]
        {
            get { return (T)Meta.Row(entityIndex)[Position]; }
            set { Meta.Row(entityIndex)[Position] = value; }
        }

        internal override object DefaultValue => default(T);

        internal override object FromJson(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? DefaultValue : token.ToObject<T>();
        }

        internal override JToken ToJson(object value)
        {
            return value == null ? JValue.CreateNull() : JToken.FromObject(value);
        }
    }

    public class BGFieldInt : BGField<int>
    {
        internal BGFieldInt(BGId id, string name) : base(id, name) { }
    }

    public class BGFieldLong : BGField<long>
    {
        internal BGFieldLong(BGId id, string name) : base(id, name) { }
    }

    public class BGFieldFloat : BGField<float>
    {
        internal BGFieldFloat(BGId id, string name) : base(id, name) { }
    }

    public class BGFieldBool : BGField<bool>
    {
        internal BGFieldBool(BGId id, string name) : base(id, name) { }
    }

    // Strings start empty, so rows made by NewEntity can be compared without a null check.
    public class BGFieldString : BGField<string>
    {
        internal BGFieldString(BGId id, string name) : base(id, name) { }
        internal override object DefaultValue => "";
    }

    // The row's name (BGEntity.Name, GetEntity(string)).
    public class BGFieldEntityName : BGField<string>
    {
        internal BGFieldEntityName(BGId id, string name) : base(id, name) { }
        internal override object DefaultValue => "";
    }

    public class BGFieldListString : BGField<List<string>>
    {
        internal BGFieldListString(BGId id, string name) : base(id, name) { }
        internal override object CopyValue(object value) => value == null ? null : new List<string>((List<string>)value);
    }

    // Holds the C# enum value (boxed as Enum); written by member name, read back through the enum type.
    public class BGFieldEnum : BGField<Enum>
    {
        public readonly Type EnumType;

        internal BGFieldEnum(BGId id, string name, Type enumType) : base(id, name)
        {
            EnumType = enumType;
        }

        internal override object DefaultValue => (Enum)Enum.ToObject(EnumType, 0);

        internal override object FromJson(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return DefaultValue;
            var text = (string)token;
            if (!Enum.IsDefined(EnumType, text) && !int.TryParse(text, out _))
                throw new FormatException(EnumType.Name + " has no member " + text + " (field " + Meta.Name + "." + Name + ")");
            return (Enum)Enum.Parse(EnumType, text);
        }

        internal override JToken ToJson(object value) => value == null ? JValue.CreateNull() : new JValue(value.ToString());
    }
}
