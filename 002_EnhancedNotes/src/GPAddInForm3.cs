/*
 * Adds enhanced note behaviour to the FormNote3 note window when it runs in the web client, and
 * keeps a web client form in sync through custom messages. When the window's dummy field
 * validates, the add-in decides whether to clear the note and whether the delete button is
 * enabled. It then sends the note history, categories and subcategories to the web client. The
 * Attach button runs a two-pass flow driven by AttachState: the first click opens an options
 * dialog, and closing that dialog re-runs the button for the real attach. ProcessMessage handles
 * replies from the web client (filter changes, deletes and edits) and re-sends history as needed.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using EnhancedNotes.Properties;
using EnNotes = Microsoft.Dexterity.Applications.EnhancedNotes;

namespace EnhancedNotes
{
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public partial class GPAddInForm3 : EnhancedNotesAddIn, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        #region Variable Declarations

        #endregion

        #region Constructor

        public GPAddInForm3()
        {

        }

        #endregion

        #region Implementation of IDexterityAddIn

        /// <summary>
        ///  This method is called when your add-in is loaded.  It is used for setting up variables, window proxies, event handlers, etc.
        /// </summary>
        public void Initialize()
        {
            // Register Event Handlers
            RegisterEventHandlers();
            // Copies this window's field references into inherited members, which the handlers
            // below read; Initialize must run before any of those handlers fire.
            NoteIndex = Dynamics.Forms.FormNote3.FormNote3.NoteIndex;
            TextField = Dynamics.Forms.FormNote3.FormNote3.TextField;
            DisplayName = Dynamics.Forms.FormNote3.FormNote3.DisplayName;
            NoteId = Dynamics.Forms.FormNote3.FormNote3.NoteId;
        }
        /// <summary>
        /// Every message this class sends uses this as the destination and its own full type name
        /// as the source.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInForm3";

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // The proxy is held in a static field of the base class, and every SendMessage call
            // here goes through it.
            EnhancedNotesAddIn.proxy = proxy;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///  The method is used for registering any DEX events that you need to handle.
        /// </summary>
        private void RegisterEventHandlers()
        {
            // Validating the dummy field is the entry point that prepares the window and opens the
            // history on the web side.
            Dynamics.Forms.FormNote3.FormNote3.LocalDummyWinPre.ValidateAfterOriginal += new EventHandler(LocalDummyWinPre_ValidateAfterOriginal);
            Dynamics.Forms.FormNote3.FormNote3.AttachButton.ClickBeforeOriginal += new CancelEventHandler(AttachButton_ClickBeforeOriginal);
            Dynamics.Forms.FormNote3.FormNote3.CloseBeforeOriginal += new CancelEventHandler(FormNote3_CloseBeforeOriginal);
            // This hooks the form-level close, not the window close, so the web history view is
            // told to close when the whole form closes.
            Dynamics.Forms.FormNote3.CloseAfterOriginal += FormNote3_CloseAfterOriginal;
            Dynamics.Forms.FormNote3.FormNote3.WindowPrint.ClickBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            // Both the Print button and the window's print event go to one handler, which always
            // cancels the standard print.
            Dynamics.Forms.FormNote3.FormNote3.PrintBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            Dynamics.Forms.FormNote3.FormNote3.WindowHelp.ClickBeforeOriginal += new CancelEventHandler(WindowHelp_ClickBeforeOriginal);
            // Closing the options dialog drives the second pass of the attach flow.
            EnNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += EnNotesOptions_CloseAfterOriginal;
        }

        private void FormNote3_CloseAfterOriginal(object sender, EventArgs e)
        {
            // An empty payload is enough, because the description alone tells the web client to
            // close its history view.
            WCVstCustomMessage msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            EnhancedNotesAddIn.proxy.SendMessage(msg);
        }
        /// <summary>
        /// Clears both filters so the first history sent is unfiltered, then sends messages in this
        /// order: open, categories, subcategories and history.
        /// </summary>
        void ShowNotesHistory(object sender, EventArgs e)
        {
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            XmlDocument doc = new XmlDocument();
            XmlElement parent = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(parent);
            // Uses the display name when there is one and falls back to the note id, e.g. an empty
            // DisplayName with NoteId "X" gives <OpenNoteHistory ...>X</OpenNoteHistory>.
            parent.InnerText = string.IsNullOrEmpty(DisplayName.Value) ? NoteId.Value : DisplayName.Value;

            // The utility windows must be open before their setup and category fields are read;
            // they stay open until the last read below.
            if(!EnNotes.Forms.EnUtilityWindows.IsOpen) EnNotes.Forms.EnUtilityWindows.Open();
            // A bool's ToString yields "True" or "False", which becomes the attribute text.
            parent.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = EnNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            parent.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = EnNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();

            byte[] data = Encoding.UTF8.GetBytes(doc.OuterXml);
            WCVstCustomMessage msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);

            data = Encoding.UTF8.GetBytes(EnNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);
            // Subcategory text is read before the utility windows are closed on the next line.
            data = Encoding.UTF8.GetBytes(EnNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            EnNotes.Forms.EnUtilityWindows.Close();
            msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", data);
            EnhancedNotesAddIn.proxy.SendMessage(msg);

            SendNotesHistory(this.GetType().FullName, TARGET);
        }

        /// <summary>
        ///  Event Handler for local Form Validate
        /// </summary>
        private void LocalDummyWinPre_ValidateAfterOriginal(object sender, EventArgs e)
        {
            // Every handler that checks CanLaunch does nothing when it is false, which leaves the
            // standard behaviour untouched.
            if (!CanLaunch)
                return;
            bool clearNote = false;
            // Resets the attach flow on each load, so an unfinished ask from an earlier note does
            // not carry over.
            this.AttachState = AttachState.start;
            // A nonzero NoteIndex means a record note; zero means a window note keyed by NoteId.
            // The same split is used throughout.
            if (NoteIndex.Value != 0)
            {
                EnNotes.Procedures.EnCheckLastNote.Invoke(this.NoteIndex.Value, out clearNote);
            }
            else
            {
                EnNotes.Procedures.EnCheckLastNoteWin.Invoke(this.NoteId.Value, out clearNote);
            }
            // The text is captured before any clearing, so it holds the note as loaded.
            initialNoteText = Dynamics.Forms.FormNote3.FormNote3.TextField.Value;
            if (clearNote)
            {
                Dynamics.Forms.FormNote3.FormNote3.TextField.Clear();
                // The clear is not counted as a user edit, so the window is not marked changed by
                // it.
                Dynamics.Forms.FormNote3.FormNote3.IsChanged = false;
            }
            if(!EnNotes.Forms.EnUtilityWindows.IsOpen) EnNotes.Forms.EnUtilityWindows.Open();
            // The delete button follows the setup's AllowDelete flag each time the window loads.
            if (EnNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value) Dynamics.Forms.FormNote3.FormNote3.DeleteButton.Enable();
            else Dynamics.Forms.FormNote3.FormNote3.DeleteButton.Disable();
            EnNotes.Forms.EnUtilityWindows.Close();

            ShowNotesHistory(sender, e);
        }

        /// <summary>
        /// Event Handler for Click event of Attach button
        /// </summary>
        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;
            // With empty note text, no branch runs and the standard attach proceeds.
            if (!String.IsNullOrEmpty(TextField.Value))
            {
                if (AttachState == AttachState.start)
                {
                    if (NoteIndex.Value != 0) // Record Note
                    {
                        // If the stored note changed since the window opened, the user is warned.
                        // The attach is cancelled, the changed flag is reset so closing does not
                        // prompt, and the window closes.
                        if (HasRecordNoteChanged())
                        {
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Resources.RecordChangedError);
                            e.Cancel = true;
                            Dynamics.Forms.FormNote3.FormNote3.IsChanged = false;
                            Dynamics.Forms.FormNote3.FormNote3.Close();
                        }
                    }
                    else // Window Note
                    {
                        if (HasWindowNoteChanged())
                        {
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Resources.RecordChangedError);
                            e.Cancel = true;
                            Dynamics.Forms.FormNote3.FormNote3.IsChanged = false;
                            Dynamics.Forms.FormNote3.FormNote3.Close();
                        }
                    }
                    // The first pass always cancels the standard attach and shows the options
                    // dialog. Nothing is saved until the dialog closes and triggers the second
                    // pass.
                    if (!e.Cancel)
                    {
                        if(!EnNotes.Forms.EnUtilityWindows.IsOpen) EnNotes.Forms.EnUtilityWindows.Open();
                        e.Cancel = true;
                        AttachState = AttachState.asking;
                        EnNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                    }
                }
                else if (AttachState == AttachState.asking)
                {
                    // A false LocalResult means the dialog was cancelled; the state returns to
                    // start so the next click asks again.
                    if (!EnNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value) // Cancel
                    {
                        e.Cancel = true;
                        AttachState = AttachState.start;
                    }
                    else
                    {
                        if (NoteIndex.Value != 0) // Record Note
                        {
                            // AddRecordNote may set e.Cancel. If it stays false, the standard
                            // attach runs on this same pass and the state becomes processed.
                            AddRecordNote(e);
                            if (e.Cancel)
                            {
                                AttachState = AttachState.start;
                            }
                            else
                            {
                                AttachState = AttachState.processed;
                            }
                        }
                        else // Window Note
                        {
                            AddWindowNote(e);
                            if (e.Cancel)
                            {
                                AttachState = AttachState.start;
                            }
                            else
                            {
                                AttachState = AttachState.processed;
                            }
                        }
                    }
                    // Closes the utility windows opened in the first pass.
                    EnNotes.Forms.EnUtilityWindows.Close();
                }
            }
        }
        private void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch)
                return;
            // Only acts while an ask is pending. RunValidate re-enters
            // AttachButton_ClickBeforeOriginal, which now takes the asking branch.
            if (AttachState == AttachState.asking)
            {
                Dynamics.Forms.FormNote3.FormNote3.AttachButton.RunValidate();
                EnNotes.Forms.EnUtilityWindows.Close();
            }
        }
        /// <summary>
        /// Event Handler for Form CloseBeforeOriginal
        /// </summary>
        private void FormNote3_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;
            // If window has been changed but note text is empty, clear window's IsChanged flag, so CanClose = True
            if (Dynamics.Forms.FormNote3.FormNote3.IsChanged && String.IsNullOrEmpty(Dynamics.Forms.FormNote3.FormNote3.TextField.Value))
            {
                Dynamics.Forms.FormNote3.FormNote3.IsChanged = false;
            }
        }

        private void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch)
                return;
            // Prints the enhanced report for a record note or a window note in place of the
            // standard print.
            if (NoteIndex.Value != 0)
            {
                EnNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteId.Value);
            }
            else
            {
                EnNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteId.Value, DisplayName.Value);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Leaves e.Cancel unset, so the standard help still runs.
        /// </summary>
        private void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Every message clears both filters first, so each message's values alone define the
        /// filter for the history it triggers.
        /// </summary>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            string message = Encoding.UTF8.GetString(msg.Data);
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            switch (msg.Description)
            {
                case "CategoryChanged":
                    categoryFilter = message;
                    SendNotesHistory(this.GetType().FullName, TARGET);
                    break;
                case "SubcategoryChanged":
                    // The payload is "category,subcategory". For example, "Cat," gives parts
                    // ["Cat", ""], which sets only the category filter. Any part count other than
                    // 2 sends nothing.
                    string[] parts = message.Split(",".ToCharArray());
                    if (parts.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(parts[0]))
                            categoryFilter = parts[0];
                        if (!string.IsNullOrEmpty(parts[1]))
                            subcategoryFilter = parts[1];
                        SendNotesHistory(this.GetType().FullName, TARGET);
                    }
                    break;
                case "DeleteSingleNote":
                    parts = message.Split(",".ToCharArray());
                    if (parts.Length == 3)
                    {
                        string lineNumber = parts[0];
                        if (!string.IsNullOrEmpty(parts[1]))
                            categoryFilter = parts[1];
                        if (!string.IsNullOrEmpty(parts[2]))
                            subcategoryFilter = parts[2];
                        // Only a result of 1 from the Yes/No prompt deletes the line and re-sends
                        // history; otherwise nothing is sent.
                        if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Resources.NoteHistory_DeletePrompt, "Yes", "No", "") == 1)
                        {
                            int iLineNumber = int.Parse(lineNumber);
                            if (NoteIndex.Value != 0) // Record Note
                            {
                                EnNotes.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, iLineNumber);
                            }
                            else // Window Note
                            {
                                EnNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteId.Value, iLineNumber);
                            }
                            SendNotesHistory(this.GetType().FullName, TARGET);
                        }
                    }
                    break;
                case "SaveSingleNote":
                    // The payload is XML whose last node is an element with a LineNumber
                    // attribute; that element's last child is a CDATA section holding the edited
                    // text.
                    var doc = new XmlDocument();
                    doc.LoadXml(message);
                    var parent = doc.LastChild as XmlElement;
                    int LineNumber = int.Parse(parent.Attributes["LineNumber"].Value);

                    var child = parent.LastChild as XmlCDataSection;
                    string NoteTextSelected = child.InnerText;

                    if (NoteIndex.Value != 0)
                    {
                        // Fills the utility window's update-note fields and validates its save
                        // button to store the edit. The record variant keys by NoteIndex and uses
                        // LocalBtnSave, while the window variant keys by NoteId and uses
                        // LocalBtnSaveWin.
                        EnNotes.Forms.EnUtilityWindows.Open();
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = LineNumber;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = NoteTextSelected;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        EnNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        EnNotes.Forms.EnUtilityWindows.Open();
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteId.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = LineNumber;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = NoteTextSelected;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        EnNotes.Forms.EnUtilityWindows.Close();
                    }
                    // No history is re-sent after a save.
                    break;
            }
        }

        public void Recover()
        {
            if (Dynamics.Forms.FormNote3.FormNote3.IsOpen)
            {
                // Replays the load handler while the window is still open, which re-sends the
                // history and category messages. The null arguments are only passed through to
                // ShowNotesHistory, which does not use them.
                LocalDummyWinPre_ValidateAfterOriginal(null, null);
            }

        }

        /// <summary>
        /// The attach flow moves from start to asking when the dialog opens. From asking it goes to
        /// processed when the attach succeeds, or back to start when it is cancelled.
        /// </summary>
        public AttachState AttachState
        {
            get { return attachState; }
            set { attachState = value; }
        }
        AttachState attachState;
    }
}
