/*
 * A Windows Forms window shown in place of a GP note window: it lists one note's history lines and
 * holds the options for the next Attach. LoadControlValues fills the option and filter lists from
 * the Enhanced Notes setup. AddEnhancedRecordNotes or AddEnhancedWindowNotes sets the note key and
 * calls LoadHistory. LoadControlValues, LoadHistory and SaveLine open the EnUtilityWindows form
 * when it is closed, drive its windows by setting fields and running the validate script of a
 * button field, and close it only if they opened it. After every change of selection or edit
 * state, ShowSelectedLine and UpdateButtons bring the text box and buttons in line with editedLine
 * and the allow flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Dexterity.Shell;

namespace EnhancedNotes
{
    /// <summary>
    /// The desktop Enhanced Notes window GP shows for a note window: the note's history (filtered by category and
    /// subcategory, a line edited or deleted where EN_Setup allows it) and the options of the next Attach.
    /// It reads and writes the history through the Enhanced Notes dictionary's utility windows, as the web client does.
    /// </summary>
    public class EnhancedNotesWrapper : DexForm
    {
        /// <summary>
        /// AllItems heads both filter lists and shows every line; NoCategory and NoSubcategory make
        /// Shows pick only lines whose category or subcategory is blank.
        /// </summary>
        private const string AllItems = "(All)";
        private const string NoCategory = "No Category";
        private const string NoSubcategory = "No Subcategory";

        /// <summary>
        /// Subcategories are pairs of category name (key) and subcategory name (value), so one
        /// subcategory name can appear under several categories.
        /// </summary>
        private readonly List<string> categories = new List<string>();
        private readonly List<KeyValuePair<string, string>> subcategories = new List<KeyValuePair<string, string>>();
        private bool allowEdit;
        private bool allowDelete;
        /// <summary>
        /// Stays false until the first LoadHistory, so the filter handlers do not load a history
        /// while LoadControlValues is refilling the filters before any note is given.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// isRecordNote chooses, for every utility-window call, between the record key noteIndex
        /// and the window key noteName.
        /// </summary>
        private bool isRecordNote;
        private decimal noteIndex;
        private string noteName = string.Empty;
        /// <summary>
        /// The sequence number of the history line being edited, or -1 when no edit is open;
        /// IsEditOpen tests for a value of 0 or more.
        /// </summary>
        private int editedLine = -1;

        private ComboBox categoryFilter;
        private ComboBox subcategoryFilter;
        private ListView history;
        private TextBox lineText;
        private Button editButton;
        private Button saveButton;
        private Button cancelButton;
        private Button deleteButton;
        private ComboBox category;
        private ComboBox subcategory;
        private TextBox subject;
        private CheckBox email;
        private CheckBox assign;
        private ComboBox assignee;
        private CheckBox useDueDate;
        private DateTimePicker dueDate;

        public EnhancedNotesWrapper(DexWindowType windowType, short productId, short formId, short windowId)
            : base(windowType, productId, formId, windowId)
        {
            InitializeComponent();
        }

        #region Properties

        public bool AllowDelete
        {
            get { return allowDelete; }
        }

        public string Category
        {
            // Returns an empty string rather than null when nothing is chosen; the list's first
            // entry is itself an empty string, meaning no category.
            get { return (category.SelectedItem as string) ?? string.Empty; }
        }

        public string Subcategory
        {
            get { return (subcategory.SelectedItem as string) ?? string.Empty; }
        }

        public bool IsDueDateSelected
        {
            get { return useDueDate.Checked; }
        }

        public DateTime DueDate
        {
            // Only the date part is kept, so the time of day in the picker never reaches the
            // caller.
            get { return dueDate.Value.Date; }
        }

        public string Subject
        {
            get { return subject.Text; }
        }

        public bool IsEmailSelected
        {
            get { return email.Checked; }
        }

        public bool IsAssignSelected
        {
            // Both the check box and a chosen assignee are needed, so a ticked box with an empty
            // assignee list counts as not assigning.
            get { return assign.Checked && assignee.SelectedItem != null; }
        }

        /// <summary>The user, or the role (a <see cref="GPUserClass"/>), the task is assigned to.</summary>
        public GPUser TaskAssignee
        {
            get { return assignee.SelectedItem as GPUser; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads what the window offers from the Enhanced Notes setup: edit and delete, the categories and
        /// subcategories, GP's users and (when the setup includes security groups) roles. Choices made stay chosen.
        /// </summary>
        public void LoadControlValues()
        {
            var utility = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows;
            // The utility form is closed at the end only when this method opened it, so a caller
            // that already had it open keeps it open.
            bool wasOpen = utility.IsOpen;
            if (!wasOpen)
                utility.Open();

            allowEdit = utility.EnSetup.AllowEdit.Value;
            allowDelete = utility.EnSetup.AllowDelete.Value;
            bool includeRoles = utility.EnSetup.IncludeSecurityGroups.Value;

            categories.Clear();
            // Elements returns nothing for empty text, so a missing category list leaves the list
            // empty instead of failing.
            foreach (XmlElement item in Elements(utility.EnCategories.TextField.Value, "Category"))
                categories.Add(item.InnerText.Trim());

            subcategories.Clear();
            foreach (XmlElement item in Elements(utility.EnSubcategories.TextField.Value, "Subcategory"))
                subcategories.Add(new KeyValuePair<string, string>(item.GetAttribute("category").Trim(), item.InnerText.Trim()));

            var assignees = new List<GPUser>();
            var users = Microsoft.Dexterity.Applications.EnhancedNotes.Tables.SyUsersMstr.Clone();
            // The scan runs while GetFirst and GetNext return NoError; the end of the table or any
            // other error ends it.
            for (var e = users.GetFirst(); e == Microsoft.Dexterity.Bridge.TableError.NoError; e = users.GetNext())
                assignees.Add(new GPUser(users.UserName.Value.Trim(), users.UserId.Value.Trim()));
            users.Close();

            if (includeRoles)
            {
                var roles = Microsoft.Dexterity.Applications.EnhancedNotes.Tables.SySecurityMstrRole.Clone();
                for (var e = roles.GetFirst(); e == Microsoft.Dexterity.Bridge.TableError.NoError; e = roles.GetNext())
                {
                    var roleUsers = new List<GPUser>();
                    // Role members come from the XML that GetUsersInRole returns, with Name and ID
                    // attributes; unlike the table values, these are not trimmed.
                    foreach (XmlElement user in Elements(utility.Functions.GetUsersInRole.Invoke(roles.SecurityRoleId.Value), "User"))
                        roleUsers.Add(new GPUser(user.GetAttribute("Name"), user.GetAttribute("ID")));
                    assignees.Add(new GPUserClass(roles.SecurityRoleName.Value.Trim(), roles.SecurityRoleId.Value.Trim(), roleUsers));
                }
                roles.Close();
            }

            if (!wasOpen)
                utility.Close();

            // Category is read before Refill clears the list, so the earlier choice is chosen
            // again when it still exists.
            Refill(category, Category, WithFirst(string.Empty, categories));
            // The filter list becomes "(All)", "No Category" and then the setup's categories; for
            // categories A and B it is (All), No Category, A, B.
            Refill(categoryFilter, categoryFilter.SelectedItem as string, WithFirst(AllItems, WithFirst(NoCategory, categories)));
            // Runs after the category list is refilled, because it reads the category now chosen.
            FillSubcategories();
            FillSubcategoryFilter();
            // The assignee is matched by user id; when there is no match, Refill leaves no
            // assignee chosen.
            Refill(assignee, TaskAssignee == null ? null : TaskAssignee.Id, assignees);
            UpdateButtons();
        }

        /// <summary>Loads and shows the history of a record note; true when it has lines.</summary>
        public bool AddEnhancedRecordNotes(decimal index)
        {
            isRecordNote = true;
            noteIndex = index;
            noteName = string.Empty;
            return LoadHistory();
        }

        /// <summary>Loads and shows the history of a window note; true when it has lines.</summary>
        public bool AddEnhancedWindowNotes(string name)
        {
            isRecordNote = false;
            noteIndex = 0;
            noteName = name ?? string.Empty;
            return LoadHistory();
        }

        /// <summary>Whether a history line is being edited.</summary>
        public bool IsEditOpen()
        {
            return editedLine >= 0;
        }

        /// <summary>Drops the edit of a history line, if any.</summary>
        public void CancelEdits()
        {
            editedLine = -1;
            ShowSelectedLine();
            UpdateButtons();
        }

        private bool LoadHistory()
        {
            // Set first, so filter changes from now on reload the history.
            loaded = true;
            // A reload always drops an open edit.
            editedLine = -1;
            var utility = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows;
            bool wasOpen = utility.IsOpen;
            if (!wasOpen)
                utility.Open();

            var retrieval = utility.EnNoteRetrieval;
            string categoryShown = categoryFilter.SelectedItem as string;
            string subcategoryShown = subcategoryFilter.SelectedItem as string;
            int lines = 0;

            if (isRecordNote)
            {
                retrieval.NoteIndex.Value = noteIndex;
                // Running the button's validate script fills LocalNoteLineNumbers with the XML
                // list of the note's line numbers.
                retrieval.LocalBtnGetLines.RunValidate();
            }
            else
            {
                retrieval.NoteName.Value = noteName;
                retrieval.LocalBtnGetWinLines.RunValidate();
            }

            history.BeginUpdate();
            history.Items.Clear();
            // Each line is fetched by setting its sequence and running the get-note script. Lines
            // are counted before filtering, so the result tells whether the note has lines at all,
            // not whether any are shown.
            foreach (XmlElement line in Elements(retrieval.LocalNoteLineNumbers.Value, "LineNumber"))
            {
                int sequence = int.Parse(line.InnerText, CultureInfo.InvariantCulture);
                retrieval.LineItemSequence.Value = sequence;
                if (isRecordNote)
                {
                    retrieval.NoteIndex.Value = noteIndex;
                    retrieval.LocalBtnGetNote.RunValidate();
                }
                else
                {
                    retrieval.NoteName.Value = noteName;
                    retrieval.LocalBtnGetWinNote.RunValidate();
                }
                lines++;

                string lineCategory = retrieval.Category.Value.Trim();
                string lineSubcategory = retrieval.Subcategory.Value.Trim();
                if (!Shows(categoryShown, NoCategory, lineCategory) || !Shows(subcategoryShown, NoSubcategory, lineSubcategory))
                    continue;

                // The sub-items follow the column order. Notified (5) and Tasks (6) stay empty
                // here and are filled in the second pass. Tag keeps the sequence that
                // SelectedLine, SaveLine and DeleteLine use.
                var item = new ListViewItem(new[]
                {
                    retrieval.UserName.Value.Trim(),
                    retrieval.Date.Value.ToShortDateString() + " " + retrieval.Time.Value.ToShortTimeString(),
                    lineCategory,
                    lineSubcategory,
                    retrieval.TextField.Value,
                    string.Empty,
                    string.Empty
                });
                item.Tag = sequence;
                history.Items.Add(item);
            }

            // the notified list and the tasks of each line shown
            var notified = utility.EnNotified;
            // The second pass reads the notified list and the tasks only for lines that passed the
            // filters.
            foreach (ListViewItem item in history.Items)
            {
                notified.LineItemSequence.Value = (int)item.Tag;
                if (isRecordNote)
                {
                    notified.NoteIndex.Value = noteIndex;
                    notified.LocalBtnLoad.RunValidate();
                }
                else
                {
                    notified.NoteName.Value = noteName;
                    notified.LocalBtnLoadWin.RunValidate();
                }

                var sentTo = new List<string>();
                // The text holds the To names, then "#CCTO#", then the CC names, each list
                // separated by ';'. Only the first two parts are read, and blanks are dropped. For
                // example, "u1;u2#CCTO#u3" shows as "u1; u2; CC: u3".
                string[] emails = notified.TextField.Value.Trim().Split(new string[] { "#CCTO#" }, StringSplitOptions.None);
                for (int i = 0; i < emails.Length && i < 2; i++)
                    foreach (string address in emails[i].Split(';'))
                        if (address.Trim().Length > 0)
                            sentTo.Add((i == 0 ? string.Empty : "CC: ") + address.Trim());
                item.SubItems[5].Text = string.Join("; ", sentTo.ToArray());

                var tasks = new List<string>();
                foreach (XmlElement task in Elements(notified.LocalTasks.Value, "Task"))
                    tasks.Add(task.InnerText.Trim());
                item.SubItems[6].Text = string.Join("; ", tasks.ToArray());
            }
            history.EndUpdate();

            if (!wasOpen)
                utility.Close();

            ShowSelectedLine();
            UpdateButtons();
            // True when the note has at least one line, even if the filters hide all of them.
            return lines > 0;
        }

        private void SaveLine()
        {
            // Without an open edit there is no line to save.
            if (!IsEditOpen())
                return;

            var utility = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows;
            bool wasOpen = utility.IsOpen;
            if (!wasOpen)
                utility.Open();

            utility.EnUpdateNote.LineItemSequence.Value = editedLine;
            utility.EnUpdateNote.TextField.Value = lineText.Text;
            // The edited line's sequence and the text box contents are saved under the current GP
            // user's name.
            utility.EnUpdateNote.UserName.Value = UtilityFunctions.UserName;
            if (isRecordNote)
            {
                utility.EnUpdateNote.NoteIndex.Value = noteIndex;
                utility.EnUpdateNote.LocalBtnSave.RunValidate();
            }
            else
            {
                utility.EnUpdateNote.NoteName.Value = noteName;
                utility.EnUpdateNote.LocalBtnSaveWin.RunValidate();
            }

            if (!wasOpen)
                utility.Close();

            // The reload resets editedLine, which ends the edit and shows the saved text.
            LoadHistory();
        }

        private void DeleteLine()
        {
            int sequence = SelectedLine();
            // The same conditions that enable the Delete button are checked again here: exactly
            // one line selected, deleting allowed and no edit open.
            if (sequence < 0 || !allowDelete || IsEditOpen())
                return;

            // No is the default button, so pressing Enter does not delete.
            if (MessageBox.Show(this, Properties.Resources.NoteHistory_DeletePrompt, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, UtilityFunctions.GetRightToLeftMessageBoxOption(this)) != DialogResult.Yes)
                return;

            if (isRecordNote)
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistory.Invoke(noteIndex, sequence);
            else
                Microsoft.Dexterity.Applications.EnhancedNotes.Procedures.EnDeleteNoteHistoryWin.Invoke(noteName, sequence);

            LoadHistory();
        }

        private int SelectedLine()
        {
            // MultiSelect is off, so at most one item is selected; -1 means none.
            return history.SelectedItems.Count == 1 ? (int)history.SelectedItems[0].Tag : -1;
        }

        private void ShowSelectedLine()
        {
            // SubItems[4] is the Note column.
            lineText.Text = history.SelectedItems.Count == 1 ? history.SelectedItems[0].SubItems[4].Text : string.Empty;
            lineText.ReadOnly = !IsEditOpen();
        }

        private void UpdateButtons()
        {
            // While an edit is open, the list and the filters are disabled, so the selected line
            // cannot move away from the line being edited.
            bool selected = SelectedLine() >= 0;
            history.Enabled = !IsEditOpen();
            categoryFilter.Enabled = !IsEditOpen();
            subcategoryFilter.Enabled = !IsEditOpen();
            editButton.Enabled = allowEdit && selected && !IsEditOpen();
            saveButton.Enabled = IsEditOpen();
            cancelButton.Enabled = IsEditOpen();
            deleteButton.Enabled = allowDelete && selected && !IsEditOpen();
        }

        // The subcategories of the category chosen for the next Attach.
        private void FillSubcategories()
        {
            // With no category chosen, or a blank one, only the blank entry is offered.
            string chosen = category.SelectedItem as string;
            var forCategory = new List<string>();
            foreach (var item in subcategories)
                if (!string.IsNullOrEmpty(chosen) && item.Key == chosen)
                    forCategory.Add(item.Value);
            Refill(subcategory, Subcategory, WithFirst(string.Empty, forCategory));
        }

        // The subcategories the history can be filtered by: those of the category shown, or all.
        private void FillSubcategoryFilter()
        {
            string filtered = categoryFilter.SelectedItem as string;
            var forFilter = new List<string>();
            foreach (var item in subcategories)
                if ((filtered == AllItems || item.Key == filtered) && !forFilter.Contains(item.Value))
                    forFilter.Add(item.Value);
            // The earlier filter choice is kept when still present; otherwise Refill falls back to
            // "(All)".
            Refill(subcategoryFilter, subcategoryFilter.SelectedItem as string, WithFirst(AllItems, WithFirst(NoSubcategory, forFilter)));
        }

        // Whether a line of this category (or subcategory) shows under the filter chosen.
        private static bool Shows(string filter, string none, string value)
        {
            // With no filter chosen or "(All)", every line shows. With "No Category", only lines
            // with a blank value show. Otherwise the value must equal the filter exactly: filter A
            // shows A lines, not blank ones.
            return string.IsNullOrEmpty(filter) || filter == AllItems || (filter == none ? value.Length == 0 : value == filter);
        }

        private static List<T> WithFirst<T>(T first, List<T> rest)
        {
            // The list is copied, so the caller's list, such as categories, is not changed.
            var list = new List<T>(rest);
            list.Insert(0, first);
            return list;
        }

        // Fills a list, choosing again the item of the same text (or user id) as before, else the first.
        private static void Refill<T>(ComboBox box, string chosen, List<T> items)
        {
            box.BeginUpdate();
            box.Items.Clear();
            foreach (T item in items)
                box.Items.Add(item);
            box.EndUpdate();

            foreach (object item in box.Items)
            {
                var user = item as GPUser;
                // GPUser items are compared by Id and strings by their text; a null choice never
                // matches.
                if (chosen != null && (user != null ? user.Id : item as string) == chosen)
                {
                    box.SelectedItem = item;
                    return;
                }
            }
            // The fallback picks the first item of string lists, which is the blank or "(All)"
            // entry, and leaves user lists with nothing chosen.
            box.SelectedIndex = box.Items.Count > 0 && !(box.Items[0] is GPUser) ? 0 : -1;
        }

        private static IEnumerable<XmlElement> Elements(string xml, string name)
        {
            var found = new List<XmlElement>();
            // Empty or whitespace-only text gives no elements without parsing; otherwise matching
            // elements are found at any depth under the root.
            if (string.IsNullOrEmpty(xml) || xml.Trim().Length == 0)
                return found;
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName(name))
                found.Add(element);
            return found;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Handlers are wired here. A category filter change refills the subcategory filter before
        /// reloading. A history selection change refreshes the text box and buttons. Edit stores
        /// the selected line's sequence in editedLine, which makes the text box writable.
        /// </summary>
        private void InitializeComponent()
        {
            Text = Properties.Resources.ApplicationTitle;
            ClientSize = new Size(760, 530);
            MinimizeBox = false;
            MaximizeBox = false;
            // the window closes with GP's note window
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20, 20);

            categoryFilter = AddList("CategoryFilter", "Show category", 10, 10, 200);
            subcategoryFilter = AddList("SubcategoryFilter", "Show subcategory", 380, 10, 200);
            categoryFilter.SelectedIndexChanged += (s, e) => { FillSubcategoryFilter(); if (loaded) LoadHistory(); };
            subcategoryFilter.SelectedIndexChanged += (s, e) => { if (loaded) LoadHistory(); };

            history = new ListView();
            history.Name = "History";
            history.View = View.Details;
            history.FullRowSelect = true;
            history.HideSelection = false;
            history.MultiSelect = false;
            history.Location = new Point(10, 40);
            history.Size = new Size(740, 210);
            history.Columns.Add("User", 70);
            history.Columns.Add("Date", 110);
            history.Columns.Add("Category", 110);
            history.Columns.Add("Subcategory", 95);
            history.Columns.Add("Note", 175);
            history.Columns.Add("Notified", 100);
            history.Columns.Add("Tasks", 75);
            history.SelectedIndexChanged += (s, e) => { ShowSelectedLine(); UpdateButtons(); };
            Controls.Add(history);

            lineText = new TextBox();
            lineText.Name = "LineText";
            lineText.Multiline = true;
            lineText.ScrollBars = ScrollBars.Vertical;
            lineText.ReadOnly = true;
            lineText.Location = new Point(10, 258);
            lineText.Size = new Size(740, 60);
            Controls.Add(lineText);

            editButton = AddButton("Edit", 10, 326, (s, e) => { editedLine = SelectedLine(); ShowSelectedLine(); UpdateButtons(); });
            saveButton = AddButton("Save", 100, 326, (s, e) => SaveLine());
            cancelButton = AddButton("Cancel", 190, 326, (s, e) => CancelEdits());
            deleteButton = AddButton("Delete", 280, 326, (s, e) => DeleteLine());

            var options = new GroupBox();
            options.Text = "Attach options";
            options.Location = new Point(10, 362);
            options.Size = new Size(740, 158);
            Controls.Add(options);

            category = AddList(options, "Category", "Category", 10, 22, 200);
            subcategory = AddList(options, "Subcategory", "Subcategory", 380, 22, 200);
            category.SelectedIndexChanged += (s, e) => FillSubcategories();

            options.Controls.Add(new Label { Text = "Subject", Location = new Point(10, 59), AutoSize = true });
            subject = new TextBox { Name = "Subject", Location = new Point(120, 55), Size = new Size(610, 22) };
            options.Controls.Add(subject);

            email = new CheckBox { Name = "Email", Text = "E-mail the note", Location = new Point(10, 88), AutoSize = true };
            options.Controls.Add(email);

            assign = new CheckBox { Name = "Assign", Text = "Assign a task to", Location = new Point(10, 120), AutoSize = true };
            options.Controls.Add(assign);
            assignee = new ComboBox { Name = "Assignee", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(150, 118), Size = new Size(200, 22) };
            options.Controls.Add(assignee);

            useDueDate = new CheckBox { Name = "UseDueDate", Text = "Due date", Location = new Point(380, 120), AutoSize = true };
            options.Controls.Add(useDueDate);
            dueDate = new DateTimePicker { Name = "DueDate", Format = DateTimePickerFormat.Short, Location = new Point(490, 118), Size = new Size(140, 22) };
            dueDate.Value = DateTime.Today;
            options.Controls.Add(dueDate);

            UpdateButtons();
        }

        private ComboBox AddList(string name, string label, int x, int y, int width)
        {
            return AddList(this, name, label, x, y, width);
        }

        /// <summary>
        /// The label sits at x and 4 pixels lower, and the list sits 110 pixels to its right, so
        /// paired rows line up.
        /// </summary>
        private static ComboBox AddList(Control parent, string name, string label, int x, int y, int width)
        {
            parent.Controls.Add(new Label { Text = label, Location = new Point(x, y + 4), AutoSize = true });
            var list = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x + 110, y), Size = new Size(width, 22) };
            parent.Controls.Add(list);
            return list;
        }

        private Button AddButton(string name, int x, int y, EventHandler click)
        {
            // The name doubles as the button's caption.
            var button = new Button { Name = name, Text = name, Location = new Point(x, y), Size = new Size(80, 26) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        #endregion
    }
}
