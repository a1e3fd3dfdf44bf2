// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
// The Dexterity windows open in the web client.
using System.Collections.Generic;
using Microsoft.Dynamics.GP.Web.UI.Silverlight.ViewModels;

namespace Microsoft.Dynamics.GP.Web.Silverlight.Momm
{
    public static class WebClientDexWindows
    {
        public static List<VMWindow> AllWindows { get; } = new List<VMWindow>();
    }
}
