/*
 * Adds an enhanced notes history to the Manufacturing notes window when Dynamics GP runs in the
 * web client. Handlers on the MfgNotes3 note entry window react to a note being chosen, attached,
 * printed and closed. Choosing a note opens its history on the web client through custom messages
 * sent over the proxy that InitializeMessaging stores. The web client answers through
 * ProcessMessage, which filters, deletes or saves single history lines and then resends the
 * history. A nonzero NoteIndex selects the record-note procedures, while zero selects the
 * window-note procedures keyed by NoteName.
 */
namespace EnhancedNotes
{
    using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications.ManufacturingDictionary;
    using System.ComponentModel;
    using System.Text;
    using System;
    using System.Xml;

    /// <summary>
    /// The class is loaded only on the web client platform, so these handlers never run on the
    /// desktop client.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg3 : EnhancedNotesAddInMfg, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Every custom message names this as its target, so the web client routes history messages
        /// to the matching form.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInFormMfg3"; // must be unique!
        /// <summary>
        /// Tracks progress of the attach flow: start, then asking while the options window is open,
        /// then processed once a note is added.
        /// </summary>
        public AttachState AttachState { get; set; }

        // the dictionaries' forms, globals and procedures that this class names unqualified
        private MfgNotes3Form MfgNotes3 { get { return Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3; } }
        private EnUtilityWindowsForm EnUtilityWindows { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows; } }
        private Microsoft.Dexterity.Applications.Dynamics.DynamicsGlobals Globals { get { return Microsoft.Dexterity.Applications.Dynamics.Globals; } }
        private EnCheckLastNoteProcedure EnCheckLastNote { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNote; } }
        private EnCheckLastNoteWinProcedure EnCheckLastNoteWin { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnCheckLastNoteWin; } }
        private EnhancedNotesReportProcedure EnhancedNotesReport { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedNotesReport; } }
        private EnhancedWindowNotesReportProcedure EnhancedWindowNotesReport { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport; } }
        private EnDeleteNoteHistoryProcedure EnDeleteNoteHistory { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory; } }
        private EnDeleteNoteHistoryWinProcedure EnDeleteNoteHistoryWin { get { return Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin; } }

        /// <summary>Add-in loads</summary>
        public void Initialize()
        {
            // Handlers are hooked before the note fields are created, but none of them can fire
            // until the note entry window is used.
            this.RegisterEventHandlers();
            // Zero is the starting value, which makes every branch that tests NoteIndex use the
            // window-note path until a note index is validated.
            this.NoteIndex = new FieldWithEvents<decimal>(0);
            this.NoteName = new FieldWithEvents<string>(EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            // TextField points at the live note text, so the empty-text check in the attach
            // handler reads what the user has typed.
            this.TextField = Microsoft.Dexterity.Applications.Manufacturing.Forms.MfgNotes3.NoteEntry.NoteText;
        }

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // The proxy is kept on the base type and reached by its type name, so any code that
            // uses it depends on this call having happened first.
            EnhancedNotesAddInMfg.proxy = proxy;
        }

        /// <summary>Register event handlers for original form windows</summary>
        private void RegisterEventHandlers()
        {
            MfgNotes3.NoteEntry.NoteIndex.ValidateAfterOriginal += NoteIndex_ValidateAfterOriginal;
            MfgNotes3.NoteEntry.OkButton.ClickBeforeOriginal += AttachButton_ClickBeforeOriginal;
            MfgNotes3.NoteEntry.CloseBeforeOriginal += MfgNotes3_CloseBeforeOriginal;
            MfgNotes3.CloseAfterOriginal += MfgNotes3_CloseAfterOriginal;
            // The print button and the window's own print route to one handler, so both produce
            // the enhanced report instead of the original one.
            MfgNotes3.NoteEntry.WindowPrint.ClickBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            MfgNotes3.NoteEntry.PrintBeforeOriginal += WindowPrint_ClickBeforeOriginal;
            MfgNotes3.NoteEntry.WindowHelp.ClickBeforeOriginal += WindowHelp_ClickBeforeOriginal;
            // Closing the options window is what resumes a paused attach (see
            // EnNotesOptions_CloseAfterOriginal).
            EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += EnNotesOptions_CloseAfterOriginal;
        }

        private void MfgNotes3_CloseAfterOriginal(object sender, EventArgs e)
        {
            // The close message carries an empty payload, because its description alone tells the
            // web client to close the history.
            var msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "CloseNotesHistory", new byte[0]);
            proxy.SendMessage(msg);
        }

        /// <summary>Manufacturing-specific show notes. Name field has already been populated.</summary>
        private void ShowNotesHistory(object sender, EventArgs e)
        {
            // Filters are reset so a newly opened history starts unfiltered.
            this.categoryFilter = string.Empty;
            this.subcategoryFilter = string.Empty;
            XmlDocument doc = new XmlDocument();
            XmlElement rootElement = doc.CreateElement("OpenNoteHistory");
            doc.AppendChild(rootElement);

            // The utility window must be open before its title, setup and category fields are read
            // below.
            if (!EnUtilityWindows.IsOpen)
                EnUtilityWindows.Open();

            rootElement.InnerText = EnUtilityWindows.EnUtilityWindow.LocalMfgTitle.Value;
            // The result is an element like <OpenNoteHistory AllowEdit="…"
            // AllowDelete="True">title</OpenNoteHistory>, which passes the setup permissions to
            // the web client.
            rootElement.Attributes.Append(doc.CreateAttribute("AllowEdit")).Value = EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
            rootElement.Attributes.Append(doc.CreateAttribute("AllowDelete")).Value = EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();

            var data = Encoding.UTF8.GetBytes(doc.OuterXml);
            var msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "OpenNotesHistory", data);
            proxy.SendMessage(msg);

            // The category and subcategory lists are sent as the raw text of the utility window's
            // fields, encoded as UTF-8.
            data = Encoding.UTF8.GetBytes(EnUtilityWindows.EnCategories.TextField.Value);
            msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadCategories", data);
            proxy.SendMessage(msg);

            data = Encoding.UTF8.GetBytes(EnUtilityWindows.EnSubcategories.TextField.Value);
            msg = new WCVstCustomMessage(this.GetType().FullName, TARGET, "LoadSubcategories", data);
            proxy.SendMessage(msg);

            // The history itself goes last, after the window and its filter lists have been sent.
            this.SendNotesHistory(this.GetType().FullName, this.TARGET);
        }

        /// <summary>When the name field has been entered, check for notes and open the notes history window. AfterOriginal.</summary>
        private void NoteIndex_ValidateAfterOriginal(object sender, EventArgs e)
        {
            // Every handler returns early when CanLaunch is false, which leaves the original
            // Manufacturing behaviour untouched.
            if (!this.CanLaunch) return;
            // For example, a note index of 125 becomes -125, which is the value passed to every EN
            // procedure from here on.
            this.NoteIndex.Value = -MfgNotes3.NoteEntry.NoteIndex.Value; // the EN tables keep a Manufacturing note under its negated index, as the desktop add-in does
            bool clearNote = false;
            // A fresh note choice restarts the attach flow, whatever state a previous note left
            // behind.
            this.AttachState = AttachState.start;
            if (this.NoteIndex.Value != 0)
            {
                // The procedure reports through clearNote whether the current note is a blank one
                // that should not stay in the text field.
                EnCheckLastNote.Invoke(this.NoteIndex.Value, out clearNote);
            }
            else
            {
                EnCheckLastNoteWin.Invoke(this.NoteName.Value, out clearNote);
            }

            if (clearNote)
            {
                MfgNotes3.NoteEntry.NoteText.Clear(); // we need to clear this since we currently have a "blank" note
                // IsChanged is reset so the cleared text does not count as a user edit.
                MfgNotes3.NoteEntry.IsChanged = false;
            }

            if (!EnUtilityWindows.IsOpen)
                EnUtilityWindows.Open();

            // The delete icon follows the EN setup's AllowDelete flag each time a note is chosen.
            if (EnUtilityWindows.EnSetup.AllowDelete.Value)
                MfgNotes3.NoteEntry.IcDeleteT.Enable();
            else
                MfgNotes3.NoteEntry.IcDeleteT.Disable();

            this.ShowNotesHistory(sender, e);
        }

        /// <summary>AttachButton_ClickBeforeOriginal</summary>
        private void AttachButton_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            // The OK press is handled in up to two passes. In state start, the original save is
            // cancelled and the options window is shown. When that window closes, OK is re-run in
            // state asking and the note is added. In state processed, or when the text is empty,
            // nothing here acts and the original OK runs.
            if (!this.CanLaunch) return;
            if (!string.IsNullOrEmpty(TextField.Value))
            {
                if (this.AttachState == AttachState.start) // Attach button has been pressed and need to continue save process
                {
                    if (!EnUtilityWindows.IsOpen)
                        EnUtilityWindows.Open();
                    // Cancelling keeps the original save from running while the user answers the
                    // options window.
                    e.Cancel = true;
                    this.AttachState = AttachState.asking;
                    EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke(); // Show options window
                }
                else if (this.AttachState == AttachState.asking) // Options window is being displayed, so save note
                {
                    // A false LocalResult means the options were not confirmed, so the save is
                    // dropped and the next press starts over.
                    if (!EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                    {
                        e.Cancel = true;
                        this.AttachState = AttachState.start;
                    }
                    else
                    {
                        if (this.NoteIndex.Value != 0)
                        {
                            // AddRecordNote can set e.Cancel; that flag decides whether the flow
                            // resets or counts as processed.
                            this.AddRecordNote(e);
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
                            // Window notes follow the same rule, using AddWindowNote keyed by
                            // NoteName.
                            this.AddWindowNote(e);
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
            if (!this.CanLaunch) return;
            // RunValidate re-fires AttachButton_ClickBeforeOriginal, which now finds state asking
            // and finishes the save.
            if (this.AttachState == AttachState.asking)
            {
                // Close of options form means continue saving note
                MfgNotes3.NoteEntry.OkButton.RunValidate();
            }
        }


        /// <summary>MfgNotes3_CloseBeforeOriginal. Mfg version. Add same handling, but don't close, since the form isn't opened in mfg</summary>
        private void MfgNotes3_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!this.CanLaunch) return;
            // A note that was marked changed but is now empty is treated as unchanged when the
            // window closes.
            if (MfgNotes3.NoteEntry.IsChanged && string.IsNullOrEmpty(MfgNotes3.NoteEntry.NoteText.Value))
            {
                MfgNotes3.NoteEntry.IsChanged = false;
            }
        }

        /// <summary>WindowPrint_ClickBeforeOriginal</summary>
        private void WindowPrint_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!this.CanLaunch) return;
            // A record note prints its own history; a window note prints by name under the
            // Manufacturing note name.
            if (this.NoteIndex.Value != 0)
            {
                EnhancedNotesReport.Invoke(this.NoteIndex.Value, this.NoteName.Value);
            }
            else
            {
                EnhancedWindowNotesReport.Invoke(this.NoteName.Value, EnhancedNotes.Properties.Resources.ManufacturingNoteName);
            }
            // Cancelling stops the original report, so only the enhanced one prints.
            e.Cancel = true;
        }

        /// <summary>WindowHelp_ClickBeforeOriginal</summary>
        private void WindowHelp_ClickBeforeOriginal(object sender, CancelEventArgs e)
        {
            if (!this.CanLaunch) return;
        }

        /// <summary>Called when control returns from the .NET WinForms side of Dynamics GP.</summary>
        /// <param name="msg">The message from the WinForm.</param>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            // Replies arrive as UTF-8 text, whose layout depends on the description.
            string text = Encoding.UTF8.GetString(msg.Data);
            // Filters are cleared on every message, so a reply must carry all the filters it wants
            // applied.
            categoryFilter = string.Empty;
            subcategoryFilter = string.Empty;
            switch (msg.Description)
            {
                case "CategoryChanged":
                    categoryFilter = text;
                    SendNotesHistory(this.GetType().FullName, this.TARGET);
                    break;
                case "SubcategoryChanged":
                    // For example, "Notes,Billing" sets both filters, and ",Billing" sets only the
                    // subcategory. Any text that does not split into exactly two parts is ignored.
                    string[] split = text.Split(",".ToCharArray());
                    if (split.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(split[0])) categoryFilter = split[0];
                        if (!string.IsNullOrEmpty(split[1])) subcategoryFilter = split[1];
                        SendNotesHistory(this.GetType().FullName, this.TARGET);
                    }
                    break;
                case "DeleteSingleNote":
                    split = text.Split(",".ToCharArray());
                    if (split.Length == 3)
                    {
                        string index = split[0];
                        if (!string.IsNullOrEmpty(split[1])) categoryFilter = split[1];
                        if (!string.IsNullOrEmpty(split[2])) subcategoryFilter = split[2];
                        // DexAsk returns 1 for the first button ("Yes"); any other answer leaves
                        // the note in place.
                        if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
                        {
                            // The first part must parse as an integer line sequence.
                            int lineSequence = int.Parse(index);
                            if (this.NoteIndex.Value != 0)
                            {
                                EnDeleteNoteHistory.Invoke(this.NoteIndex.Value, lineSequence);
                            }
                            else
                            {
                                EnDeleteNoteHistoryWin.Invoke(this.NoteName.Value, lineSequence);
                            }
                            // The history is resent after a delete so the web client shows the
                            // remaining lines.
                            SendNotesHistory(this.GetType().FullName, this.TARGET);
                        }
                    }
                    break;
                case "SaveSingleNote":
                    XmlDocument doc = new XmlDocument();
                    // The reply must be XML whose last node is an element carrying a LineNumber
                    // attribute, with a CDATA section as its last child holding the new text.
                    doc.LoadXml(text);
                    XmlElement rootElement = doc.LastChild as XmlElement;
                    int lineNumber = int.Parse(rootElement.Attributes["LineNumber"].Value);
                    XmlCDataSection data = rootElement.LastChild as XmlCDataSection;
                    string textField = data.InnerText;
                    if (this.NoteIndex.Value != 0)
                    {
                        // The update is made by filling the hidden EnUpdateNote window and running
                        // its save button, then closing the utility window again.
                        EnUtilityWindows.Open();
                        EnUtilityWindows.EnUpdateNote.NoteIndex.Value = this.NoteIndex.Value;
                        EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        EnUtilityWindows.EnUpdateNote.TextField.Value = textField;
                        EnUtilityWindows.EnUpdateNote.UserName.Value = Globals.UserName.Value;
                        // LocalBtnSave saves by note index; the window-note branch below uses
                        // LocalBtnSaveWin keyed by name.
                        EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
                        EnUtilityWindows.Close();
                    }
                    else
                    {
                        EnUtilityWindows.Open();
                        EnUtilityWindows.EnUpdateNote.NoteName.Value = this.NoteName.Value;
                        EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = lineNumber;
                        EnUtilityWindows.EnUpdateNote.TextField.Value = textField;
                        EnUtilityWindows.EnUpdateNote.UserName.Value = Globals.UserName.Value;
                        EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
                        EnUtilityWindows.Close();
                    }
                    break;
            }
        }

        public void Recover()
        {
            // If the note entry window is already open, its note is validated again. That rebuilds
            // the note state and reopens the history on the web client.
            if (MfgNotes3.NoteEntry.IsOpen)
            {
                // Null arguments are enough here, since the handler only passes them on to
                // ShowNotesHistory, which does not read them.
                this.NoteIndex_ValidateAfterOriginal(null, null);
            }
        }
    }
}
