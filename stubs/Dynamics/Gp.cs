// Stand-in of GP's own behaviour behind its dictionary (product 0): its messages to the user, the
// note windows' buttons and close, the next note index, and its mail. Not GP itself.
using System;
using System.IO;
using System.Linq;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.DynamicsDictionary;

namespace Microsoft.Dexterity.Applications
{
    /// <summary>What the GP user sees and answers. The start points these at its console; a test may set them.</summary>
    public static class GpHost
    {
        public static Action<string> Show = message => Console.WriteLine(message);
        /// <summary>Asks the user for one line; null when there is no more input.</summary>
        public static Func<string, string> Prompt = question => { Console.WriteLine(question); return Console.ReadLine(); };
        /// <summary>What DexRuntimeGetClientType answers: 1 desktop client, 2 web client.</summary>
        public static int ClientType = 2;
    }

    /// <summary>GP's mail, without a mail server: the user gives the recipients and the message goes to an outbox folder.</summary>
    public static class GpMail
    {
        public static string Outbox = "outbox";

        /// <summary>Returns the recipients as "to;to#CCTO#cc;cc", or an empty string when there is no recipient.</summary>
        public static string Send(string subject, string body)
        {
            var to = GpHost.Prompt("E-mail \"" + subject + "\" To (addresses separated by ;):") ?? string.Empty;
            var cc = GpHost.Prompt("Cc:") ?? string.Empty;
            if (to.Trim().Length == 0 && cc.Trim().Length == 0)
                return string.Empty;
            Directory.CreateDirectory(Outbox);
            var file = Path.Combine(Outbox, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".eml");
            File.WriteAllText(file, "To: " + to + "\r\nCc: " + cc + "\r\nSubject: " + subject + "\r\n\r\n" + body + "\r\n");
            GpHost.Show("Mail written to " + file);
            return to.Trim() + "#CCTO#" + cc.Trim();
        }
    }

    /// <summary>GP's note windows as the calling windows open them.</summary>
    public static class GpNotes
    {
        public static FormNoteWindow Window(int number)
        {
            var f = Dynamics.Forms;
            return new[] { f.FormNote1.FormNote1, f.FormNote2.FormNote2, f.FormNote3.FormNote3, f.FormNote4.FormNote4, f.FormNote5.FormNote5 }[number - 1];
        }

        /// <summary>Opens Form_Note_N for a record note (its index) or a window note (index 0), loads the stored text and runs the window's pre validate.</summary>
        public static void Open(int number, decimal noteIndex, string noteId, string displayName)
        {
            var w = Window(number);
            w.Open();
            w.NoteIndex.Value = noteIndex;
            w.NoteId.Value = noteId;
            w.DisplayName.Value = displayName;
            w.TextField.Value = Load(noteIndex, noteId);
            w.IsChanged = false;
            w.LocalDummyWinPre.RunValidate();
        }

        internal static string Load(decimal noteIndex, string noteId)
        {
            if (noteIndex != 0)
            {
                var t = Dynamics.Tables.SyRecordNotesMstr;
                t.NoteIndex.Value = noteIndex;
                return t.Get() == TableError.NoError ? t.TextField.Value : string.Empty;
            }
            var n = Dynamics.Tables.SyNotesMstr;
            n.NoteName.Value = noteId;
            return n.Get() == TableError.NoError ? n.TextField.Value : string.Empty;
        }

        internal static void Store(FormNoteWindow w, bool remove)
        {
            TableProxy table;
            if (w.NoteIndex.Value != 0)
            {
                Dynamics.Tables.SyRecordNotesMstr.NoteIndex.Value = w.NoteIndex.Value;
                Dynamics.Tables.SyRecordNotesMstr.TextField.Value = w.TextField.Value;
                table = Dynamics.Tables.SyRecordNotesMstr;
            }
            else
            {
                Dynamics.Tables.SyNotesMstr.NoteName.Value = w.NoteId.Value;
                Dynamics.Tables.SyNotesMstr.TextField.Value = w.TextField.Value;
                table = Dynamics.Tables.SyNotesMstr;
            }
            if (remove) table.Remove(); else table.Save();
        }
    }

    internal static class Gp
    {
        private static decimal lastNoteIndex;

        internal static void Install()
        {
            var helper = root.Dictionary.Forms["syVisualStudioHelper"].Functions;
            helper["DexAsk"].Body = args => args[0].Value = Ask((string)args[1].Value, args.Skip(2).Select(a => (string)a.Value).Where(b => !string.IsNullOrEmpty(b)).ToArray());
            helper["DexWarning"].Body = args => { GpHost.Show("Warning: " + args[1].Value); args[0].Value = 1; };
            helper["DexError"].Body = args => { GpHost.Show("Error: " + args[1].Value); args[0].Value = 1; };
            helper["DexRuntimeGetClientType"].Body = args => args[0].Value = GpHost.ClientType;
            root.Dictionary.Procedures["Get_Next_Note_Index"].Body = args => args[0].Value = NextNoteIndex();
            root.Dictionary.Tables["SY_Record_Notes_MSTR"].DeclareKeys(new[] { "Note Index" });
            root.Dictionary.Tables["SY_Notes_MSTR"].DeclareKeys(new[] { "Note Name" });

            for (var n = 1; n <= 5; n++)
            {
                var w = GpNotes.Window(n);
                var window = root.Dictionary.Forms["Form_Note_" + n].Windows["Form_Note_" + n];
                w.AttachButton.ChangeScript = () => { GpNotes.Store(w, false); w.IsChanged = false; w.Close(); };
                w.DeleteButton.ChangeScript = () =>
                {
                    if (Ask("Are you sure you want to delete this note?", "Delete", "Cancel") != 1) return;
                    GpNotes.Store(w, true);
                    w.TextField.Clear();
                    w.IsChanged = false;
                };
                w.WindowPrint.ChangeScript = window.Print;
                w.WindowHelp.ChangeScript = () => GpHost.Show("Help: " + window.Name);
                window.PrintScript = () => GpHost.Show("Note " + (w.DisplayName.Value.Length > 0 ? w.DisplayName.Value : w.NoteId.Value) + ":\n" + w.TextField.Value);
                window.PostScript = e =>
                {
                    if (!w.IsChanged) return;
                    var answer = Ask("Do you want to save changes to this note?", "Save", "Discard", "Cancel");
                    if (answer == 1) GpNotes.Store(w, false);
                    e.Cancel = answer == 3;
                };
            }
        }

        /// <summary>Asks until the user names a button by number or text; 0 when there is no more input.</summary>
        private static int Ask(string message, params string[] buttons)
        {
            while (true)
            {
                var answer = GpHost.Prompt(message + " [" + string.Join(", ", buttons.Select((b, i) => (i + 1) + " " + b)) + "]");
                if (answer == null) return 0;
                int number;
                if (int.TryParse(answer.Trim(), out number) && number >= 1 && number <= buttons.Length) return number;
                var index = Array.FindIndex(buttons, b => b.Equals(answer.Trim(), StringComparison.OrdinalIgnoreCase));
                if (index >= 0) return index + 1;
            }
        }

        private static decimal NextNoteIndex()
        {
            var notes = root.Dictionary.Tables["SY_Record_Notes_MSTR"].Clone();
            for (var e = notes.GetFirst(); e == TableError.NoError; e = notes.GetNext())
                lastNoteIndex = Math.Max(lastNoteIndex, (decimal)notes.Fields["Note Index"].ObjectValue);
            return ++lastNoteIndex;
        }
    }
}
