/*
 * Wraps the dictionary procedure EN_NoteRemovedTrigger, whose single parameter is a
 * SyRecordNotesMstrTable rather than a primitive value. Invoke hands the caller's table to the
 * script through Table.ToArgument. Before and after handlers get the table back in InvokeEventArgs
 * as a new proxy built from the table reference carried in the argument. The class is used through
 * the single instance returned by _Instance.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class EnNoteRemovedTriggerProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static EnNoteRemovedTriggerProcedure instance;
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        private string documentation;
        
        /// <summary>
        /// Registered with AttachType.Before; the remove accessor takes no attach type and is
        /// shared in form with the After event.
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

        private EnNoteRemovedTriggerProcedure() {
        }
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Resolved by name each time it is read.
                return root.Dictionary.Procedures["EN_NoteRemovedTrigger"];
            }
        }
        
        /// <summary>
        /// Lazily created on first read; the private constructor means no other instance can be
        /// built.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnNoteRemovedTriggerProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnNoteRemovedTriggerProcedure();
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

        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler h = ((InvokeEventHandler)(handler));
            h(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// The table object itself is converted to an argument instead of being copied field by
        /// field; no values are written back after the script runs.
        /// </summary>
        public void Invoke(SyRecordNotesMstrTable SyRecordNotesMstr) {
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[1];
            arguments[0] = global::Microsoft.Dexterity.Bridge.Table.ToArgument(SyRecordNotesMstr);
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            private SyRecordNotesMstrTable _SyRecordNotesMstr;
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // The raw value is cast to TableReferenceValue and passed to the Clone overload of
                // the shared SyRecordNotesMstrTable instance, so the handler gets its own proxy
                // object bound to that reference rather than the caller's object. The cast throws
                // if args[0] holds anything else.
                this._SyRecordNotesMstr = SyRecordNotesMstrTable._Instance.Clone(((global::Microsoft.Dexterity.Bridge.TableReferenceValue)(args[0].Value)));
            }
            /// <summary>
            /// Only a getter is offered; a handler works through the returned table proxy itself.
            /// </summary>
            public virtual SyRecordNotesMstrTable inoutParam1 {
                get {
                    return this._SyRecordNotesMstr;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
