namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    ///<summary>
    ///<para>Provides code simplification for the EN_Registration form.</para>
    ///</summary>
    [OriginalName("EN_Registration")]
    public class EnRegistrationForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        /// <summary>
        /// Guards the removal in Dispose so it runs at most once per form object.
        /// </summary>
        private bool disposed;
        
        #region IDisposable implementation
        public void Dispose() {
            Dispose(true);
        }
        
        /// <summary>
        /// A false argument returns immediately. Only a true argument removes the form and resets
        /// the shared instance.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
			
			if (!Disposed_) {
				// The form is found again by name and removed before the flag is set. A throw here
				// therefore leaves the object undisposed and retryable.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_Registration"]);
				Disposed_ = true;
				// Resetting the shared field lets Instance construct a fresh proxy on the next
				// read instead of handing back this one.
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
        protected EnRegistrationForm() : 
                base(root.Dictionary.Forms["EN_Registration"]) {
        }
        
        /// <summary>
        /// Set on the first Instance read and cleared only by Dispose. All callers share it until
        /// then.
        /// </summary>
        private static EnRegistrationForm instance;
        
        ///<summary>
        ///Gets the singleton instance of <see cref="EnRegistrationForm" />.
        ///</summary>
        internal static EnRegistrationForm Instance {
            get {
                if (instance == null) {
                    instance = new EnRegistrationForm();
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
        /// Cached per form object. After Dispose, a newly built form object creates its own window
        /// wrapper.
        /// </summary>
        private EnRegistrationWindow _EnRegistration;
        
        ///<summary>
        ///Wrapper for the EN_Registration window.
        ///</summary>
        [OriginalName("EN_Registration")]
        public EnRegistrationWindow EnRegistration {
            get {
                if (_EnRegistration == null) {
                    _EnRegistration = new EnRegistrationWindow();
                }
                return _EnRegistration;
            }
        }
        
        ///<summary>
        ///Provides fields for the EN_Registration window.
        ///</summary>
        [OriginalName("EN_Registration")]
        public class EnRegistrationWindow : Microsoft.Dexterity.Bridge.WindowProxy {
            
            ///<summary>
            ///Initializes the window object.
            ///</summary>
            protected internal EnRegistrationWindow() : 
                    base(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"]) {
            }
            
            ///<summary>
            ///OK (OK Button).
            ///</summary>
            [OriginalName("OK Button")]
            public Microsoft.Dexterity.Bridge.PushButton OkButton {
                get {
                    // Each field getter repeats the full form, window and field lookup by name and
                    // casts the result. A field whose type differs from the cast throws
                    // InvalidCastException at read time.
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["OK Button"]));
                }
            }
            
            ///<summary>
            ///"Site Name" (Site Name).
            ///</summary>
            [OriginalName("Site Name")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> SiteName {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["Site Name"]));
                }
            }
            
            ///<summary>
            ///BELVETRA_Reg_Keys[1].
            ///</summary>
            [OriginalName("BELVETRA_Reg_Keys[1]")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> BelvetraRegKeys1 {
                get {
                    // Each array element is a separate field, addressed by its full name including
                    // the index. The names start at [1], and only elements 1 to 3 have accessors.
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["BELVETRA_Reg_Keys[1]"]));
                }
            }
            
            ///<summary>
            ///BELVETRA_Reg_Keys[2].
            ///</summary>
            [OriginalName("BELVETRA_Reg_Keys[2]")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> BelvetraRegKeys2 {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["BELVETRA_Reg_Keys[2]"]));
                }
            }
            
            ///<summary>
            ///BELVETRA_Reg_Keys[3].
            ///</summary>
            [OriginalName("BELVETRA_Reg_Keys[3]")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> BelvetraRegKeys3 {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["BELVETRA_Reg_Keys[3]"]));
                }
            }
            
            ///<summary>
            ///(L) Version.
            ///</summary>
            [OriginalName("(L) Version")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalVersion {
                get {
                    // The property name differs from the dictionary field; the lookup uses the
                    // string "(L) Version", which matches the OriginalName attribute.
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["(L) Version"]));
                }
            }
            
            ///<summary>
            ///Help (WindowHelp).
            ///</summary>
            [OriginalName("WindowHelp")]
            public Microsoft.Dexterity.Bridge.PushButton WindowHelp {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["EN_Registration"].Windows["EN_Registration"].Fields["WindowHelp"]));
                }
            }
        }
        
        ///<summary>
        ///Provides procedures for the EN_Registration form.
        ///</summary>
        public class FormProcedures {
            
            ///<summary>
            ///Initializes the procedures object.
            ///</summary>
            protected internal FormProcedures() {
            }
        }
        
        ///<summary>
        ///Provides functions for the EN_Registration form.
        ///</summary>
        public class FormFunctions {
            
            ///<summary>
            ///Initializes the functions object.
            ///</summary>
            protected internal FormFunctions() {
            }
        }
        
        ///<summary>
        ///Provides tables for the EN_Registration form.
        ///</summary>
        public class FormTables {
            
            /// <summary>
            /// Created on first access and then reused for this FormTables object, so every caller
            /// shares one table wrapper.
            /// </summary>
            private BelvetraRegistrationTable _BelvetraRegistration;
            
            ///<summary>
            ///Initializes the tables object.
            ///</summary>
            protected internal FormTables() {
            }
            
            ///<summary>
            ///Wrapper for the BELVETRA_Registration table.
            ///</summary>
            [OriginalName("BELVETRA_Registration")]
            public BelvetraRegistrationTable BelvetraRegistration {
                get {
                    if (_BelvetraRegistration == null) {
                        // The table wrapper is bound to the form by the string "EN_Registration".
                        // This must stay equal to the form name used elsewhere in this class.
                        _BelvetraRegistration = new BelvetraRegistrationTable("EN_Registration");
                    }
                    return _BelvetraRegistration;
                }
            }
        }
        
        ///<summary>
        ///Provides commands for the EN_Registration form.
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
