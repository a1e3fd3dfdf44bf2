/*
 * Wraps the dictionary function named "IsSelfService", which has no parameters and returns a bool,
 * as a singleton created on first use. Invoke fills a one-element Argument array with the return
 * slot, runs the script from WrappedScript, and copies the bool back unless the return field is
 * anchored. The two events hand handlers to the base class to run before or after the script.
 * FireInvokeEvent calls each with an InvokeEventArgs built from the return value.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    
    
    public class IsSelfServiceFunction : FunctionBase {
        
        private static IsSelfServiceFunction instance;
        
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
        
        private IsSelfServiceFunction() {
        }
        
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Functions["IsSelfService"];
            }
        }
        
        /// <summary>
        /// Because the constructor is private, this getter is the access point: it constructs the
        /// wrapper on the first read and returns that one object afterwards.
        /// </summary>
        [System.CLSCompliant(false)]
        public static IsSelfServiceFunction _Instance {
            get {
                if ((instance == null)) {
                    instance = new IsSelfServiceFunction();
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
                // This unboxing cast requires a boxed bool in args[0].Value; any other type throws
                // InvalidCastException.
                ret.Value = ((bool)(args[0].Value));
            }
            return ret;
        }
        
        public class InvokeEventArgs : FunctionEventArgs {
            
            private bool _IsSelfService;
            
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue) {
                // ChangeType takes any IConvertible, so a boxed int 1 yields true and 0 yields
                // false. A null return value throws since bool is a value type.
                this._IsSelfService = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
            }

            public virtual bool result {
                get {
                    return this._IsSelfService;
                }
                set {
                    this._IsSelfService = value;
                    // Writing the return argument too means a handler's new value does not stay
                    // only in this cached field.
                    this._returnValue.Value = value;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e) ;
    }
}
