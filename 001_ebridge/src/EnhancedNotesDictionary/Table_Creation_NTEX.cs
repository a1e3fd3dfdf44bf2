/*
 * Wraps the dictionary procedure Table_Creation_NTEX so that managed code can invoke it. Handlers
 * added to the two events are registered with the base class and attached to run before or after
 * the procedure. The base class passes raw arguments back through FireInvokeEvent.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary{
	using System;
	using Microsoft.Dexterity.Bridge;
	
	
	public class TableCreationNtexProcedure : ProcedureBase {
		
		private static TableCreationNtexProcedure instance;
		
		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		public event InvokeEventHandler InvokeBeforeOriginal {
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

		public event InvokeEventHandler InvokeAfterOriginal {
			add { AddEventHandler(value, AttachType.After); }
			remove { RemoveEventHandler(value); }
		}

		private TableCreationNtexProcedure() {
		}
		
		protected override Script WrappedScript {
			get {
				// Each read of this property resolves the procedure again from root's dictionary
				// by its name.
				return root.Dictionary.Procedures["Table_Creation_NTEX"];
			}
		}
		
		[CLSCompliant(false)]
		public static TableCreationNtexProcedure _Instance {
			get {
				// This lazily creates the single instance on first use.
				if ((instance == null)) {
					instance = new TableCreationNtexProcedure();
				}
				return instance;
			}
		}

		protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
			// The cast holds because the public events only accept InvokeEventHandler delegates.
			InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
			invokeHandler(this, new InvokeEventArgs(args));
		}
		
		public void Invoke() {
			// The call uses zero arguments to match a parameterless procedure.
			Argument[] wrappedArgs = new Argument[0];
			WrappedScript.Invoke(wrappedArgs, InvokeOptions.CallOriginal);
		}

		public class InvokeEventArgs : ProcedureEventArgs {
			
			internal InvokeEventArgs(Argument[] args) : 
					base(args) {
			}
		}
	}
}
