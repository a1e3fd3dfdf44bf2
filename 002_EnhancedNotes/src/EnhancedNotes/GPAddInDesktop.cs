namespace EnhancedNotes
{
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Shell;

    /// <summary>
    /// The desktop client's start: the Shell asks these factories for GP's note windows Form_Note_1..5 (product 0).
    /// </summary>
    [SupportedDexPlatformsAttribute(DexPlatforms.DesktopClient)]
    public class GPAddInDesktop : IDexterityAddIn
    {
        private const short DynamicsProductId = 0;

        public void Initialize()
        {
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote1, new EnhancedNotesFormFactory1());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote2, new EnhancedNotesFormFactory2());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote3, new EnhancedNotesFormFactory3());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote4, new EnhancedNotesFormFactory4());
            DexFormFactory.Register(DynamicsProductId, (short)EN_Form_Ids.FormNote5, new EnhancedNotesFormFactory5());
        }
    }
}
