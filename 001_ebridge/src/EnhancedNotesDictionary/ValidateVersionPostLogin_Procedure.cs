namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{ValidateVersionPostLogin_Procedure}
    /// </summary>
    public class ValidateVersionPostLoginProcedure : ProcedureBase
    {
        
        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        private static ValidateVersionPostLoginProcedure instance;
        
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
                // Before-handlers are queued with the base class and run ahead of the
                // ValidateVersionPostLogin script.
                this.AddEventHandler(value, AttachType.Before);
            }
            remove
            {
                // The same removal call serves both events, since the handler alone identifies the
                // registration.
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
                // After-handlers run once the script has finished.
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
        private ValidateVersionPostLoginProcedure()
        {
        }
        
        /// <summary>
        /// Gets the script that is wrapped by this class.
        /// </summary>
        protected override Script WrappedScript
        {
            get
            {
                // The script is resolved by name each time it is read, not stored in the instance.
                return root.Dictionary.Procedures["ValidateVersionPostLogin"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ValidateVersionPostLoginProcedure _Instance
        {
            get
            {
                // Lazy creation. The private constructor leaves this property as the only source
                // of the instance.
                if ((instance == null))
                {
                    instance = new ValidateVersionPostLoginProcedure();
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
                if ((this.userProperties == null))
                {
                    // Allocated on first access so callers never see null. Later reads return the
                    // same dictionary.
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
                    // The backing field is only ever set here, so this getter always yields an
                    // empty string.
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
            // Only InvokeEventHandler delegates can be registered through the two events, so this
            // cast matches what was added.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the procedure.
        /// </summary>
        public void Invoke()
        {
            // The procedure has no parameters, so an empty argument array is passed.
            Argument[] args = new Argument[0];
            this.WrappedScript.Invoke(args, InvokeOptions.Default);
        }
        
        /// <summary>
        /// Provides data for the <see cref="ValidateVersionPostLoginProcedure.InvokeEventHandler"/> delegate.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            
            /// <summary>
            /// Initializes a new instance of the <see cref="InvokeEventArgs"/> class.
            /// </summary>
            /// <param name="args">The arguments to the script.</param>
            internal InvokeEventArgs(Argument[] args) : 
                    base(args)
            {
            }
        }
        
        /// <summary>
        /// Represents the method that will handle the <see cref="InvokeBeforeOriginal"/> and <see cref="InvokeAfterOriginal"/> events of a <see cref="ValidateVersionPostLoginProcedure"/> class. @n @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{ValidateVersionPostLogin_Procedure}
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
