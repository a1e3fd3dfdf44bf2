/*
 * Server-side web client add-in for the manufacturing note entry window (MfgNotes2). It hooks that
 * window's Dexterity events and the Enhanced Notes utility forms, and it exchanges custom messages
 * with a client-side counterpart through the proxy held by the base class. Validating the note
 * index sets the note key in NoteIndex, resets the attach flow and sends the note history to the
 * client. The OK button then runs through AttachState, asking the options window before it
 * attaches the note. ProcessMessage answers filter, delete and save requests from the client and
 * resends the history. Handlers that send messages rely on InitializeMessaging having set the
 * proxy first.
 */
using System;
using System.Text;
using System.Xml;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using EnhancedNotes.Properties;

namespace EnhancedNotes
{
    /// <summary>
    /// Manufacturing Form2 Class
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg2 : EnhancedNotesAddInMfg, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Type name of the client-side add-in that receives every message sent here; each message
        /// names GetType().FullName as its sender.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInFormMfg2";

        
        /// <summary>
        /// Tracks the OK-button flow: start, then asking while the options window is open, then
        /// processed once a note was attached. Every note index validation resets it to start.
        /// </summary>
        public AttachState AttachState { get; set; }

        /// <summary>
        /// Instantiates add-in for the manufacturing notes form
        /// </summary>
        public GpAddInFormMfg2() { }
        
        /// <summary>
        /// Subscribes to business logic events, and sets the value of add-in member
        /// variables that require an instance of a business class.
        /// </summary>
        public void Initialize()
        {
            // Run main code to register event handlers 
            RegisterEventHandlers();
            // Zero means the handlers use the window-note procedures keyed by NoteName; any
            // nonzero index selects the record-note procedures.
            NoteIndex = new FieldWithEvents<decimal>(0);
            // Key for window notes, and the name passed to the reports.
            NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            // The OK handler only starts the attach flow when this field holds text.
            TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteText;
        }

        /// <summary>
        /// Passes a proxy to the add-in so that it can communicate with
        /// its client-side add-in counterpart.  Also subscribes to 
        /// event handlers for the add-in.
        /// </summary>
        /// <param name="proxy">Messaging proxy object</param>
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // The proxy is a static member of the base class, so every instance of a derived
            // add-in shares the last proxy given.
            EnhancedNotesAddInMfg.proxy = proxy;
        }

        /// <summary>
        /// Main Code to register event handlers for real
        /// </summary>
        private void RegisterEventHandlers()
        {
            // The note index validation loads the history; OK and Print hook the before events so
            // they can cancel the form's own action; the options window's close event resumes the
            // attach flow.
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteIndex.ValidateAfterOriginal += NoteIndex_ValidateAfterOriginal;
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.OkButton.ClickBeforeOriginal += AttachButton_ClickBeforeOriginal;
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.CloseBeforeOriginal += MfgNotes2_CloseBeforeOriginal;
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.CloseAfterOriginal += MfgNotes2_CloseAfterOriginal;
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.WindowPrint.ClickBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            // The Print button and the window's own print both go to one handler, so either one
            // runs the Enhanced Notes report instead.
            Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.PrintBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += EnNotesOptions_CloseAfterOriginal;
        }

        private void MfgNotes2_CloseAfterOriginal(object sender, EventArgs e)
        {
            // Tells the client to close its history view when the form closes; the message has no
            // payload.
            var msg = new WCVstCustomMessage(GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(msg);
        }

        /// <summary>
        /// Resends the whole history view. It sends the window header, then the category list, then
        /// the subcategory list, then the notes, always in that order.
        /// </summary>
        private void ShowNotesHistory(object sender, EventArgs e)
        {
            // Filters are cleared so the history sent at the end is not narrowed by an earlier
            // selection.
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(node);
            // open the Enhanced Notes Utility EnUtilityWindow (if not already open)
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            // Read only after the utility form has been opened above. The message looks like
            // <OpenNoteHistory AllowEdit="True" AllowDelete="False"> with the title as its inner
            // text, since bool.ToString gives True or False.
            node.InnerText = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUtilityWindow.LocalMfgTitle.Value;
            node.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            node.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();
            // The client receives the XML as UTF-8 bytes.
            var data = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);
            var msg = new WCVstCustomMessage(GetType().FullName, TARGET, "OpenNotesHistory", data);
            proxy.SendMessage(msg);

            // load categories               
            data = System.Text.Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            // The category field's text is sent as it stands; the client parses it.
            msg = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(msg);

            // load subcategories 
            data = System.Text.Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            msg = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(msg);

            // The notes themselves go last, after the header and both lists.
            SendNotesHistory(GetType().FullName, TARGET);
        }

        /// <summary>
        /// Loads the note history after the note index has been validated
        /// </summary>
        private void NoteIndex_ValidateAfterOriginal(object sender, EventArgs e)
        {
            // Every handler does nothing while CanLaunch is false.
            if (!CanLaunch) return;
            NoteIndex.Value = -Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteIndex.Value; // the EN tables keep a Manufacturing note under its negated index, as the desktop add-in does
            bool clearNote = false;
            // A new note starts the attach flow again, so the next OK click asks for options.
            this.AttachState = AttachState.start;

            // For example, form index 12 gives NoteIndex -12 and calls EnCheckLastNote(-12). An
            // index of 0 checks the window note by name instead.
            if (NoteIndex.Value != 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin.Invoke(NoteName.Value, out clearNote);
            }

            // When the procedure reports that the note must be cleared, IsChanged is reset as
            // well, so the cleared text does not count as an edit.
            if (clearNote)
            {
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteText.Clear();
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IsChanged = false;
            }

            // The form is opened so its EnSetup values can be read.
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen) Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            // The delete button follows the AllowDelete setting on every validation.
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value) 
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IcDeleteT.Enable();
            else 
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IcDeleteT.Disable();

            // ShowNotesHistory ignores sender and e.
            ShowNotesHistory(sender, e);
        }

        /// <summary>
        /// Main attach button click handler
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">before event args</param>     
        private void AttachButton_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Two-pass flow. The first click cancels the original OK and opens the options.
            // Closing the options window re-runs OK validation, which comes back here in the
            // asking state.
            if (!CanLaunch) return;

            // With empty text nothing is cancelled, so the original OK runs unchanged. The same
            // holds in the processed state, because neither branch below matches.
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (this.AttachState == AttachState.start)
                {
                    if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen) Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                    // Cancelled so the note is not saved before the user has chosen options.
                    e.Cancel = true;
                    this.AttachState = AttachState.asking;
                    // The state must be asking before this call, because
                    // EnNotesOptions_CloseAfterOriginal checks it when the window closes.
                    Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                }
                else if (this.AttachState == AttachState.asking)
                {
                    // A false result means the options were not confirmed. OK is cancelled and the
                    // flow returns to start, so the next click asks again.
                    if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        this.AttachState = AttachState.start;
                    }
                    else
                    {
                        if (NoteIndex.Value != 0)
                        {
                            // AddRecordNote may set e.Cancel. A cancelled attach goes back to
                            // start, and a successful one becomes processed so further clicks pass
                            // straight through.
                            AddRecordNote(e);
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
                            // Attach Notes Called
                            AddWindowNote(e);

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

        private void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;
            // Only an attach waiting on the options window is resumed. Closing the options window
            // at any other time does nothing.
            if (this.AttachState == AttachState.asking)
            {
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.OkButton.RunValidate();
            }
        }

        /// <summary>
        /// Event handler for the Close event of the note entry window
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Called before the original event</param>
        private void MfgNotes2_CloseBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch) return;
            // A changed window with empty text is marked unchanged. e is never cancelled, so the
            // close always goes on.
            if (Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IsChanged && string.IsNullOrEmpty(Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.NoteText.Value))
            {
                Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IsChanged = false;
                return;
            }
        }

        /// <summary>
        /// Event handler for the Print option in the File menu
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Called before the original event</param>
        private void WindowPrint_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch) return;
            // A nonzero index prints the record-note report; zero prints the window-note report
            // for NoteName.
            if (NoteIndex.Value != 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteName.Value);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteName.Value, EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            }
            // Cancelled so the form's own print does not run after the report.
            e.Cancel = true;
        }

        /// <summary>
        /// Message Handler for the Note History
        /// </summary>
        /// <param name="msg">Enhanced Messages</param>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            // The filters are reset for every message, so each message applies only the filters it
            // carries. An unknown description only clears them.
            var text = Encoding.UTF8.GetString(msg.Data);
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            switch (msg.Description)
            {
                case "CategoryChanged":
                    categoryFilter = text;
                    SendNotesHistory(GetType().FullName, TARGET);
                    break;
                case "SubcategoryChanged":
                    // The payload is "category,subcategory". For example "Sales,Follow-up" sets
                    // both filters, and ",Follow-up" sets only the subcategory. Any other number
                    // of parts, including a value that contains a comma, leaves the message
                    // without effect.
                    var filters = text.Split(",".ToCharArray());
                    if (filters.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(filters[0])) categoryFilter = filters[0];
                        if (!string.IsNullOrEmpty(filters[1])) subcategoryFilter = filters[1];
                        SendNotesHistory(GetType().FullName, TARGET);
                    }
                    break;
                case "DeleteSingleNote":
                    var values = text.Split(",".ToCharArray());
                    if (values.Length == 3)
                    {
                        string lineIndex = values[0];
                        if (!string.IsNullOrEmpty(values[1])) categoryFilter = values[1];
                        if (!string.IsNullOrEmpty(values[2])) subcategoryFilter = values[2];
                        // DexAsk returns 1 for the first button, "Yes". Nothing is deleted or
                        // resent otherwise.
                        if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Resources.NoteHistory_DeletePrompt,"Yes", "No", string.Empty) == 1)
                        {
                            // int.Parse throws a FormatException if the line part is not an
                            // integer.
                            int index = int.Parse(lineIndex);
                            if (NoteIndex.Value != 0)
                            {
                                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, index);
                            }
                            else
                            {
                                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteName.Value, index);
                            }
                            SendNotesHistory(GetType().FullName, TARGET);
                        }
                    }
                    break;
                case "SaveSingleNote":
                    XmlDocument doc = new XmlDocument();
                    // The expected payload is an element whose LineNumber attribute holds the line
                    // sequence and whose last child is a CDATA section holding the note text.
                    doc.LoadXml(text);
                    XmlElement data = doc.LastChild as XmlElement;
                    int lineSequenceNo = int.Parse(data.Attributes["LineNumber"].Value);
                    XmlCDataSection sect = data.LastChild as XmlCDataSection;
                    string notes = sect.InnerText;

                    if (NoteIndex.Value != 0)
                    {
                        // The utility form is opened before its EnUpdateNote fields are filled,
                        // and closed after the save button's validation has run. The record-note
                        // save button is used here, keyed by NoteIndex.
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineSequenceNo;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = notes;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        // The same steps for a window note, keyed by NoteName, using the
                        // window-note save button.
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineSequenceNo;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = notes;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Replays the note index validation when the note entry window is open, so the state is
        /// rebuilt and the history is sent again. Null arguments are enough because that handler
        /// never reads them.
        /// </summary>
        public void Recover()
        {
            if (Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes2.NoteEntry.IsOpen)
            {
                NoteIndex_ValidateAfterOriginal(null, null);
            }
        }
    }
}
