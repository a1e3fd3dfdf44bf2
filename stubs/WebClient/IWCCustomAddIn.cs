// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
namespace Microsoft.Dynamics.GP.Web.Silverlight.Extensions
{
    public interface IWCCustomAddIn
    {
        void Initialize(IWCCustomMessagingProxy proxy);

        void ProcessMessage(WCVstCustomMessage message);

        void Revert(WCVstCustomMessage message);
    }
}
