namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Shell;
    using Microsoft.Win32;
    
    
    /// <UdtDefinition ProcedureId="EN_AddDeleteRecord" />
    public class EnAddDeleteRecordProcedure : ProcedureBase {
        
        /// <summary>
        /// Only one instance of this procedure can exist.
        /// </summary>
        /// <remarks>
        /// This style is singleton
        /// </remarks>
        private static EnAddDeleteRecordProcedure instance;
        
        /// <summary>
        /// Stores user-defined properties
        /// </summary>
        private Dictionary<string, string> userProperties;
        
        /// <summary>
        /// Stores the <c>Documentation</c> property.
        /// </summary>
        private string documentation;

        private EnAddDeleteRecordProcedure() {
        }
        
        /// <summary>
        /// An event that fires just before the procedure executes.
        /// </summary>
        /// <value>
        /// An <c>InvokeEventHandler</c>.
        /// </value>
        /// <remarks>
        /// InvokeBeforeOriginal can be used to alter the selected arguments or even cancel the execution of the method.
        /// </remarks>
        public event InvokeEventHandler InvokeBeforeOriginal {
            add {
                this.AddEventHandler(value, AttachType.Before);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }

        /// <summary>
        /// An event that fires when the procedure has completed its execution.
        /// </summary>
        /// <value>
        /// An <c>InvokeEventHandler</c>.
        /// </value>
        /// <remarks>
        /// InvokeAfterOriginal permits use of the return value of the original method (if it has one) and even substituting the return 
        /// value with a new one.
        /// </remarks>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                this.AddEventHandler(value, AttachType.After);
            }
            remove {
                this.RemoveEventHandler(value);
            }
        }

        /// <summary>
        /// The script is looked up by name on every access rather than cached, so each call
        /// resolves it against whatever dictionary root holds at that moment.
        /// </summary>
        protected override Script WrappedScript {
            get {
                return root.Dictionary.Procedures[@"EN_AddDeleteRecord"];
            }
        }
        
        /// <summary>
        /// Returns the singleton instance of the procedure.
        /// </summary>
        /// <returns>The singleton instance of this procedure.</returns>
        [CLSCompliant(false)]
        public static EnAddDeleteRecordProcedure _Instance {
            get {
                // The object is created on first access and reused after that, so handlers
                // attached to the events stay attached for every caller of _Instance.
                if ((instance == null)) {
                    instance = new EnAddDeleteRecordProcedure();
                }
                return instance;
            }
        }

        /// <summary>
        /// User-defined properties.
        /// </summary>
        public Dictionary<string, string> UserProperties {
            get {
                if ((this.userProperties == null)) {
                    this.userProperties = new Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }
        
        /// <summary>
        /// Property that is meant to store documentation about the current dictionary component.
        /// </summary>
        public string Documentation {
            get {
                if ((this.documentation == null)) {
                    this.documentation = @"";
                }
                return this.documentation;
            }
        }
        
        protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
            InvokeEventHandler obj = ((InvokeEventHandler)(handler));
            obj.Invoke(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// NoteIndex is input only. Nothing is copied back after the call, so this overload has no
        /// anchoring check.
        /// </summary>
        public void Invoke(FieldReadOnly<decimal> NoteIndex) {
            Argument[] args = new Argument[1];
            // The single slot holds the note index; there is no return-value slot because a
            // procedure has no result.
            args[0] = PrimitiveToArgument<decimal>(NoteIndex);
            this.WrappedScript.Invoke(args);
        }

        public class InvokeEventArgs : ProcedureEventArgs {
            private Decimal _NoteIndex;
            
            internal InvokeEventArgs(Argument[] args) : 
                    base(args) {
                // Convert.ChangeType accepts any convertible numeric value in the slot. A value
                // that cannot become a decimal throws here, before the handler is called.
                this._NoteIndex = ((decimal)(Convert.ChangeType(args[0].Value, typeof(decimal))));
            }
            
            /// <summary>
            /// There is no setter, so a handler can read the note index but cannot change the value
            /// the script receives.
            /// </summary>
            public virtual Decimal inParam1 {
                get {
                    return this._NoteIndex;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
