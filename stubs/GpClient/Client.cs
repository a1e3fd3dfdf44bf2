// Stand-in of GP's client: what GP does with its add-ins and what its user does in its windows,
// driven by typed commands. Not GP itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.EnhancedNotesDictionary;
using Microsoft.Dexterity.Applications.ManufacturingDictionary;
using Microsoft.Dexterity.Bridge;

namespace GpClient
{
    /// <summary>One GP session: the add-ins loaded for a platform, the windows the user has open.</summary>
    public partial class Client : IWCCustomMessagingProxy
    {
        private readonly List<IDexterityAddIn> addIns = new List<IDexterityAddIn>();
        private FormNoteWindow window;
        private NoteEntryWindow mfgWindow;

        public Client(DexPlatforms platform, string addInsFolder)
        {
            Microsoft.Dexterity.Bridge.Dictionary.ClearHandlers();
            // the Enhanced Notes dictionary, with the company's data
            EnhancedNotesScripts.Install(Path.Combine(Path.GetDirectoryName(typeof(Client).Assembly.Location), "company.txt"));
            // GP resolves an add-in's references from its AddIns folder
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var path = Path.Combine(addInsFolder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            Platform = platform;
            GpHost.ClientType = platform == DexPlatforms.WebClient ? 2 : 1;
            foreach (var file in Directory.GetFiles(addInsFolder, "*.dll"))
                foreach (var type in Assembly.LoadFrom(file).GetExportedTypes().Where(t => Supports(t, platform)))
                {
                    var addIn = (IDexterityAddIn)Activator.CreateInstance(type);
                    addIns.Add(addIn);
                    addIn.Initialize();
                    var messaging = addIn as IWCCustomMessagingAddIn;
                    if (messaging != null && platform == DexPlatforms.WebClient)
                        messaging.InitializeMessaging(this);
                }
        }

        public DexPlatforms Platform { get; private set; }
        /// <summary>The messages the add-ins sent to the web client.</summary>
        public List<WCVstCustomMessage> Sent { get; } = new List<WCVstCustomMessage>();

        private static bool Supports(Type type, DexPlatforms platform)
        {
            if (!typeof(IDexterityAddIn).IsAssignableFrom(type) || type.IsAbstract) return false;
            var supported = (SupportedDexPlatformsAttribute)Attribute.GetCustomAttribute(type, typeof(SupportedDexPlatformsAttribute));
            return ((supported == null ? DexPlatforms.DesktopClient : supported.Platforms) & platform) != 0;
        }

        public void SendMessage(WCVstCustomMessage message)
        {
            Sent.Add(message);
            GpHost.Show("-> web client " + message.Target + " " + message.Description + ": " + Encoding.UTF8.GetString(message.Data));
        }

        /// <summary>Carries out one typed command; false when the user quits.</summary>
        public bool Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            Func<int, string> rest = i => string.Join(" ", words.Skip(i));
            try
            {
                if (Platform == DexPlatforms.DesktopClient && Desktop(words[0].ToLowerInvariant(), rest(1)))
                    return true;
                switch (words[0].ToLowerInvariant())
                {
                    case "login":
                        Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.ObjectValue = rest(1);
                        break;
                    case "open":
                        mfgWindow = null;
                        window = GpNotes.Window(int.Parse(words[1]));
                        if (Platform == DexPlatforms.DesktopClient) ShowDesktopForm(int.Parse(words[1]));
                        if (words[2] == "record")
                            GpNotes.Open(int.Parse(words[1]), decimal.Parse(words[3]), words[4], rest(5));
                        else
                            GpNotes.Open(int.Parse(words[1]), 0, rest(3), string.Empty);
                        break;
                    case "mfg":
                        mfgWindow = MfgNotes.Window(int.Parse(words[1]));
                        if (Platform == DexPlatforms.DesktopClient) ShowDesktopForm(int.Parse(words[1]), "MfgNotes", 346, 22049);
                        MfgNotes.Open(int.Parse(words[1]), decimal.Parse(words[2]));
                        break;
                    case "type":
                        (mfgWindow != null ? mfgWindow.NoteText : Window().TextField).Value = rest(1);
                        Current().IsChanged = true;
                        break;
                    case "attach": (mfgWindow != null ? mfgWindow.OkButton : Window().AttachButton).RunValidate(); break;
                    case "delete": (mfgWindow != null ? mfgWindow.IcDeleteT : Window().DeleteButton).RunValidate(); break;
                    case "print": (mfgWindow != null ? mfgWindow.WindowPrint : Window().WindowPrint).RunValidate(); break;
                    case "help": (mfgWindow != null ? mfgWindow.WindowHelp : Window().WindowHelp).RunValidate(); break;
                    case "close": Current().Close(); break;
                    case "show":
                        var text = mfgWindow != null ? mfgWindow.NoteText.Value + " (note index " + mfgWindow.NoteIndex.Value + ")" : Window().TextField.Value;
                        GpHost.Show("Note window: " + text);
                        break;
                    case "category": Options().LocalCategory.Value = rest(1); break;
                    case "subcategory": Options().LocalSubcategory.Value = rest(1); break;
                    case "subject": Options().LocalSubject.Value = rest(1); break;
                    case "email": Options().LocalSendEmail.Value = true; break;
                    case "assign":
                        Options().LocalSendTask.Value = true;
                        Options().LocalTaskAssignee.Value = rest(1);
                        break;
                    case "due":
                        Options().LocalDueDate.Value = DateTime.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
                        Options().LocalUseDueDate.Value = true;
                        break;
                    case "ok": Options().LocalBtnSave.RunValidate(); break;
                    case "cancel": Options().LocalBtnCancel.RunValidate(); break;
                    case "message":
                        var target = addIns.OfType<IWCCustomMessagingAddIn>().First(a => a.GetType().FullName == words[1]);
                        target.ProcessMessage(new WCVstCustomMessage("EnhancedNotesWebClient", words[1], words[2], Encoding.UTF8.GetBytes(rest(3))));
                        break;
                    case "recover":
                        foreach (var a in addIns.OfType<IWCCustomMessagingAddIn>()) a.Recover();
                        break;
                    case "quit":
                        return false;
                    default:
                        GpHost.Show("Commands: login USER | open N record INDEX ID NAME | open N window ID | mfg N INDEX | type TEXT | attach | delete | print | help | close | show | category X | subcategory X | subject X | email | assign USER-OR-ROLE | due YYYY-MM-DD | ok | cancel | message ADDIN DESCRIPTION DATA | recover | quit; desktop: filter X | subfilter X | history | edit LINE TEXT | save | remove LINE");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
            {
                GpHost.Show("Not understood: " + line + " (" + e.Message + ")");
            }
            finally
            {
                if (Platform == DexPlatforms.DesktopClient) System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        private FormNoteWindow Window()
        {
            if (window == null || !window.IsOpen) throw new InvalidOperationException("no note window is open");
            return window;
        }

        private EnUtilityWindowsForm.EnNotesOptionsWindow Options()
        {
            var options = Microsoft.Dexterity.Applications.EnhancedNotes.Forms.EnUtilityWindows.EnNotesOptions;
            if (!options.IsOpen) throw new InvalidOperationException("the Enhanced Notes options window is not open");
            return options;
        }

        private WindowProxy Current()
        {
            if (mfgWindow != null && mfgWindow.IsOpen) return mfgWindow;
            return Window();
        }
    }
}
