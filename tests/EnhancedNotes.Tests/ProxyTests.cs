/*
 * Checks the event hooks on Dexterity function and procedure proxies: an after-handler can replace
 * a function's result, and a before-handler sees the arguments given to Invoke. Each test adds its
 * handler, invokes the proxy and removes the handler in a finally block, so later calls run
 * without it. The proxies are static and shared, and the assembly attribute turns off parallel
 * test runs, so tests cannot interleave their handlers.
 */
using Applications = Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EnhancedNotes.Tests
{
    /// <summary>001's generated proxies, invoked on the Dexterity runtime.</summary>
    public class ProxyTests
    {
        public ProxyTests()
        {
            // Clearing every handler removes any registered earlier, for instance by a Session's
            // licence grant, so CanLaunch starts out returning false here.
            Microsoft.Dexterity.Bridge.Dictionary.ClearHandlers();
        }

        [Fact]
        public void FunctionAfterHandlerSetsTheResult()
        {
            // With no handler attached, the function yields false.
            Assert.False(Applications.EnhancedNotes.Functions.CanLaunch.Invoke());

            CanLaunchFunction.InvokeEventHandler grant = (s, e) => e.result = true;
            // The after-handler runs once the original has finished, so setting e.result overrides
            // what the original returned.
            Applications.EnhancedNotes.Functions.CanLaunch.InvokeAfterOriginal += grant;
            try
            {
                Assert.True(Applications.EnhancedNotes.Functions.CanLaunch.Invoke());
            }
            finally
            {
                Applications.EnhancedNotes.Functions.CanLaunch.InvokeAfterOriginal -= grant;
            }
            // Once the handler is removed, the result is false again.
            Assert.False(Applications.EnhancedNotes.Functions.CanLaunch.Invoke());
        }

        [Fact]
        public void StringFunctionReturnsWhatTheHandlerSets()
        {
            // The result is built from the first argument: Subject becomes Subject to a;b#CCTO#c.
            EnEmailNoteWinFunction.InvokeEventHandler send = (s, e) => e.result = e.inParam1 + " to a;b#CCTO#c";
            Applications.EnhancedNotes.Functions.EnEmailNoteWin.InvokeAfterOriginal += send;
            try
            {
                Assert.Equal("Subject to a;b#CCTO#c", Applications.EnhancedNotes.Functions.EnEmailNoteWin.Invoke("Subject", "Note", 1, new System.DateTime(1900, 1, 1)));
            }
            finally
            {
                Applications.EnhancedNotes.Functions.EnEmailNoteWin.InvokeAfterOriginal -= send;
            }
        }

        [Fact]
        public void ProcedureBeforeHandlerReceivesItsArguments()
        {
            decimal index = 0;
            string name = null;
            // The handler copies both inputs into locals, which are checked after the finally
            // block has unhooked it.
            EnhancedNotesReportProcedure.InvokeEventHandler seen = (s, e) => { index = e.inParam1; name = e.inParam2; };
            Applications.EnhancedNotes.Procedures.EnhancedNotesReport.InvokeBeforeOriginal += seen;
            try
            {
                Applications.EnhancedNotes.Procedures.EnhancedNotesReport.Invoke(42m, "Customer AARON");
            }
            finally
            {
                Applications.EnhancedNotes.Procedures.EnhancedNotesReport.InvokeBeforeOriginal -= seen;
            }
            Assert.Equal(42m, index);
            Assert.Equal("Customer AARON", name);
        }
    }
}
