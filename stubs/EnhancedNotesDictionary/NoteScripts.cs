// Stand-in of the Enhanced Notes dictionary's sanScript (product 6131), written from its callers:
// its global procedures and functions that 002 and 003 call. Arguments are in the order of 001's
// proxies (a function's args[0] is its result); out and inout values are written back to args[i].Value.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Dexterity.Bridge;
using static Microsoft.Dexterity.Applications.EnValues;

namespace Microsoft.Dexterity.Applications
{
    internal static class NoteScripts
    {
        public static void Install()
        {
            var procedures = EnhancedNotesScripts.Dictionary.Procedures;
            var functions = EnhancedNotesScripts.Dictionary.Functions;

            // CanLaunch stands on the product's registration (BELVETRA_Registration), which cannot be
            // validated here: it always refuses. Nothing in the data or the start makes it pass.
            functions["CanLaunch"].Body = args => args[0].Value = false;

            // EN_AssignNote(NoteIndex, UserName, OpenParms, Category, Subcategory, out LineNumber) : bool
            functions["EN_AssignNote"].Body = args =>
            {
                int line;
                args[0].Value = Assign(new RecordNoteHistory(Dec(args[1])), Str(args[2]), Str(args[3]), Str(args[4]), Str(args[5]), out line);
                args[6].Value = line;
            };
            // EN_AssignNoteWin(NoteName, UserName, OpenParms, Category, Subcategory, out LineNumber) : bool
            functions["EN_AssignNoteWin"].Body = args =>
            {
                int line;
                args[0].Value = Assign(new WindowNoteHistory(Str(args[1])), Str(args[2]), Str(args[3]), Str(args[4]), Str(args[5]), out line);
                args[6].Value = line;
            };

            // EN_EMailNote(Subject, NoteIndex, LineSequence, DueDate) : string sent to
            functions["EN_EMailNote"].Body = args => args[0].Value = Email(Str(args[1]), new RecordNoteHistory(Dec(args[2])), Int(args[3]), Date(args[4]));
            // EN_EmailNoteWin(Subject, NoteName, LineSequence, DueDate) : string sent to
            functions["EN_EmailNoteWin"].Body = args => args[0].Value = Email(Str(args[1]), new WindowNoteHistory(Str(args[2])), Int(args[3]), Date(args[4]));

            // EN_AddNotified(NoteIndex, LineItemSequence, Sentto) / EN_AddNotifiedWin(NoteName, ...)
            procedures["EN_AddNotified"].Body = args => AddNotified(new RecordNoteHistory(Dec(args[0])), Int(args[1]), Str(args[2]));
            procedures["EN_AddNotifiedWin"].Body = args => AddNotified(new WindowNoteHistory(Str(args[0])), Int(args[1]), Str(args[2]));

            // EN_AddTask(NoteIndex, LineSequence, UserId, UserName, CmdDictionaryId, CmdFormId, CmdId, UseDueDate,
            //            DueDate, Linkto, TaskText, TaskNumber) / EN_AddTaskWin(NoteName, ...)
            procedures["EN_AddTask"].Body = args => AddTask(new RecordNoteHistory(Dec(args[0])), args);
            procedures["EN_AddTaskWin"].Body = args => AddTask(new WindowNoteHistory(Str(args[0])), args);

            // EN_AddDueDate(DueDate, NoteIndex, LineNumber) / EN_AddDueDateWin(DueDate, NoteName, LineNumber)
            procedures["EN_AddDueDate"].Body = args => AddDueDate(new RecordNoteHistory(Dec(args[1])), Int(args[2]), Date(args[0]));
            procedures["EN_AddDueDateWin"].Body = args => AddDueDate(new WindowNoteHistory(Str(args[1])), Int(args[2]), Date(args[0]));

            // EN_Check_Last_Note(NoteIndex, inout ClearNote) / EN_Check_Last_Note_Win(NoteName, inout ClearNote)
            procedures["EN_Check_Last_Note"].Body = args => args[1].Value = IsLastLine(new RecordNoteHistory(Dec(args[0])));
            procedures["EN_Check_Last_Note_Win"].Body = args => args[1].Value = IsLastLine(new WindowNoteHistory(Str(args[0])));

            // EN_DeleteNoteHistory(NoteIndex, LineItemSequence) / EN_DeleteNoteHistoryWin(NoteName, LineItemSequence)
            procedures["EN_DeleteNoteHistory"].Body = args => Delete(new RecordNoteHistory(Dec(args[0])), Int(args[1]));
            procedures["EN_DeleteNoteHistoryWin"].Body = args => Delete(new WindowNoteHistory(Str(args[0])), Int(args[1]));

            // EnhancedNotes_Report(NoteIndex, NoteName) / EnhancedWindowNotes_Report(NoteName, NoteNameTitle)
            procedures["EnhancedNotes_Report"].Body = args => Report(new RecordNoteHistory(Dec(args[0]), Str(args[1])));
            procedures["EnhancedWindowNotes_Report"].Body = args => Report(new WindowNoteHistory(Str(args[0]), Str(args[1])));

            // ShowWarning(Message)
            procedures["ShowWarning"].Body = args => GpHost.Show("Warning: " + Str(args[0]));
        }

        /// <summary>Appends a line with the text of EN_UpdateNote's Text Field; false (and line 0) when that text is empty.</summary>
        private static bool Assign(NoteHistory notes, string userName, string openParms, string category, string subcategory, out int line)
        {
            line = 0;
            var text = EnhancedNotes.Forms.EnUtilityWindows.EnUpdateNote.TextField.Value;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            line = notes.NextSequence();
            notes.Put(new NoteLine
            {
                Sequence = line, Text = text, Category = category.Trim(), Subcategory = subcategory.Trim(),
                UserName = userName.Trim(), OpenParms = openParms, Date = Today, Time = Now
            });
            return true;
        }

        /// <summary>Mails the line's text (with its due date when set) through GP's mail; returns whom it was sent to.</summary>
        private static string Email(string subject, NoteHistory notes, int sequence, DateTime dueDate)
        {
            var line = notes.Get(sequence);
            if (line == null)
                return string.Empty;
            var body = new StringBuilder(line.Text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n"));
            body.Append("\r\n\r\nEntered by ").Append(line.UserName)
                .Append(" on ").Append(line.Date.ToShortDateString()).Append(' ').Append(line.Time.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            if (line.Category.Length > 0)
                body.Append("\r\nCategory: ").Append(line.Category).Append(line.Subcategory.Length > 0 ? " / " + line.Subcategory : string.Empty);
            if (!IsEmpty(dueDate))
                body.Append("\r\nDue date: ").Append(dueDate.ToShortDateString());
            return GpMail.Send(subject, body.ToString()) ?? string.Empty;
        }

        private static void AddNotified(NoteHistory notes, int sequence, string sentTo)
        {
            if (sentTo.Trim().Length > 0)
                notes.SetNotified(sequence, sentTo.Trim());
        }

        /// <summary>Keeps the task for its assignee (by name, else by ID) under the task's record number.</summary>
        private static void AddTask(NoteHistory notes, Argument[] args)
        {
            var sequence = Int(args[1]);
            var userId = Str(args[2]).Trim();
            var userName = Str(args[3]).Trim();
            var recordNumber = Dec(args[11]);
            var tasks = notes.Tasks(sequence);
            if (tasks.Any(t => t.Key == recordNumber))
                recordNumber = tasks.Max(t => t.Key) + 1;
            notes.AddTask(sequence, recordNumber, userName.Length > 0 ? userName : userId);
        }

        private static void AddDueDate(NoteHistory notes, int sequence, DateTime dueDate)
        {
            var line = notes.Get(sequence);
            if (line == null)
                return;
            line.DueDate = IsEmpty(dueDate) ? EmptyDate : dueDate.Date;
            notes.Put(line);
        }

        /// <summary>Whether the note's text that GP holds now is already the note's last line.</summary>
        private static bool IsLastLine(NoteHistory notes)
        {
            var stored = notes.StoredText();
            var last = notes.Lines().LastOrDefault();
            return !string.IsNullOrWhiteSpace(stored) && last != null && SameText(stored, last.Text);
        }

        private static void Delete(NoteHistory notes, int sequence)
        {
            notes.Remove(sequence);
            notes.RemoveNotified(sequence);
            notes.RemoveTasks(sequence);
        }

        /// <summary>Prints the note's lines (what GP's report would show) to GP's output.</summary>
        private static void Report(NoteHistory notes)
        {
            var lines = notes.Lines();
            var report = new StringBuilder("Enhanced Notes report: " + notes.Name);
            if (lines.Count == 0)
                report.Append("\n  (no notes)");
            foreach (var l in lines)
            {
                report.Append("\n#").Append(l.Sequence).Append("  ").Append(l.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                    .Append(' ').Append(l.Time.ToString("HH:mm:ss", CultureInfo.InvariantCulture)).Append("  ").Append(l.UserName);
                if (l.Category.Length > 0) report.Append("  Category: ").Append(l.Category);
                if (l.Subcategory.Length > 0) report.Append("  Subcategory: ").Append(l.Subcategory);
                if (!IsEmpty(l.DueDate)) report.Append("  Due: ").Append(l.DueDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                if (l.ModifiedUserName.Length > 0)
                    report.Append("\n    modified ").Append(l.ModifiedDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                        .Append(' ').Append(l.ModifiedTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture)).Append(" by ").Append(l.ModifiedUserName);
                var notified = notes.Notified(l.Sequence);
                if (notified.Length > 0)
                {
                    var parts = notified.Split(new[] { "#CCTO#" }, StringSplitOptions.None);
                    report.Append("\n    notified: ").Append(parts[0]);
                    if (parts.Length > 1 && parts[1].Trim().Length > 0) report.Append("  cc: ").Append(parts[1]);
                }
                var tasks = notes.Tasks(l.Sequence);
                if (tasks.Count > 0)
                    report.Append("\n    tasks: ").Append(string.Join(", ", tasks.Select(t => t.Value)));
                foreach (var text in l.Text.Replace("\r\n", "\n").Split('\r', '\n'))
                    report.Append("\n    ").Append(text);
            }
            GpHost.Show(report.ToString());
        }
    }
}
