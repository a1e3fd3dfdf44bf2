/*
 * Represents the EN_Category_Lookup form as one shared proxy reached through the internal Instance
 * property. Each instance creates one wrapper apiece for procedures, functions, tables and
 * commands as it is constructed. Dispose removes the form from root's dictionary and clears the
 * shared instance, so the next Instance access builds a new proxy.
 */
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        /// <summary>
        /// Dexterity form <c>EN_Category_Lookup</c>
        /// </summary>
        /// <remarks>
        /// To obtain this <see cref="EnCategoryLookupForm"/> instance,
        /// use the instance property <see cref="EnCategoryLookupForm.Instance"/>.
        /// 
        /// <para>Members:</para>
        /// <list type="table">
        /// <listheader>
        /// <term>Member Name</term>
        /// <description>Dexterity Object Name</description>
        /// </listheader>
        /// 
        /// <item>
        /// <description><see cref="EnCategoryLookupForm.Commands"/></description>
        /// <description><c>EN_Category_Lookup</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnCategoryLookupForm.Functions"/></description>
        /// <description><c>EN_Category_Lookup</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnCategoryLookupForm.Procedures"/></description>
        /// <description><c>EN_Category_Lookup</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description>
        /// <see cref="EnCategoryLookupForm.EnCategoryLookup"/>
        /// </description>
        /// <description>Window <c>EN_Category_Lookup</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnCategoryLookupForm.Tables"/></description>
        /// <description><c>EN_Category_Lookup</c></description>
        /// </item>
        /// 
        /// </list>
        /// </remarks>
        /// 
        [OriginalName("EN_Category_Lookup")]
        public partial class EnCategoryLookupForm: FormProxy, IDisposable {

            public void Dispose() {
                Dispose(true);
            }
            /// <summary>
            /// Only a true argument does any work, and Dispose() always passes true. The disposed
            /// flag turns a second call into a no-op, and clearing instance lets Instance create a
            /// fresh proxy afterwards. The flag is set after Remove, so if Remove throws, the
            /// object stays undisposed and a later call tries again.
            /// </summary>
            protected virtual void Dispose(bool managedResources) {
                if(!managedResources) return;
                if(!Disposed_) {
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_Category_Lookup"]);
                    Disposed_ = true;
                    instance = null;
                }
            }

            /// <summary>
            /// Field initializers run before the FormProxy base constructor, so all four wrappers
            /// already exist while the base is being set up.
            /// </summary>
            private FormProcedures procedures = new FormProcedures();
            public FormProcedures Procedures { get { return procedures; } }

            private FormFunctions functions = new FormFunctions();
            public FormFunctions Functions { get { return functions; } }

            private FormTables tables = new FormTables();
            public FormTables Tables { get { return tables; } }

            private FormCommands commands = new FormCommands();
            public FormCommands Commands { get { return commands; } }

            protected EnCategoryLookupForm():
                        base (root.Dictionary.Forms["EN_Category_Lookup"]) {}

            /// <summary>
            /// Built on the first read of Instance and shared by every caller until Dispose sets it
            /// back to null.
            /// </summary>
            private static EnCategoryLookupForm instance;
            internal static EnCategoryLookupForm Instance { get {
                if(instance == null) instance = new EnCategoryLookupForm();
                return instance;
            } }

            /// <summary>
            /// Kept per instance, so a proxy built after a Dispose starts out undisposed.
            /// </summary>
            private bool disposed;
            private bool Disposed_ { get { return disposed; } set { disposed = value; } }

        }
    }
}
