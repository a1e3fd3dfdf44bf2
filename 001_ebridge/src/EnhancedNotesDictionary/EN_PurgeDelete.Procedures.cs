using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnPurgeDeleteForm {

            /// <summary>
            /// Wrapper for procedures in form <see cref="EnPurgeDeleteForm"/>.
            /// </summary>
            public partial class FormProcedures {
                /// <summary>
                /// Protected internal, so only this assembly or a derived type builds it; the form
                /// holds one instance.
                /// </summary>
                protected internal FormProcedures() {}

            }
        } // EnPurgeDeleteForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
