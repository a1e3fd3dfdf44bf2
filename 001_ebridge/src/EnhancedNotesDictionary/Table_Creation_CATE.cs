/*
 * Exposes the dictionary procedure Table_Creation_CATE to managed code so it can be called and can
 * have handlers run before or after it. Subscribing to either event registers the handler with the
 * base class. The base class then calls FireInvokeEvent to pass each handler its arguments as
 * InvokeEventArgs.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary{
	using System;
	using Microsoft.Dexterity.Bridge;
	
	
	public class TableCreationCateProcedure : ProcedureBase {
		
		private static TableCreationCateProcedure instance;
		
		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		public event InvokeEventHandler InvokeBeforeOriginal {
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

		public event InvokeEventHandler InvokeAfterOriginal {
			add { AddEventHandler(value, AttachType.After); }
			remove { RemoveEventHandler(value); }
		}

		private TableCreationCateProcedure() {
		}
		
		protected override Script WrappedScript {
			get {
				// The procedure is looked up by name on every access, not cached.
				return root.Dictionary.Procedures["Table_Creation_CATE"];
			}
		}
		
		[CLSCompliant(false)]
		public static TableCreationCateProcedure _Instance {
			get {
				// The instance is created on first access and reused after that. The private
				// constructor leaves this as the only way to get one.
				if ((instance == null)) {
					instance = new TableCreationCateProcedure();
				}
				return instance;
			}
		}

		protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
			InvokeEventHandler invokeHandler = ((InvokeEventHandler)(handler));
			invokeHandler(this, new InvokeEventArgs(args));
		}
		
		public void Invoke() {
			// The procedure takes no parameters, so an empty argument array is passed.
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
