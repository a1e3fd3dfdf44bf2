/*
 * Attaches add-on behavior to one of five Dexterity note forms, and a derived class supplies the
 * form-specific work. The constructor records which form it serves, wires that form's close,
 * print, help, attach and window-pre events, and binds the shared field references that every
 * later method reads: note index, note name, text, display name and window. Before/after wrappers
 * either guard an event or forward it to the abstract Do* hooks. AddRecordNote and AddWindowNote
 * validate the category, subcategory and due date, then store the note through the EnhancedNotes
 * dictionary. They pass the new line number to a step that sends email and creates tasks; record
 * notes are keyed by NoteIndex and window notes by NoteName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using Dyn = Microsoft.Dexterity.Applications.Dynamics;

namespace EnhancedNotes {
	/// <summary>
	/// Derived classes implement GetWrapper and the five event hooks. The base class owns the event
	/// wiring, validation and the email/task flow, and all of it reads the field references bound
	/// during construction.
	/// </summary>
	public abstract class EnhancedNotesController {
		#region Constants
			internal const string TEMP_EXTENSION = "vcs";
		#endregion

		#region Fields
			/// <summary>
			/// These are the identifiers given to the constructor. Only shortFormId is used here,
			/// and it alone decides which FormNote form AddEventHandlers wires.
			/// </summary>
			internal Microsoft.Dexterity.Shell.DexWindowType dexWindowType;
			internal short shortProductId;
			internal short shortFormId;
			internal short shortWindowId;
			/// <summary>
			/// This is the baseline text that HasRecordNoteChanged and HasWindowNoteChanged compare
			/// with the stored note. It is assigned outside this class, and an empty value means no
			/// change is reported when the table has no stored row.
			/// </summary>
			internal string initialNoteText; // used to track changes

			// from methods parameters
			internal short cmdId;
			/// <summary>
			/// These command ids and linkTo are passed unchanged to the task procedures in
			/// AddRecordNoteTask and AddWindowNoteTask. They keep C#'s default of zero until
			/// something assigns them.
			/// </summary>
			internal short cmdFormId;
			internal short cmdDictionaryId;
			internal short linkTo;
			/// <summary>
			/// AddRecordNote overwrites this with the note name before using it. AddWindowNote
			/// passes whatever value it holds at that moment.
			/// </summary>
			internal string openParms;

			// Current form
			internal WindowProxy WindowProxy;
			/// <summary>
			/// These point at the controls of whichever FormNote form matched shortFormId. If the
			/// id matches none of the five, they stay null, so every method that reads them depends
			/// on a matched id.
			/// </summary>
			internal FieldWithEvents<decimal> NoteIndex;
			internal FieldWithEvents<string> NoteName;
			internal FieldWithEvents<string> TextField;
			internal FieldWithEvents<string> DisplayName;
		#endregion

		#region Event Handlers

			/// <summary>
			/// This hook runs when the window-pre field validates, reached through
			/// LocalDummyWinPreValidateAfterOriginal.
			/// </summary>
			internal abstract void DoLocalDummyWinPreValidateAfterOriginal(object sender, EventArgs e);
			
			/// <summary>
			/// This hook is reached only when the close is not already cancelled, including by the
			/// open-edit check in FormNoteCloseBeforeOriginal.
			/// </summary>
			internal abstract void DoFormNoteCloseBeforeOriginal(object sender, CancelEventArgs e);
			
			/// <summary>
			/// This hook serves both the form's close-after event and the closed-by-other-form
			/// field, and it runs only when GetWrapper returns non-null.
			/// </summary>
			internal abstract void DoFormNoteCloseAfterOriginal(object sender, EventArgs e);
			
			/// <summary>
			/// This hook serves both the print button click and the window's print event, so one
			/// override covers both ways of printing.
			/// </summary>
			internal abstract void DoWindowPrintClickBeforeOriginal(object sender, CancelEventArgs e);
			
			/// <summary>
			/// This hook is subscribed directly, with no base wrapper, so the derived class alone
			/// decides what happens to the original attach action.
			/// </summary>
			internal abstract void AttachButtonClickBeforeOriginal(object sender, CancelEventArgs e);
		#endregion

		#region Methods
			/// <summary>
			/// Must be implemented by the derived class
			/// </summary>
			/// <returns></returns>
			internal abstract EnhancedNotesWrapper GetWrapper();

			/// <summary>
			/// The ids are stored before AddEventHandlers runs because the wiring branches on
			/// shortFormId. Subscription happens here, so each new instance adds another set of
			/// handlers to the same form events, and two controllers for one form make every event
			/// run twice.
			/// </summary>
			protected EnhancedNotesController(Microsoft.Dexterity.Shell.DexWindowType windowType, short productId, short formId, short windowId) {
				this.dexWindowType = windowType;
				this.shortProductId = productId;
				this.shortFormId = formId;
				this.shortWindowId = windowId;
                this.AddEventHandlers();
			}
		
			/// <summary>
			/// Each branch performs identical wiring for one of the five forms. An unmatched form
			/// id leaves every event unhooked and every field reference null. When adding a form,
			/// copy a whole branch, because later methods rely on all five references being bound.
			/// </summary>
			private void AddEventHandlers() {
				if (this.shortFormId == (short)EN_Form_Ids.FormNote1) {
					Dyn.Forms.FormNote1.FormNote1.LocalDummyWinPre.ValidateAfterOriginal += LocalDummyWinPreValidateAfterOriginal;
					Dyn.Forms.FormNote1.FormNote1.AttachButton.ClickBeforeOriginal +=  AttachButtonClickBeforeOriginal;
					Dyn.Forms.FormNote1.FormNote1.CloseBeforeOriginal += FormNoteCloseBeforeOriginal;
					// This subscription is on the form rather than its window, so it fires when
					// the whole form closes. The closed-by-other-form field is routed to the same
					// handler next, so both close paths run the same cleanup.
					Dyn.Forms.FormNote1.CloseAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote1.FormNote1.LocalClosedByOtherForm.ValidateAfterOriginal += FormNoteCloseAfterOriginal;
					// The print button and the window's print event both go to one handler, so
					// either way of printing takes the same path.
					Dyn.Forms.FormNote1.FormNote1.WindowPrint.ClickBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote1.FormNote1.PrintBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote1.FormNote1.WindowHelp.ClickBeforeOriginal += WindowHelpClickBeforeOriginal;
					// The form's NoteId field is held as NoteName. It is the key for window notes
					// and also appears in the email subject and the task text.
					this.NoteIndex = Dyn.Forms.FormNote1.FormNote1.NoteIndex;
					this.NoteName = Dyn.Forms.FormNote1.FormNote1.NoteId;
					this.TextField = Dyn.Forms.FormNote1.FormNote1.TextField;
					this.DisplayName = Dyn.Forms.FormNote1.FormNote1.DisplayName;
					this.WindowProxy = Dyn.Forms.FormNote1.FormNote1;
				}
				else if (this.shortFormId == (short)EN_Form_Ids.FormNote2) {
					Dyn.Forms.FormNote2.FormNote2.LocalDummyWinPre.ValidateAfterOriginal += LocalDummyWinPreValidateAfterOriginal;
					Dyn.Forms.FormNote2.FormNote2.AttachButton.ClickBeforeOriginal += AttachButtonClickBeforeOriginal;
					Dyn.Forms.FormNote2.FormNote2.CloseBeforeOriginal += FormNoteCloseBeforeOriginal;
					Dyn.Forms.FormNote2.CloseAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote2.FormNote2.LocalClosedByOtherForm.ValidateAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote2.FormNote2.WindowPrint.ClickBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote2.FormNote2.PrintBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote2.FormNote2.WindowHelp.ClickBeforeOriginal += WindowHelpClickBeforeOriginal;
					this.NoteIndex = Dyn.Forms.FormNote2.FormNote2.NoteIndex;
					this.NoteName = Dyn.Forms.FormNote2.FormNote2.NoteId;
					this.TextField = Dyn.Forms.FormNote2.FormNote2.TextField;
					this.DisplayName = Dyn.Forms.FormNote2.FormNote2.DisplayName;
					this.WindowProxy = Dyn.Forms.FormNote2.FormNote2;
				}
				else if (this.shortFormId == (short)EN_Form_Ids.FormNote3) {
					Dyn.Forms.FormNote3.FormNote3.LocalDummyWinPre.ValidateAfterOriginal += LocalDummyWinPreValidateAfterOriginal;
					Dyn.Forms.FormNote3.FormNote3.AttachButton.ClickBeforeOriginal += AttachButtonClickBeforeOriginal;
					Dyn.Forms.FormNote3.FormNote3.CloseBeforeOriginal += FormNoteCloseBeforeOriginal;
					Dyn.Forms.FormNote3.CloseAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote3.FormNote3.LocalClosedByOtherForm.ValidateAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote3.FormNote3.WindowPrint.ClickBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote3.FormNote3.PrintBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote3.FormNote3.WindowHelp.ClickBeforeOriginal += WindowHelpClickBeforeOriginal;
					this.NoteIndex = Dyn.Forms.FormNote3.FormNote3.NoteIndex;
					this.NoteName = Dyn.Forms.FormNote3.FormNote3.NoteId;
					this.TextField = Dyn.Forms.FormNote3.FormNote3.TextField;
					this.DisplayName = Dyn.Forms.FormNote3.FormNote3.DisplayName;
					this.WindowProxy = Dyn.Forms.FormNote3.FormNote3;
				}
				else if (this.shortFormId == (short)EN_Form_Ids.FormNote4) {
					Dyn.Forms.FormNote4.FormNote4.LocalDummyWinPre.ValidateAfterOriginal += LocalDummyWinPreValidateAfterOriginal;
					Dyn.Forms.FormNote4.FormNote4.AttachButton.ClickBeforeOriginal += AttachButtonClickBeforeOriginal;
					Dyn.Forms.FormNote4.FormNote4.CloseBeforeOriginal += FormNoteCloseBeforeOriginal;
					Dyn.Forms.FormNote4.CloseAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote4.FormNote4.LocalClosedByOtherForm.ValidateAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote4.FormNote4.WindowPrint.ClickBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote4.FormNote4.PrintBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote4.FormNote4.WindowHelp.ClickBeforeOriginal += WindowHelpClickBeforeOriginal;
					this.NoteIndex = Dyn.Forms.FormNote4.FormNote4.NoteIndex;
					this.NoteName = Dyn.Forms.FormNote4.FormNote4.NoteId;
					this.TextField = Dyn.Forms.FormNote4.FormNote4.TextField;
					this.DisplayName = Dyn.Forms.FormNote4.FormNote4.DisplayName;
					this.WindowProxy = Dyn.Forms.FormNote4.FormNote4;
				}
				else if (this.shortFormId == (short)EN_Form_Ids.FormNote5) {
					Dyn.Forms.FormNote5.FormNote5.LocalDummyWinPre.ValidateAfterOriginal += LocalDummyWinPreValidateAfterOriginal;
					Dyn.Forms.FormNote5.FormNote5.AttachButton.ClickBeforeOriginal += AttachButtonClickBeforeOriginal;
					Dyn.Forms.FormNote5.FormNote5.CloseBeforeOriginal += FormNoteCloseBeforeOriginal;
					Dyn.Forms.FormNote5.CloseAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote5.FormNote5.LocalClosedByOtherForm.ValidateAfterOriginal += FormNoteCloseAfterOriginal;
					Dyn.Forms.FormNote5.FormNote5.WindowPrint.ClickBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote5.FormNote5.PrintBeforeOriginal += WindowPrintClickBeforeOriginal;
					Dyn.Forms.FormNote5.FormNote5.WindowHelp.ClickBeforeOriginal += WindowHelpClickBeforeOriginal;
					this.NoteIndex = Dyn.Forms.FormNote5.FormNote5.NoteIndex;
					this.NoteName = Dyn.Forms.FormNote5.FormNote5.NoteId;
					this.TextField = Dyn.Forms.FormNote5.FormNote5.TextField;
					this.DisplayName = Dyn.Forms.FormNote5.FormNote5.DisplayName;
					this.WindowProxy = Dyn.Forms.FormNote5.FormNote5;
				}
			}

			/// <summary>
			/// This opens the add-on's own help topic and then cancels the event, so the window's
			/// default help does not run. The sender is cast with as, so a sender that is not a
			/// WinForms control is passed as a null parent.
			/// </summary>
			internal void WindowHelpClickBeforeOriginal(object sender, CancelEventArgs e) {
                System.Windows.Forms.Control ctrl = sender as System.Windows.Forms.Control;
				System.Windows.Forms.Help.ShowHelp(ctrl, "en6131.chm", global::EnhancedNotes.Properties.Resources.HelpWindow);
				e.Cancel = true;
			}

			/// <summary>
			/// Validation runs first and may set e.Cancel, and the note is stored only when nothing
			/// cancelled it. The checks run in the order category, subcategory, then due date, and
			/// only the first failing check shows a message. Because e belongs to the caller, a
			/// cancel set here is visible to the caller.
			/// </summary>
			protected void AddRecordNote(string category, string subcategory, System.ComponentModel.CancelEventArgs e) {
				EnhancedNotesWrapper wrapper = this.GetWrapper();
				string errorMessage;
				System.CodeDom.Compiler.TempFileCollection m_tempFileCollection;
				int newLineNumber;
				string userId;

				if (!this.CheckCategory(category)) {
                    System.Windows.Forms.MessageBox.Show(global::EnhancedNotes.Properties.Resources.CategoryRequired, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
					e.Cancel = true;
				}
				else if (!this.CheckSubcategory(subcategory)) {
                    System.Windows.Forms.MessageBox.Show(global::EnhancedNotes.Properties.Resources.SubcategoryRequired, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
					e.Cancel = true;
				}
				else {
					// A past due date is not rejected outright: answering Yes keeps the note with
					// e.Cancel false, and No cancels it. For example, with a due date two days
					// ago, Yes continues. ProcessEmailandTasksForRecordNote then keeps its
					// 1900-01-01 default date, because it only accepts dates from today on.
					if (wrapper.IsDueDateSelected) {
						if (wrapper.DueDate < System.DateTime.Today) {
							errorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EmailNote_DueDateError, wrapper.DueDate.ToShortDateString());

                            if (System.Windows.Forms.MessageBox.Show(errorMessage, wrapper.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(wrapper)) == System.Windows.Forms.DialogResult.Yes)
								e.Cancel = false;
							else 
								e.Cancel = true;
						}
					}
				}

				// Returning here, before any database work, means a cancelled add writes nothing.
				if (e.Cancel)
					return;
				
				m_tempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
				m_tempFileCollection.KeepFiles = false;
				newLineNumber = 10000;

				try {
					// For the ID to Identify the record
					this.openParms = this.NoteName.Value;
					userId = UtilityFunctions.UserName;

					// The utility form is opened so the current note text can be written to its
					// EnUpdateNote text field before EnAssignNote runs. It is closed again after
					// the email and task processing.
					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = this.TextField.Value;

					// EnAssignNote returns true on success and gives the new note line through its
					// out parameter. Email and task processing run only in that case, against that
					// line.
					if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNote.Invoke(this.NoteIndex.Value, userId, this.openParms, category, subcategory, out newLineNumber)) {
						ProcessEmailandTasksForRecordNote(newLineNumber, category);
					}

					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
				}
				catch (System.ApplicationException ex) {
                    System.Windows.Forms.MessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace), global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}
			}

			/// <summary>
			/// This follows the same flow as AddRecordNote, but the note is keyed by NoteName and
			/// stored through EnAssignNoteWin. openParms is passed as it currently stands instead
			/// of being reset here.
			/// </summary>
			protected void AddWindowNote(string category, string subcategory, System.ComponentModel.CancelEventArgs e) {
				EnhancedNotesWrapper wrapper = this.GetWrapper();
				string errorMessage;
				System.CodeDom.Compiler.TempFileCollection m_tempFileCollection;
				int newLineNumber;
				string userId;

				if (!this.CheckCategory(category)) {
                    System.Windows.Forms.MessageBox.Show(global::EnhancedNotes.Properties.Resources.CategoryRequired, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
					e.Cancel = true;
				}
				else if (!this.CheckSubcategory(subcategory)) {
                    System.Windows.Forms.MessageBox.Show(global::EnhancedNotes.Properties.Resources.SubcategoryRequired, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
					e.Cancel = true;
				}
				else {
					if (wrapper.IsDueDateSelected) {
						if (wrapper.DueDate < System.DateTime.Today) {
							errorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EmailNote_DueDateError, wrapper.DueDate.ToShortDateString());

                            if (System.Windows.Forms.MessageBox.Show(errorMessage, wrapper.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(wrapper)) == System.Windows.Forms.DialogResult.Yes)
								e.Cancel = false;
							else
								e.Cancel = true;
						}
					}
				}


				if (e.Cancel)
					return;
				
				m_tempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
				m_tempFileCollection.KeepFiles = false;
				
				newLineNumber = 10000;

				try {
					userId = UtilityFunctions.UserName;
					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = this.TextField.Value;

					// On success, the returned line number ties the email and tasks to this
					// window-note line.
					if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNoteWin.Invoke(this.NoteName.Value, userId, this.openParms, category, subcategory, out newLineNumber)) {
						ProcessEmailandTasksForWindowNote(newLineNumber, category);
					}

					Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
				}
				catch (System.ApplicationException ex) {
                    System.Windows.Forms.MessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace), global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}
			}
			
			/// <summary>
			/// The setup flag is read from the utility form, which is opened and closed around the
			/// read. The result is false only when a category is required and the value is blank
			/// after trimming, so "   " fails, while any text passes when the flag is off. category
			/// must be non-null because Trim is called on it.
			/// </summary>
			private bool CheckCategory(string category)
			{
				bool returnVal = true;
				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

				if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.RequireCategory.Value && string.IsNullOrEmpty(category.Trim()))
				{
					returnVal = false;
				}

				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
				return returnVal;
			}

			/// <summary>
			/// This applies the same rule as CheckCategory, using the RequireSubcategory setup
			/// flag.
			/// </summary>
			private bool CheckSubcategory(string subcategory)
			{
				bool returnVal = true;
				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

				if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.RequireSubcategory.Value && string.IsNullOrEmpty(subcategory.Trim()))
				{
					returnVal = false;
				}

				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
				return returnVal;
			}
			/// <summary>
			/// This thin forwarder lets the base class own the subscription while the derived class
			/// supplies the behavior.
			/// </summary>
			internal void WindowPrintClickBeforeOriginal(object sender, CancelEventArgs e) {
				DoWindowPrintClickBeforeOriginal(sender, e);
			}
			
			internal void LocalDummyWinPreValidateAfterOriginal(object sender, EventArgs e) {
				DoLocalDummyWinPreValidateAfterOriginal(sender, e);
			}
			
			/// <summary>
			/// Closing is blocked while the wrapper reports an open edit. The derived hook is
			/// skipped whenever e.Cancel is already true, whether it was set here or earlier. If
			/// GetWrapper returns null, the edit check is skipped and the hook still runs.
			/// </summary>
			internal void FormNoteCloseBeforeOriginal(object sender, CancelEventArgs e) {
				if (GetWrapper() != null && GetWrapper().IsEditOpen())
				{
                    System.Windows.Forms.MessageBox.Show(global::EnhancedNotes.Properties.Resources.EditingMessage, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
					e.Cancel = true;
				}

				if (!e.Cancel)
				{
					DoFormNoteCloseBeforeOriginal(sender, e);
				}
			}
			
			/// <summary>
			/// The derived hook runs only when GetWrapper returns non-null, so a form closed
			/// without a wrapper gets no close-after work.
			/// </summary>
			internal void FormNoteCloseAfterOriginal(object sender, EventArgs e) {

				if (GetWrapper() != null) DoFormNoteCloseAfterOriginal(sender, e);
			}


			/// <summary>
			/// This sends email and creates tasks for a record-note line that has just been stored.
			/// Each step that succeeds adds text to success, and the combined text is shown once at
			/// the end.
			/// </summary>
			private void ProcessEmailandTasksForRecordNote(int lineNumber, string category) {
				EnhancedNotesWrapper wrapper = this.GetWrapper();
				string subject, taskSummary;
				bool hasAssignments;
				DateTime chosenDate;
				string success;
				GPUserClass assigneeclass;
				GPUser assigneeuser;

				try {
					subject = string.Empty;
					taskSummary = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_TaskSummary;
					hasAssignments = false;
					// This 1900-01-01 value stays in place when no due date is chosen or the
					// chosen date is in the past. It is then the date passed to EnAddTask and,
					// when there are assignments, to EnAddDueDate.
					chosenDate = new DateTime(1900, 1, 1, 0, 0, 0);

					// Set Email subject and Task Name
					if (string.IsNullOrEmpty(wrapper.Subject.Trim()))
						subject = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_Subject + (string)this.NoteName;
					else
						subject = wrapper.Subject.Trim();

					taskSummary += (string)this.NoteName;

					if (wrapper.IsDueDateSelected) {
						if (wrapper.DueDate >= System.DateTime.Today) {
							chosenDate = wrapper.DueDate;
						}
					}

					success = string.Empty;
					if (wrapper.IsEmailSelected) {
						// A non-empty result from EnEMailNote counts as sent. That text is stored
						// as the notified list for this line, and it marks the line as having
						// assignments.
						var txtResult = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEMailNote.Invoke(subject, this.NoteIndex.Value, lineNumber, chosenDate);

						if (!string.IsNullOrEmpty(txtResult)) {
							// Record the notified users
							Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotified.Invoke(this.NoteIndex.Value, lineNumber, txtResult);

							hasAssignments = true;

							success = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
						}
					}

					if (wrapper.IsAssignSelected) {
						// A role assignee (GPUserClass) gets one task for each member user, and
						// the message names the role; any other assignee is handled as a single
						// GPUser. A role with no users still appends the role message and sets
						// hasAssignments.
						assigneeclass = wrapper.TaskAssignee as GPUserClass;
						
						if ( assigneeclass != null ) {
							foreach (GPUser item in assigneeclass.Users) {
								this.AddRecordNoteTask(item, chosenDate, lineNumber, category);
							}

							success += string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, assigneeclass.Name);
							
							hasAssignments = true;
						}
						else {
							assigneeuser = wrapper.TaskAssignee;

							this.AddRecordNoteTask(assigneeuser, chosenDate, lineNumber, category);

							success += string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, assigneeuser.Name);

							hasAssignments = true;
						}
					}

					// The due date is recorded against the note line only when an email or a task
					// was produced.
					if (chosenDate > DateTime.MinValue && hasAssignments) {
						Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDate.Invoke(chosenDate, this.NoteIndex.Value, lineNumber);
					}

					// Nothing is shown when neither the email step nor the assignment step
					// produced text.
					if (!string.IsNullOrEmpty(success.Trim()))
                        System.Windows.Forms.MessageBox.Show(success, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}
				catch (System.ApplicationException ex) {
                    System.Windows.Forms.MessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace), global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}

				return;
			}

			/// <summary>
			/// This is the window-note counterpart of ProcessEmailandTasksForRecordNote, keyed by
			/// NoteName and using the Win procedures. Here the email subject is always the resource
			/// prefix plus the note name, and the wrapper's subject is not read.
			/// </summary>
			private void ProcessEmailandTasksForWindowNote(int lineNumber, string category) {
				EnhancedNotesWrapper wrapper = this.GetWrapper();
				string subject, taskSummary;
				bool hasAssignments;
				DateTime chosenDate;
				string success;
				GPUserClass assigneeclass;
				GPUser assigneeuser;

				try {
					subject = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_Subject;
					taskSummary = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_TaskSummary;
					hasAssignments = false;
					chosenDate = new System.DateTime(1900, 1, 1);

					subject += (string)this.NoteName;

					taskSummary += (string)this.NoteName;

					if (wrapper.IsDueDateSelected) {
						if (wrapper.DueDate >= System.DateTime.Today) {
							chosenDate = wrapper.DueDate;
						}
					}

					success = string.Empty;
					if (wrapper.IsEmailSelected) {
						// EnEmailNoteWin takes the note name where the record version takes
						// NoteIndex.
						var txtResult = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEmailNoteWin.Invoke(subject, this.NoteName.Value, lineNumber, chosenDate);

						if (!string.IsNullOrEmpty(txtResult)) {
							// Record the notified users
							Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotifiedWin.Invoke(this.NoteName.Value, lineNumber, txtResult);

							hasAssignments = true;

							success = global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
						}
					}

					if (wrapper.IsAssignSelected) {
						assigneeclass = wrapper.TaskAssignee as GPUserClass;

						if (assigneeclass != null) {
							foreach (GPUser item in assigneeclass.Users) {
								this.AddWindowNoteTask(item, chosenDate, lineNumber, category);
							}

							success += string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, assigneeclass.Name);

							hasAssignments = true;
						}
						else {
							assigneeuser = wrapper.TaskAssignee;

							this.AddWindowNoteTask(assigneeuser, chosenDate, lineNumber, category);

							success += string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, assigneeuser.Name);

							hasAssignments = true;
						}
					}

					if (chosenDate > DateTime.MinValue && hasAssignments) {
						Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDateWin.Invoke(chosenDate, this.NoteName.Value, lineNumber);
					}

					if (!string.IsNullOrEmpty(success.Trim()))
                        System.Windows.Forms.MessageBox.Show(success, global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}
				catch (System.ApplicationException ex) {
                    System.Windows.Forms.MessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EnhancedNotes.Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace), global::EnhancedNotes.Properties.Resources.ApplicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, EnhancedNotes.UtilityFunctions.GetRightToLeftMessageBoxOption(null));
				}

				return;
			}
			
			/// <summary>
			/// This creates one task for one user on the given note line. Each call obtains a
			/// number from GetNextNoteIndex and passes it as the task number, so a role with
			/// several users makes several calls.
			/// </summary>
			protected void AddRecordNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category) {
				decimal taskNumber = new decimal(0);

				Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNumber);

				// The task text is the note text, two carriage returns, then the source note and
				// the assigning user. For example, text "Call back", note name "N1" and user
				// "USER1" give "Call back\r\r<from> N1 <by> USER1", and " <category label> Sales"
				// is appended when the category is "Sales".
				string formattedNote = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}",
					this.TextField.Value,
					global::EnhancedNotes.Properties.Resources.AddTaskAssignedFrom,
					this.NoteName.Value,
					global::EnhancedNotes.Properties.Resources.AddTaskAssignedBy,
					Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);

				if (!string.IsNullOrEmpty(category)) {
					formattedNote += string.Format(System.Globalization.CultureInfo.CurrentCulture, " {0} {1}",
						global::EnhancedNotes.Properties.Resources.AddTaskAssignedCategory,
						category);
				}

				// The due-date flag sent with the task comes from comparing dueDate with
				// DateTime.MinValue. linkTo and the three command ids are passed exactly as stored
				// on the instance.
				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTask.Invoke(this.NoteIndex.Value, lineSeq, user.Id, user.Name, this.cmdDictionaryId, this.cmdFormId, this.cmdId, dueDate > DateTime.MinValue, dueDate, this.linkTo, formattedNote, taskNumber);
			}

			/// <summary>
			/// This is the window-note version of AddRecordNoteTask. It builds identical text but
			/// attaches the task through EnAddTaskWin to the note named by NoteName.
			/// </summary>
			protected void AddWindowNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category) {
				decimal taskNumber = new decimal(0);
				Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNumber);

				string formattedNote = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}",
					this.TextField.Value,
					global::EnhancedNotes.Properties.Resources.AddTaskAssignedFrom,
					this.NoteName.Value,
					global::EnhancedNotes.Properties.Resources.AddTaskAssignedBy,
					Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);

				if (!string.IsNullOrEmpty(category)) {
					formattedNote += string.Format(System.Globalization.CultureInfo.CurrentCulture, " {0} {1}",
						global::EnhancedNotes.Properties.Resources.AddTaskAssignedCategory,
						category);
				}

				Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTaskWin.Invoke(this.NoteName.Value, lineSeq, user.Id, user.Name, this.cmdDictionaryId, this.cmdFormId, this.cmdId, dueDate > DateTime.MinValue, dueDate, this.linkTo, formattedNote, taskNumber);
			}
			
			/// <summary>
			/// This compares the stored record note with initialNoteText. With no stored row, the
			/// note counts as changed only if the baseline is non-empty: baseline "" and no row
			/// give false, while baseline "abc" and no row give true. With a row, any difference in
			/// text counts. The table is closed afterwards in both cases.
			/// </summary>
			protected bool HasRecordNoteChanged() {
				bool changed = false;
				// The key is set in the table buffer before Get, so Get reads the row with this
				// NoteIndex.
				Dyn.Tables.SyRecordNotesMstr.NoteIndex.Value = this.NoteIndex.Value;

				if (Dyn.Tables.SyRecordNotesMstr.Get() != TableError.NoError) {
					if (!string.IsNullOrEmpty(this.initialNoteText))
						changed = true;
				}
				else
					changed = (Dyn.Tables.SyRecordNotesMstr.TextField.Value != this.initialNoteText);

				Dyn.Tables.SyRecordNotesMstr.Close();

				return changed;
			}

			/// <summary>
			/// This performs the same check against the window notes table, keyed by NoteName, with
			/// the same rule for a missing row.
			/// </summary>
			protected bool HasWindowNoteChanged() {
				bool changed = false;
				Dyn.Tables.SyNotesMstr.NoteName.Value = this.NoteName.Value;

				if (Dyn.Tables.SyNotesMstr.Get() != TableError.NoError) {
					if (!string.IsNullOrEmpty(this.initialNoteText))
						changed = true;
				}
				else
					changed = (Dyn.Tables.SyNotesMstr.TextField.Value != this.initialNoteText);

				Dyn.Tables.SyNotesMstr.Close();

				return changed;
			}

		/// <summary>
		/// Display an exception.
		/// </summary>
		/// <param name="title">The error message or title of the exception window.</param>
		/// <param name="ex">The exception to display.</param>
		public static void ShowException(string title, System.Exception ex) {
			// When the runtime client type is 2, the text goes through DexError; otherwise a
			// WinForms message box shows it. Both show the title, message and stack trace on
			// separate lines, and this static helper needs no bound form.
			if (Dyn.Forms.SyVisualStudioHelper.Functions.DexRuntimeGetClientType.Invoke() == 2) {
				Dyn.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(string.Format("{0}\n{1}\n{2}", title, ex.Message, ex.StackTrace));
			}
			else {
            System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}\n{2}", title, ex.Message, ex.StackTrace));
			}
		}
		#endregion
	}

}
