/*
 * Gives the EN_Subcategory form's table wrapper two tables, EN_Notes_Subcategory and
 * EN_Notes_Category, each created the first time its property is read and then reused.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnSubcategoryForm {

            public partial class FormTables {
                protected internal FormTables() {}

                /// <summary>
                /// Null until EnNotesSubcategory is first read; then it holds a table built with
                /// the form name EN_Subcategory.
                /// </summary>
                private EnNotesSubcategoryTable _EnNotesSubcategory;
                /// <summary>
                /// Table <c>EN_Notes_Subcategory</c>
                /// in form <c>EN_Subcategory</c>
                /// </summary>
                /// 
                [OriginalName("EN_Notes_Subcategory")]
                public EnNotesSubcategoryTable EnNotesSubcategory {
                    get { return _EnNotesSubcategory ?? (
                        _EnNotesSubcategory = new EnNotesSubcategoryTable("EN_Subcategory"));
                    }
                }

                /// <summary>
                /// Cached separately from the subcategory table and built with EN_Subcategory, so
                /// it is a different object from the EN_Notes_Category table that the
                /// EN_Category_Lookup form creates with its own name.
                /// </summary>
                private EnNotesCategoryTable _EnNotesCategory;
                /// <summary>
                /// Table <c>EN_Notes_Category</c>
                /// in form <c>EN_Subcategory</c>
                /// </summary>
                /// 
                [OriginalName("EN_Notes_Category")]
                public EnNotesCategoryTable EnNotesCategory {
                    get { return _EnNotesCategory ?? (
                        _EnNotesCategory = new EnNotesCategoryTable("EN_Subcategory"));
                    }
                }

            }
        } // EnSubcategoryForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
