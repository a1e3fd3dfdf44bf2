namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    ///<summary>
    ///<para>Provides code simplification for the Command_EnhancedNotes form.</para>
    ///</summary>
    [OriginalName("Command_EnhancedNotes")]
    public class CommandEnhancedNotesForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        /// <summary>
        /// Starts false. Once it is set, Dispose does no further work, so repeated Dispose calls
        /// are harmless.
        /// </summary>
        private bool disposed;
        
        #region IDisposable implementation
        public void Dispose() {
            Dispose(true);
        }
        
        /// <summary>
        /// When managedResources is false the method returns at once. Only the public Dispose()
        /// reaches the removal step, because it always passes true.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
			
			if (!Disposed_) {
				// Looks the form up again by name and removes it from the dictionary's form
				// collection. This runs before the flag is set, so if removal throws, the object
				// stays undisposed and Dispose can be called again.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["Command_EnhancedNotes"]);
				Disposed_ = true;
				// Clearing the shared field makes the next Instance read build a new proxy instead
				// of returning this disposed one.
				instance = null;
			}
        }
        #endregion IDisposable implementation
        
        ///<summary>
        ///Contains all the procedures in the form.
        ///</summary>
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        ///<summary>
        ///Contains all the functions in the form.
        ///</summary>
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        ///<summary>
        ///Contains all the tables in the form.
        ///</summary>
        public FormTables Tables {
            get {
                return this.tables;
            }
        }
        
        ///<summary>
        ///Contains all the commands in the form.
        ///</summary>
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        /// <summary>
        /// These holders are created once per form object and never replaced, so callers always get
        /// the same objects for the life of this proxy.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        ///<summary>
        ///Initializes the form object.
        ///</summary>
        protected CommandEnhancedNotesForm() : 
                base(root.Dictionary.Forms["Command_EnhancedNotes"]) {
        }
        
        /// <summary>
        /// Shared by all callers. It is set on the first Instance read and cleared only by Dispose.
        /// </summary>
        private static CommandEnhancedNotesForm instance;
        
        ///<summary>
        ///Gets the singleton instance of <see cref="CommandEnhancedNotesForm" />.
        ///</summary>
        internal static CommandEnhancedNotesForm Instance {
            get {
                // The proxy, and with it the dictionary lookup in the constructor, is created on
                // first access, not when the type loads.
                if (instance == null) {
                    instance = new CommandEnhancedNotesForm();
                }
                return instance;
            }
        }
        
        private bool Disposed_ {
            get {
                return disposed;
            }
            set {
                disposed = value;
            }
        }
        
        /// <summary>
        /// Cached per form object. A form object created after Dispose starts without a window and
        /// builds its own.
        /// </summary>
        private DummyWindow _Dummy;
        
        ///<summary>
        ///Wrapper for the Dummy window.
        ///</summary>
        [OriginalName("Dummy")]
        public DummyWindow Dummy {
            get {
                if (_Dummy == null) {
                    _Dummy = new DummyWindow();
                }
                return _Dummy;
            }
        }
        
        ///<summary>
        ///Provides fields for the Dummy window.
        ///</summary>
        [OriginalName("Dummy")]
        public class DummyWindow : Microsoft.Dexterity.Bridge.WindowProxy {
            
            ///<summary>
            ///Initializes the window object.
            ///</summary>
            protected internal DummyWindow() : 
                    base(root.Dictionary.Forms["Command_EnhancedNotes"].Windows["Dummy"]) {
            }
        }
        
        ///<summary>
        ///Provides procedures for the Command_EnhancedNotes form.
        ///</summary>
        public class FormProcedures {
            
            ///<summary>
            ///Initializes the procedures object.
            ///</summary>
            protected internal FormProcedures() {
            }
        }
        
        ///<summary>
        ///Provides functions for the Command_EnhancedNotes form.
        ///</summary>
        public class FormFunctions {
            
            ///<summary>
            ///Initializes the functions object.
            ///</summary>
            protected internal FormFunctions() {
            }
        }
        
        ///<summary>
        ///Provides tables for the Command_EnhancedNotes form.
        ///</summary>
        public class FormTables {
            
            ///<summary>
            ///Initializes the tables object.
            ///</summary>
            protected internal FormTables() {
            }
        }
        
        ///<summary>
        ///Provides commands for the Command_EnhancedNotes form.
        ///</summary>
        public class FormCommands {
            
            ///<summary>
            ///Initializes the commands object.
            ///</summary>
            protected internal FormCommands() {
            }
            
            ///<summary>
            ///Command CM_ISC_EN_BLDTBL.
            ///</summary>
            [OriginalName("CM_ISC_EN_BLDTBL")]
            public Microsoft.Dexterity.Bridge.Command CmIscEnBldtbl {
                get {
                    // Looked up on every read rather than cached. The key must match the
                    // dictionary's command name exactly, the same text as the OriginalName
                    // attribute.
                    return root.Dictionary.Forms["Command_EnhancedNotes"].Commands["CM_ISC_EN_BLDTBL"];
                }
            }
            
            ///<summary>
            ///Command CM_ISC_EN_REG.
            ///</summary>
            [OriginalName("CM_ISC_EN_REG")]
            public Microsoft.Dexterity.Bridge.Command CmIscEnReg {
                get {
                    return root.Dictionary.Forms["Command_EnhancedNotes"].Commands["CM_ISC_EN_REG"];
                }
            }
            
            ///<summary>
            ///Command CM_ISC_EN_SET.
            ///</summary>
            [OriginalName("CM_ISC_EN_SET")]
            public Microsoft.Dexterity.Bridge.Command CmIscEnSet {
                get {
                    return root.Dictionary.Forms["Command_EnhancedNotes"].Commands["CM_ISC_EN_SET"];
                }
            }
        }
    }
}
