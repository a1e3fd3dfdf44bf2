/*
 * Extends the Manufacturing notes window (MfgNotes5) for the web client: it routes its attach,
 * print and close actions through Enhanced Notes procedures and keeps a notes-history panel in the
 * browser current through custom messages. Initialize wires the window events and sets the note
 * key fields. Validating the note index resolves the key, may clear the entry, and pushes the
 * history. The OK button runs a two-pass exchange with the options dialog, tracked in AttachState.
 * ProcessMessage applies filter changes, deletions and edits sent back from the client, and each
 * history send uses categoryFilter and subcategoryFilter as they stand at that moment.
 */
using System.ComponentModel;
using System;
using System.Xml;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using System.Text;
using EnNotesDictionary = Microsoft.Dexterity.Applications.EnhancedNotes;

namespace EnhancedNotes
{
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public partial class GpAddInFormMfg5 : EnhancedNotesAddInMfg, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Handlers are registered first, then the key fields are set. NoteIndex starts at 0, so
        /// until the index is validated every branch below takes the window-note path, keyed by
        /// NoteName. TextField points the inherited members at this window's note text.
        /// </summary>
        public void Initialize()
        {
            RegisterEventHandlers();
            NoteIndex = new FieldWithEvents<decimal>(0);
            NoteName = new FieldWithEvents<string>(Properties.Resources.ManufacturingNoteName);
            TextField = Manufacturing.Forms.MfgNotes5.NoteEntry.NoteText;
        }
        /// <summary>
        /// The proxy goes into a static on the base type, so it is shared with every instance, and
        /// each SendMessage call in this class goes through it.
        /// </summary>
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            EnhancedNotesAddInMfg.proxy = proxy;
        }

        private void RegisterEventHandlers()
        {
            Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.ValidateAfterOriginal += new EventHandler(this.NoteIndex_ValidateAfterOriginal);
            // Hooking before the original handler lets AttachButton_ClickBeforeOriginal cancel the
            // window's own OK processing.
            Manufacturing.Forms.MfgNotes5.NoteEntry.OkButton.ClickBeforeOriginal += new CancelEventHandler(this.AttachButton_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes5.NoteEntry.CloseBeforeOriginal += new CancelEventHandler(this.MfgNotes5_CloseBeforeOriginal);
            Manufacturing.Forms.MfgNotes5.CloseAfterOriginal += new EventHandler(this.MfgNotes5_CloseAfterOriginal);
            // The print button and the window's own print event share one handler, so both paths
            // produce the Enhanced Notes report instead.
            Manufacturing.Forms.MfgNotes5.NoteEntry.WindowPrint.ClickBeforeOriginal += new CancelEventHandler(this.WindowPrint_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes5.NoteEntry.PrintBeforeOriginal += new CancelEventHandler(this.WindowPrint_ClickBeforeOriginal);
            Manufacturing.Forms.MfgNotes5.NoteEntry.WindowHelp.ClickBeforeOriginal += new CancelEventHandler(this.WindowHelp_ClickBeforeOriginal);
            // When the options dialog closes, this handler runs the OK button again to finish a
            // pending attach.
            EnNotesDictionary.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new EventHandler(this.EnNotesOptions_CloseAfterOriginal);
        }

        /// <summary>
        /// Moves from start to asking when the options dialog is shown, then to processed or back
        /// to start once the second OK pass has run.
        /// </summary>
        public AttachState AttachState { get; set; }

        private void MfgNotes5_CloseAfterOriginal(object sender, EventArgs e)
        {
            // The empty payload is enough; the description alone tells the client to close its
            // history panel.
            WCVstCustomMessage message = new WCVstCustomMessage(GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(message);
        }
        /// <summary>
        /// Sends four messages in a fixed order: the panel open request, categories, subcategories,
        /// then the history itself. Both filters are cleared first, so a freshly opened panel shows
        /// every note. The open payload looks like &lt;OpenNoteHistory AllowEdit="True"
        /// AllowDelete="False"&gt;title&lt;/OpenNoteHistory&gt;, since bool.ToString yields True or
        /// False.
        /// </summary>
        private void ShowNotesHistory(object sender, EventArgs e)
        {
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            XmlDocument document = new XmlDocument();
            var root = document.CreateElement("OpenNoteHistory");
            document.AppendChild(root);

            // The utility form must be open before its title and setup fields can be read.
            if (!EnNotesDictionary.Forms.EnUtilityWindows.IsOpen)
                EnNotesDictionary.Forms.EnUtilityWindows.Open();
            root.InnerText = EnNotesDictionary.Forms.EnUtilityWindows.EnUtilityWindow.LocalMfgTitle.Value;

            root.Attributes.Append(document.CreateAttribute("AllowEdit")).Value = EnNotesDictionary.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            root.Attributes.Append(document.CreateAttribute("AllowDelete")).Value = EnNotesDictionary.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();

            byte[] data = Encoding.UTF8.GetBytes(document.OuterXml);
            WCVstCustomMessage message = new WCVstCustomMessage(GetType().FullName, TARGET, "OpenNotesHistory", data);
            proxy.SendMessage(message);

            data = Encoding.UTF8.GetBytes(EnNotesDictionary.Forms.EnUtilityWindows.EnCategories.TextField.Value);
            message = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(message);

            data = Encoding.UTF8.GetBytes(EnNotesDictionary.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
            message = new WCVstCustomMessage(GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(message);

            SendNotesHistory(GetType().FullName, TARGET);
        }

        private void NoteIndex_ValidateAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            NoteIndex.Value = -Manufacturing.Forms.MfgNotes5.NoteEntry.NoteIndex.Value; // the EN tables keep a Manufacturing note under its negated index, as the desktop add-in does
            bool clearNote = false;

            // Each newly validated note resets the attach exchange, so the next OK begins by
            // asking for options.
            AttachState = AttachState.start;
            // A nonzero index identifies a record note. Zero falls back to the window note stored
            // under NoteName.
            if (NoteIndex.Value != 0)
            {
                EnNotesDictionary.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);
            }
            else
            {
                EnNotesDictionary.Procedures.EnCheckLastNoteWin.Invoke(NoteName.Value, out clearNote);
            }

            if (clearNote)
            {
                // Clearing the text and then the changed flag leaves the entry blank without
                // counting as an edit.
                Manufacturing.Forms.MfgNotes5.NoteEntry.NoteText.Clear();
                Manufacturing.Forms.MfgNotes5.NoteEntry.IsChanged = false;
            }

            if (!EnNotesDictionary.Forms.EnUtilityWindows.IsOpen)
                EnNotesDictionary.Forms.EnUtilityWindows.Open();

            // The delete control follows the AllowDelete setup value each time a note is loaded.
            if (EnNotesDictionary.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
                Manufacturing.Forms.MfgNotes5.NoteEntry.IcDeleteT.Enable();
            else
                Manufacturing.Forms.MfgNotes5.NoteEntry.IcDeleteT.Disable();

            ShowNotesHistory(sender, e);
        }

        /// <summary>
        /// With note text present, the first OK in start state cancels the save, moves to asking
        /// and shows the options dialog. Closing that dialog re-runs OK, and this second pass reads
        /// LocalResult. False cancels and returns to start. True adds the note, and a cancel set by
        /// the add also returns to start. Empty text, or the processed state, leaves the original
        /// OK untouched.
        /// </summary>
        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (AttachState == AttachState.start)
                {
                    if (!EnNotesDictionary.Forms.EnUtilityWindows.IsOpen)
                        EnNotesDictionary.Forms.EnUtilityWindows.Open();
                    e.Cancel = true;
                    AttachState = AttachState.asking;
                    EnNotesDictionary.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke();
                }
                else if (AttachState == AttachState.asking)
                {
                    if (!EnNotesDictionary.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        AttachState = AttachState.start;
                    }
                    else
                    {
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

        private void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            // Re-running OK only while asking keeps a close of the options dialog from some other
            // cause from triggering a save.
            if (AttachState == AttachState.asking)
            {
                Manufacturing.Forms.MfgNotes5.NoteEntry.OkButton.RunValidate();
            }
        }

        private void MfgNotes5_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            // An entry marked changed but holding no text is reset to unchanged, so closing does
            // not treat a blank note as pending work.
            if (Manufacturing.Forms.MfgNotes5.NoteEntry.IsChanged && string.IsNullOrEmpty(Manufacturing.Forms.MfgNotes5.NoteEntry.NoteText.Value))
            {
                Manufacturing.Forms.MfgNotes5.NoteEntry.IsChanged = false;
            }
        }

        private void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!CanLaunch) return;

            // Record notes use the report keyed by index and name. Window notes pass the
            // manufacturing note name resource as the second argument.
            if (NoteIndex.Value != 0)
            {
                EnNotesDictionary.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteName.Value);
            }
            else
            {
                EnNotesDictionary.Procedures.EnhancedWindowNotesReport.Invoke(NoteName.Value, Properties.Resources.ManufacturingNoteName);
            }
            // Always cancelled once the report is run, so the original print never follows it.
            e.Cancel = true;
        }

        private void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            // Only the CanLaunch check runs, and the original help action then proceeds as usual.
            if (!CanLaunch) return;
        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            // The payload is UTF-8 text. The filters are cleared before the switch, so any value a
            // message does not supply is sent empty, and unknown descriptions only clear them.
            string data = Encoding.UTF8.GetString(msg.Data);

            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;

            switch(msg.Description)
            {
                case "CategoryChanged":
                    categoryFilter = data;
                    SendNotesHistory(GetType().FullName, TARGET);
                    break;

                case "SubcategoryChanged":
                    {
                        // The payload is "category,subcategory". For example, "Sales,Orders" sets
                        // both filters and ",Orders" leaves the category empty. Any other field
                        // count, such as a name containing a comma, sends nothing.
                        string[] fields = data.Split(",".ToCharArray());
                        if (fields.Length == 2)
                        {
                            if (!string.IsNullOrEmpty(fields[0]))
                                categoryFilter = fields[0];
                            if (!string.IsNullOrEmpty(fields[1]))
                                subcategoryFilter = fields[1];

                            SendNotesHistory(GetType().FullName, TARGET);
                        }
                    }
                    break;

                case "DeleteSingleNote":
                    {
                        string[] fields = data.Split(",".ToCharArray());
                        if (fields.Length == 3)
                        {
                            string lineText = fields[0];

                            if (!string.IsNullOrEmpty(fields[1]))
                                categoryFilter = fields[1];

                            if (!string.IsNullOrEmpty(fields[2]))
                                subcategoryFilter = fields[2];

                            // DexAsk returns 1 for the first button, here "Yes". Any other answer
                            // leaves the history and the panel as they are.
                            if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                            {
                                int lineSequence = int.Parse(lineText);
                                if (NoteIndex.Value != 0)
                                {
                                    EnNotesDictionary.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, lineSequence);
                                }
                                else
                                {
                                    EnNotesDictionary.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteName.Value, lineSequence);
                                }
                                SendNotesHistory(GetType().FullName, TARGET);
                            }
                        }
                    }
                    break;

                case "SaveSingleNote":
                    // Expects XML such as <Note LineNumber="5"><![CDATA[edited text]]></Note>. The
                    // root is the document's last child, and the text is the root's last child
                    // read as CDATA.
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(data);
                    XmlElement root = document.LastChild as XmlElement;
                    int lineNumber = int.Parse(root.Attributes["LineNumber"].Value);
                    XmlCDataSection cdata = root.LastChild as XmlCDataSection;
                    string editedNote = cdata.InnerText;

                    // The edit is saved by filling the EnUpdateNote fields and running its save
                    // button, which is the record or the window variant. The utility form is
                    // opened unconditionally here and closed afterwards.
                    if (NoteIndex.Value != 0)
                    {
                        EnNotesDictionary.Forms.EnUtilityWindows.Open();
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = editedNote;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        EnNotesDictionary.Forms.EnUtilityWindows.Close();
                    }
                    else
                    {
                        EnNotesDictionary.Forms.EnUtilityWindows.Open();
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteName.Value;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = editedNote;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value;
                        EnNotesDictionary.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        EnNotesDictionary.Forms.EnUtilityWindows.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Names the client-side receiver addressed by every message this class sends.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInFormMfg5";

        public void Recover()
        {
            // When the notes window is already open, the validation handler is replayed with null
            // arguments, which rebuilds the note key and resends the history. Those arguments are
            // only passed on to ShowNotesHistory, which does not read them.
            if (Manufacturing.Forms.MfgNotes5.NoteEntry.IsOpen)
            {
                this.NoteIndex_ValidateAfterOriginal(null, null);
            }
        }
    }
}
