namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>CanLaunch</c> Dexterity global function.
	/// </summary>
	public class CanLaunchFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		private static CanLaunchFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>CanLaunch</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			private System.Boolean _Canlaunch;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				// The return value must be convertible to bool when the args object is built.
				// Handlers read this copy, not the live argument.
				this._Canlaunch = (System.Boolean)System.Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
			}

			public virtual System.Boolean result {
				get {
					return this._Canlaunch;
				}
				set {
					this._Canlaunch = value;
					// Both are written so the getter and the bridged return value agree. A value
					// set by a handler is what the call returns.
					this._returnValue.Value = value;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
			// Removal takes no attach type, so this one call drops a handler whichever event it
			// was added through.
			remove { RemoveEventHandler(value); }
		}

		/// <summary>
		/// Occurs after the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeAfterOriginal {
			add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
			remove { RemoveEventHandler(value); }
		}

		// constructor
		private CanLaunchFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			// This looks the function up by name on every access. The string must match the
			// dictionary's function name exactly.
			get { return root.Dictionary.Functions["CanLaunch"]; }
		}

		[System.CLSCompliant(false)]
		public static CanLaunchFunction _Instance {
			get {
				// The instance is created on first access and reused after that, so every caller
				// attaches handlers to the same wrapper.
				if (instance == null) {
					instance = new CanLaunchFunction();
				}
				return instance;
			}
		}

		/// <summary>
		/// The USER PROPERTIES for this function
		/// </summary>
		public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
			get {
				if (this.userProperties == null) {
					System.Collections.Generic.Dictionary<System.String, System.String> __dictionary
						 = new System.Collections.Generic.Dictionary<System.String, System.String>();
					this.userProperties = __dictionary;
				}
				return this.userProperties;
			}
		}

		/// <summary>
		/// The DOCUMENTATION for this function
		/// </summary>
		public string Documentation {
			get {
				if (this.documentation == null) {
					this.documentation = "";
				}
				return this.documentation;
			}
		}

		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			// The cast holds for handlers added through the two events above. A delegate of
			// another type would throw InvalidCastException.
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>CanLaunch</c> Dexterity global function.
		/// </summary>
		public bool Invoke() {
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[1];

			// This starts as false so the script gets a defined value in its only slot. The same
			// slot carries the result back out.
			Microsoft.Dexterity.Bridge.Field<System.Boolean> bLAUNCH = false;
			ARGS[0] = base.PrimitiveToArgument(bLAUNCH);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// Only an unanchored field is refreshed from the slot; an anchored one keeps the value
			// it already holds.
			if (!bLAUNCH.IsAnchored) {
				bLAUNCH.Value = (System.Boolean)ARGS[0].Value;
			}

			return bLAUNCH;
		}
	}
}
