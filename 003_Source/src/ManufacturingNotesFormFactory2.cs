namespace EnhancedNotes
{
    #region Using Directives

    using System.Windows.Forms;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Shell;
    using EnhancedNotes.Properties;

    #endregion

    public class ManufacturingNotesFormFactory2 : BaseNotesFormFactory
    {
        /// <summary>
        /// Static, so all factory instances share it. It is built on the first launch and reused
        /// after that, while each launch replaces its wrapper through Create.
        /// </summary>
        private static ManufacturingEnhancedNotes2Controller controller;

        // A new factory is registered each time GP starts the add-in: its controller attaches to the note window anew
        public ManufacturingNotesFormFactory2()
        {
            controller = null;
        }
        
        protected override DexForm CreateDexForm(string name, DexWindowType windowType, Microsoft.Dexterity.Shell.FormFlags flags, WindowState windowState, System.Drawing.Size minClientSize, System.Drawing.Size clientSize, bool hResizeable, bool vResizeable, short productId, short formId, short windowId, bool modified)
        {
            // When CanLaunch is false no controller is built. Controller stays null until a launch
            // succeeds.
            if (CanLaunch())
            {
                if (controller == null)
                    controller = new ManufacturingEnhancedNotes2Controller(windowType, productId, formId, windowId);
                return controller.Create();
            }
            // We didn't want to create an ExtendedForm, so ask our base class to handle it normally
            return base.CreateDexForm(name, windowType, flags, windowState, minClientSize, clientSize, hResizeable, vResizeable, productId, formId, windowId, modified);
        }

        public static ManufacturingEnhancedNotes2Controller Controller
        {
            get
            {
                return ManufacturingNotesFormFactory2.controller;
            }
        }
    }
}
