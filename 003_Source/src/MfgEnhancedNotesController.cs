/*
 * Extends the Manufacturing note-entry windows with categorized notes, e-mail notification and
 * task assignment. The constructor records which window it serves. By form id, it hooks that
 * window's validate, OK, close, print and help events and keeps the note index, note name, note
 * text field and window proxy for later use. Derived classes handle the hooked events and supply
 * the wrapper that carries the subject, due date, e-mail and assignee choices. They call
 * AddRecordNote or AddWindowNote, which validate the input, save the note through Enhanced Notes
 * functions and pass the new line number to the e-mail and task routines, and SetCallerDetails
 * must run before a save so the caller ids and open parameters stored with the note and its tasks
 * are set.
 */
namespace EnhancedNotes
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Shell;
		
	/// <summary>
	/// Base for a controller bound to one Manufacturing notes form. The form id given to the
	/// constructor decides which window's events are hooked and which window fields the controller
	/// keeps.
	/// </summary>
	public abstract class MfgEnhancedNotesController
	{
		#region "Fields"

		internal const string TEMP_EXTENSION = "vcs";

		internal DexWindowType dexWindowType;
		/// <summary>
		/// Set to the NoteEntry window of the chosen form. It stays null when the form id matches
		/// none of the five branches in AddEventHandlers.
		/// </summary>
		internal WindowProxy WindowProxy = null;
		/// <summary>
		/// Holds the note index copied from the window when the controller is built. AddRecordNote
		/// treats 0 as "no record" and turns a positive value negative before saving.
		/// </summary>
		internal FieldWithEvents<decimal> NoteIndex;		// NOTEINDX
		/// <summary>
		/// Identifies the note for window-level saving, e-mail and tasks. Every branch sets it to
		/// the same manufacturing note name taken from resources.
		/// </summary>
		internal FieldWithEvents<string> NoteName;
		/// <summary>
		/// Bound to the window's own note text field, so reads return the text currently in the
		/// window. Its value is copied into the update-note window and into each task's text.
		/// </summary>
		internal FieldWithEvents<string> TextField;				// NOTETEXT
		internal FieldWithEvents<string> DisplayName;

		/// <summary>
		/// Ids passed to the constructor. Of these, only shortFormId is read in this class, to
		/// choose the window in AddEventHandlers.
		/// </summary>
		internal short shortProductId;
		internal short shortFormId;
		internal short shortWindowId;
		/// <summary>
		/// Caller details filled in by SetCallerDetails and sent with each saved note and task.
		/// Until that call, the shorts are 0 and openParms is null.
		/// </summary>
		internal short cmdId;
		internal short cmdFormId;
		internal short cmdDictId;
		internal string openParms;
		internal short linkTo;
		#endregion

		#region "Constructors and abstract classes"

		/// <summary>
		/// Stores the window ids, then hooks the window events immediately, so the controller
		/// starts listening as soon as it is built. The hooked methods forward to abstract members,
		/// which run only when the window raises those events.
		/// </summary>
		protected MfgEnhancedNotesController(DexWindowType windowType, short productId, short formId, short windowId)
		{
			this.dexWindowType = windowType;
			this.shortProductId = productId;
			this.shortFormId = formId;
			this.shortWindowId = windowId;
			
			this.AddEventHandlers();
		}

		/// <summary>
		/// Derived classes supply the behaviour for each hooked event. The internal forwarding
		/// methods below let the subscriptions be made here in the base class.
		/// </summary>
		internal abstract void DoNoteIndexValidateAfterOriginal(object sender, EventArgs e);
		internal abstract void DoFormNoteCloseAfterOriginal(object sender, EventArgs e);
		internal abstract void DoWindowPrintClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e);
		internal abstract void AttachButtonClickBeforeOriginal(object sender, CancelEventArgs e);
		/// <summary>
		/// Returns the wrapper holding the user's subject, due date, e-mail and assignment choices.
		/// Every save and notification path reads it.
		/// </summary>
		internal abstract EnhancedNotesWrapper GetWrapper();
		#endregion

		#region "Methods"
		
		/// <summary>
		/// Each branch wires the same seven handlers to one of the forms MfgNotes1 to MfgNotes5,
		/// chosen by shortFormId 22050 to 22054. It also captures that window's note index, text
		/// field and proxy. A form id outside these values attaches no handlers and leaves
		/// NoteIndex, NoteName, TextField and WindowProxy null.
		/// </summary>
		private void AddEventHandlers()
		{
			this.DisplayName = new FieldWithEvents<string>("");
			//SOP
			if (this.shortFormId == 22050)
			{
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndexValidateAfterOriginal);
				// The OK button goes straight to the abstract handler. Setting its cancel flag
				// there keeps the window's own OK processing from running.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButtonClickBeforeOriginal);
				// Closing the window first discards the wrapper's edits. The form-level
				// CloseAfterOriginal hooked next then runs the derived close logic.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.FormNoteCloseBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.CloseAfterOriginal += new EventHandler(this.FormNoteCloseAfterOriginal);
				// Both the Print button click and the window's Print event go through
				// WindowPrintClickBeforeOriginal, so the derived print handler runs for either
				// route.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowHelpClickBeforeOriginal);

				// A separate field object holding a copy of the window's current decimal index,
				// not the window field itself. Later edits in the window do not change it through
				// this assignment.
				this.NoteIndex = new FieldWithEvents<decimal>(0);
				this.NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.NoteIndex.Value;
				this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
				this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry.NoteText;
				this.WindowProxy = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes1.NoteEntry;
			}
			//RTN
			else if (this.shortFormId == 22051)
			{
				// Same wiring and captured fields as the first branch, against MfgNotes2.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndexValidateAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButtonClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.FormNoteCloseBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.CloseAfterOriginal += new EventHandler(this.FormNoteCloseAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowHelpClickBeforeOriginal);

				this.NoteIndex = new FieldWithEvents<decimal>(0);
				this.NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteIndex.Value;
				this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
				this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteText;
				this.WindowProxy = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry;
			}
			//PC
			else if (this.shortFormId == 22052)
			{
				// Same wiring and captured fields as the first branch, against MfgNotes3.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndexValidateAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButtonClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.FormNoteCloseBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.CloseAfterOriginal += new EventHandler(this.FormNoteCloseAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowHelpClickBeforeOriginal);

				this.NoteIndex = new FieldWithEvents<decimal>(0);
				this.NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.NoteIndex.Value;
				this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
				this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.NoteText;
				this.WindowProxy = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry;
			}
			//PR
			else if (this.shortFormId == 22053)
			{
				// Same wiring and captured fields as the first branch, against MfgNotes4.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndexValidateAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButtonClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.FormNoteCloseBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.CloseAfterOriginal += new EventHandler(this.FormNoteCloseAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowHelpClickBeforeOriginal);

				this.NoteIndex = new FieldWithEvents<decimal>(0);
				this.NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.NoteIndex.Value;
				this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
				this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry.NoteText;
				this.WindowProxy = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes4.NoteEntry;
			}
			//RI
			else if (this.shortFormId == 22054)
			{
				// Same wiring and captured fields as the first branch, against MfgNotes5.
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndexValidateAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButtonClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.FormNoteCloseBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.CloseAfterOriginal += new EventHandler(this.FormNoteCloseAfterOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrintClickBeforeOriginal);
				Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.WindowHelpClickBeforeOriginal);

				this.NoteIndex = new FieldWithEvents<decimal>(0);
				this.NoteIndex.Value = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.Value;
				this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
				this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry.NoteText;
				this.WindowProxy = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes5.NoteEntry;
			}
			
		}

		// add to help button to get text
		private void WindowHelpClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The cast uses "as", so ctl is null when the sender is not a Control.
			Control ctl = sender as Control;
			Help.ShowHelp(ctl, "en6131.chm", EnhancedNotes.Properties.Resources.HelpWindow);
			// Cancelling after the help file is shown keeps the window's own help action from
			// running.
			e.Cancel = true;
		}

		/// <summary>
		/// Validates the user's choices, then saves the window's text as a record note keyed by
		/// NoteIndex and runs e-mail and task processing for the new line. Setting e.Cancel tells
		/// the hooked window event not to continue. A NoteIndex of 0 returns with e unchanged, so
		/// the original action proceeds with no note saved.
		/// </summary>
		protected void AddRecordNote(string category, string subcategory, CancelEventArgs e)
		{
			EnhancedNotesWrapper wrapper = this.GetWrapper();

			if (this.NoteIndex.Value == 0) return;

            // Checks run in order: category, subcategory, then due date. The first failure stops
            // the rest; for example, with a category required and left blank, the subcategory is
            // never checked.
            if (!CheckCategory(category))
            {
                MessageBox.Show(EnhancedNotes.Properties.Resources.CategoryRequired, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
                e.Cancel = true;
            }
            else
            {
                if (!CheckSubcategory(subcategory))
                {
                    MessageBox.Show(EnhancedNotes.Properties.Resources.SubcategoryRequired, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
                    e.Cancel = true;
                }
                else
                {
                    // A selected due date earlier than today needs confirmation. With a due date
                    // two days ago, answering No cancels the save and Yes lets it go on. A date of
                    // today or later passes without a prompt.
                    if (wrapper.IsDueDateSelected == true)
                    {
                        if (wrapper.DueDate < DateTime.Today)
                        {
                            string confirmmsg = String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EmailNote_DueDateError, wrapper.DueDate.ToShortDateString());
                            if (MessageBox.Show(confirmmsg, wrapper.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(wrapper)) == DialogResult.Yes) e.Cancel = false; else e.Cancel = true;
                        }
                    }
                }
            }

            // Any failed check above has set Cancel, so nothing is written.
            if (e.Cancel == true) return;

			System.CodeDom.Compiler.TempFileCollection tempFiles = new System.CodeDom.Compiler.TempFileCollection();
			tempFiles.KeepFiles = false; // Delete files after processing
			// This starting value is replaced, because EnAssignNote assigns it as an out argument.
			int newLineNumber = 10000;
			try
			{
				string userId = UtilityFunctions.UserName;
                // The update-note window receives the text to save before EnAssignNote runs. The
                // finally block closes it whether the save succeeds or throws.
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = this.TextField.Value;
				
				// A positive index is made negative before saving, so 42 becomes -42. Only
				// positive values are flipped, so a second save keeps -42. The negated value stays
				// in NoteIndex and is what the e-mail, due-date and task calls below receive.
				if (this.NoteIndex.Value > 0) this.NoteIndex.Value = this.NoteIndex.Value * (-1);

                // The e-mail and task steps run only when EnAssignNote reports success, and they
                // get the line number it returned.
                if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNote.Invoke(this.NoteIndex.Value, userId, openParms, category, subcategory, out newLineNumber) == true)
				{
					ProcessEmailandTasksForRecordNote(newLineNumber, category, this.cmdDictId, this.cmdFormId, this.cmdId, this.linkTo);
				}
			}
			catch (ApplicationException ae)
			{
                // Only ApplicationException is caught and shown with its message and stack trace.
                // Other exceptions propagate after the finally block closes the utility windows.
                MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.UnexpectedException, ae.Message, ae.StackTrace), EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
			}
			finally
			{
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
			}
		}

		/// <summary>
		/// Returns false only when setup requires a category and the given one is empty or
		/// whitespace, such as "   ". The category must not be null, because Trim is called on it.
		/// The utility windows are opened to read the setup flag and closed again before returning.
		/// </summary>
		bool CheckCategory(string category)
		{
			bool ret = true;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.RequireCategory.Value == true && string.IsNullOrEmpty(category.Trim()))
			{
				ret = false;
			}
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();

			return ret;
		}

		/// <summary>
		/// Same rule as CheckCategory, using the RequireSubcategory setting. The subcategory must
		/// likewise not be null.
		/// </summary>
		bool CheckSubcategory(string subcategory)
		{
			bool ret = true;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.RequireSubcategory.Value == true && string.IsNullOrEmpty(subcategory.Trim()))
			{
				ret = false;
			}
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();

			return ret;
		}

		/// <summary>
		/// common handler for adding note from print or close button
		/// </summary>
		protected void AddWindowNote(string category, string subcategory, CancelEventArgs e)
		{
			// Same validation as AddRecordNote, but the note is saved through EnAssignNoteWin
			// keyed by NoteName, and NoteIndex is not negated. The zero-index guard still applies,
			// so a window note is saved only while the window holds a non-zero index.
			EnhancedNotesWrapper wrapper = this.GetWrapper();

			if (this.NoteIndex.Value == 0) return;

            if (!CheckCategory(category))
            {
                MessageBox.Show(EnhancedNotes.Properties.Resources.CategoryRequired, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
                e.Cancel = true;
            }
            else
            {
                if (!CheckSubcategory(subcategory))
                {
                    MessageBox.Show(EnhancedNotes.Properties.Resources.SubcategoryRequired, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
                    e.Cancel = true;
                }
                else
                {
                    if (wrapper.IsDueDateSelected == true)
                    {
                        if (wrapper.DueDate < DateTime.Today)
                        {
                            string confirmmsg = String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EmailNote_DueDateError, wrapper.DueDate.ToShortDateString());
                            if (MessageBox.Show(confirmmsg, wrapper.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(wrapper)) == DialogResult.Yes) e.Cancel = false; else e.Cancel = true;
                        }
                    }
                }
            }

            if (e.Cancel == true) return;

            System.CodeDom.Compiler.TempFileCollection tempFiles = new System.CodeDom.Compiler.TempFileCollection();
            tempFiles.KeepFiles = false; // Delete files after processing
            int newLineNumber = 10000;
            try
            {
                string userId = UtilityFunctions.UserName;
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = this.TextField.Value;

                // On success, the new line number goes to the window-note e-mail and task path.
                if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNoteWin.Invoke(this.NoteName.Value, userId, openParms, category, subcategory, out newLineNumber))
                {
                    ProcessEmailandTasksForWindowNote(newLineNumber, category, this.cmdDictId, this.cmdFormId, this.cmdId, this.linkTo);
                }
            }
            catch (ApplicationException ae)
            {
                MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.UnexpectedException, ae.Message, ae.StackTrace), EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
            }
            finally
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            }
		}
		
		/// <summary>
		/// Shared by the Print button click and the window's Print event.
		/// </summary>
		internal void WindowPrintClickBeforeOriginal(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.DoWindowPrintClickBeforeOriginal(sender, e);
		}

		internal void NoteIndexValidateAfterOriginal(System.Object sender, EventArgs e)
		{
			this.DoNoteIndexValidateAfterOriginal(sender, e);
		}

		// If X button is clicked, don't save note
        // The rest of the form close logic is handled in DoFormNoteCloseAfterOriginal
		internal void FormNoteCloseBeforeOriginal(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
            // e.Cancel is left as it is, so the window still closes after the wrapper drops its
            // pending edits.
            this.GetWrapper().CancelEdits();

		}
		/// <summary>
		/// Subscribed to the form's close event rather than the NoteEntry window's.
		/// </summary>
		internal void FormNoteCloseAfterOriginal(System.Object sender, EventArgs e)
		{
			this.DoFormNoteCloseAfterOriginal(sender, e);
		}

		// passes parameters to update note and task to be used
		public void SetCallerDetails(short cmd, short cmdForm, short dictionary, string parameters)
		{
			this.cmdId = cmd;
			this.cmdFormId = cmdForm;
			this.cmdDictId = dictionary;
			this.openParms = parameters;
			this.linkTo = 2;	//this is linkto assembly
		}

		/// <summary>
		/// Email a note and add tasks for it that point to the record
		/// </summary>
		private void ProcessEmailandTasksForRecordNote(int LineNumber, string Category, short CmdDictId, short CmdFormId, short CmdId, short LinkTo)
		{
			// Reads the wrapper options in order (subject, due date, e-mail, assignment), then
			// stores a due date and shows one combined message. The note is addressed by
			// NoteIndex, which AddRecordNote has already made negative, together with LineNumber.
			EnhancedNotesWrapper wrapper = this.GetWrapper();
			try
			{
				string strSubject = string.Empty;
				string strSummary = EnhancedNotes.Properties.Resources.EnhancedNoteController_TaskSummary;
				bool showNotification = false;
				// Keeps this initial value unless the wrapper has a due date selected that is
				// today or later. A past date the user confirmed earlier is not used here.
				DateTime dueDate = new DateTime(1900, 1, 1);

				strSummary = strSummary + this.NoteName.Value;

				// A blank or whitespace subject falls back to the resource prefix followed by
				// NoteName.
				if (string.IsNullOrEmpty(wrapper.Subject.Trim())) strSubject = EnhancedNotes.Properties.Resources.EnhancedNoteController_Subject + this.NoteName.Value; else strSubject = wrapper.Subject.Trim();

				if (wrapper.IsDueDateSelected == true)
				{
					if (wrapper.DueDate >= System.DateTime.Today)
					{
						dueDate = wrapper.DueDate;
					}
				}

				string addMessages = string.Empty;

				// A non-empty address returned by EnEMailNote means the mail went out. The note is
				// then marked as notified to that address, and the "sent" text starts the message.
				if (wrapper.IsEmailSelected)
				{

                    string EmailAddress = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEMailNote.Invoke(strSubject, this.NoteIndex.Value, LineNumber, dueDate);
					if (string.IsNullOrEmpty(EmailAddress) == false)
					{
                        Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotified.Invoke(this.NoteIndex.Value, LineNumber, EmailAddress);
						showNotification = true;
						addMessages = EnhancedNotes.Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
					}

				}
				// A role assignee gets one task per member user, then one message naming the role.
				// A single user gets one task. Task messages are appended after any e-mail
				// message, so both can appear in one box.
				if (wrapper.IsAssignSelected == true)
				{
					GPUserClass role = wrapper.TaskAssignee as GPUserClass;
					if (role != null)
					{
						foreach (GPUser thisUser in role.Users)
						{
							AddTaskForRecordNote(thisUser, dueDate, LineNumber, Category, CmdDictId, CmdFormId, CmdId, LinkTo);
						}
						addMessages = addMessages + string.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, role.Name);
						showNotification = true;
					}
					else
					{
						// Any assignee that is not a role is treated as a single user. Because
						// thisUser.Name is read, TaskAssignee must be set whenever assignment is
						// selected.
						GPUser thisUser = wrapper.TaskAssignee;
						AddTaskForRecordNote(thisUser, dueDate, LineNumber, Category, CmdDictId, CmdFormId, CmdId, LinkTo);
						addMessages = addMessages + string.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, thisUser.Name);
						showNotification = true;
					}
				}

				//forces due date to note
				if (dueDate > DateTime.MinValue && showNotification == true)
				{
                    Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDate.Invoke(dueDate, this.NoteIndex.Value, LineNumber);
				}

				// One message box shows all collected messages. None appears when neither e-mail
				// nor assignment produced text.
				if (string.IsNullOrEmpty(addMessages.Trim()) == false) MessageBox.Show(addMessages, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));

			}
			catch (ApplicationException ae)
			{
                MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.UnexpectedException, ae.Message, ae.StackTrace), EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
			}
		}

        /// <summary>
        /// Email a window note and add tasks for it that point to the window
        /// </summary>
        private void ProcessEmailandTasksForWindowNote(int LineNumber, string Category, short CmdDictId, short CmdFormId, short CmdId, short LinkTo)
        {
            // Mirrors ProcessEmailandTasksForRecordNote but addresses the note by NoteName. It
            // calls the Win variants for e-mail, notification, due date and tasks.
            EnhancedNotesWrapper wrapper = this.GetWrapper();
            try
            {
                string strSubject = string.Empty;
                string strSummary = EnhancedNotes.Properties.Resources.EnhancedNoteController_TaskSummary;
                bool showNotification = false;
                DateTime dueDate = new DateTime(1900, 1, 1);

                // A blank subject falls back to the resource prefix followed by NoteName.
                if (string.IsNullOrEmpty(wrapper.Subject.Trim())) strSubject = EnhancedNotes.Properties.Resources.EnhancedNoteController_Subject + this.NoteName.Value; else strSubject = wrapper.Subject.Trim();

                strSummary = strSummary + this.NoteName.Value;

                if (wrapper.IsDueDateSelected == true)
                {
                    if (wrapper.DueDate >= System.DateTime.Today)
                    {
                        dueDate = wrapper.DueDate;
                    }
                }

                string addMessages = string.Empty;

                if (wrapper.IsEmailSelected)
                {

                    string EmailAddress = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEmailNoteWin.Invoke(strSubject, this.NoteName.Value, LineNumber, dueDate);
                    // A non-empty address means the mail went out. The window note is then marked
                    // as notified, and the "sent" text starts the message.
                    if (string.IsNullOrEmpty(EmailAddress) == false)
                    {
                        Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotifiedWin.Invoke(this.NoteName.Value, LineNumber, EmailAddress);
                        showNotification = true;
                        addMessages = EnhancedNotes.Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
                    }

                }
                // Role assignees get one task per member and one role message; a single user gets
                // one task. Both kinds of message follow any e-mail message.
                if (wrapper.IsAssignSelected == true)
                {
                    GPUserClass role = wrapper.TaskAssignee as GPUserClass;
                    if (role != null)
                    {
                        foreach (GPUser thisUser in role.Users)
                        {
                            AddTaskForWindowNote(thisUser, dueDate, LineNumber, Category, CmdDictId, CmdFormId, CmdId, LinkTo);
                        }
                        addMessages = addMessages + string.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, role.Name);
                        showNotification = true;
                    }
                    else
                    {
                        GPUser thisUser = wrapper.TaskAssignee;
                        AddTaskForWindowNote(thisUser, dueDate, LineNumber, Category, CmdDictId, CmdFormId, CmdId, LinkTo);
                        addMessages = addMessages + string.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, thisUser.Name);
                        showNotification = true;
                    }
                }

                // The due date is stored only when an e-mail or a task produced a notification.
                if (dueDate > DateTime.MinValue && showNotification == true) Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDateWin.Invoke(dueDate, this.NoteName.Value, LineNumber);
                if (string.IsNullOrEmpty(addMessages.Trim()) == false) MessageBox.Show(addMessages, EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));

            }
            catch (ApplicationException ae)
            {
                MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, EnhancedNotes.Properties.Resources.UnexpectedException, ae.Message, ae.StackTrace), EnhancedNotes.Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, UtilityFunctions.GetRightToLeftMessageBoxOption(null));
            }
        }

		/// <summary>
		/// Assign a task based on record note
		/// </summary>
		protected void AddTaskForRecordNote(GPUser user, DateTime dueDate, int lineSeq, string category, short CmdDictId, short CmdFormId, short CmdId, short LinkTo)
		{
			// Each task gets its own new note index from GetNextNoteIndex. That index is passed to
			// EnAddTask together with the record note index and line.
			decimal taskNoteIndex = 0;
			Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNoteIndex);
			// Task text is the note text, two carriage returns, then the assigned-from phrase with
			// NoteName and the assigned-by phrase with the current user. A non-empty category adds
			// one more phrase at the end.
			string AssignmentNotes = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", this.TextField.Value, EnhancedNotes.Properties.Resources.AddTaskAssignedFrom, this.NoteName.Value, EnhancedNotes.Properties.Resources.AddTaskAssignedBy, Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);

			if (!String.IsNullOrEmpty(category))
			{
				AssignmentNotes = AssignmentNotes + String.Format(System.Globalization.CultureInfo.CurrentCulture, " {0} {1}", EnhancedNotes.Properties.Resources.AddTaskAssignedCategory, category);
			}

            // The caller ids and link type sent here come from the fields set by SetCallerDetails.
            Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTask.Invoke(this.NoteIndex.Value, lineSeq, user.Id, user.Name, this.cmdDictId, this.cmdFormId, this.cmdId, dueDate > DateTime.MinValue, dueDate, this.linkTo, AssignmentNotes, taskNoteIndex);
		}

        /// <summary>
        /// Assign a task based on window note
        /// </summary>
        protected void AddTaskForWindowNote(GPUser user, DateTime dueDate, int lineSeq, string category, short CmdDictId, short CmdFormId, short CmdId, short LinkTo)
        {
            // Builds the same task text as AddTaskForRecordNote, with a new note index for the
            // task, then calls EnAddTaskWin keyed by NoteName.
            decimal taskNoteIndex = 0;
            Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNoteIndex);
            string AssignmentNotes = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", this.TextField.Value, EnhancedNotes.Properties.Resources.AddTaskAssignedFrom, this.NoteName.Value, EnhancedNotes.Properties.Resources.AddTaskAssignedBy, Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);

            if (!String.IsNullOrEmpty(category))
            {
                AssignmentNotes = AssignmentNotes + String.Format(System.Globalization.CultureInfo.CurrentCulture, " {0} {1}", EnhancedNotes.Properties.Resources.AddTaskAssignedCategory, category);
            }

            // As in the record variant, the caller ids and link type come from the fields set by
            // SetCallerDetails.
            Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTaskWin.Invoke(this.NoteName.Value, lineSeq, user.Id, user.Name, this.cmdDictId, this.cmdFormId, this.cmdId, dueDate > DateTime.MinValue, dueDate, this.linkTo, AssignmentNotes, taskNoteIndex);
        }

		#endregion
		
	}
}
