/*
 * Gives the form's table wrapper its EN_Notes_Category table, built on first use.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnCategoryLookupForm {

            public partial class FormTables {
                protected internal FormTables() {}

                /// <summary>
                /// Stays null until the EnNotesCategory getter first runs; after that the same
                /// table object, created with this form's name EN_Category_Lookup, is returned on
                /// every call.
                /// </summary>
                private EnNotesCategoryTable _EnNotesCategory;
                /// <summary>
                /// Table <c>EN_Notes_Category</c>
                /// in form <c>EN_Category_Lookup</c>
                /// </summary>
                /// 
                [OriginalName("EN_Notes_Category")]
                public EnNotesCategoryTable EnNotesCategory {
                    get { return _EnNotesCategory ?? (
                        _EnNotesCategory = new EnNotesCategoryTable("EN_Category_Lookup"));
                    }
                }

            }
        } // EnCategoryLookupForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
