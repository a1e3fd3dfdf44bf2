// Stand-in of the Dexterity runtime API (Microsoft.Dexterity.Bridge): tables, in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Dexterity.Bridge
{
    public enum TableError { NoError = 0, NotFound, EndOfTable, Duplicate }

    /// <summary>The rows of one table, shared by every buffer of it; keys are lists of field names.</summary>
    internal class TableStore
    {
        public readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        public readonly List<string[]> Keys = new List<string[]>();
    }

    public class TableReferenceValue
    {
        internal TableReferenceValue(Table table) { Table = table; }
        internal Table Table { get; private set; }
    }

    /// <summary>A buffer of a table: typed fields holding one row, and the row operations.</summary>
    public class Table
    {
        private readonly Dictionary dictionary;
        private readonly TableStore store;

        internal Table(Dictionary dictionary, string name)
        {
            this.dictionary = dictionary;
            Name = name;
            store = dictionary.Store(name);
            Fields = new NamedCollection<FieldBase>(n => dictionary.CreateField(name + "|" + n, n));
            Key = 1;
        }

        public string Name { get; private set; }
        public NamedCollection<FieldBase> Fields { get; private set; }
        public short Key { get; set; }

        /// <summary>Declares the table's keys, in order (a dictionary stand-in does this).</summary>
        public void DeclareKeys(params string[][] keys) { store.Keys.Clear(); store.Keys.AddRange(keys); }

        public Table Clone() { return new Table(dictionary, Name); }
        public Table Clone(TableReferenceValue reference) { return reference.Table; }
        public static Argument ToArgument(TableProxy table) { return new Argument(new TableReferenceValue(table.Table)); }

        private string[] KeyFields
        {
            get
            {
                if (store.Keys.Count >= Key && Key > 0) return store.Keys[Key - 1];
                return new[] { AllFields.First().Name };
            }
        }

        // every field of the table, creating those declared but not touched yet
        private IEnumerable<FieldBase> AllFields
        {
            get
            {
                foreach (var path in dictionary.FieldTypes.Keys.Where(p => p.StartsWith(Name + "|")).ToList())
                    _ = Fields[path.Substring(Name.Length + 1)];
                return Fields.Items;
            }
        }

        private Dictionary<string, object> Find()
        {
            var key = KeyFields;
            return store.Rows.FirstOrDefault(r => key.All(k => Equals(Value(r, k), Fields[k].ObjectValue)));
        }

        private static object Value(Dictionary<string, object> row, string field)
        {
            object v;
            return row.TryGetValue(field, out v) ? v : null;
        }

        private void Load(Dictionary<string, object> row)
        {
            foreach (var f in AllFields)
                f.ObjectValue = Value(row, f.Name);
        }

        private List<Dictionary<string, object>> Ordered()
        {
            var key = KeyFields;
            return store.Rows.OrderBy(r => r, Comparer<Dictionary<string, object>>.Create((a, b) =>
            {
                foreach (var k in key)
                {
                    var c = Comparer<object>.Default.Compare(Value(a, k), Value(b, k));
                    if (c != 0) return c;
                }
                return 0;
            })).ToList();
        }

        public TableError Get()
        {
            var row = Find();
            if (row == null) return TableError.NotFound;
            Load(row);
            return TableError.NoError;
        }

        /// <summary>
        /// Change here is only a Get: it reads the row but locks nothing, unlike Dexterity, where
        /// change table also locks the row for a later save or remove.
        /// </summary>
        public TableError Change() { return Get(); }

        public TableError Save()
        {
            var row = Find();
            if (row == null) store.Rows.Add(row = new Dictionary<string, object>());
            foreach (var f in AllFields) row[f.Name] = f.ObjectValue;
            return TableError.NoError;
        }

        public TableError Remove()
        {
            var row = Find();
            if (row == null) return TableError.NotFound;
            store.Rows.Remove(row);
            return TableError.NoError;
        }

        public TableError GetFirst()
        {
            var rows = Ordered();
            if (rows.Count == 0) return TableError.EndOfTable;
            Load(rows[0]);
            return TableError.NoError;
        }

        /// <summary>The row after the buffer's, in key order.</summary>
        public TableError GetNext()
        {
            var rows = Ordered();
            var current = Find();
            var i = current == null ? -1 : rows.IndexOf(current);
            if (current == null || i + 1 >= rows.Count) return TableError.EndOfTable;
            Load(rows[i + 1]);
            return TableError.NoError;
        }

        /// <summary>
        /// These two are likewise only GetFirst and GetNext, so they take no lock on the row they
        /// read.
        /// </summary>
        public TableError ChangeFirst() { return GetFirst(); }
        public TableError ChangeNext() { return GetNext(); }
        public void Clear() { foreach (var f in AllFields) f.Clear(); }
        /// <summary>
        /// Release has an empty body in this stub, unlike Dexterity, where it releases the lock
        /// that a change took on the buffer's row; the stub never locks a row, so there is nothing
        /// to release.
        /// </summary>
        public void Release() { }
        public void Close() { Clear(); }
    }

    public abstract class TableProxy
    {
        protected abstract Table WrappedTable { get; }
        internal Table Table { get { return WrappedTable; } }

        public short Key { get { return WrappedTable.Key; } set { WrappedTable.Key = value; } }
        public TableError Get() { return WrappedTable.Get(); }
        public TableError Change() { return WrappedTable.Change(); }
        public TableError Save() { return WrappedTable.Save(); }
        public TableError Remove() { return WrappedTable.Remove(); }
        public TableError GetFirst() { return WrappedTable.GetFirst(); }
        public TableError GetNext() { return WrappedTable.GetNext(); }
        public TableError ChangeFirst() { return WrappedTable.ChangeFirst(); }
        public TableError ChangeNext() { return WrappedTable.ChangeNext(); }
        public void Clear() { WrappedTable.Clear(); }
        public void Release() { WrappedTable.Release(); }
        public void Close() { WrappedTable.Close(); }
    }
}
