/*
 * Declares the command wrapper for EN_PurgeDelete; the form creates one per instance and returns
 * it from Commands.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnPurgeDeleteForm {

            public partial class FormCommands {
                protected internal FormCommands() {}

            }
        }
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
