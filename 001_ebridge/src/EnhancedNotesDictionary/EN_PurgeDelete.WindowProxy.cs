using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnPurgeDeleteForm {

            /// <summary>
            /// Proxy-wrapper for window 'EN_PurgeDelete' in form 'EN_PurgeDelete'.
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
            /// <description><see cref="EnPurgeDelete.ProcessButtonP"/></description>
            /// <description><see cref="PushButton"/></description>
            /// <description><c>Process Button P</c></description>
            /// </item>
            /// </list>
            /// </remarks>
            /// 
            [OriginalName("EN_PurgeDelete")]
            public partial class EnPurgeDeleteWindow: WindowProxy {
                /// <summary>
                /// The window is resolved once here for the base class; the button getter below
                /// looks its field up again on each access.
                /// </summary>
                protected internal EnPurgeDeleteWindow():
                            base (root.Dictionary.Forms["EN_PurgeDelete"].Windows["EN_PurgeDelete"]) {}

                /// <summary>
                /// Push button <c>Process Button P</c>
                /// in window <c>EN_PurgeDelete</c>
                /// in form <c>EN_PurgeDelete</c>.
                /// </summary>
                /// 
                [OriginalName("Process Button P")]
                public PushButton ProcessButtonP {
                    // Direct cast: a field named Process Button P that is not a push button throws
                    // InvalidCastException.
                    get { return
                        (PushButton)root.Dictionary.Forms["EN_PurgeDelete"].Windows["EN_PurgeDelete"].Fields["Process Button P"];
                    }
                }

            } // EnPurgeDeleteWindow

            private EnPurgeDeleteWindow _EnPurgeDelete;
            /// <summary>
            /// Window <c>EN_PurgeDelete</c>
            /// in form <c>EN_PurgeDelete</c>.
            /// </summary>
            /// 
            [OriginalName("EN_PurgeDelete")]
            public EnPurgeDeleteWindow EnPurgeDelete {
                // Built on first access and reused; a form proxy created after Dispose starts with
                // a new one.
                get { return _EnPurgeDelete ?? (
                    _EnPurgeDelete = new EnPurgeDeleteWindow());
                }
            }


        }
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
