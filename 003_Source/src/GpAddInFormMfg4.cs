/*
 * Connects the Manufacturing note entry window to a web client host add-in by hooking the window's
 * events, keeping the state of the note being edited, and trading custom messages with the host
 * through the shared proxy. Initialize must run to hook events and seed the note fields, and
 * InitializeMessaging must supply the proxy before any handler sends a message. When the note
 * index validates, the add-in checks the last note, sets the delete button, and sends the host the
 * history window, its category lists and the notes. The OK button runs a two-pass attach flow
 * driven by AttachState and the options window closing. Messages from the host filter the history
 * or delete or save one note line.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Microsoft.Dexterity.Applications.ManufacturingDictionary;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using EnNotes = Microsoft.Dexterity.Applications.EnhancedNotes;

namespace EnhancedNotes
{
    /// <summary>
    /// The attribute limits this add-in to the web client platform.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg4 : EnhancedNotesAddInMfg, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Moves from start to asking on the first OK click with text, then back to start or on to
        /// processed; every note index validation resets it to start.
        /// </summary>
        public AttachState AttachState { get; set; }
        /// <summary>
        /// Receiver id put on every outgoing message; the sender id is always this type's full
        /// name.
        /// </summary>
        readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInFormMfg4";

        /// <summary>
        /// Initializes the AddIn instance.
        /// Note that at this point, the instance has not been associated with a native
        /// GP window yet. For this reason, API calls that involve a GP window cannot
        /// be used here.
        /// </summary>
        public void Initialize()
        {
            // Events are hooked before the note fields are set; the handlers only read those
            // fields when the window fires events later.
            RegisterEventHandlers();

            // A zero index sends every handler down its window-level branch, keyed by NoteName
            // instead of the index.
            NoteIndex = new FieldWithEvents<decimal>(0);
            NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            // The attach handler reads this field to decide whether there is any text to attach.
            TextField = Manufacturing.Forms.MfgNotes4.NoteEntry.NoteText;
        }
        /// <summary>
        /// Provides the proxy object to allow for sending messages
        /// between the VST AddIn and the host WC Addin.
        /// </summary>
        /// <param name="proxy">
        /// Object to submit custom messages to the host WC Addin
        /// </param>
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // The proxy is assigned through the base type name, so it is a static shared by every
            // instance that uses it.
            EnhancedNotesAddInMfg.proxy = proxy;
        }
        /// <summary>
        /// Registers the event handler for the AddIn being developed.
        /// </summary>
        private void RegisterEventHandlers()
        {
            Manufacturing.Forms.MfgNotes4.NoteEntry.NoteIndex.ValidateAfterOriginal += new System.EventHandler(this.NoteIndex_ValidateAfterOriginal);
            Manufacturing.Forms.MfgNotes4.NoteEntry.OkButton.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(this.AttachButton_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes4.NoteEntry.CloseBeforeOriginal += new System.ComponentModel.CancelEventHandler(MfgNotes4_CloseBeforeOriginal);
            Manufacturing.Forms.MfgNotes4.CloseAfterOriginal += new System.EventHandler(MfgNotes4_CloseAfterOriginal);
            Manufacturing.Forms.MfgNotes4.NoteEntry.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            // The print event and the print button share one handler, so both routes run the
            // Enhanced Notes report and cancel the window's own print.
            Manufacturing.Forms.MfgNotes4.NoteEntry.PrintBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowPrint_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes4.NoteEntry.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowHelp_ClickBeforeOriginal);
            // The options window closing is what starts the second pass of the attach flow.
            EnNotes.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new System.EventHandler(EnNotesOptions_CloseAfterOriginal);
        }

        void MfgNotes4_CloseAfterOriginal(object sender, EventArgs e)
        {
            // The message carries an empty payload; its description alone tells the host to close
            // the history view.
            WCVstCustomMessage responseMessage = new WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(responseMessage);
        }

        private void ShowNotesHistory(object sender, EventArgs e)
        {
            // Filters are cleared so the first history sent for a note shows every category.
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            //open window stream and send it to the web client host
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The payload looks like <OpenNoteHistory AllowEdit="True"
            // AllowDelete="False">title</OpenNoteHistory>, with the flags as bool strings.
            System.Xml.XmlElement ele = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(ele);
            // The utility form must be open because the title and both setup flags are read from
            // its windows.
            if (!EnNotes.Forms.EnUtilityWindows.IsOpen)
                EnNotes.Forms.EnUtilityWindows.Open();
            ele.InnerText = EnNotes.Forms.EnUtilityWindows.EnUtilityWindow.LocalMfgTitle.Value;
            ele.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = EnNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            ele.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = EnNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();
            byte[] xmlData = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);
            // Messages go out in a fixed order: open the window, then categories, subcategories
            // and notes, so the host has the window before the list data arrives.
            WCVstCustomMessage noteHistoryMessage = new WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", xmlData);
            proxy.SendMessage(noteHistoryMessage);

            //send category list to client
            xmlData = System.Text.Encoding.UTF8.GetBytes(EnNotes.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            // The category text is sent as raw UTF-8 with no wrapping element.
            noteHistoryMessage = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", xmlData);
            proxy.SendMessage(noteHistoryMessage);

            //send subcategory list to client
            xmlData = System.Text.Encoding.UTF8.GetBytes(EnNotes.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            noteHistoryMessage = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", xmlData);
            proxy.SendMessage(noteHistoryMessage);

            //load notes history
            SendNotesHistory(this.GetType().FullName, TARGET);
        }

        //initializes the states of the Attach (external notes) button
        private void NoteIndex_ValidateAfterOriginal(object sender, EventArgs e)
        {
            // Each handler returns at once when CanLaunch is false and leaves the window's own
            // behaviour alone.
            if (!CanLaunch) return;
            NoteIndex.Value = -Manufacturing.Forms.MfgNotes4.NoteEntry.NoteIndex.Value; // the EN tables keep a Manufacturing note under its negated index, as the desktop add-in does
            bool clearNote = false;
            AttachState = AttachState.start;
            // A nonzero index checks the last note by index; zero checks it by note name.
            if (NoteIndex.Value != 0)
            {
                EnNotes.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }                
            else
            {
                EnNotes.Procedures.EnCheckLastNoteWin.Invoke(NoteName.Value, out clearNote);
            }                

            // The text is cleared and IsChanged reset together, so the cleared window does not
            // count as an unsaved edit.
            if (clearNote)
            {
                Manufacturing.Forms.MfgNotes4.NoteEntry.NoteText.Clear();
                Manufacturing.Forms.MfgNotes4.NoteEntry.IsChanged = false;                
            }
            if (!EnNotes.Forms.EnUtilityWindows.IsOpen)
                EnNotes.Forms.EnUtilityWindows.Open();

            // The delete control follows the AllowDelete setup flag each time a note loads.
            if (EnNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                Manufacturing.Forms.MfgNotes4.NoteEntry.IcDeleteT.Enable();
            else
                Manufacturing.Forms.MfgNotes4.NoteEntry.IcDeleteT.Disable();

            // The history is sent again on every validation, so the host follows the record now
            // shown.
            ShowNotesHistory(sender, e);
        }

        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            // With empty text nothing is set, so the original OK runs uncancelled whatever the
            // state.
            if (!String.IsNullOrEmpty(TextField.Value))
            {
                // Trace: first click with text gives start, so the options window opens; closing
                // it re-runs OK in the asking state; a processed state matches neither branch and
                // lets OK run.
                if (AttachState == AttachState.start)
                {
                    //open the 'notes options' window
                    if (!EnNotes.Forms.EnUtilityWindows.IsOpen)
                        EnNotes.Forms.EnUtilityWindows.Open();

                    // Cancelling the first click keeps the note window open while the options
                    // window is shown.
                    e.Cancel = true;
                    AttachState = AttachState.asking;
                    EnNotes.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                }
                else if (AttachState == AttachState.asking)
                {
                    // A false LocalResult means the options were declined; the click is cancelled
                    // and the next click asks again.
                    if (!EnNotes.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        AttachState = AttachState.start;
                    }
                    else
                    {
                        // AddRecordNote and AddWindowNote may set e.Cancel; if they do, the state
                        // returns to start so the next click asks again, otherwise it becomes
                        // processed and the original OK runs.
                        if (NoteIndex.Value != 0)
                        {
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
                        else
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
                }                
            }
        }

        void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            // Only an attach waiting on the options window is resumed; RunValidate re-fires the OK
            // click, which re-enters the attach handler in the asking state.
            if (AttachState == AttachState.asking)
            {
                Manufacturing.Forms.MfgNotes4.NoteEntry.OkButton.RunValidate();
            }
        }

        private void MfgNotes4_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            // A change flag left on an empty note is cleared before the original close logic reads
            // it.
            if (Manufacturing.Forms.MfgNotes4.NoteEntry.IsChanged && String.IsNullOrEmpty(Manufacturing.Forms.MfgNotes4.NoteEntry.NoteText.Value))
            {
                Manufacturing.Forms.MfgNotes4.NoteEntry.IsChanged = false;
            }
        }

        private void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;
            // A nonzero index prints the record report; zero prints the window report by note
            // name.
            if (NoteIndex.Value != 0)
            {                
                EnNotes.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteName.Value);
            }
            else
            {
                EnNotes.Procedures.EnhancedWindowNotesReport.Invoke(NoteName.Value, EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            }
            // After the CanLaunch check the original print is always cancelled, so only the
            // Enhanced Notes report runs.
            e.Cancel = true;
        }

        private void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            // After the CanLaunch check the handler does nothing and leaves the original help
            // click uncancelled.
            if (!CanLaunch) return;
        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            // Both filters are reset on every message, so a filter from an earlier message never
            // carries over.
            string xmlData = System.Text.Encoding.UTF8.GetString(msg.Data);
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            switch (msg.Description)
            {
                case "CategoryChanged":
                    categoryFilter = xmlData;
                    SendNotesHistory(this.GetType().FullName, TARGET);
                    break;
                case "SubcategoryChanged":
                    // The payload is "category,subcategory"; "Quality,Scrap" sets both filters,
                    // ",Scrap" sets only the subcategory, and any other part count sends nothing.
                    string[] filter = xmlData.Split(",".ToCharArray());
                    if (filter.Length == 2)
                    {
                        if (!String.IsNullOrEmpty(filter[0])) categoryFilter = filter[0];
                        if (!String.IsNullOrEmpty(filter[1])) subcategoryFilter = filter[1];
                        SendNotesHistory(this.GetType().FullName, TARGET);
                    }
                    break;
                case "DeleteSingleNote":
                    filter = xmlData.Split(",".ToCharArray());
                    if (filter.Length == 3)
                    {
                        string lineSequence = filter[0];
                        if (!String.IsNullOrEmpty(filter[1])) categoryFilter = filter[1];
                        if (!String.IsNullOrEmpty(filter[2])) subcategoryFilter = filter[2];

                        if (!EnNotes.Forms.EnUtilityWindows.IsOpen)
                            EnNotes.Forms.EnUtilityWindows.Open();
                        // Without AllowDelete the break leaves the switch, so nothing is deleted
                        // or resent.
                        if (!EnNotes.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                            break;

                        // The result is compared with 1, the first button, "Yes"; any other answer
                        // leaves the note and sends nothing.
                        if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(EnhancedNotes.Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                        {
                            // int.Parse throws on a line value that is not an integer.
                            int iLine = int.Parse(lineSequence);
                            if (NoteIndex.Value != 0)
                            {
                                EnNotes.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, iLine);
                            }
                            else
                            {
                                EnNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteName.Value, iLine);
                            }

                            // The history is resent with the filters from the payload, so the
                            // host's view keeps its filter.
                            SendNotesHistory(this.GetType().FullName, TARGET);
                        }
                    }
                    break;
                case "SaveSingleNote":
                    if (!EnNotes.Forms.EnUtilityWindows.IsOpen)
                        EnNotes.Forms.EnUtilityWindows.Open();
                    // Without AllowEdit the break leaves the switch before the payload is parsed.
                    if (!EnNotes.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value)
                        break;
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver, external references in the payload are not fetched while
                    // loading.
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlData);
                    // The expected shape is <Note LineNumber="2"><![CDATA[text]]></Note>: the last
                    // top-level element holds the attribute, and its last child is the CDATA with
                    // the text.
                    System.Xml.XmlElement ele = doc.LastChild as System.Xml.XmlElement;
                    int iSequence = int.Parse(ele.Attributes["LineNumber"].Value);
                    System.Xml.XmlCDataSection cdata = ele.LastChild as System.Xml.XmlCDataSection;
                    string strNote = cdata.InnerText;
                    if (NoteIndex.Value != 0)
                    {
                        // The form is opened, EnUpdateNote is filled, and validating its save
                        // button stores the line; the form is then closed.
                        EnNotes.Forms.EnUtilityWindows.Open();
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = iSequence;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = strNote;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        EnNotes.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        EnNotes.Forms.EnUtilityWindows.Open();
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteName.Value;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = iSequence;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = strNote;
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;
                        // The window-level save button is used here because the note is keyed by
                        // name, not index.
                        EnNotes.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        EnNotes.Forms.EnUtilityWindows.Close();
                    }
                    break;
            }            
        }

        /// <summary>
        /// Specifies how the AddIn should recover operations after losing connection to the host WC Addin.
        /// </summary>
        public void Recover()
        {
            // Replays the note index handler with null arguments, which rebuilds the attach state
            // and resends the history; the handler chain passes them on without reading them.
            if (Manufacturing.Forms.MfgNotes4.NoteEntry.IsOpen)
            {
                NoteIndex_ValidateAfterOriginal(null, null);
            }
        }
    }
}
