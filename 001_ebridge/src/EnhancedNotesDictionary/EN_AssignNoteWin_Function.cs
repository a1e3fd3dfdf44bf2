/*
 * Wraps the dictionary function named "EN_AssignNoteWin" as a lazily created singleton; the
 * function takes five strings and an int in/out parameter and returns a bool. The typed Invoke
 * lays out a seven-slot Argument array with the return at index 0 and the parameters at 1 to 6,
 * runs the script, then copies LineNumber and the return value back unless they are anchored. The
 * plain-type Invoke wraps its values in fields and delegates to the typed one. Handlers on the two
 * events receive an InvokeEventArgs that exposes the same values, read-only except result and
 * outParam6.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    
    
    public class EnAssignNoteWinFunction : FunctionBase {
        
        private static EnAssignNoteWinFunction instance;
        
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
        
        private EnAssignNoteWinFunction() {
        }
        
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Functions["EN_AssignNoteWin"];
            }
        }
        
        /// <summary>
        /// The private constructor leaves this getter as the way to obtain the wrapper; it creates
        /// the object on first read and returns the same one afterwards.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnAssignNoteWinFunction _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnAssignNoteWinFunction();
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
        /// The array order fixes which value each script parameter receives: return first, then
        /// NoteName, UserName, OpenParms, Category, Subcategory and LineNumber. LineNumber is taken
        /// by ref so the caller's own field receives the output.
        /// </summary>
        public bool Invoke(FieldReadOnly<string> NoteName, FieldReadOnly<string> UserName, FieldReadOnly<string> OpenParms, FieldReadOnly<string> Category, FieldReadOnly<string> Subcategory, ref Field<int> LineNumber) {
            Argument[] args = new Argument[7];
            Field<bool> ret = false;
            args[0] = base.PrimitiveToArgument(ret);
            args[1] = base.PrimitiveToArgument(NoteName);
            args[2] = base.PrimitiveToArgument(UserName);
            args[3] = base.PrimitiveToArgument(OpenParms);
            args[4] = base.PrimitiveToArgument(Category);
            args[5] = base.PrimitiveToArgument(Subcategory);
            args[6] = base.PrimitiveToArgument(LineNumber);
            this.WrappedScript.Invoke(args, InvokeOptions.None);
            // Index 6 is the slot filled from LineNumber above. The cast unboxes, so the script
            // must leave a boxed int there.
            if ((LineNumber.IsAnchored == false)) {
                LineNumber.Value = ((int)(args[6].Value));
            }
            if ((ret.IsAnchored == false)) {
                ret.Value = ((bool)(args[0].Value));
            }
            return ret;
        }
        
        /// <summary>
        /// This is the convenience form for plain values. Each string becomes a FieldReadOnly, and
        /// LineNumber starts as a field holding 0. Whatever the typed overload leaves in that field
        /// is assigned to the out parameter; for example, if the script sets it to 4, LineNumber is
        /// 4 on return.
        /// </summary>
        public bool Invoke(string NoteName, string UserName, string OpenParms, string Category, string Subcategory, out int LineNumber) {
            FieldReadOnly<string> NoteName_field = NoteName;
            FieldReadOnly<string> UserName_field = UserName;
            FieldReadOnly<string> OpenParms_field = OpenParms;
            FieldReadOnly<string> Category_field = Category;
            FieldReadOnly<string> Subcategory_field = Subcategory;
            Field<int> LineNumber_field = 0;
            bool ret = this.Invoke(NoteName_field, UserName_field, OpenParms_field, Category_field, Subcategory_field, ref LineNumber_field);
            LineNumber = LineNumber_field;
            return ret;
        }
        
        public class InvokeEventArgs : FunctionEventArgs {
            
            private bool _Result;

            private string _NoteName;

            private string _UserName;

            private string _OpenParms;

            private string _Category;

            private string _Subcategory;

            private int _LineNumber;
            
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue) {
                // The bool result comes from returnValue, while the parameters are read from args
                // starting at index 0 (NoteName) through 5 (LineNumber). String conversions pass
                // null through, but a null bool or int throws InvalidCastException.
                this._Result = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                this._NoteName = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                this._UserName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                this._OpenParms = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                this._Category = ((string)(System.Convert.ChangeType(args[3].Value, typeof(string))));
                this._Subcategory = ((string)(System.Convert.ChangeType(args[4].Value, typeof(string))));
                this._LineNumber = ((int)(System.Convert.ChangeType(args[5].Value, typeof(int))));
            }

            public virtual bool result {
                get {
                    return this._Result;
                }
                set {
                    this._Result = value;
                    // Both the cached field and the return argument are updated, so a handler's
                    // new result does not stay only in this object.
                    this._returnValue.Value = value;
                }
            }

            public virtual string inParam1 {
                get {
                    return this._NoteName;
                }
            }

            public virtual string inParam2 {
                get {
                    return this._UserName;
                }
            }

            public virtual string inParam3 {
                get {
                    return this._OpenParms;
                }
            }

            public virtual string inParam4 {
                get {
                    return this._Category;
                }
            }

            public virtual string inParam5 {
                get {
                    return this._Subcategory;
                }
            }

            public virtual int outParam6 {
                get {
                    return this._LineNumber;
                }
                set {
                    this._LineNumber = value;
                    // This writes index 5, the same slot the constructor read LineNumber from. A
                    // handler's new line number therefore goes into the argument as well as this
                    // cached copy.
                    this._arguments[5].Value = value;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e) ;
    }
}
