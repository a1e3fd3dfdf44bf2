// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
namespace Microsoft.Dynamics.GP.Web.Silverlight.Extensions
{
    public interface IWCCustomMessagingProxy
    {
        void SendMessage(WCVstCustomMessage message);

        void SendMessages(WCVstCustomMessage[] messages);
    }
}
