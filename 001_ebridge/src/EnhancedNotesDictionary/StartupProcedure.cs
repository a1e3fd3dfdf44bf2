/*
 * Wraps the parameterless dictionary procedure Startup so .NET code can run it through Invoke or
 * attach handlers that run before or after it. Each run passes an empty argument array, and the
 * InvokeEventArgs type adds nothing to its base.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class StartupProcedure : global::Microsoft.Dexterity.Bridge.ProcedureBase {
        private static StartupProcedure instance;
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
        /// Registered with AttachType.After.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove {
                RemoveEventHandler(value);
            }
        }

        private StartupProcedure() {
        }
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                return root.Dictionary.Procedures["Startup"];
            }
        }
        
        /// <summary>
        /// Created on first read and reused afterwards; the constructor is private.
        /// </summary>
        [System.CLSCompliant(false)]
        public static StartupProcedure _Instance {
            get {
                if ((instance == null)) {
                    instance = new StartupProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Created empty on first use; only callers put entries in it.
        /// </summary>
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
        /// Builds a fresh InvokeEventArgs from the arguments for every handler call; the cast
        /// relies on the events accepting only InvokeEventHandler.
        /// </summary>
        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            InvokeEventHandler h = ((InvokeEventHandler)(handler));
            h(this, new InvokeEventArgs(args));
        }

        public void Invoke() {
            // Empty because the script takes no parameters; it still runs with
            // InvokeOptions.Optimized.
            global::Microsoft.Dexterity.Bridge.Argument[] arguments = new global::Microsoft.Dexterity.Bridge.Argument[0];
            this.WrappedScript.Invoke(arguments, global::Microsoft.Dexterity.Bridge.InvokeOptions.Optimized);
        }
        
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
