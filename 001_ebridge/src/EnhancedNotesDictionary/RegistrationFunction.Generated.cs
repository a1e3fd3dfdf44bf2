/*
 * Lets .NET code call and hook the Registration Dexterity global function. Invoke passes a boolean
 * status slot and one string, SProduct, to the script looked up by name. It returns the status
 * copied back from slot 0 unless that field is anchored. The before and after events let handlers
 * read SProduct and overwrite the status through the shared return Argument. One instance is
 * created lazily through _Instance.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>Registration</c> Dexterity global function.
	/// </summary>
	public class RegistrationFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		/// <summary>
		/// Stays null until the first read of _Instance creates it; every later read returns the
		/// same object.
		/// </summary>
		private static RegistrationFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>Registration</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			private System.Boolean _Status;
			private System.String _SProduct;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				// Because the return value is passed separately, args[0] here is SProduct, which
				// Invoke places in ARGS[1].
				this._Status = (System.Boolean)System.Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
				this._SProduct = (System.String)System.Convert.ChangeType(args[0].Value, typeof(System.String));
			}

			public virtual System.Boolean result {
				get {
					return this._Status;
				}
				// Writing result updates the return Argument as well, so the status Invoke reads
				// back reflects the handler's choice.
				set {
					this._Status = value;
					this._returnValue.Value = value;
				}
			}

			public virtual System.String inParam1 {
				get {
					return this._SProduct;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			// Registered as a Before handler; removal does not distinguish between the two events.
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
		private RegistrationFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			// Looked up by name on each access rather than cached.
			get { return root.Dictionary.Functions["Registration"]; }
		}

		[System.CLSCompliant(false)]
		public static RegistrationFunction _Instance {
			get {
				if (instance == null) {
					instance = new RegistrationFunction();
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
					// Created empty on first read; nothing in this class adds entries.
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

		/// <summary>
		/// A fresh InvokeEventArgs per handler call; a delegate of another type fails the cast.
		/// </summary>
		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>Registration</c> Dexterity global function.
		/// </summary>
		public bool Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> SProduct) {
			// Two slots: the status result at 0 and SProduct at 1.
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[2];

			Microsoft.Dexterity.Bridge.Field<System.Boolean> bStatus = false;
			ARGS[0] = base.PrimitiveToArgument(bStatus);
			ARGS[1] = base.PrimitiveToArgument(SProduct);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// The status field takes slot 0's value unless it is anchored; the Field then converts
			// implicitly to the returned bool.
			if (!bStatus.IsAnchored) {
				bStatus.Value = (System.Boolean)ARGS[0].Value;
			}

			return bStatus;
		}
	}
}
