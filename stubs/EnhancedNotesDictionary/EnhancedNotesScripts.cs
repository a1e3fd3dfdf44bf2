// Stand-in of the Enhanced Notes dictionary's sanScript (product 6131), written from its callers
// (002, 003) and 001's proxies. Install puts each script's own body into the stand-in runtime
// (Microsoft.Dexterity.Bridge) and loads the company's data (a plain file, see company.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using DexDictionary = Microsoft.Dexterity.Bridge.Dictionary;

namespace Microsoft.Dexterity.Applications
{
    /// <summary>Values as the Dexterity runtime holds them, and the arguments of a script call.</summary>
    internal static class EnValues
    {
        /// <summary>GP's empty date.</summary>
        public static readonly DateTime EmptyDate = new DateTime(1900, 1, 1);

        public static DateTime Today { get { return DateTime.Today; } }

        /// <summary>A time field: the time of day, to the second, on GP's empty date.</summary>
        public static DateTime Now
        {
            get { return EmptyDate.AddSeconds(Math.Floor(DateTime.Now.TimeOfDay.TotalSeconds)); }
        }

        public static bool IsEmpty(DateTime date) { return date.Date <= EmptyDate; }

        public static string Str(Argument a) { return a.Value == null ? string.Empty : Convert.ToString(a.Value, CultureInfo.InvariantCulture); }
        public static decimal Dec(Argument a) { return a.Value == null ? 0m : Convert.ToDecimal(a.Value, CultureInfo.InvariantCulture); }
        public static int Int(Argument a) { return a.Value == null ? 0 : Convert.ToInt32(a.Value, CultureInfo.InvariantCulture); }
        public static short Short(Argument a) { return a.Value == null ? (short)0 : Convert.ToInt16(a.Value, CultureInfo.InvariantCulture); }
        public static DateTime Date(Argument a) { return a.Value is DateTime ? (DateTime)a.Value : EmptyDate; }

        /// <summary>Note texts compare alike whatever their line ends and trailing blanks.</summary>
        public static bool SameText(string a, string b)
        {
            Func<string, string> norm = s => (s ?? string.Empty).Replace("\r\n", "\r").Replace("\n", "\r").TrimEnd();
            return norm(a) == norm(b);
        }
    }

    /// <summary>The Enhanced Notes dictionary's scripts, installed in the stand-in runtime.</summary>
    public static class EnhancedNotesScripts
    {
        internal const int ProductId = 6131;

        internal static DexDictionary Dictionary { get { return DexDictionary.Get(ProductId); } }

        /// <summary>
        /// Installs every script body this project calls and loads the company's data from <paramref name="dataFile"/>
        /// (EN setup, categories, subcategories, GP users and roles). It may be called again: the bodies are
        /// replaced and the rows of the tables it loads are cleared and loaded anew; notes already kept stay.
        /// </summary>
        public static void Install(string dataFile)
        {
            // GP's dictionary first (it declares the keys of its note tables), then 001's proxies, so the
            // stand-in dictionary has learnt the Enhanced Notes forms, windows, fields and tables.
            var gpNotes = Dynamics.Tables.SyRecordNotesMstr.NoteIndex;
            var form = EnhancedNotes.Forms.EnUtilityWindows;
            var setup = EnhancedNotes.Tables.EnSetup.Key_;

            DeclareKeys();
            NoteScripts.Install();
            UtilityWindowsScripts.Install();
            CompanyData.Load(dataFile);
        }

        private static void DeclareKeys()
        {
            var t = Dictionary.Tables;
            t["EN_Notes_Extension"].DeclareKeys(new[] { "Note Index", "Line Item Sequence" });
            t["EN_WinNotes_Extension"].DeclareKeys(new[] { "Note Name", "Line Item Sequence" });
            t["EN_Notes_Notified"].DeclareKeys(new[] { "Note Index", "Line Item Sequence" });
            t["EN_WinNotes_Notified"].DeclareKeys(new[] { "Note Name", "Line Item Sequence" });
            t["EN_Notes_Task"].DeclareKeys(new[] { "Note Index", "Line Item Sequence", "Record Number" });
            t["EN_WinNotes_Task"].DeclareKeys(new[] { "Note Name", "Line Item Sequence", "Record Number" });
            t["EN_Notes_Category"].DeclareKeys(new[] { "Category" });
            t["EN_Notes_Subcategory"].DeclareKeys(new[] { "Category", "Subcategory" });
            t["EN_Setup"].DeclareKeys(new[] { "Key" });
            t["SY_Users_MSTR"].DeclareKeys(new[] { "User ID" });
            t["sySecurityMSTRRole"].DeclareKeys(new[] { "Security Role ID" });
            t["sySecurityAssignUserRole"].DeclareKeys(new[] { "User ID", "Company ID", "Security Role ID" });
        }
    }

    /// <summary>
    /// The company's data, the stand-in of what GP's setup windows would hold. One entry a line, fields
    /// separated by '|', blanks around them ignored; '#' starts a comment line:
    ///   setup | Allow Edit | yes            (also Allow Delete, Require Category, Require Subcategory, Include Security Groups)
    ///   category | Sales
    ///   subcategory | Sales | Quote
    ///   user | sa | System Administrator
    ///   role | POWERUSER | Power User | sa; LESSONUSER1
    /// </summary>
    internal static class CompanyData
    {
        public static void Load(string dataFile)
        {
            var setup = EnhancedNotes.Tables.EnSetup.Clone();
            var category = EnhancedNotes.Tables.EnNotesCategory.Clone();
            var subcategory = EnhancedNotes.Tables.EnNotesSubcategory.Clone();
            var users = EnhancedNotes.Tables.SyUsersMstr.Clone();
            var roles = EnhancedNotes.Tables.SySecurityMstrRole.Clone();
            var members = EnhancedNotes.Tables.SySecurityAssignUserRole.Clone();

            foreach (var table in new TableProxy[] { setup, category, subcategory, users, roles, members })
                while (table.GetFirst() == TableError.NoError)
                    table.Remove();

            setup.Clear();
            var number = 0;
            foreach (var raw in File.ReadAllLines(dataFile))
            {
                number++;
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var f = line.Split('|').Select(s => s.Trim()).ToArray();
                Func<int, string> at = i =>
                {
                    if (i >= f.Length || f[i].Length == 0) throw new FormatException(dataFile + " line " + number + ": too few fields: " + raw);
                    return f[i];
                };

                switch (f[0].ToLowerInvariant())
                {
                    case "setup":
                        var flag = Flag(at(2), dataFile, number);
                        switch (at(1).ToLowerInvariant())
                        {
                            case "allow edit": setup.AllowEdit.Value = flag; break;
                            case "allow delete": setup.AllowDelete.Value = flag; break;
                            case "require category": setup.RequireCategory.Value = flag; break;
                            case "require subcategory": setup.RequireSubcategory.Value = flag; break;
                            case "include security groups": setup.IncludeSecurityGroups.Value = flag; break;
                            default: throw new FormatException(dataFile + " line " + number + ": unknown setup flag: " + f[1]);
                        }
                        break;
                    case "category":
                        category.Clear();
                        category.Category.Value = at(1);
                        category.Save();
                        break;
                    case "subcategory":
                        subcategory.Clear();
                        subcategory.Category.Value = at(1);
                        subcategory.Subcategory.Value = at(2);
                        subcategory.Save();
                        break;
                    case "user":
                        users.Clear();
                        users.UserId.Value = at(1);
                        users.UserName.Value = at(2);
                        users.Save();
                        break;
                    case "role":
                        roles.Clear();
                        roles.SecurityRoleId.Value = at(1);
                        roles.SecurityRoleName.Value = at(2);
                        roles.Save();
                        if (f.Length > 3)
                            foreach (var user in f[3].Split(';', ',').Select(s => s.Trim()).Where(s => s.Length > 0))
                            {
                                members.Clear();
                                members.UserId.Value = user;
                                members.SecurityRoleId.Value = at(1);
                                members.Save();
                            }
                        break;
                    default:
                        throw new FormatException(dataFile + " line " + number + ": unknown entry: " + raw);
                }
            }
            setup.Save();
        }

        private static bool Flag(string value, string file, int number)
        {
            switch (value.ToLowerInvariant())
            {
                case "yes": case "true": case "1": return true;
                case "no": case "false": case "0": return false;
                default: throw new FormatException(file + " line " + number + ": not yes or no: " + value);
            }
        }
    }
}
