/*
 * Represents the EN_Subcategory form as one proxy shared through the internal Instance property.
 * Its constructor sets up one wrapper each for procedures, functions, tables and commands before
 * binding the base proxy to the form. Dispose removes the form from root's dictionary and resets
 * the shared instance, so Instance builds a new proxy on its next read.
 */
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        /// <summary>
        /// Dexterity form <c>EN_Subcategory</c>
        /// </summary>
        /// <remarks>
        /// To obtain this <see cref="EnSubcategoryForm"/> instance,
        /// use the instance property <see cref="EnSubcategoryForm.Instance"/>.
        /// 
        /// <para>Members:</para>
        /// <list type="table">
        /// <listheader>
        /// <term>Member Name</term>
        /// <description>Dexterity Object Name</description>
        /// </listheader>
        /// 
        /// <item>
        /// <description><see cref="EnSubcategoryForm.Commands"/></description>
        /// <description><c>EN_Subcategory</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnSubcategoryForm.Functions"/></description>
        /// <description><c>EN_Subcategory</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnSubcategoryForm.Procedures"/></description>
        /// <description><c>EN_Subcategory</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description>
        /// <see cref="EnSubcategoryForm.EnSubcategory"/>
        /// </description>
        /// <description>Window <c>EN_Subcategory</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnSubcategoryForm.Tables"/></description>
        /// <description><c>EN_Subcategory</c></description>
        /// </item>
        /// 
        /// </list>
        /// </remarks>
        /// 
        [OriginalName("EN_Subcategory")]
        public partial class EnSubcategoryForm: FormProxy, IDisposable {

            public void Dispose() {
                Dispose(true);
            }
            /// <summary>
            /// Work happens only for true, which Dispose() always passes. The disposed check stops
            /// a repeat call from removing the form twice. Setting the flag after Remove means a
            /// throwing Remove leaves the object able to try again.
            /// </summary>
            protected virtual void Dispose(bool managedResources) {
                if(!managedResources) return;
                if(!Disposed_) {
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_Subcategory"]);
                    Disposed_ = true;
                    instance = null;
                }
            }

            /// <summary>
            /// These initializers run ahead of the FormProxy base constructor, so the wrappers are
            /// ready before base construction starts.
            /// </summary>
            private FormProcedures procedures = new FormProcedures();
            public FormProcedures Procedures { get { return procedures; } }

            private FormFunctions functions = new FormFunctions();
            public FormFunctions Functions { get { return functions; } }

            private FormTables tables = new FormTables();
            public FormTables Tables { get { return tables; } }

            private FormCommands commands = new FormCommands();
            public FormCommands Commands { get { return commands; } }

            protected EnSubcategoryForm():
                        base (root.Dictionary.Forms["EN_Subcategory"]) {}

            /// <summary>
            /// Filled by the first read of Instance and reused by every caller until Dispose clears
            /// it.
            /// </summary>
            private static EnSubcategoryForm instance;
            internal static EnSubcategoryForm Instance { get {
                if(instance == null) instance = new EnSubcategoryForm();
                return instance;
            } }

            /// <summary>
            /// Tracked per object, so the replacement proxy that Instance builds after a Dispose
            /// starts with its own false flag.
            /// </summary>
            private bool disposed;
            private bool Disposed_ { get { return disposed; } set { disposed = value; } }

        }
    }
}
