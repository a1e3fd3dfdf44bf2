/*
 * Checks what happens when GP's own record note window opens. If the licence check refuses, GP
 * keeps the typed note and nothing reaches the web client. If the check grants, opening sends the
 * history window to that form's own web target.
 */
using System.Linq;
using Microsoft.Dexterity.Applications;
using Xunit;

namespace EnhancedNotes.Tests
{
    /// <summary>The start: GP's client loads the add-ins, which act on GP's note windows.</summary>
    public class StartTests
    {
        [Fact]
        public void RefusedLicenceLeavesGpsNoteWindowAsItIs()
        {
            // With licensed set to false, CanLaunch gets no after-handler to grant it.
            var gp = new Session(licensed: false).Run("open 1 record 501 CUST501 Aaron Fitz", "type Called about the invoice", "attach");

            // The licence was still checked at least once.
            Assert.True(gp.LaunchChecks > 0);
            Assert.Empty(gp.Sent("OpenNotesHistory"));
            Assert.Equal("Called about the invoice", GpNotesText(501));
        }

        [Fact]
        public void OpeningANoteWindowSendsTheHistoryWindow()
        {
            var gp = new Session().Run("open 3 record 502 CUST502 Adam Park");

            Assert.Contains("Adam Park", gp.Sent("OpenNotesHistory").Single());
            // Every message goes to form 3's own web target.
            Assert.All(gp.Client.Sent, m => Assert.Equal("EnhancedNotesWebClient.GPWCAddInForm3", m.Target));
        }

        private static string GpNotesText(decimal index)
        {
            // Keys GP's record notes table by index and reads its text field; the Get result is
            // not checked.
            Dynamics.Tables.SyRecordNotesMstr.NoteIndex.Value = index;
            Dynamics.Tables.SyRecordNotesMstr.Get();
            return Dynamics.Tables.SyRecordNotesMstr.TextField.Value;
        }
    }
}
