/*
 * Wraps the dictionary function named "EN_EmailNoteWin" as a lazily created singleton; the
 * function takes two strings, an int and a DateTime and returns a string. Invoke places a string
 * return slot at index 0 and the four inputs at 1 to 4, runs the script, and copies the string
 * result back when the return field is not anchored. Handlers on the two events get an
 * InvokeEventArgs that exposes the result, which they can replace, and the four inputs read-only.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    
    
    public class EnEmailNoteWinFunction : FunctionBase {
        
        private static EnEmailNoteWinFunction instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }
        
        private EnEmailNoteWinFunction() {
        }
        
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Functions["EN_EmailNoteWin"];
            }
        }
        
        /// <summary>
        /// The constructor is private, so this getter hands out the wrapper; it is created on the
        /// first read and reused for every later one.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnEmailNoteWinFunction _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnEmailNoteWinFunction();
                }
                return instance;
            }
        }
        
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((this.userProperties == null)) {
                    this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }
        
        public string Documentation {
            get {
                if ((this.documentation == null)) {
                    this.documentation = "";
                }
                return this.documentation;
            }
        }
        
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        
        /// <summary>
        /// All four inputs are read-only fields, so only the return value is copied back after the
        /// call, unlike the by-ref LineNumber in EnAssignNoteWinFunction.
        /// </summary>
        public string Invoke(FieldReadOnly<string> Subject, FieldReadOnly<string> NoteName, FieldReadOnly<int> LineSequence, FieldReadOnly<System.DateTime> DueDate) {
            Argument[] args = new Argument[5];
            // The return field starts as null. The string cast in the copy-back accepts a null,
            // unlike the value-type casts in the other wrappers here.
            Field<string> ret = null;
            args[0] = base.PrimitiveToArgument(ret);
            args[1] = base.PrimitiveToArgument(Subject);
            args[2] = base.PrimitiveToArgument(NoteName);
            args[3] = base.PrimitiveToArgument(LineSequence);
            args[4] = base.PrimitiveToArgument(DueDate);
            this.WrappedScript.Invoke(args, InvokeOptions.None);
            if ((ret.IsAnchored == false)) {
                ret.Value = ((string)(args[0].Value));
            }
            return ret;
        }
        
        public class InvokeEventArgs : FunctionEventArgs {
            
            private string _Sentto;

            private string _Subject;

            private string _NoteName;

            private int _LineSequence;

            private System.DateTime _DueDate;
            
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue) {
                // The string result comes from returnValue, and the parameters come from args
                // indexes 0 to 3. ChangeType passes a null string through, but a null LineSequence
                // or DueDate throws InvalidCastException. A boxed short 7 would become int 7.
                this._Sentto = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                this._Subject = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                this._NoteName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                this._LineSequence = ((int)(System.Convert.ChangeType(args[2].Value, typeof(int))));
                this._DueDate = ((System.DateTime)(System.Convert.ChangeType(args[3].Value, typeof(System.DateTime))));
            }

            public virtual string result {
                get {
                    return this._Sentto;
                }
                set {
                    this._Sentto = value;
                    // Updating both the cached string and _returnValue carries a handler's
                    // replacement into the return argument.
                    this._returnValue.Value = value;
                }
            }

            public virtual string inParam1 {
                get {
                    return this._Subject;
                }
            }

            public virtual string inParam2 {
                get {
                    return this._NoteName;
                }
            }

            public virtual int inParam3 {
                get {
                    return this._LineSequence;
                }
            }

            public virtual System.DateTime inParam4 {
                get {
                    return this._DueDate;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e) ;
    }
}
