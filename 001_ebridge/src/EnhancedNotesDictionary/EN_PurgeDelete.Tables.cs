/*
 * Declares an empty table wrapper for EN_PurgeDelete, which the form creates once per instance and
 * exposes as Tables.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnPurgeDeleteForm {

            public partial class FormTables {
                protected internal FormTables() {}

            }

        }
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
