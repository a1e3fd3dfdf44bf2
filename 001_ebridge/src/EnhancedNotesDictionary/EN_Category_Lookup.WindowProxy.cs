using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnCategoryLookupForm {

            /// <summary>
            /// Proxy-wrapper for window 'EN_Category_Lookup' in form 'EN_Category_Lookup'.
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
            /// <description><see cref="EnCategoryLookup.EnCategoryLink"/></description>
            /// <description><see cref="EnCategoryLinkScrollingWindow"/></description>
            /// <description><c>EN_Category_Link</c></description>
            /// </item>
            /// 
            /// <item>
            /// <description><see cref="EnCategoryLookup.SelectButton"/></description>
            /// <description><see cref="PushButton"/></description>
            /// <description><c>Select Button</c></description>
            /// </item>
            /// </list>
            /// </remarks>
            /// 
            [OriginalName("EN_Category_Lookup")]
            public partial class EnCategoryLookupWindow: WindowProxy {
                /// <summary>
                /// The window is resolved once here for the base class, while the getters below
                /// resolve their fields by name on each access.
                /// </summary>
                protected internal EnCategoryLookupWindow():
                            base (root.Dictionary.Forms["EN_Category_Lookup"].Windows["EN_Category_Lookup"]) {}

                private EnCategoryLinkScrollingWindow _EnCategoryLink;
                /// <summary>
                /// Scrolling window <c>EN_Category_Link</c>
                /// in window <c>EN_Category_Lookup</c>
                /// in form <c>EN_Category_Lookup</c>.
                /// </summary>
                /// 
                [OriginalName("EN_Category_Link")]
                public EnCategoryLinkScrollingWindow EnCategoryLink {
                    // Built on first access and reused; the scrolling window proxy keeps no lookup
                    // results, so reusing it holds no stale references.
                    get { return _EnCategoryLink ?? (
                        _EnCategoryLink = new EnCategoryLinkScrollingWindow());
                    }
                }

                /// <summary>
                /// Push button <c>Select Button</c>
                /// in window <c>EN_Category_Lookup</c>
                /// in form <c>EN_Category_Lookup</c>.
                /// </summary>
                /// 
                [OriginalName("Select Button")]
                public PushButton SelectButton {
                    // Direct cast: a field named Select Button that is not a push button throws
                    // InvalidCastException.
                    get { return
                        (PushButton)root.Dictionary.Forms["EN_Category_Lookup"].Windows["EN_Category_Lookup"].Fields["Select Button"];
                    }
                }

            } // EnCategoryLookupWindow

            private EnCategoryLookupWindow _EnCategoryLookup;
            /// <summary>
            /// Window <c>EN_Category_Lookup</c>
            /// in form <c>EN_Category_Lookup</c>.
            /// </summary>
            /// 
            [OriginalName("EN_Category_Lookup")]
            public EnCategoryLookupWindow EnCategoryLookup {
                // One window proxy per form instance; a form proxy created after Dispose starts
                // with a new one.
                get { return _EnCategoryLookup ?? (
                    _EnCategoryLookup = new EnCategoryLookupWindow());
                }
            }


        }
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
