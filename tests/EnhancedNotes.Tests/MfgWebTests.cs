/*
 * Exercises Manufacturing note windows 1 to 5 through a scripted GP web-client session, checking
 * which messages each window sends to its own web target and what gets stored. Each test builds a
 * fresh Session and drives it with text commands. Attached opens a Manufacturing note, types text,
 * attaches it and confirms. Reopening the same index then lets Notes read the stored lines from
 * the last LoadNotes payload. xUnit creates a new instance of the class for each test and disposes
 * it afterwards, so the base class switches the working folder per test and closes all five
 * Manufacturing note windows when the test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Dexterity.Applications;
using Xunit;
using Applications = Microsoft.Dexterity.Applications;

namespace EnhancedNotes.Tests
{
    /// <summary>The web-client jobs of 003's GpAddInFormMfg1..5 on Manufacturing's note windows, loaded by 002's shims as GP creates them.</summary>
    public class MfgWebTests : ManufacturingFolder
    {
        /// <summary>
        /// Options such as category or subcategory run between attach and ok, so they apply before
        /// the attach is confirmed; the same session is returned for chaining further commands.
        /// </summary>
        private static Session Attached(int form, int index, string text, params string[] options)
        {
            var gp = new Session().Run("mfg " + form + " " + index, "type " + text, "attach");
            return gp.Run(options).Run("ok");
        }

        /// <summary>
        /// Each form opens on index 700 plus its number, for example form 3 on 703, so the five
        /// cases never share a note index.
        /// </summary>
        [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
        public void OpeningSendsTheHistoryWindowCategoriesAndNotesToItsOwnWebWindow(int form)
        {
            var gp = new Session().Run("mfg " + form + " " + (700 + form));

            // Opening alone must send exactly these four messages in this order; any extra or
            // missing message fails the sequence comparison.
            Assert.Equal(new[] { "OpenNotesHistory", "LoadCategories", "LoadSubcategories", "LoadNotes" }, gp.Client.Sent.Select(m => m.Description));
            // The target carries the form number, for example form 2 targets
            // EnhancedNotesWebClient.GPWCAddInFormMfg2, so no message may go to another form's web
            // window.
            Assert.All(gp.Client.Sent, m => Assert.Equal("EnhancedNotesWebClient.GPWCAddInFormMfg" + form, m.Target));
            Assert.Contains("<Category>Sales</Category>", gp.Sent("LoadCategories").Single());
        }

        [Fact]
        public void AttachKeepsManufacturingsNoteAndTheLineIsInTheHistoryOnReopen()
        {
            var gp = Attached(1, 711, "Check the routing", "category Sales", "subcategory Quote");
            // Reopening the same index is what makes a new LoadNotes carry the attached line.
            gp.Run("mfg 1 711");

            var note = gp.Notes().Single();
            // The history line is kept under the negated index, -711 for Manufacturing index 711,
            // and its author is the user logged in by the Session constructor.
            Assert.Equal(new[] { "Check the routing", "Sales", "Quote", "sa", "-711" },
                new[] { "NoteValue", "Category", "Subcategory", "UserName", "NoteIndex" }.Select(a => (string)note.Attribute(a)));
            // Manufacturing's own table still holds the typed text under 711 and has nothing under
            // -711.
            Assert.Equal("Check the routing", NoteText(711));
            Assert.Null(NoteText(-711));

            // GP's own record note with the same index has a history of its own
            gp.Run("open 1 record 711 CUST711 Aaron Fitz");
            // Record note 711 has no lines of its own, which shows the lines stored under -711
            // stay apart from it.
            Assert.Empty(gp.Notes());
        }

        [Fact]
        public void CategoryAndSubcategoryFiltersSendTheMatchingLines()
        {
            var gp = Attached(3, 713, "Quote sent", "category Sales", "subcategory Quote");
            // The second line is attached with no options, so the reopen sends two lines: one
            // Sales/Quote and one uncategorised.
            gp.Run("mfg 3 713", "type Called back", "attach", "ok", "mfg 3 713");
            const string shim = "EnhancedNotes.GpAddInFormMfg3Shim";

            // Filter messages go to the shim's name, and each one triggers a fresh LoadNotes,
            // which Notes reads as the latest.
            gp.Run("message " + shim + " CategoryChanged Sales");
            Assert.Equal("Quote sent", (string)gp.Notes().Single().Attribute("NoteValue"));
            // The payload is category,subcategory, and Sales,Follow-up matches neither line.
            gp.Run("message " + shim + " SubcategoryChanged Sales,Follow-up");
            Assert.Empty(gp.Notes());
            // An empty category with No Subcategory selects the line attached without options.
            gp.Run("message " + shim + " SubcategoryChanged ,No Subcategory");
            Assert.Equal("Called back", (string)gp.Notes().Single().Attribute("NoteValue"));
            // the next note window starts unfiltered
            gp.Run("close", "mfg 3 713");
            // Two lines after reopening shows that the filter did not survive the close.
            Assert.Equal(2, gp.Notes().Length);
        }

        [Fact]
        public void SaveSingleNoteStoresTheEditedText()
        {
            // The misspelt first text makes the saved correction visibly different.
            var gp = Attached(5, 715, "Frist draft");
            // Logging in as another user before the save lets ModifiedUserName differ from the
            // author; LineNumber 1 addresses the only line, and the CDATA body is the new text.
            gp.Run("mfg 5 715", "login JANE",
                "message EnhancedNotes.GpAddInFormMfg5Shim SaveSingleNote <SaveSingleNote LineNumber=\"1\"><![CDATA[First draft]]></SaveSingleNote>",
                "mfg 5 715");

            var note = gp.Notes().Single();
            Assert.Equal("First draft", (string)note.Attribute("NoteValue"));
            Assert.Equal("JANE", (string)note.Attribute("ModifiedUserName"));
        }

        [Fact]
        public void DeleteSingleNoteAsksThenRemovesTheLine()
        {
            var gp = Attached(2, 712, "Wrong routing");
            gp.Run("mfg 2 712");
            // The count taken before the delete lets the No answer be checked as sending nothing.
            var sent = gp.Client.Sent.Count;

            // The Session prompt dequeues answers in order and returns null once the queue is
            // empty.
            gp.Answers.Enqueue("No");
            gp.Run("message EnhancedNotes.GpAddInFormMfg2Shim DeleteSingleNote 1,,");
            Assert.Equal(sent, gp.Client.Sent.Count);
            // The question is shown even when the answer is No.
            Assert.StartsWith("Are you sure you want to delete this note from the history?", gp.Shown.Last());

            gp.Answers.Enqueue("Yes");
            // Yes removes the line and resends the history, so the latest LoadNotes is empty.
            gp.Run("message EnhancedNotes.GpAddInFormMfg2Shim DeleteSingleNote 1,,");
            Assert.Empty(gp.Notes());
        }

        [Fact]
        public void PrintPrintsTheHistoryReportUnderTheNoteNameInsteadOfManufacturingsNote()
        {
            var gp = Attached(1, 716, "Printed line");
            string title = null;
            // The before-handler captures the second argument passed to the report procedure on
            // each print.
            Applications.EnhancedNotes.Procedures.EnhancedWindowNotesReport.InvokeBeforeOriginal += (s, e) => title = e.inParam2;
            // Prints for index 716, then closes and prints again for index 0, so title ends up
            // holding the second print's argument.
            gp.Run("mfg 1 716", "print", "close", "mfg 1 0", "print");

            Assert.Contains(gp.Shown, s => s.StartsWith("Enhanced Notes report") && s.Contains("Printed line"));
            Assert.Equal("Manufacturing Note", title);
            // Rules out shown text starting with Manufacturing's own note heading and any text
            // containing Title is.
            Assert.DoesNotContain(gp.Shown, s => s.Contains("Title is") || s.StartsWith("Manufacturing note "));
        }

        [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
        public void ClosingSendsCloseNotesHistoryToItsOwnWebWindow(int form)
        {
            // For form 3 this closes Manufacturing note 723, then opens and closes GP's record
            // note 723.
            var gp = new Session().Run("mfg " + form + " " + (720 + form), "close", "open " + form + " record " + (720 + form) + " CUST720 Aaron Fitz", "close");

            // The two targets follow the close order: Manufacturing's Mfg target first, then GP's
            // plain form target.
            Assert.Equal(new[] { "EnhancedNotesWebClient.GPWCAddInFormMfg" + form, "EnhancedNotesWebClient.GPWCAddInForm" + form },
                gp.Client.Sent.Where(m => m.Description == "CloseNotesHistory").Select(m => m.Target));
        }

        [Fact]
        public void RecoverResendsTheHistoryOfTheOpenManufacturingNote()
        {
            var gp = new Session().Run("mfg 4 741", "recover");

            // Two OpenNotesHistory messages are expected for the Mfg4 target: one from opening and
            // one from recover.
            Assert.Equal(2, gp.Client.Sent.Count(m => m.Description == "OpenNotesHistory" && m.Target == "EnhancedNotesWebClient.GPWCAddInFormMfg4"));
        }

        [Fact]
        public void ARecordWithoutANoteIndexKeepsItsLinesUnderTheManufacturingNoteName()
        {
            // Index 0 is a record that has no note index yet.
            var gp = Attached(2, 0, "No index yet");
            gp.Run("mfg 2 0");

            var note = gp.Notes().Last();
            Assert.Equal("No index yet", (string)note.Attribute("NoteValue"));
            // With no index, the line is named Manufacturing Note rather than after a record.
            Assert.Equal("Manufacturing Note", (string)note.Attribute("NoteName"));
        }
    }
}
