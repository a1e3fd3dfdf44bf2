/*
* GPAddInForm1: Main class that holds both server methods
* and client event handlers
*/

namespace EnhancedNotes
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Xml;
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    using Applications = Microsoft.Dexterity.Applications;
    using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
    using System.Windows.Forms;
    using Microsoft.Dexterity.Shell;

    /// <summary>
    /// Server-side handler for the Dynamics note window, limited to the web client. It reacts to
    /// the window's open, attach, print and close events, and sends custom messages to the
    /// web-client add-in named by TARGET. Replies from the web client arrive in ProcessMessage,
    /// which filters, deletes or edits note history entries.
    /// </summary>
    [SupportedDexPlatformsAttribute(DexPlatforms.WebClient)]
    public class GPAddInForm1:EnhancedNotesAddIn , IDexterityAddIn, IWCCustomMessagingAddIn

    {
        // Const variables :: Use this area to define constant variables.
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInForm1";

        /// <summary>
        /// Two-pass state for the Attach button. It is set to start when the window opens and to
        /// asking while the options dialog is shown. It becomes processed once the note is added,
        /// and returns to start when the user declines or adding fails.
        /// </summary>
        public AttachState AttachState { get; set; }

        // IDexterity members :: Please do not remove this region.
        public void Initialize()
            {
                this.RegisterEventHandlers();

                // These four inherited fields hold references to the note window's fields, not
                // copies of their values. Each handler therefore reads whatever the currently open
                // note shows.
                NoteIndex = Dynamics.Forms.FormNote1.FormNote1.NoteIndex;
                TextField = Dynamics.Forms.FormNote1.FormNote1.TextField;
                DisplayName = Dynamics.Forms.FormNote1.FormNote1.DisplayName;
                NoteId = Dynamics.Forms.FormNote1.FormNote1.NoteId;
            }

            /// <summary>
            /// Every SendMessage call in this class goes through the proxy stored here, so this
            /// must run before any note window event fires.
            /// </summary>
            public void InitializeMessaging(IWCCustomMessagingProxy proxy)
            {
                // Save the WCCustomMessagingProxy so we can send messages to the Web Client
                EnhancedNotesAddIn.proxy = proxy;
            }

        private void RegisterEventHandlers()
        {
            // The handlers only act on the note window itself, except the one on EnNotesOptions,
            // which brings the Attach flow back to its second pass.
            Dynamics.Forms.FormNote1.FormNote1.LocalDummyWinPre.ValidateAfterOriginal += new System.EventHandler(LocalDummyWinPre_ValidateAfterOriginal);
            Dynamics.Forms.FormNote1.FormNote1.AttachButton.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(AttachButton_ClickBeforeOriginal);
            Dynamics.Forms.FormNote1.FormNote1.CloseBeforeOriginal += new CancelEventHandler(FormNote1_CloseBeforeOriginal);
            Dynamics.Forms.FormNote1.CloseAfterOriginal += new EventHandler(FormNote1_CloseAfterOriginal);
            Dynamics.Forms.FormNote1.FormNote1.WindowPrint.ClickBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            // Both the Print button and the window's own print action go to the same handler, so
            // either one produces the enhanced report instead of the standard print.
            Dynamics.Forms.FormNote1.FormNote1.PrintBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Dynamics.Forms.FormNote1.FormNote1.WindowHelp.ClickBeforeOriginal += new CancelEventHandler(WindowHelp_ClickBeforeOriginal);

            Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new EventHandler(EnNotesOptions_CloseAfterOriginal);

        }

        /// <summary>
        /// Runs whenever the form closes and tells the web client to close its history popup. The
        /// message carries an empty byte array as its payload.
        /// </summary>
        void FormNote1_CloseAfterOriginal(object sender, EventArgs e)
        {
            //When form closes then close serverside popup (1st popup)
            var msg = new Microsoft.Dexterity.Bridge.WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[] { });
            EnhancedNotesAddIn.proxy.SendMessage(msg);
        }

        /// <summary>
        /// Sends the web client four messages in a fixed order: OpenNotesHistory, LoadCategories,
        /// LoadSubcategories, then the history itself. The popup is therefore built before its
        /// lists and rows arrive. Both filters are cleared first, so the first history sent is
        /// unfiltered.
        /// </summary>
        void ShowNotesHistory(object sender, EventArgs e)
        {
            //Method to build soft popup and xml
            categoryFilter = String.Empty;
            subcategoryFilter = String.Empty;
            var doc = new XmlDocument();
            var root = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(root);
            // A window note with no display name is labelled by its note ID. For example,
            // DisplayName "" and NoteId "ABC" give `<OpenNoteHistory>ABC</OpenNoteHistory>`.
            root.InnerText = String.IsNullOrEmpty(DisplayName.Value) ? NoteId.Value : DisplayName.Value;

            // The utility form is opened so the setup flags and category lists can be read from
            // it.
            if (!Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

            // Append returns the attribute it added, so its Value can be set in the same
            // statement. Boolean.ToString writes "True" or "False", giving for example
            // `AllowEdit="True" AllowDelete="False"`.
            root.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            root.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();
            var data = UTF8Encoding.UTF8.GetBytes(doc.OuterXml);
            var msg = new Microsoft.Dexterity.Bridge.WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);
            
            data = UTF8Encoding.UTF8.GetBytes(Applications.EnhancedNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            msg = new Microsoft.Dexterity.Bridge.WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);

            data = UTF8Encoding.UTF8.GetBytes(Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            // The subcategory text is already captured in data, so the utility form can be closed
            // before the last two sends.
            Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            msg = new Microsoft.Dexterity.Bridge.WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);

            SendNotesHistory(this.GetType().FullName, TARGET);

        }

        /// <summary>
        /// Runs when the note window's pre-show field validates, and again from Recover. It resets
        /// the attach state and checks whether this note was already attached. It keeps the loaded
        /// text, clears it if it was attached, sets the Delete button from setup, and then shows
        /// the history popup.
        /// </summary>
        void LocalDummyWinPre_ValidateAfterOriginal(object sender, System.EventArgs e)
        {
            if (!CanLaunch)
                return;

            // Stays false if the procedure called below does not set it, so the text is then kept.
            var recordAlreadyAttached = false;

            this.AttachState = AttachState.start;

            // Throughout this class, a non-zero NoteIndex means a record note and zero means a
            // window note keyed by NoteId.
            if (NoteIndex.Value != 0)
            {
                Applications.EnhancedNotes.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out recordAlreadyAttached);
            }
            else
            {
                Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin.Invoke(NoteId.Value, out recordAlreadyAttached);
            }

            // Captured before the clear below, so it holds the note text as loaded.
            initialNoteText = Dynamics.Forms.FormNote1.FormNote1.TextField.Value;

            if (recordAlreadyAttached)
            {
                //Clear text since user has already attached a note
                Dynamics.Forms.FormNote1.FormNote1.TextField.Clear();
                // Marks the cleared text as unchanged, so closing the window right away doesn't
                // prompt to save an empty note.
                Dynamics.Forms.FormNote1.FormNote1.IsChanged = false;
            }

            if (!Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            
            //enable or disable delete button
            if (Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                Dynamics.Forms.FormNote1.FormNote1.DeleteButton.Enable();
            else
                Dynamics.Forms.FormNote1.FormNote1.DeleteButton.Disable();

            Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();

            ShowNotesHistory(sender, e);

        }      

        /// <summary>
        /// Handles the Attach button in two passes. In the start state it checks that the stored
        /// note wasn't changed elsewhere, cancels the original attach and opens the options dialog.
        /// When that dialog closes, EnNotesOptions_CloseAfterOriginal runs the button's script
        /// again and control returns here in the asking state. There the note is added or the
        /// attach is aborted. In the processed state neither branch runs, so the original attach
        /// proceeds uncancelled. An empty text field also lets the original attach run untouched.
        /// </summary>
        void AttachButton_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

            if (!String.IsNullOrEmpty(TextField.Value))
            {
                if (this.AttachState == AttachState.start)
                {
                    if (NoteIndex.Value != 0)
                    {
                        if (this.HasRecordNoteChanged())
                        {
                            //test if the record note has been modified elsewhere
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Properties.Resources.RecordChangedError);
                            e.Cancel = true;

                            // IsChanged is cleared before Close, so the window closes without a
                            // save prompt and discards the conflicting text.
                            Applications.Dynamics.Forms.FormNote1.FormNote1.IsChanged = false;
                            Applications.Dynamics.Forms.FormNote1.FormNote1.Close();
                        }
                    }
                    else
                    {
                        if (this.HasWindowNoteChanged())
                        {
                            //test if the window note has been modified elsewhere
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Properties.Resources.RecordChangedError);
                            e.Cancel = true;

                            Applications.Dynamics.Forms.FormNote1.FormNote1.IsChanged = false;
                            Applications.Dynamics.Forms.FormNote1.FormNote1.Close();
                        }
                    }

                    // Skipped when a conflict was found, because the window has already been
                    // closed above.
                    if (!e.Cancel)
                    {
                        //show ASKTYPE and ask the question
                        if (!Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                            Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

                        // The original attach is held back on this first pass. It may run only
                        // after the user answers the options dialog.
                        e.Cancel = true;
                        this.AttachState = AttachState.asking;

                        //call the Asktype function
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                    }

                }
                else if (this.AttachState == AttachState.asking)
                {

                    // A false result means the user answered No, so the attach is cancelled and
                    // the flow starts over on the next click.
                    if (!Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        //No was selected so abort process
                        e.Cancel = true;
                        this.AttachState = AttachState.start;
                    }
                    else
                    {
                        // AddRecordNote and AddWindowNote report failure by setting e.Cancel,
                        // which this code reads to choose the next state.
                        if (NoteIndex.Value != 0)
                        {
                            //YES RECORD
                            this.AddRecordNote(e);

                            if (e.Cancel)
                            {
                                //something went wrong lets kick them back out
                                this.AttachState = AttachState.start;
                            }
                            else
                            {
                                //let the system save the record by saying we have processed the record.
                                this.AttachState = AttachState.processed;
                            }
                        }
                        else
                        {
                            //YES WINDOW                          
                            this.AddWindowNote(e);

                            if (e.Cancel)
                            {
                                //something went wrong lets kick them back out
                                this.AttachState = AttachState.start;
                            }
                            else
                            {
                                //let the system save the record by saying we have processed the record.
                                this.AttachState = AttachState.processed;
                            }
                        }
                    }

                    //reset state to begin and close popup forms
                    Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                }
            }
        }

        /// <summary>
        /// Runs after the options dialog closes, and acts only while an answer is awaited.
        /// Re-running the Attach button's validate brings AttachButton_ClickBeforeOriginal back in
        /// the asking state.
        /// </summary>
        void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch)
                return;

            if (this.AttachState == AttachState.asking)
            {
                Applications.Dynamics.Forms.FormNote1.FormNote1.AttachButton.RunValidate();
                Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            }
        }

        void FormNote1_CloseBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

            // A window marked changed but holding no text is set back to unchanged, so an empty
            // note closes without a save prompt.
            if (Dynamics.Forms.FormNote1.FormNote1.IsChanged && String.IsNullOrEmpty(Dynamics.Forms.FormNote1.FormNote1.TextField.Value))
            {
                Dynamics.Forms.FormNote1.FormNote1.IsChanged = false;
            }          

        }

        /// <summary>
        /// Prints the enhanced report for the record note or the window note, then cancels, so the
        /// standard note print never runs.
        /// </summary>
        void WindowPrint_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

            if (NoteIndex.Value != 0)
            {
                Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteId.Value);
            }
            else
            {
                Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteId.Value, DisplayName.Value);
            }

            e.Cancel = true;
            return;
        }

        void WindowHelp_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles messages from the web client. Both filters are reset on every message, so each
        /// filter message replaces the earlier choice rather than narrowing it. Messages with an
        /// unknown description are ignored.
        /// </summary>
        public void ProcessMessage(Microsoft.Dexterity.Bridge.WCVstCustomMessage msg)
        {
            //receive any message sent from the WC proxy
            var messageText = UTF8Encoding.UTF8.GetString(msg.Data);
            categoryFilter = String.Empty;
            subcategoryFilter = String.Empty;

            switch (msg.Description)
            {
                // The whole payload is the category. An empty payload leaves both filters empty,
                // so the full history is sent.
                case "CategoryChanged":
                    categoryFilter = messageText;
                    SendNotesHistory(this.GetType().FullName, TARGET);
                    break;

                case "SubcategoryChanged":
                    // Expects "category,subcategory". For example, "Sales,Follow" sets both
                    // filters, and "Sales," sets only the category. A payload with any other
                    // number of parts is ignored, and no history is resent.
                    var categories = messageText.Split(",".ToCharArray());
                    if (categories.Length == 2)
                    {
                        if (!String.IsNullOrEmpty(categories[0])) categoryFilter = categories[0];
                        if (!String.IsNullOrEmpty(categories[1])) subcategoryFilter = categories[1];
                        SendNotesHistory(this.GetType().FullName, TARGET);
                    }
                    break;

                case "DeleteSingleNote":
                    var deleteCategories = messageText.Split(",".ToCharArray());
                    if (deleteCategories.Length == 3)
                    {
                        var lineSequence = deleteCategories[0];
                        if (!String.IsNullOrEmpty(deleteCategories[1])) categoryFilter = deleteCategories[1];
                        if (!String.IsNullOrEmpty(deleteCategories[2])) subcategoryFilter = deleteCategories[2];
                        // DexAsk returns 1 when the first button, "Yes", is chosen.
                        if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                        {
                            // Int32.Parse throws FormatException if the line field is not a whole
                            // number, so nothing is deleted and no history is resent.
                            var lineNumber = Int32.Parse(lineSequence);

                            if (NoteIndex.Value != 0)
                            {
                                Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, lineNumber);
                            }
                            else
                            {
                                Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteId.Value, lineNumber);
                            }

                            SendNotesHistory(this.GetType().FullName, TARGET);
                        }
                    }
                    break;

                case "SaveSingleNote":
                    var doc = new XmlDocument();
                    doc.LoadXml(messageText);
                    // Expects the document's last node to be an element with a LineNumber
                    // attribute. That element's last child must be a CDATA section holding the new
                    // note text.
                    var node = doc.LastChild as XmlElement;
                    var lineNumberText = node.Attributes["LineNumber"].Value;

                    var lineItemSequence = Int32.Parse(lineNumberText);
                    var aCData = node.LastChild as XmlCDataSection;
                    var change = aCData.InnerText;

                    // The update goes through the utility form's EnUpdateNote window. Its fields
                    // are filled with the note key, line, text and current user, and then its Save
                    // button's script is run. Record notes are keyed by NoteIndex and saved with
                    // LocalBtnSave. Window notes are keyed by NoteName, set from NoteId, and saved
                    // with LocalBtnSaveWin. The history is not resent after a save.
                    if (NoteIndex.Value != 0)
                    {
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = change;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteId.Value;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = change;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    break;
                default:
                   //do nothing
                    break;
            }
        }

        /// <summary>
        /// If the note window is already open when this add-in starts, its open handler is
        /// replayed. The handler and ShowNotesHistory never read the null sender and arguments.
        /// </summary>
        public void Recover()
        {
            //Shell Level code that tries to revcover if form is already open

            if (Dynamics.Forms.FormNote1.FormNote1.IsOpen)
            {
                this.LocalDummyWinPre_ValidateAfterOriginal(null, null);
            }

        }
    }
}
