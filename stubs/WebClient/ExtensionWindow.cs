// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
// A window of an extension in the web client; a WPF Window here, so it can be a XAML root.
using System.Windows;

namespace Microsoft.Dynamics.GP.Web.Silverlight.Extensions
{
    public class ExtensionWindow : Window
    {
        public ExtensionWindow()
        {
            LocationChanged += (sender, e) => OnWindowMoved();
        }

        protected virtual void OnWindowMoved()
        {
        }
    }
}
