/*
 * Displays one note read from an XML element's attributes and child lists, and hides each info
 * line that comes out empty. The constructor reads everything once. The note box is editable, and
 * the Save and Delete buttons are shown, only as the caller's two flags allow. Save raises
 * SavedNote only when the text has changed, and keeps the earlier text so that Revert can restore
 * it. Delete only raises DeleteNote and leaves the deletion to its handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
// <summary>
//		One note in the Note History window
//		Shows the note as the server sends it, and edits or deletes it where allowed
// </summary>
namespace EnhancedNotesWebClient
{
    public partial class NoteHistory : UserControl
    {
        public delegate void SavedNoteEvent(object sender, EventArgs e);
        public delegate void DeleteNoteEvent(object sender, EventArgs e);

        public event SavedNoteEvent SavedNote;
        public event DeleteNoteEvent DeleteNote;

        /// <summary>
        /// noteText is the last saved text, and revertText is the text Revert restores, which is
        /// the text from before the latest save.
        /// </summary>
        private string noteText;
        private string revertText;

        public int LineNumber { get; private set; }

        public string NoteText
        {
            get { return noteText; }
        }

        public NoteHistory(bool allowEdit, bool allowDelete, XElement note)
        {
            InitializeComponent();

            // LineItemSequence must be present and numeric: Value gives an empty string for a
            // missing attribute, and Int32.Parse then throws.
            LineNumber = Int32.Parse(Value(note, "LineItemSequence"));
            noteText = Value(note, "NoteValue");
            revertText = noteText;

            ShowLine(txtCreated, Value(note, "UserName") + "  " + Value(note, "Date") + " " + Value(note, "Time"));
            // The modified line shows only when a modifying user name is present; otherwise it is
            // cleared and collapsed.
            if (Value(note, "ModifiedUserName").Length > 0)
                ShowLine(txtModified, "Modified by " + Value(note, "ModifiedUserName") + "  " + Value(note, "ModifiedDate") + " " + Value(note, "ModifiedTime"));
            else
                ShowLine(txtModified, String.Empty);

            string category = Value(note, "Category");
            // For example, Category "Sales" with Subcategory "Calls" shows "Category: Sales /
            // Calls".
            if (Value(note, "Subcategory").Length > 0) category += " / " + Value(note, "Subcategory");
            ShowLine(txtCategory, category.Length > 0 ? "Category: " + category : String.Empty);

            string dueDate = Value(note, "DueDate");
            // An empty due date, 0001-01-01 or 1900-01-01 hides the line, as if there were no due
            // date.
            ShowLine(txtDueDate, dueDate.Length > 0 && dueDate != "0001-01-01" && dueDate != "1900-01-01" ? "Due: " + dueDate : String.Empty);

            // Joins the text of every Notified element under Notifications: two names A and B show
            // "Notified: A; B", and none hides the line.
            string notified = String.Join("; ", note.Elements("Notifications").Elements("Notified").Select(n => n.Value).ToArray());
            ShowLine(txtNotified, notified.Length > 0 ? "Notified: " + notified : String.Empty);

            string taskAssignees = String.Join("; ", note.Elements("TaskAssignees").Elements("Task").Select(t => t.Value).ToArray());
            ShowLine(txtTaskAssignees, taskAssignees.Length > 0 ? "Task assigned to: " + taskAssignees : String.Empty);

            txtNote.Text = noteText;
            txtNote.IsReadOnly = !allowEdit;
            btnSave.Visibility = allowEdit ? Visibility.Visible : Visibility.Collapsed;
            btnDelete.Visibility = allowDelete ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Puts the text from before the latest save back into both the field and the box; a second
        /// call changes nothing more, because the two then match.
        /// </summary>
        public void Revert()
        {
            noteText = revertText;
            txtNote.Text = noteText;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Unchanged text raises nothing and leaves revertText as it is.
            if (txtNote.Text == noteText) return;

            // The old text is kept before the new one is taken, so Revert after this save brings
            // back the text shown before the edit.
            revertText = noteText;
            noteText = txtNote.Text;

            // Raised only after noteText holds the new text, so handlers can read it through
            // NoteText.
            if (SavedNote != null) SavedNote(this, EventArgs.Empty);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The control itself is left unchanged; removing the note is up to the handler.
            if (DeleteNote != null) DeleteNote(this, EventArgs.Empty);
        }

        /// <summary>
        /// A missing attribute reads as an empty string rather than null, so the constructor's
        /// length checks work on it.
        /// </summary>
        private static string Value(XElement note, string attributeName)
        {
            XAttribute attribute = note.Attribute(attributeName);
            return attribute == null ? String.Empty : attribute.Value;
        }

        /// <summary>
        /// Empty text collapses the line so that it takes no space; any other text makes it
        /// visible.
        /// </summary>
        private static void ShowLine(TextBlock line, string text)
        {
            line.Text = text;
            line.Visibility = text.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
