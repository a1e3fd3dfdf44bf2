// Stand-in of the Enhanced Notes dictionary's sanScript (product 6131), written from its callers:
// the form EN_UtilityWindows — its open script, the change scripts of its windows' buttons that 002 and
// 003 click, the OK/Cancel of its EN_Notes_Options window, and its form functions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using static Microsoft.Dexterity.Applications.EnValues;

namespace Microsoft.Dexterity.Applications
{
    internal static class UtilityWindowsScripts
    {
        /// <summary>GP Manufacturing's product id, whose note forms (MfgNotes1..5) give the (L) MFG Title.</summary>
        internal const int ManufacturingProductId = 346;

        private static EnUtilityWindowsForm Form { get { return EnhancedNotes.Forms.EnUtilityWindows; } }

        public static void Install()
        {
            var form = EnhancedNotesScripts.Dictionary.Forms["EN_UtilityWindows"];
            var uw = Form;

            form.PreScript = Open;
            // a Manufacturing note window opening gives its title to the open utility form
            for (short n = 1; n <= 5; n++)
            {
                var number = n;
                Microsoft.Dexterity.Bridge.Dictionary.Get(ManufacturingProductId).Forms["MfgNotes" + n].Windows["Note_Entry"].OpenAfterOriginal +=
                    (s, e) => { if (uw.IsOpen) uw.EnUtilityWindow.LocalMfgTitle.Value = GetMfgTitle(number); };
            }

            // EN_Note_Retrieval
            uw.EnNoteRetrieval.LocalBtnGetLines.ChangeScript = () =>
                GetLines(new RecordNoteHistory(uw.EnNoteRetrieval.NoteIndex.Value));
            uw.EnNoteRetrieval.LocalBtnGetWinLines.ChangeScript = () =>
                GetLines(new WindowNoteHistory(uw.EnNoteRetrieval.NoteName.Value));
            uw.EnNoteRetrieval.LocalBtnGetNote.ChangeScript = () =>
                GetNote(new RecordNoteHistory(uw.EnNoteRetrieval.NoteIndex.Value));
            uw.EnNoteRetrieval.LocalBtnGetWinNote.ChangeScript = () =>
                GetNote(new WindowNoteHistory(uw.EnNoteRetrieval.NoteName.Value));

            // EN_Notified
            uw.EnNotified.LocalBtnLoad.ChangeScript = () =>
                LoadNotified(new RecordNoteHistory(uw.EnNotified.NoteIndex.Value));
            uw.EnNotified.LocalBtnLoadWin.ChangeScript = () =>
                LoadNotified(new WindowNoteHistory(uw.EnNotified.NoteName.Value));

            // EN_UpdateNote
            uw.EnUpdateNote.LocalBtnSave.ChangeScript = () =>
                SaveEdit(new RecordNoteHistory(uw.EnUpdateNote.NoteIndex.Value));
            uw.EnUpdateNote.LocalBtnSaveWin.ChangeScript = () =>
                SaveEdit(new WindowNoteHistory(uw.EnUpdateNote.NoteName.Value));

            // EN_Notes_Options: the GP user's OK and Cancel
            uw.EnNotesOptions.LocalBtnSave.ChangeScript = OptionsOk;
            uw.EnNotesOptions.LocalBtnCancel.ChangeScript = () =>
            {
                uw.EnNotesOptions.LocalResult.Value = false;
                uw.EnNotesOptions.Close();
            };

            // form functions
            form.Functions["GetEnhancedNotesOptions"].Body = args => args[0].Value = GetEnhancedNotesOptions();
            form.Functions["GetUserOrRole"].Body = args => args[0].Value = GetUserOrRole();
            form.Functions["GetUsersInRole"].Body = args => args[0].Value = GetUsersInRole(Str(args[1]).Trim());
            form.Functions["GetUserName"].Body = args => args[0].Value = GetUserName(Str(args[1]).Trim());
            form.Functions["GetMFGTitle"].Body = args => args[0].Value = GetMfgTitle(Short(args[1]));
        }

        /// <summary>The form's open script: setup flags, categories and subcategories, and the Manufacturing note's title.</summary>
        private static void Open()
        {
            var uw = Form;
            var setup = EnhancedNotes.Tables.EnSetup.Clone();
            if (setup.GetFirst() == TableError.NoError)
            {
                uw.EnSetup.AllowEdit.Value = setup.AllowEdit.Value;
                uw.EnSetup.AllowDelete.Value = setup.AllowDelete.Value;
                uw.EnSetup.RequireCategory.Value = setup.RequireCategory.Value;
                uw.EnSetup.RequireSubcategory.Value = setup.RequireSubcategory.Value;
                uw.EnSetup.IncludeSecurityGroups.Value = setup.IncludeSecurityGroups.Value;
            }

            uw.EnCategories.TextField.Value = Xml(new XElement("Categories",
                Categories().Select(c => new XElement("Category", c))));
            uw.EnSubcategories.TextField.Value = Xml(new XElement("Subcategories",
                Subcategories().Select(s => new XElement("Subcategory", new XAttribute("category", s.Key), s.Value))));

            var note = OpenManufacturingNote();
            uw.EnUtilityWindow.LocalMfgTitle.Value = note == 0 ? string.Empty : GetMfgTitle(note);
        }

        private static List<string> Categories()
        {
            var t = EnhancedNotes.Tables.EnNotesCategory.Clone();
            var list = new List<string>();
            for (var e = t.GetFirst(); e == TableError.NoError; e = t.GetNext())
                list.Add(t.Category.Value.Trim());
            return list;
        }

        /// <summary>(category, subcategory) pairs, in key order.</summary>
        private static List<KeyValuePair<string, string>> Subcategories()
        {
            var t = EnhancedNotes.Tables.EnNotesSubcategory.Clone();
            var list = new List<KeyValuePair<string, string>>();
            for (var e = t.GetFirst(); e == TableError.NoError; e = t.GetNext())
                list.Add(new KeyValuePair<string, string>(t.Category.Value.Trim(), t.Subcategory.Value.Trim()));
            return list;
        }

        private static string Xml(XElement root) { return root.ToString(SaveOptions.DisableFormatting); }

        // (L) BtnGetLines / (L) BtnGetWinLines: a <LineNumber> per line of the note
        private static void GetLines(NoteHistory notes)
        {
            Form.EnNoteRetrieval.LocalNoteLineNumbers.Value = Xml(new XElement("NoteLines",
                notes.Lines().Select(l => new XElement("LineNumber", l.Sequence))));
        }

        // (L) BtnGetNote / (L) BtnGetWinNote: the line named by Line Item Sequence into the window
        private static void GetNote(NoteHistory notes)
        {
            var w = Form.EnNoteRetrieval;
            var line = notes.Get(w.LineItemSequence.Value) ?? new NoteLine { Sequence = w.LineItemSequence.Value };
            w.TextField.Value = line.Text;
            w.Category.Value = line.Category;
            w.Subcategory.Value = line.Subcategory;
            w.UserName.Value = line.UserName;
            w.Date.Value = line.Date;
            w.Time.Value = line.Time;
            w.ModifiedUserName.Value = line.ModifiedUserName;
            w.ModifiedDate.Value = line.ModifiedDate;
            w.ModifiedTime.Value = line.ModifiedTime;
            w.DueDate.Value = line.DueDate;
            w.OpenParms.Value = line.OpenParms;
        }

        // (L) BtnLoad / (L) BtnLoadWin: the line's notified list and its task assignees
        private static void LoadNotified(NoteHistory notes)
        {
            var w = Form.EnNotified;
            var sequence = w.LineItemSequence.Value;
            w.TextField.Value = notes.Notified(sequence);
            w.LocalTasks.Value = Xml(new XElement("Tasks", notes.Tasks(sequence).Select(t => new XElement("Task", t.Value.Trim()))));
        }

        // (L) BtnSave / (L) BtnSaveWin: the edited text of the line, with who changed it and when
        private static void SaveEdit(NoteHistory notes)
        {
            var w = Form.EnUpdateNote;
            var line = notes.Get(w.LineItemSequence.Value);
            if (line == null)
                return;
            line.Text = w.TextField.Value;
            line.ModifiedUserName = w.UserName.Value.Trim();
            line.ModifiedDate = Today;
            line.ModifiedTime = Now;
            notes.Put(line);
        }

        /// <summary>Clears and opens EN_Notes_Options; the GP user fills it and closes it with OK or Cancel.</summary>
        private static bool GetEnhancedNotesOptions()
        {
            var o = Form.EnNotesOptions;
            o.LocalCategory.Clear();
            o.LocalSubcategory.Clear();
            o.LocalSubject.Clear();
            o.LocalSendEmail.Clear();
            o.LocalSendTask.Clear();
            o.LocalTaskAssignee.Clear();
            o.LocalUseDueDate.Clear();
            o.LocalDueDate.Value = Today;
            o.LocalResult.Value = false;
            o.Open();
            return true;
        }

        /// <summary>EN_Notes_Options' OK: checks the choices against the setup and the lists, then closes with Result true.</summary>
        private static void OptionsOk()
        {
            var o = Form.EnNotesOptions;
            var setup = Form.EnSetup;
            var category = o.LocalCategory.Value.Trim();
            var subcategory = o.LocalSubcategory.Value.Trim();
            string problem = null;
            if (category.Length == 0 && setup.RequireCategory.Value)
                problem = "A category is required.";
            else if (category.Length > 0 && !Categories().Contains(category))
                problem = "There is no category " + category + ".";
            else if (subcategory.Length == 0 && setup.RequireSubcategory.Value)
                problem = "A subcategory is required.";
            else if (subcategory.Length > 0 && !Subcategories().Contains(new KeyValuePair<string, string>(category, subcategory)))
                problem = "There is no subcategory " + subcategory + " of category " + (category.Length > 0 ? category : "(none)") + ".";
            else if (o.LocalSendTask.Value && o.LocalTaskAssignee.Value.Trim().Length > 0 && Assignee(o.LocalTaskAssignee.Value.Trim()) == 0)
                problem = "There is no user or role " + o.LocalTaskAssignee.Value.Trim() + ".";
            if (problem != null)
            {
                GpHost.Show("Warning: " + problem);
                return;
            }
            o.LocalResult.Value = true;
            o.Close();
        }

        /// <summary>1 when the task assignee is a user (SY_Users_MSTR), 2 when a role (sySecurityMSTRRole), 0 when neither.</summary>
        private static int Assignee(string id)
        {
            var users = EnhancedNotes.Tables.SyUsersMstr.Clone();
            users.UserId.Value = id;
            if (users.Get() == TableError.NoError) return 1;
            var roles = EnhancedNotes.Tables.SySecurityMstrRole.Clone();
            roles.SecurityRoleId.Value = id;
            return roles.Get() == TableError.NoError ? 2 : 0;
        }

        // GetUserOrRole: 2 when EN_Notes_Options' task assignee is a role, else 1 (a user)
        private static int GetUserOrRole()
        {
            return Assignee(Form.EnNotesOptions.LocalTaskAssignee.Value.Trim()) == 2 ? 2 : 1;
        }

        // GetUsersInRole: <Users><User ID=".." Name=".."/>...</Users>, the role's users
        private static string GetUsersInRole(string roleId)
        {
            var members = EnhancedNotes.Tables.SySecurityAssignUserRole.Clone();
            var ids = new List<string>();
            for (var e = members.GetFirst(); e == TableError.NoError; e = members.GetNext())
                if (members.SecurityRoleId.Value.Trim() == roleId && !ids.Contains(members.UserId.Value.Trim()))
                    ids.Add(members.UserId.Value.Trim());
            return Xml(new XElement("Users", ids.Select(id =>
                new XElement("User", new XAttribute("ID", id), new XAttribute("Name", GetUserName(id))))));
        }

        // GetUserName: the user's name in SY_Users_MSTR, empty when there is no such user
        private static string GetUserName(string userId)
        {
            var users = EnhancedNotes.Tables.SyUsersMstr.Clone();
            users.UserId.Value = userId;
            return users.Get() == TableError.NoError ? users.UserName.Value.Trim() : string.Empty;
        }

        // GetMFGTitle: the title of Manufacturing's note window 1..5
        private static string GetMfgTitle(short noteNumber)
        {
            return noteNumber >= 1 && noteNumber <= 5 ? "Manufacturing Note " + noteNumber : string.Empty;
        }

        /// <summary>The number (1..5) of Manufacturing's open note form, 0 when none is open.</summary>
        private static short OpenManufacturingNote()
        {
            foreach (var f in Microsoft.Dexterity.Bridge.Dictionary.Get(ManufacturingProductId).Forms.Items.Where(f => f.IsOpen))
            {
                var m = Regex.Match(f.Name, @"^mfg_?notes?_?([1-5])$", RegexOptions.IgnoreCase);
                if (m.Success) return short.Parse(m.Groups[1].Value);
            }
            return 0;
        }
    }
}
