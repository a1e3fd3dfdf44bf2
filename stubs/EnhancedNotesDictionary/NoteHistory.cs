// Stand-in of the Enhanced Notes dictionary's sanScript (product 6131), written from its callers
// (002, 003) and 001's table proxies: the history lines of one note, kept in the EN tables.
// A record note (by Note Index) uses EN_Notes_Extension, EN_Notes_Notified and EN_Notes_Task;
// a window note (by Note Name) uses EN_WinNotes_Extension, EN_WinNotes_Notified and EN_WinNotes_Task.
// Every access takes its own buffer (Clone) of 001's table proxy, as a sanScript has its own buffers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;

namespace Microsoft.Dexterity.Applications
{
    /// <summary>One line of a note's history: a row of EN_Notes_Extension or EN_WinNotes_Extension.</summary>
    internal class NoteLine
    {
        public int Sequence;
        public string Text = string.Empty, Category = string.Empty, Subcategory = string.Empty, UserName = string.Empty,
            ModifiedUserName = string.Empty, OpenParms = string.Empty;
        public DateTime Date = EnValues.EmptyDate, Time = EnValues.EmptyDate, ModifiedDate = EnValues.EmptyDate,
            ModifiedTime = EnValues.EmptyDate, DueDate = EnValues.EmptyDate;
    }

    /// <summary>The history of one note: its lines, the notified list and the task assignees of each line.</summary>
    internal abstract class NoteHistory
    {
        /// <summary>How the note is named in reports.</summary>
        public abstract string Name { get; }

        /// <summary>The lines of the note, in line order.</summary>
        public abstract List<NoteLine> Lines();
        public NoteLine Get(int sequence) { return Lines().FirstOrDefault(l => l.Sequence == sequence); }
        public abstract void Put(NoteLine line);
        public abstract bool Remove(int sequence);

        /// <summary>The line's notified list "to;to#CCTO#cc;cc", or an empty string.</summary>
        public abstract string Notified(int sequence);
        public abstract void SetNotified(int sequence, string sentTo);
        public abstract void RemoveNotified(int sequence);

        /// <summary>The line's task assignees: (record number, user name), in record-number order.</summary>
        public abstract List<KeyValuePair<decimal, string>> Tasks(int sequence);
        public abstract void AddTask(int sequence, decimal recordNumber, string userName);
        public abstract void RemoveTasks(int sequence);

        /// <summary>The note's text as GP holds it now (SY_Record_Notes_MSTR / SY_Notes_MSTR), or null when GP holds none.</summary>
        public abstract string StoredText();

        public int NextSequence()
        {
            var lines = Lines();
            return lines.Count == 0 ? 1 : lines.Max(l => l.Sequence) + 1;
        }

        protected static IEnumerable<T> Rows<T>(T table) where T : TableProxy
        {
            for (var e = table.GetFirst(); e == TableError.NoError; e = table.GetNext())
                yield return table;
        }
    }

    /// <summary>A record note, by its Note Index.</summary>
    internal class RecordNoteHistory : NoteHistory
    {
        private readonly decimal noteIndex;
        private readonly string name;

        public RecordNoteHistory(decimal noteIndex, string name = null)
        {
            this.noteIndex = noteIndex;
            this.name = name;
        }

        public override string Name { get { return string.IsNullOrWhiteSpace(name) ? "Note Index " + noteIndex : name.Trim(); } }

        public override List<NoteLine> Lines()
        {
            var t = EnhancedNotes.Tables.EnNotesExtension.Clone();
            return Rows(t).Where(r => r.NoteIndex.Value == noteIndex).Select(r => new NoteLine
            {
                Sequence = r.LineItemSequence.Value, Text = r.TextField.Value, Category = r.Category.Value,
                Subcategory = r.Subcategory.Value, UserName = r.UserName.Value, Date = r.Date.Value, Time = r.Time.Value,
                ModifiedUserName = r.ModifiedUserName.Value, ModifiedDate = r.ModifiedDate.Value,
                ModifiedTime = r.ModifiedTime.Value, DueDate = r.DueDate.Value, OpenParms = r.OpenParms.Value
            }).ToList();
        }

        public override void Put(NoteLine l)
        {
            var t = EnhancedNotes.Tables.EnNotesExtension.Clone();
            t.Clear();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = l.Sequence;
            t.TextField.Value = l.Text;
            t.Category.Value = l.Category;
            t.Subcategory.Value = l.Subcategory;
            t.UserName.Value = l.UserName;
            t.Date.Value = l.Date;
            t.Time.Value = l.Time;
            t.ModifiedUserName.Value = l.ModifiedUserName;
            t.ModifiedDate.Value = l.ModifiedDate;
            t.ModifiedTime.Value = l.ModifiedTime;
            t.DueDate.Value = l.DueDate;
            t.OpenParms.Value = l.OpenParms;
            t.Save();
        }

        public override bool Remove(int sequence)
        {
            var t = EnhancedNotes.Tables.EnNotesExtension.Clone();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = sequence;
            return t.Remove() == TableError.NoError;
        }

        public override string Notified(int sequence)
        {
            var t = EnhancedNotes.Tables.EnNotesNotified.Clone();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = sequence;
            return t.Get() == TableError.NoError ? t.TextField.Value : string.Empty;
        }

        public override void SetNotified(int sequence, string sentTo)
        {
            var t = EnhancedNotes.Tables.EnNotesNotified.Clone();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = sequence;
            t.TextField.Value = sentTo;
            t.Save();
        }

        public override void RemoveNotified(int sequence)
        {
            var t = EnhancedNotes.Tables.EnNotesNotified.Clone();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = sequence;
            t.Remove();
        }

        public override List<KeyValuePair<decimal, string>> Tasks(int sequence)
        {
            var t = EnhancedNotes.Tables.EnNotesTask.Clone();
            return Rows(t).Where(r => r.NoteIndex.Value == noteIndex && r.LineItemSequence.Value == sequence)
                .Select(r => new KeyValuePair<decimal, string>(r.RecordNumber.Value, r.UserName.Value)).ToList();
        }

        public override void AddTask(int sequence, decimal recordNumber, string userName)
        {
            var t = EnhancedNotes.Tables.EnNotesTask.Clone();
            t.NoteIndex.Value = noteIndex;
            t.LineItemSequence.Value = sequence;
            t.RecordNumber.Value = recordNumber;
            t.UserName.Value = userName;
            t.Save();
        }

        public override void RemoveTasks(int sequence)
        {
            var t = EnhancedNotes.Tables.EnNotesTask.Clone();
            foreach (var task in Tasks(sequence))
            {
                t.NoteIndex.Value = noteIndex;
                t.LineItemSequence.Value = sequence;
                t.RecordNumber.Value = task.Key;
                t.Remove();
            }
        }

        public override string StoredText()
        {
            // Manufacturing's notes go by their negated index, and Manufacturing keeps their text
            if (noteIndex < 0)
            {
                var mfg = Microsoft.Dexterity.Bridge.Dictionary.Get(UtilityWindowsScripts.ManufacturingProductId).Tables["MFG_Notes"].Clone();
                mfg.Fields["Note Index"].ObjectValue = -noteIndex;
                return mfg.Get() == TableError.NoError ? (string)mfg.Fields["Note Text"].ObjectValue : null;
            }
            var t = EnhancedNotes.Tables.SyRecordNotesMstr.Clone();
            t.NoteIndex.Value = noteIndex;
            return t.Get() == TableError.NoError ? t.TextField.Value : null;
        }
    }

    /// <summary>A window note, by its Note Name.</summary>
    internal class WindowNoteHistory : NoteHistory
    {
        private readonly string noteName;
        private readonly string title;

        public WindowNoteHistory(string noteName, string title = null)
        {
            this.noteName = noteName ?? string.Empty;
            this.title = title;
        }

        public override string Name { get { return string.IsNullOrWhiteSpace(title) ? noteName.Trim() : title.Trim(); } }

        public override List<NoteLine> Lines()
        {
            var t = EnhancedNotes.Tables.EnWinNotesExtension.Clone();
            return Rows(t).Where(r => r.NoteName.Value == noteName).Select(r => new NoteLine
            {
                Sequence = r.LineItemSequence.Value, Text = r.TextField.Value, Category = r.Category.Value,
                Subcategory = r.Subcategory.Value, UserName = r.UserName.Value, Date = r.Date.Value, Time = r.Time.Value,
                ModifiedUserName = r.ModifiedUserName.Value, ModifiedDate = r.ModifiedDate.Value,
                ModifiedTime = r.ModifiedTime.Value, DueDate = r.DueDate.Value, OpenParms = r.OpenParms.Value
            }).ToList();
        }

        public override void Put(NoteLine l)
        {
            var t = EnhancedNotes.Tables.EnWinNotesExtension.Clone();
            t.Clear();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = l.Sequence;
            t.TextField.Value = l.Text;
            t.Category.Value = l.Category;
            t.Subcategory.Value = l.Subcategory;
            t.UserName.Value = l.UserName;
            t.Date.Value = l.Date;
            t.Time.Value = l.Time;
            t.ModifiedUserName.Value = l.ModifiedUserName;
            t.ModifiedDate.Value = l.ModifiedDate;
            t.ModifiedTime.Value = l.ModifiedTime;
            t.DueDate.Value = l.DueDate;
            t.OpenParms.Value = l.OpenParms;
            t.Save();
        }

        public override bool Remove(int sequence)
        {
            var t = EnhancedNotes.Tables.EnWinNotesExtension.Clone();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = sequence;
            return t.Remove() == TableError.NoError;
        }

        public override string Notified(int sequence)
        {
            var t = EnhancedNotes.Tables.EnWinNotesNotified.Clone();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = sequence;
            return t.Get() == TableError.NoError ? t.TextField.Value : string.Empty;
        }

        public override void SetNotified(int sequence, string sentTo)
        {
            var t = EnhancedNotes.Tables.EnWinNotesNotified.Clone();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = sequence;
            t.TextField.Value = sentTo;
            t.Save();
        }

        public override void RemoveNotified(int sequence)
        {
            var t = EnhancedNotes.Tables.EnWinNotesNotified.Clone();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = sequence;
            t.Remove();
        }

        public override List<KeyValuePair<decimal, string>> Tasks(int sequence)
        {
            var t = EnhancedNotes.Tables.EnWinNotesTask.Clone();
            return Rows(t).Where(r => r.NoteName.Value == noteName && r.LineItemSequence.Value == sequence)
                .Select(r => new KeyValuePair<decimal, string>(r.RecordNumber.Value, r.UserName.Value)).ToList();
        }

        public override void AddTask(int sequence, decimal recordNumber, string userName)
        {
            var t = EnhancedNotes.Tables.EnWinNotesTask.Clone();
            t.NoteName.Value = noteName;
            t.LineItemSequence.Value = sequence;
            t.RecordNumber.Value = recordNumber;
            t.UserName.Value = userName;
            t.Save();
        }

        public override void RemoveTasks(int sequence)
        {
            var t = EnhancedNotes.Tables.EnWinNotesTask.Clone();
            foreach (var task in Tasks(sequence))
            {
                t.NoteName.Value = noteName;
                t.LineItemSequence.Value = sequence;
                t.RecordNumber.Value = task.Key;
                t.Remove();
            }
        }

        public override string StoredText()
        {
            var t = EnhancedNotes.Tables.SyNotesMstr.Clone();
            t.NoteName.Value = noteName;
            return t.Get() == TableError.NoError ? t.TextField.Value : null;
        }
    }
}
