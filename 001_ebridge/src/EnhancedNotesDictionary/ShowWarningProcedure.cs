/*
 * Wraps the dictionary procedure ShowWarning, which takes a single message string. Invoke places
 * the message in a one-element Argument array and runs the script. Handlers attached before or
 * after the original receive the message as a string through InvokeEventArgs. One shared instance
 * is reached through _Instance.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class ShowWarningProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static ShowWarningProcedure instance;
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        private string documentation;
        
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        /// <summary>
        /// Attached with AttachType.After; removal does not distinguish between the two events.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        private ShowWarningProcedure() {
        }
        /// <summary>
        /// Looked up by name on every access; no reference to the script is kept in the instance.
        /// </summary>
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                return root.Dictionary.Procedures["ShowWarning"];
            }
        }
        
        [System.CLSCompliant(false)]
        public static ShowWarningProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new ShowWarningProcedure();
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
                    this.documentation = @"";
                }
                return this.documentation;
            }
        }

        /// <summary>
        /// The base class supplies the arguments and the delegate; a new InvokeEventArgs is built
        /// for each handler call.
        /// </summary>
        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler h = ((InvokeEventHandler)(handler));
            h(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// The message is read-only; no value is copied back after the call.
        /// </summary>
        public void Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<string> Message) {
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[1];
            arguments[0] = this.PrimitiveToArgument<string>(Message);
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            private string _Message;
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType to string returns null for a null value, so a handler can see
                // a null message; a value of another convertible type is turned into its string
                // form.
                this._Message = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
            }
            public virtual string inParam1 {
                get {
                    return this._Message;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
