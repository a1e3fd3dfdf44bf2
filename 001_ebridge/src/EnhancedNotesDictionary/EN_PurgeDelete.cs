/*
 * Represents the EN_PurgeDelete form as a single proxy shared through the internal Instance
 * property. Construction builds one wrapper each for procedures, functions, tables and commands.
 * Calling Dispose removes the form from root's dictionary, marks this object disposed and resets
 * the shared instance, so the next Instance read builds a new proxy bound to whatever form the
 * dictionary holds by then.
 */
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        /// <summary>
        /// Dexterity form <c>EN_PurgeDelete</c>
        /// </summary>
        /// <remarks>
        /// To obtain this <see cref="EnPurgeDeleteForm"/> instance,
        /// use the instance property <see cref="EnPurgeDeleteForm.Instance"/>.
        /// 
        /// <para>Members:</para>
        /// <list type="table">
        /// <listheader>
        /// <term>Member Name</term>
        /// <description>Dexterity Object Name</description>
        /// </listheader>
        /// 
        /// <item>
        /// <description><see cref="EnPurgeDeleteForm.Commands"/></description>
        /// <description><c>EN_PurgeDelete</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnPurgeDeleteForm.Functions"/></description>
        /// <description><c>EN_PurgeDelete</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnPurgeDeleteForm.Procedures"/></description>
        /// <description><c>EN_PurgeDelete</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description>
        /// <see cref="EnPurgeDeleteForm.EnPurgeDelete"/>
        /// </description>
        /// <description>Window <c>EN_PurgeDelete</c></description>
        /// </item>
        /// 
        /// <item>
        /// <description><see cref="EnPurgeDeleteForm.Tables"/></description>
        /// <description><c>EN_PurgeDelete</c></description>
        /// </item>
        /// 
        /// </list>
        /// </remarks>
        /// 
        [OriginalName("EN_PurgeDelete")]
        public partial class EnPurgeDeleteForm: FormProxy, IDisposable {

            public void Dispose() {
                Dispose(true);
            }
            /// <summary>
            /// A false argument returns at once, and Dispose() passes true. The disposed check
            /// keeps Remove from running twice on one object. Because the flag is set only after
            /// Remove returns, an exception from Remove leaves the object undisposed.
            /// </summary>
            protected virtual void Dispose(bool managedResources) {
                if(!managedResources) return;
                if(!Disposed_) {
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_PurgeDelete"]);
                    Disposed_ = true;
                    instance = null;
                }
            }

            /// <summary>
            /// These initializers run before the base constructor receives the form, so each
            /// wrapper exists from the start of construction.
            /// </summary>
            private FormProcedures procedures = new FormProcedures();
            public FormProcedures Procedures { get { return procedures; } }

            private FormFunctions functions = new FormFunctions();
            public FormFunctions Functions { get { return functions; } }

            private FormTables tables = new FormTables();
            public FormTables Tables { get { return tables; } }

            private FormCommands commands = new FormCommands();
            public FormCommands Commands { get { return commands; } }

            protected EnPurgeDeleteForm():
                        base (root.Dictionary.Forms["EN_PurgeDelete"]) {}

            /// <summary>
            /// Lazily filled by Instance and emptied by Dispose; between those points all callers
            /// get the same object.
            /// </summary>
            private static EnPurgeDeleteForm instance;
            internal static EnPurgeDeleteForm Instance { get {
                if(instance == null) instance = new EnPurgeDeleteForm();
                return instance;
            } }

            /// <summary>
            /// Belongs to one proxy object, so the fresh proxy created after a Dispose has its own
            /// flag, starting false.
            /// </summary>
            private bool disposed;
            private bool Disposed_ { get { return disposed; } set { disposed = value; } }

        }
    }
}
