// Stand-in of GP's dictionary proxies (product 0, Application.Dynamics.dll): just the forms, tables,
// globals and scripts that this project calls, under the names it calls them.
using System;
using System.Linq;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    internal class root
    {
        public static DictionaryRoot Dictionary;

        static root()
        {
            Dictionary = new DictionaryRoot(0, true);
            Dictionary.ValidateVersion(System.Reflection.Assembly.GetExecutingAssembly());
        }
    }

    public sealed class Dynamics
    {
        private static readonly DynamicsForms forms = new DynamicsForms();
        private static readonly DynamicsTables tables = new DynamicsTables();
        private static readonly DynamicsGlobals globals = new DynamicsGlobals();
        private static readonly DynamicsProcedures procedures = new DynamicsProcedures();

        /// <summary>
        /// Touching Dynamics for the first time runs Gp.Install, which sets the stub's bodies for
        /// the helper functions, Get_Next_Note_Index, the two note tables' keys and the note
        /// windows' scripts. In GP that behaviour comes with the running application, not from this
        /// class.
        /// </summary>
        static Dynamics() { Gp.Install(); }

        private Dynamics() { }

        public static DynamicsForms Forms { get { return forms; } }
        public static DynamicsTables Tables { get { return tables; } }
        public static DynamicsGlobals Globals { get { return globals; } }
        public static DynamicsProcedures Procedures { get { return procedures; } }

        public class DynamicsForms
        {
            internal DynamicsForms() { }
            public DynamicsDictionary.FormNote1Form FormNote1 { get { return DynamicsDictionary.FormNote1Form.Instance; } }
            public DynamicsDictionary.FormNote2Form FormNote2 { get { return DynamicsDictionary.FormNote2Form.Instance; } }
            public DynamicsDictionary.FormNote3Form FormNote3 { get { return DynamicsDictionary.FormNote3Form.Instance; } }
            public DynamicsDictionary.FormNote4Form FormNote4 { get { return DynamicsDictionary.FormNote4Form.Instance; } }
            public DynamicsDictionary.FormNote5Form FormNote5 { get { return DynamicsDictionary.FormNote5Form.Instance; } }
            public DynamicsDictionary.SyVisualStudioHelperForm SyVisualStudioHelper { get { return DynamicsDictionary.SyVisualStudioHelperForm.Instance; } }
        }

        public class DynamicsTables
        {
            internal DynamicsTables() { }
            [OriginalName("SY_Record_Notes_MSTR")]
            public DynamicsDictionary.SyRecordNotesMstrTable SyRecordNotesMstr { get { return DynamicsDictionary.SyRecordNotesMstrTable._Instance; } }
            [OriginalName("SY_Notes_MSTR")]
            public DynamicsDictionary.SyNotesMstrTable SyNotesMstr { get { return DynamicsDictionary.SyNotesMstrTable._Instance; } }
        }

        public class DynamicsGlobals
        {
            internal DynamicsGlobals() { }
            [OriginalName("User Name")]
            public FieldReadOnly<string> UserName { get { return (FieldReadOnly<string>)root.Dictionary.Globals["User Name"]; } }
        }

        public class DynamicsProcedures
        {
            internal DynamicsProcedures() { }
            public DynamicsDictionary.GetNextNoteIndexProcedure GetNextNoteIndex { get { return DynamicsDictionary.GetNextNoteIndexProcedure.Instance; } }
        }
    }
}

namespace Microsoft.Dexterity.Applications.DynamicsDictionary
{
    /// <summary>GP's note windows Form_Note_1..5: one window of the form's name.</summary>
    public abstract class FormNoteForm : FormProxy
    {
        protected FormNoteForm(string name) : base(root.Dictionary.Forms[name]) { Window = new FormNoteWindow(name); }
        protected FormNoteWindow Window { get; private set; }
    }

    [OriginalName("Form_Note_1")]
    public class FormNote1Form : FormNoteForm
    {
        internal static readonly FormNote1Form Instance = new FormNote1Form();
        private FormNote1Form() : base("Form_Note_1") { }
        [OriginalName("Form_Note_1")]
        public FormNoteWindow FormNote1 { get { return Window; } }
    }

    [OriginalName("Form_Note_2")]
    public class FormNote2Form : FormNoteForm
    {
        internal static readonly FormNote2Form Instance = new FormNote2Form();
        private FormNote2Form() : base("Form_Note_2") { }
        [OriginalName("Form_Note_2")]
        public FormNoteWindow FormNote2 { get { return Window; } }
    }

    [OriginalName("Form_Note_3")]
    public class FormNote3Form : FormNoteForm
    {
        internal static readonly FormNote3Form Instance = new FormNote3Form();
        private FormNote3Form() : base("Form_Note_3") { }
        [OriginalName("Form_Note_3")]
        public FormNoteWindow FormNote3 { get { return Window; } }
    }

    [OriginalName("Form_Note_4")]
    public class FormNote4Form : FormNoteForm
    {
        internal static readonly FormNote4Form Instance = new FormNote4Form();
        private FormNote4Form() : base("Form_Note_4") { }
        [OriginalName("Form_Note_4")]
        public FormNoteWindow FormNote4 { get { return Window; } }
    }

    [OriginalName("Form_Note_5")]
    public class FormNote5Form : FormNoteForm
    {
        internal static readonly FormNote5Form Instance = new FormNote5Form();
        private FormNote5Form() : base("Form_Note_5") { }
        [OriginalName("Form_Note_5")]
        public FormNoteWindow FormNote5 { get { return Window; } }
    }

    public class FormNoteWindow : WindowProxy
    {
        private readonly Window window;

        internal FormNoteWindow(string name) : this(root.Dictionary.Forms[name].Windows[name]) { }
        private FormNoteWindow(Window window) : base(window) { this.window = window; }

        [OriginalName("Note Index")]
        public FieldWithEvents<decimal> NoteIndex { get { return (FieldWithEvents<decimal>)window.Fields["Note Index"]; } }
        [OriginalName("Note ID")]
        public FieldWithEvents<string> NoteId { get { return (FieldWithEvents<string>)window.Fields["Note ID"]; } }
        [OriginalName("Display Name")]
        public FieldWithEvents<string> DisplayName { get { return (FieldWithEvents<string>)window.Fields["Display Name"]; } }
        [OriginalName("Text Field")]
        public FieldWithEvents<string> TextField { get { return (FieldWithEvents<string>)window.Fields["Text Field"]; } }
        [OriginalName("(L) Dummy WIN PRE")]
        public FieldWithEvents<bool> LocalDummyWinPre { get { return (FieldWithEvents<bool>)window.Fields["(L) Dummy WIN PRE"]; } }
        [OriginalName("(L) Closed By Other Form")]
        public FieldWithEvents<bool> LocalClosedByOtherForm { get { return (FieldWithEvents<bool>)window.Fields["(L) Closed By Other Form"]; } }
        [OriginalName("Attach Button")]
        public PushButton AttachButton { get { return (PushButton)window.Fields["Attach Button"]; } }
        [OriginalName("Delete Button")]
        public PushButton DeleteButton { get { return (PushButton)window.Fields["Delete Button"]; } }
        [OriginalName("WindowPrint")]
        public PushButton WindowPrint { get { return (PushButton)window.Fields["WindowPrint"]; } }
        [OriginalName("WindowHelp")]
        public PushButton WindowHelp { get { return (PushButton)window.Fields["WindowHelp"]; } }
    }

    /// <summary>GP's helper form for Visual Studio add-ins: its messages to the user.</summary>
    [OriginalName("syVisualStudioHelper")]
    public class SyVisualStudioHelperForm : FormProxy
    {
        internal static readonly SyVisualStudioHelperForm Instance = new SyVisualStudioHelperForm();
        private SyVisualStudioHelperForm() : base(root.Dictionary.Forms["syVisualStudioHelper"]) { }
        public FormFunctions Functions { get; } = new FormFunctions();

        public class FormFunctions
        {
            internal FormFunctions() { }
            public DexAskFunction DexAsk { get; } = new DexAskFunction();
            public DexWarningFunction DexWarning { get; } = new DexWarningFunction();
            public DexErrorFunction DexError { get; } = new DexErrorFunction();
            public DexRuntimeGetClientTypeFunction DexRuntimeGetClientType { get; } = new DexRuntimeGetClientTypeFunction();
        }
    }

    /// <summary>A function of syVisualStudioHelper; its first argument is its result.</summary>
    public abstract class HelperFunction : FunctionBase
    {
        protected override Script WrappedScript { get { return root.Dictionary.Forms["syVisualStudioHelper"].Functions[GetType().Name.Replace("Function", "")]; } }
        /// <summary>
        /// This body is empty, so handlers attached before or after the original function never run
        /// in this stub, unlike the Dexterity proxies, which raise those invoke events.
        /// </summary>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) { }

        protected object Call(params object[] args)
        {
            var all = new[] { new Argument(null) }.Concat(args.Select(a => new Argument(a))).ToArray();
            WrappedScript.Invoke(all);
            return all[0].Value;
        }
    }

    public class DexAskFunction : HelperFunction
    {
        /// <summary>Asks the user; returns the button chosen, 1 for the first.</summary>
        public int Invoke(string message, string button1, string button2, string button3) { return (int)Call(message, button1, button2, button3); }
    }

    public class DexWarningFunction : HelperFunction
    {
        public int Invoke(string message) { return (int)Call(message); }
    }

    public class DexErrorFunction : HelperFunction
    {
        public int Invoke(string message) { return (int)Call(message); }
    }

    public class DexRuntimeGetClientTypeFunction : HelperFunction
    {
        public int Invoke() { return (int)Call(); }
    }

    public class GetNextNoteIndexProcedure : ProcedureBase
    {
        internal static readonly GetNextNoteIndexProcedure Instance = new GetNextNoteIndexProcedure();
        protected override Script WrappedScript { get { return root.Dictionary.Procedures["Get_Next_Note_Index"]; } }
        /// <summary>
        /// This body is empty too, so a procedure's before and after invoke handlers are never
        /// raised here.
        /// </summary>
        protected override void FireInvokeEvent(Argument[] args, Delegate handler) { }

        public void Invoke(out decimal noteIndex)
        {
            var args = new[] { new Argument(0m) };
            WrappedScript.Invoke(args);
            noteIndex = (decimal)args[0].Value;
        }
    }

    public class SyRecordNotesMstrTable : TableProxy
    {
        internal static readonly SyRecordNotesMstrTable _Instance = new SyRecordNotesMstrTable();
        private Table wrappedTable;
        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["SY_Record_Notes_MSTR"]); } }

        [OriginalName("Note Index")]
        public FieldReadWrite<decimal> NoteIndex { get { return (FieldReadWrite<decimal>)WrappedTable.Fields["Note Index"]; } }
        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField { get { return (FieldReadWrite<string>)WrappedTable.Fields["Text Field"]; } }
    }

    public class SyNotesMstrTable : TableProxy
    {
        internal static readonly SyNotesMstrTable _Instance = new SyNotesMstrTable();
        private Table wrappedTable;
        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["SY_Notes_MSTR"]); } }

        [OriginalName("Note Name")]
        public FieldReadWrite<string> NoteName { get { return (FieldReadWrite<string>)WrappedTable.Fields["Note Name"]; } }
        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField { get { return (FieldReadWrite<string>)WrappedTable.Fields["Text Field"]; } }
    }

    public class SopHdrWorkTable : TableProxy
    {
        private static SopHdrWorkTable instance;
        private Table wrappedTable;

        public static SopHdrWorkTable _Instance { get { return instance ?? (instance = new SopHdrWorkTable()); } }

        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["SOP_HDR_WORK"]); } }

        public SopHdrWorkTable Clone(TableReferenceValue reference) { return new SopHdrWorkTable { wrappedTable = WrappedTable.Clone(reference) }; }
    }
}
