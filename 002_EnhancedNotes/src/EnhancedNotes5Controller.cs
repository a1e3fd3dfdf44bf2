/*
 * Hooks an enhanced-notes wrapper into the form note window, keeping one wrapper in a static field
 * that every instance of this controller shares. Create builds the wrapper. Closing the note
 * window closes and disposes it, and also closes the utility window. After pre-validate, each
 * handler branches on NoteIndex: a nonzero value means a record note, and zero means a window note
 * keyed by NoteName. Print and attach take the same branch to choose enhanced reports or the add
 * routines.
 */
using System;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Dyn = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using static Microsoft.Dexterity.Applications.EnhancedNotes;
using EnhancedNotes.Properties;

namespace EnhancedNotes
{
    public class EnhancedNotes5Controller : EnhancedNotesController
    {
        /// <summary>
        /// Static, so all instances share it; in this class only Create and DisposeWrapper assign
        /// it, and the handlers dereference it without a null check.
        /// </summary>
        static EnhancedNotesWrapper wrapper;
        static FormNote5Form FormNote5 { get { return Dyn.Forms.FormNote5; } }
        static EnUtilityWindowsForm EnUtilityWindows { get { return Forms.EnUtilityWindows; } }
        static EnCheckLastNoteProcedure EnCheckLastNote { get { return Procedures.EnCheckLastNote; } }
        static EnCheckLastNoteWinProcedure EnCheckLastNoteWin { get { return Procedures.EnCheckLastNoteWin; } }
        static EnhancedNotesReportProcedure EnhancedNotesReport { get { return Procedures.EnhancedNotesReport; } }
        static EnhancedWindowNotesReportProcedure EnhancedWindowNotesReport { get { return Procedures.EnhancedWindowNotesReport; } }

        public EnhancedNotes5Controller(DexWindowType windowType, short productId, short formId, short windowId)
    : base(windowType, productId, formId, windowId)
        {

        }

        /// <summary>
        /// Any earlier wrapper is disposed first, which also closes the utility window, so at most
        /// one wrapper is alive at a time.
        /// </summary>
        public EnhancedNotesWrapper Create()
        {
            if (wrapper != null) { DisposeWrapper(); }
            wrapper = new EnhancedNotesWrapper(dexWindowType, shortProductId, shortFormId, shortWindowId);
            return wrapper;
        }

        /// <summary>
        /// Calling this again does nothing, because the field is set to null after the first
        /// dispose.
        /// </summary>
        static void DisposeWrapper()
        {
            if (wrapper != null)
            {
                wrapper.Dispose();
                wrapper = null;
                EnUtilityWindows.Close();
            }
        }

        internal override void DoLocalDummyWinPreValidateAfterOriginal(object sender, EventArgs e)
        {
            //When returning from Lookup window, LocalDummyWin PreValidateAfter is fired, copying back all values            
            wrapper.LoadControlValues();
            bool isNoteAdded = false;
            bool clearNote = false;
            if (NoteIndex.Value != 0)
            {
                isNoteAdded = wrapper.AddEnhancedRecordNotes(NoteIndex.Value);
                // The procedure reports through clearNote whether the text should be cleared; a
                // record note is checked by index, a window note by name.
                EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                isNoteAdded = wrapper.AddEnhancedWindowNotes(NoteName.Value);
                EnCheckLastNoteWin.Invoke(NoteName.Value, out clearNote);
            }

            // Captured before the optional clear below, so it holds the loaded text even when the
            // field is then emptied.
            initialNoteText = TextField.Value;

            // Resetting IsChanged keeps the cleared field from counting as an edit.
            if (clearNote) { TextField.Clear(); WindowProxy.IsChanged = false; }

            cmdFormId = 0;
            cmdId = 0;
            cmdDictionaryId = 0;
            linkTo = 1;
            openParms = "";

            // The delete button follows the wrapper's AllowDelete after every pre-validate.
            if (wrapper.AllowDelete) FormNote5.FormNote5.DeleteButton.Enable();
            else FormNote5.FormNote5.DeleteButton.Disable();
        }

        internal override void DoFormNoteCloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            // A changed flag with empty text is dropped, so an empty note closes without being
            // treated as modified.
            if (FormNote5.FormNote5.IsChanged && string.IsNullOrEmpty(FormNote5.FormNote5.TextField.Value))
            {
                FormNote5.FormNote5.IsChanged = false;
            }
        }

        internal override void DoFormNoteCloseAfterOriginal(object sender, EventArgs e)
        {
            // The wrapper is closed while the field still references it; DisposeWrapper then
            // disposes it, nulls the field and closes the utility window.
            wrapper.Close();
            DisposeWrapper();
        }

        internal override void DoWindowPrintClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (NoteIndex.Value != 0) { EnhancedNotesReport.Invoke(NoteIndex.Value, NoteName.Value); }
            else { EnhancedWindowNotesReport.Invoke(NoteName.Value, DisplayName.Value); }
            // Cancelling stops the original print handler, so only the enhanced report runs.
            e.Cancel = true;
        }

        internal override void AttachButtonClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            // Empty text skips both add paths, but the utility window is still closed below.
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (NoteIndex.Value != 0)
                {
                    // When the stored note changed elsewhere, the error is shown, the event is
                    // cancelled and the window is closed with its changed flag cleared, so nothing
                    // is added.
                    if (HasRecordNoteChanged())
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.RecordChangedError, Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption());
                        e.Cancel = true;
                        FormNote5.FormNote5.IsChanged = false;
                        FormNote5.FormNote5.Close();
                    }
                    else
                    {
                        AddRecordNote(wrapper.Category, wrapper.Subcategory, e);
                    }
                }
                else
                {
                    if (HasWindowNoteChanged())
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.RecordChangedError, Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption());
                        e.Cancel = true;
                        FormNote5.FormNote5.IsChanged = false;
                        FormNote5.FormNote5.Close();
                    }
                    else
                    {
                        AddWindowNote(wrapper.Category, wrapper.Subcategory, e);
                    }
                }
            }
            // Runs on every path, including after the window was closed above.
            EnUtilityWindows.Close();
        }

        /// <summary>
        /// Returns null after the window closes or before Create has run.
        /// </summary>
        internal override EnhancedNotesWrapper GetWrapper() { return wrapper; }
    }
}
