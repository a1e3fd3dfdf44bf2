/*
 * Hooks the Manufacturing note entry window for the web client, so that notes are kept through the
 * Enhanced Notes utility procedures and a note history window on the web client is driven by
 * custom messages. Validating a note index negates it, clears the note text when the last-note
 * check asks for it, then sends the history window its title, edit and delete flags, category
 * lists and history. Closing the entry window sends a close message. The OK button runs a two-pass
 * flow tracked in AttachState. The first click is cancelled while the options window asks the
 * user, and that window's close re-runs OK to add or drop the note. ProcessMessage handles filter,
 * delete and edit messages coming back from the web client, and throughout a non-zero NoteIndex
 * selects the record procedures while zero selects the window procedures keyed by NoteName.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Shell;
using EnhancedNotes.Properties;

namespace EnhancedNotes
{
    /// <summary>
    /// Marked for the web client only; it also takes messages from the web client through
    /// IWCCustomMessagingAddIn.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg1 : EnhancedNotesAddInMfg, IDexterityAddIn, IWCCustomMessagingAddIn
    {

        /// <summary>
        /// Step of the OK-button flow: start before asking, asking while the options window
        /// decides, processed once a note was added; any other value lets OK run untouched.
        /// </summary>
        public AttachState AttachState { get; set; }


        #region IDexterityAddIn Members

        public void Initialize()
        {
            // Handle Note Entry Window form load 
            RegisterEventHandlers();

            // Starts at 0, so until the index is validated the window (name-keyed) branch is
            // chosen everywhere NoteIndex is tested.
            NoteIndex = new FieldWithEvents<Decimal>(0);
            NoteName = new FieldWithEvents<String>(Resources.ManufacturingNoteName);
            // Binds the shared text field to the Manufacturing note text, so the emptiness test in
            // the OK handler reads what the user typed there.
            TextField = Manufacturing.Forms.MfgNotes1.NoteEntry.NoteText;
        }

        #endregion

        #region IWCCustomMessagingAddIn Members
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // Stored on the base type, so every outgoing SendMessage in this class goes through
            // this proxy; messages sent before this call have no proxy to use.
            EnhancedNotesAddInMfg.proxy = proxy;
        }
        #endregion

        /// <summary>
        /// Receiver name on the web client for every message sent here; the sender is always this
        /// type's full name.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInFormMfg1";

        private void RegisterEventHandlers()
        {

            Manufacturing.Forms.MfgNotes1.NoteEntry.NoteIndex.ValidateAfterOriginal += new EventHandler(NoteIndex_ValidateAfterOriginal);

            #region Registering event hooks - Click Before Original

            Manufacturing.Forms.MfgNotes1.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(AttachButton_ClickBeforeOriginal);
            // Lets the save reminder be suppressed for changed but empty notes before the window's
            // own close logic runs.
            Manufacturing.Forms.MfgNotes1.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(MfgNotes1_CloseBeforeOriginal);
            Manufacturing.Forms.MfgNotes1.CloseAfterOriginal += new EventHandler(MfgNotes1_CloseAfterOriginal);
            Manufacturing.Forms.MfgNotes1.NoteEntry.WindowPrint.ClickBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            // The same print handler serves both the print button and the window's print event, so
            // either path prints the Enhanced Notes report instead.
            Manufacturing.Forms.MfgNotes1.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes1.NoteEntry.WindowHelp.ClickBeforeOriginal += new CancelEventHandler(WindowHelp_ClickBeforeOriginal);
            // Handle options window close after original event
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new EventHandler(EnNotesOptions_CloseAfterOriginal);
            #endregion

        }


        /// <summary>
        /// Runs without the CanLaunch check, so the close message goes out whenever the entry
        /// window closes.
        /// </summary>
        void MfgNotes1_CloseAfterOriginal(object sender, EventArgs e)
        {
            // Signal the Web Client to close the History Window on the user's behalf.
            // There were cases where the note history would remain open
            // An example was when the user Attached the note and hit F5 (no prompt to save/discard)
            // Given that this does happen, we are going to assume that the user is done with note
            // business since he/she closed the Note Entry window 
            WCVstCustomMessage message =
                 new WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            // The close message carries an empty payload; only its description tells the web
            // client what to do.
            proxy.SendMessage(message);
        }


        /// <summary>
        /// Sends four messages in order: open the history window, load categories, load
        /// subcategories, then the history itself.
        /// </summary>
        void ShowNotesHistory(object sender, EventArgs e)
        {
            // Clearing both filters means a freshly opened history starts unfiltered, whatever the
            // web client filtered before.
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            // Prepare the XML. Include the title of the note 
			XmlDocument doc = new XmlDocument();

			// We'll include flags "AllowEdit" and "AllowDelete" to reflect these states
			// in the Note History window
            XmlElement ele = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(ele);

			// The utility form is opened before its title and setup fields are read below.
			if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
				Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

            ele.InnerText = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUtilityWindow.LocalMfgTitle.Value;
            // The flags are the bool's string form, so the element looks like OpenNoteHistory
            // AllowEdit="True" AllowDelete="False" with the title as its text.
            ele.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            ele.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();

			// Sent as the UTF-8 bytes of the whole XML string; the web client gets the title and
			// both flags in one message.
			byte[] data = Encoding.UTF8.GetBytes(doc.OuterXml);
			WCVstCustomMessage message =
                 new WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", data);

			proxy.SendMessage(message);
			// Load categories
			data = Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
			message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(message);

			// Load subcategories
			data = Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
			message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(message);

            // Sent last, after the web client has its window and category lists.
            SendNotesHistory(this.GetType().FullName, TARGET);

        }

        /// <summary>
        /// Entry point for each newly chosen note; it resets the OK flow, so an earlier
        /// half-finished attach does not carry over to a new note.
        /// </summary>
        private void NoteIndex_ValidateAfterOriginal(object sender, EventArgs e)
        {
            // When CanLaunch is false the original window behaves as if this add-in were absent.
            if (!CanLaunch)
                return;

            NoteIndex.Value = -Manufacturing.Forms.MfgNotes1.NoteEntry.NoteIndex.Value; // the EN tables keep a Manufacturing note under its negated index, as the desktop add-in does
            // Set by whichever check procedure runs below; stays false if the procedure does not
            // set it.
            bool clearNote = false;
            this.AttachState = AttachState.start;
            // Example: a form index of 25 gives NoteIndex -25 and the record check; a form index
            // of 0 stays 0 and the name-keyed window check runs instead.
            if (NoteIndex.Value != 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin.Invoke(NoteName.Value, out clearNote);
            }
            if (clearNote == true)
            {
                // Yes, there was an existing note somewhere, we must clear it now since it does
                // not make any sense to show an outdated note entry
                Manufacturing.Forms.MfgNotes1.NoteEntry.NoteText.Clear();
                // Resetting the change flag keeps the cleared text from counting as an unsaved
                // edit.
                Manufacturing.Forms.MfgNotes1.NoteEntry.IsChanged = false;
            }

            // Open utility window with EnhancedNotes history.
            // Make sure to check the window isn't already open.
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

            // Mirrors the setup's AllowDelete onto the entry window's delete control each time a
            // note is loaded.
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                Manufacturing.Forms.MfgNotes1.NoteEntry.IcDeleteT.Enable();
            else
                Manufacturing.Forms.MfgNotes1.NoteEntry.IcDeleteT.Disable();

            // Signal the Web Client to open the History Window on the user's behalf
            this.ShowNotesHistory(sender, e);
		}

        /// <summary>
        /// Two-pass flow. With text present and state start, the click is cancelled and the options
        /// window is asked for; when that window closes, OK is re-run and lands in the asking
        /// branch.
        /// </summary>
        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

            // An empty note never enters the flow; the event is not cancelled and the original OK
            // logic runs.
            if (String.IsNullOrEmpty(TextField.Value) == false)
            {
                if (this.AttachState == AttachState.start)
                {
                    if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

                    // Cancelling keeps the original OK from running while the user is still
                    // answering the options window.
                    e.Cancel = true;
                    this.AttachState = AttachState.asking;
                    Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                }
                else
                    if (this.AttachState == AttachState.asking)
                    {
                        // A false result means the user declined, so OK stays cancelled and the
                        // next click starts over from start.
                        if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                        {
                            e.Cancel = true;
                            this.AttachState = AttachState.start;
                        }
                        else
                        {
                            // Is this an update to a manufacturing record?
                            if (NoteIndex.Value != 0)
                            {
                                // The add routine receives the event and may cancel it; its
                                // outcome is read back from e.Cancel just below.
                                AddRecordNote(e);

                                // A cancelled event means the note was not added,
                                // so the user starts over.
                                if (e.Cancel)
                                {
                                    this.AttachState = AttachState.start;
                                }
                                else
                                {
                                    this.AttachState = AttachState.processed;
                                }

                            }
                            else
                            {
                                // New record
                                AddWindowNote(e);

                                // A cancelled event means the note was not added,
                                // so the user starts over.
                                if (e.Cancel)
                                {
                                    this.AttachState = AttachState.start;
                                }
                                else
                                {
                                    this.AttachState = AttachState.processed;
                                }
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Second half of the OK flow: only acts while the state is asking, so closing the options
        /// window at other times does nothing here.
        /// </summary>
        void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {

            if (!CanLaunch)
                return;

            if (this.AttachState == AttachState.asking)
            {
                // User either cancelled or chose to add a note.
                // To continue, we run the OK button of the Note Entry window.
                Manufacturing.Forms.MfgNotes1.NoteEntry.OkButton.RunValidate();
            }
        }

        void MfgNotes1_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {

            // Normally, the note entry facility will remind users to save their notes
            // This, however, is no more relevant since we always save notes by calling
            // the 'Functions.AddNote' procedure.
            if (!CanLaunch)
                return;

            // Only a changed note whose text is now empty loses its change flag; a changed note
            // with text keeps it and still gets the window's save reminder.
            if (Manufacturing.Forms.MfgNotes1.NoteEntry.IsChanged && String.IsNullOrEmpty(Manufacturing.Forms.MfgNotes1.NoteEntry.NoteText.Value))
            {
                Manufacturing.Forms.MfgNotes1.NoteEntry.IsChanged = false;
            }
        }

        /// <summary>
        /// Prints the Enhanced Notes report for the current note instead of the window's own
        /// report.
        /// </summary>
        void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetMfgTitle.Invoke((short)1);
            // Example: NoteIndex -25 prints the record report for -25; NoteIndex 0 prints the
            // window report for NoteName.
            if (NoteIndex.Value != 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, Resources.ManufacturingNoteName);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteName.Value, Resources.ManufacturingNoteName);
            }
            // Always cancelled, so the original print never runs once CanLaunch passes.
            e.Cancel = true;
        }

        void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

        }



        #region IWCCustomMessagingAddIn Members
        /// <summary>
        /// Decodes the payload as UTF-8 and dispatches on the description; an unknown description
        /// does nothing.
        /// </summary>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            string text = Encoding.UTF8.GetString(msg.Data);
            // Both filters are reset first, so after this method they hold only what the current
            // message supplied.
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            switch (msg.Description)
            {
                // The whole payload is taken as the category; the subcategory stays empty.
                case "CategoryChanged":
                    this.categoryFilter = text;
                    SendNotesHistory(this.GetType().FullName, TARGET);
                    break;
                case "SubcategoryChanged":
                    {
                        // Both are sent in one message with a comma delimiter
                        string[] filters = text.Split(",".ToCharArray());
                        // Example: "Sales,Orders" sets both filters; ",Orders" leaves the category
                        // empty; "A,B,C" has three parts, so nothing is set and no history is
                        // sent.
                        if(filters.Length == 2)
                        {
                            if(string.IsNullOrEmpty(filters[0]) == false)
                                this.categoryFilter = filters[0];
                            if(string.IsNullOrEmpty(filters[1]) == false)
                                this.subcategoryFilter = filters[1];

                            SendNotesHistory(this.GetType().FullName, TARGET);
                        }
                        break;
                    }
                case "DeleteSingleNote":
                    {
                        // Invoke a procedure to remove this history line
                        string[] data = text.Split(",".ToCharArray());
                        if (data.Length == 3)
                        {
                            string lineNum = data[0];
                            if (string.IsNullOrEmpty(data[1]) == false)
                                this.categoryFilter = data[1];
                            if (string.IsNullOrEmpty(data[2]) == false)
                                this.subcategoryFilter = data[2];

                            // Deletes only when the user picks the first button, Yes, which
                            // returns 1; on No the history is not resent.
                            if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Resources.NoteHistory_DeletePrompt, "Yes", "No", "") == 1)
                            {
                                // Parsed only after confirmation; a non-numeric line number makes
                                // Int32.Parse throw.
                                int fileLineNum = Int32.Parse(lineNum);
                                if (NoteIndex.Value != 0)
                                {
                                    Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory.Invoke(
                                    NoteIndex.Value, fileLineNum);
                                }
                                else
                                {
                                    Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(
                                    NoteName.Value, fileLineNum);
                                }

                                SendNotesHistory(this.GetType().FullName, TARGET);
                            }
                        }
                        break;
                    }
                case "SaveSingleNote":
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs in the incoming text are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.LoadXml(text);

                    // Expects the root element to be the document's last node, carrying a
                    // LineNumber attribute, with the note text in a CDATA section as its last
                    // child.
                    XmlElement ele = (doc.LastChild as XmlElement);
                    int lineNumber = int.Parse(ele.Attributes["LineNumber"].Value);
                    XmlCDataSection cdata = (ele.LastChild as XmlCDataSection);
                    string noteText = cdata.InnerText;
                    // Both branches fill the update form's fields first and only then run its save
                    // button, so the save sees the line, text and current user.
                    if (this.NoteIndex.Value != 0)
                    {
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = this.NoteIndex.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = noteText;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        // The utility form is closed after each single save in both branches.
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = this.NoteName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = noteText;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Re-runs the index validation when the entry window is already open, which resets the OK
        /// flow and resends the history window; the null sender and args go unused.
        /// </summary>
        public void Recover()
		{
			// If the entry window is closed nothing is resent.
			if (Manufacturing.Forms.MfgNotes1.NoteEntry.IsOpen)
				NoteIndex_ValidateAfterOriginal(null, null);
		}
    }
}
