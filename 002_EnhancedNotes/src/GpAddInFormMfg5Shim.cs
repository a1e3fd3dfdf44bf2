/*
 * Wraps an optional manufacturing add-in for the web client. Initialize loads it by reflection
 * only when a manufacturing library file is present, and the three messaging members forward to it
 * when it exists and implements the messaging interface. Initialize must run first; before that,
 * or when nothing was loaded, each forwarding call does nothing.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Dexterity.Bridge;

namespace EnhancedNotes
{
    [SupportedDexPlatforms(DexPlatforms.WebClient)]
    public class GpAddInFormMfg5Shim : IDexterityAddIn,IWCCustomMessagingAddIn
    {
        /// <summary>
        /// Inner add-in, or null when no library was found or loading failed before it was
        /// assigned.
        /// </summary>
        private IDexterityAddIn addIn = null;
        #region IDexterityAddIn Members

        public void Initialize()
        {
            addIn = null;
            // this add-in is here just to ensure there is no DLL load error.
            if (File.Exists("Application.Manufacturing.dll"))
            {
                try
                {
                    // Both file names are relative, so they resolve against the process's current
                    // directory.
                    Assembly mfgAssembly = Assembly.LoadFile(Path.GetFullPath("EnhancedNotesMfg.dll"));
                    System.Type addInType = mfgAssembly.GetType("EnhancedNotes.GpAddInFormMfg5");

                    if (addInType != null)
                    {
                        // The as cast yields null for a type that does not implement the
                        // interface; the Initialize call below then throws, and the empty catch
                        // absorbs it.
                        this.addIn = Activator.CreateInstance(addInType) as IDexterityAddIn;
                        addIn.Initialize();
                    }
                }
                catch 
                { 
                }
            }
                
        }

        #endregion

        #region IWCCustomMessagingAddIn Members

        public void InitializeMessaging(IWCCustomMessagingProxy proxy)
        {
            IWCCustomMessagingAddIn addInWithMessaging = this.addIn as IWCCustomMessagingAddIn;

            if (null != addInWithMessaging)
            {
                addInWithMessaging.InitializeMessaging(proxy);
            }
        }

        public void ProcessMessage(WCVstCustomMessage msg)
        {
            IWCCustomMessagingAddIn addInWithMessaging = this.addIn as IWCCustomMessagingAddIn;

            if (null != addInWithMessaging)
            {
                addInWithMessaging.ProcessMessage(msg);
            }
        }

        public void Recover()
        {

            IWCCustomMessagingAddIn addInWithMessaging = this.addIn as IWCCustomMessagingAddIn;

            if (null != addInWithMessaging)
            {
                addInWithMessaging.Recover();
            }
        }

        #endregion
    }
}
