// Stand-in of the Dexterity runtime API (Microsoft.Dexterity.Bridge): dictionaries, forms and windows,
// in memory. A dictionary learns its forms, windows, fields and tables from the proxy assembly
// handed to ValidateVersion; a dictionary stand-in installs the scripts' own bodies.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.Dexterity.Bridge
{
    public class NamedCollection<T> where T : class
    {
        private readonly Dictionary<string, T> items = new Dictionary<string, T>();
        private readonly Func<string, T> create;

        public NamedCollection(Func<string, T> create) { this.create = create; }

        public T this[string name]
        {
            get
            {
                T item;
                if (!items.TryGetValue(name, out item))
                {
                    item = create(name);
                    if (item == null) throw new KeyNotFoundException("Not in the dictionary: " + name);
                    items[name] = item;
                }
                return item;
            }
        }

        public IEnumerable<T> Items { get { return items.Values; } }
        public void Remove(T item) { foreach (var k in items.Where(p => p.Value == item).Select(p => p.Key).ToList()) items.Remove(k); }
    }

    /// <summary>One application dictionary, by product id.</summary>
    public class Dictionary
    {
        private static readonly Dictionary<int, Dictionary> all = new Dictionary<int, Dictionary>();
        // (form, window, field) and (table, field) -> field type, learnt from the proxies
        internal readonly Dictionary<string, Type> FieldTypes = new Dictionary<string, Type>();
        // a table's rows are one physical table, whichever dictionary names it
        private static readonly Dictionary<string, TableStore> stores = new Dictionary<string, TableStore>();

        private Dictionary(int productId)
        {
            ProductId = productId;
            Forms = new NamedCollection<Form>(n => new Form(this, n));
            Procedures = new NamedCollection<Script>(n => new Script(n));
            Functions = new NamedCollection<Script>(n => new Script(n));
            Tables = new NamedCollection<Table>(n => new Table(this, n));
            Globals = new NamedCollection<FieldBase>(n => CreateField("Globals|" + n, n));
        }

        /// <summary>Removes every add-in's event handlers, as when GP starts anew.</summary>
        public static void ClearHandlers()
        {
            foreach (var d in all.Values)
            {
                foreach (var s in d.Procedures.Items.Concat(d.Functions.Items)) s.ClearHandlers();
                foreach (var f in d.Forms.Items) f.ClearHandlers();
            }
        }

        public static Dictionary Get(int productId)
        {
            Dictionary d;
            if (!all.TryGetValue(productId, out d)) all[productId] = d = new Dictionary(productId);
            return d;
        }

        public int ProductId { get; private set; }
        public NamedCollection<Form> Forms { get; private set; }
        public NamedCollection<Script> Procedures { get; private set; }
        public NamedCollection<Script> Functions { get; private set; }
        public NamedCollection<Table> Tables { get; private set; }
        public NamedCollection<FieldBase> Globals { get; private set; }

        internal TableStore Store(string table)
        {
            TableStore s;
            if (!stores.TryGetValue(table, out s)) stores[table] = s = new TableStore();
            return s;
        }

        internal FieldBase CreateField(string path, string name)
        {
            Type type;
            if (!FieldTypes.TryGetValue(path, out type)) return null;
            var field = (FieldBase)Activator.CreateInstance(type, true);
            field.Name = name;
            return field;
        }

        /// <summary>Learns the dictionary's resources from the [OriginalName] proxies of an assembly.</summary>
        public void Learn(Assembly proxies)
        {
            foreach (var type in proxies.GetTypes())
            {
                var name = OriginalName(type);
                if (name != null && typeof(FormProxy).IsAssignableFrom(type))
                    foreach (var window in Named(type).Where(w => typeof(WindowProxy).IsAssignableFrom(w.PropertyType)))
                    {
                        LearnFields(name + "|" + OriginalName(window) + "|", window.PropertyType);
                        foreach (var scroll in Named(window.PropertyType).Where(p => p.PropertyType.IsClass && p.PropertyType.IsNested))
                            LearnFields(name + "|" + OriginalName(scroll) + "|", scroll.PropertyType);
                    }
                if (type.Name.EndsWith("Globals"))
                    LearnFields("Globals|", type);
                foreach (var p in Named(type).Where(p => typeof(TableProxy).IsAssignableFrom(p.PropertyType)))
                    LearnFields(OriginalName(p) + "|", p.PropertyType);
            }
        }

        private static IEnumerable<PropertyInfo> Named(Type type)
        {
            return type.GetProperties().Where(p => OriginalName(p) != null);
        }

        private void LearnFields(string prefix, Type owner)
        {
            foreach (var p in owner.GetProperties())
            {
                var name = OriginalName(p);
                if (name == null) continue;
                if (typeof(FieldBase).IsAssignableFrom(p.PropertyType))
                    FieldTypes[prefix + name] = p.PropertyType;
                else if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(FieldArrayReadWrite<>))
                    FieldTypes[prefix + name] = typeof(ArrayField);
            }
        }

        private static string OriginalName(MemberInfo m)
        {
            var a = (OriginalNameAttribute)Attribute.GetCustomAttribute(m, typeof(OriginalNameAttribute), false);
            return a == null ? null : a.Name;
        }
    }

    /// <summary>What a proxy assembly holds as its root: the dictionary of its product.</summary>
    public class DictionaryRoot
    {
        private readonly Dictionary dictionary;

        public DictionaryRoot(int productId, bool isCore) { dictionary = Dictionary.Get(productId); }

        public void ValidateVersion(Assembly proxies) { dictionary.Learn(proxies); }

        public NamedCollection<Form> Forms { get { return dictionary.Forms; } }
        public NamedCollection<Table> Tables { get { return dictionary.Tables; } }
        public NamedCollection<Script> Procedures { get { return dictionary.Procedures; } }
        public NamedCollection<Script> Functions { get { return dictionary.Functions; } }
        public NamedCollection<FieldBase> Globals { get { return dictionary.Globals; } }
    }

    public class Command
    {
        public Command(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Form
    {
        private readonly Dictionary dictionary;
        private Window mainWindow;

        internal Form(Dictionary dictionary, string name)
        {
            this.dictionary = dictionary;
            Name = name;
            Windows = new NamedCollection<Window>(n => new Window(this, n));
            Procedures = new NamedCollection<Script>(n => new Script(n));
            Functions = new NamedCollection<Script>(n => new Script(n));
            Tables = new NamedCollection<Table>(n => new Table(dictionary, n));
            Commands = new NamedCollection<Command>(n => new Command(n));
        }

        public string Name { get; private set; }
        public bool IsOpen { get; private set; }
        public NamedCollection<Window> Windows { get; private set; }
        public NamedCollection<Script> Procedures { get; private set; }
        public NamedCollection<Script> Functions { get; private set; }
        public NamedCollection<Table> Tables { get; private set; }
        public NamedCollection<Command> Commands { get; private set; }
        /// <summary>The form's own open script (installed by a dictionary stand-in).</summary>
        public Action PreScript { get; set; }
        internal Dictionary Dictionary { get { return dictionary; } }

        public event CancelEventHandler OpenBeforeOriginal;
        public event EventHandler OpenAfterOriginal;
        public event CancelEventHandler CloseBeforeOriginal;
        public event EventHandler CloseAfterOriginal;

        /// <summary>Opens the form: its window fields start empty, then its open script runs.</summary>
        public void Open()
        {
            if (IsOpen) return;
            var e = new CancelEventArgs();
            if (OpenBeforeOriginal != null) OpenBeforeOriginal(this, e);
            if (e.Cancel) return;
            foreach (var w in Windows.Items) w.Reset();
            IsOpen = true;
            if (PreScript != null) PreScript();
            if (OpenAfterOriginal != null) OpenAfterOriginal(this, EventArgs.Empty);
        }

        internal void ClearHandlers()
        {
            OpenBeforeOriginal = null; OpenAfterOriginal = null; CloseBeforeOriginal = null; CloseAfterOriginal = null;
            foreach (var s in Procedures.Items.Concat(Functions.Items)) s.ClearHandlers();
            foreach (var w in Windows.Items) w.ClearHandlers();
        }

        internal void OpenBy(Window window)
        {
            if (IsOpen) return;
            mainWindow = window;
            Open();
        }

        /// <summary>Closes its open windows, then the form; its window fields are cleared.</summary>
        public void Close()
        {
            if (!IsOpen) return;
            foreach (var w in Windows.Items.Where(w => w.IsOpen).ToList())
                if (!w.CloseWindow()) return;
            var e = new CancelEventArgs();
            if (CloseBeforeOriginal != null) CloseBeforeOriginal(this, e);
            if (e.Cancel) return;
            IsOpen = false;
            mainWindow = null;
            foreach (var w in Windows.Items) w.Reset();
            if (CloseAfterOriginal != null) CloseAfterOriginal(this, EventArgs.Empty);
        }

        internal void WindowClosed(Window window)
        {
            if (window == mainWindow) Close();
        }
    }

    public class Window
    {
        private readonly Form form;

        internal Window(Form form, string name)
        {
            this.form = form;
            Name = name;
            Fields = new NamedCollection<FieldBase>(n => form.Dictionary.CreateField(form.Name + "|" + name + "|" + n, n));
            ScrollingWindows = new NamedCollection<ScrollingWindow>(n => new ScrollingWindow(form, n));
        }

        public string Name { get; private set; }
        public Form Form { get { return form; } }
        public bool IsOpen { get; private set; }
        public bool IsChanged { get; set; }
        public NamedCollection<FieldBase> Fields { get; private set; }
        public NamedCollection<ScrollingWindow> ScrollingWindows { get; private set; }
        /// <summary>The window's own scripts (installed by a dictionary stand-in).</summary>
        public Action PreScript { get; set; }
        public Action<CancelEventArgs> PostScript { get; set; }
        public Action PrintScript { get; set; }

        public event CancelEventHandler OpenBeforeOriginal;
        public event EventHandler OpenAfterOriginal;
        public event CancelEventHandler CloseBeforeOriginal;
        public event EventHandler CloseAfterOriginal;
        public event CancelEventHandler PrintBeforeOriginal;
        public event EventHandler PrintAfterOriginal;

        public void Open()
        {
            if (IsOpen) return;
            form.OpenBy(this);
            var e = new CancelEventArgs();
            if (OpenBeforeOriginal != null) OpenBeforeOriginal(this, e);
            if (e.Cancel) return;
            IsOpen = true;
            IsChanged = false;
            if (PreScript != null) PreScript();
            if (OpenAfterOriginal != null) OpenAfterOriginal(this, EventArgs.Empty);
        }

        /// <summary>Closes the window; closing the window that opened its form closes the form.</summary>
        public void Close()
        {
            if (CloseWindow()) form.WindowClosed(this);
        }

        internal bool CloseWindow()
        {
            if (!IsOpen) return true;
            var e = new CancelEventArgs();
            if (CloseBeforeOriginal != null) CloseBeforeOriginal(this, e);
            if (e.Cancel) return false;
            if (PostScript != null) PostScript(e);
            if (e.Cancel) return false;
            IsOpen = false;
            if (CloseAfterOriginal != null) CloseAfterOriginal(this, EventArgs.Empty);
            return true;
        }

        public void Print()
        {
            var e = new CancelEventArgs();
            if (PrintBeforeOriginal != null) PrintBeforeOriginal(this, e);
            if (e.Cancel) return;
            if (PrintScript != null) PrintScript();
            if (PrintAfterOriginal != null) PrintAfterOriginal(this, EventArgs.Empty);
        }

        internal void ClearHandlers()
        {
            OpenBeforeOriginal = null; OpenAfterOriginal = null; CloseBeforeOriginal = null; CloseAfterOriginal = null;
            PrintBeforeOriginal = null; PrintAfterOriginal = null;
            foreach (var f in Fields.Items) f.ClearHandlers();
        }

        internal void Reset()
        {
            IsChanged = false;
            foreach (var f in Fields.Items) f.Clear();
        }
    }

    public class ScrollingWindow
    {
        internal ScrollingWindow(Form form, string name)
        {
            Name = name;
            Fields = new NamedCollection<FieldBase>(n => form.Dictionary.CreateField(form.Name + "|" + name + "|" + n, n));
        }

        public string Name { get; private set; }
        public NamedCollection<FieldBase> Fields { get; private set; }
        public bool IsChanged { get; set; }

        public event CancelEventHandler LineChangeBeforeOriginal, LineDeleteBeforeOriginal, LineFillBeforeOriginal,
            LineInsertBeforeOriginal, LineLeaveBeforeOriginal, LineEnterBeforeOriginal;
        public event EventHandler LineChangeAfterOriginal, LineDeleteAfterOriginal, LineFillAfterOriginal,
            LineInsertAfterOriginal, LineLeaveAfterOriginal, LineEnterAfterOriginal;
    }

    public abstract class FormProxy
    {
        private readonly Form form;

        protected FormProxy(Form form) { this.form = form; }

        public bool IsOpen { get { return form.IsOpen; } }
        public void Open() { form.Open(); }
        public void Close() { form.Close(); }

        public event CancelEventHandler OpenBeforeOriginal { add { form.OpenBeforeOriginal += value; } remove { form.OpenBeforeOriginal -= value; } }
        public event EventHandler OpenAfterOriginal { add { form.OpenAfterOriginal += value; } remove { form.OpenAfterOriginal -= value; } }
        public event CancelEventHandler CloseBeforeOriginal { add { form.CloseBeforeOriginal += value; } remove { form.CloseBeforeOriginal -= value; } }
        public event EventHandler CloseAfterOriginal { add { form.CloseAfterOriginal += value; } remove { form.CloseAfterOriginal -= value; } }
    }

    public abstract class WindowProxy
    {
        private readonly Window window;

        protected WindowProxy(Window window) { this.window = window; }

        public bool IsOpen { get { return window.IsOpen; } }
        public bool IsChanged { get { return window.IsChanged; } set { window.IsChanged = value; } }
        public void Open() { window.Open(); }
        public void Close() { window.Close(); }

        public event CancelEventHandler OpenBeforeOriginal { add { window.OpenBeforeOriginal += value; } remove { window.OpenBeforeOriginal -= value; } }
        public event EventHandler OpenAfterOriginal { add { window.OpenAfterOriginal += value; } remove { window.OpenAfterOriginal -= value; } }
        public event CancelEventHandler CloseBeforeOriginal { add { window.CloseBeforeOriginal += value; } remove { window.CloseBeforeOriginal -= value; } }
        public event EventHandler CloseAfterOriginal { add { window.CloseAfterOriginal += value; } remove { window.CloseAfterOriginal -= value; } }
        public event CancelEventHandler PrintBeforeOriginal { add { window.PrintBeforeOriginal += value; } remove { window.PrintBeforeOriginal -= value; } }
        public event EventHandler PrintAfterOriginal { add { window.PrintAfterOriginal += value; } remove { window.PrintAfterOriginal -= value; } }
    }
}
