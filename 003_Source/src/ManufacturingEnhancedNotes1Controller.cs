/*
 * Connects the NoteEntry window of the manufacturing MfgNotes1 form to one EnhancedNotesWrapper,
 * which is kept in a static field shared by every instance of this class. Create must run before
 * the validate, attach and close handlers, because they use the wrapper without checking it.
 * Validating an index loads the existing enhanced notes. Attach can take a new index from the
 * MfgNotesNextIndex table before it saves the note, and close disposes the wrapper again. Print
 * picks the record or the window notes report and stops the original print.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Microsoft.Dexterity.Applications.ManufacturingDictionary;
using static Microsoft.Dexterity.Applications.EnhancedNotes;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;

using EnhancedNotes.Properties;

namespace EnhancedNotes
{
    public class ManufacturingEnhancedNotes1Controller : MfgEnhancedNotesController
    {
        /// <summary>
        /// Static, so all controllers of this class share one wrapper; it is null until Create runs
        /// and again after the close handler disposes it.
        /// </summary>
        private static EnhancedNotesWrapper wrapper = null;
        private static NoteEntryWindow NoteEntry { get { return Manufacturing.Forms.MfgNotes1.NoteEntry; } }
        private static MfgNotesNextIndexTable MfgNotesNextIndex { get { return Manufacturing.Tables.MfgNotesNextIndex; } }
        private static EnhancedNotesReportProcedure EnhancedNotesReport { get { return Procedures.EnhancedNotesReport; } }
        private static EnhancedWindowNotesReportProcedure EnhancedWindowNotesReport { get { return Procedures.EnhancedWindowNotesReport; } }
        private static ShowWarningProcedure ShowWarning { get { return Procedures.ShowWarning; } }

        #region Form Events
        public ManufacturingEnhancedNotes1Controller(DexWindowType windowType, Int16 productId, Int16 formId, Int16 windowId) :
            base(windowType, productId, formId, windowId)
        { }

        /// <summary>
        /// Disposes any wrapper left from an earlier Create before building one from the inherited
        /// window identifiers, so at most one stays alive per class.
        /// </summary>
        public EnhancedNotesWrapper Create()
        {
            if (wrapper != null) DisposeWrapper();

            wrapper = new EnhancedNotesWrapper(dexWindowType, shortProductId, shortFormId, shortWindowId);

            return wrapper;
        }

        static private void DisposeWrapper()
        {
            if (wrapper != null)
            {
                wrapper.Dispose();
                wrapper = null;
            }
        }
        #endregion

        #region Overridden Event Procedures
        internal override void DoNoteIndexValidateAfterOriginal(object sender, EventArgs e)
        {
            // A positive window index such as 42 becomes -42, and the branch below then adds
            // record notes for -42; an index of 0 stays 0 and takes the window-notes path, keyed
            // by NoteName.
            NoteIndex.Value = NoteEntry.NoteIndex.Value;

            if (NoteIndex.Value > 0)
                NoteIndex.Value = NoteIndex.Value * -1;

            wrapper.LoadControlValues();

            bool result = false;
            if (NoteIndex.Value < 0)
            {
                result = wrapper.AddEnhancedRecordNotes(NoteIndex.Value);
            }
            else
            {
                result = wrapper.AddEnhancedWindowNotes(NoteName.Value);
            }
            
            // If the notes were added successfully, then clear out the window
            if (result)
            {
                TextField.Clear();
                WindowProxy.IsChanged = false;
            }

            // Resets the inherited command fields on every validate, whether or not notes were
            // added.
            cmdFormId = 0;
            cmdId = 0;
            cmdDictId = 0;
            openParms = "";
            linkTo = 1;

            // The delete button follows the wrapper's AllowDelete, which is read only after the
            // notes are loaded.
            if (wrapper.AllowDelete)
                NoteEntry.IcDeleteT.Enable();
            else
                NoteEntry.IcDeleteT.Disable();
        }

        /// <summary>
        /// Clears the index, then closes and disposes the wrapper; GetWrapper returns null from
        /// then until Create runs again.
        /// </summary>
        internal override void DoFormNoteCloseAfterOriginal(object sender, EventArgs e)
        {
            NoteIndex.Value = 0;

            wrapper.Close();

            DisposeWrapper(); 
        }

        /// <summary>
        /// A negative index prints the record report under the manufacturing note name, and zero or
        /// positive prints the window report. Setting Cancel stops the original print.
        /// </summary>
        internal override void DoWindowPrintClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (NoteIndex.Value < 0)
            {
                EnhancedNotesReport.Invoke(NoteIndex.Value, Resources.ManufacturingNoteName);
            }
            else
            {
                EnhancedWindowNotesReport.Invoke(NoteName.Value, DisplayName.Value);
            }
            e.Cancel = true;
        }

        internal override void AttachButtonClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                // Only a new manufacturing record note (index 0 plus the manufacturing note name)
                // takes an index from the table.
                if (NoteIndex.Value == 0 && NoteName.Value == Resources.ManufacturingNoteName)
                {
                    try
                    {
                        // If the first record can't be read for change, the attach is cancelled;
                        // the finally block still closes the table.
                        if (MfgNotesNextIndex.ChangeFirst() != TableError.NoError)
                        {
                            ShowWarning.Invoke(Resources.NextNoteIndexError);
                            e.Cancel = true;
                            return;
                        }

                        // Example: a stored value of 15 gives this note index 15 in the controller
                        // and the window, and the table is saved with 16.
                        decimal index = MfgNotesNextIndex.MfgNoteIndex.Value;

                        NoteIndex.Value = index;
                        NoteEntry.NoteIndex.Value = index;

                        MfgNotesNextIndex.MfgNoteIndex.Value = ++index;

                        MfgNotesNextIndex.Save();
                    }
                    finally
                    {
                        MfgNotesNextIndex.Close();
                    }
                }
                
                // Any nonzero index saves a record note, whether it was just allocated or carried
                // over; 0 saves a window note.
                if (NoteIndex.Value != 0)
                {
                    AddRecordNote(wrapper.Category, wrapper.Subcategory, e);
                }
                else
                {
                    AddWindowNote(wrapper.Category, wrapper.Subcategory, e);
                }
                // On success the index goes back to 0 for the next attach; a cancelled attach
                // keeps it.
                if (!e.Cancel) NoteIndex.Value = 0;
            }
            else
            {
                ShowWarning.Invoke(Resources.EmptyNoteMessage);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns the shared wrapper, which is null before Create and after close.
        /// </summary>
        internal override EnhancedNotesWrapper GetWrapper()
        {
            return wrapper;
        }
        #endregion
    }
}
