/*
 * Wraps the dictionary function EN_CheckWNTEXTable in a singleton that is created on first use, so
 * callers can run it and attach handlers that run before or after it. Invoke puts the ColumnFound
 * field in a one-slot argument array, runs the script and reads that slot back. FireInvokeEvent
 * gives each attached handler an InvokeEventArgs whose result setter also writes the call's return
 * value.
 */
using System;
using Microsoft.Dexterity.Shell;
using Microsoft.Dexterity.Bridge;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {

	public class EnCheckWntexTableFunction : FunctionBase {

		/// <summary>Provides access to the singleton instance of this object.</summary>
		[CLSCompliant(false)]
		public static EnCheckWntexTableFunction _Instance {
			get {
				// The constructor is private, so this getter is the only way to get an instance,
				// and the first read creates it.
				if (instance == null) {
					instance = new EnCheckWntexTableFunction();
				}
				return instance;
			}
		}
		private static EnCheckWntexTableFunction instance;

		private EnCheckWntexTableFunction() {
		}

		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public System.Collections.Generic.Dictionary<string, string> UserProperties {
			get {
				if (userProperties == null) {
					userProperties = new System.Collections.Generic.Dictionary<string, string>();
				}
				return userProperties;
			}
		}
		
		public string Documentation {
			get {
				if (documentation == null) {
					documentation = "";
				}
				return documentation;
			}
		}
		

		public bool Invoke() {
			Argument[] _args = new Argument[1];
			// Starts false and is sent to the script as its only argument, at index 0.
			Field<bool> ColumnFound = false;
			_args[0] = PrimitiveToArgument(ColumnFound);
			this.WrappedScript.Invoke(_args, InvokeOptions.None);
			// When the field is not anchored, the script's output sits in the argument slot and
			// must be copied back from index 0. An anchored field is returned without that copy.
			if (!ColumnFound.IsAnchored) {
				ColumnFound.Value = ((bool)(_args[0].Value));
			}
			return ColumnFound;
		}

		/// <summary>Gets the script which this class is wrapping.</summary>
		protected override Script WrappedScript {
			get {
				// Looked up by name on every read rather than cached.
				return root.Dictionary.Functions["EN_CheckWNTEXTable"];
			}
		}

		public class InvokeEventArgs : FunctionEventArgs {
			internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
					base(args, returnValue) {
				// The handler's result comes from the return value converted to bool, not from the
				// argument array.
				this._ColumnFound = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
			}

			private bool _ColumnFound;

			public virtual bool result {
				get {
					return _ColumnFound;
				}
				set {
					_ColumnFound = value;
					// Keeps the cached copy and the shared return argument in step, so reading
					// either one after a set gives the same value.
					_returnValue.Value = value;
				}
			}
		}

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		public event InvokeEventHandler InvokeBeforeOriginal {
			// Before handlers attach ahead of the script and After handlers after it. Both kinds
			// are removed through the same call.
			add { this.AddEventHandler(value, AttachType.Before); }
			remove { this.RemoveEventHandler(value); }
		}

		public event InvokeEventHandler InvokeAfterOriginal {
			add { this.AddEventHandler(value, AttachType.After); }
			remove { this.RemoveEventHandler(value); }
		}

		/// <summary>Actually fires the events that have been attached.</summary>
		protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
			InvokeEventHandler _handler = (InvokeEventHandler)handler;
			_handler(this, new InvokeEventArgs(args, returnValue));
		}
	}
}
