/*
 * Wraps the dictionary procedure GetCategoryPosition, which takes three in/out short values for a
 * left position, a top position and a width, plus a read-only form id. Invoke packs all four into
 * an Argument array, runs the script, and copies the three in/out values back into the caller's
 * fields unless a field is anchored. A second overload accepts plain shorts, wraps them in Field
 * objects and unwraps the results, so both overloads share one path. Before and after handlers see
 * the values through InvokeEventArgs, whose setters write changes straight into the argument
 * array.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class GetCategoryPositionProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static GetCategoryPositionProcedure instance;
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

        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        private GetCategoryPositionProcedure() {
        }
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                return root.Dictionary.Procedures["GetCategoryPosition"];
            }
        }
        
        [System.CLSCompliant(false)]
        public static GetCategoryPositionProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new GetCategoryPositionProcedure();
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
        /// PosLeft, PosTop and SzWidth are in/out and receive the script's results; FormId is input
        /// only and is never written back.
        /// </summary>
        public void Invoke(ref global::Microsoft.Dexterity.Bridge.Field<short> PosLeft, ref global::Microsoft.Dexterity.Bridge.Field<short> PosTop, ref global::Microsoft.Dexterity.Bridge.Field<short> SzWidth, global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> FormId) {
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[4];
            arguments[0] = this.PrimitiveToArgument<short>(PosLeft);
            arguments[1] = this.PrimitiveToArgument<short>(PosTop);
            arguments[2] = this.PrimitiveToArgument<short>(SzWidth);
            arguments[3] = this.PrimitiveToArgument<short>(FormId);
            // The script may change arguments 0 to 2; their Value properties carry the results
            // copied below.
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
            // A field whose IsAnchored is true keeps its own value and ignores the script's
            // result; e.g. if the script returns a width of 300 and SzWidth is anchored,
            // SzWidth.Value stays as passed in. The cast to short expects the argument to still
            // hold a short.
            if ((SzWidth.IsAnchored == false)) {
                SzWidth.Value = ((short)(arguments[2].Value));
            }
            if ((PosTop.IsAnchored == false)) {
                PosTop.Value = ((short)(arguments[1].Value));
            }
            if ((PosLeft.IsAnchored == false)) {
                PosLeft.Value = ((short)(arguments[0].Value));
            }
        }

        /// <summary>
        /// Overload for plain shorts: each value is converted to a Field wrapper, the Field
        /// overload runs, and the wrappers are converted back into the ref parameters. For example,
        /// calling with PosLeft 10, PosTop 20, SzWidth 200 and FormId 5 sends those four values and
        /// leaves in the caller's variables whatever the wrappers hold after the call.
        /// </summary>
        public void Invoke(ref short PosLeft, ref short PosTop, ref short SzWidth, short FormId) {
            global::Microsoft.Dexterity.Bridge.Field<short> PosLeft_Field = PosLeft;
            global::Microsoft.Dexterity.Bridge.Field<short> PosTop_Field = PosTop;
            global::Microsoft.Dexterity.Bridge.Field<short> SzWidth_Field = SzWidth;
            global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> FormId_Field = FormId;
            this.Invoke(ref PosLeft_Field, ref PosTop_Field, ref SzWidth_Field, FormId_Field);
            // Assigning back to short relies on the library's implicit conversion from
            // Field<short>.
            PosLeft = PosLeft_Field;
            PosTop = PosTop_Field;
            SzWidth = SzWidth_Field;
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            private short _PosLeft;
            private short _PosTop;
            private short _SzWidth;
            private short _FormId;
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Snapshot of all four argument values taken when the handler is fired; the
                // setters below keep these copies and the argument array in step.
                this._PosLeft = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                this._PosTop = ((short)(System.Convert.ChangeType(args[1].Value, typeof(short))));
                this._SzWidth = ((short)(System.Convert.ChangeType(args[2].Value, typeof(short))));
                this._FormId = ((short)(System.Convert.ChangeType(args[3].Value, typeof(short))));
            }
            public virtual short inoutParam1 {
                get {
                    return this._PosLeft;
                }
                // Updates both the cached copy and _arguments[0], so the new left position is what
                // the argument array holds afterwards, not just what this getter returns.
                set {
                    this._PosLeft = value;
                    this._arguments[0].Value = value;
                }
            }
            public virtual short inoutParam2 {
                get {
                    return this._PosTop;
                }
                set {
                    this._PosTop = value;
                    this._arguments[1].Value = value;
                }
            }
            public virtual short inoutParam3 {
                get {
                    return this._SzWidth;
                }
                set {
                    this._SzWidth = value;
                    this._arguments[2].Value = value;
                }
            }
            /// <summary>
            /// No setter, matching FormId's read-only role in Invoke.
            /// </summary>
            public virtual short inParam4 {
                get {
                    return this._FormId;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
