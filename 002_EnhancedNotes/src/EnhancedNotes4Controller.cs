/*
 * Runs note window FormNote4 using one static EnhancedNotesWrapper that Create makes and the
 * after-close handler disposes. The pre-validate handler adds record notes when NoteIndex is
 * nonzero, or window notes by NoteName, then resets the field for an empty last note and sets the
 * delete button. Print substitutes a report for the standard print, and Attach adds the note
 * unless the stored one changed. Create must run first, because the later handlers use the wrapper
 * without a null check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using static Microsoft.Dexterity.Applications.EnhancedNotes;
using Microsoft.Dexterity.Shell;

namespace EnhancedNotes
{
	public class EnhancedNotes4Controller : EnhancedNotesController
	{
		/// <summary>
		/// Static, so all instances share it; DisposeWrapper returns it to null.
		/// </summary>
		static EnhancedNotesWrapper wrapper = null;
		static FormNoteWindow FormNote4 { get { return Dynamics.Forms.FormNote4.FormNote4; } }

		public EnhancedNotes4Controller(DexWindowType windowType, short productId, short formId, short windowId) :
   	         base(windowType, productId, formId, windowId)
		{
		}

		public EnhancedNotesWrapper Create()
		{
			// An existing wrapper is disposed, which also closes EnUtilityWindows, before a new
			// one is made from the base window ids.
			if (wrapper != null) DisposeWrapper();
			wrapper = new EnhancedNotesWrapper(dexWindowType, shortProductId, shortFormId, shortWindowId);
			return wrapper;
		}
  

		static void DisposeWrapper()
		{
			if (wrapper != null) {
				wrapper.Dispose(); 
				wrapper = null;
				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
			}
		}


        internal override void DoLocalDummyWinPreValidateAfterOriginal(object sender, System.EventArgs e)
        {
			wrapper.LoadControlValues();
			bool l_Success = false;
			bool l_Empty_Note_Text = false;

			// Nonzero NoteIndex picks record notes; zero picks window notes keyed by NoteName.
			if (NoteIndex.Value != 0)
			{
				l_Success = wrapper.AddEnhancedRecordNotes(NoteIndex.Value);

				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNote.Invoke (NoteIndex.Value, out l_Empty_Note_Text);
			}
			else
			{
				l_Success = wrapper.AddEnhancedWindowNotes(NoteName.Value);

				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin.Invoke (NoteName.Value, out l_Empty_Note_Text);
			}

		    initialNoteText = TextField.Value;

			// Clearing an empty last note and resetting IsChanged leaves the window in an
			// unmodified state.
			if (l_Empty_Note_Text == true)
			{
		 	   TextField.Clear();
			   WindowProxy.IsChanged = false;
			}

		    cmdFormId = 0;
		    cmdId = 0;
		    cmdDictionaryId = 0;
	
		    linkTo = 1;

		    openParms = "";
		
		    if (wrapper.AllowDelete) FormNote4.DeleteButton.Enable(); else FormNote4.DeleteButton.Disable();
		}
     
        internal override void DoFormNoteCloseBeforeOriginal(object sender, CancelEventArgs e)
        {
			// Marks an emptied, changed note as unchanged before the original close logic runs.
			if (FormNote4.IsChanged == true && string.IsNullOrEmpty(FormNote4.TextField.Value))
			{		    
				FormNote4.IsChanged = false;
			}
		}

		internal override void DoFormNoteCloseAfterOriginal(object sender, EventArgs e)
        {
 			wrapper.Close();
 			DisposeWrapper();
		}
		
		internal override void DoWindowPrintClickBeforeOriginal(object sender, CancelEventArgs e)
        {
			if (NoteIndex.Value != 0)
			{
				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex, NoteName);
			}
			else
			{
				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteName, DisplayName);
			}

			// Stops the original print after the chosen report was invoked.
			e.Cancel = true;
		}


        internal override void AttachButtonClickBeforeOriginal(object sender, CancelEventArgs e)
        {
			if (string.IsNullOrEmpty(TextField.Value) == false)
			{
				if (NoteIndex.Value != 0)
				{
					// When the stored note changed, the window closes with IsChanged reset instead
					// of adding; otherwise the wrapper's category and subcategory go to
					// AddRecordNote.
					if (HasRecordNoteChanged() == true)
					{
						MessageBox.Show(Properties.Resources.RecordChangedError, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, options: UtilityFunctions.GetRightToLeftMessageBoxOption(null));
						e.Cancel = true;
						FormNote4.IsChanged = false;
						FormNote4.Close();
					}
					else
					{
						AddRecordNote(wrapper.Category, wrapper.Subcategory, e);
					}
				}
				else
				{
					if (HasWindowNoteChanged() == true)
					{
						MessageBox.Show(Properties.Resources.RecordChangedError, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, options: UtilityFunctions.GetRightToLeftMessageBoxOption(null));
						e.Cancel = true;
						FormNote4.IsChanged = false;
						FormNote4.Close();
					}
					else
					{
						AddWindowNote(wrapper.Category, wrapper.Subcategory, e);
					}
				}
			}

			Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
		}

        internal override EnhancedNotesWrapper GetWrapper()
        {
            return wrapper;
        }

    }

}
