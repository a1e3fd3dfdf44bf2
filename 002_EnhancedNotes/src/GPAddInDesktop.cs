namespace EnhancedNotes
{
    using System;
    using System.IO;
    using System.Reflection;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Shell;

    /// <summary>
    /// The desktop client's start: the Shell asks these factories for GP's note windows Form_Note_1..5 (product 0),
    /// and, where Manufacturing is installed, 003's factories for its note windows MfgNotes1..5 (product 346).
    /// </summary>
    [SupportedDexPlatformsAttribute(DexPlatforms.DesktopClient)]
    public class GPAddInDesktop : IDexterityAddIn
    {
        private const short DynamicsProductId = 0;
        private const short ManufacturingProductId = 346;

        public void Initialize()
        {
            // Each factory is keyed by product 0 and the form id of its note window, so one
            // factory serves one window.
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote1, new EnhancedNotesFormFactory1());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote2, new EnhancedNotesFormFactory2());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote3, new EnhancedNotesFormFactory3());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote4, new EnhancedNotesFormFactory4());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote5, new EnhancedNotesFormFactory5());
            // Manufacturing's note windows MfgNotes1..5 (form ids 22050..22054): its add-in is loaded by file name from GP's folder, as the shims do
            if (File.Exists("Application.Manufacturing.dll") && File.Exists("EnhancedNotesMfg.dll"))
            {
                // LoadFile takes only an absolute path, so the name is resolved against the same
                // current directory File.Exists checked.
                Assembly mfgAssembly = Assembly.LoadFile(Path.GetFullPath("EnhancedNotesMfg.dll"));
                // n = 1 pairs form id 22050 with ManufacturingNotesFormFactory1, and n = 5 pairs
                // 22054 with factory 5. A missing type makes GetType return null and the creation
                // throw.
                for (short n = 1; n <= 5; n++)
                    DexFormFactory.Register(ManufacturingProductId, (short)(22049 + n), (DexFormFactory)Activator.CreateInstance(mfgAssembly.GetType("EnhancedNotes.ManufacturingNotesFormFactory" + n)));
            }
        }
    }
}
