/*
 * Drives GP's own record and window note forms through a web-client Session and checks what gets
 * stored and sent: attach with its options, category filters, saving and deleting single lines,
 * print, close, recover, role tasks, past due dates and notes changed by another user. Each test
 * starts a fresh Session and replays text commands. Attached opens a record note on the given
 * index, types text, attaches it, applies options and confirms. Reopening the same record then
 * lets Notes read the stored lines from the session's last LoadNotes payload.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Dexterity.Applications;
using Xunit;

namespace EnhancedNotes.Tests
{
    /// <summary>The web-client jobs of 002's GPAddInForm1..5 on GP's note windows.</summary>
    public class WebNotesTests
    {
        private static Session Attached(int form, int index, string text, params string[] options)
        {
            // The customer id is built from the index, so index 603 opens record CUST603.
            var gp = new Session().Run("open " + form + " record " + index + " CUST" + index + " Aaron Fitz", "type " + text, "attach");
            return gp.Run(options).Run("ok");
        }

        [Fact]
        public void AttachStoresTheNoteWithItsOptionsMailTaskAndDueDate()
        {
            var gp = new Session();
            // A new outbox folder for each run lets the check below expect exactly one mail file.
            GpMail.Outbox = Path.Combine(Path.GetTempPath(), "en-outbox-" + Guid.NewGuid());
            // The prompts raised during the commands consume these answers in order; the first
            // becomes a plain recipient and the second a CC.
            gp.Answers.Enqueue("jane@example.com");
            gp.Answers.Enqueue("ar@example.com");
            gp.Run("open 2 record 601 CUST601 Aaron Fitz", "type Promised payment Friday", "attach",
                "category Sales", "subcategory Quote", "email", "assign JANE", "due 2099-01-31", "ok");

            Assert.Contains(gp.Shown, s => s.Contains("Your message has been sent") && s.Contains("Jane Smith"));
            // The mail file contains the note text.
            Assert.Contains("Promised payment Friday", File.ReadAllText(Directory.GetFiles(GpMail.Outbox).Single()));

            gp.Run("open 2 record 601 CUST601 Aaron Fitz");
            var note = gp.Notes().Single();
            Assert.Equal("Promised payment Friday", (string)note.Attribute("NoteValue"));
            Assert.Equal(new[] { "Sales", "Quote", "2099-01-31", "sa" },
                new[] { "Category", "Subcategory", "DueDate", "UserName" }.Select(a => (string)note.Attribute(a)));
            // Notified entries keep the plain recipient as is and prefix the CC recipient with
            // CC:.
            Assert.Equal(new[] { "jane@example.com", "CC: ar@example.com" }, note.Descendants("Notified").Select(n => n.Value));
            Assert.Equal("Jane Smith", note.Descendants("Task").Single().Value);
        }

        [Fact]
        public void OpeningAWindowNoteSendsTheHistoryWindowCategoriesAndNotes()
        {
            // Window notes are keyed by window name, and the second open reloads that window's
            // history.
            var gp = new Session().Run("open 4 window Customer Maintenance", "type Check credit limit", "attach", "ok", "open 4 window Customer Maintenance");

            // Only the last four messages are compared: the ones sent by the reopen.
            Assert.Equal(new[] { "OpenNotesHistory", "LoadCategories", "LoadSubcategories", "LoadNotes" },
                gp.Client.Sent.Skip(gp.Client.Sent.Count - 4).Select(m => m.Description));
            Assert.Contains("<Category>Sales</Category>", gp.Sent("LoadCategories").Last());
            // Each subcategory carries its category as an attribute.
            Assert.Contains("category=\"Sales\">Quote<", gp.Sent("LoadSubcategories").Last());
            Assert.Equal("Check credit limit", (string)gp.Notes().Last().Attribute("NoteValue"));
            // NoteName is the window name.
            Assert.Equal("Customer Maintenance", (string)gp.Notes().Last().Attribute("NoteName"));
        }

        [Fact]
        public void CategoryAndSubcategoryFiltersSendTheMatchingLines()
        {
            var gp = Attached(3, 603, "Quote sent", "category Sales", "subcategory Quote");
            gp.Run("open 3 record 603 CUST603 Aaron Fitz", "type Called back", "attach", "ok", "open 3 record 603 CUST603 Aaron Fitz");
            const string form = "EnhancedNotes.GPAddInForm3";

            gp.Run("message " + form + " CategoryChanged Sales");
            Assert.Equal("Quote sent", (string)gp.Notes().Single().Attribute("NoteValue"));
            // No Category selects lines attached without a category.
            gp.Run("message " + form + " CategoryChanged No Category");
            Assert.Equal("Called back", (string)gp.Notes().Single().Attribute("NoteValue"));
            // Sales,Follow-up matches neither line.
            gp.Run("message " + form + " SubcategoryChanged Sales,Follow-up");
            Assert.Empty(gp.Notes());
            // An empty category with No Subcategory selects the uncategorised line.
            gp.Run("message " + form + " SubcategoryChanged ,No Subcategory");
            Assert.Equal("Called back", (string)gp.Notes().Single().Attribute("NoteValue"));
            // the next note window starts unfiltered
            gp.Run("close", "open 3 record 603 CUST603 Aaron Fitz");
            // Two lines after reopening shows the filter did not carry over.
            Assert.Equal(2, gp.Notes().Length);
        }

        [Fact]
        public void SaveSingleNoteStoresTheEditedText()
        {
            var gp = Attached(5, 605, "Frist draft");
            // Logging in as a second user before the save makes the editor differ from the author.
            gp.Run("open 5 record 605 CUST605 Aaron Fitz", "login JANE",
                "message EnhancedNotes.GPAddInForm5 SaveSingleNote <SaveSingleNote LineNumber=\"1\"><![CDATA[First draft]]></SaveSingleNote>",
                "open 5 record 605 CUST605 Aaron Fitz");

            var note = gp.Notes().Single();
            Assert.Equal("First draft", (string)note.Attribute("NoteValue"));
            Assert.Equal("JANE", (string)note.Attribute("ModifiedUserName"));
            // ModifiedDate is today's date in yyyy-MM-dd form.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), (string)note.Attribute("ModifiedDate"));
        }

        [Fact]
        public void DeleteSingleNoteAsksThenRemovesTheLine()
        {
            var gp = Attached(1, 606, "Wrong customer");
            gp.Run("open 1 record 606 CUST606 Aaron Fitz");
            var sent = gp.Client.Sent.Count;

            // This form's delete question is answered by button number; 2 declines, so nothing is
            // sent.
            gp.Answers.Enqueue("2");
            gp.Run("message EnhancedNotes.GPAddInForm1 DeleteSingleNote 1,,");
            Assert.Equal(sent, gp.Client.Sent.Count);

            // 1 confirms, and the line is removed from the resent history.
            gp.Answers.Enqueue("1");
            gp.Run("message EnhancedNotes.GPAddInForm1 DeleteSingleNote 1,,");
            Assert.Empty(gp.Notes());
        }

        [Fact]
        public void PrintPrintsTheHistoryReportInsteadOfGpsNote()
        {
            var gp = Attached(2, 607, "Printed line");
            gp.Run("open 2 record 607 CUST607 Aaron Fitz", "print");

            Assert.Contains(gp.Shown, s => s.Contains("Printed line"));
            // GP's own note printout would start with Note followed by the record's name.
            Assert.DoesNotContain(gp.Shown, s => s.StartsWith("Note Aaron Fitz"));
        }

        [Fact]
        public void ClosingSendsCloseNotesHistoryAndAnEmptiedNoteClosesWithoutAPrompt()
        {
            // Typing text and then clearing it leaves an empty note, so closing raises no save
            // question.
            var gp = new Session().Run("open 4 record 608 CUST608 Aaron Fitz", "type Draft", "type ", "close");

            // Exactly one CloseNotesHistory message is sent.
            Assert.Single(gp.Sent("CloseNotesHistory"));
            Assert.DoesNotContain(gp.Shown, s => s.Contains("save changes"));
        }

        [Fact]
        public void RecoverReopensTheHistoryOfTheOpenNoteWindow()
        {
            var gp = new Session().Run("open 5 window Vendor Maintenance", "recover");

            // One OpenNotesHistory comes from opening and one from recover.
            Assert.Equal(2, gp.Client.Sent.Count(m => m.Description == "OpenNotesHistory" && m.Target == "EnhancedNotesWebClient.GPWCAddInForm5"));
        }

        [Fact]
        public void RoleAssigneeGetsATaskForEachOfItsUsers()
        {
            // Assigning a role creates one task for each user in the role.
            var gp = Attached(1, 609, "Review terms", "assign SALES MANAGER");
            gp.Run("open 1 record 609 CUST609 Aaron Fitz");

            // The task names are sorted before the comparison, so the check does not depend on
            // their order.
            Assert.Equal(new[] { "Jane Smith", "Lesson User One" }, gp.Notes().Single().Descendants("Task").Select(t => t.Value).OrderBy(t => t));
            Assert.Contains(gp.Shown, s => s.Contains("role SALES MANAGER"));
        }

        [Fact]
        public void PastDueDateAsksFirstAndNoStopsTheAttach()
        {
            var gp = new Session();
            // No answers the past due date question.
            gp.Answers.Enqueue("No");
            gp.Run("open 3 record 610 CUST610 Aaron Fitz", "type Late", "attach", "assign JANE", "due 2000-01-01", "ok");

            // The question shows the due date's year.
            Assert.Contains(gp.Shown, s => s.Contains("2000"));
            gp.Run("show");
            // The note window still shows the typed text, so the attach never happened.
            Assert.Equal("Note window: Late", gp.Shown.Last());
        }

        [Fact]
        public void NoteChangedElsewhereIsRefused()
        {
            var gp = new Session().Run("open 2 record 611 CUST611 Aaron Fitz", "type Mine");
            // This writes a different text under the same index while the window is open.
            Dynamics.Tables.SyRecordNotesMstr.NoteIndex.Value = 611;
            Dynamics.Tables.SyRecordNotesMstr.TextField.Value = "Someone else's";
            Dynamics.Tables.SyRecordNotesMstr.Save();

            gp.Run("attach");

            Assert.Contains(gp.Shown, s => s.Contains("changed by another user"));
            // Only the LoadNotes from opening exists; the refused attach sends no second one.
            Assert.Null(gp.Sent("LoadNotes").Skip(1).FirstOrDefault());
            // The note form is not left open after the refusal.
            Assert.False(Dynamics.Forms.FormNote2.FormNote2.IsOpen);
        }
    }
}
