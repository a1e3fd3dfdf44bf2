using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Microsoft.Dexterity.Bridge;
using Applications = Microsoft.Dexterity.Applications;

namespace EnhancedNotes.Tests
{
    /// <summary>A GP session of the stand-in client with the add-ins from its AddIns folder; the user's answers are queued.</summary>
    public class Session
    {
        public static readonly string AddIns = Path.GetFullPath(Path.Combine(typeof(Session).Assembly.Location, "../../../../../../stubs/GpClient/bin/Debug/net48/AddIns"));

        public readonly GpClient.Client Client;
        public readonly Queue<string> Answers = new Queue<string>();
        public readonly List<string> Shown = new List<string>();
        public int LaunchChecks;

        public Session(DexPlatforms platform = DexPlatforms.WebClient, bool licensed = true)
        {
            GpHost.Show = Shown.Add;
            GpMail.Outbox = Path.Combine(Path.GetTempPath(), "enhancednotes-outbox");
            GpHost.Prompt = q => { Shown.Add(q); return Answers.Count > 0 ? Answers.Dequeue() : null; };
            Client = new GpClient.Client(platform, AddIns);
            Applications.EnhancedNotes.Functions.CanLaunch.InvokeBeforeOriginal += (s, e) => LaunchChecks++;
            if (licensed)
                Applications.EnhancedNotes.Functions.CanLaunch.InvokeAfterOriginal += (s, e) => e.result = true;
            Run("login sa");
        }

        public Session Run(params string[] commands)
        {
            foreach (var c in commands) Client.Execute(c);
            return this;
        }

        public IEnumerable<string> Sent(string description)
        {
            return Client.Sent.Where(m => m.Description == description).Select(m => Encoding.UTF8.GetString(m.Data));
        }
    }
}
