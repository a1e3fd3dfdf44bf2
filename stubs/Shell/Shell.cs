// Stand-in of the Dexterity Shell (Microsoft.Dexterity.Shell), written from this project's callers.
namespace Microsoft.Dexterity.Shell
{
    public enum DexWindowType { Modal, Modeless }
}
