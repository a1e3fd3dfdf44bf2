/*
 * Wraps the dictionary procedure EnhancedNotes_Report, which takes a note index and a note name.
 * Invoke converts both values into an Argument array in script parameter order and runs the script
 * with InvokeOptions.Optimized. Handlers attached through the Before and After events receive the
 * same two values, converted back to decimal and string, through InvokeEventArgs. Nothing flows
 * back to the caller, since both parameters are read-only. The shared instance comes from
 * _Instance.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class EnhancedNotesReportProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static EnhancedNotesReportProcedure instance;
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        private string documentation;
        
        /// <summary>
        /// Handler is attached to run with AttachType.Before.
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

        private EnhancedNotesReportProcedure() {
        }
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                return root.Dictionary.Procedures["EnhancedNotes_Report"];
            }
        }
        
        /// <summary>
        /// Creates the single instance on first read; the private constructor leaves no other way
        /// to build one.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnhancedNotesReportProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnhancedNotesReportProcedure();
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
        
        /// <summary>
        /// Returns an empty string: the field is private and only this getter assigns it.
        /// </summary>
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
        /// Position 0 is the note index and position 1 the note name; the order must follow the
        /// script's parameter list.
        /// </summary>
        public void Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<decimal> NoteIndex, global::Microsoft.Dexterity.Bridge.FieldReadOnly<string> NoteName) {
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[2];
            arguments[0] = this.PrimitiveToArgument<decimal>(NoteIndex);
            arguments[1] = this.PrimitiveToArgument<string>(NoteName);
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            private decimal _NoteIndex;
            private string _NoteName;
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType turns each raw value into the declared type; for example a
                // note index arriving as the integer 42 becomes the decimal 42.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
                this._NoteName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
            }
            public virtual decimal inParam1 {
                get {
                    return this._NoteIndex;
                }
            }
            /// <summary>
            /// Read-only, so a handler cannot alter the note name the script receives.
            /// </summary>
            public virtual string inParam2 {
                get {
                    return this._NoteName;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
