/*
 * Holds one shared DictionaryRoot, built and checked against the running assembly once, on first
 * use of the class.
 */
using Dex = Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications
{
   internal class root
{
    public static Dex.DictionaryRoot Dictionary;

    static root()
    {
        Dictionary = new Dex.DictionaryRoot(6131, false);
        
        Dictionary.ValidateVersion(System.Reflection.Assembly.GetExecutingAssembly());
    }

    /// <summary>
    /// Private constructor prevents instances.
    /// </summary>
    private root ( )
    {
    }
}
} // Microsoft.Dexterity.Applications
