/*
 * Wraps eight named procedures of the dictionary reached through root.Dictionary, one class per
 * procedure, and each class hands out a single lazily created object through _Instance. Calling
 * Invoke packs typed field values into an Argument array in a fixed order and runs the looked-up
 * script with InvokeOptions.NoResult, so nothing comes back to the caller. Handlers join through
 * InvokeBeforeOriginal or InvokeAfterOriginal, which pass them to the base class tagged
 * AttachType.Before or AttachType.After. FireInvokeEvent, an override of the base class, unpacks
 * the raw Argument array by position into a class-specific InvokeEventArgs and calls the handler
 * with it. The slot order written by each Invoke and read by the matching InvokeEventArgs
 * constructor must agree slot for slot.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    
    /// <summary>
    /// EnhancedNotes_CloseCommand procedure.
    /// </summary>
    public class EnhancedNotesCloseCommandProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Holds the one wrapper for EnhancedNotes_CloseCommand; it stays null until _Instance is
        /// first read and is static, so every caller shares the same object afterwards.
        /// </summary>
        private static EnhancedNotesCloseCommandProcedure instance;
        
        /// <summary>
        /// Backing store for UserProperties, left null until the getter first runs so a wrapper
        /// that is never asked for properties allocates no dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        /// <summary>
        /// Backing store for Documentation; the getter replaces null on first read, so callers of
        /// Documentation never receive null.
        /// </summary>
        private string documentation;
        
        /// <summary>
        /// EnhancedNotes_CloseCommand Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            // Passes the handler to the base class's AddEventHandler tagged AttachType.Before;
            // InvokeAfterOriginal below differs only in that tag.
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                // Passes only the handler, with no AttachType, so this remove and the one on
                // InvokeAfterOriginal make the identical call.
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// EnhancedNotes_CloseCommand Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Private so that _Instance is the only way to obtain a wrapper, keeping a single object
        /// per procedure and therefore a single place where handlers are attached.
        /// </summary>
        private EnhancedNotesCloseCommandProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped EnhancedNotes_CloseCommand procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            // Looks the script up by its exact dictionary name on every read rather than caching
            // it; this string is the only link between the class and its procedure, so a renamed
            // procedure needs the same change here.
            get {
                return root.Dictionary.Procedures["EnhancedNotes_CloseCommand"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the EnhancedNotes_CloseCommand procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnhancedNotesCloseCommandProcedure _Instance {
            get {
                // The first read creates the wrapper and stores it; every later read returns that
                // stored object, so handlers attached through one reference are seen through all
                // of them.
                if ((instance == null)) {
                    instance = new EnhancedNotesCloseCommandProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the EnhancedNotes_CloseCommand procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Same lazy pattern as the other fields; because the same dictionary object comes
                // back on every read, changes made by one caller are visible to all others.
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the EnhancedNotes_CloseCommand procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                // On the first read null becomes an empty string, which is then stored and
                // returned on every later read.
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        /// <summary>
        /// Casts the untyped delegate back to this class's InvokeEventHandler, so a delegate of any
        /// other type throws InvalidCastException here. A new InvokeEventArgs is built on every
        /// call, so two attached handlers each receive their own args object built from the same
        /// array.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the EnhancedNotes_CloseCommand procedure.
        /// </summary>
        public void Invoke() {
            // The procedure takes no parameters, so the array is empty and the matching
            // InvokeEventArgs constructor reads nothing from it.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            // NoResult asks the script for no return value, which is why Invoke returns void
            // rather than passing anything back.
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the EnhancedNotes_CloseCommand Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Only forwards the array to the base class because there are no parameters to unpack;
            /// internal, so only this assembly can build these objects.
            /// </summary>
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the EnhancedNotes_CloseCommand procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// BELVETRA_About procedure.
    /// </summary>
    public class BelvetraAboutProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Single shared wrapper for BELVETRA_About, filled on the first read of _Instance and
        /// reused from then on.
        /// </summary>
        private static BelvetraAboutProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// BELVETRA_About Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                // Registers through the base class with AttachType.Before; the handler must be of
                // this class's own InvokeEventHandler type, which FireInvokeEvent relies on when
                // it casts.
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// BELVETRA_About Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                // Same registration as InvokeBeforeOriginal except for AttachType.After.
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Private, so _Instance is the only entry point and one object carries all handlers for
        /// this procedure.
        /// </summary>
        private BelvetraAboutProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped BELVETRA_About procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // The name passed here must match the procedure's name in the dictionary exactly,
                // including case and underscore, since it is the only thing tying this class to
                // its script.
                return root.Dictionary.Procedures["BELVETRA_About"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the BELVETRA_About procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static BelvetraAboutProcedure _Instance {
            get {
                // Lazy creation: null on first read, so a new wrapper is stored; the stored one is
                // returned on every later read.
                if ((instance == null)) {
                    instance = new BelvetraAboutProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the BELVETRA_About procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    // Created once on first read; callers share and may change the same
                    // dictionary.
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the BELVETRA_About procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // Cast to this class's own delegate type; the args object built on the next line is
            // fresh for each handler call.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the BELVETRA_About procedure.
        /// </summary>
        public void Invoke() {
            // An empty array because BELVETRA_About takes no parameters; InvokeEventArgs below
            // reads no slots to match.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            // The script is fetched through WrappedScript, so the dictionary lookup by name runs
            // on every Invoke.
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the BELVETRA_About Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Nothing to unpack; the array is only handed to the base class.
            /// </summary>
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the BELVETRA_About procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// AddShortcuts procedure.
    /// </summary>
    public class AddShortcutsProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for AddShortcuts, created on the first read of _Instance.
        /// </summary>
        private static AddShortcutsProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// AddShortcuts Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// AddShortcuts Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private AddShortcutsProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped AddShortcuts procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Exact-name lookup on every read of WrappedScript, used by both Invoke and the
                // base class.
                return root.Dictionary.Procedures["AddShortcuts"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the AddShortcuts procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static AddShortcutsProcedure _Instance {
            get {
                if ((instance == null)) {
                    // First read creates and stores the wrapper; after that the stored object is
                    // always returned.
                    instance = new AddShortcutsProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the AddShortcuts procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the AddShortcuts procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // A delegate of another type throws InvalidCastException here; a matching one gets an
            // args object whose constructor has already converted slot 0 to a string.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the AddShortcuts procedure.
        /// </summary>
        public void Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<string> UserId) {
            // One slot, for the single user id parameter.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[1];
            // Slot 0 is the position the InvokeEventArgs constructor reads back as the user id, so
            // the two must keep the same index.
            args[0] = this.PrimitiveToArgument(UserId);
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the AddShortcuts Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Set once by the constructor and only read afterwards, so handlers see a fixed copy
            /// of the converted value.
            /// </summary>
            private string _UserId;
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType to string leaves a null value as null and turns another
                // IConvertible value into its text, for example a boxed 5 becomes "5"; a value
                // that is neither a string nor IConvertible throws InvalidCastException before any
                // handler runs.
                this._UserId = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
            }
            
            /// <summary>
            /// Returns the user id taken from slot 0; the property name records only its position,
            /// not its meaning.
            /// </summary>
            public virtual string inParam1 {
                get {
                    return this._UserId;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the AddShortcuts procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// Create Security procedure.
    /// </summary>
    public class CreateSecurityProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for Create Security, created on the first read of _Instance.
        /// </summary>
        private static CreateSecurityProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// Create Security Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Create Security Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private CreateSecurityProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped Create Security procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // The name contains a space, so it must be given exactly as written here for the
                // lookup to reach the same procedure.
                return root.Dictionary.Procedures["Create Security"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the Create Security procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static CreateSecurityProcedure _Instance {
            get {
                // Same lazy single-instance creation as the other wrappers.
                if ((instance == null)) {
                    instance = new CreateSecurityProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the Create Security procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the Create Security procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // Casts the delegate and calls it with a new args object built from the raw array.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the Create Security procedure.
        /// </summary>
        public void Invoke() {
            // No parameters are passed, so the array is empty.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            // NoResult means nothing is read back from the script, so Invoke is void.
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the Create Security Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// No slots to unpack for this parameterless procedure.
            /// </summary>
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the Create Security procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// EN_AddDueDate procedure.
    /// </summary>
    public class EnAddDueDateProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for EN_AddDueDate, created on the first read of _Instance.
        /// </summary>
        private static EnAddDueDateProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// EN_AddDueDate Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                // Tagged AttachType.Before; the After event below passes AttachType.After to the
                // same base call.
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// EN_AddDueDate Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private EnAddDueDateProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped EN_AddDueDate procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Exact-name lookup of EN_AddDueDate on every read.
                return root.Dictionary.Procedures["EN_AddDueDate"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the EN_AddDueDate procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnAddDueDateProcedure _Instance {
            get {
                if ((instance == null)) {
                    // First read creates the wrapper; later reads return the stored one.
                    instance = new EnAddDueDateProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the EN_AddDueDate procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the EN_AddDueDate procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // The cast requires this class's own InvokeEventHandler; the args object built next
            // converts all three slots before the handler is called.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the EN_AddDueDate procedure.
        /// </summary>
        public void Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<System.DateTime> DueDate, Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> NoteIndex, Microsoft.Dexterity.Bridge.FieldReadOnly<int> LineNumber) {
            // Three slots in a fixed order: due date, note index, line number. For example,
            // Invoke(dueDate, noteIndex, lineNumber) with a line number of 3 puts 3 in args[2],
            // which a handler reads back as inParam3.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[3];
            // Slot 0 holds the due date and is read back as a DateTime by the constructor.
            args[0] = this.PrimitiveToArgument(DueDate);
            args[1] = this.PrimitiveToArgument(NoteIndex);
            // Slot 2 must stay last to match the constructor's read of args[2] as an int.
            args[2] = this.PrimitiveToArgument(LineNumber);
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the EN_AddDueDate Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// These three fields are filled once by the constructor, in slot order, and only read
            /// afterwards.
            /// </summary>
            private System.DateTime _DueDate;
            
            private decimal _NoteIndex;
            
            private int _LineNumber;
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType to DateTime returns a DateTime unchanged, parses a string
                // using the current culture, and throws InvalidCastException for a numeric value.
                this._DueDate = ((System.DateTime)(System.Convert.ChangeType(args[0].Value, typeof(System.DateTime))));
                // Converts slot 1 to decimal; for example a boxed int 42 becomes 42m, while a null
                // value throws InvalidCastException because decimal is a value type.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[1].Value, typeof(decimal))));
                // Converts slot 2 to int; a decimal 2.5 would round to the even value 2, and a
                // value outside the int range throws OverflowException.
                this._LineNumber = ((int)(System.Convert.ChangeType(args[2].Value, typeof(int))));
            }
            
            /// <summary>
            /// inParam1 is the due date from slot 0; inParam2 and inParam3 follow slots 1 and 2 in
            /// the same way.
            /// </summary>
            public virtual System.DateTime inParam1 {
                get {
                    return this._DueDate;
                }
            }
            
            public virtual decimal inParam2 {
                get {
                    return this._NoteIndex;
                }
            }
            
            public virtual int inParam3 {
                get {
                    return this._LineNumber;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the EN_AddDueDate procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// Command Triggers procedure.
    /// </summary>
    public class CommandTriggersProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for Command Triggers, created on the first read of _Instance.
        /// </summary>
        private static CommandTriggersProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// Command Triggers Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Command Triggers Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private CommandTriggersProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped Command Triggers procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // The name contains a space and must be given exactly as written for the lookup to
                // reach this procedure.
                return root.Dictionary.Procedures["Command Triggers"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the Command Triggers procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static CommandTriggersProcedure _Instance {
            get {
                // Lazy creation; the same object is returned on every later read.
                if ((instance == null)) {
                    instance = new CommandTriggersProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the Command Triggers procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the Command Triggers procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            // The args object built here has no typed properties, since the procedure has no
            // parameters.
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the Command Triggers procedure.
        /// </summary>
        public void Invoke() {
            // An empty array, matching a procedure with no parameters.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the Command Triggers Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Nothing to convert; the array is only passed to the base class.
            /// </summary>
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the Command Triggers procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// EN_AddTask procedure.
    /// </summary>
    public class EnAddTaskProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for EN_AddTask, created on the first read of _Instance.
        /// </summary>
        private static EnAddTaskProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// EN_AddTask Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// EN_AddTask Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private EnAddTaskProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped EN_AddTask procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Exact-name lookup on every read, used by Invoke and by the base class.
                return root.Dictionary.Procedures["EN_AddTask"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the EN_AddTask procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnAddTaskProcedure _Instance {
            get {
                if ((instance == null)) {
                    // First read creates and stores the wrapper; later reads return the stored
                    // one.
                    instance = new EnAddTaskProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the EN_AddTask procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the EN_AddTask procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // Each call converts all twelve slots again in a new InvokeEventArgs, so a bad value
            // in any slot makes the constructor throw before this handler runs.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the EN_AddTask procedure.
        /// </summary>
        public void Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> NoteIndex, Microsoft.Dexterity.Bridge.FieldReadOnly<int> LineSequence, Microsoft.Dexterity.Bridge.FieldReadOnly<string> UserId, Microsoft.Dexterity.Bridge.FieldReadOnly<string> UserName, Microsoft.Dexterity.Bridge.FieldReadOnly<short> CmdDictionaryId, Microsoft.Dexterity.Bridge.FieldReadOnly<short> CmdFormId, Microsoft.Dexterity.Bridge.FieldReadOnly<short> CmdId, Microsoft.Dexterity.Bridge.FieldReadOnly<bool> UseDueDate, Microsoft.Dexterity.Bridge.FieldReadOnly<System.DateTime> DueDate, Microsoft.Dexterity.Bridge.FieldReadOnly<short> Linkto, Microsoft.Dexterity.Bridge.FieldReadOnly<string> TaskText, Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> TaskNumber) {
            // Twelve slots whose order is the contract with the InvokeEventArgs constructor;
            // adding or moving a parameter means changing the index both here and in the matching
            // read.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[12];
            args[0] = this.PrimitiveToArgument(NoteIndex);
            args[1] = this.PrimitiveToArgument(LineSequence);
            // User id and user name are both strings at slots 2 and 3, so swapping them would
            // still compile, and only the order keeps them apart.
            args[2] = this.PrimitiveToArgument(UserId);
            args[3] = this.PrimitiveToArgument(UserName);
            // Slots 4 to 6 carry three short command values in the order dictionary id, form id,
            // id; they share one type, so a swap would still compile and only the order keeps them
            // apart.
            args[4] = this.PrimitiveToArgument(CmdDictionaryId);
            args[5] = this.PrimitiveToArgument(CmdFormId);
            args[6] = this.PrimitiveToArgument(CmdId);
            // The use-due-date flag goes in slot 7 and the due date in slot 8; the date slot is
            // always filled, whatever the flag is.
            args[7] = this.PrimitiveToArgument(UseDueDate);
            args[8] = this.PrimitiveToArgument(DueDate);
            // Linkto is a short at slot 9; slots 10 and 11 then carry the task text and task
            // number.
            args[9] = this.PrimitiveToArgument(Linkto);
            args[10] = this.PrimitiveToArgument(TaskText);
            args[11] = this.PrimitiveToArgument(TaskNumber);
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the EN_AddTask Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Twelve fields filled once by the constructor from slots 0 to 11 and only read
            /// afterwards.
            /// </summary>
            private decimal _NoteIndex;
            
            private int _LineSequence;
            
            private string _UserId;
            
            private string _UserName;
            
            private short _CmdDictionaryId;
            
            private short _CmdFormId;
            
            private short _CmdId;
            
            private bool _UseDueDate;
            
            private System.DateTime _DueDate;
            
            private short _Linkto;
            
            private string _TaskText;
            
            private decimal _TaskNumber;
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Converts slot 0 to decimal; a null value throws InvalidCastException because
                // decimal is a value type.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
                this._LineSequence = ((int)(System.Convert.ChangeType(args[1].Value, typeof(int))));
                // A null value stays null when converted to string; a non-null value is turned
                // into its text.
                this._UserId = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                this._UserName = ((string)(System.Convert.ChangeType(args[3].Value, typeof(string))));
                // Converts slots 4 to 6 to short; a source value outside the short range, such as
                // an int 40000, throws OverflowException and stops the whole args object from
                // being built.
                this._CmdDictionaryId = ((short)(System.Convert.ChangeType(args[4].Value, typeof(short))));
                this._CmdFormId = ((short)(System.Convert.ChangeType(args[5].Value, typeof(short))));
                this._CmdId = ((short)(System.Convert.ChangeType(args[6].Value, typeof(short))));
                // Convert.ChangeType to bool turns numeric 0 into false and any other number into
                // true, parses the strings "True" and "False", and throws FormatException for
                // other text.
                this._UseDueDate = ((bool)(System.Convert.ChangeType(args[7].Value, typeof(bool))));
                // Slot 8 always arrives because Invoke always sends a due date, so this conversion
                // runs even when the flag in slot 7 is false.
                this._DueDate = ((System.DateTime)(System.Convert.ChangeType(args[8].Value, typeof(System.DateTime))));
                this._Linkto = ((short)(System.Convert.ChangeType(args[9].Value, typeof(short))));
                // Task text comes from slot 10; a null value stays null here.
                this._TaskText = ((string)(System.Convert.ChangeType(args[10].Value, typeof(string))));
                // Task number is the last slot, 11, converted to decimal.
                this._TaskNumber = ((decimal)(System.Convert.ChangeType(args[11].Value, typeof(decimal))));
            }
            
            /// <summary>
            /// Each inParamN returns the value from slot N minus 1; for example inParam9 is the due
            /// date read from args[8], and inParam10 is Linkto from args[9].
            /// </summary>
            public virtual decimal inParam1 {
                get {
                    return this._NoteIndex;
                }
            }
            
            public virtual int inParam2 {
                get {
                    return this._LineSequence;
                }
            }
            
            public virtual string inParam3 {
                get {
                    return this._UserId;
                }
            }
            
            public virtual string inParam4 {
                get {
                    return this._UserName;
                }
            }
            
            public virtual short inParam5 {
                get {
                    return this._CmdDictionaryId;
                }
            }
            
            public virtual short inParam6 {
                get {
                    return this._CmdFormId;
                }
            }
            
            public virtual short inParam7 {
                get {
                    return this._CmdId;
                }
            }
            
            /// <summary>
            /// inParam8 is the flag from slot 7; inParam9 below holds a converted date whatever
            /// this flag says.
            /// </summary>
            public virtual bool inParam8 {
                get {
                    return this._UseDueDate;
                }
            }
            
            public virtual System.DateTime inParam9 {
                get {
                    return this._DueDate;
                }
            }
            
            public virtual short inParam10 {
                get {
                    return this._Linkto;
                }
            }
            
            public virtual string inParam11 {
                get {
                    return this._TaskText;
                }
            }
            
            public virtual decimal inParam12 {
                get {
                    return this._TaskNumber;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the EN_AddTask procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
    
    /// <summary>
    /// EN_DeleteNoteHistory procedure.
    /// </summary>
    public class EnDeleteNoteHistoryProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Shared wrapper for EN_DeleteNoteHistory, created on the first read of _Instance.
        /// </summary>
        private static EnDeleteNoteHistoryProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// EN_DeleteNoteHistory Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// EN_DeleteNoteHistory Invoke event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private EnDeleteNoteHistoryProcedure() {
        }
        
        /// <summary>
        /// Gets the wrapped EN_DeleteNoteHistory procedure.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Exact-name lookup of EN_DeleteNoteHistory on every read of WrappedScript.
                return root.Dictionary.Procedures["EN_DeleteNoteHistory"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of the EN_DeleteNoteHistory procedure wrapper.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnDeleteNoteHistoryProcedure _Instance {
            get {
                // First read creates and stores the wrapper; later reads return the stored one.
                if ((instance == null)) {
                    instance = new EnDeleteNoteHistoryProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the user properties dictionary for the EN_DeleteNoteHistory procedure wrapper.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the EN_DeleteNoteHistory procedure wrapper.
        /// </summary>
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // The cast requires this class's own InvokeEventHandler; the args object built next
            // converts both slots before the handler is called.
            InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
            invokeHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the EN_DeleteNoteHistory procedure.
        /// </summary>
        public void Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> NoteIndex, Microsoft.Dexterity.Bridge.FieldReadOnly<int> LineItemSequence) {
            // Two slots: the note index first, then the line item sequence.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
            args[0] = this.PrimitiveToArgument(NoteIndex);
            // Slot 1 must match the constructor's read of args[1] as an int.
            args[1] = this.PrimitiveToArgument(LineItemSequence);
            this.WrappedScript.Invoke(args, Microsoft.Dexterity.Bridge.InvokeOptions.NoResult);
        }
        
        /// <summary>
        /// Provides arguments for the EN_DeleteNoteHistory Invoke event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Both fields are set once by the constructor, in slot order.
            /// </summary>
            private decimal _NoteIndex;
            
            private int _LineItemSequence;
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Converts slot 0 to decimal; for example a boxed int 7 becomes 7m.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
                // Converts slot 1 to int; a value outside the int range throws OverflowException.
                this._LineItemSequence = ((int)(System.Convert.ChangeType(args[1].Value, typeof(int))));
            }
            
            /// <summary>
            /// inParam1 is the note index from slot 0 and inParam2 is the line item sequence from
            /// slot 1.
            /// </summary>
            public virtual decimal inParam1 {
                get {
                    return this._NoteIndex;
                }
            }
            
            public virtual int inParam2 {
                get {
                    return this._LineItemSequence;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle Invoke events on the EN_DeleteNoteHistory procedure.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
