// Stand-in of Manufacturing's dictionary proxies (Application.Manufacturing.dll) and of its note
// windows' own behaviour: just what this project calls. Not Manufacturing itself.
using System;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.ManufacturingDictionary;

namespace Microsoft.Dexterity.Applications
{
    internal class root
    {
        public static DictionaryRoot Dictionary;

        static root()
        {
            Dictionary = new DictionaryRoot(346, false);
            Dictionary.ValidateVersion(System.Reflection.Assembly.GetExecutingAssembly());
        }
    }

    public sealed class Manufacturing
    {
        private static readonly ManufacturingForms forms = new ManufacturingForms();
        private static readonly ManufacturingTables tables = new ManufacturingTables();

        static Manufacturing() { MfgNotes.Install(); }

        private Manufacturing() { }

        public static ManufacturingForms Forms { get { return forms; } }
        public static ManufacturingTables Tables { get { return tables; } }

        public class ManufacturingForms
        {
            internal ManufacturingForms() { }
            public MfgNotes1Form MfgNotes1 { get { return MfgNotes1Form.Instance; } }
            public MfgNotes2Form MfgNotes2 { get { return MfgNotes2Form.Instance; } }
            public MfgNotes3Form MfgNotes3 { get { return MfgNotes3Form.Instance; } }
            public MfgNotes4Form MfgNotes4 { get { return MfgNotes4Form.Instance; } }
            public MfgNotes5Form MfgNotes5 { get { return MfgNotes5Form.Instance; } }
        }

        public class ManufacturingTables
        {
            internal ManufacturingTables() { }
            [OriginalName("MFG_Notes_Next_Index")]
            public MfgNotesNextIndexTable MfgNotesNextIndex { get { return MfgNotesNextIndexTable.Instance; } }
            [OriginalName("MFG_Notes")]
            public MfgNotesTable MfgNotes { get { return MfgNotesTable.Instance; } }
        }
    }

    /// <summary>Manufacturing's note windows MfgNotes1..5 (form ids 22050..22054) as the calling windows open them, and their own scripts.</summary>
    public static class MfgNotes
    {
        public static NoteEntryWindow Window(int number)
        {
            var f = Manufacturing.Forms;
            return new[] { f.MfgNotes1.NoteEntry, f.MfgNotes2.NoteEntry, f.MfgNotes3.NoteEntry, f.MfgNotes4.NoteEntry, f.MfgNotes5.NoteEntry }[number - 1];
        }

        /// <summary>Opens MfgNotesN for a note index (0 for a record without a note yet), loads its text and validates the index as the window does when it opens.</summary>
        public static void Open(int number, decimal noteIndex)
        {
            var w = Window(number);
            w.Open();
            w.NoteIndex.Value = noteIndex;
            var notes = Manufacturing.Tables.MfgNotes;
            notes.NoteIndex.Value = noteIndex;
            w.NoteText.Value = noteIndex != 0 && notes.Get() == TableError.NoError ? notes.NoteText.Value : string.Empty;
            w.IsChanged = false;
            w.NoteIndex.RunValidate();
        }

        private static void Store(NoteEntryWindow w, bool remove)
        {
            var notes = Manufacturing.Tables.MfgNotes;
            notes.NoteIndex.Value = w.NoteIndex.Value;
            notes.NoteText.Value = w.NoteText.Value;
            if (remove) notes.Remove(); else notes.Save();
        }

        internal static void Install()
        {
            var next = root.Dictionary.Tables["MFG_Notes_Next_Index"];
            root.Dictionary.Tables["MFG_Notes"].DeclareKeys(new[] { "Note Index" });
            next.DeclareKeys(new string[0]); // one row, saved in place when its index moves on
            if (next.GetFirst() != TableError.NoError)
            {
                next.Fields["Next Note Index"].ObjectValue = 1m;
                next.Save();
            }
            for (var n = 1; n <= 5; n++)
            {
                var w = Window(n);
                var window = root.Dictionary.Forms["MfgNotes" + n].Windows["Note_Entry"];
                w.OkButton.ChangeScript = () => { Store(w, false); w.IsChanged = false; w.Close(); };
                w.IcDeleteT.ChangeScript = () =>
                {
                    if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke("Are you sure you want to delete this note?", "Delete", "Cancel", string.Empty) != 1) return;
                    Store(w, true);
                    w.NoteText.Clear();
                    w.IsChanged = false;
                };
                w.WindowPrint.ChangeScript = window.Print;
                w.WindowHelp.ChangeScript = () => GpHost.Show("Help: " + window.Form.Name);
                window.PrintScript = () => GpHost.Show("Manufacturing note " + w.NoteIndex.Value + ":\n" + w.NoteText.Value);
                window.PostScript = e =>
                {
                    if (!w.IsChanged) return;
                    var answer = Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke("Do you want to save changes to this note?", "Save", "Discard", "Cancel");
                    if (answer == 1) Store(w, false);
                    e.Cancel = answer == 3;
                };
            }
        }
    }
}

namespace Microsoft.Dexterity.Applications.ManufacturingDictionary
{
    public abstract class MfgNotesForm : FormProxy
    {
        protected MfgNotesForm(string name) : base(root.Dictionary.Forms[name]) { NoteEntry = new NoteEntryWindow(name); }

        [OriginalName("Note_Entry")]
        public NoteEntryWindow NoteEntry { get; private set; }
    }

    [OriginalName("MfgNotes1")]
    public class MfgNotes1Form : MfgNotesForm
    {
        internal static readonly MfgNotes1Form Instance = new MfgNotes1Form();
        private MfgNotes1Form() : base("MfgNotes1") { }
    }

    [OriginalName("MfgNotes2")]
    public class MfgNotes2Form : MfgNotesForm
    {
        internal static readonly MfgNotes2Form Instance = new MfgNotes2Form();
        private MfgNotes2Form() : base("MfgNotes2") { }
    }

    [OriginalName("MfgNotes3")]
    public class MfgNotes3Form : MfgNotesForm
    {
        internal static readonly MfgNotes3Form Instance = new MfgNotes3Form();
        private MfgNotes3Form() : base("MfgNotes3") { }
    }

    [OriginalName("MfgNotes4")]
    public class MfgNotes4Form : MfgNotesForm
    {
        internal static readonly MfgNotes4Form Instance = new MfgNotes4Form();
        private MfgNotes4Form() : base("MfgNotes4") { }
    }

    [OriginalName("MfgNotes5")]
    public class MfgNotes5Form : MfgNotesForm
    {
        internal static readonly MfgNotes5Form Instance = new MfgNotes5Form();
        private MfgNotes5Form() : base("MfgNotes5") { }
    }

    public class NoteEntryWindow : WindowProxy
    {
        private readonly Window window;

        internal NoteEntryWindow(string form) : this(root.Dictionary.Forms[form].Windows["Note_Entry"]) { }
        private NoteEntryWindow(Window window) : base(window) { this.window = window; }

        [OriginalName("Note Index")]
        public FieldWithEvents<decimal> NoteIndex { get { return (FieldWithEvents<decimal>)window.Fields["Note Index"]; } }
        [OriginalName("Note Text")]
        public FieldWithEvents<string> NoteText { get { return (FieldWithEvents<string>)window.Fields["Note Text"]; } }
        [OriginalName("OK Button")]
        public PushButton OkButton { get { return (PushButton)window.Fields["OK Button"]; } }
        [OriginalName("IC_Delete_T")]
        public PushButton IcDeleteT { get { return (PushButton)window.Fields["IC_Delete_T"]; } }
        [OriginalName("WindowPrint")]
        public PushButton WindowPrint { get { return (PushButton)window.Fields["WindowPrint"]; } }
        [OriginalName("WindowHelp")]
        public PushButton WindowHelp { get { return (PushButton)window.Fields["WindowHelp"]; } }
    }

    public class MfgNotesNextIndexTable : TableProxy
    {
        internal static readonly MfgNotesNextIndexTable Instance = new MfgNotesNextIndexTable();
        private Table wrappedTable;
        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["MFG_Notes_Next_Index"]); } }

        [OriginalName("Next Note Index")]
        public FieldReadWrite<decimal> MfgNoteIndex { get { return (FieldReadWrite<decimal>)WrappedTable.Fields["Next Note Index"]; } }
    }

    public class MfgNotesTable : TableProxy
    {
        internal static readonly MfgNotesTable Instance = new MfgNotesTable();
        private Table wrappedTable;
        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["MFG_Notes"]); } }

        [OriginalName("Note Index")]
        public FieldReadWrite<decimal> NoteIndex { get { return (FieldReadWrite<decimal>)WrappedTable.Fields["Note Index"]; } }
        [OriginalName("Note Text")]
        public FieldReadWrite<string> NoteText { get { return (FieldReadWrite<string>)WrappedTable.Fields["Note Text"]; } }
    }
}
