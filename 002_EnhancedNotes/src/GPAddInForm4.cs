/*
 * Extends the note window FormNote4 for the web client. It hooks the window's events, takes over
 * its Attach, Print and Close actions, and exchanges custom messages with the client component
 * named by TARGET. When the window's hidden pre field validates, the handler checks the note,
 * applies delete permission and pushes the history, categories and subcategories to the client.
 * Attach runs in two passes tracked by AttachState: the first click shows the note options dialog
 * and cancels, and closing that dialog re-runs Attach to save or abandon. Messages from the client
 * filter, delete and edit history lines, and InitializeMessaging must run before any message is
 * sent.
 */
using System;
using System.Xml;
using System.Text;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using EnhancedNotesApp = Microsoft.Dexterity.Applications.EnhancedNotes;

namespace EnhancedNotes
{
    [SupportedDexPlatformsAttribute(DexPlatforms.WebClient)]
    public partial class GPAddInForm4 : EnhancedNotesAddIn, IDexterityAddIn, IWCCustomMessagingAddIn
    {
        #region IDexterityAddIn Members

        /// <summary>
        /// Holds the Attach flow: start before the options dialog is shown, asking while its answer
        /// is pending, and processed after a successful save.
        /// </summary>
        private AttachState attachState;
        /// <summary>
        /// Receiver of every message this class sends; the sender is always this type's full name.
        /// </summary>
        private readonly string TARGET = "EnhancedNotesWebClient.GPWCAddInForm4";
        public AttachState AttachState
        { 
            get { return attachState; } 
            set { attachState = value; } 
        }

		#region Initialize()
		/// <summary>
		/// Registers the handlers, then binds the FormNote4 fields into the base-class properties
		/// that every handler below reads.
		/// </summary>
		public void Initialize()
		{
			RegisterEventHandlers();

			NoteIndex = Dynamics.Forms.FormNote4.FormNote4.NoteIndex;
			TextField = Dynamics.Forms.FormNote4.FormNote4.TextField;
			DisplayName = Dynamics.Forms.FormNote4.FormNote4.DisplayName;
			NoteId = Dynamics.Forms.FormNote4.FormNote4.NoteId;
		}

		#region initialization code
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            // The proxy is stored in a static member of EnhancedNotesAddIn, so every add-in using
            // that base class shares whichever proxy was assigned last.
            EnhancedNotesAddIn.proxy = proxy;
        }
		#endregion

		void RegisterEventHandlers()
		{
			// Validation of this hidden field serves as the hook that runs each time the note
			// window loads a note.
			Dynamics.Forms.FormNote4.FormNote4.LocalDummyWinPre.ValidateAfterOriginal += new System.EventHandler(LocalDummyWinPre_ValidateAfterOriginal);

			Dynamics.Forms.FormNote4.FormNote4.AttachButton.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(AttachButton_ClickBeforeOriginal);

			Dynamics.Forms.FormNote4.FormNote4.CloseBeforeOriginal += new System.ComponentModel.CancelEventHandler(FormNote4_CloseBeforeOriginal);

			// This hook is on the form, so it fires after the whole form closes, while the hook
			// above fires on the window before it closes.
			Dynamics.Forms.FormNote4.CloseAfterOriginal += new System.EventHandler(FormNote4_CloseAfterOriginal);

			Dynamics.Forms.FormNote4.FormNote4.WindowPrint.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowPrint_ClickBeforeOriginal);

            // Form-level Print goes to the same handler as the Print button, so both produce the
            // enhanced report and suppress the original print.
            Dynamics.Forms.FormNote4.FormNote4.PrintBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowPrint_ClickBeforeOriginal);

			Dynamics.Forms.FormNote4.FormNote4.WindowHelp.ClickBeforeOriginal += new System.ComponentModel.CancelEventHandler(WindowHelp_ClickBeforeOriginal);

			// Closing the options dialog resumes a pending Attach; see
			// EnNotesOptions_CloseAfterOriginal.
			EnhancedNotesApp.Forms.EnUtilityWindows.EnNotesOptions.CloseAfterOriginal += new EventHandler(EnNotesOptions_CloseAfterOriginal);
		}
		#endregion
		#endregion
        #region Validate
		void LocalDummyWinPre_ValidateAfterOriginal(object sender, EventArgs e)
		{
			if(!CanLaunch) return;

			bool clearNote = false;

            // Reset on every load so that a stale asking state from an earlier note cannot make
            // the next Attach click skip the dialog.
            this.AttachState = AttachState.start;

			// A nonzero NoteIndex means the note belongs to a record; zero means a window note
			// keyed by NoteId.
			if (NoteIndex.Value != 0)
			{
				//case where the note is associated with something.
				EnhancedNotesApp.Procedures.EnCheckLastNote.Invoke(NoteIndex.Value, out clearNote);

			}
			else
			{
				EnhancedNotesApp.Procedures.EnCheckLastNoteWin.Invoke(NoteId.Value, out clearNote);
			}

			// Captured before any clearing, so it keeps the text as it was loaded.
			initialNoteText = Dynamics.Forms.FormNote4.FormNote4.TextField.Value;

			if (clearNote)
			{
				Dynamics.Forms.FormNote4.FormNote4.TextField.Clear();
				// Clearing the field marks the window as changed; resetting the flag keeps that
				// from counting as a user edit.
				Dynamics.Forms.FormNote4.FormNote4.IsChanged = false;
			}

			// The setup values live in the utility windows, which must be open to read them and
			// are closed again afterwards.
			if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen) EnhancedNotesApp.Forms.EnUtilityWindows.Open();

			if (EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value)
				Dynamics.Forms.FormNote4.FormNote4.DeleteButton.Enable();
			else
				Dynamics.Forms.FormNote4.FormNote4.DeleteButton.Disable();

			EnhancedNotesApp.Forms.EnUtilityWindows.Close();

			ShowNotesHistory(sender, e);
		}
        #endregion
        #region Attach button event handler

        void AttachButton_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanLaunch)
                return;

            // With no text there is nothing to attach, so the original Attach code runs untouched.
            if (string.IsNullOrEmpty(TextField.Value))
                return;

            if (this.AttachState == AttachState.start)
            {
                //the initial state
                if (NoteIndex.Value != 0)
                {
                    //this is a record attachment
                    if (HasRecordNoteChanged())
                    {
                        Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(EnhancedNotes.Properties.Resources.RecordChangedError);
                        e.Cancel = true;
                        Dynamics.Forms.FormNote4.FormNote4.IsChanged = false;
                        // The flag is cleared first so that closing does not prompt the user to
                        // save the discarded text.
                        Dynamics.Forms.FormNote4.FormNote4.Close();
                    }
                }
                else
                {
                    //this is a window attachment
                    if (HasWindowNoteChanged())
                    {
                        Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(EnhancedNotes.Properties.Resources.RecordChangedError);
                        e.Cancel = true;
                        Dynamics.Forms.FormNote4.FormNote4.IsChanged = false;
                        Dynamics.Forms.FormNote4.FormNote4.Close();
                    }
                }
                // Reached only when no change conflict was found; the dialog is shown instead of
                // attaching.
                if (!e.Cancel)
                {
                    //Check if note options window is open and open it
                    if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen)
                        EnhancedNotesApp.Forms.EnUtilityWindows.Open();

                    // The original Attach is always cancelled on the first pass; it runs later
                    // through RunValidate once the dialog closes.
                    e.Cancel = true;

                    this.AttachState = AttachState.asking;

                    EnhancedNotesApp.Forms.EnUtilityWindows.Functions.GetEnhancedNotesOptions.Invoke(); //Show note options
                }
            }
            else if (this.AttachState == AttachState.asking)
            {
                //user has answered question, handle response
                if (!EnhancedNotesApp.Forms.EnUtilityWindows.EnNotesOptions.LocalResult.Value)
                {
                    //user cancelled operation
                    e.Cancel = true;

                    // Back to start so that the next click asks again.
                    this.AttachState = AttachState.start;
                }
                else
                {
                    //user confirmed save

                    if (NoteIndex.Value != 0)
                    {
                        // AddRecordNote reports failure by setting e.Cancel; when it stays false
                        // the original Attach code runs and saves.
                        AddRecordNote(e);
                        
                        if (e.Cancel)
                        {
                            //there was a problem saving!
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

                // Runs after either answer, whether the note was saved or the user cancelled.
                EnhancedNotesApp.Forms.EnUtilityWindows.Close();
            }
        }
        #endregion
        #region When Note options is Closed on
        void EnNotesOptions_CloseAfterOriginal(object sender, EventArgs e)
        {
            if (!CanLaunch) return;

            // Only a pending question resumes Attach, so closing the dialog in any other state
            // does nothing.
            if (this.AttachState == AttachState.asking)
            {
                //this makes original Attach button code run
                Dynamics.Forms.FormNote4.FormNote4.AttachButton.RunValidate();

                EnhancedNotesApp.Forms.EnUtilityWindows.Close();
            }
        }
        #endregion
        #region any clik on close event handler

		void FormNote4_CloseBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
		{
		    if (!CanLaunch) return;

		    // A note that was edited down to empty text is treated as unchanged, so closing it
		    // does not prompt to save.
		    if (Dynamics.Forms.FormNote4.FormNote4.IsChanged && string.IsNullOrEmpty(Dynamics.Forms.FormNote4.FormNote4.TextField.Value))
		    {
              Dynamics.Forms.FormNote4.FormNote4.IsChanged = false;
		    } 
		}

		#endregion

		#region FormNote4_CloseAfterOriginal
        void FormNote4_CloseAfterOriginal(object sender, EventArgs e)
        {
            // The client is told to close its history view; the payload is empty.
            WCVstCustomMessage msg = new WCVstCustomMessage(this.GetType().FullName, this.TARGET, "CloseNotesHistory", new byte[] { });
            EnhancedNotesAddIn.proxy.SendMessage(msg);
        }
		#endregion
        #region Print event handler

		void WindowPrint_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
		{
		    if (!CanLaunch) return;

		    if (NoteIndex.Value != 0)
		    {
		        EnhancedNotesApp.Procedures.EnhancedNotesReport.Invoke(NoteIndex.Value, NoteId.Value);
		    }
		    else
		    {
		        EnhancedNotesApp.Procedures.EnhancedWindowNotesReport.Invoke(NoteId.Value, DisplayName.Value);
		    }
		    // Applies to both report kinds, so the original print never runs while CanLaunch
		    // holds.
		    e.Cancel = true;// Prevent original click code from running!
		}

		void WindowHelp_ClickBeforeOriginal(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		#endregion
		#region Helper Click event handlers

		void ShowNotesHistory(object sender, EventArgs e)
		{
			// Both filters are cleared so that the first history sent is unfiltered.
			categoryFilter = string.Empty;
			subcategoryFilter = string.Empty;

			XmlDocument xmldoc = new XmlDocument();
			// For example, display name Customer with edit allowed and delete denied gives
			// <OpenNoteHistory AllowEdit="True" AllowDelete="False">Customer</OpenNoteHistory>.
			XmlElement xmlnode = xmldoc.CreateElement("OpenNoteHistory");
			xmldoc.AppendChild(xmlnode);

			// The display name is preferred, and NoteId is used only when the name is empty.
			if (string.IsNullOrEmpty(DisplayName.Value))
				xmlnode.InnerText = NoteId.Value;
			else
				xmlnode.InnerText = DisplayName.Value;

			if (!EnhancedNotesApp.Forms.EnUtilityWindows.IsOpen) EnhancedNotesApp.Forms.EnUtilityWindows.Open();

			xmlnode.Attributes.Append(xmldoc.CreateAttribute("AllowEdit")).Value = EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowEdit.Value.ToString();
			xmlnode.Attributes.Append(xmldoc.CreateAttribute("AllowDelete")).Value = EnhancedNotesApp.Forms.EnUtilityWindows.EnSetup.AllowDelete.Value.ToString();

			byte[] utf8arr = Encoding.UTF8.GetBytes(xmldoc.OuterXml);
			WCVstCustomMessage msg = new WCVstCustomMessage(this.GetType().FullName, this.TARGET, "OpenNotesHistory", utf8arr);
			EnhancedNotesAddIn.proxy.SendMessage(msg);

			// The category list goes to the client as the raw text of the EnCategories field.
			utf8arr = Encoding.UTF8.GetBytes(EnhancedNotesApp.Forms.EnUtilityWindows.EnCategories.TextField.Value);
			msg = new WCVstCustomMessage(this.GetType().FullName, this.TARGET, "LoadCategories", utf8arr);
			EnhancedNotesAddIn.proxy.SendMessage(msg);

			utf8arr = Encoding.UTF8.GetBytes(EnhancedNotesApp.Forms.EnUtilityWindows.EnSubcategories.TextField.Value);
			// The subcategory text is read before the utility windows close, since both lists come
			// from those windows.
			EnhancedNotesApp.Forms.EnUtilityWindows.Close();
			msg = new WCVstCustomMessage(this.GetType().FullName, this.TARGET, "LoadSubcategories", utf8arr);
			EnhancedNotesAddIn.proxy.SendMessage(msg);

			// Sent last, after the client has the view and both lists, and uses the filters
			// cleared above.
			SendNotesHistory(this.GetType().FullName, this.TARGET);
		}
		#endregion

		#region IWCCustomMessagingAddIn Members

		public void ProcessMessage(WCVstCustomMessage msg)
		{
            string sData = System.Text.Encoding.UTF8.GetString(msg.Data);
			
			// Filters are reset per message, so CategoryChanged alone always clears any
			// subcategory filter.
			categoryFilter = string.Empty;
			subcategoryFilter = string.Empty;

			switch (msg.Description)
			{
				case "CategoryChanged" :
					categoryFilter = sData;
					SendNotesHistory(this.GetType().FullName, this.TARGET);
				break;

				case "SubcategoryChanged" :
					// "Sales,Invoices" sets both filters, and ",Invoices" sets only the
					// subcategory; any other part count is ignored and no history is sent.
					string[] subparts = sData.Split(",".ToCharArray());
					if (subparts.Length == 2)
					{
						if (!string.IsNullOrEmpty(subparts[0]))
							categoryFilter = subparts[0];
						if (!string.IsNullOrEmpty(subparts[1]))
							subcategoryFilter = subparts[1];

						SendNotesHistory(this.GetType().FullName, this.TARGET);
					}
				break;

				case "DeleteSingleNote":
					string[] parts = sData.Split(",".ToCharArray());
					if (parts.Length == 3)
					{
						string lineNumberText = parts[0];
						if (!string.IsNullOrEmpty(parts[1]))
							categoryFilter = parts[1];
						if (!string.IsNullOrEmpty(parts[2]))
							subcategoryFilter = parts[2];
                        // The result is compared with 1, the value taken as Yes; on No nothing is
                        // deleted and no history is re-sent.
                        if (Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(EnhancedNotes.Properties.Resources.NoteHistory_DeletePrompt, "Yes", "No", string.Empty) == 1)
						{
							// int.Parse throws on non-numeric text; parsing happens only after the
							// user has confirmed.
							int lineNumber = int.Parse(lineNumberText);
							if (NoteIndex.Value != 0)
							{
							    EnhancedNotesApp.Procedures.EnDeleteNoteHistory.Invoke(NoteIndex.Value, lineNumber);
							}
							else
							{
							    EnhancedNotesApp.Procedures.EnDeleteNoteHistoryWin.Invoke(NoteId.Value, lineNumber);
							}
							SendNotesHistory(this.GetType().FullName, this.TARGET);
						}
					}
				break;

				case "SaveSingleNote":
					#region Updating note under edit mode!
					XmlDocument xmldoc = new XmlDocument();
					// Expects the last node to be an element with a LineNumber attribute whose
					// last child is CDATA, for example <Note
					// LineNumber="2"><![CDATA[text]]></Note>.
					xmldoc.LoadXml(sData);
					XmlElement el = xmldoc.LastChild as XmlElement;
					int line = int.Parse(el.Attributes["LineNumber"].Value);
					XmlCDataSection cdata = el.LastChild as XmlCDataSection;
					string txt = cdata.InnerText;

					if (NoteIndex.Value != 0)
					{
						//update record note

						EnhancedNotesApp.Forms.EnUtilityWindows.Open();

						// All fields must be filled before RunValidate, because the save button's
						// code reads them.
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.NoteIndex.Value = NoteIndex.Value;
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = line;
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = txt;
						// The edit is recorded under the current Dynamics user.
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;

						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSave.RunValidate();
					}
					else
					{
						//update window note

						EnhancedNotesApp.Forms.EnUtilityWindows.Open();

						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.NoteName.Value = NoteId.Value;
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LineItemSequence.Value = line;
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = txt;
						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.UserName.Value = Dynamics.Globals.UserName.Value;

						EnhancedNotesApp.Forms.EnUtilityWindows.EnUpdateNote.LocalBtnSaveWin.RunValidate();
					}

				    // No history is re-sent after a save, so the client keeps its own copy of the
				    // edited line.
				    EnhancedNotesApp.Forms.EnUtilityWindows.Close();
					#endregion
				break;
			}
		}
            
		#endregion

		public void Recover()
		{
			if (Dynamics.Forms.FormNote4.FormNote4.IsOpen)
			{
				// Re-runs the load handler for an open window; the null sender and arguments pass
				// on to ShowNotesHistory, which does not read them.
				LocalDummyWinPre_ValidateAfterOriginal(null, null);
			}
		}
    }
}
