// Stand-in of GP's web-client extension API (Microsoft.Dynamics.GP.Web.Silverlight), written from 004's callers.
// The view model of a Dexterity window shown in the web client.
using System.ComponentModel;
using System.Windows;

namespace Microsoft.Dynamics.GP.Web.UI.Silverlight.ViewModels
{
    public class VMWindow : INotifyPropertyChanged
    {
        private Point location;
        private Size size;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public string Title { get; set; }

        public Point Location
        {
            get { return location; }
            set { location = value; OnPropertyChanged("Location"); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; OnPropertyChanged("Size"); }
        }

        // Brings the window to the front in the web client; there is no web client here.
        public void Show()
        {
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
