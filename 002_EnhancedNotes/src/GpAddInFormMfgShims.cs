/*
 * Four shim add-ins, identical apart from the type they load, bring in the manufacturing note
 * add-ins only when Application.Manufacturing.dll exists relative to the current directory. Each
 * Initialize loads EnhancedNotesMfg.dll from that same directory, creates
 * EnhancedNotes.GpAddInFormMfgN by reflection and initializes it. The other methods forward to the
 * loaded instance if it implements IWCCustomMessagingAddIn and otherwise do nothing, so Initialize
 * has to run before them for any forwarding to happen.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;

namespace EnhancedNotes
{
    /// <summary>
    /// This class is used to dynamically load and call the EnhancedNotesMfg.dll
    /// if the Manufacturing system is installed.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg1Shim : IDexterityAddIn,IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Null when manufacturing is absent or loading fails before assignment; every forwarding
        /// method then does nothing.
        /// </summary>
        private IDexterityAddIn addIn;

        public void Initialize()
        {
            // Reset first so a repeated Initialize never keeps an instance from an earlier call.
            addIn = null;

            // Relative paths resolve against the process's current directory, here and in
            // GetFullPath below; the check is on Application.Manufacturing.dll, while the loaded
            // file is EnhancedNotesMfg.dll, whose absence makes LoadFile throw.
            if (System.IO.File.Exists(@"Application.Manufacturing.dll"))
            {
                // Every exception from loading, type lookup, creation or initialization is caught
                // and discarded, so Initialize itself returns normally.
                try
                {
                    Assembly asm = Assembly.LoadFile(System.IO.Path.GetFullPath(@"EnhancedNotesMfg.dll"));
                    Type type = asm.GetType("EnhancedNotes.GpAddInFormMfg1");
                    // A missing type leaves addIn null; a type that is not an IDexterityAddIn
                    // gives null from as, so Initialize throws NullReferenceException and addIn
                    // ends null.
                    if (type != null)
                    {
                        addIn = Activator.CreateInstance(type) as IDexterityAddIn;
                        // If the instance's own Initialize throws, addIn is already assigned and
                        // keeps the instance, which later calls still forward to.
                        addIn.Initialize();
                    }

                }
                catch { }
            }
        }
        /// <summary>
        /// The proxy is passed on only if the loaded object also implements
        /// IWCCustomMessagingAddIn; with no instance it is dropped.
        /// </summary>
        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.InitializeMessaging(proxy);
            }

        }

        /// <summary>
        /// Web-client messages are forwarded under the same check; without an instance they are
        /// discarded.
        /// </summary>
        public void ProcessMessage(WCVstCustomMessage msg)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.ProcessMessage(msg);
            }
        }
        /// <summary>
        /// Recover goes through the messaging interface, so an instance implementing only
        /// IDexterityAddIn is never recovered.
        /// </summary>
        public void Recover()
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.Recover();
            }
        }
    }
    /// <summary>
    /// Same loading and forwarding as GpAddInFormMfg1Shim, for EnhancedNotes.GpAddInFormMfg2.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg2Shim : IDexterityAddIn, IWCCustomMessagingAddIn
    {
        private IDexterityAddIn addIn;
        public void Initialize()
        {
            addIn = null;

            if (System.IO.File.Exists(@"Application.Manufacturing.dll"))
            {
                try
                {
                    Assembly asm = Assembly.LoadFile(System.IO.Path.GetFullPath(@"EnhancedNotesMfg.dll"));
                    Type type = asm.GetType("EnhancedNotes.GpAddInFormMfg2");
                    if (type != null)
                    {
                        addIn = Activator.CreateInstance(type) as IDexterityAddIn;
                        addIn.Initialize();
                    }
                }
                catch { }
            }
        }

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.InitializeMessaging(proxy);
            }

        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.ProcessMessage(msg);
            }
        }
        public void Recover()
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.Recover();
            }
        }
    }
    /// <summary>
    /// Same loading and forwarding as GpAddInFormMfg1Shim, for EnhancedNotes.GpAddInFormMfg3.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg3Shim : IDexterityAddIn, IWCCustomMessagingAddIn
    {
        private IDexterityAddIn addIn;
        public void Initialize()
        {
            addIn = null;

            if (System.IO.File.Exists(@"Application.Manufacturing.dll"))
            {
                try
                {
                    Assembly asm = Assembly.LoadFile(System.IO.Path.GetFullPath(@"EnhancedNotesMfg.dll"));
                    Type type = asm.GetType("EnhancedNotes.GpAddInFormMfg3");
                    if (type != null)
                    {
                        addIn = Activator.CreateInstance(type) as IDexterityAddIn;
                        addIn.Initialize();
                    }
                }
                catch { }
            }
        }

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.InitializeMessaging(proxy);
            }

        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.ProcessMessage(msg);
            }
        }
        public void Recover()
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.Recover();
            }
        }
    }
    /// <summary>
    /// Same loading and forwarding as GpAddInFormMfg1Shim, for EnhancedNotes.GpAddInFormMfg4.
    /// </summary>
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg4Shim : IDexterityAddIn, IWCCustomMessagingAddIn
    {
        private IDexterityAddIn addIn;
        public void Initialize()
        {
            addIn = null;

            if (System.IO.File.Exists(@"Application.Manufacturing.dll"))
            {
                try
                {
                    Assembly asm = Assembly.LoadFile(System.IO.Path.GetFullPath(@"EnhancedNotesMfg.dll"));
                    Type type = asm.GetType("EnhancedNotes.GpAddInFormMfg4");
                    if (type != null)
                    {
                        addIn = Activator.CreateInstance(type) as IDexterityAddIn;
                        addIn.Initialize();
                    }
                }
                catch { }
            }
        }

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.InitializeMessaging(proxy);
            }

        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.ProcessMessage(msg);
            }
        }
        public void Recover()
        {
            IWCCustomMessagingAddIn addInWithMessaging = addIn as IWCCustomMessagingAddIn;
            if (addInWithMessaging != null)
            {
                addInWithMessaging.Recover();
            }
        }
    }
}
