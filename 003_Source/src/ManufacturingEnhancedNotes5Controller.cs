namespace EnhancedNotes
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Shell;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
    using Microsoft.Dexterity.Applications.ManufacturingDictionary;
    using EnhancedNotes.Properties;
    using System.Windows.Forms;
    
    #endregion

    /// <summary>
    /// Controller class for MfgNotes5
    /// </summary>
    public class ManufacturingEnhancedNotes5Controller : MfgEnhancedNotesController
    {
        /// <summary>
        /// Static, so all instances of this class share one wrapper. It is null before the first
        /// Create and after each close, and every handler below needs it set.
        /// </summary>
        private static EnhancedNotesWrapper wrapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowType">DexWindowType</param>
        /// <param name="productId">Integer Product ID</param>
        /// <param name="formId">Integer Form ID</param>
        /// <param name="windowId">Integer Window ID</param>
        public ManufacturingEnhancedNotes5Controller(DexWindowType windowType, short productId, short formId, short windowId)
            : base(windowType, productId, formId, windowId)
        {
        
        }
    
        /// <summary>
        /// Creates the form with the C# API.
        /// </summary>
        /// <returns>EnhancedNotesWrapper</returns>
        public EnhancedNotesWrapper Create()
        {
            // Only one wrapper exists at a time, so the previous one is disposed before it is
            // replaced.
            if (wrapper != null)
                DisposeWrapper();
            wrapper = new EnhancedNotesWrapper(this.dexWindowType, this.shortProductId, this.shortFormId, this.shortWindowId);
            return wrapper;
        }
        
        private static void DisposeWrapper()
        {
            if (wrapper != null)
            {
                wrapper.Dispose();
                wrapper = null;
            }
        }

        #region Overridden After Original Event Procedures

        /// <summary>
        /// Duplicate Dex code for local dummy window function
        /// soDummyWin.PreValidateAfterOriginal
        /// </summary>
        internal override void DoNoteIndexValidateAfterOriginal(Object sender, EventArgs e)
        {
            NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.Value;
            // We have to take the resulting note index and possibly negate it before we call the LoadControlValues.
            if (NoteIndex.Value > 0)
                NoteIndex.Value = NoteIndex.Value * -1;
            wrapper.LoadControlValues();

            bool success = false;
            // After negation, 42 has become -42 and takes the record path. Zero stays zero and
            // takes the window-note path by name.
            if (NoteIndex.Value < 0)
            {
                success = wrapper.AddEnhancedRecordNotes(NoteIndex.Value);
            }
            else
            {
                success = wrapper.AddEnhancedWindowNotes(NoteName.Value);
            }

            if (success)
            {
                TextField.Clear();
                // Marks the cleared window as unchanged so the empty text is not treated as an
                // unsaved edit.
                WindowProxy.IsChanged = false;
            }

            // Resets the inherited command fields on every validate so values from an earlier note
            // do not carry over.
            cmdFormId = 0;
            cmdId = 0;
            cmdDictId = 0;
            openParms = "";
            linkTo = 1;

            // The delete button follows the wrapper's AllowDelete on each validate.
            if (wrapper.AllowDelete)
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.IcDeleteT.Enable();
            else
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.IcDeleteT.Disable();

        }
        /// <summary>
        /// Duplicate Dex code for local dummy window function
        /// soDummyWin.FormNoteCloseAfterOriginal
        /// </summary>
        internal override void DoFormNoteCloseAfterOriginal(Object sender, EventArgs e)
        {
            NoteIndex.Value = 0;
            // Close comes before dispose. After this the wrapper is null until the next Create.
            wrapper.Close();
            DisposeWrapper();
        }
        #endregion

        #region Overridden Before Original Event Procedures

        /// <summary>
        /// Overridden method that will always Cancel
        /// the event originally raised by the click event
        /// of the print toolbar button.
        /// </summary>
        internal override void DoWindowPrintClickBeforeOriginal(Object sender, CancelEventArgs e)
        {
            // A negative index prints the record report under the manufacturing note name. Zero or
            // a positive index prints the window report for the note name.
            if (NoteIndex.Value < 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteName.Value, DisplayName.Value);
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Overridden method that will perform the original Dex code
        /// for btnAttachNote_Click
        /// but instead of calling:
        /// AddRecordNote(wrapper.Category,
        /// wrapper.Subcategory, e);
        /// This calls the Manufacturing product (overridden) method.
        /// This method has the check for 'NoteIndex.Value' to be
        /// less or greater than zero.
        /// </summary>
        internal override void AttachButtonClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!String.IsNullOrEmpty(TextField.Value))
            {
                if (NoteIndex.Value == 0 && NoteName.Value == EnhancedNotes.Properties.Resources.ManufacturingNoteName)
                {
                    try
                    {
                        // Locks the first next-index record. On failure nothing is allocated and
                        // the attach is cancelled. The return still runs the finally block, so the
                        // table is always closed.
                        if (Microsoft.Dexterity.Applications.Manufacturing.Tables.MfgNotesNextIndex.ChangeFirst() != TableError.NoError)
                        {
                            Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.ShowWarning.Invoke(EnhancedNotes.Properties.Resources.NextNoteIndexError);
                            e.Cancel = true;
                            return;
                        }
                        // The stored value becomes this note's index and value + 1 is saved. For
                        // example, 100 is used and 101 is stored. The index is written both here
                        // and to the window field.
                        decimal index = Microsoft.Dexterity.Applications.Manufacturing.Tables.MfgNotesNextIndex.MfgNoteIndex.Value;
                        NoteIndex.Value = index;
                        Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.Value = index;
                        Microsoft.Dexterity.Applications.Manufacturing.Tables.MfgNotesNextIndex.MfgNoteIndex.Value = ++index;
                        Microsoft.Dexterity.Applications.Manufacturing.Tables.MfgNotesNextIndex.Save();
                    }

                    finally
                    {
                        Microsoft.Dexterity.Applications.Manufacturing.Tables.MfgNotesNextIndex.Close();
                    }

                }

                if (NoteIndex.Value != 0)
                {
                    AddRecordNote(wrapper.Category, wrapper.Subcategory, e);
                }
                else // NoteIndex.Value == 0
                {
                    AddWindowNote(wrapper.Category, wrapper.Subcategory, e);
                }

                // Reset only on success, so the next attach allocates a fresh index. A cancelled
                // attach keeps its index for a retry.
                if (!e.Cancel) NoteIndex.Value = 0;
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.ShowWarning.Invoke(EnhancedNotes.Properties.Resources.EmptyNoteMessage);
                e.Cancel = true;
            }
        }

        #endregion

        internal override EnhancedNotesWrapper GetWrapper()
        {
            return ManufacturingEnhancedNotes5Controller.wrapper;
        }
    }
}
