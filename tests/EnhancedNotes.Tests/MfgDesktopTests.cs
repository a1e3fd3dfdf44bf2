/*
 * Checks the Enhanced Notes window shown in place of Manufacturing's note windows MfgNotes1 to
 * MfgNotes5 on the desktop. It also checks how that window shares notes with the web client and
 * with Manufacturing's own tables. Tests drive sessions with Run and read back Shown, History, the
 * MFG_Notes text through NoteText, and the single next-index row through NextIndex. A note index
 * of 0 stands for a record that has no note yet, so the attach has to take a new index from
 * MFG_Notes_Next_Index.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using Xunit;
using Applications = Microsoft.Dexterity.Applications;

namespace EnhancedNotes.Tests
{
    /// <summary>The desktop jobs of 003's ManufacturingNotesFormFactory1..5 and their controllers on Manufacturing's note windows, as 002's desktop start registers them.</summary>
    public class MfgDesktopTests : ManufacturingFolder
    {
        /// <summary>
        /// Reads the one next-index row afresh on each call, so a value an attach has just saved is
        /// seen. It gives the index the next new note will take: if it reads 12, the first note is
        /// stored at 12 and the row then holds 13.
        /// </summary>
        private static decimal NextIndex()
        {
            Manufacturing.Tables.MfgNotesNextIndex.GetFirst();
            return Manufacturing.Tables.MfgNotesNextIndex.MfgNoteIndex.Value;
        }

        [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
        public void OpeningShowsTheEnhancedNotesWindowWithTheHistoryTheWebClientAttached(int form)
        {
            // A web session without Desktop attaches a categorized note to index 760 + form, for
            // example 763 for form 3. A desktop session that opens the same index must then list
            // that line.
            new Session().Run("mfg " + form + " " + (760 + form), "type Routing checked", "attach", "category Sales", "subcategory Quote", "ok");

            var gp = Session.Desktop().Run("mfg " + form + " " + (760 + form));

            Assert.Contains("Sales | Quote | Routing checked", gp.History().Single());
        }

        [Fact]
        public void AttachWithOptionsIsInTheHistoryOnReopenAndTheWebClientSeesTheSameLine()
        {
            var gp = Session.Desktop("ops@example.com", "", "OK");
            gp.Run("mfg 1 771", "type Check the routing", "category Collections", "subcategory Payment Promise",
                "email", "assign SALES MANAGER", "due 2099-03-01", "attach", "mfg 1 771");

            Assert.Contains(gp.Shown, s => s.Contains("Your message has been sent") && s.Contains("role Sales Manager"));
            var line = gp.History().Single();
            Assert.Contains("Collections | Payment Promise | Check the routing | ops@example.com", line);
            Assert.Contains("Jane Smith", line);
            // The typed text must also reach Manufacturing's own MFG_Notes row for index 771.
            Assert.Equal("Check the routing", NoteText(771));

            var web = new Session().Run("mfg 1 771");
            // The web client's last LoadNotes message must carry the same line as one Note
            // element. Its NoteIndex attribute is the Manufacturing index negated, so 771 is
            // expected as "-771".
            var note = XElement.Parse(web.Sent("LoadNotes").Last()).Elements("Note").Single();
            Assert.Equal(new[] { "Check the routing", "Collections", "-771" }, new[] { "NoteValue", "Category", "NoteIndex" }.Select(a => (string)note.Attribute(a)));
        }

        [Fact]
        public void OkWithAnEmptyNoteWarnsAndStops()
        {
            // OK with nothing typed must warn, keep MfgNotes2 open, add no history line and write
            // no MFG_Notes row, so NoteText gives null.
            var gp = Session.Desktop().Run("mfg 2 772", "attach");

            Assert.Contains("Warning: There is no note text to attach. Type the note first.", gp.Shown);
            Assert.True(MfgNotes.Window(2).IsOpen);
            Assert.Empty(gp.History());
            Assert.Null(NoteText(772));
        }

        [Fact]
        public void TheFirstNoteOfARecordTakesTheNextIndexFromMfgNotesNextIndex()
        {
            var gp = Session.Desktop();
            var index = NextIndex();
            // Index 0 makes the attach take the index read above and move the next-index row on by
            // one.
            gp.Run("mfg 3 0", "type First note", "attach");

            Assert.Equal(index + 1, NextIndex());
            Assert.Equal("First note", NoteText(index));
            gp.Run("mfg 3 " + index);
            Assert.Contains("First note", gp.History().Single());

            // without its next-index record the attach is refused, and OK tries again
            var next = Manufacturing.Tables.MfgNotesNextIndex;
            next.GetFirst();
            next.Remove();
            gp.Run("close", "mfg 3 0", "type Second note", "attach");
            Assert.Contains("Warning: The next note index could not be read. Try again.", gp.Shown);
            Assert.True(MfgNotes.Window(3).IsOpen);
            // Putting the row back with index + 1, the value it held before it was removed, lets
            // the repeated attach store the second note at that index.
            next.MfgNoteIndex.Value = index + 1;
            next.Save();
            gp.Run("attach");
            Assert.Equal("Second note", NoteText(index + 1));
        }

        [Fact]
        public void AnAttachRefusedForAPastDueDateKeepsTheNoteIndexForTheNextTry()
        {
            var gp = Session.Desktop("No", "Yes", "OK");
            var index = NextIndex();
            gp.Run("mfg 3 0", "type Overdue", "assign JANE", "due 2000-01-01", "attach");
            Assert.Contains(gp.Shown, s => s.Contains("is before today"));
            Assert.True(MfgNotes.Window(3).IsOpen);

            // The retry after the refused try must still use index: the next-index row ends at
            // index + 1, not index + 2, and reopening index shows the note.
            gp.Run("attach", "mfg 3 " + index);
            Assert.Equal(index + 1, NextIndex());
            Assert.Contains("Overdue", gp.History().Single());
        }

        [Fact]
        public void AnAttachTheDictionaryFailsIsReportedAndClosesTheUtilityForm()
        {
            var gp = Session.Desktop("OK");
            // The handler throws before EN_AssignNote runs, so the dictionary call fails; the
            // error must be shown and the utility form must end up closed.
            Applications.EnhancedNotes.Functions.EnAssignNote.InvokeBeforeOriginal += (s, e) => { throw new ApplicationException("EN_AssignNote failed"); };
            gp.Run("mfg 4 776", "type Lost", "attach");

            Assert.Contains(gp.Shown, s => s.Contains("EN_AssignNote failed"));
            Assert.False(Applications.EnhancedNotes.Forms.EnUtilityWindows.IsOpen);
        }

        [Fact]
        public void PrintPrintsTheHistoryReportInsteadOfManufacturingsNote()
        {
            var gp = Session.Desktop().Run("mfg 5 775", "type Printed line", "attach", "mfg 5 775", "print");

            // Print must give the Enhanced Notes report of the history. The text that MfgNotes'
            // own print script shows, which starts with "Manufacturing note ", must not appear.
            Assert.Contains(gp.Shown, s => s.StartsWith("Enhanced Notes report: Manufacturing Note") && s.Contains("Printed line"));
            Assert.DoesNotContain(gp.Shown, s => s.StartsWith("Manufacturing note "));
        }

        [Fact]
        public void ClosingClosesTheEnhancedNotesWindowWithManufacturingsWindow()
        {
            // After close the history command finds no window: Find throws "the Enhanced Notes
            // window is not open", and the line History returns is the not-understood report for
            // that command.
            var gp = Session.Desktop().Run("mfg 4 774", "close");

            Assert.False(MfgNotes.Window(4).IsOpen);
            Assert.StartsWith("Not understood: history (the Enhanced Notes window is not open)", gp.History().Single());
        }
    }
}
