/*
 * Wraps the dictionary function RegDate, which takes a string key and yields a date, in a
 * singleton that is created on first use. Invoke puts the RegDate output field in slot 0 and the
 * key in slot 1, then runs the script. Afterwards it copies slot 0 back into the field unless the
 * field is anchored. Handlers attached before or after the script get an InvokeEventArgs built
 * from that call's arguments and return value. Setting its result writes the return value as well.
 */
using System;
using Microsoft.Dexterity.Shell;
using Microsoft.Dexterity.Bridge;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {

	public class RegDateFunction : FunctionBase {

		/// <summary>Provides access to the singleton instance of this object.</summary>
		[CLSCompliant(false)]
		public static RegDateFunction _Instance {
			get {
				// The constructor is private, so the first read of this getter creates the only
				// instance handed out.
				if (instance == null) {
					instance = new RegDateFunction();
				}
				return instance;
			}
		}
		private static RegDateFunction instance;

		private RegDateFunction() {
		}

		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public System.Collections.Generic.Dictionary<string, string> UserProperties {
			get {
				if (userProperties == null) {
					// Created only on first read, so an instance whose properties are never read
					// holds no dictionary.
					System.Collections.Generic.Dictionary<string, string> _ = new System.Collections.Generic.Dictionary<string, string>();
					userProperties = _;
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
		

		/// <summary>
		/// Key is read-only here and only fills slot 1. Only slot 0 is read back after the call.
		/// </summary>
		public System.DateTime Invoke(FieldReadOnly<string> Key) {
			Argument[] _args = new Argument[2];
			// Starts at default(DateTime), midnight of 1 January in year 1, and is sent as the
			// output argument at index 0.
			Field<System.DateTime> RegDate = default(System.DateTime);
			_args[0] = PrimitiveToArgument(RegDate);
			_args[1] = PrimitiveToArgument(Key);
			this.WrappedScript.Invoke(_args, InvokeOptions.None);
			// An unanchored field does not see the script's write directly, so its value is taken
			// from slot 0. For example, a date the script writes there becomes the returned value.
			if (!RegDate.IsAnchored) {
				RegDate.Value = ((System.DateTime)(_args[0].Value));
			}
			return RegDate;
		}

		/// <summary>Gets the script which this class is wrapping.</summary>
		protected override Script WrappedScript {
			get {
				// Resolved by name each time the property is read.
				return root.Dictionary.Functions["RegDate"];
			}
		}

		public class InvokeEventArgs : FunctionEventArgs {
			internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
					base(args, returnValue) {
				// Convert.ChangeType throws if the boxed return value cannot be converted to a
				// DateTime.
				this._RegDate = ((System.DateTime)(System.Convert.ChangeType(returnValue.Value, typeof(System.DateTime))));
				this._Key = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
			}

			private System.DateTime _RegDate;

			public virtual System.DateTime result {
				get {
					return _RegDate;
				}
				set {
					_RegDate = value;
					// Also writes the shared return argument, so the value set here and the return
					// argument agree afterwards.
					_returnValue.Value = value;
				}
			}

			private string _Key;

			public virtual string inParam1 {
				get {
					return _Key;
				}
			}
		}

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		public event InvokeEventHandler InvokeBeforeOriginal {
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
