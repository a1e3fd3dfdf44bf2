/*
 * Lets .NET code call and hook the UserHasRole Dexterity global function. Invoke passes a boolean
 * result slot plus a user id, a security role id and a 16-bit company id to the script looked up
 * by name. It returns the boolean copied back from slot 0 unless that field is anchored. Handlers
 * on the before and after events see the three inputs read-only and can replace the boolean, which
 * is written into the return Argument. A single instance is shared through _Instance.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>UserHasRole</c> Dexterity global function.
	/// </summary>
	public class UserHasRoleFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		/// <summary>
		/// Stays null until the first read of _Instance creates it; every later read returns the
		/// same object.
		/// </summary>
		private static UserHasRoleFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>UserHasRole</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			private System.Boolean _HasRole;
			private System.String _UserId;
			private System.String _SecurityRoleId;
			/// <summary>
			/// Int16, so company ids are limited to -32768 to 32767.
			/// </summary>
			private System.Int16 _CompanyId;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				this._HasRole = (System.Boolean)System.Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
				this._UserId = (System.String)System.Convert.ChangeType(args[0].Value, typeof(System.String));
				this._SecurityRoleId = (System.String)System.Convert.ChangeType(args[1].Value, typeof(System.String));
				// Convert.ChangeType throws OverflowException if the value does not fit in Int16,
				// for example 40000, and throws if the slot holds null.
				this._CompanyId = (System.Int16)System.Convert.ChangeType(args[2].Value, typeof(System.Int16));
			}

			public virtual System.Boolean result {
				get {
					return this._HasRole;
				}
				// Updating result also sets the underlying return Argument, so the handler's
				// answer is what Invoke copies back.
				set {
					this._HasRole = value;
					this._returnValue.Value = value;
				}
			}

			public virtual System.String inParam1 {
				get {
					return this._UserId;
				}
			}

			public virtual System.String inParam2 {
				get {
					return this._SecurityRoleId;
				}
			}

			public virtual System.Int16 inParam3 {
				get {
					return this._CompanyId;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			// Handlers attached here use AttachType.Before; the after event uses AttachType.After
			// and the same removal call.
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
		private UserHasRoleFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			// Looked up by name in the dictionary's function collection on every access.
			get { return root.Dictionary.Functions["UserHasRole"]; }
		}

		[System.CLSCompliant(false)]
		public static UserHasRoleFunction _Instance {
			get {
				if (instance == null) {
					instance = new UserHasRoleFunction();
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
					// Created empty on first read so callers never receive null.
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
					this.documentation = "";
				}
				return this.documentation;
			}
		}

		/// <summary>
		/// Builds a new InvokeEventArgs for each handler call.
		/// </summary>
		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>UserHasRole</c> Dexterity global function.
		/// </summary>
		public bool Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> UserId, Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> SecurityRoleId, Microsoft.Dexterity.Bridge.FieldReadOnly<System.Int16> CompanyId) {
			// Four slots: the result at 0, then UserId, SecurityRoleId and CompanyId at 1 to 3,
			// one above their indexes in the event args.
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[4];

			// Slot 0 starts as false; that is the value returned if the script leaves the slot
			// unchanged.
			Microsoft.Dexterity.Bridge.Field<System.Boolean> HasRole = false;
			ARGS[0] = base.PrimitiveToArgument(HasRole);
			ARGS[1] = base.PrimitiveToArgument(UserId);
			ARGS[2] = base.PrimitiveToArgument(SecurityRoleId);
			ARGS[3] = base.PrimitiveToArgument(CompanyId);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// An anchored field keeps its own value; otherwise it takes the boolean from slot 0.
			if (!HasRole.IsAnchored) {
				HasRole.Value = (System.Boolean)ARGS[0].Value;
			}

			return HasRole;
		}
	}
}
