namespace EnhancedNotes
{
    using System.Windows.Forms;

    /// <summary>
    /// Helpers shared by the add-in's windows.
    /// </summary>
    public static class UtilityFunctions
    {
        /// <summary>
        /// The user logged in to Microsoft Dynamics GP.
        /// </summary>
        public static string UserName
        {
            get { return Microsoft.Dexterity.Applications.Dynamics.Globals.UserName.Value; }
        }

        /// <summary>
        /// Message box options for right-to-left reading when the control (or the current culture) reads right to left.
        /// </summary>
        public static MessageBoxOptions GetRightToLeftMessageBoxOption(Control control = null)
        {
            // A given control decides alone: only RightToLeft.Yes counts, so Inherit or No give
            // left-to-right even under a right-to-left culture.
            bool rightToLeft = control != null
                ? control.RightToLeft == RightToLeft.Yes
                : System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
            // 0 means no extra options.
            return rightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0;
        }
    }
}
