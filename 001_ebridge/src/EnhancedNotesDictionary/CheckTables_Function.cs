namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{CheckTables_Function}
    /// </summary>
    public class CheckTablesFunction : FunctionBase
    {
        
        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        private static CheckTablesFunction instance;
        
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
                // Handlers added here are attached with AttachType.Before, so they run before the
                // CheckTables script body.
                this.AddEventHandler(value, AttachType.Before);
            }
            remove
            {
                // Removal passes only the delegate, so the same call serves handlers attached
                // Before or After.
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
                // Attached with AttachType.After, so the handler's event arguments hold the result
                // the script produced.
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
        private CheckTablesFunction()
        {
        }
        
        /// <summary>
        /// Gets the script that is wrapped by this class.
        /// </summary>
        protected override Script WrappedScript
        {
            get
            {
                // The function is resolved from root.Dictionary on every access rather than
                // cached.
                return root.Dictionary.Functions["CheckTables"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        [System.CLSCompliant(false)]
        public static CheckTablesFunction _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // The constructor is private, so this lazily created instance is the only one.
                    instance = new CheckTablesFunction();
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
                    // Created empty on first read. Nothing in this class adds entries.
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
                    // The backing field is never assigned anywhere else, so this always returns an
                    // empty string, never null.
                    this.documentation = "";
                }
                return this.documentation;
            }
        }
        
        /// <summary>
        /// Dispatches the specified event.
        /// </summary>
        /// <param name="args">The arguments to pass to the event handler.</param>
        /// <param name="returnValue">The return value of the function.</param>
        /// <param name="handler">The handler (typically user code) of the event.</param>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler)
        {
            // Only InvokeEventHandler delegates are expected here. Any other delegate type makes
            // this cast throw InvalidCastException.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        
        /// <summary>
        /// Invokes the function.
        /// </summary>
        /// <returns> All Tables OK</returns>
        public bool Invoke()
        {
            // The function's only argument slot is its return value, so args[0] carries the
            // result.
            Argument[] args = new Argument[1];
            Field<bool> returnValue = false;
            // The Field is passed in the return slot with false as its starting value.
            args[0] = this.PrimitiveToArgument(returnValue);
            this.WrappedScript.Invoke(args, InvokeOptions.Default);
            // If the Field is not anchored, the script's result exists only in args[0] and is
            // copied back. An anchored Field is taken to hold it already.
            if ((returnValue.IsAnchored == false))
            {
                returnValue.Value = ((bool)(args[0].Value));
            }
            // Field<bool> converts implicitly to bool here.
            return returnValue;
        }
        
        /// <summary>
        /// Provides data for the <see cref="CheckTablesFunction.InvokeEventHandler"/> delegate.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            
            /// <summary>
            /// Backing store for the <see cref="result"/> property.
            /// </summary>
            private bool _AllTables;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="InvokeEventArgs"/> class.
            /// </summary>
            /// <param name="args">The arguments to the script.</param>
            /// <param name="returnValue">The return value of the script.</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                    base(args, returnValue)
            {
                // This is a snapshot of the return value when the event fires. For a Before
                // handler the script has not run yet. Convert.ChangeType throws if the value is
                // null or cannot be converted to bool.
                this._AllTables = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
            }
            
            /// <summary>
            /// All Tables OK
            /// </summary>
            public virtual bool result
            {
                get
                {
                    return this._AllTables;
                }
                set
                {
                    // Writing both the cached copy and the return argument lets a handler replace
                    // the function's result. The getter reads only the cached copy.
                    this._AllTables = value;
                    this._returnValue.Value = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle the <see cref="InvokeBeforeOriginal"/> and <see cref="InvokeAfterOriginal"/> events of a <see cref="CheckTablesFunction"/> class. @n @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{CheckTables_Function}
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
