// Stand-in for BG Database's BansheeGz.BGDatabase.BGRepo, BGRepoEvents, the addons list and
// BGAddonSaveLoad: the database, loaded once (lazily) from the shipped data file
// Resources/bansheegz_database.json beside the running assemblies (or the file named by the
// environment variable BG_DATABASE_FILE). Data file: a JSON list of tables
//   {"name": "M_ZhuJue", "id": "A_B", "fields": [{"name", "id", "type": "BGFieldInt"|..., "enum": "MenPai"}],
//    "rows": [{"f_name": "...", ...}]}
// Enum cells hold member names. A table's rows are made by its M_* class's nested Factory, found by
// the table name in the loaded assemblies. A missing cell holds the field's default (0, false, "", null,
// the enum's 0). A save is the same list with "name", "id" and "rows" (each row also carries its "_id").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BansheeGz.BGDatabase
{
    public class BGRepo
    {
        public const string DataFileVariable = "BG_DATABASE_FILE";
        const string RowIdKey = "_id";

        static BGRepo _instance;
        public static BGRepo I => _instance ?? (_instance = new BGRepo(LoadDataFile()));

        readonly List<BGMetaEntity> _metas = new List<BGMetaEntity>();
        readonly Dictionary<BGId, JArray> _shippedRows = new Dictionary<BGId, JArray>();

        public BGRepoEvents Events { get; } = new BGRepoEvents();
        public BGAddons Addons { get; }

        BGRepo(JArray tables)
        {
            Addons = new BGAddons(new BGAddonSaveLoad(this));
            foreach (JObject table in tables)
            {
                var name = (string)table["name"];
                var id = BGId.Parse((string)table["id"]);
                var meta = new BGMetaRow(id, name, FindFactory(name));
                foreach (JObject field in (JArray)table["fields"])
                {
                    var enumName = (string)field["enum"];
                    meta.AddField(BGField.Create((string)field["type"], BGId.Parse((string)field["id"]),
                        (string)field["name"], enumName == null ? null : FindEnum(enumName)));
                }
                _metas.Add(meta);
                _shippedRows[id] = (JArray)table["rows"] ?? new JArray();
            }
            ResetToShipped();
        }

        public static string DataFilePath
        {
            get
            {
                var overridden = Environment.GetEnvironmentVariable(DataFileVariable);
                if (!string.IsNullOrEmpty(overridden)) return overridden;
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "bansheegz_database.json");
            }
        }

        static JArray LoadDataFile()
        {
            var path = DataFilePath;
            if (!File.Exists(path)) throw new FileNotFoundException("BG Database data file not found", path);
            return JArray.Parse(File.ReadAllText(path, Encoding.UTF8));
        }

        public T GetMeta<T>(BGId metaId) where T : BGMetaEntity => (T)GetMeta(metaId);

        public BGMetaEntity GetMeta(BGId metaId)
        {
            var meta = _metas.Find(m => m.Id == metaId);
            if (meta == null) throw new KeyNotFoundException("The data file has no table " + metaId);
            return meta;
        }

        internal void ResetToShipped()
        {
            foreach (var meta in _metas) FillRows(meta, _shippedRows[meta.Id]);
        }

        internal byte[] Save()
        {
            var tables = new JArray();
            foreach (var meta in _metas)
            {
                var rows = new JArray();
                foreach (var entity in meta.Entities)
                {
                    var row = new JObject { [RowIdKey] = entity.Id.ToString() };
                    foreach (var field in meta.Fields)
                    {
                        var value = entity.Values[field.Position];
                        if (!Equals(value, field.DefaultValue)) row[field.Name] = field.ToJson(value);
                    }
                    rows.Add(row);
                }
                tables.Add(new JObject { ["name"] = meta.Name, ["id"] = meta.Id.ToString(), ["rows"] = rows });
            }
            return Encoding.UTF8.GetBytes(tables.ToString(Formatting.None));
        }

        // A table missing from the save gets the shipped rows.
        internal void Load(byte[] data)
        {
            var saved = new Dictionary<BGId, JArray>();
            foreach (JObject table in JArray.Parse(Encoding.UTF8.GetString(data)))
                saved[BGId.Parse((string)table["id"])] = (JArray)table["rows"];
            foreach (var meta in _metas)
                FillRows(meta, saved.TryGetValue(meta.Id, out var rows) ? rows : _shippedRows[meta.Id]);
        }

        static void FillRows(BGMetaEntity meta, JArray rows)
        {
            meta.ClearEntities();
            foreach (JObject row in rows)
            {
                var rowId = (string)row[RowIdKey];
                var entity = meta.NewEntity(rowId == null ? BGId.NewId() : BGId.Parse(rowId));
                foreach (var cell in row.Properties())
                {
                    if (cell.Name == RowIdKey) continue;
                    var field = meta.Fields.Find(f => f.Name == cell.Name);
                    if (field == null) throw new InvalidDataException("Table " + meta.Name + " has no field " + cell.Name);
                    entity.Values[field.Position] = field.FromJson(cell.Value);
                }
            }
        }

        static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName);
                if (type != null) return type;
            }
            return null;
        }

        static BGEntity.EntityFactory FindFactory(string tableName)
        {
            var type = FindType(tableName + "+Factory");
            if (type == null) throw new TypeLoadException("No class " + tableName + ".Factory is loaded for table " + tableName);
            return (BGEntity.EntityFactory)Activator.CreateInstance(type);
        }

        static Type FindEnum(string enumName)
        {
            var type = FindType(enumName);
            if (type == null || !type.IsEnum) throw new TypeLoadException("No enum " + enumName + " is loaded");
            return type;
        }
    }

    // The repo's events; src only passes the object around (M_*.Events).
    public class BGRepoEvents
    {
    }

    public class BGAddons
    {
        readonly BGAddonSaveLoad _saveLoad;

        internal BGAddons(BGAddonSaveLoad saveLoad)
        {
            _saveLoad = saveLoad;
        }

        public T Get<T>() where T : class
        {
            var addon = _saveLoad as T;
            if (addon == null) throw new NotSupportedException("No addon " + typeof(T).Name);
            return addon;
        }
    }

    public class BGAddonSaveLoad
    {
        readonly BGRepo _repo;

        internal BGAddonSaveLoad(BGRepo repo)
        {
            _repo = repo;
        }

        // All tables' rows as bytes.
        public byte[] Save() => _repo.Save();

        // Replaces all rows by the saved ones; empty bytes reset every table to the shipped data.
        public void Load(byte[] data)
        {
            if (data == null || data.Length == 0) _repo.ResetToShipped();
            else _repo.Load(data);
        }
    }
}
