/*
 * Wraps the dictionary function named "EN_CheckNTEXTable" as a singleton created on first use; it
 * has no parameters and returns a bool. Invoke places the return slot alone in a one-element
 * Argument array, runs the script that WrappedScript looks up, and copies the bool back into the
 * return field when it is not anchored. The two events register handlers with the base class as
 * Before or After. FireInvokeEvent calls them with an InvokeEventArgs built from the return value.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    
    
    public class EnCheckNtexTableFunction : FunctionBase {
        
        private static EnCheckNtexTableFunction instance;
        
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
        
        private EnCheckNtexTableFunction() {
        }
        
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Functions["EN_CheckNTEXTable"];
            }
        }
        
        /// <summary>
        /// The constructor is private, so this getter supplies the single wrapper; it builds it on
        /// the first read and returns that object on each later read.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnCheckNtexTableFunction _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnCheckNtexTableFunction();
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
        
        public bool Invoke() {
            Argument[] args = new Argument[1];
            Field<bool> ret = false;
            args[0] = base.PrimitiveToArgument(ret);
            this.WrappedScript.Invoke(args, InvokeOptions.None);
            if ((ret.IsAnchored == false)) {
                // This unboxing cast needs args[0].Value to be a boxed bool; any other type throws
                // InvalidCastException.
                ret.Value = ((bool)(args[0].Value));
            }
            return ret;
        }
        
        public class InvokeEventArgs : FunctionEventArgs {
            
            private bool _ColumnFound;
            
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue) {
                // ChangeType converts IConvertible values, so for example a boxed int 0 gives
                // false and 2 gives true. A null return value throws InvalidCastException.
                this._ColumnFound = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
            }

            public virtual bool result {
                get {
                    return this._ColumnFound;
                }
                set {
                    this._ColumnFound = value;
                    // Updating _returnValue alongside the cached flag lets a handler's assignment
                    // reach the return argument.
                    this._returnValue.Value = value;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e) ;
    }
}
