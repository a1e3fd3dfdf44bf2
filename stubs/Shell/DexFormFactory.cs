// Stand-in of the Dexterity Shell (Microsoft.Dexterity.Shell), written from this project's callers:
// the factory the Shell asks for a form's Windows Forms form, and the factories registered by product and form.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.Dexterity.Shell
{
    public class DexFormFactory
    {
        private static readonly Dictionary<int, DexFormFactory> factories = new Dictionary<int, DexFormFactory>();

        /// <summary>Makes the factory the one the Shell asks when it opens the form (product, form); a later one replaces it.</summary>
        public static void Register(short productId, short formId, DexFormFactory factory)
        {
            factories[(productId << 16) | (ushort)formId] = factory;
        }

        /// <summary>What the Shell does when it opens a form: asks the form's factory; null means the Shell shows the Dexterity window itself.</summary>
        public static DexForm CreateForm(string name, DexWindowType windowType, short productId, short formId, short windowId)
        {
            DexFormFactory factory;
            if (!factories.TryGetValue((productId << 16) | (ushort)formId, out factory))
                return null;
            return factory.CreateDexForm(name, windowType, FormFlags.None, WindowState.Normal, Size.Empty, Size.Empty, true, true, productId, formId, windowId, false);
        }

        /// <summary>The Shell's own form for the window: none here, so the Dexterity window is shown as it is.</summary>
        protected virtual DexForm CreateDexForm(string name, DexWindowType windowType, FormFlags flags, WindowState windowState, Size minClientSize, Size clientSize, bool hResizeable, bool vResizeable, short productId, short formId, short windowId, bool modified)
        {
            return null;
        }
    }
}
