namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// This procedure is called from user defined menu items.@n It is used to open a note with one of the user defined menu selections.
    /// </summary>
    public class EnhancedNotesIcOpenNoteProcedure : ProcedureBase
    {
        
        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        private static EnhancedNotesIcOpenNoteProcedure instance;
        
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
                this.AddEventHandler(value, AttachType.Before);
            }
            remove
            {
                // Removal takes no attach type, so the same call removes before and after
                // handlers.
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
        private EnhancedNotesIcOpenNoteProcedure()
        {
        }
        
        /// <summary>
        /// Gets the script that is wrapped by this class.
        /// </summary>
        protected override Script WrappedScript
        {
            get
            {
                // Looked up by name on every access, so the string must match the procedure name
                // in the dictionary.
                return root.Dictionary.Procedures["EnhancedNotes_IC_Open_Note"];
            }
        }
        
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnhancedNotesIcOpenNoteProcedure _Instance
        {
            get
            {
                // Created on first access; every later access returns the same instance.
                if ((instance == null))
                {
                    instance = new EnhancedNotesIcOpenNoteProcedure();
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
                // Created on first read, so callers never get null.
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
                // An empty string is returned when no documentation was set, never null.
                if ((this.documentation == null))
                {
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
            // The add accessors only accept InvokeEventHandler, so this cast holds for every
            // handler registered through them.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the procedure.
        /// </summary>
        /// <param name="MfgNoteIndex">@param{EN_Note_Index} -- i: @br The Enhanced Notes Note Index to open</param>
        /// <param name="MfgNotesOpen">@param{SIGNED_NBR}    -- io: @br The number of Notes Open</param>
        /// <param name="NoteTitle">@param{CHAR}             -- i: @br The note name.</param>
        /// <param name="AccessRights">@param{SIGNED_NBR}    -- i: @br Correct access for type of note being opened.</param>
        public void Invoke(ref Field<decimal> MfgNoteIndex, ref Field<short> MfgNotesOpen, FieldReadOnly<string> NoteTitle, FieldReadOnly<short> AccessRights)
        {
            // Slot order has to match the script's parameter order: 0 note index, 1 notes open, 2
            // title, 3 access rights. The copy-back below and InvokeEventArgs read the same
            // indexes.
            Argument[] args = new Argument[4];
            args[0] = this.PrimitiveToArgument(MfgNoteIndex);
            args[1] = this.PrimitiveToArgument(MfgNotesOpen);
            args[2] = this.PrimitiveToArgument(NoteTitle);
            args[3] = this.PrimitiveToArgument(AccessRights);
            this.WrappedScript.Invoke(args, InvokeOptions.Default);
            // Only unanchored fields receive the value the script left in the argument; an
            // anchored field is skipped here. The index must match the slot filled above.
            if ((MfgNotesOpen.IsAnchored == false))
            {
                // This is an unboxing cast, so args[1].Value must hold a boxed short, or an
                // InvalidCastException is thrown.
                MfgNotesOpen.Value = ((short)(args[1].Value));
            }
            if ((MfgNoteIndex.IsAnchored == false))
            {
                MfgNoteIndex.Value = ((decimal)(args[0].Value));
            }
        }
        
        /// <summary>
        /// @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{EnhancedNotes_IC_Open_Note_Procedure(Field<decimal>&, Field<short>&, Field<string>, Field<short>)}
        /// </summary>
        /// <param name="MfgNoteIndex"></param>
        /// <param name="MfgNotesOpen"></param>
        /// <param name="NoteTitle"></param>
        /// <param name="AccessRights"></param>
        public void Invoke(ref decimal MfgNoteIndex, ref short MfgNotesOpen, string NoteTitle, short AccessRights)
        {
            // Implicit conversions wrap the plain values so the Field-based overload can do the
            // argument marshalling once.
            Field<decimal> MfgNoteIndex_Field = MfgNoteIndex;
            Field<short> MfgNotesOpen_Field = MfgNotesOpen;
            FieldReadOnly<string> NoteTitle_Field = NoteTitle;
            FieldReadOnly<short> AccessRights_Field = AccessRights;
            this.Invoke(ref MfgNoteIndex_Field, ref MfgNotesOpen_Field, NoteTitle_Field, AccessRights_Field);
            // Reads the wrapped values back so the caller's ref variables see what the script
            // changed. NoteTitle and AccessRights are inputs only and are not copied back.
            MfgNoteIndex = MfgNoteIndex_Field;
            MfgNotesOpen = MfgNotesOpen_Field;
        }
        
        /// <summary>
        /// Provides data for the <see cref="EnhancedNotesIcOpenNoteProcedure.InvokeEventHandler"/> delegate.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            
            /// <summary>
            /// Backing store for the <see cref="inoutParam1"/> property.
            /// </summary>
            private decimal _MfgNoteIndex;
            
            /// <summary>
            /// Backing store for the <see cref="inoutParam2"/> property.
            /// </summary>
            private short _MfgNotesOpen;
            
            /// <summary>
            /// Backing store for the <see cref="inParam3"/> property.
            /// </summary>
            private string _NoteTitle;
            
            /// <summary>
            /// Backing store for the <see cref="inParam4"/> property.
            /// </summary>
            private short _AccessRights;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="InvokeEventArgs"/> class.
            /// </summary>
            /// <param name="args">The arguments to the script.</param>
            internal InvokeEventArgs(Argument[] args) : 
                    base(args)
            {
                // Convert.ChangeType throws InvalidCastException when a decimal or short slot
                // holds null. A null title stays null.
                this._MfgNoteIndex = ((decimal)(System.Convert.ChangeType(args[0].Value, typeof(decimal))));
                this._MfgNotesOpen = ((short)(System.Convert.ChangeType(args[1].Value, typeof(short))));
                this._NoteTitle = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                this._AccessRights = ((short)(System.Convert.ChangeType(args[3].Value, typeof(short))));
            }
            
            /// <summary>
            /// @param{EN_Note_Index} -- i: @br The Enhanced Notes Note Index to open
            /// </summary>
            public virtual decimal inoutParam1
            {
                get
                {
                    return this._MfgNoteIndex;
                }
                set
                {
                    this._MfgNoteIndex = value;
                    // Writes both the cached copy and the shared argument, so a value set by a
                    // handler is what Invoke reads back into MfgNoteIndex.
                    this._arguments[0].Value = value;
                }
            }
            
            /// <summary>
            /// @param{SIGNED_NBR} -- io: @br The number of Notes Open
            /// </summary>
            public virtual short inoutParam2
            {
                get
                {
                    return this._MfgNotesOpen;
                }
                set
                {
                    this._MfgNotesOpen = value;
                    this._arguments[1].Value = value;
                }
            }
            
            /// <summary>
            /// @param{CHAR} -- i: @br The note name.
            /// </summary>
            public virtual string inParam3
            {
                // Input-only parameter: there is no setter, so a handler cannot change the title
                // passed to the script.
                get
                {
                    return this._NoteTitle;
                }
            }
            
            /// <summary>
            /// @param{SIGNED_NBR} -- i: @br Correct access for type of note being opened.
            /// </summary>
            public virtual short inParam4
            {
                get
                {
                    return this._AccessRights;
                }
            }
        }
        
        /// <summary>
        /// Represents the method that will handle the <see cref="InvokeBeforeOriginal"/> and <see cref="InvokeAfterOriginal"/> events of a <see cref="EnhancedNotesIcOpenNoteProcedure"/> class. @n @copydoc Microsoft.Dexterity.Applications.EnhancedNotesDictionary.@ref{EnhancedNotes_IC_Open_Note_Procedure}
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
