using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnSubcategoryForm {

            /// <summary>
            /// Wrapper for functions in form <see cref="EnSubcategoryForm"/>.
            /// </summary>
            public partial class FormFunctions {
                /// <summary>
                /// Protected internal, so only this assembly or a derived type builds it; the form
                /// holds one instance.
                /// </summary>
                protected internal FormFunctions() {}

            }
        } // EnSubcategoryForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
