/*
 * Connects the web-client note window to the enhanced notes features. It hooks events of the note
 * window and the options window, keeps a small attach state machine, and exchanges custom messages
 * with the web-client component named in TARGET. Initialize must run first to register the
 * handlers and cache the window fields that every handler reads. InitializeMessaging supplies the
 * shared proxy used for every outgoing message. Opening the window fills the history panel,
 * attaching moves through start, asking and processed across two clicks, and incoming messages
 * filter, delete or save history lines and then resend the notes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using EnhancedNotes.Properties;
using EnhancedNotesApp = Microsoft.Dexterity.Applications.EnhancedNotes;

namespace EnhancedNotes
{
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public partial class GPAddInForm2 : EnhancedNotesAddIn, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Receiver name placed on every outgoing custom message, so the web client routes them all
        /// to the same component.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInForm2";
        #region Properties

        /// <summary>
        /// Tracks where an attach is: start after the window opens or a refused attach, asking
        /// while the options dialog is up, processed once the note was added.
        /// </summary>
        private AttachState _attachState;
        public AttachState AttachState
        {
            get { return _attachState; }
            set { _attachState = value; }
        }

        #endregion
        /// <summary>
        /// Handlers are registered before the field references below are cached, but none of them
        /// can fire until the note window raises events, by which time these properties are set.
        /// </summary>
        public void Initialize()
        {
            RegisterEventHandlers();

            // A non-zero NoteIndex marks a note tied to a record; zero means a window note
            // identified by NoteId, and every handler below branches on this.
            NoteIndex = Dynamics.Forms.FormNote2.FormNote2.NoteIndex;
            TextField = Dynamics.Forms.FormNote2.FormNote2.TextField;
            DisplayName = Dynamics.Forms.FormNote2.FormNote2.DisplayName;
            NoteId = Dynamics.Forms.FormNote2.FormNote2.NoteId;
        }

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // Stored on the shared base class, so every handler and SendNotesHistory sends through
            // this one proxy; sending before this call has nothing to send through.
            EnhancedNotesAddIn.proxy = proxy;
        }

        private void RegisterEventHandlers()
        {
            Dynamics.Forms.FormNote2.FormNote2.LocalDummyWinPre.ValidateAfterOriginal += new EventHandler(LocalDummyWinPre_ValidateAfterOriginal);
            Dynamics.Forms.FormNote2.FormNote2.AttachButton.ClickBeforeOriginal += new CancelEventHandler(AttachButton_ClickBeforeOriginal);
            Dynamics.Forms.FormNote2.FormNote2.CloseBeforeOriginal += new CancelEventHandler(FormNote2_CloseBeforeOriginal);
            Dynamics.Forms.FormNote2.CloseAfterOriginal += new EventHandler(FormNote2_CloseAfterOriginal);
            Dynamics.Forms.FormNote2.FormNote2.WindowPrint.ClickBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Dynamics.Forms.FormNote2.FormNote2.PrintBeforeOriginal += new CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Dynamics.Forms.FormNote2.FormNote2.WindowHelp.ClickBeforeOriginal += new CancelEventHandler(WindowHelp_ClickBeforeOriginal);
            EnhancedNotesApp.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new EventHandler(EnNotesOptions_CloseAfterOriginal);
        }

        /// <summary>
        /// Sends an empty payload because the web client only needs the command to close its
        /// history panel when the note window closes.
        /// </summary>
        private void FormNote2_CloseAfterOriginal(object sender, System.EventArgs e)
        {
            WCVstCustomMessage message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(message);
        }

        /// <summary>
        /// Sends four things in order: the open command, the category list, the subcategory list,
        /// and then the notes. Both filters are cleared first so the panel opens on the unfiltered
        /// history.
        /// </summary>
        private void ShowNotesHistory(object sender, System.EventArgs e)
        {
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            XmlDocument xDoc = new XmlDocument();
            XmlElement xDocElement = xDoc.CreateElement("OpenNoteHistory");
            xDoc.AppendChild(xDocElement);
            // Falls back to NoteId when DisplayName is empty, so the panel title is never blank as
            // long as NoteId has a value.
            xDocElement.InnerText = string.IsNullOrEmpty(DisplayName.Value) ? NoteId.Value : DisplayName.Value;
            // The utility windows must be open before their setup, category and subcategory fields
            // are read; they are closed again only after the subcategory text is taken.
            if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen)
                EnhancedNotesApp.Forms.EnUtilityWindows.Open();
            // bool.ToString yields "True" or "False", which is what the web client receives in
            // these attributes.
            xDocElement.Attributes.Append(xDoc.CreateAttribute("AllowEdit")).Value = EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            xDocElement.Attributes.Append(xDoc.CreateAttribute("AllowDelete")).Value = EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(xDoc.OuterXml);

            WCVstCustomMessage message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", data);
            proxy.SendMessage(message);

            // Get categories
            data = System.Text.Encoding.UTF8.GetBytes(EnhancedNotesApp.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(message);

            // Get subcategories
            data = System.Text.Encoding.UTF8.GetBytes(EnhancedNotesApp.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            EnhancedNotesApp.Forms.EnUtilityWindows.Close();
            message = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(message);

            // get notes
            SendNotesHistory(this.GetType().FullName, TARGET);
        }

        /// <summary>
        /// Runs each time the note window is prepared, and also from Recover. It resets the attach
        /// state, decides whether to clear the loaded note, sets the delete button from setup, and
        /// then pushes the history to the web client.
        /// </summary>
        private void LocalDummyWinPre_ValidateAfterOriginal(object sender, System.EventArgs e)
        {
            if (!CanLaunch)
            {
                return;
            }

            bool clearNote = false;

            // Any half-finished attach from an earlier note is discarded here, so the next Attach
            // click starts with the change check.
            AttachState = AttachState.start;

            if (NoteIndex.Value != 0)
            {
                // The procedure reports through clearNote whether the note window's text should be
                // emptied; the record and window variants take the index and the name
                // respectively.
                EnhancedNotesApp.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                EnhancedNotesApp.Procedures.EnCheckLastNoteWin.Invoke(NoteId.Value, out clearNote);
            }

            // Captured before any clearing, so it holds the note text exactly as the window loaded
            // it.
            initialNoteText = Dynamics.Forms.FormNote2.FormNote2.TextField.Value;

            if (clearNote)
            {
                Dynamics.Forms.FormNote2.FormNote2.TextField.Clear();
                // Without this, clearing the field would mark the window changed and prompt to
                // save on close.
                Dynamics.Forms.FormNote2.FormNote2.IsChanged = false;
            }

            if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen)
            {
                EnhancedNotesApp.Forms.EnUtilityWindows.Open();
            }

            // The delete button follows the AllowDelete setup flag, which is the same flag sent to
            // the web client as the AllowDelete attribute.
            if (EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                Dynamics.Forms.FormNote2.FormNote2.DeleteButton.Enable();
            else
                Dynamics.Forms.FormNote2.FormNote2.DeleteButton.Disable();
            EnhancedNotesApp.Forms.EnUtilityWindows.Close();

            ShowNotesHistory(sender, e);
        }

        /// <summary>
        /// Attaching takes two passes through this handler. The first click, in start state, checks
        /// for conflicting changes, cancels the original attach and opens the options dialog. The
        /// second pass, triggered when that dialog closes in asking state, reads the user's choice
        /// and adds the note or resets. With an empty text field the original attach runs
        /// untouched.
        /// </summary>
        private void AttachButton_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
            {
                return;
            }

            // if there is any text in note area
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (AttachState == AttachState.start)
                {
                    #region Check for Record or Window

                    if (NoteIndex.Value != 0)
                    {
                        // If the stored note changed since the window loaded it, the user is
                        // warned and the window closes without a save prompt instead of attaching.
                        if (HasRecordNoteChanged())
                        {
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Resources.RecordChangedError);

                            e.Cancel = true;
                            Dynamics.Forms.FormNote2.FormNote2.IsChanged = false;
                            Dynamics.Forms.FormNote2.FormNote2.Close();
                        }
                    }
                    else
                    {
                        if (HasWindowNoteChanged())
                        {
                            Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(Resources.RecordChangedError);

                            e.Cancel = true;
                            Dynamics.Forms.FormNote2.FormNote2.IsChanged = false;
                            Dynamics.Forms.FormNote2.FormNote2.Close();
                        }
                    }

                    #endregion Check for Record or Window

                    if (!e.Cancel)
                    {
                        if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen)
                        {
                            EnhancedNotesApp.Forms.EnUtilityWindows.Open();
                        }

                        // The original attach is always cancelled on this first pass; the real
                        // attach happens only on the second pass after the options dialog answers.
                        e.Cancel = true;
                        this.AttachState = AttachState.asking;

                        EnhancedNotesApp.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                    }
                }
                else if (AttachState == AttachState.asking)
                {
                    // LocalResult false means the user declined in the options dialog, so the
                    // attach is cancelled and the next click starts over.
                    if(!EnhancedNotesApp.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        AttachState = AttachState.start;
                    }
                    else
                    {
                        if (NoteIndex.Value != 0)
                        {
                            // AddRecordNote and AddWindowNote may set e.Cancel themselves; that
                            // outcome decides whether the state returns to start or becomes
                            // processed.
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

                    EnhancedNotesApp.Forms.EnUtilityWindows.Close();
                 }
            }
        }

        /// <summary>
        /// Closing the options dialog while asking re-runs the Attach button's validation, which
        /// drives the second pass of AttachButton_ClickBeforeOriginal with the user's answer.
        /// </summary>
        private void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch)
            {
                return;
            }

            if (AttachState == AttachState.asking)
            {
                Dynamics.Forms.FormNote2.FormNote2.AttachButton.RunValidate();
                EnhancedNotesApp.Forms.EnUtilityWindows.Close();
            }
        }

        private void FormNote2_CloseBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Even if the main window text area is empty, if the note window is open and changes have been made the user will be prompted to save. 
            // This code sets the note window to 'not changed' if it is empty.
            if (!CanLaunch)
            {
                return;
            }

            if (Dynamics.Forms.FormNote2.FormNote2.IsChanged && string.IsNullOrEmpty(Dynamics.Forms.FormNote2.FormNote2.TextField.Value))
            {
                Dynamics.Forms.FormNote2.FormNote2.IsChanged = false;
            }
        }

        /// <summary>
        /// Also hooked to the window's print event, so both the print button and printing the
        /// window run the enhanced report instead of the standard one.
        /// </summary>
        private void WindowPrint_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
            {
                return;
            }

            if (NoteIndex.Value != 0)
            {
                EnhancedNotesApp.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteId.Value);
            }
            else
            {
                EnhancedNotesApp.Procedures.EnhancedWindowNotesReport.Invoke(NoteId.Value, DisplayName.Value);
            }

            // Cancelling stops the original print after the enhanced report has run.
            e.Cancel = true;

        }

        private void WindowHelp_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles requests from the web-client history panel. Both filters are cleared before each
        /// message, so a filter only applies if the incoming payload supplies it again.
        /// </summary>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            string data = System.Text.Encoding.UTF8.GetString(msg.Data);
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            switch (msg.Description)
            {
                case "CategoryChanged":
                    // The whole payload is the category name, so a name containing a comma is kept
                    // intact here.
                    categoryFilter = data;
                    SendNotesHistory(this.GetType().FullName, TARGET);
                    break;

                case "SubcategoryChanged":
                    #region SubcategoryChanged

                    // Payload is "category,subcategory"; for example "Sales,Phone" sets both
                    // filters, and ",Phone" leaves the category filter empty. Any other number of
                    // parts sends nothing back.
                    string[] filters = data.Split(",".ToCharArray());

                    if (filters.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(filters[0])) categoryFilter = filters[0];
                        if (!string.IsNullOrEmpty(filters[1])) subcategoryFilter = filters[1];
                        SendNotesHistory(this.GetType().FullName, TARGET);
                    }
                    #endregion
                    break;

                case "DeleteSingleNote":
                    #region DeleteSingleNote

                    filters = data.Split(",".ToCharArray());

                    if (filters.Length == 3)
                    {
                        string LineNumber = filters[0];
                        if (!string.IsNullOrEmpty(filters[1])) categoryFilter = filters[1];
                        if (!string.IsNullOrEmpty(filters[2])) subcategoryFilter = filters[2];

                        // confirm deletion and delete single note
                        if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                        {
                            // Int32.Parse throws a FormatException if the first part is not a
                            // whole number.
                            Int32 Ln = Int32.Parse(LineNumber);

                            if (NoteIndex.Value != 0)
                            {
                                EnhancedNotesApp.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, Ln);
                            }
                            else
                            {
                                EnhancedNotesApp.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteId.Value, Ln);
                            }

                            SendNotesHistory(this.GetType().FullName, TARGET);
                        }
                    }
                    #endregion
                    break;

                case "SaveSingleNote":
                    #region SaveSingleNote

                    XmlDocument doc = new XmlDocument();
                    // With a null resolver, LoadXml does not fetch external entities or DTDs
                    // referenced by the incoming text.
                    doc.XmlResolver = null;
                    doc.LoadXml(data);
                    // Expects the document's last node to be an element carrying a LineNumber
                    // attribute and ending in a CDATA section with the note text; any other shape
                    // makes these casts yield null.
                    XmlElement xmlDocElement = doc.LastChild as XmlElement;

                    Int32 lineItemSequence = Int32.Parse(xmlDocElement.Attributes["LineNumber"].Value);
                    XmlCDataSection pCDataSec = xmlDocElement.LastChild as XmlCDataSection;
                    string pData = pCDataSec.InnerText;
                    if (NoteIndex.Value != 0)
                    {

                        // The update window's fields are filled and its save button validated to
                        // perform the save; the record branch keys the update by NoteIndex, the
                        // window branch by note name.
                        EnhancedNotesApp.Forms.EnUtilityWindows.Open();
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = pData;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;

                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        EnhancedNotesApp.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {

                        EnhancedNotesApp.Forms.EnUtilityWindows.Open();
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteId.Value;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineItemSequence;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = pData;
                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;

                        EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        EnhancedNotesApp.Forms.EnUtilityWindows.Close();
                    }
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// If the note window is still open, re-running the preparation handler with null arguments
        /// rebuilds the attach state and resends the history panel.
        /// </summary>
        public void Recover()
        {
            if (Dynamics.Forms.FormNote2.FormNote2.IsOpen)
            {
                this.LocalDummyWinPre_ValidateAfterOriginal(null, null);
            }
        }
    }
}
