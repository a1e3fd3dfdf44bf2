namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{EN_NoteRemoved_Procedure}
    /// </summary>
    public class EnNoteRemovedProcedure : ProcedureBase
    {
        
        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        private static EnNoteRemovedProcedure instance;
        
        /// <summary>
        /// Backing store for the user properties.
        /// </summary>
        private Dictionary<string, string> userProperties;
        
        /// <summary>
        /// Backing store for the documentation.
        /// </summary>
        private string documentation;
        
        /// <summary>
        /// Occurs before the procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                // Handlers attached here run ahead of the script.
                this.AddEventHandler(value, AttachType.Before);
            }
            remove
            {
                // Removal takes no attach type, so a delegate is removed whichever of the two
                // events it was added through.
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Occurs after the procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                this.AddEventHandler(value, AttachType.After);
            }
            remove
            {
                this.RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Prevents a default instance of this class from being created.
        /// </summary>
        private EnNoteRemovedProcedure()
        {
        }
        
        /// <summary>
        /// Gets the script that is wrapped by this class.
        /// </summary>
        protected override Script WrappedScript
        {
            get
            {
                // Resolved by name from the dictionary on every access; nothing is cached here.
                return root.Dictionary.Procedures["EN_NoteRemoved"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnNoteRemovedProcedure _Instance
        {
            get
            {
                // Created on first access and reused on every later call; the private constructor
                // keeps this the only instance.
                if ((instance == null))
                {
                    instance = new EnNoteRemovedProcedure();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the collection of user defined properties of the procedure.
        /// </summary>
        public Dictionary<string, string> UserProperties
        {
            get
            {
                // Created on first read, so this property never returns null and callers can add
                // entries directly.
                if ((this.userProperties == null))
                {
                    this.userProperties = new Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }
        
        /// <summary>
        /// Gets the documentation for the script
        /// </summary>
        public string Documentation
        {
            get
            {
                if ((this.documentation == null))
                {
                    // Never returns null.
                    this.documentation = "";
                }
                return this.documentation;
            }
        }
        
        /// <summary>
        /// Dispatches the specified event.
        /// </summary>
        /// <param name="args">The arguments to pass to the event handler.</param>
        /// <param name="handler">The handler (typically user code) of the event.</param>
        protected override void FireInvokeEvent(Argument[] args, System.Delegate handler)
        {
            // Only the typed events add handlers, so this cast holds for them; another delegate
            // type would throw InvalidCastException.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            // Each handler call gets a new InvokeEventArgs built from the same argument array.
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the procedure.
        /// </summary>
        /// <param name="NoteIndex">The Enhanced Note index.</param>
        public void Invoke(FieldReadOnly<decimal> NoteIndex)
        {
            // A single input slot; nothing is read back after the call, so Invoke returns nothing.
            Argument[] args = new Argument[1];
            args[0] = this.PrimitiveToArgument(NoteIndex);
            this.WrappedScript.Invoke(args, InvokeOptions.Default);
        }
        
        /// <summary>
        /// Provides data for the <see cref="EnNoteRemovedProcedure.InvokeEventHandler"/> delegate.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            
            /// <summary>
            /// Backing store for the <see cref="inParam1"/> property.
            /// </summary>
            private decimal _NoteIndex;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="InvokeEventArgs"/> class.
            /// </summary>
            /// <param name="args">The arguments to the script.</param>
            internal InvokeEventArgs(Argument[] args) : 
                    base(args)
            {
                // ChangeType throws if the argument holds null, because a decimal cannot hold it.
                this._NoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
            }
            
            /// <summary>
            /// The Enhanced Note index.
            /// </summary>
            public virtual decimal inParam1
            {
                get
                {
                    return this._NoteIndex;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle the <see cref="InvokeBeforeOriginal"/> and <see cref="InvokeAfterOriginal"/> events of a <see cref="EnNoteRemovedProcedure"/> class. @n @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{EN_NoteRemoved_Procedure}
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
