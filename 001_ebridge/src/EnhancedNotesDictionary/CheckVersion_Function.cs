/*
 * Wraps the dictionary function named "CheckVersion" as a lazily created singleton that .NET code
 * can call or hook. Invoke puts a short return slot in a one-element Argument array, runs the
 * script from WrappedScript, and copies the value back into the return field. Handlers added
 * through the two events go to the base class with a Before or After attach type. FireInvokeEvent
 * then calls each one with an InvokeEventArgs built from the return value.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    
    
    public class CheckVersionFunction : FunctionBase {
        
        private static CheckVersionFunction instance;
        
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
        
        private CheckVersionFunction() {
        }
        
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Functions["CheckVersion"];
            }
        }
        
        /// <summary>
        /// The constructor is private, so this getter is how outside code gets the wrapper. The
        /// first read creates it, and every later read returns that same object.
        /// </summary>
        [System.CLSCompliant(false)]
        public static CheckVersionFunction _Instance {
            get {
                if ((instance == null)) {
                    instance = new CheckVersionFunction();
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
        
        public short Invoke() {
            Argument[] args = new Argument[1];
            Field<short> ret = 0;
            args[0] = base.PrimitiveToArgument(ret);
            this.WrappedScript.Invoke(args, InvokeOptions.None);
            if ((ret.IsAnchored == false)) {
                // This is an unboxing cast: args[0].Value must hold a boxed short, or an
                // InvalidCastException is thrown.
                ret.Value = ((short)(args[0].Value));
            }
            return ret;
        }
        
        public class InvokeEventArgs : FunctionEventArgs {
            
            private short _ValidVersion;
            
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue) {
                // ChangeType converts any IConvertible value, so a boxed int 3 becomes short 3. A
                // null return value throws InvalidCastException, since short is a value type.
                this._ValidVersion = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
            }

            public virtual short result {
                get {
                    return this._ValidVersion;
                }
                set {
                    // Writing _returnValue as well as the cached field lets a handler's assignment
                    // reach the return argument, not only this copy.
                    this._ValidVersion = value;
                    this._returnValue.Value = value;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e) ;
    }
}
