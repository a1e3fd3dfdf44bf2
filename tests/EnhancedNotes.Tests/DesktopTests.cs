/*
 * Exercises the Enhanced Notes window that replaces the standard note forms on the desktop. Each
 * test starts a session with Session.Desktop, passing strings such as OK, Yes or No, and feeds it
 * command lines through Run. It then checks the messages collected in Shown, the lines History
 * returns, or whether a note form is still open. Some tests also write a table straight between
 * runs, such as the setup record or the record notes master, to create the condition the window
 * must react to.
 */
using System.Linq;
using Microsoft.Dexterity.Bridge;
using Xunit;
using Applications = Microsoft.Dexterity.Applications;

namespace EnhancedNotes.Tests
{
    /// <summary>The desktop jobs: the Enhanced Notes window the note-form factories make for Form_Note_1..5.</summary>
    public class DesktopTests
    {
        [Fact]
        public void AttachWithOptionsIsInTheHistoryWhenTheWindowOpensAgain()
        {
            // The last command opens the same record again, so the History checked below is what
            // the reopened window loads, not what the window held right after the attach.
            var gp = Session.Desktop("ops@example.com", "", "OK");
            gp.Run("open 1 record 701 CUST701 Aaron Fitz", "type Credit hold lifted", "category Collections", "subcategory Payment Promise",
                "email", "assign SALES MANAGER", "due 2099-03-01", "attach", "open 1 record 701 CUST701 Aaron Fitz");

            Assert.Contains(gp.Shown, s => s.Contains("Your message has been sent") && s.Contains("role Sales Manager"));
            // Single asserts that the one attach added exactly one history line for this record.
            var line = gp.History().Single();
            Assert.Contains("Collections | Payment Promise | Credit hold lifted | ops@example.com", line);
            Assert.Contains("Jane Smith", line);
            Assert.Contains("Lesson User One", line);
        }

        [Fact]
        public void RequiredCategoryRefusesTheAttachUntilOneIsChosen()
        {
            var gp = Session.Desktop("OK");
            // The setup row is changed in the table before the window is used, so the first attach
            // below must be refused for the missing category.
            var setup = Applications.EnhancedNotes.Tables.EnSetup;
            setup.GetFirst();
            setup.RequireCategory.Value = true;
            setup.Save();

            gp.Run("open 2 window Item Maintenance", "type Reorder point changed", "attach");
            Assert.Contains(gp.Shown, s => s.Contains("A category is required"));
            Assert.Empty(gp.History());

            // Once a category is picked, the same open window attaches; with no subcategory chosen
            // the expected line has an empty field between the separators, giving "Sales |  |
            // Reorder point changed".
            gp.Run("category Sales", "attach", "open 2 window Item Maintenance");
            Assert.Contains("Sales |  | Reorder point changed", gp.History().Single());
        }

        [Fact]
        public void PastDueDateAsksFirstAndNoStopsTheAttach()
        {
            var gp = Session.Desktop("No");
            // The assignment and a due date long past make the attach ask first; the test expects
            // that question, no history line afterwards, and Form_Note_3 still open.
            gp.Run("open 3 record 703 CUST703 Aaron Fitz", "type Overdue", "assign JANE", "due 2000-01-01", "attach");

            Assert.Contains(gp.Shown, s => s.Contains("is before today"));
            Assert.Empty(gp.History());
            Assert.True(Applications.Dynamics.Forms.FormNote3.FormNote3.IsOpen);
        }

        [Fact]
        public void NoteChangedElsewhereIsRefused()
        {
            var gp = Session.Desktop("OK").Run("open 4 record 704 CUST704 Aaron Fitz", "type Mine");
            // The row with note index 704 is saved with other text after the window has loaded it,
            // so the attach that follows must see the note as changed elsewhere, refuse it and
            // close the form.
            Applications.Dynamics.Tables.SyRecordNotesMstr.NoteIndex.Value = 704;
            Applications.Dynamics.Tables.SyRecordNotesMstr.TextField.Value = "Theirs";
            Applications.Dynamics.Tables.SyRecordNotesMstr.Save();

            gp.Run("attach");

            Assert.Contains(gp.Shown, s => s.Contains("changed by another user"));
            Assert.False(Applications.Dynamics.Forms.FormNote4.FormNote4.IsOpen);
        }

        [Fact]
        public void EditAndDeleteALineAndClosingWhileEditingIsRefused()
        {
            var gp = Session.Desktop("OK", "OK", "Yes");
            gp.Run("open 5 record 705 CUST705 Aaron Fitz", "type Frist call", "attach", "open 5 record 705 CUST705 Aaron Fitz",
                "edit 1 First call", "close");
            Assert.Contains(gp.Shown, s => s.Contains("Save or cancel the edit"));
            Assert.True(Applications.Dynamics.Forms.FormNote5.FormNote5.IsOpen);

            gp.Run("save");
            // Single also proves that saving the edit replaced the line instead of adding a second
            // one.
            Assert.Contains("First call", gp.History().Single());

            gp.Run("remove 1");
            Assert.Empty(gp.History());
        }

        [Fact]
        public void PrintPrintsTheReportAndHelpAsksForTheEnhancedNotesTopic()
        {
            var gp = Session.Desktop("OK", "OK");
            gp.Run("open 1 record 706 CUST706 Aaron Fitz", "type Printed", "attach", "open 1 record 706 CUST706 Aaron Fitz", "print", "help");

            // Print must produce the report with the note and the customer number, and help must
            // name the Enhanced Notes help file; neither may fall through to the standard form's
            // own help or note print.
            Assert.Contains(gp.Shown, s => s.Contains("Printed") && s.Contains("CUST706"));
            Assert.Contains(gp.Shown, s => s.Contains("en6131.chm"));
            Assert.DoesNotContain(gp.Shown, s => s.StartsWith("Help: Form_Note_1") || s.StartsWith("Note Aaron Fitz"));
        }
    }
}
