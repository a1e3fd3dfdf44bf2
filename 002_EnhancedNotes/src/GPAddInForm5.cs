/*
 * Extends the FormNote5 notes window in the web client with a note history view and a confirmation
 * step before text is attached. When the window is prepared, the code resets the attach state, may
 * clear the text field, sets the delete button from setup, and sends the web-client side a
 * sequence of custom messages that opens and fills the history. Attach clicks run as a two-pass
 * state machine: the first click is cancelled while an options window is shown, and closing that
 * window re-validates the button so the second pass either adds the note or backs out. Messages
 * coming back from the web client change the category filters, delete a history line or save an
 * edited one, each reading the note references bound in Initialize. EnUtilityWindows is opened
 * before its fields are read or written and closed afterwards.
 */
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary; 
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using System;
using System.ComponentModel;
using System.Text;
using System.Xml;

namespace EnhancedNotes
{
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public partial class GPAddInForm5 : EnhancedNotesAddIn, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Receiver named in the target slot of every message sent here; the sender slot is always
        /// this class's full type name.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInForm5";
        /// <summary>
        /// Attach flow position: start after the window is prepared or a pass is abandoned, asking
        /// while the options window is pending, processed once a note was added, after which attach
        /// clicks pass through to the original.
        /// </summary>
        private AttachState attachState;
        public AttachState AttachState { get => attachState; set => attachState = value; }

        /// <summary>
        /// Handlers are registered first, then the inherited NoteIndex, TextField, DisplayName and
        /// NoteId references are pointed at FormNote5's fields, so every handler below reads this
        /// window through them.
        /// </summary>
        public void Initialize()
        {
            RegisterEventHandlers();
            NoteIndex = Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.NoteIndex;
            TextField = Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.TextField;
            DisplayName = Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.DisplayName;
            NoteId = Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.NoteId;
        }

        /// <summary>
        /// The proxy goes into a static field of the base class, so it is shared by every add-in
        /// derived from it and the latest call replaces it; every SendMessage here depends on this
        /// having run.
        /// </summary>
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            EnhancedNotesAddIn.proxy = proxy;
        }

        /// <summary>
        /// The print button and the window's own print event both go to one handler, and the
        /// options window's close is hooked so the attach flow can resume after it.
        /// </summary>
        private void RegisterEventHandlers()
        {
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.LocalDummyWinPre.ValidateAfterOriginal +=
                new EventHandler(LocalDummyWinPre_ValidateAfterOriginal);
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.AttachButton.ClickBeforeOriginal +=
                new CancelEventHandler(AttachButton_ClickBeforeOriginal);
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.CloseBeforeOriginal += 
                new CancelEventHandler(FormNote5_CloseBeforeOriginal);
            // Unlike the other hooks, this close event is taken from the form object rather than
            // from the FormNote5 window.
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.CloseAfterOriginal += 
                new EventHandler(FormNote5_CloseAfterOriginal);
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.WindowPrint.ClickBeforeOriginal += 
                new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.PrintBeforeOriginal +=
                new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.WindowHelp.ClickBeforeOriginal +=
                new CancelEventHandler(WindowHelp_ClickBeforeOriginal);
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += 
                new EventHandler(EnNotesOptions_CloseAfterOriginal);
        }

        /// <summary>
        /// Tells the web-client side to close its history view; the message carries an empty
        /// payload.
        /// </summary>
        private void FormNote5_CloseAfterOriginal(object sender, EventArgs e)
        {
            WCVstCustomMessage message = new WCVstCustomMessage(GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(message);
        }
        /// <summary>
        /// Clears both filters so the history starts unfiltered, then sends in order:
        /// OpenNotesHistory, the category list, the subcategory list and the history itself through
        /// SendNotesHistory.
        /// </summary>
        private void ShowNotesHistory(object sender, EventArgs e)
        {
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            XmlDocument document = new XmlDocument();
            // The payload looks like <OpenNoteHistory AllowEdit="True"
            // AllowDelete="False">title</OpenNoteHistory>; the title is DisplayName, or NoteId
            // when DisplayName is null or empty, and the flags are bool.ToString values read from
            // setup.
            XmlElement root = document.CreateElement("OpenNoteHistory");
            document.AppendChild(root);
            root.InnerText = string.IsNullOrEmpty(DisplayName.Value) ? NoteId.Value : DisplayName.Value;
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen) Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            root.Attributes.Append(document.CreateAttribute("AllowEdit")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            root.Attributes.Append(document.CreateAttribute("AllowDelete")).Value = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();
            byte[] data = Encoding.UTF8.GetBytes(document.OuterXml);
            WCVstCustomMessage message = new WCVstCustomMessage(GetType().FullName, TARGET, "OpenNotesHistory", data);
            proxy.SendMessage(message);
            // Category and subcategory lists go out as the raw UTF-8 text of the utility window
            // fields, with no XML wrapping.
            data = Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            message = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(message);
            data = Encoding.UTF8.GetBytes(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            // The subcategory text is already copied into data, so closing the utility window here
            // does not change the message sent next.
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            message = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(message);
            SendNotesHistory(GetType().FullName, TARGET);
        }

        /// <summary>
        /// Runs after the original validate of LocalDummyWinPre and does nothing unless CanLaunch
        /// is true; it resets the attach flow, asks a check procedure whether the text should be
        /// cleared, records the loaded text, sets the delete button and finally sends the history.
        /// </summary>
        private void LocalDummyWinPre_ValidateAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            bool clearNote = false;
            this.AttachState = AttachState.start;
            // A non-zero NoteIndex selects the record-note procedure; zero means a window note
            // looked up by NoteId. The same split recurs in the attach, print, delete and save
            // paths.
            if (NoteIndex.Value != 0)
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin.Invoke(NoteId.Value, out clearNote);
            }
            // Captured before any clearing, so initialNoteText holds the text as it stood when the
            // window was prepared.
            initialNoteText = Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.TextField.Value;
            if (clearNote)
            {
                // IsChanged is reset after clearing so the emptied field is not treated as an edit
                // by the window.
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.TextField.Clear();
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsChanged = false;
            }
            if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen) Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value) 
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.DeleteButton.Enable(); 
            else 
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.DeleteButton.Disable();
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            ShowNotesHistory(sender, e);
        }
        /// <summary>
        /// Acts only when CanLaunch is true and the text field has content; leaving e.Cancel unset
        /// lets the original attach run, which is what happens in the processed state.
        /// </summary>
        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen) Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                // First pass: if the underlying note changed since loading, warn, cancel and close
                // the window; otherwise cancel this click, move to asking and show the options, so
                // the real attach happens on a later pass.
                if (this.AttachState == AttachState.start)
                {
                    //If the record is changed, ask to re-enter the info and Cancel
                    if (NoteIndex.Value != 0)
                    {
                        if (HasRecordNoteChanged())
                        {
                            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Properties.Resources.RecordChangedError);
                            e.Cancel = true;
                            // IsChanged is cleared before the close so the typed text is not
                            // handled as a pending change.
                            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsChanged = false;
                            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.Close();
                        }
                    }
                    else
                    {
                        if (HasWindowNoteChanged())
                        {
                            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Properties.Resources.RecordChangedError);
                            e.Cancel = true;
                            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsChanged = false;
                            Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.Close();
                        }
                    }
                    if (!e.Cancel)
                    {
                        // Cancelling keeps the original attach from running while the options are
                        // pending; EnNotesOptions_CloseAfterOriginal re-validates the button to
                        // start the second pass.
                        e.Cancel = true;
                        this.AttachState = AttachState.asking;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                    }
                }
                else if (this.AttachState == AttachState.asking)
                {
                    // Second pass: a false LocalResult backs out to start with the click
                    // cancelled; otherwise the add helper runs, a cancel set by it returns to
                    // start, and success moves to processed.
                    if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        this.AttachState = AttachState.start;
                    }
                    else
                    {
                        if (NoteIndex.Value != 0)
                        {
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
                    Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                }
            }
        }
        /// <summary>
        /// When the options window closes during the asking state, running the attach button's
        /// validate drives the second pass of AttachButton_ClickBeforeOriginal; in any other state
        /// the close is ignored.
        /// </summary>
        private void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            if (this.AttachState == AttachState.asking)
            {
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.AttachButton.RunValidate();
                Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
            }
        }
        /// <summary>
        /// A window marked changed but holding empty text is reset to unchanged before the original
        /// close runs, so an emptied note is not handled as a modification.
        /// </summary>
        private void FormNote5_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            if (Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsChanged &&
                string.IsNullOrEmpty(Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.TextField.Value))
                Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsChanged = false;
        }
        /// <summary>
        /// Replaces standard printing: the record or window notes report runs and e.Cancel stops
        /// the original print, for both the print button and the window's print event.
        /// </summary>
        private void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;
            if (NoteIndex.Value != 0)
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteId.Value);
            else
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteId.Value, DisplayName.Value);
            e.Cancel = true;
        }
        /// <summary>
        /// Leaves e.Cancel unset, so help clicks keep their original behavior.
        /// </summary>
        private void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// The payload is decoded as UTF-8 and both filters are cleared first, so a filter not
        /// restated in a message is dropped before the history is resent; unknown descriptions fall
        /// to default and are ignored.
        /// </summary>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            string messageText = Encoding.UTF8.GetString(msg.Data);
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            switch (msg.Description)
            {
                // Add the word category to the filter and re - get and send the updated list
                case "CategoryChanged":
                    categoryFilter = messageText;
                    SendNotesHistory(GetType().FullName, TARGET);
                    break;
                // Add the word subcategory to the filter and re-get and send the updated list
                case "SubcategoryChanged":
                    // Payload is category,subcategory: "Sales,Followup" sets both, while
                    // ",Followup" leaves the category empty. Any other part count, including a
                    // value that itself contains a comma, is ignored and nothing is resent.
                    string[] categorySubcategory = messageText.Split(",".ToCharArray());
                    if (categorySubcategory.Length == 2) // Just in case we receive category and subcategory together
                    {
                        if (!string.IsNullOrEmpty(categorySubcategory[0])) categoryFilter = categorySubcategory[0];
                        if (!string.IsNullOrEmpty(categorySubcategory[1])) subcategoryFilter = categorySubcategory[1];
                        SendNotesHistory(GetType().FullName, TARGET);
                    }
                    break;
                // Delete button was clicked with an item selected
                case "DeleteSingleNote":
                    string[] lineNumberCategorySubcategory = messageText.Split(",".ToCharArray());
                    if (lineNumberCategorySubcategory.Length == 3)
                    {
                        string lineNumber = lineNumberCategorySubcategory[0];
                        //preserve the categoryFilter and subcategoryFilter
                        if (!string.IsNullOrEmpty(lineNumberCategorySubcategory[1])) categoryFilter = lineNumberCategorySubcategory[1];
                        if (!string.IsNullOrEmpty(lineNumberCategorySubcategory[2])) subcategoryFilter = lineNumberCategorySubcategory[2];

                        // Only a result of 1, matching the Yes button passed first, deletes the
                        // line; any other answer leaves the history untouched and nothing is
                        // resent.
                        if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                        {
                            // int.Parse throws when the line part is not an integer.
                            int line = int.Parse(lineNumber);
                            if (NoteIndex.Value != 0)
                            {
                                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, line);
                            }
                            else
                            {
                                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteId.Value, line);
                            }
                            SendNotesHistory(GetType().FullName, TARGET);
                        }
                    }
                    break;
                // User is editing some text and has clicked save
                case "SaveSingleNote":
                    // Expected payload: the last node is an element carrying a LineNumber
                    // attribute whose last child is a CDATA section with the new text, for example
                    // <Note LineNumber="2"><![CDATA[text]]></Note>.
                    XmlDocument document = new XmlDocument();
                    // A null XmlResolver stops LoadXml from resolving external DTDs or entities.
                    document.XmlResolver = null;
                    document.LoadXml(messageText);
                    // If the last node is not an element, or its last child is not CDATA, the as
                    // casts yield null and the following member access throws.
                    XmlElement element = document.LastChild as XmlElement;
                    int lineItemSequence = int.Parse(element.Attributes["LineNumber"].Value);
                    XmlCDataSection cdataSection = element.LastChild as XmlCDataSection;
                    string text = cdataSection.InnerText;

                    if (NoteIndex.Value != 0)
                    {
                        // The update works by filling EnUpdateNote's fields and validating its
                        // save button; record notes are keyed by NoteIndex, and the current user
                        // name is stored with the text.
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = text;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;

                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
                        // Window notes are keyed by NoteName taken from NoteId and saved through
                        // the separate LocalBtnSaveWin button.
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteId.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = text;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// If the note window is still open, re-runs the preparation handler with null arguments,
        /// which resets the attach state and sends the whole history sequence again; neither that
        /// handler nor ShowNotesHistory reads sender or e.
        /// </summary>
        public void Recover()
        {
            if (Microsoft.Dexterity.Applications.Dynamics.Forms.FormNote5.FormNote5.IsOpen)
            {
                LocalDummyWinPre_ValidateAfterOriginal(null,null);
            }
        }
    }
}
