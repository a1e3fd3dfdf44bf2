// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
// The Silverlight SDK's Label, which NotesHistory.xaml names through the sdk: prefix.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "Microsoft.Dynamics.GP.Web.UI.Silverlight.Controls")]

namespace Microsoft.Dynamics.GP.Web.UI.Silverlight.Controls
{
    public class Label : System.Windows.Controls.Label
    {
    }
}
