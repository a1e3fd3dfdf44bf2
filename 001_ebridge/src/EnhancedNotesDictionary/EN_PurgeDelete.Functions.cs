using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnPurgeDeleteForm {

            /// <summary>
            /// Wrapper for functions in form <see cref="EnPurgeDeleteForm"/>.
            /// </summary>
            public partial class FormFunctions {
                /// <summary>
                /// Protected internal, so only this assembly or a derived type builds it; the form
                /// holds one instance.
                /// </summary>
                protected internal FormFunctions() {}

            }
        } // EnPurgeDeleteForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
