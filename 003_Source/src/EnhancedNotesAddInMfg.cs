/*
 * Adds notes to records or windows, and sends a note history back to a client as XML, by driving
 * Enhanced Notes Dexterity forms and procedures through the Dynamics bridge. AddRecordNote and
 * AddWindowNote check the due date on the options window, assign the note, then hand the new line
 * number to the email and task routines, which notify recipients, create tasks and record the due
 * date. SendNotesHistory builds a NotesHistory document one line at a time through the retrieval
 * window and posts it through the shared static proxy. Every path reads and writes fields on the
 * shared EnUtilityWindows form, so its forms must be open and their key fields set before each
 * RunValidate.
 */
using Microsoft.Dexterity.Applications;
using Application = Microsoft.Dexterity.Applications;
using System;
using System.Xml;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using EnNotesOptionsWindow = Microsoft.Dexterity.Applications.EnhancedNotesDictionary.EnUtilityWindowsForm.EnNotesOptionsWindow;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using System.Globalization;
using Microsoft.Dexterity.Bridge;
using System.ComponentModel;

namespace EnhancedNotes
{
    /// <summary>
    /// Base for note controllers; derived classes supply the NoteIndex, NoteName and TextField
    /// fields and may set the filters, and the methods here read those fields as the current note's
    /// key and text.
    /// </summary>
    public abstract class EnhancedNotesAddInMfg
    {
        /// <summary>
        /// Category filter for history loading; null or empty keeps every line, "No Category" keeps
        /// only lines with an empty category, and any other value must equal the line's category
        /// exactly.
        /// </summary>
        protected string categoryFilter = null;
        /// <summary>
        /// Subcategory filter applied after the category filter, with the same rules, using "No
        /// Subcategory" for lines with an empty subcategory.
        /// </summary>
        protected string subcategoryFilter = null;
        /// <summary>
        /// Key of a record note; a nonzero value makes SendNotesHistory load record notes, and zero
        /// makes it load window notes by NoteName.
        /// </summary>
        protected FieldWithEvents<Decimal> NoteIndex { get; set; }
        protected FieldWithEvents<String> NoteName { get; set; }
        protected FieldWithEvents<String> TextField { get; set; }
        /// <summary>
        /// Static, so one proxy is shared by every instance; it must be assigned before
        /// SendNotesHistory runs, because that method calls it without a check.
        /// </summary>
        protected static IWCCustomMessagingProxy proxy;
        /// <summary>
        /// Asks the Enhanced Notes dictionary on every read whether the feature may be launched;
        /// the result is never cached.
        /// </summary>
        protected bool CanLaunch
        {
            get { return Application.EnhancedNotes.Functions.CanLaunch.Invoke(); }
        }

        /// <summary>
        /// Adds the current TextField text as a new line on the record note keyed by NoteIndex,
        /// then sends email and tasks as chosen on the options window; setting e.Cancel to true
        /// stops the add.
        /// </summary>
        protected void AddRecordNote(CancelEventArgs e)
        {
            // Category, subcategory and the due date settings are all read from the options
            // window, so it must already hold the user's choices.
            EnNotesOptionsWindow wrapper = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions;
            string category = wrapper.LocalCategory.Value;
            string subcategory = wrapper.LocalSubcategory.Value;

            //Check for due date issue
            if (wrapper.LocalUseDueDate.Value)
            {
                // A due date before today is only a warning: a DexAsk answer of 1 keeps going and
                // any other answer cancels. A date equal to today passes without a prompt.
                if (wrapper.LocalDueDate.Value < DateTime.Today)
                {
                    // The resource string takes the chosen date, in the short date form of the
                    // current culture, as its only argument.
                    string message = String.Format(CultureInfo.CurrentCulture, Properties.Resources.EmailNote_DueDateError, wrapper.LocalDueDate.Value.ToShortDateString());
                    
                    // Both branches overwrite e.Cancel, so a "Yes" here clears any cancel set
                    // earlier by the caller.
                    if (Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(message, "Yes", "No", string.Empty) == 1)
                        e.Cancel =  false;
                    else
                        e.Cancel = true;
                }
            }

            // Also honours a cancel set before this method was called when no past due date was
            // prompted for.
            if (e.Cancel)
                return;

            // The starting value is never read; as an out argument it is always replaced by the
            // line number that EnAssignNote assigns.
            int maxLine = 10000;

            // Only ApplicationException is caught and shown through DexError; any other exception
            // reaches the caller.
            try
            {
                string userId = UtilityFunctions.UserName;
                // The utility windows must be open before their fields are written; the note text
                // is copied into EnUpdateNote, which is where the assign function takes it from.
                Application.EnhancedNotes.Forms.EnUtilityWindows.Open();
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value =TextField.Value;
                
                // A positive index is negated before the assign call, for example 42 becomes -42.
                // This changes the NoteIndex field itself, so the email, due date and task calls
                // that follow get the negative value.
                if (NoteIndex.Value > 0)
                    NoteIndex.Value = NoteIndex.Value * -1;

                // Email and tasks are sent only when the assignment succeeds, and they use the
                // line number returned in maxLine.
                if (Application.EnhancedNotes.Functions.EnAssignNote.Invoke(NoteIndex.Value, userId, NoteName.Value, category, subcategory, out maxLine))
                {
                    ProcessEmailandTasksForRecordNote(wrapper, maxLine, category);
                }
            }
            catch (ApplicationException ex)
            {
                Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(String.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Window note counterpart of AddRecordNote: the same due date prompt and cancel rules, but
        /// the note is keyed by NoteName and assigned through EnAssignNoteWin.
        /// </summary>
        protected void AddWindowNote(CancelEventArgs e)
        {
            EnNotesOptionsWindow wrapper = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions;
            string category = wrapper.LocalCategory.Value;
            string subcategory = wrapper.LocalSubcategory.Value;

            //Check for due date issue
            if (wrapper.LocalUseDueDate.Value)
            {
                // A due date before today asks for confirmation; only a DexAsk result of 1 lets
                // the note proceed.
                if (wrapper.LocalDueDate.Value < DateTime.Today)
                {
                    string message = String.Format(CultureInfo.CurrentCulture, Properties.Resources.EmailNote_DueDateError, wrapper.LocalDueDate.Value.ToShortDateString());
                    
                    if (Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(message, "Yes", "No", string.Empty) == 1)
                        e.Cancel = false;
                    else
                        e.Cancel = true;
                }
            }

            // Stops here if the user declined the past due date or the caller had already
            // cancelled.
            if (e.Cancel)
                return;

            // Replaced through the out argument of EnAssignNoteWin; the initial value is never
            // used.
            int maxLine = 10000;

            try
            {
                // Opens the utility windows and copies the note text into EnUpdateNote before the
                // assign call reads it.
                string userId = UtilityFunctions.UserName;
                Application.EnhancedNotes.Forms.EnUtilityWindows.Open();
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = TextField.Value;

                // NoteName is passed as the key and an empty string as the third argument; email
                // and tasks follow only if the assignment succeeds.
                if (Application.EnhancedNotes.Functions.EnAssignNoteWin.Invoke(NoteName.Value, userId, "", category, subcategory, out maxLine))
                {
                    ProcessEmailandTasksForWindowNote(wrapper, maxLine, category);
                }
            }
            catch (ApplicationException ex)
            {
                Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(String.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Sends the email and tasks for a newly added record note line, records the due date, and
        /// shows one combined message. Failures surface as a DexError and are not rethrown.
        /// </summary>
        private void ProcessEmailandTasksForRecordNote(EnNotesOptionsWindow wrapper, int lineNumber, string category)
        {
            try
            {
                // A blank custom subject falls back to the subject resource followed by the note
                // name; otherwise the trimmed custom subject is used.
                string subject = string.Empty;
                string taskSummary = Properties.Resources.EnhancedNoteController_TaskSummary;
                bool showNotification = false;
                // The due date stays at 1900-01-01 unless the user chose to use a due date that is
                // today or later.
                DateTime dueDate = new DateTime(1900, 1, 1);

                if (string.IsNullOrEmpty(wrapper.LocalSubject.Value.Trim()))
                    subject = Properties.Resources.EnhancedNoteController_Subject + (string)NoteName;
                else
                    subject = wrapper.LocalSubject.Value.Trim();

                taskSummary += (string)NoteName;

                if (wrapper.LocalUseDueDate.Value)
                {
                    if (wrapper.LocalDueDate.Value >= DateTime.Today)
                    {
                        dueDate = wrapper.LocalDueDate.Value;
                    }
                }

                string message = string.Empty;

                // EnEMailNote returns the recipient list as text; a non-empty result is stored
                // against the note line and sets the sent message, which the task messages below
                // are appended to.
                if (wrapper.LocalSendEmail.Value)
                {
                    string notified = Application.EnhancedNotes.Functions.EnEMailNote.Invoke(subject, NoteIndex.Value, lineNumber, dueDate);

                    if (!string.IsNullOrEmpty(notified))
                    {
                        Application.EnhancedNotes.Procedures.EnAddNotified.Invoke(NoteIndex.Value, lineNumber, notified);
                        showNotification = true;
                        message = Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
                    }
                }

                // A task is created only when sending is chosen and an assignee is filled in.
                if (wrapper.LocalSendTask.Value && !wrapper.LocalTaskAssignee.IsEmpty)
                {
                    string tasksForID = wrapper.LocalTaskAssignee.Value;
                    // A result of 2 sends the assignee ID to GetUsersInRole and creates one task
                    // per returned member; any other result treats the ID as a single user.
                    int tasktype = Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserOrRole.Invoke();

                    if (tasktype == 2)
                    {
                        XmlDocument resultDocument = new XmlDocument();
                        // The role lookup returns XML whose last top-level node holds one element
                        // per member, with Name and ID attributes read into each GPUser.
                        resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUsersInRole.Invoke(tasksForID));
                        System.Xml.XmlElement nodes = resultDocument.LastChild as System.Xml.XmlElement;

                        foreach (System.Xml.XmlElement node in nodes.ChildNodes)
                        {
                            if (node != null)
                            {
                                GPUser newUser = new GPUser(node.Attributes["Name"].Value, node.Attributes["ID"].Value);
                                AddRecordNoteTask(newUser, dueDate, lineNumber, category);
                            }
                        }
                        // The role message names the role ID once, however many member tasks were
                        // created; an empty member list still produces it.
                        message += string.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, tasksForID);
                        showNotification = true;
                    }
                    else
                    {
                        // The user's display name is looked up from the ID and used both for the
                        // task and in the message.
                        var userName = Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserName.Invoke(tasksForID);
                        GPUser theUser = new GPUser(userName, tasksForID);
                        AddRecordNoteTask(theUser, dueDate, lineNumber, category);
                        message += string.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, userName);
                        showNotification = true;
                    }
                }

                // The due date is written to the note line only when an email was sent or a task
                // was assigned.
                if (dueDate > DateTime.MinValue && showNotification)
                {
                    Application.EnhancedNotes.Procedures.EnAddDueDate.Invoke(dueDate, NoteIndex.Value, lineNumber);
                }

                // Shows the combined message once, skipping the warning when nothing was sent or
                // assigned.
                if (!string.IsNullOrEmpty(message.Trim()))
                    Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(message);
            }
            catch (ApplicationException ex)
            {
                Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(String.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Window note counterpart of ProcessEmailandTasksForRecordNote; records are keyed by
        /// NoteName, and the subject is always the subject resource plus the note name, with no
        /// custom subject.
        /// </summary>
        private void ProcessEmailandTasksForWindowNote(EnNotesOptionsWindow wrapper, int lineNumber, string category)
        {
            try
            {
                string subject = Properties.Resources.EnhancedNoteController_Subject;
                string taskSummary = Properties.Resources.EnhancedNoteController_TaskSummary;
                bool showNotification = false;
                // Stays at 1900-01-01 unless a due date of today or later was chosen.
                var dueDate = new DateTime(1900, 1, 1);

                subject += (string)NoteName;
                taskSummary += (string)NoteName;

                if (wrapper.LocalUseDueDate.Value)
                {
                    if (wrapper.LocalDueDate.Value >= DateTime.Today)
                    {
                        dueDate = wrapper.LocalDueDate.Value;
                    }
                }

                string message = string.Empty;

                // The recipient list returned by EnEmailNoteWin is stored against the window note
                // line only when it is non-empty.
                if (wrapper.LocalSendEmail.Value)
                {
                    string notified = Application.EnhancedNotes.Functions.EnEmailNoteWin.Invoke(subject, (string)NoteName, lineNumber, dueDate);

                    if (!string.IsNullOrEmpty(notified))
                    {
                        Application.EnhancedNotes.Procedures.EnAddNotifiedWin.Invoke((string)NoteName, lineNumber, notified);
                        showNotification = true;
                        message = Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
                    }
                }

                if (wrapper.LocalSendTask.Value && !wrapper.LocalTaskAssignee.IsEmpty)
                {
                    string tasksForID = wrapper.LocalTaskAssignee.Value;
                    // As for record notes, 2 takes the role path and creates one task per member
                    // that GetUsersInRole returns; other results assign a single user.
                    int tasktype = Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserOrRole.Invoke();

                    if (tasktype == 2)
                    {
                        XmlDocument resultDocument = new XmlDocument();
                        // Each child of the last top-level node must carry Name and ID attributes.
                        resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUsersInRole.Invoke(tasksForID));
                        System.Xml.XmlElement nodes = resultDocument.LastChild as System.Xml.XmlElement;

                        foreach (System.Xml.XmlElement node in nodes.ChildNodes)
                        {
                            GPUser newUser = new GPUser(node.Attributes["Name"].Value, node.Attributes["ID"].Value);
                            AddWindowNoteTask(newUser, dueDate, lineNumber, category);
                        }
                        message += string.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, tasksForID);
                        showNotification = true;
                    }
                    else
                    {
                        var userName = Application.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserName.Invoke(tasksForID);
                        GPUser theUser = new GPUser(userName, tasksForID);
                        AddWindowNoteTask(theUser, dueDate, lineNumber, category);
                        // Uses the name looked up for the user ID, so the message matches the name
                        // stored on the task.
                        message += string.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, theUser.Name);
                        showNotification = true;
                    }
                }

                // The due date is recorded on the window note line only if an email went out or a
                // task was assigned.
                if (dueDate > DateTime.MinValue && showNotification)
                {
                    Application.EnhancedNotes.Procedures.EnAddDueDateWin.Invoke(dueDate, (string)NoteName, lineNumber);
                }

                // The warning is skipped when the combined message is blank.
                if (!string.IsNullOrEmpty(message.Trim()))
                    Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(message);
            }
            catch (ApplicationException ex)
            {
                Application.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(String.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Creates one task for a user on a record note line; the task gets a fresh note index of
        /// its own from GetNextNoteIndex.
        /// </summary>
        protected void AddRecordNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category)
        {
            Decimal taskNoteIndex = 0;
            Application.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNoteIndex);
            // The task text is the note text, two carriage returns, then the assigned-from label,
            // the note name, the assigned-by label and the current user. For example, note text
            // "Call back" on note "INV1" gives "Call back", a blank line, then "<from> INV1 <by>
            // <user>".
            string taskNote = string.Format(CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", TextField.Value, Properties.Resources.AddTaskAssignedFrom, (String)NoteName, Properties.Resources.AddTaskAssignedBy, Dynamics.Globals.UserName.Value);

            // The category label and value are appended only when a category was chosen.
            if (!string.IsNullOrEmpty(category))
                taskNote = taskNote + string.Format(CultureInfo.CurrentCulture, " {0} {1}", Properties.Resources.AddTaskAssignedCategory, category);

            // The due date flag is the result of comparing the date with DateTime.MinValue and is
            // passed next to the date itself.
            Application.EnhancedNotes.Procedures.EnAddTask.Invoke(NoteIndex.Value, lineSeq, user.Id, user.Name, 0, 0, 0, (dueDate > DateTime.MinValue), dueDate, 0, taskNote, taskNoteIndex);
        }

        /// <summary>
        /// Window note counterpart of AddRecordNoteTask; the task is attached by NoteName rather
        /// than by NoteIndex.
        /// </summary>
        protected void AddWindowNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category)
        {
            Decimal taskNoteIndex = 0;
            Application.Dynamics.Procedures.GetNextNoteIndex.Invoke(out taskNoteIndex);
            // Builds the task text in the same format as for record notes.
            string taskNote = string.Format(CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", TextField.Value, Properties.Resources.AddTaskAssignedFrom, (String)NoteName, Properties.Resources.AddTaskAssignedBy, Dynamics.Globals.UserName.Value);

            // The category is added only when one was chosen.
            if (!string.IsNullOrEmpty(category))
                taskNote = taskNote + string.Format(CultureInfo.CurrentCulture, " {0} {1}", Properties.Resources.AddTaskAssignedCategory, category);

            // Passes the task's newly reserved note index together with the task text.
            Application.EnhancedNotes.Procedures.EnAddTaskWin.Invoke((string)NoteName, lineSeq, user.Id, user.Name, 0, 0, 0, (dueDate > DateTime.MinValue), dueDate, 0, taskNote, taskNoteIndex);
        }

        /// <summary>
        /// Builds the note history as XML and posts it to the client as a "LoadNotes" message from
        /// source to dest; the payload is the document's OuterXml encoded as UTF-8.
        /// </summary>
        protected void SendNotesHistory(string source, string dest)
        {
            System.Xml.XmlDocument result = null;

            // The retrieval and notified windows used by the loaders belong to EnUtilityWindows,
            // so it is opened first when it is closed.
            if (!Application.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
                Application.EnhancedNotes.Forms.EnUtilityWindows.Open();

            // A nonzero NoteIndex, negative values included, selects the record loader; zero
            // selects the window loader keyed by NoteName.
            if (NoteIndex.Value != 0)
            {
                result = LoadRecordNotes();
            }
            else 
            {
                result = LoadWindowNotes();
            }

            // send it back to the client
            var loadNotesMessage = new WCVstCustomMessage(source, dest, "LoadNotes", System.Text.Encoding.UTF8.GetBytes(result.OuterXml));
            // Uses the shared static proxy, which must already be assigned.
            proxy.SendMessage(loadNotesMessage);
        }

        /// <summary>
        /// Copies the line currently loaded in EnNoteRetrieval into a new Note element of result;
        /// it is only correct after a get-note RunValidate has filled that window. The element is
        /// returned without being appended.
        /// </summary>
        protected System.Xml.XmlElement CreateXmlNote(System.Xml.XmlDocument result)
        {
            System.Xml.XmlElement noteElement = result.CreateElement("Note");
            string noteValue = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.TextField.Value;
            // An empty due date field leaves DateTime.MinValue, which is written out as
            // 0001-01-01.
            DateTime dtDueDate = DateTime.MinValue;

            if (!Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.DueDate.IsEmpty)
                dtDueDate = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.DueDate.Value;

            // Dates are written as yyyy-MM-dd and times as HH:mm:ss. User names, category and
            // subcategory are trimmed, but the note text is written as it is.
            noteElement.Attributes.Append(result.CreateAttribute("UserName")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.UserName.Value.TrimEnd();
            noteElement.Attributes.Append(result.CreateAttribute("Date")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Date.Value.ToString("yyyy-MM-dd");
            noteElement.Attributes.Append(result.CreateAttribute("Time")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Time.Value.ToString("HH:mm:ss");
            noteElement.Attributes.Append(result.CreateAttribute("ModifiedUserName")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedUserName.Value.Trim();
            noteElement.Attributes.Append(result.CreateAttribute("ModifiedDate")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedDate.Value.ToString("yyyy-MM-dd");
            noteElement.Attributes.Append(result.CreateAttribute("ModifiedTime")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedTime.Value.ToString("HH:mm:ss");
            noteElement.Attributes.Append(result.CreateAttribute("NoteValue")).Value = noteValue;
            noteElement.Attributes.Append(result.CreateAttribute("LineItemSequence")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value.ToString();
            noteElement.Attributes.Append(result.CreateAttribute("DueDate")).Value = dtDueDate.ToString("yyyy-MM-dd");
            noteElement.Attributes.Append(result.CreateAttribute("Category")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Trim();
            noteElement.Attributes.Append(result.CreateAttribute("Subcategory")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Trim();

            return noteElement;
        }

        /// <summary>
        /// Adds the NoteIndex attribute to the common note attributes, taken from the retrieval
        /// window.
        /// </summary>
        protected System.Xml.XmlElement CreateXmlRecordNote(System.Xml.XmlDocument result)
        {
            System.Xml.XmlElement noteElement = CreateXmlNote(result);
            noteElement.Attributes.Append(result.CreateAttribute("NoteIndex")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value.ToString();

            return noteElement;
        }

        /// <summary>
        /// Adds the NoteName attribute to the common note attributes, taken from the retrieval
        /// window.
        /// </summary>
        protected System.Xml.XmlElement CreateXmlWindowNote(System.Xml.XmlDocument result)
        {
            System.Xml.XmlElement noteElement = CreateXmlNote(result);
            noteElement.Attributes.Append(result.CreateAttribute("NoteName")).Value = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value.ToString();

            return noteElement;
        }

        /// <summary>
        /// Returns a NotesHistory document with one Note element for each line of the record note
        /// that passes the category and subcategory filters, in the order the line numbers are
        /// returned.
        /// </summary>
        protected System.Xml.XmlDocument LoadRecordNotes()
        {
            System.Xml.XmlDocument result = new System.Xml.XmlDocument();
            System.Xml.XmlElement notesHistory = result.CreateElement("NotesHistory");
            result.AppendChild(notesHistory);

            // Setting the key and validating the get-lines button fills LocalNoteLineNumbers with
            // XML listing the note's line numbers.
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value = NoteIndex.Value;
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetLines.RunValidate();

            XmlDocument resultDocument = new XmlDocument();
            resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalNoteLineNumbers.Value);

            // Reads every LineNumber element under the last top-level node; int.Parse throws
            // FormatException on text that is not a number.
            foreach (XmlElement lineNumber in ((XmlElement)resultDocument.LastChild).GetElementsByTagName("LineNumber"))
            {
                // The key is set again on every pass, together with the line, before validating
                // get-note loads that line into the retrieval window.
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value = NoteIndex.Value;
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value = int.Parse(lineNumber.InnerText);
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetNote.RunValidate();

                // An empty filter keeps the line, and "No Category" keeps only lines with an empty
                // category. Otherwise Equals needs an exact, case-sensitive match, so with the
                // filter "Sales" a line in "sales" is skipped.
                if (string.IsNullOrEmpty(categoryFilter) || ((categoryFilter.Equals("No Category") && string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value)) || Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Equals(categoryFilter)))
                {
                    // The subcategory filter is applied only to lines that passed the category
                    // filter, with the same rules and "No Subcategory" for empty values.
                    if (string.IsNullOrEmpty(subcategoryFilter) || ((subcategoryFilter.Equals("No Subcategory") && string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value)) || Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Equals(subcategoryFilter)))
                    {
                        // The element is appended before its notifications are added, so those
                        // become its children.
                        XmlElement noteElement = CreateXmlRecordNote(result);
                        notesHistory.AppendChild(noteElement);

                        GetNotifiedListForRecordNote(NoteIndex.Value, Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value, noteElement);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Window note counterpart of LoadRecordNotes; lines are listed and fetched by NoteName
        /// through the window versions of the get-lines and get-note buttons.
        /// </summary>
        protected System.Xml.XmlDocument LoadWindowNotes()
        {
            System.Xml.XmlDocument result = new System.Xml.XmlDocument();
            System.Xml.XmlElement notesHistory = result.CreateElement("NotesHistory");
            result.AppendChild(notesHistory);

            // Validating the window get-lines button fills LocalNoteLineNumbers for this note
            // name.
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value = NoteName.Value;
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetWinLines.RunValidate();

            XmlDocument resultDocument = new XmlDocument();
            resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalNoteLineNumbers.Value);

            // Each LineNumber element's text is parsed as an integer line sequence.
            foreach (XmlElement lineNumber in ((XmlElement)resultDocument.LastChild).GetElementsByTagName("LineNumber"))
            {
                // The note name and line are set before each get-note call so that the retrieval
                // window holds this exact line.
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value = NoteName.Value;
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value = int.Parse(lineNumber.InnerText);
                Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetWinNote.RunValidate();

                // The same filter rules as record notes: empty passes all lines, "No Category"
                // matches empty categories, and otherwise the match is exact.
                if (string.IsNullOrEmpty(categoryFilter) || ((categoryFilter.Equals("No Category") && string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value)) || Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Equals(categoryFilter)))
                {
                    // The subcategory check runs only for lines that passed the category check.
                    if (string.IsNullOrEmpty(subcategoryFilter) || ((subcategoryFilter.Equals("No Subcategory") && string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value)) || Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Equals(subcategoryFilter)))
                    {
                        // Builds the element from the loaded line, appends it, then adds its
                        // notifications and tasks.
                        XmlElement noteElement = CreateXmlWindowNote(result);
                        notesHistory.AppendChild(noteElement);

                        GetNotifiedListForWindowNote(NoteName.Value, Application.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value, noteElement);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the notified recipients and task assignees of one record note line under result, as
        /// Notifications and TaskAssignees child elements.
        /// </summary>
        protected void GetNotifiedListForRecordNote(Decimal noteIndex, int lineNumber, System.Xml.XmlElement result)
        {
            Application.EnhancedNotes.Forms.EnUtilityWindows.Open();
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.NoteIndex.Value = noteIndex;
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LineItemSequence.Value = lineNumber;
            // Validating the load button fills TextField with the recipient text and LocalTasks
            // with task XML for the given index and line.
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalBtnLoad.RunValidate();

            // The Notifications element is added only when there is recipient text.
            if (!string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim()))
            {
                XmlElement notifiedList = result.OwnerDocument.CreateElement("Notifications");
                result.AppendChild(notifiedList);

                string notifiedText = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim();
                // The text holds the To list, then "#CCTO#", then the CC list, each separated by
                // semicolons. For example, "a@x; b@x#CCTO#c@x" gives Notified entries "a@x", "b@x"
                // and "CC: c@x".
                string[] toList = notifiedText.Split(new string[] { "#CCTO#" }, StringSplitOptions.None);

                foreach (string notified in toList[0].Split(new char[] { ';' }))
                {
                    string cleanText = notified.Trim();

                    // Blank entries, such as the one after a trailing semicolon, are skipped.
                    if (!string.IsNullOrEmpty(cleanText))
                    {
                        XmlElement notifiedElement = result.OwnerDocument.CreateElement("Notified");
                        notifiedElement.InnerText = cleanText;
                        notifiedList.AppendChild(notifiedElement);
                    }
                }

                // CC entries are marked with a "CC: " prefix so they can be told apart from To
                // entries.
                foreach (string notified in toList[1].Split(new char[] { ';' }))
                {
                    string cleanText = notified.Trim();

                    if (!string.IsNullOrEmpty(cleanText))
                    {
                        XmlElement notifiedElement = result.OwnerDocument.CreateElement("Notified");
                        notifiedElement.InnerText = "CC: " + cleanText;
                        notifiedList.AppendChild(notifiedElement);
                    }
                }
            }

            XmlDocument resultDocument = new XmlDocument();
            // LocalTasks is parsed as XML on every call, whether or not there were recipients.
            resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalTasks.Value);

            bool taskAssigneeFound = false;
            XmlElement taskAssigneeListElement = result.OwnerDocument.CreateElement("TaskAssignees");
            // Each Task element under the last top-level node is copied by its inner text only;
            // attributes are not carried over.
            foreach (XmlElement task in ((XmlElement)resultDocument.LastChild).GetElementsByTagName("Task"))
            {
                taskAssigneeFound = true;

                XmlElement taskAssigneeElement = result.OwnerDocument.CreateElement("Task");
                taskAssigneeElement.InnerText = task.InnerText;
                taskAssigneeListElement.AppendChild(taskAssigneeElement);
            }

            // TaskAssignees is attached only if at least one task was found, so lines without
            // tasks get no empty element.
            if (taskAssigneeFound)
                result.AppendChild(taskAssigneeListElement);
        }

        /// <summary>
        /// Window note counterpart of GetNotifiedListForRecordNote; the notified window is keyed by
        /// note name and loaded through the window version of the load button.
        /// </summary>
        protected void GetNotifiedListForWindowNote(string notename, int lineNumber, System.Xml.XmlElement result)
        {
            Application.EnhancedNotes.Forms.EnUtilityWindows.Open();
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.NoteName.Value = notename;
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LineItemSequence.Value = lineNumber;
            // Fills TextField with the recipients and LocalTasks with task XML for this window
            // note line.
            Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalBtnLoadWin.RunValidate();

            // Notifications are added only when the recipient text is not blank.
            if (!string.IsNullOrEmpty(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim()))
            {
                XmlElement notifiedList = result.OwnerDocument.CreateElement("Notifications");
                result.AppendChild(notifiedList);

                string notifiedText = Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim();
                // Splits the text at the "#CCTO#" marker into the To part and the CC part.
                string[] toList = notifiedText.Split(new string[] { "#CCTO#" }, StringSplitOptions.None);

                foreach (string notified in toList[0].Split(new char[] { ';' }))
                {
                    string cleanText = notified.Trim();

                    // Trimmed entries that end up empty are skipped.
                    if (!string.IsNullOrEmpty(cleanText))
                    {
                        XmlElement notifiedElement = result.OwnerDocument.CreateElement("Notified");
                        notifiedElement.InnerText = cleanText;
                        notifiedList.AppendChild(notifiedElement);
                    }
                }

                // CC entries get the "CC: " prefix.
                foreach (string notified in toList[1].Split(new char[] { ';' }))
                {
                    string cleanText = notified.Trim();

                    if (!string.IsNullOrEmpty(cleanText))
                    {
                        XmlElement notifiedElement = result.OwnerDocument.CreateElement("Notified");
                        notifiedElement.InnerText = "CC: " + cleanText;
                        notifiedList.AppendChild(notifiedElement);
                    }
                }
            }

            XmlDocument resultDocument = new XmlDocument();
            // Task XML from the notified window is read whether or not any recipients were found.
            resultDocument.LoadXml(Application.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalTasks.Value);

            bool taskAssigneeFound = false;
            XmlElement taskAssigneeListElement = result.OwnerDocument.CreateElement("TaskAssignees");
            // Copies the inner text of each Task element into a new Task element under
            // TaskAssignees.
            foreach (XmlElement task in ((XmlElement)resultDocument.LastChild).GetElementsByTagName("Task"))
            {
                taskAssigneeFound = true;

                XmlElement taskAssigneeElement = result.OwnerDocument.CreateElement("Task");
                taskAssigneeElement.InnerText = task.InnerText;
                taskAssigneeListElement.AppendChild(taskAssigneeElement);
            }

            // The assignee list is appended only when it holds at least one task.
            if (taskAssigneeFound)
                result.AppendChild(taskAssigneeListElement);
        }
    }
}
