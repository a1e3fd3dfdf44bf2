/*
 * Exposes the EN_UtilityWindows form of a Dexterity dictionary to .NET code: its windows and
 * fields, its form functions, and its tables. EnUtilityWindowsForm is a lazily created singleton
 * that builds one proxy per window on first read. Each window proxy looks its fields up by name
 * through root.Dictionary on every read. The function classes are separate static singletons
 * handed out by FormFunctions; each Invoke packs a result slot and any input into an Argument
 * array, runs the named form script and copies the result back, and two events let handlers hook
 * the call. FormTables lazily builds table proxies bound to the form name, and Dispose removes the
 * form from the dictionary's form collection and clears the singleton.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {

    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// Remarks
    /// 	Original name: EN_UtilityWindows
    /// 	Type: Window
    /// </summary>
    [OriginalNameAttribute("EN_UtilityWindows")]
    public class EnUtilityWindowsForm : FormProxy, System.IDisposable {

        /// <summary>
        /// Created together with the form, so Procedures never returns null. FormProcedures
        /// declares only a constructor, so this object has nothing to call.
        /// </summary>
        private EnUtilityWindowsForm.FormProcedures procedures = new EnUtilityWindowsForm.FormProcedures();

        /// <summary>
        /// Created together with the form. FormFunctions keeps no state of its own and returns the
        /// static function singletons, so every form instance reaches the same function objects and
        /// the same attached handlers.
        /// </summary>
        private EnUtilityWindowsForm.FormFunctions functions = new EnUtilityWindowsForm.FormFunctions();

        /// <summary>
        /// Created together with the form. The table proxies inside it are built lazily, so a form
        /// created by Instance after Dispose starts with an empty FormTables and builds its own
        /// table proxies.
        /// </summary>
        private EnUtilityWindowsForm.FormTables tables = new EnUtilityWindowsForm.FormTables();

        /// <summary>
        /// Created together with the form. FormCommands declares only a constructor, so Commands
        /// returns an object with no members to use.
        /// </summary>
        private EnUtilityWindowsForm.FormCommands commands = new EnUtilityWindowsForm.FormCommands();

        /// <summary>
        /// The one shared form proxy returned by Instance. Dispose sets it back to null, and the
        /// next read of Instance constructs a new proxy.
        /// </summary>
        private static EnUtilityWindowsForm instance;

        /// <summary>
        /// Backing store for Disposed_. Dispose checks it so that the form entry is removed from
        /// the dictionary's form collection at most once for each instance.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Window proxy cache filled on the first read of EnCategories. It belongs to this form
        /// instance, so a disposed instance keeps its own proxy and a new instance builds another.
        /// </summary>
        private EnCategoriesWindow _EnCategories;

        /// <summary>
        /// Cache for the EN_UpdateNote window proxy, filled on the first read of EnUpdateNote and
        /// never reset.
        /// </summary>
        private EnUpdateNoteWindow _EnUpdateNote;

        /// <summary>
        /// Cache for the EN_Setup window proxy, filled on the first read of EnSetup.
        /// </summary>
        private EnSetupWindow _EnSetup;

        /// <summary>
        /// Cache for the EN_Notified window proxy, filled on the first read of EnNotified.
        /// </summary>
        private EnNotifiedWindow _EnNotified;

        /// <summary>
        /// Cache for the EN_Note_Retrieval window proxy, filled on the first read of
        /// EnNoteRetrieval.
        /// </summary>
        private EnNoteRetrievalWindow _EnNoteRetrieval;

        /// <summary>
        /// Cache for the EN_Notes_Options window proxy, filled on the first read of EnNotesOptions.
        /// </summary>
        private EnNotesOptionsWindow _EnNotesOptions;

        /// <summary>
        /// Cache for the EN_UtilityWindow window proxy, filled on the first read of
        /// EnUtilityWindow.
        /// </summary>
        private EnUtilityWindowWindow _EnUtilityWindow;

        /// <summary>
        /// Cache for the EN_Subcategories window proxy, filled on the first read of
        /// EnSubcategories.
        /// </summary>
        private EnSubcategoriesWindow _EnSubcategories;
        
        /// <summary>
        /// Remarks
        /// 	Method: Void Dispose()
        /// </summary>
        public void Dispose() {
            // Always passes true. True is the only argument for which Dispose(bool) does any work.
            Dispose(true);
        }
        
        /// <summary>
        /// Remarks
        /// 	Method: Void Dispose(Boolean)
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            // With false the method returns at once. Nothing is removed, Disposed_ keeps its value
            // and the static singleton still points at this instance.
            if (!managedResources) {
                return;
            }
            // A second or later call finds Disposed_ already set and does nothing, so disposing
            // twice never tries to remove the form entry again.
            if (!Disposed_) {
                // Looks the form up by its dictionary name, then passes that entry to Remove on
                // the same form collection.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_UtilityWindows"]);
                // Set only after Remove returns. If Remove throws, the flag stays false and the
                // static instance is not cleared, so a later Dispose call repeats the whole
                // attempt.
                Disposed_ = true;
                // Clears the shared singleton so that the next Instance read constructs a fresh
                // form proxy. The cached window proxies and the procedures, functions, tables and
                // commands objects of this instance are not reset.
                instance = null;
            }
        }
        
        public EnUtilityWindowsForm.FormProcedures Procedures {
            get {
                // Returns the object created with the form; it is never replaced during the form's
                // life.
                return this.procedures;
            }
        }
        
        /// <summary>
        /// The function objects reached through this property are static singletons. Handlers
        /// attached through one form instance therefore stay attached after that instance is
        /// disposed and a new one is built.
        /// </summary>
        public EnUtilityWindowsForm.FormFunctions Functions {
            get {
                // Returns the FormFunctions object created with the form; it is never replaced.
                return this.functions;
            }
        }
        
        public EnUtilityWindowsForm.FormTables Tables {
            get {
                // Returns the FormTables object created with the form. Its table proxies are
                // cached inside it, so repeated reads reach the same table objects.
                return this.tables;
            }
        }
        
        public EnUtilityWindowsForm.FormCommands Commands {
            get {
                // Returns the FormCommands object created with the form; it has no members beyond
                // its constructor.
                return this.commands;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Constructor: EnUtilityWindows()
        /// </summary>
        protected EnUtilityWindowsForm() : 
                base(root.Dictionary.Forms["EN_UtilityWindows"]) {
        }
        
        /// <summary>
        /// Remarks
        /// 	Method: EnUtilityWindows Instance()
        /// </summary>
        internal static EnUtilityWindowsForm Instance {
            get {
                // Lazy singleton. The first read calls the protected constructor, which binds the
                // proxy to the EN_UtilityWindows entry of root.Dictionary.Forms. Later reads
                // return that same object until Dispose sets the field back to null.
                if ((EnUtilityWindowsForm.instance == null)) {
                    EnUtilityWindowsForm.instance = new EnUtilityWindowsForm();
                }
                // Same object on every read between two Dispose calls, so state cached on it, such
                // as window proxies, is shared by all callers.
                return EnUtilityWindowsForm.instance;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Field: Boolean Disposed_
        /// </summary>
        private bool Disposed_ {
            get {
                // Private wrapper around the disposed field. Only Dispose reads and writes it in
                // this class.
                return disposed;
            }
            set {
                disposed = value;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Categories
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Categories")]
        public EnCategoriesWindow EnCategories {
            get {
                // Builds the EN_Categories window proxy on first read and keeps it on this form
                // instance. Every later read returns that same proxy object.
                if ((_EnCategories == null)) {
                    _EnCategories = new EnCategoriesWindow();
                }
                return _EnCategories;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_UpdateNote
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_UpdateNote")]
        public EnUpdateNoteWindow EnUpdateNote {
            get {
                // Same lazy caching as EnCategories. After Dispose, a form obtained again through
                // Instance creates its own EnUpdateNoteWindow instead of reusing this one.
                if ((_EnUpdateNote == null)) {
                    _EnUpdateNote = new EnUpdateNoteWindow();
                }
                return _EnUpdateNote;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Setup
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Setup")]
        public EnSetupWindow EnSetup {
            get {
                // Built on first read and cached for the life of this form instance.
                if ((_EnSetup == null)) {
                    _EnSetup = new EnSetupWindow();
                }
                return _EnSetup;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Notified
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Notified")]
        public EnNotifiedWindow EnNotified {
            get {
                // Built on first read and cached. The window constructor resolves EN_Notified
                // inside EN_UtilityWindows by name at that moment.
                if ((_EnNotified == null)) {
                    _EnNotified = new EnNotifiedWindow();
                }
                return _EnNotified;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Note_Retrieval
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Note_Retrieval")]
        public EnNoteRetrievalWindow EnNoteRetrieval {
            get {
                // Built on first read and cached. This is the largest window proxy here, with the
                // note's dates, times, users, category and subcategory fields.
                if ((_EnNoteRetrieval == null)) {
                    _EnNoteRetrieval = new EnNoteRetrievalWindow();
                }
                return _EnNoteRetrieval;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Notes_Options
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Notes_Options")]
        public EnNotesOptionsWindow EnNotesOptions {
            get {
                // Built on first read and cached on the form, like the other window properties.
                if ((_EnNotesOptions == null)) {
                    _EnNotesOptions = new EnNotesOptionsWindow();
                }
                return _EnNotesOptions;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_UtilityWindow
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_UtilityWindow")]
        public EnUtilityWindowWindow EnUtilityWindow {
            get {
                // Built on first read and cached. The class name ends in Window twice because the
                // dictionary window is itself named EN_UtilityWindow.
                if ((_EnUtilityWindow == null)) {
                    _EnUtilityWindow = new EnUtilityWindowWindow();
                }
                return _EnUtilityWindow;
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: EN_Subcategories
        /// 	Type: Window
        /// </summary>
        [OriginalNameAttribute("EN_Subcategories")]
        public EnSubcategoriesWindow EnSubcategories {
            get {
                // Built on first read and cached; it is the last of the eight lazily created
                // window proxies.
                if ((_EnSubcategories == null)) {
                    _EnSubcategories = new EnSubcategoriesWindow();
                }
                return _EnSubcategories;
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Categories window of EN_UtilityWindows. It exposes a single string
        /// text field.
        /// </summary>
        [OriginalNameAttribute("EN_Categories")]
        public class EnCategoriesWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnCategoriesWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Categories"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: String TextField
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // Resolves form, window and field by name through root.Dictionary on every
                    // read instead of caching the field, then casts the result. An object of any
                    // other type fails the cast with InvalidCastException.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Categories"].Fields["Text Field"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_UpdateNote window. It exposes a note index, line item sequence, user
        /// name, text, note name and display name, plus four save push buttons.
        /// </summary>
        [OriginalNameAttribute("EN_UpdateNote")]
        public class EnUpdateNoteWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnUpdateNoteWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DECIMAL Note Index
            /// </summary>
            [OriginalNameAttribute("Note Index")]
            public FieldWithEvents<decimal> NoteIndex {
                get {
                    // The DEX_DECIMAL note index comes through as a decimal field.
                    return ((FieldWithEvents<decimal>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["Note Index"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_INT Line Item Sequence
            /// </summary>
            [OriginalNameAttribute("Line Item Sequence")]
            public FieldWithEvents<int> LineItemSequence {
                get {
                    // DEX_INT is exposed as a 32-bit int field.
                    return ((FieldWithEvents<int>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["Line Item Sequence"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING User Name
            /// </summary>
            [OriginalNameAttribute("User Name")]
            public FieldWithEvents<string> UserName {
                get {
                    // The user name is read by the same per-read lookup used by every field
                    // accessor in this file.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["User Name"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: String Text Field
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // Text Field shares its dictionary name with fields on other windows in this
                    // form. The window name in the lookup keeps them apart.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["Text Field"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnSave
            /// </summary>
            [OriginalNameAttribute("(L) BtnSave")]
            public PushButton LocalBtnSave {
                get {
                    // Push buttons are cast to PushButton instead of a typed FieldWithEvents.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["(L) BtnSave"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnSaveNote
            /// </summary>
            [OriginalNameAttribute("(L) BtnSaveNote")]
            public PushButton LocalBtnSaveNote {
                get {
                    // Second save button on this window, resolved by its own dictionary name on
                    // every read.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["(L) BtnSaveNote"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Note Name
            /// </summary>
            [OriginalNameAttribute("Note Name")]
            public FieldWithEvents<string> NoteName {
                get {
                    // The note name is looked up freshly on every read, like the fields above.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["Note Name"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnSaveWin
            /// </summary>
            [OriginalNameAttribute("(L) BtnSaveWin")]
            public PushButton LocalBtnSaveWin {
                get {
                    // Third save button; it differs from the others only in the dictionary field
                    // name it looks up.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["(L) BtnSaveWin"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnSaveWinNote
            /// </summary>
            [OriginalNameAttribute("(L) BtnSaveWinNote")]
            public PushButton LocalBtnSaveWinNote {
                get {
                    // Fourth save button on EN_UpdateNote.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["(L) BtnSaveWinNote"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Display Name
            /// </summary>
            [OriginalNameAttribute("Display Name")]
            public FieldWithEvents<string> DisplayName {
                get {
                    // Display name, exposed as a string field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UpdateNote"].Fields["Display Name"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Setup window. All five of its fields are DEX_BOOLEAN flags exposed as
        /// FieldWithEvents&lt;bool&gt;.
        /// </summary>
        [OriginalNameAttribute("EN_Setup")]
        public class EnSetupWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnSetupWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN Allow Delete
            /// </summary>
            [OriginalNameAttribute("Allow Delete")]
            public FieldWithEvents<bool> AllowDelete {
                get {
                    // Boolean flag, resolved by name on every read.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"].Fields["Allow Delete"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN Allow Edit
            /// </summary>
            [OriginalNameAttribute("Allow Edit")]
            public FieldWithEvents<bool> AllowEdit {
                get {
                    // Boolean flag, looked up the same way as Allow Delete.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"].Fields["Allow Edit"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN Include Security Groups
            /// </summary>
            [OriginalNameAttribute("Include Security Groups")]
            public FieldWithEvents<bool> IncludeSecurityGroups {
                get {
                    // Boolean flag on EN_Setup.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"].Fields["Include Security Groups"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN Require Category
            /// </summary>
            [OriginalNameAttribute("Require Category")]
            public FieldWithEvents<bool> RequireCategory {
                get {
                    // Boolean flag on EN_Setup.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"].Fields["Require Category"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN Require Subcategory
            /// </summary>
            [OriginalNameAttribute("Require Subcategory")]
            public FieldWithEvents<bool> RequireSubcategory {
                get {
                    // Last of the five boolean flags on EN_Setup.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Setup"].Fields["Require Subcategory"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Notified window. It exposes text, note index, line item sequence, note
        /// name, a tasks string and two load buttons.
        /// </summary>
        [OriginalNameAttribute("EN_Notified")]
        public class EnNotifiedWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnNotifiedWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: String Text Field
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // This Text Field belongs to EN_Notified. It is not the one on EN_Categories,
                    // because the lookup goes through this window's name.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["Text Field"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DECIMAL Note Index
            /// </summary>
            [OriginalNameAttribute("Note Index")]
            public FieldWithEvents<decimal> NoteIndex {
                get {
                    // Note index as decimal, the same type used on EN_UpdateNote and
                    // EN_Note_Retrieval.
                    return ((FieldWithEvents<decimal>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["Note Index"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_INT Line Item Sequence
            /// </summary>
            [OriginalNameAttribute("Line Item Sequence")]
            public FieldWithEvents<int> LineItemSequence {
                get {
                    // Line item sequence as int.
                    return ((FieldWithEvents<int>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["Line Item Sequence"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnLoad
            /// </summary>
            [OriginalNameAttribute("(L) BtnLoad")]
            public PushButton LocalBtnLoad {
                get {
                    // Load button, cast to PushButton.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["(L) BtnLoad"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING (L) Tasks
            /// </summary>
            [OriginalNameAttribute("(L) Tasks")]
            public FieldWithEvents<string> LocalTasks {
                get {
                    // The (L) Tasks field is a plain string field, not a list.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["(L) Tasks"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnLoadWin
            /// </summary>
            [OriginalNameAttribute("(L) BtnLoadWin")]
            public PushButton LocalBtnLoadWin {
                get {
                    // Second load button on EN_Notified.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["(L) BtnLoadWin"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Note Name
            /// </summary>
            [OriginalNameAttribute("Note Name")]
            public FieldWithEvents<string> NoteName {
                get {
                    // Note name as a string field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notified"].Fields["Note Name"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Note_Retrieval window. It carries the full set of note details: index,
        /// line sequence, text, category, subcategory, created and modified dates, times and users,
        /// due date, open parameters, plus four retrieval buttons.
        /// </summary>
        [OriginalNameAttribute("EN_Note_Retrieval")]
        public class EnNoteRetrievalWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnNoteRetrievalWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DECIMAL Note Index
            /// </summary>
            [OriginalNameAttribute("Note Index")]
            public FieldWithEvents<decimal> NoteIndex {
                get {
                    // Note index as decimal.
                    return ((FieldWithEvents<decimal>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Note Index"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_INT Line Item Sequence
            /// </summary>
            [OriginalNameAttribute("Line Item Sequence")]
            public FieldWithEvents<int> LineItemSequence {
                get {
                    // Line item sequence as int.
                    return ((FieldWithEvents<int>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Line Item Sequence"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: String Text Field
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // The note text field of this window.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Text Field"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnGetNote
            /// </summary>
            [OriginalNameAttribute("(L) BtnGetNote")]
            public PushButton LocalBtnGetNote {
                get {
                    // Push button, resolved by name on every read.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["(L) BtnGetNote"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING (L) NoteLineNumbers
            /// </summary>
            [OriginalNameAttribute("(L) NoteLineNumbers")]
            public FieldWithEvents<string> LocalNoteLineNumbers {
                get {
                    // Line numbers are held in one string field, not in a list or a numeric field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["(L) NoteLineNumbers"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnGetLines
            /// </summary>
            [OriginalNameAttribute("(L) BtnGetLines")]
            public PushButton LocalBtnGetLines {
                get {
                    // Push button on EN_Note_Retrieval.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["(L) BtnGetLines"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Category
            /// </summary>
            [OriginalNameAttribute("Category")]
            public FieldWithEvents<string> Category {
                get {
                    // Category is a plain string field here, while EN_Notes_Options exposes its
                    // category as a SingleSelectList.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Category"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DATE Date
            /// </summary>
            [OriginalNameAttribute("Date")]
            public FieldWithEvents<System.DateTime> Date {
                get {
                    // DEX_DATE is exposed as System.DateTime.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Date"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_TIME Time
            /// </summary>
            [OriginalNameAttribute("Time")]
            public FieldWithEvents<System.DateTime> Time {
                get {
                    // DEX_TIME is also exposed as System.DateTime, so Date and Time are two
                    // separate DateTime fields; nothing in this class combines them.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Time"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING User Name
            /// </summary>
            [OriginalNameAttribute("User Name")]
            public FieldWithEvents<string> UserName {
                get {
                    // User name as a string field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["User Name"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DATE Modified Date
            /// </summary>
            [OriginalNameAttribute("Modified Date")]
            public FieldWithEvents<System.DateTime> ModifiedDate {
                get {
                    // DEX_DATE, exposed as DateTime, like Date.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Modified Date"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Modified User Name
            /// </summary>
            [OriginalNameAttribute("Modified User Name")]
            public FieldWithEvents<string> ModifiedUserName {
                get {
                    // String field, looked up by its dictionary name on every read.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Modified User Name"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DATE Due Date
            /// </summary>
            [OriginalNameAttribute("Due Date")]
            public FieldWithEvents<System.DateTime> DueDate {
                get {
                    // Due date as a DateTime field.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Due Date"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_TIME Modified Time
            /// </summary>
            [OriginalNameAttribute("Modified Time")]
            public FieldWithEvents<System.DateTime> ModifiedTime {
                get {
                    // DEX_TIME, exposed as DateTime, paired by name with Modified Date.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Modified Time"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Open Parms
            /// </summary>
            [OriginalNameAttribute("Open Parms")]
            public FieldWithEvents<string> OpenParms {
                get {
                    // A string field; nothing in this class parses or checks its contents.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Open Parms"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Note Name
            /// </summary>
            [OriginalNameAttribute("Note Name")]
            public FieldWithEvents<string> NoteName {
                get {
                    // Note name as a string field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Note Name"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnGetWinLines
            /// </summary>
            [OriginalNameAttribute("(L) BtnGetWinLines")]
            public PushButton LocalBtnGetWinLines {
                get {
                    // Push button on EN_Note_Retrieval.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["(L) BtnGetWinLines"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnGetWinNote
            /// </summary>
            [OriginalNameAttribute("(L) BtnGetWinNote")]
            public PushButton LocalBtnGetWinNote {
                get {
                    // Push button on EN_Note_Retrieval.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["(L) BtnGetWinNote"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING Subcategory
            /// </summary>
            [OriginalNameAttribute("Subcategory")]
            public FieldWithEvents<string> Subcategory {
                get {
                    // Subcategory as a string field, matching Category above.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Note_Retrieval"].Fields["Subcategory"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Notes_Options window. It exposes category, subcategory and task
        /// assignee lists, three boolean options, a subject, a due date, save and cancel buttons
        /// and a boolean result field.
        /// </summary>
        [OriginalNameAttribute("EN_Notes_Options")]
        public class EnNotesOptionsWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnNotesOptionsWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: SingleSelectList (L) Category
            /// </summary>
            [OriginalNameAttribute("(L) Category")]
            public SingleSelectList<string> LocalCategory {
                get {
                    // List fields are cast to SingleSelectList<string> rather than
                    // FieldWithEvents. The same cast fails with InvalidCastException if the
                    // dictionary field is of another type.
                    return ((SingleSelectList<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) Category"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN (L) SendEmail
            /// </summary>
            [OriginalNameAttribute("(L) SendEmail")]
            public FieldWithEvents<bool> LocalSendEmail {
                get {
                    // Boolean option field.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) SendEmail"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN (L) SendTask
            /// </summary>
            [OriginalNameAttribute("(L) SendTask")]
            public FieldWithEvents<bool> LocalSendTask {
                get {
                    // Boolean option field.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) SendTask"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN (L) UseDueDate
            /// </summary>
            [OriginalNameAttribute("(L) UseDueDate")]
            public FieldWithEvents<bool> LocalUseDueDate {
                get {
                    // Boolean option field, next to the (L) DueDate field below.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) UseDueDate"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING (L) Subject
            /// </summary>
            [OriginalNameAttribute("(L) Subject")]
            public FieldWithEvents<string> LocalSubject {
                get {
                    // Subject as a string field.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) Subject"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: SingleSelectList (L) TaskAssignee
            /// </summary>
            [OriginalNameAttribute("(L) TaskAssignee")]
            public SingleSelectList<string> LocalTaskAssignee {
                get {
                    // Another single-select list of strings, resolved by name on every read.
                    return ((SingleSelectList<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) TaskAssignee"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_DATE (L) DueDate
            /// </summary>
            [OriginalNameAttribute("(L) DueDate")]
            public FieldWithEvents<System.DateTime> LocalDueDate {
                get {
                    // DEX_DATE, exposed as DateTime.
                    return ((FieldWithEvents<System.DateTime>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) DueDate"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnSave
            /// </summary>
            [OriginalNameAttribute("(L) BtnSave")]
            public PushButton LocalBtnSave {
                get {
                    // Save button of EN_Notes_Options; it shares its dictionary name with a button
                    // on EN_UpdateNote, told apart by the window lookup.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) BtnSave"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: PushButton (L) BtnCancel
            /// </summary>
            [OriginalNameAttribute("(L) BtnCancel")]
            public PushButton LocalBtnCancel {
                get {
                    // Cancel button.
                    return ((PushButton)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) BtnCancel"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_BOOLEAN (L) Result
            /// </summary>
            [OriginalNameAttribute("(L) Result")]
            public FieldWithEvents<bool> LocalResult {
                get {
                    // Boolean (L) Result field on the options window.
                    return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) Result"]));
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: SingleSelectList (L) Subcategory
            /// </summary>
            [OriginalNameAttribute("(L) Subcategory")]
            public SingleSelectList<string> LocalSubcategory {
                get {
                    // Subcategory as a single-select list, matching (L) Category.
                    return ((SingleSelectList<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Notes_Options"].Fields["(L) Subcategory"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_UtilityWindow window, which exposes one string field.
        /// </summary>
        [OriginalNameAttribute("EN_UtilityWindow")]
        public class EnUtilityWindowWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnUtilityWindowWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UtilityWindow"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: DEX_STRING (L) MFG Title
            /// </summary>
            [OriginalNameAttribute("(L) MFG Title")]
            public FieldWithEvents<string> LocalMfgTitle {
                get {
                    // The only field on this window, resolved by name on every read.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_UtilityWindow"].Fields["(L) MFG Title"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy over the EN_Subcategories window, which exposes a single text field like
        /// EN_Categories.
        /// </summary>
        [OriginalNameAttribute("EN_Subcategories")]
        public class EnSubcategoriesWindow : WindowProxy {
            
            /// <summary>
            /// Internal only. Do not call.
            /// </summary>
            protected internal EnSubcategoriesWindow() : 
                    base(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Subcategories"]) {
            }
            
            /// <summary>
            /// Remarks
            /// 	Field: String Text Field
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // Same lookup as the EN_Categories text field, but through the
                    // EN_Subcategories window name.
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_UtilityWindows"].Windows["EN_Subcategories"].Fields["Text Field"]));
                }
            }
        }
        
        /// <summary>
        /// Declares only a constructor; no form procedures are reachable through it.
        /// </summary>
        public class FormProcedures {
            /// <summary>
            /// Protected internal, so only code in this assembly or a derived class can create one;
            /// the form creates the one it owns.
            /// </summary>
            protected internal FormProcedures() {
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: SpecialCharacters
        /// 	Return type: String
        /// </summary>
        public class SpecialCharactersFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton shared by every caller, including every FormFunctions object. The
            /// form's Dispose does not clear it, so it and its handlers outlive any one form
            /// instance.
            /// </summary>
            private static EnUtilityWindowsForm.SpecialCharactersFunction instance;

            /// <summary>
            /// Created on first read of UserProperties; nothing in this class reads or writes its
            /// entries.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Stays null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                // Hands the handler to the base class with AttachType.Before; the base class keeps
                // the registration.
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                // Removal goes through RemoveEventHandler without an attach type, so both events
                // share one removal path.
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                // Hands the handler to the base class with AttachType.After. Only the attach type
                // differs from InvokeBeforeOriginal.
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor, so _Instance is the only way to get this object.
            /// </summary>
            private SpecialCharactersFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Resolved by name on every read rather than stored, so each Invoke runs
                    // whatever script the form's function collection holds under SpecialCharacters
                    // at that moment.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["SpecialCharacters"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: SpecialCharacters Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.SpecialCharactersFunction _Instance {
                get {
                    // Lazy singleton. The first read constructs the object and every later read
                    // returns it, including reads made after the form is disposed.
                    if ((EnUtilityWindowsForm.SpecialCharactersFunction.instance == null)) {
                        EnUtilityWindowsForm.SpecialCharactersFunction.instance = new EnUtilityWindowsForm.SpecialCharactersFunction();
                    }
                    return EnUtilityWindowsForm.SpecialCharactersFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Creates the dictionary on first read and then returns the same one, so
                    // entries added by any caller stay visible to all callers of the singleton.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public string Documentation {
                get {
                    // Falls back to an empty string on first read, so callers never get null.
                    // Nothing in this class assigns another value.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Handlers added through the two events above are InvokeEventHandler instances, so
                // this cast matches them.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A new InvokeEventArgs is built for each handler call. A result set by a handler
                // is also written to the shared return Argument, so later readers of that Argument
                // see the change.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public string Invoke(FieldReadOnly<string> Username) {
                // Two positional slots: index 0 receives the script's string result and index 1
                // carries the Username input.
                Argument[] args = new Argument[2];
                Field<string> OReplacedString = null;
                // The result slot goes in first, before the input, giving the result index 0.
                args[0] = PrimitiveToArgument(OReplacedString);
                // The read-only Username field becomes the input argument at index 1.
                args[1] = PrimitiveToArgument(Username);
                // Runs the form script with no invoke options. There is no try block here, so any
                // exception the call raises leaves Invoke before the result is copied back.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // Only a field that is not anchored gets the value copied out of args[0]. An
                // anchored field is left as it stands after the call.
                if (!(OReplacedString.IsAnchored)) {
                    OReplacedString.Value = ((string)(args[0].Value));
                }
                // The Field<string> result is converted to the string return type on the way out.
                return OReplacedString;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                /// <summary>
                /// Result as seen by handlers, copied once from the return Argument when the args
                /// object is built.
                /// </summary>
                private string _OReplacedString;
                
                /// <summary>
                /// Input value as seen by handlers, copied once in the constructor.
                /// </summary>
                private string _Username;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType returns null for a null value and a string target, so a
                    // missing return value becomes null here instead of throwing.
                    _OReplacedString = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // The input is read from args[0] of the array handed to FireInvokeEvent and
                    // converted to string.
                    _Username = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                }
                
                public virtual string result {
                    get {
                        return _OReplacedString;
                    }
                    // Updates both the local copy and the return Argument, so a value set by a
                    // handler is what the return Argument holds afterwards.
                    set {
                        this._OReplacedString = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only, with no setter, so handlers can read the input but cannot replace it
                /// through these args.
                /// </summary>
                public virtual string inParam1 {
                    get {
                        return _Username;
                    }
                }
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: GetEnhancedNotesOptions
        /// 	Return type: Boolean
        /// </summary>
        public class GetEnhancedNotesOptionsFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton for GetEnhancedNotesOptions. Like the other function singletons, it
            /// is not reset by the form's Dispose.
            /// </summary>
            private static EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction instance;

            /// <summary>
            /// Created on first read of UserProperties.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                add {
                    // Registers a handler with AttachType.Before.
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    // Shared removal path for both events.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                add {
                    // Registers a handler with AttachType.After.
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; callers use _Instance.
            /// </summary>
            private GetEnhancedNotesOptionsFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Looked up by name on every read, as in SpecialCharactersFunction.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["GetEnhancedNotesOptions"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: GetEnhancedNotesOptions Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction _Instance {
                get {
                    // First read constructs the singleton; later reads reuse it.
                    if ((EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction.instance == null)) {
                        EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction.instance = new EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction();
                    }
                    return EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily created dictionary, shared by all users of this singleton.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public string Documentation {
                get {
                    // Empty-string fallback on first read.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Casts the stored delegate to this class's own InvokeEventHandler type. That type
                // is distinct from the same-named delegates in the other function classes.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A fresh args object is built for each handler call.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public bool Invoke() {
                // A single slot. The script takes no input, so index 0 carries only the boolean
                // result.
                Argument[] args = new Argument[1];
                // The implicit conversion from false gives the result slot a starting value of
                // false before the script runs.
                Field<bool> Ok = false;
                args[0] = PrimitiveToArgument(Ok);
                // Runs the form script with no invoke options. Any exception propagates before Ok
                // is updated.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // Copies args[0] back only when Ok is not anchored. The cast to bool throws
                // InvalidCastException if that value is not a boxed bool.
                if (!(Ok.IsAnchored)) {
                    Ok.Value = ((bool)(args[0].Value));
                }
                // Field<bool> is converted to bool on return.
                return Ok;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                /// <summary>
                /// Result copy held for handlers.
                /// </summary>
                private bool _Ok;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // bool is a value type, so Convert.ChangeType throws InvalidCastException if
                    // the return value is null. Numeric values convert by the usual rule: 0
                    // becomes false and 1 becomes true.
                    _Ok = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                }
                
                /// <summary>
                /// Handlers may read or replace the boolean result. The setter writes it through to
                /// the return Argument.
                /// </summary>
                public virtual bool result {
                    get {
                        return _Ok;
                    }
                    set {
                        this._Ok = value;
                        _returnValue.Value = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: GetUsersInRole
        /// 	Return type: String
        /// </summary>
        public class GetUsersInRoleFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton for GetUsersInRole, shared by all FormFunctions objects.
            /// </summary>
            private static EnUtilityWindowsForm.GetUsersInRoleFunction instance;

            /// <summary>
            /// Created on first read of UserProperties.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                add {
                    // Before-handler registration with AttachType.Before.
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    // Shared removal path for both events.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                add {
                    // After-handler registration with AttachType.After.
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; callers use _Instance.
            /// </summary>
            private GetUsersInRoleFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Resolves GetUsersInRole by name on every read.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["GetUsersInRole"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: GetUsersInRole Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.GetUsersInRoleFunction _Instance {
                get {
                    // Lazy construction on the first read only.
                    if ((EnUtilityWindowsForm.GetUsersInRoleFunction.instance == null)) {
                        EnUtilityWindowsForm.GetUsersInRoleFunction.instance = new EnUtilityWindowsForm.GetUsersInRoleFunction();
                    }
                    return EnUtilityWindowsForm.GetUsersInRoleFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily created, shared dictionary.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public string Documentation {
                get {
                    // Empty-string fallback on first read.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Casts to this class's InvokeEventHandler.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A new args object is built for each handler call.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public string Invoke(FieldReadOnly<string> SecurityRoleId) {
                // Index 0 holds the string result, named Xml here, and index 1 holds the
                // SecurityRoleId input.
                Argument[] args = new Argument[2];
                Field<string> Xml = null;
                args[0] = PrimitiveToArgument(Xml);
                // The read-only role id becomes the input argument at index 1.
                args[1] = PrimitiveToArgument(SecurityRoleId);
                // Runs the script; exceptions propagate before the copy-back.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // Copies args[0] into Xml only when the field is not anchored.
                if (!(Xml.IsAnchored)) {
                    Xml.Value = ((string)(args[0].Value));
                }
                // Returned as a plain string. The string's contents are not parsed or checked
                // here.
                return Xml;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private string _Xml;
                
                private string _SecurityRoleId;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value converts to null for a string target, so handlers can
                    // see a null result.
                    _Xml = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // The input is taken from args[0] of the array given to the event and
                    // converted to string.
                    _SecurityRoleId = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                }
                
                /// <summary>
                /// Setting result also updates the return Argument, so a handler can substitute the
                /// returned string.
                /// </summary>
                public virtual string result {
                    get {
                        return _Xml;
                    }
                    set {
                        this._Xml = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only view of the role id captured in the constructor.
                /// </summary>
                public virtual string inParam1 {
                    get {
                        return _SecurityRoleId;
                    }
                }
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: GetUserOrRole
        /// 	Return type: Integer
        /// </summary>
        public class GetUserOrRoleFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton for GetUserOrRole, shared by all FormFunctions objects.
            /// </summary>
            private static EnUtilityWindowsForm.GetUserOrRoleFunction instance;

            /// <summary>
            /// Created on first read of UserProperties.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                add {
                    // Before-handler registration with AttachType.Before.
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    // Shared removal path for both events.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                add {
                    // After-handler registration with AttachType.After.
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; callers use _Instance.
            /// </summary>
            private GetUserOrRoleFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Resolves GetUserOrRole by name on every read.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["GetUserOrRole"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: GetUserOrRole Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.GetUserOrRoleFunction _Instance {
                get {
                    // Lazy construction on the first read only.
                    if ((EnUtilityWindowsForm.GetUserOrRoleFunction.instance == null)) {
                        EnUtilityWindowsForm.GetUserOrRoleFunction.instance = new EnUtilityWindowsForm.GetUserOrRoleFunction();
                    }
                    return EnUtilityWindowsForm.GetUserOrRoleFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily created, shared dictionary.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public string Documentation {
                get {
                    // Empty-string fallback on first read.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Casts to this class's InvokeEventHandler.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A new args object is built for each handler call.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public int Invoke() {
                // One slot. The script takes no input, so index 0 carries only the int result.
                Argument[] args = new Argument[1];
                // The implicit conversion from 0 gives the slot a starting value of 0.
                Field<int> ItemData = 0;
                args[0] = PrimitiveToArgument(ItemData);
                // Runs the script; any exception propagates before ItemData is updated.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // When ItemData is not anchored, args[0] is unboxed straight to int. A boxed short
                // or long there would throw InvalidCastException, because unboxing requires the
                // exact type.
                if (!(ItemData.IsAnchored)) {
                    ItemData.Value = ((int)(args[0].Value));
                }
                // Field<int> is converted to int on return.
                return ItemData;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private int _ItemData;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType widens or narrows as needed: a boxed long 7 becomes 7,
                    // but 5000000000 exceeds Int32.MaxValue 2147483647 and throws
                    // OverflowException. A null value throws InvalidCastException.
                    _ItemData = ((int)(System.Convert.ChangeType(returnValue.Value, typeof(int))));
                }
                
                /// <summary>
                /// Handlers may replace the int result; the setter writes it through to the return
                /// Argument.
                /// </summary>
                public virtual int result {
                    get {
                        return _ItemData;
                    }
                    set {
                        this._ItemData = value;
                        _returnValue.Value = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: GetUserName
        /// 	Return type: String
        /// </summary>
        public class GetUserNameFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton for GetUserName, shared by all FormFunctions objects.
            /// </summary>
            private static EnUtilityWindowsForm.GetUserNameFunction instance;

            /// <summary>
            /// Created on first read of UserProperties.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                add {
                    // Before-handler registration with AttachType.Before.
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    // Shared removal path for both events.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                add {
                    // After-handler registration with AttachType.After.
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; callers use _Instance.
            /// </summary>
            private GetUserNameFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Resolves GetUserName by name on every read.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["GetUserName"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: GetUserName Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.GetUserNameFunction _Instance {
                get {
                    // Lazy construction on the first read only.
                    if ((EnUtilityWindowsForm.GetUserNameFunction.instance == null)) {
                        EnUtilityWindowsForm.GetUserNameFunction.instance = new EnUtilityWindowsForm.GetUserNameFunction();
                    }
                    return EnUtilityWindowsForm.GetUserNameFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily created, shared dictionary.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public string Documentation {
                get {
                    // Empty-string fallback on first read.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Casts to this class's InvokeEventHandler.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A new args object is built for each handler call.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public string Invoke(FieldReadOnly<string> UserId) {
                // Index 0 receives the user name result and index 1 carries the UserId input.
                Argument[] args = new Argument[2];
                Field<string> UserName = null;
                args[0] = PrimitiveToArgument(UserName);
                // The read-only UserId becomes the input argument at index 1.
                args[1] = PrimitiveToArgument(UserId);
                // Runs the script; exceptions propagate before the copy-back.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // Copies args[0] into UserName only when that field is not anchored.
                if (!(UserName.IsAnchored)) {
                    UserName.Value = ((string)(args[0].Value));
                }
                // Returned as a plain string through the implicit conversion.
                return UserName;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private string _UserName;
                
                private string _UserId;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value becomes null for a string target.
                    _UserName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Input captured from args[0] of the event's array and converted to string.
                    _UserId = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                }
                
                /// <summary>
                /// Setting result substitutes the user name written to the return Argument.
                /// </summary>
                public virtual string result {
                    get {
                        return _UserName;
                    }
                    set {
                        this._UserName = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only view of the user id.
                /// </summary>
                public virtual string inParam1 {
                    get {
                        return _UserId;
                    }
                }
            }
        }
        
        /// <summary>
        /// Remarks
        /// 	Original name: GetMFGTitle
        /// 	Return type: String
        /// </summary>
        public class GetMfgTitleFunction : FunctionBase {
            
            /// <summary>
            /// Static singleton for GetMFGTitle, shared by all FormFunctions objects.
            /// </summary>
            private static EnUtilityWindowsForm.GetMfgTitleFunction instance;

            /// <summary>
            /// Created on first read of UserProperties.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal{
                add {
                    // Before-handler registration with AttachType.Before.
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    // Shared removal path for both events.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal{
                add {
                    // After-handler registration with AttachType.After.
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; callers use _Instance.
            /// </summary>
            private GetMfgTitleFunction() : 
                    base() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            protected override Script WrappedScript {
                get {
                    // Looked up under GetMFGTitle, the dictionary spelling, while the class uses
                    // Mfg.
                    return root.Dictionary.Forms["EN_UtilityWindows"].Functions["GetMFGTitle"];
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: GetMFGTitle Instance()
            /// </summary>
            [System.CLSCompliant(false)]
            public static EnUtilityWindowsForm.GetMfgTitleFunction _Instance {
                get {
                    // Lazy construction on the first read only.
                    if ((EnUtilityWindowsForm.GetMfgTitleFunction.instance == null)) {
                        EnUtilityWindowsForm.GetMfgTitleFunction.instance = new EnUtilityWindowsForm.GetMfgTitleFunction();
                    }
                    return EnUtilityWindowsForm.GetMfgTitleFunction.instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily created, shared dictionary.
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public string Documentation {
                get {
                    // Empty-string fallback on first read.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                // Casts to this class's InvokeEventHandler.
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                // A new args object is built for each handler call.
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public string Invoke(FieldReadOnly<short> NoteNumber) {
                // Index 0 receives the title string and index 1 carries the short NoteNumber
                // input.
                Argument[] args = new Argument[2];
                Field<string> NoteTitle = null;
                args[0] = PrimitiveToArgument(NoteTitle);
                // The input is a short, the only non-string input among these functions.
                args[1] = PrimitiveToArgument(NoteNumber);
                // Runs the script; exceptions propagate before the copy-back.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // Copies args[0] into NoteTitle only when that field is not anchored.
                if (!(NoteTitle.IsAnchored)) {
                    NoteTitle.Value = ((string)(args[0].Value));
                }
                // Returned as a plain string.
                return NoteTitle;
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private string _NoteTitle;
                
                private short _NoteNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value becomes null for a string target.
                    _NoteTitle = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Converted to short: a boxed int 12 becomes 12, while 40000 exceeds
                    // Int16.MaxValue 32767 and throws OverflowException. A null value throws
                    // InvalidCastException because short is a value type.
                    _NoteNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Handlers may replace the title; the setter writes it through to the return
                /// Argument.
                /// </summary>
                public virtual string result {
                    get {
                        return _NoteTitle;
                    }
                    set {
                        this._NoteTitle = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only short input captured in the constructor.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return _NoteNumber;
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives access to the form's functions. Each property returns a static singleton, so two
        /// FormFunctions objects hand out identical function instances.
        /// </summary>
        public class FormFunctions {
            
            /// <summary>
            /// Protected internal; the form creates the one it owns.
            /// </summary>
            protected internal FormFunctions() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String SpecialCharacters(String)
            /// </summary>
            [OriginalNameAttribute("SpecialCharacters")]
            public EnUtilityWindowsForm.SpecialCharactersFunction SpecialCharacters {
                get {
                    // Goes through _Instance, which creates the singleton on the first call from
                    // any path.
                    return EnUtilityWindowsForm.SpecialCharactersFunction._Instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Boolean GetEnhancedNotesOptions()
            /// </summary>
            [OriginalNameAttribute("GetEnhancedNotesOptions")]
            public EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction GetEnhancedNotesOptions {
                get {
                    // Returns the shared GetEnhancedNotesOptions singleton.
                    return EnUtilityWindowsForm.GetEnhancedNotesOptionsFunction._Instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUsersInRole(String)
            /// </summary>
            [OriginalNameAttribute("GetUsersInRole")]
            public EnUtilityWindowsForm.GetUsersInRoleFunction GetUsersInRole {
                get {
                    // Returns the shared GetUsersInRole singleton.
                    return EnUtilityWindowsForm.GetUsersInRoleFunction._Instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: Integer GetUserOrRole()
            /// </summary>
            [OriginalNameAttribute("GetUserOrRole")]
            public EnUtilityWindowsForm.GetUserOrRoleFunction GetUserOrRole {
                get {
                    // Returns the shared GetUserOrRole singleton.
                    return EnUtilityWindowsForm.GetUserOrRoleFunction._Instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetUserName(String)
            /// </summary>
            [OriginalNameAttribute("GetUserName")]
            public EnUtilityWindowsForm.GetUserNameFunction GetUserName {
                get {
                    // Returns the shared GetUserName singleton.
                    return EnUtilityWindowsForm.GetUserNameFunction._Instance;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Method: String GetMFGTitle(Short)
            /// </summary>
            [OriginalNameAttribute("GetMFGTitle")]
            public EnUtilityWindowsForm.GetMfgTitleFunction GetMfgTitle {
                get {
                    // Returns the shared GetMFGTitle singleton, named GetMfgTitle here.
                    return EnUtilityWindowsForm.GetMfgTitleFunction._Instance;
                }
            }
        }
        
        /// <summary>
        /// Lazily builds table proxies for the tables this form uses, each created with the form
        /// name EN_UtilityWindows.
        /// </summary>
        public class FormTables {

            /// <summary>
            /// Each table field stays null until its property is first read, then holds one proxy
            /// for the life of this FormTables object.
            /// </summary>
            private EnNotesSubcategoryTable _EnNotesSubcategory;

            private SyNotesMstrTable _SyNotesMstr;

            private SyRecordNotesMstrTable _SyRecordNotesMstr;

            private SyUserNotesMstrTable _SyUserNotesMstr;

            private EnWinNotesExtensionTable _EnWinNotesExtension;

            private EnWinNotesNotifiedTable _EnWinNotesNotified;

            private EnWinNotesTaskTable _EnWinNotesTask;

            private SyUsersMstrTable _SyUsersMstr;

            private SySecurityMstrRoleTable _SySecurityMstrRole;

            private EnNotesTaskTable _EnNotesTask;

            private EnNotesNotifiedTable _EnNotesNotified;

            private EnSetupTable _EnSetup;

            private SySecurityAssignUserRoleTable _SySecurityAssignUserRole;

            private EnNotesExtensionTable _EnNotesExtension;

            private EnNotesCategoryTable _EnNotesCategory;
            
            /// <summary>
            /// Protected internal; the form creates the one it owns.
            /// </summary>
            protected internal FormTables() {
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Notes_Subcategory
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Subcategory")]
            public EnNotesSubcategoryTable EnNotesSubcategory {
                get {
                    // Created on first read with the owning form's name and cached; later reads
                    // return the same table proxy.
                    if ((_EnNotesSubcategory == null)) {
                        _EnNotesSubcategory = new EnNotesSubcategoryTable("EN_UtilityWindows");
                    }
                    return _EnNotesSubcategory;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: SY_Notes_MSTR
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("SY_Notes_MSTR")]
            public SyNotesMstrTable SyNotesMstr {
                get {
                    if ((_SyNotesMstr == null)) {
                        // Same lazy pattern. Every table in this class receives the same form name
                        // string.
                        _SyNotesMstr = new SyNotesMstrTable("EN_UtilityWindows");
                    }
                    return _SyNotesMstr;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: SY_Record_Notes_MSTR
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("SY_Record_Notes_MSTR")]
            public SyRecordNotesMstrTable SyRecordNotesMstr {
                get {
                    if ((_SyRecordNotesMstr == null)) {
                        // Created once on first read and reused.
                        _SyRecordNotesMstr = new SyRecordNotesMstrTable("EN_UtilityWindows");
                    }
                    return _SyRecordNotesMstr;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: SY_User_Notes_MSTR
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("SY_User_Notes_MSTR")]
            public SyUserNotesMstrTable SyUserNotesMstr {
                get {
                    if ((_SyUserNotesMstr == null)) {
                        // Created once on first read and reused.
                        _SyUserNotesMstr = new SyUserNotesMstrTable("EN_UtilityWindows");
                    }
                    return _SyUserNotesMstr;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_WinNotes_Extension
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_WinNotes_Extension")]
            public EnWinNotesExtensionTable EnWinNotesExtension {
                get {
                    if ((_EnWinNotesExtension == null)) {
                        // Created once on first read and reused.
                        _EnWinNotesExtension = new EnWinNotesExtensionTable("EN_UtilityWindows");
                    }
                    return _EnWinNotesExtension;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_WinNotes_Notified
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_WinNotes_Notified")]
            public EnWinNotesNotifiedTable EnWinNotesNotified {
                get {
                    if ((_EnWinNotesNotified == null)) {
                        // Created once on first read and reused.
                        _EnWinNotesNotified = new EnWinNotesNotifiedTable("EN_UtilityWindows");
                    }
                    return _EnWinNotesNotified;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_WinNotes_Task
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_WinNotes_Task")]
            public EnWinNotesTaskTable EnWinNotesTask {
                get {
                    if ((_EnWinNotesTask == null)) {
                        // Created once on first read and reused.
                        _EnWinNotesTask = new EnWinNotesTaskTable("EN_UtilityWindows");
                    }
                    return _EnWinNotesTask;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: SY_Users_MSTR
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("SY_Users_MSTR")]
            public SyUsersMstrTable SyUsersMstr {
                get {
                    if ((_SyUsersMstr == null)) {
                        // Created once on first read and reused.
                        _SyUsersMstr = new SyUsersMstrTable("EN_UtilityWindows");
                    }
                    return _SyUsersMstr;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: sySecurityMSTRRole
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("sySecurityMSTRRole")]
            public SySecurityMstrRoleTable SySecurityMstrRole {
                get {
                    if ((_SySecurityMstrRole == null)) {
                        // Created once on first read; the dictionary name sySecurityMSTRRole
                        // starts with a lowercase letter, while the C# type is PascalCase.
                        _SySecurityMstrRole = new SySecurityMstrRoleTable("EN_UtilityWindows");
                    }
                    return _SySecurityMstrRole;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Notes_Task
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Task")]
            public EnNotesTaskTable EnNotesTask {
                get {
                    if ((_EnNotesTask == null)) {
                        // Created once on first read and reused.
                        _EnNotesTask = new EnNotesTaskTable("EN_UtilityWindows");
                    }
                    return _EnNotesTask;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Notes_Notified
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Notified")]
            public EnNotesNotifiedTable EnNotesNotified {
                get {
                    if ((_EnNotesNotified == null)) {
                        // Created once on first read and reused.
                        _EnNotesNotified = new EnNotesNotifiedTable("EN_UtilityWindows");
                    }
                    return _EnNotesNotified;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Setup
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Setup")]
            public EnSetupTable EnSetup {
                get {
                    if ((_EnSetup == null)) {
                        // This EN_Setup table proxy is a separate object from the EN_Setup window
                        // proxy, despite the shared dictionary name.
                        _EnSetup = new EnSetupTable("EN_UtilityWindows");
                    }
                    return _EnSetup;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: sySecurityAssignUserRole
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("sySecurityAssignUserRole")]
            public SySecurityAssignUserRoleTable SySecurityAssignUserRole {
                get {
                    if ((_SySecurityAssignUserRole == null)) {
                        // Created once on first read and reused.
                        _SySecurityAssignUserRole = new SySecurityAssignUserRoleTable("EN_UtilityWindows");
                    }
                    return _SySecurityAssignUserRole;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Notes_Extension
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Extension")]
            public EnNotesExtensionTable EnNotesExtension {
                get {
                    if ((_EnNotesExtension == null)) {
                        // Created once on first read and reused.
                        _EnNotesExtension = new EnNotesExtensionTable("EN_UtilityWindows");
                    }
                    return _EnNotesExtension;
                }
            }
            
            /// <summary>
            /// Remarks
            /// 	Original name: EN_Notes_Category
            /// 	Type: Table
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Category")]
            public EnNotesCategoryTable EnNotesCategory {
                get {
                    if ((_EnNotesCategory == null)) {
                        // Created once on first read; the last of the fifteen lazily built table
                        // proxies.
                        _EnNotesCategory = new EnNotesCategoryTable("EN_UtilityWindows");
                    }
                    return _EnNotesCategory;
                }
            }
        }
        
        /// <summary>
        /// Declares only a constructor; no form commands are reachable through it.
        /// </summary>
        public class FormCommands {
            
            /// <summary>
            /// Protected internal; the form creates the one it owns.
            /// </summary>
            protected internal FormCommands() {
            }
        }
    }
}
