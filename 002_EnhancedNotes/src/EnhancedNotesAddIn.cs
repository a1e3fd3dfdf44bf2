/*
 * Builds the shared note-handling logic behind the notes windows: saving a new record note or
 * window note, checking whether a note changed since it was loaded, and sending a note's history
 * to another component. Record notes are keyed by NoteIndex and window notes by NoteId; each path
 * has a matching method for saving, emailing, task creation, loading and notification lookup.
 * Saving runs a due-date check, hands the note text to a Dexterity assign function, then sends
 * email, creates tasks and records the due date. History loading fills fields in the
 * EnUtilityWindows form, triggers its buttons, reads XML from its fields, builds a NotesHistory
 * document and sends it as UTF-8 bytes over the static messaging proxy. Most steps read and write
 * shared form and table buffers, so the order of field assignments and button runs matters.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using System.ComponentModel;
using System.Xml;
using Microsoft.Dexterity.Shell;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EnhancedNotes
{
   /// <summary>
   /// Base class for the note controllers. It holds the key fields of the current note, and its
   /// protected methods read them. Nothing in this class assigns the four FieldWithEvents
   /// properties, the filters, initialNoteText or proxy, so they must be set before the save,
   /// compare or history methods run.
   /// </summary>
   public abstract class EnhancedNotesAddIn
   {
      #region Fields

      /// <summary>
      /// Category filter for history loading: null or empty lets every note through, "No Category"
      /// matches only notes whose category is empty, and any other value must equal the note's
      /// category exactly.
      /// </summary>
      protected string categoryFilter;
      /// <summary>
      /// Subcategory filter. It follows the category filter's rules, with "No Subcategory" matching
      /// notes whose subcategory is empty; it is applied only to notes that already passed the
      /// category filter.
      /// </summary>
      protected string subcategoryFilter;
      /// <summary>
      /// Note text as first loaded, the baseline for HasRecordNoteChanged and HasWindowNoteChanged;
      /// null and empty both count as no text when the stored note is missing.
      /// </summary>
      protected string initialNoteText;
      /// <summary>
      /// Messaging proxy used by SendNotesHistory. It is static, so every instance of every derived
      /// class shares one proxy, and it must be assigned before a history is sent.
      /// </summary>
      protected static IWCCustomMessagingProxy proxy;

      #endregion //Fields

      #region Properties

      /// <summary>
      /// Key of a record note; SendNotesHistory treats a non-zero value as a record note and zero
      /// as a window note.
      /// </summary>
      protected FieldWithEvents<decimal> NoteIndex
      {
         get;
         set;
      }

      /// <summary>
      /// Display text for the note, used in the window note email subject and in every task detail
      /// line.
      /// </summary>
      protected FieldWithEvents<string> DisplayName
      {
         get;
         set;
      }

      /// <summary>
      /// Note text being saved, copied into the EnUpdateNote window before assignment and placed at
      /// the start of task details.
      /// </summary>
      protected FieldWithEvents<string> TextField
      {
         get;
         set;
      }

      /// <summary>
      /// Note identifier: the key for window notes, and a suffix for the default email subject of
      /// record notes.
      /// </summary>
      protected FieldWithEvents<string> NoteId
      {
         get;
         set;
      }

      /// <summary>
      /// Runs the Dexterity CanLaunch function on every read; nothing is cached, so each access
      /// makes a fresh call.
      /// </summary>
      protected bool CanLaunch
      {
         get
         {
            bool result = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.CanLaunch.Invoke();
            return result;
         }
      }

      #endregion //Properties

      #region Protected Methods

      /// <summary>
      /// Add a new record note after the toolbar Ok button has been clicked.
      /// </summary>
      /// <param name="e">Event information passed with the validating event.</param>
      protected void AddRecordNote(CancelEventArgs e)
      {
         // Due date, send-email, send-task, subject and assignee options all come from the
         // EnNotesOptions window, which must already hold the user's choices.
         var wrapper = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions;

         string category = wrapper.LocalCategory.Value;
         string subcategory = wrapper.LocalSubcategory.Value;

         // A past due date needs confirmation. An answer of 1 from DexAsk clears Cancel and the
         // save goes on; any other answer sets Cancel and the save stops. A due date of today or
         // later leaves e.Cancel as the caller set it.
         if (wrapper.LocalUseDueDate.Value)
         {
            if (wrapper.LocalDueDate.Value < DateTime.Today)
            {
               string message = String.Format(CultureInfo.CurrentCulture, Properties.Resources.EmailNote_DueDateError, wrapper.LocalDueDate.Value.ToShortDateString());
               if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(message, "Yes", "No", String.Empty) == 1)
                  e.Cancel = false;
               else
                  e.Cancel = true;
            }
         }

         // Returning here also honors a Cancel that the caller set before this method ran.
         if (e.Cancel)
            return;

         try
         {
            // The note text goes into the EnUpdateNote window field, because the assign call below
            // takes no text argument. lineSeq then receives the new line's sequence number, and
            // email and tasks run only when the assign function returns true.
            string userId = UtilityFunctions.UserName;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = TextField.Value;
            int lineSeq;

            if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNote.Invoke(NoteIndex.Value, userId, NoteId.Value, category, subcategory, out lineSeq))
            {
               ProcessEmailandTasksForRecordNote(wrapper, lineSeq, category);
            }
         }
         catch (System.ApplicationException m)
         {
            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, m.Message, m.StackTrace));
         }
      }

      /// <summary>
      /// Add a new window note after the toolbar Ok button has been clicked.
      /// </summary>
      /// <param name="e">Event information passed with the validating event.</param>
      protected void AddWindowNote(CancelEventArgs e)
      {
         // Works the same way as AddRecordNote but is keyed by NoteId, passes an empty string as
         // the third argument, and goes on to the window note email and task path.
         var wrapper = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions;
         string category = wrapper.LocalCategory.Value;
         string subcategory = wrapper.LocalSubcategory.Value;

         // Same past-due-date confirmation as the record path: DexAsk returning 1 keeps the save,
         // anything else cancels it.
         if (wrapper.LocalUseDueDate.Value)
         {
            if (wrapper.LocalDueDate.Value < DateTime.Today)
            {
               string message = String.Format(CultureInfo.CurrentCulture, Properties.Resources.EmailNote_DueDateError, wrapper.LocalDueDate.Value.ToShortDateString());
               if (Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexAsk.Invoke(message, "Yes", "No", String.Empty) == 1)
                  e.Cancel = false;
               else
                  e.Cancel = true;
            }
         }

         if (e.Cancel)
            return;

         try
         {
            string userId = UtilityFunctions.UserName;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value = TextField.Value;
            int lineSeq;

            // A false return skips email and task processing with no message shown.
            if (Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnAssignNoteWin.Invoke(NoteId.Value, userId, "", category, subcategory, out lineSeq))
            {
               ProcessEmailandTasksForWindowNote(wrapper, lineSeq, category);
            }
         }
         catch (System.ApplicationException m)
         {
            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, m.Message, m.StackTrace));
         }
      }

      /// <summary>
      /// Determines whether the current record note has changed from what we retrieved from the database.
      /// </summary>
      /// <returns>true - if it has changed; false - no changes.</returns>
      protected bool HasRecordNoteChanged()
      {
         bool ret = false;
         // Loads the stored note into the shared SyRecordNotesMstr buffer by NoteIndex. With no
         // stored row, the note counts as changed only when initialNoteText had content; for
         // example, an empty baseline and no row give false. Otherwise the stored text is compared
         // exactly with the baseline, ordinal and case-sensitive.
         Microsoft.Dexterity.Applications.Dynamics.Tables.SyRecordNotesMstr.NoteIndex.Value = NoteIndex.Value;

         if (Microsoft.Dexterity.Applications.Dynamics.Tables.SyRecordNotesMstr.Get() != TableError.NoError)
         {
            if (!string.IsNullOrEmpty(initialNoteText))
               ret = true;
         }
         else
         {
            ret = Microsoft.Dexterity.Applications.Dynamics.Tables.SyRecordNotesMstr.TextField.Value != initialNoteText;
         }

         // Closes the table whether or not Get succeeded, so the buffer is released before
         // returning.
         Microsoft.Dexterity.Applications.Dynamics.Tables.SyRecordNotesMstr.Close();
         return ret;
      }

      /// <summary>
      /// Determines whether the current window note has changed from what we retrieved from the database.
      /// </summary>
      /// <returns>true - if it has changed; false - no changes.</returns>
      protected bool HasWindowNoteChanged()
      {
         bool ret = false;
         // Same comparison for window notes, keyed by NoteName from NoteId against SyNotesMstr.
         Microsoft.Dexterity.Applications.Dynamics.Tables.SyNotesMstr.NoteName.Value = NoteId.Value;

         if (Microsoft.Dexterity.Applications.Dynamics.Tables.SyNotesMstr.Get() != TableError.NoError)
         {
            if (!string.IsNullOrEmpty(initialNoteText))
               ret = true;
         }
         else
         {
            ret = Microsoft.Dexterity.Applications.Dynamics.Tables.SyNotesMstr.TextField.Value != initialNoteText;
         }

         // Closes the table on every path before returning the result.
         Microsoft.Dexterity.Applications.Dynamics.Tables.SyNotesMstr.Close();
         return ret;
      }

      /// <summary>
      /// Attempts to send emails and create tasks for the user, role or array of roles specified by task owner field for a new note.
      /// </summary>
      /// <param name="wrapper">Note details.</param>
      /// <param name="lineNumber">Line item sequence number of the note.</param>
      /// <param name="category">Category for this note.</param>
      /// <remarks>This function wires all the pieces of the note email and task creation logic together: GPUser class, EnUtilityWindows.EnNotesOptions Dex form,
      /// EnEMailNote() Dex function, EnAddNotified() Dex procedure, EnAddDueDate() Dex procedure, and AddRecordNoteTask() from the EnhancedNotesAddIn.</remarks>
      private void ProcessEmailandTasksForRecordNote(Microsoft.Dexterity.Applications.EnhancedNotesDictionary.EnUtilityWindowsForm.EnNotesOptionsWindow wrapper, int lineNumber, string category)
      {
         // The steps run in order: build the subject, settle the due date, send email, create
         // tasks for a user or each member of a role, record the due date, then show one combined
         // message. Only ApplicationException is caught, so a failure part-way leaves earlier
         // steps done.
         try
         {
            string email_subject = string.Empty;
            string task_summary = Properties.Resources.EnhancedNoteController_TaskSummary;
            bool hasAssignments = false;
            // The default due date is 1 Jan 1900. It stays in place when no due date is used or
            // the chosen date is before today.
            DateTime dueDateTime = new DateTime(1900, 1, 1, 0, 0, 0);

            // A blank or whitespace-only subject falls back to the resource prefix plus NoteId;
            // otherwise the trimmed subject is used.
            if (string.IsNullOrEmpty(wrapper.LocalSubject.Value.Trim()))
               email_subject = Properties.Resources.EnhancedNoteController_Subject + NoteId.Value;
            else
               email_subject = wrapper.LocalSubject.Value.Trim();

            task_summary += NoteId.Value;

            // Only a due date of today or later replaces the default; AddRecordNote has already
            // had the user confirm any earlier date.
            if (wrapper.LocalUseDueDate.Value)
            {
               if (wrapper.LocalDueDate.Value >= DateTime.Today)
               {
                  dueDateTime = wrapper.LocalDueDate.Value;
               }
            }

            string results = string.Empty;
            if (wrapper.LocalSendEmail.Value)
            {
               // A non-empty string returned by the email function is stored as the notified list
               // for this note line. It also marks the note as assigned and starts the result
               // message; an empty return adds nothing.
               string errorResults = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEMailNote.Invoke(email_subject, NoteIndex.Value, lineNumber, dueDateTime);
               if (!string.IsNullOrEmpty(errorResults))
               {
                  Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotified.Invoke(NoteIndex.Value, lineNumber, errorResults);
                  hasAssignments = true;
                  results = Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
               }
            }

            // Tasks need both the send-task option and a non-empty assignee.
            if (wrapper.LocalSendTask.Value && !wrapper.LocalTaskAssignee.IsEmpty)
            {
               string taskOwner = wrapper.LocalTaskAssignee.Value;
               // A return of 2 from GetUserOrRole takes the role branch; any other value treats
               // the assignee as one user ID.
               int returnType = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserOrRole.Invoke();

               if (returnType == 2) //ROLE
               {
                  XmlDocument xmlDoc = new XmlDocument();
                  // The role's members come back as XML. The last top-level node is taken as the
                  // list element, and each child's Name and ID attributes build one GPUser, so
                  // every member gets a separate task on the same line.
                  xmlDoc.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUsersInRole.Invoke(taskOwner));

                  XmlElement users = xmlDoc.LastChild as XmlElement;
                  foreach (XmlElement userNode in users.ChildNodes)
                  {
                     GPUser user = null;
                     if (userNode != null)
                     {
                        user = new GPUser(userNode.Attributes["Name"].Value, userNode.Attributes["ID"].Value);
                        AddRecordNoteTask(user, dueDateTime, lineNumber, category);
                     }
                  }
                  // Task messages are appended to any email message, so one warning can report
                  // both.
                  results += String.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, taskOwner);
                  hasAssignments = true;
               }
               else //Single User
               {
                  // For a single user, the assignee value is the user ID and the display name is
                  // looked up from it.
                  string userName = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserName.Invoke(taskOwner);
                  GPUser user = new GPUser(userName, taskOwner);
                  AddRecordNoteTask(user, dueDateTime, lineNumber, category);
                  results += String.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, userName);
                  hasAssignments = true;
               }
            }

            // Because the default date of 1 Jan 1900 is later than DateTime.MinValue, this test
            // passes whenever an email or a task was recorded, and the stored due date is then
            // either the chosen date or that default.
            if (dueDateTime > DateTime.MinValue && hasAssignments)
            {
               Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDate.Invoke(dueDateTime, NoteIndex.Value, lineNumber);
            }

            // One warning dialog shows the combined email and task messages; with neither, no
            // dialog appears.
            if (!string.IsNullOrEmpty(results.Trim()))
               Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(results);
         }
         catch (System.ApplicationException m)
         {
            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, m.Message, m.StackTrace));
         }

      }

      /// <summary>
      /// Attempts to send emails and create tasks for the user, role or array of roles specified by task owner field for a new note.
      /// </summary>
      /// <param name="wrapper">Note details.</param>
      /// <param name="lineNumber">Line item sequence number of the note.</param>
      /// <param name="category">Category for this note.</param>
      /// <remarks>This function wires all the pieces of the note email and task creation logic together: GPUser class, EnUtilityWindows.EnNotesOptions Dex form,
      /// EnEmailNoteWin() Dex function, EnAddNotifiedWin() Dex procedure, EnAddDueDateWin() Dex procedure, and AddWindowNoteTask() from the EnhancedNotesAddIn.</remarks>
      private void ProcessEmailandTasksForWindowNote(Microsoft.Dexterity.Applications.EnhancedNotesDictionary.EnUtilityWindowsForm.EnNotesOptionsWindow wrapper, int lineNumber, string category)
      {
         // Window note version of the email and task flow. It uses NoteId as the key throughout
         // and the windows-note Dexterity calls, and its subject is always the resource prefix
         // plus DisplayName rather than the options subject.
         try
         {
            string email_subject = Properties.Resources.EnhancedNoteController_Subject;
            string task_summary = Properties.Resources.EnhancedNoteController_TaskSummary;
            bool hasAssignments = false;
            // Same 1 Jan 1900 default as the record path, replaced only by a due date of today or
            // later.
            DateTime dueDateTime = new DateTime(1900, 1, 1);

            email_subject += DisplayName.Value;
            task_summary += DisplayName.Value;

            if (wrapper.LocalUseDueDate.Value)
            {
               if (wrapper.LocalDueDate.Value >= DateTime.Today)
               {
                  dueDateTime = wrapper.LocalDueDate.Value;
               }
            }

            string results = string.Empty;

            if (wrapper.LocalSendEmail.Value)
            {
               // A non-empty return is stored as the notified list for the window note line and
               // marks the note as assigned.
               string errorResults = Microsoft.Dexterity.Applications.EnhancedNotes.Functions.EnEmailNoteWin.Invoke(email_subject, NoteId.Value, lineNumber, dueDateTime);
               if (!string.IsNullOrEmpty(errorResults))
               {
                  Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddNotifiedWin.Invoke(NoteId.Value, lineNumber, errorResults);
                  hasAssignments = true;
                  results = Properties.Resources.EnhancedNoteController_YourMessageHasBeenSent;
               }
            }

            if (wrapper.LocalSendTask && !wrapper.LocalTaskAssignee.IsEmpty)
            {
               string taskOwner = wrapper.LocalTaskAssignee.Value;
               int returnType = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserOrRole.Invoke();

               // Role branch: each child of the returned XML's last node becomes one user and one
               // window note task. A return other than 2 from GetUserOrRole takes the single-user
               // branch.
               if (returnType == 2) //ROLE
               {
                  XmlDocument xmlDoc = new XmlDocument();
                  xmlDoc.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUsersInRole.Invoke(taskOwner));

                  XmlElement users = xmlDoc.LastChild as XmlElement;
                  foreach (XmlElement userNode in users.ChildNodes)
                  {
                     GPUser user = new GPUser(userNode.Attributes["Name"].Value, userNode.Attributes["ID"].Value);
                     AddWindowNoteTask(user, dueDateTime, lineNumber, category);
                  }
                  results += String.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToRole, taskOwner);
                  hasAssignments = true;
               }
               else //Single User
               {
                  string userName = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Functions.GetUserName.Invoke(taskOwner);
                  GPUser user = new GPUser(userName, taskOwner);
                  AddWindowNoteTask(user, dueDateTime, lineNumber, category);
                  results += String.Format(CultureInfo.CurrentCulture, Properties.Resources.EnhancedNoteController_YourTaskHasBeenAssignedToUser, user.Name);
                  hasAssignments = true;
               }
            }

            // As in the record path, the 1 Jan 1900 default passes this test, so the due date is
            // stored whenever something was assigned.
            if (dueDateTime > DateTime.MinValue && hasAssignments)
            {
               Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddDueDateWin.Invoke(dueDateTime, NoteId.Value, lineNumber);
            }

            if (!string.IsNullOrEmpty(results.Trim()))
               Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexWarning.Invoke(results);
         }
         catch (System.ApplicationException m)
         {
            Microsoft.Dexterity.Applications.Dynamics.Forms.SyVisualStudioHelper.Functions.DexError.Invoke(string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedException, m.Message, m.StackTrace));
         }
      }

      /// <summary>
      /// Add Task to Microsoft Dynamics GP for the note.
      ///</summary>
      ///<param name="user">User to assign the task to.</param>
      ///<param name="dueDate">Task due date.</param>
      ///<param name="lineSeq">Line item sequence number.</param>
      ///<param name="category">Note category for the task detail.</param>
      protected void AddRecordNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category)
      {
         // GetNextNoteIndex supplies a new note index, which is passed to EnAddTask as its final
         // reminder argument; each task therefore uses up one index.
         var reminderId = new decimal(0);
         Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out reminderId);

         // The details are the note text, two carriage returns, then the "assigned from" text with
         // DisplayName and the "assigned by" text with the current user. A non-empty category adds
         // " <category label> Sales" for a category of Sales.
         string details = String.Format(CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", TextField.Value,
            Properties.Resources.AddTaskAssignedFrom, DisplayName.Value, Properties.Resources.AddTaskAssignedBy, Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);
         if (!string.IsNullOrEmpty(category))
         {
            details += String.Format(CultureInfo.CurrentCulture, " {0} {1}", Properties.Resources.AddTaskAssignedCategory, category);
         }

         // The has-due-date flag is dueDate > MinValue, so the 1 Jan 1900 default also counts as a
         // due date here. The zero arguments are passed through unchanged.
         Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTask.Invoke(NoteIndex.Value, lineSeq, user.Id, user.Name, 0, 0, 0, dueDate > DateTime.MinValue, dueDate, 0, details, reminderId);
      }

      /// <summary>
      /// Add Task to Microsoft Dynamics GP for the window note.
      ///</summary>
      ///<param name="user">User to assign the task to.</param>
      ///<param name="dueDate">Task due date.</param>
      ///<param name="lineSeq">Line item sequence number.</param>
      ///<param name="category">Note category for the task detail.</param>
      protected void AddWindowNoteTask(GPUser user, DateTime dueDate, int lineSeq, string category)
      {
         // Same as AddRecordNoteTask, but the task is keyed by NoteId and created through
         // EnAddTaskWin; a new note index is again used up as the reminder argument.
         var reminderId = new decimal(0);
         Microsoft.Dexterity.Applications.Dynamics.Procedures.GetNextNoteIndex.Invoke(out reminderId);

         string details = String.Format(CultureInfo.CurrentCulture, "{0}\r\r{1} {2} {3} {4}", TextField.Value,
            Properties.Resources.AddTaskAssignedFrom, DisplayName.Value, Properties.Resources.AddTaskAssignedBy, Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value);
         if (!string.IsNullOrEmpty(category))
         {
            details += String.Format(CultureInfo.CurrentCulture, " {0} {1}", Properties.Resources.AddTaskAssignedCategory, category);
         }

         Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnAddTaskWin.Invoke(NoteId.Value, lineSeq, user.Id, user.Name, 0, 0, 0, dueDate > DateTime.MinValue, dueDate, 0, details, reminderId);
      }

      /// <summary>
      /// Loads the notes history and passes the results to EnhancedNotes.
      /// </summary>
      /// <param name="source">Source of the message.</param>
      /// <param name="dest">Destination of the message.</param>
      protected void SendNotesHistory(string source, string dest)
      {
         // The utility form is opened only if it is closed, because the retrieval fields live in
         // it. It is closed after loading even if it was already open beforehand.
         XmlDocument results = null;
         if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen)
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();

         // A non-zero NoteIndex selects record notes; zero falls through to window notes keyed by
         // NoteId.
         if (NoteIndex.Value != 0) // Record Note
         {
            results = LoadRecordNotes();
         }
         else // Window note
         {
            results = LoadWindowNotes();
         }
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();

         // The whole NotesHistory document is sent as one "LoadNotes" message with UTF-8 bytes of
         // its OuterXml, through the shared static proxy.
         WCVstCustomMessage Message = new WCVstCustomMessage(source, dest, "LoadNotes", Encoding.UTF8.GetBytes(results.OuterXml));
         proxy.SendMessage(Message);
      }

      /// <summary>
      /// Creates an XML Element for the note.
      /// </summary>
      /// <param name="result">The result document that will contain the XML Element.</param>
      /// <returns>An XML Element for the note.</returns>
      protected XmlElement CreateXmlNote(XmlDocument result)
      {
         // Reads the EnNoteRetrieval fields as they stand, so the matching get-note button must
         // already have run for the wanted line. The result is created in, but not appended to,
         // the given document.
         XmlElement note = result.CreateElement("Note");
         string noteText = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.TextField.Value;
         // An empty due date field becomes DateTime.MinValue and is written as "0001-01-01", so
         // every Note element has a DueDate attribute.
         DateTime dueDate = DateTime.MinValue;

         if (!Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.DueDate.IsEmpty)
            dueDate = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.DueDate.Value;

         // Attributes.Append returns the attribute it added, which lets each value be set in the
         // same statement. User names and categories are trimmed, and dates and times use fixed
         // yyyy-MM-dd and HH:mm:ss patterns.
         note.Attributes.Append(result.CreateAttribute("UserName")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.UserName.Value.TrimEnd();
         note.Attributes.Append(result.CreateAttribute("Date")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Date.Value.ToString("yyyy-MM-dd");
         note.Attributes.Append(result.CreateAttribute("Time")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Time.Value.ToString("HH:mm:ss");
         note.Attributes.Append(result.CreateAttribute("ModifiedUserName")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedUserName.Value.Trim();
         note.Attributes.Append(result.CreateAttribute("ModifiedDate")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedDate.Value.ToString("yyyy-MM-dd");
         note.Attributes.Append(result.CreateAttribute("ModifiedTime")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.ModifiedTime.Value.ToString("HH:mm:ss");
         // The note text is stored untrimmed as an attribute value; XML escaping is left to the
         // serializer.
         note.Attributes.Append(result.CreateAttribute("NoteValue")).Value = noteText;
         note.Attributes.Append(result.CreateAttribute("LineItemSequence")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value.ToString();
         note.Attributes.Append(result.CreateAttribute("DueDate")).Value = dueDate.ToString("yyyy-MM-dd");

         note.Attributes.Append(result.CreateAttribute("Category")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Trim();

         note.Attributes.Append(result.CreateAttribute("Subcategory")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Trim();

         return note;
      }

      /// <summary>
      /// Creates an XML Element for the record note.
      /// </summary>
      /// <param name="result">The result document that will contain the XML Element.</param>
      /// <returns>An XML Element for the record note.</returns>
      protected XmlElement CreateXmlRecordNote(XmlDocument result)
      {
         // Adds the record key on top of the common attributes, read back from the retrieval field
         // rather than from NoteIndex.
         XmlElement note = CreateXmlNote(result);
         note.Attributes.Append(result.CreateAttribute("NoteIndex")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value.ToString();
         return note;
      }

      /// <summary>
      /// Creates an XML Element for the window note.
      /// </summary>
      /// <param name="result">The result document that will contain the XML Element.</param>
      /// <returns>An XML Element for the window note.</returns>
      protected XmlElement CreateXmlWindowNote(XmlDocument result)
      {
         // Adds NoteName on top of the common attributes for window notes.
         XmlElement note = CreateXmlNote(result);
         note.Attributes.Append(result.CreateAttribute("NoteName")).Value =
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value.ToString();
         return note;
      }

      /// <summary>
      /// Load the all record notes into a XmlDocument ready to send to EnhancedNotes.
      /// </summary>
      /// <returns>An XmlDocument containing all the record notes.</returns>
      protected XmlDocument LoadRecordNotes()
      {
         // The result document has a NotesHistory root; each note line that passes both filters
         // becomes one Note child.
         XmlDocument result = new XmlDocument();
         XmlElement history = result.CreateElement("NotesHistory");
         result.AppendChild(history);

         // Setting the key and running the get-lines button fills LocalNoteLineNumbers with XML
         // listing the note's line numbers; every LineNumber element below the last top-level node
         // is visited.
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value = NoteIndex.Value;
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetLines.RunValidate();

         XmlDocument doc = new XmlDocument();
         doc.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalNoteLineNumbers.Value);
         foreach (XmlElement lines in ((XmlElement)doc.LastChild).GetElementsByTagName("LineNumber"))
         {
            // The key is set again together with the line number before each fetch, so the
            // retrieval fields hold that exact line. int.Parse throws on text that is not an
            // integer, and nothing here catches it.
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteIndex.Value = NoteIndex.Value;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value = int.Parse(lines.InnerText);
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetNote.RunValidate();

            // Filtering uses the untrimmed category field and an exact, case-sensitive Equals. For
            // example, a filter of "Sales" skips a note whose category is "sales", and "No
            // Category" keeps only notes with an empty category.
            if (string.IsNullOrEmpty(categoryFilter) || ((categoryFilter.Equals("No Category")
               && string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value))
               || Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Equals(categoryFilter)))
            {
               if (string.IsNullOrEmpty(subcategoryFilter) || ((subcategoryFilter.Equals("No Subcategory")
                  && string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value))
                  || Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Equals(subcategoryFilter)))
               {
                  // The Note element is appended first, so the notification lookup can add its
                  // children to the element already in the document.
                  XmlElement note = CreateXmlRecordNote(result);
                  history.AppendChild(note);
                  GetNotifiedListForRecordNote(NoteIndex.Value,
                     Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value, note);
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Load the all window notes into a XmlDocument ready to send to EnhancedNotes.
      /// </summary>
      /// <returns>An XmlDocument containing all the window notes.</returns>
      protected XmlDocument LoadWindowNotes()
      {
         // Window note version of history loading, keyed by NoteName and using the window-specific
         // get-lines and get-note buttons.
         XmlDocument result = new XmlDocument();
         XmlElement history = result.CreateElement("NotesHistory");
         result.AppendChild(history);

         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value = NoteId.Value;
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetWinLines.RunValidate();

         XmlDocument doc = new XmlDocument();
         doc.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalNoteLineNumbers.Value);
         foreach (XmlElement lines in ((XmlElement)doc.LastChild).GetElementsByTagName("LineNumber"))
         {
            // The key and line are reset for every fetch, and line text must parse as an integer.
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.NoteName.Value = NoteId.Value;
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value = int.Parse(lines.InnerText);
            Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LocalBtnGetWinNote.RunValidate();

            // Same category and subcategory rules as for record notes, compared against the
            // untrimmed retrieval fields.
            if (string.IsNullOrEmpty(categoryFilter) || ((categoryFilter.Equals("No Category")
               && string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value))
               || Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Category.Value.Equals(categoryFilter)))
            {
               if (string.IsNullOrEmpty(subcategoryFilter) || ((subcategoryFilter.Equals("No Subcategory")
                  && string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value))
                  || Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.Subcategory.Value.Equals(subcategoryFilter)))
               {
                  // The note is added to the history before its notifications and task assignees
                  // are attached.
                  XmlElement note = CreateXmlWindowNote(result);
                  history.AppendChild(note);
                  GetNotifiedListForWindowNote(NoteId.Value,
                     Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNoteRetrieval.LineItemSequence.Value, note);
               }
            }
         }
         return result;
      }

      /// <summary>
      /// Adds the users/roles that were notified as well as the task assignees for the record note and line number.
      /// </summary>
      /// <param name="noteIndex">NoteIndex value for which to return the users/roles which were notified.</param>
      /// <param name="lineNumber">The LineItemSequence for which to return the users/roles which were notified</param>
      /// <param name="result">The note element that receives a Notifications element with a Notified element for each user or role which was notified.</param>
      protected void GetNotifiedListForRecordNote(decimal noteIndex, int lineNumber, XmlElement result)
      {
         // Opens the utility form, sets the note key and line, and runs the load button, which
         // fills TextField with the notified list and LocalTasks with task XML. The form is closed
         // again at the end.
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.NoteIndex.Value = noteIndex;
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LineItemSequence.Value = lineNumber;

         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalBtnLoad.RunValidate();

         // A blank notified list adds no Notifications element. Otherwise the text before "#CCTO#"
         // holds To entries and the text after it holds CC entries, both separated by semicolons.
         if (!string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim()))
         {
            XmlElement notifications = result.OwnerDocument.CreateElement("Notifications");
            result.AppendChild(notifications);

            string toEmailList = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim();
            // For example, "Ann; Bob#CCTO#Cy" splits into "Ann; Bob" and "Cy". That gives Notified
            // elements "Ann", "Bob" and "CC: Cy".
            string[] emails = toEmailList.Split(new string[] { "#CCTO#" }, StringSplitOptions.None);

            string[] values = emails[0].Split(new char[] { ';' });
            foreach (string address in values)
            {
               string str = address.Trim();

               // Entries that are empty after trimming, such as from a trailing semicolon, are
               // skipped.
               if (!string.IsNullOrEmpty(str))
               {
                  XmlElement notified = result.OwnerDocument.CreateElement("Notified");
                  notified.InnerText = str;
                  notifications.AppendChild(notified);
               }
            }

            values = emails[1].Split(new char[] { ';' });
            foreach (string address in values)
            {
               string str = address.Trim();

               if (!string.IsNullOrEmpty(str))
               {
                  XmlElement notified = result.OwnerDocument.CreateElement("Notified");
                  notified.InnerText = "CC: " + str;
                  notifications.AppendChild(notified);
               }
            }
         }

          // LocalTasks is parsed as XML, and each Task element below its last top-level node is
          // copied by text into TaskAssignees.
          XmlDocument taskAssignees = new XmlDocument();
          taskAssignees.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalTasks.Value);

          bool hasTasks = false;
          XmlElement taskNode = result.OwnerDocument.CreateElement("TaskAssignees");
          foreach (XmlElement note in ((XmlElement)taskAssignees.LastChild).GetElementsByTagName("Task"))
          {
              hasTasks = true;
              XmlElement notified = result.OwnerDocument.CreateElement("Task");
              notified.InnerText = note.InnerText;
              taskNode.AppendChild(notified);
          }
          // TaskAssignees is attached only when at least one Task was found, so a note without
          // tasks has no empty element.
          if(hasTasks) result.AppendChild(taskNode);


         // Closes the utility form, which releases the fields this method set.
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
      }

      /// <summary>
      /// Adds the users/roles that were notified as well as the task assignees for the window note and line number.
      /// </summary>
      /// <param name="notename">The NoteName value for which to return the users/roles which were notified.</param>
      /// <param name="lineNumber">The LineItemSequence for which to return the users/roles which were notified.</param>
      /// <param name="result">The note element that receives a Notifications element with a Notified element for each user or role which was notified.</param>
      protected void GetNotifiedListForWindowNote(string notename, int lineNumber, XmlElement result)
      {
         // Same lookup for window notes, keyed by NoteName and loaded through the window-specific
         // load button.
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Open();
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.NoteName.Value = notename;
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LineItemSequence.Value = lineNumber;
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalBtnLoadWin.RunValidate();

         // A blank list adds no Notifications element. The part before "#CCTO#" becomes plain
         // Notified entries and the part after becomes entries prefixed "CC: ".
         if (!string.IsNullOrEmpty(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim()))
         {
            XmlElement notifications = result.OwnerDocument.CreateElement("Notifications");
            result.AppendChild(notifications);

            string toEmailList = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.TextField.Value.Trim();
            string[] emails = toEmailList.Split(new string[] { "#CCTO#" }, StringSplitOptions.None);

            string[] values = emails[0].Split(new char[] { ';' });
            foreach (string address in values)
            {
               string str = address.Trim();

               if (!string.IsNullOrEmpty(str))
               {
                  XmlElement notified = result.OwnerDocument.CreateElement("Notified");
                  notified.InnerText = str;
                  notifications.AppendChild(notified);
               }
            }

            values = emails[1].Split(new char[] { ';' });
            foreach (string address in values)
            {
               string str = address.Trim();

               if (!string.IsNullOrEmpty(str))
               {
                  XmlElement notified = result.OwnerDocument.CreateElement("Notified");
                  notified.InnerText = "CC: " + str;
                  notifications.AppendChild(notified);
               }
            }
         }

         // Task assignees come from the LocalTasks XML. The TaskAssignees element is added only
         // when a Task element exists.
         XmlDocument taskAssignees = new XmlDocument();
         taskAssignees.LoadXml(Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotified.LocalTasks.Value);

         bool hasTasks = false;
         XmlElement taskNode = result.OwnerDocument.CreateElement("TaskAssignees");
         foreach (XmlElement note in ((XmlElement)taskAssignees.LastChild).GetElementsByTagName("Task"))
         {
            hasTasks = true;
            XmlElement notified = result.OwnerDocument.CreateElement("Task");
            notified.InnerText = note.InnerText;
            taskNode.AppendChild(notified);
         }
         if (hasTasks) result.AppendChild(taskNode);

         // Closes the utility form after the lookup, as the record version does.
         Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.Close();
      }

      #endregion //Protected Methods
   }
}
