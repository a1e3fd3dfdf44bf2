// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
namespace Microsoft.Dynamics.GP.Web.Silverlight.Extensions
{
    public class WCVstCustomMessage
    {
        public WCVstCustomMessage(string source, string target, string description, byte[] data)
        {
            Source = source;
            Target = target;
            Description = description;
            Data = data;
        }

        public string Source { get; }

        public string Target { get; }

        public string Description { get; }

        public byte[] Data { get; }
    }
}
