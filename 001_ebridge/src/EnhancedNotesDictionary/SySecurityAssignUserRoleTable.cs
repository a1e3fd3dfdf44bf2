/*
 * Gives typed access to the dictionary table sySecurityAssignUserRole, either the dictionary-level
 * table or the one belonging to a named form. The wrapped table is resolved on first use and
 * cached in wrappedTable; the UserId, CompanyId and SecurityRoleId properties read their fields
 * from it by name. Clone produces separate proxies whose wrapped table is set directly, bypassing
 * the form lookup.
 */
using System;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    
    public class SySecurityAssignUserRoleTable : global::Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static SySecurityAssignUserRoleTable instance;
        private global::Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// The copy gets a table from WrappedTable.Clone and no form name, which has no effect
        /// because its wrappedTable is already set and the lookup in WrappedTable is skipped.
        /// </summary>
        public SySecurityAssignUserRoleTable Clone() {
            SySecurityAssignUserRoleTable t = new SySecurityAssignUserRoleTable();
            t.wrappedTable = this.WrappedTable.Clone();
            return t;
        }
        /// <summary>
        /// Binds a new proxy to the table behind a table reference, such as one carried in a
        /// procedure argument.
        /// </summary>
        public SySecurityAssignUserRoleTable Clone(global::Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            SySecurityAssignUserRoleTable t = new SySecurityAssignUserRoleTable();
            t.wrappedTable = this.WrappedTable.Clone(arg);
            return t;
        }
        internal SySecurityAssignUserRoleTable(string formName) {
            this.formName = formName;
        }
        private SySecurityAssignUserRoleTable() {
        }
        protected override global::Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // With no form name the dictionary-level table is used; with a name, as set by the
                // internal constructor, the table comes from that form's table collection. The
                // result is cached, so later reads skip both lookups.
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["sySecurityAssignUserRole"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["sySecurityAssignUserRole"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static SySecurityAssignUserRoleTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SySecurityAssignUserRoleTable();
                }
                return instance;
            }
        }
        
        [global::Microsoft.Dexterity.Bridge.OriginalName("User ID")]
        public global::Microsoft.Dexterity.Bridge.FieldReadWrite<string> UserId {
            get {
                // The field is looked up by its dictionary name on every read and cast to
                // FieldReadWrite; the string must match the OriginalName attribute above.
                return ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
            }
        }
        
        [global::Microsoft.Dexterity.Bridge.OriginalName("Company ID")]
        public global::Microsoft.Dexterity.Bridge.FieldReadWrite<short> CompanyId {
            get {
                return ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Company ID"]));
            }
        }
        
        [global::Microsoft.Dexterity.Bridge.OriginalName("Security Role ID")]
        public global::Microsoft.Dexterity.Bridge.FieldReadWrite<string> SecurityRoleId {
            get {
                return ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Security Role ID"]));
            }
        }
    }
}
