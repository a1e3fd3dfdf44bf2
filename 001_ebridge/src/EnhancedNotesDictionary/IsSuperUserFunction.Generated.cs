namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>IsSuperUser</c> Dexterity global function.
	/// </summary>
	public class IsSuperUserFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		/// <summary>
		/// The wrapper for the IsSuperUser global function. It is created lazily by _Instance, and
		/// the private constructor leaves no other route.
		/// </summary>
		private static IsSuperUserFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>IsSuperUser</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			private System.Boolean _IsSuperUser;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				// A null or non-convertible return value makes Convert.ChangeType throw here
				// rather than produce false.
				this._IsSuperUser = (System.Boolean)System.Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
			}

			public virtual System.Boolean result {
				get {
					return this._IsSuperUser;
				}
				set {
					this._IsSuperUser = value;
					// Writing _returnValue as well as the cached field is what lets a handler
					// override the function's result.
					this._returnValue.Value = value;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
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
		private IsSuperUserFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			get { return root.Dictionary.Functions["IsSuperUser"]; }
		}

		/// <summary>
		/// The attribute is required because a public name starting with an underscore is not
		/// CLS-compliant.
		/// </summary>
		[System.CLSCompliant(false)]
		public static IsSuperUserFunction _Instance {
			get {
				if (instance == null) {
					instance = new IsSuperUserFunction();
				}
				return instance;
			}
		}

		/// <summary>
		/// The USER PROPERTIES for this function
		/// </summary>
		public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
			get {
				// The dictionary is created on first read, and the same dictionary comes back on
				// every later read, so entries persist for the singleton's lifetime.
				if (this.userProperties == null) {
					this.userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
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
					// This is the only value ever assigned, so Documentation always returns an
					// empty string.
					this.documentation = "";
				}
				return this.documentation;
			}
		}

		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			// The events above register only InvokeEventHandler delegates, which is the type this
			// cast expects.
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			// A new argument object is built for each handler and reads returnValue at that
			// moment. A result set by one handler is therefore what the next handler sees.
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>IsSuperUser</c> Dexterity global function.
		/// </summary>
		public bool Invoke() {
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[1];

			// Field<bool> converts implicitly from and to bool. The starting false is passed in
			// and is read back after the call.
			Microsoft.Dexterity.Bridge.Field<System.Boolean> bSuperUser = false;
			ARGS[0] = base.PrimitiveToArgument(bSuperUser);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// An anchored field is left as it is. Otherwise the value written by the script into
			// ARGS[0] becomes the result.
			if (!bSuperUser.IsAnchored) {
				bSuperUser.Value = (System.Boolean)ARGS[0].Value;
			}

			return bSuperUser;
		}
	}
}
