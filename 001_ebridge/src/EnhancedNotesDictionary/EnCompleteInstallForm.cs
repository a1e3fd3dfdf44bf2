namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    ///<summary>
    ///<para>Provides code simplification for the EN_CompleteInstall form.</para>
    ///</summary>
    [OriginalName("EN_CompleteInstall")]
    public class EnCompleteInstallForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        /// <summary>
        /// False until Dispose runs once. After that, further Dispose calls skip the removal.
        /// </summary>
        private bool disposed;
        
        #region IDisposable implementation
        public void Dispose() {
            Dispose(true);
        }
        
        /// <summary>
        /// Only a true argument leads to removal. A false argument returns without touching the
        /// dictionary or the cached instance.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
			
			if (!Disposed_) {
				// Removal runs before the flag is set. If Remove throws, Disposed_ stays false and
				// instance stays set, so disposal can be tried again.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_CompleteInstall"]);
				Disposed_ = true;
				// Without this reset, Instance would keep returning the disposed proxy.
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
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        ///<summary>
        ///Initializes the form object.
        ///</summary>
        protected EnCompleteInstallForm() : 
                base(root.Dictionary.Forms["EN_CompleteInstall"]) {
        }
        
        /// <summary>
        /// One proxy per process at a time. It is created lazily by Instance and reset to null by
        /// Dispose.
        /// </summary>
        private static EnCompleteInstallForm instance;
        
        ///<summary>
        ///Gets the singleton instance of <see cref="EnCompleteInstallForm" />.
        ///</summary>
        internal static EnCompleteInstallForm Instance {
            get {
                // The first read constructs the proxy, which resolves "EN_CompleteInstall" in the
                // dictionary at that moment.
                if (instance == null) {
                    instance = new EnCompleteInstallForm();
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
        /// Holds the window wrapper for this form object only. It is not cleared by Dispose, but a
        /// new form object starts with its own empty field.
        /// </summary>
        private EnCompleteInstallWindow _EnCompleteInstall;
        
        ///<summary>
        ///Wrapper for the EN_CompleteInstall window.
        ///</summary>
        [OriginalName("EN_CompleteInstall")]
        public EnCompleteInstallWindow EnCompleteInstall {
            get {
                if (_EnCompleteInstall == null) {
                    _EnCompleteInstall = new EnCompleteInstallWindow();
                }
                return _EnCompleteInstall;
            }
        }
        
        ///<summary>
        ///Provides fields for the EN_CompleteInstall window.
        ///</summary>
        [OriginalName("EN_CompleteInstall")]
        public class EnCompleteInstallWindow : Microsoft.Dexterity.Bridge.WindowProxy {
            
            ///<summary>
            ///Initializes the window object.
            ///</summary>
            protected internal EnCompleteInstallWindow() : 
                    base(root.Dictionary.Forms["EN_CompleteInstall"].Windows["EN_CompleteInstall"]) {
            }
            
            ///<summary>
            ///Process Button P.
            ///</summary>
            [OriginalName("Process Button P")]
            public Microsoft.Dexterity.Bridge.PushButton ProcessButtonP {
                get {
                    // The explicit cast throws InvalidCastException if the field named "Process
                    // Button P" is not a push button. The chain of name lookups is repeated on
                    // every read.
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["EN_CompleteInstall"].Windows["EN_CompleteInstall"].Fields["Process Button P"]));
                }
            }
        }
        
        ///<summary>
        ///Provides procedures for the EN_CompleteInstall form.
        ///</summary>
        public class FormProcedures {
            
            ///<summary>
            ///Initializes the procedures object.
            ///</summary>
            protected internal FormProcedures() {
            }
        }
        
        ///<summary>
        ///Provides functions for the EN_CompleteInstall form.
        ///</summary>
        public class FormFunctions {
            
            ///<summary>
            ///Initializes the functions object.
            ///</summary>
            protected internal FormFunctions() {
            }
        }
        
        ///<summary>
        ///Provides tables for the EN_CompleteInstall form.
        ///</summary>
        public class FormTables {
            
            ///<summary>
            ///Initializes the tables object.
            ///</summary>
            protected internal FormTables() {
            }
        }
        
        ///<summary>
        ///Provides commands for the EN_CompleteInstall form.
        ///</summary>
        public class FormCommands {
            
            ///<summary>
            ///Initializes the commands object.
            ///</summary>
            protected internal FormCommands() {
            }
        }
    }
}
