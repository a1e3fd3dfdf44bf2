/*
 * Wraps the dictionary procedure EN_AddNotified so .NET code can call it with a note index, a line
 * item sequence and a Sentto string, and can attach handlers that run before or after the original
 * script. Invoke packs the three values into an Argument array in the script's parameter order and
 * runs the script. When a handler fires, the base class hands that argument array to
 * FireInvokeEvent, which turns it into typed, read-only InvokeEventArgs. One shared instance is
 * reached through _Instance.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class EnAddNotifiedProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static EnAddNotifiedProcedure instance;
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        private string documentation;
        
        /// <summary>
        /// Handlers added here are registered with AttachType.Before; removal uses the same
        /// RemoveEventHandler call as the After event, so no attach type is needed to detach.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        private EnAddNotifiedProcedure() {
        }
        /// <summary>
        /// The script is looked up by name in the dictionary's procedure collection on every read
        /// rather than kept in a field.
        /// </summary>
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                return root.Dictionary.Procedures["EN_AddNotified"];
            }
        }
        
        /// <summary>
        /// Created on first read and reused afterwards; the private constructor leaves this
        /// property as the only way to get an instance.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnAddNotifiedProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnAddNotifiedProcedure();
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
        /// The cast holds because the two events above accept only InvokeEventHandler delegates, so
        /// nothing else can be registered.
        /// </summary>
        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler h = ((InvokeEventHandler)(handler));
            h(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// Argument positions must follow the script's parameter order: 0 note index, 1 line item
        /// sequence, 2 Sentto. All three are read-only, so nothing is copied back after the call.
        /// </summary>
        public void Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> NoteIndex, global::Microsoft.Dexterity.Bridge.FieldReadOnly<int> LineItemSequence, global::Microsoft.Dexterity.Bridge.FieldReadOnly<string> Sentto) {
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[3];
            arguments[0] = this.PrimitiveToArgument<decimal>(NoteIndex);
            arguments[1] = this.PrimitiveToArgument<int>(LineItemSequence);
            arguments[2] = this.PrimitiveToArgument<string>(Sentto);
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            private decimal _NoteIndex;
            private int _LineItemSequence;
            private string _Sentto;
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType coerces each raw argument value to the declared CLR type; a
                // value that cannot be converted throws here, before the handler runs.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
                this._LineItemSequence = ((int)(System.Convert.ChangeType(args[1].Value, typeof(int))));
                this._Sentto = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
            }
            /// <summary>
            /// Getters only, so a handler can read the arguments but cannot change what the script
            /// receives.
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
            public virtual string inParam3 {
                get {
                    return this._Sentto;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
