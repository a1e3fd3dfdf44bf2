using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnSubcategoryForm {

            /// <summary>
            /// Proxy-wrapper for window 'EN_Subcategory' in form 'EN_Subcategory'.
            /// </summary>
            /// <remarks>
            /// Each field of the window is available as a read-only property
            /// with the name and type indicated in the table below.
            /// 
            /// <b>Members</b>
            /// <list type="table">
            /// <listheader>
            /// <term>Name</term>
            /// <term>Type</term>
            /// <term>Dexterity Object Name</term>
            /// </listheader>
            /// 
            /// <item>
            /// <description><see cref="EnSubcategory.LookupButton1"/></description>
            /// <description><see cref="PushButton"/></description>
            /// <description><c>Lookup Button 1</c></description>
            /// </item>
            /// 
            /// <item>
            /// <description><see cref="EnSubcategory.Subcategories"/></description>
            /// <description><see cref="SubcategoriesScrollingWindow"/></description>
            /// <description><c>Subcategories</c></description>
            /// </item>
            /// 
            /// <item>
            /// <description><see cref="EnSubcategory.Category"/></description>
            /// <description><see cref="FieldWithEvents{T}"/></description>
            /// <description><c>Category</c></description>
            /// </item>
            /// </list>
            /// </remarks>
            /// 
            [OriginalName("EN_Subcategory")]
            public partial class EnSubcategoryWindow: WindowProxy {
                /// <summary>
                /// The window is resolved once here for the base class, while the getters below
                /// resolve their fields by name on each access.
                /// </summary>
                protected internal EnSubcategoryWindow():
                            base (root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"]) {}

                /// <summary>
                /// Push button <c>Lookup Button 1</c>
                /// in window <c>EN_Subcategory</c>
                /// in form <c>EN_Subcategory</c>.
                /// </summary>
                /// 
                [OriginalName("Lookup Button 1")]
                public PushButton LookupButton1 {
                    // Direct cast: a field named Lookup Button 1 that is not a push button throws
                    // InvalidCastException.
                    get { return
                        (PushButton)root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"].Fields["Lookup Button 1"];
                    }
                }

                private SubcategoriesScrollingWindow _Subcategories;
                /// <summary>
                /// Scrolling window <c>Subcategories</c>
                /// in window <c>EN_Subcategory</c>
                /// in form <c>EN_Subcategory</c>.
                /// </summary>
                /// 
                [OriginalName("Subcategories")]
                public SubcategoriesScrollingWindow Subcategories {
                    // Built on first access and reused; the scrolling window proxy keeps no lookup
                    // results, so reusing it holds no stale references.
                    get { return _Subcategories ?? (
                        _Subcategories = new SubcategoriesScrollingWindow());
                    }
                }

                /// <summary>
                /// Field <c>Category</c>
                /// in window <c>EN_Subcategory</c>
                /// in form <c>EN_Subcategory</c>.
                /// </summary>
                /// 
                [OriginalName("Category")]
                public FieldWithEvents<String> Category {
                    // This Category is the window-level field, looked up in Fields rather than
                    // inside the Subcategories scrolling window; a wrong field type throws
                    // InvalidCastException.
                    get { return
                        (FieldWithEvents<String>)root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"].Fields["Category"];
                    }
                }


            } // EnSubcategoryWindow

            private EnSubcategoryWindow _EnSubcategory;
            /// <summary>
            /// Window <c>EN_Subcategory</c>
            /// in form <c>EN_Subcategory</c>.
            /// </summary>
            /// 
            [OriginalName("EN_Subcategory")]
            public EnSubcategoryWindow EnSubcategory {
                // One window proxy per form instance; a form proxy created after Dispose starts
                // with a new one.
                get { return _EnSubcategory ?? (
                    _EnSubcategory = new EnSubcategoryWindow());
                }
            }


        }
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
