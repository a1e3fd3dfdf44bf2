// Stand-in of the Dexterity runtime API (Microsoft.Dexterity.Bridge): what an add-in implements,
// and the web client's custom messages.
using System;

namespace Microsoft.Dexterity.Bridge
{
    public interface IDexterityAddIn
    {
        void Initialize();
    }

    [Flags]
    public enum DexPlatforms { DesktopClient = 1, WebClient = 2 }

    [AttributeUsage(AttributeTargets.Class)]
    public class SupportedDexPlatformsAttribute : Attribute
    {
        public SupportedDexPlatformsAttribute(DexPlatforms platforms) { Platforms = platforms; }
        public DexPlatforms Platforms { get; private set; }
    }

    public class WCVstCustomMessage
    {
        public WCVstCustomMessage(string source, string target, string description, byte[] data)
        {
            Source = source;
            Target = target;
            Description = description;
            Data = data;
        }

        public string Source { get; private set; }
        public string Target { get; private set; }
        public string Description { get; private set; }
        public byte[] Data { get; private set; }
    }

    public interface IWCCustomMessagingProxy
    {
        void SendMessage(WCVstCustomMessage message);
    }

    public interface IWCCustomMessagingAddIn
    {
        void InitializeMessaging(IWCCustomMessagingProxy proxy);
        void ProcessMessage(WCVstCustomMessage message);
        void Recover();
    }
}
