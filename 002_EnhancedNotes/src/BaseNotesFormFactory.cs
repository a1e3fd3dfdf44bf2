namespace EnhancedNotes
{
    using Microsoft.Dexterity.Shell;

    /// <summary>
    /// The Shell's form factory for a note window Enhanced Notes replaces with its own window, when the product may launch.
    /// </summary>
    public abstract class BaseNotesFormFactory : DexFormFactory
    {
        /// <summary>
        /// Asks the EnhancedNotes dictionary on every call, so the answer is never cached by the
        /// factory.
        /// </summary>
        protected bool CanLaunch()
        {
            return Microsoft.Dexterity.Applications.EnhancedNotes.Functions.CanLaunch.Invoke();
        }
    }
}
