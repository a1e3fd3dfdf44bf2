// Stand-in of GP's dictionary proxies (product 0, Application.Dynamics.dll): just the resources
// that this project calls, under the names it calls them.
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    internal class root
    {
        public static DictionaryRoot Dictionary;

        static root()
        {
            Dictionary = new DictionaryRoot(0, true);
            Dictionary.ValidateVersion(System.Reflection.Assembly.GetExecutingAssembly());
        }
    }

    public sealed class Dynamics
    {
        private Dynamics() { }
    }
}

namespace Microsoft.Dexterity.Applications.DynamicsDictionary
{
    public class SopHdrWorkTable : TableProxy
    {
        private static SopHdrWorkTable instance;
        private Table wrappedTable;

        public static SopHdrWorkTable _Instance { get { return instance ?? (instance = new SopHdrWorkTable()); } }

        protected override Table WrappedTable { get { return wrappedTable ?? (wrappedTable = root.Dictionary.Tables["SOP_HDR_WORK"]); } }

        public SopHdrWorkTable Clone(TableReferenceValue reference) { return new SopHdrWorkTable { wrappedTable = WrappedTable.Clone(reference) }; }
    }
}
