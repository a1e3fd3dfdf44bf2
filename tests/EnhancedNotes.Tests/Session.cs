using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Microsoft.Dexterity.Bridge;
using Applications = Microsoft.Dexterity.Applications;

namespace EnhancedNotes.Tests
{
    /// <summary>A GP session of the stand-in client with the add-ins from its AddIns folder; the user's answers are queued.</summary>
    public class Session
    {
        /// <summary>
        /// The first ".." drops the test assembly's file name and the other five climb out of its
        /// build folder, so this path holds only while the test output stays at this depth.
        /// </summary>
        public static readonly string AddIns = Path.GetFullPath(Path.Combine(typeof(Session).Assembly.Location, "../../../../../../stubs/GpClient/bin/Debug/net48/AddIns"));

        public readonly GpClient.Client Client;
        public readonly Queue<string> Answers = new Queue<string>();
        public readonly List<string> Shown = new List<string>();
        public int LaunchChecks;

        public Session(DexPlatforms platform = DexPlatforms.WebClient, bool licensed = true)
        {
            // GpHost's hooks are static, so each new Session takes them over and only the latest
            // session records what is shown.
            GpHost.Show = Shown.Add;
            // This outbox is shared by every session; a test that counts mail files points
            // GpMail.Outbox at a folder of its own.
            GpMail.Outbox = Path.Combine(Path.GetTempPath(), "enhancednotes-outbox");
            // Prompts are recorded like shown text, and an empty queue answers null.
            GpHost.Prompt = q => { Shown.Add(q); return Answers.Count > 0 ? Answers.Dequeue() : null; };
            Client = new GpClient.Client(platform, AddIns);
            // This counts calls to CanLaunch even when the licence is refused, which shows that
            // the check ran.
            Applications.EnhancedNotes.Functions.CanLaunch.InvokeBeforeOriginal += (s, e) => LaunchChecks++;
            if (licensed)
                Applications.EnhancedNotes.Functions.CanLaunch.InvokeAfterOriginal += (s, e) => e.result = true;
            // Notes stored in a new session carry the user name "sa".
            Run("login sa");
        }

        public Session Run(params string[] commands)
        {
            foreach (var c in commands) Client.Execute(c);
            return this;
        }

        /// <summary>A desktop session whose user will answer these, in order.</summary>
        public static Session Desktop(params string[] answers)
        {
            var gp = new Session(DexPlatforms.DesktopClient);
            foreach (var a in answers) gp.Answers.Enqueue(a);
            return gp;
        }

        /// <summary>The notes of the last history sent to the web client.</summary>
        public XElement[] Notes()
        {
            // Last() throws when no LoadNotes message has been sent.
            return XElement.Parse(Sent("LoadNotes").Last()).Elements("Note").ToArray();
        }

        /// <summary>The lines of the desktop Enhanced Notes window's history.</summary>
        public string[] History()
        {
            // The count is taken first so that only the lines shown by "history" are returned.
            var shown = Shown.Count;
            Run("history");
            return Shown.Skip(shown).ToArray();
        }

        public IEnumerable<string> Sent(string description)
        {
            return Client.Sent.Where(m => m.Description == description).Select(m => Encoding.UTF8.GetString(m.Data));
        }
    }

    /// <summary>Manufacturing's tests run in GP's folder, where the add-ins look for Application.Manufacturing.dll and EnhancedNotesMfg.dll.</summary>
    public abstract class ManufacturingFolder : System.IDisposable
    {
        /// <summary>
        /// This is captured before the constructor changes folders, so Dispose can restore it.
        /// </summary>
        private readonly string directory = Directory.GetCurrentDirectory();

        protected ManufacturingFolder()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Session.AddIns));
        }

        public void Dispose()
        {
            // the next session finds Manufacturing's note windows closed
            for (var n = 1; n <= 5; n++)
                MfgNotes.Window(n).Close();
            // The windows are closed before the folder is restored.
            Directory.SetCurrentDirectory(directory);
        }

        /// <summary>The text Manufacturing keeps for a note index, null when it keeps none.</summary>
        public static string NoteText(decimal index)
        {
            // The key is set before Get, and Get reads the row for this index.
            Manufacturing.Tables.MfgNotes.NoteIndex.Value = index;
            return Manufacturing.Tables.MfgNotes.Get() == TableError.NoError ? Manufacturing.Tables.MfgNotes.NoteText.Value : null;
        }
    }
}
