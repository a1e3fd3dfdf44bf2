/*
 * Lets .NET code call and hook the EN_AssignNote Dexterity global function. Invoke packs a boolean
 * result slot and six parameters into an Argument array, runs the script looked up by name, and
 * then copies the result and the LineNumber output back into their fields unless those fields are
 * anchored. Handlers attached through the two events get an InvokeEventArgs built from the same
 * arguments. A handler can overwrite the result or the line number, and that change is written
 * straight into the underlying Argument objects. One shared instance, created the first time
 * _Instance is read, serves every caller.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>EN_AssignNote</c> Dexterity global function.
	/// </summary>
	public class EnAssignNoteFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		/// <summary>
		/// Stays null until the first read of _Instance creates it; every later read returns the
		/// same object.
		/// </summary>
		private static EnAssignNoteFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>EN_AssignNote</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			/// <summary>
			/// Snapshot of the arguments taken when the event args are built; only the result and
			/// the line number can be changed afterwards.
			/// </summary>
			private System.Boolean _Result;
			private System.Decimal _NoteIndex;
			private System.String _UserName;
			private System.String _OpenParms;
			private System.String _Category;
			private System.String _Subcategory;
			private System.Int32 _LineNumber;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				// The return value arrives separately here, so args[0] is NoteIndex and args[5] is
				// LineNumber, one index lower than the slots Invoke fills. Convert.ChangeType
				// throws if a value-typed slot such as NoteIndex or LineNumber holds null.
				this._Result = (System.Boolean)System.Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
				this._NoteIndex = (System.Decimal)System.Convert.ChangeType(args[0].Value, typeof(System.Decimal));
				this._UserName = (System.String)System.Convert.ChangeType(args[1].Value, typeof(System.String));
				this._OpenParms = (System.String)System.Convert.ChangeType(args[2].Value, typeof(System.String));
				this._Category = (System.String)System.Convert.ChangeType(args[3].Value, typeof(System.String));
				this._Subcategory = (System.String)System.Convert.ChangeType(args[4].Value, typeof(System.String));
				this._LineNumber = (System.Int32)System.Convert.ChangeType(args[5].Value, typeof(System.Int32));
			}

			public virtual System.Boolean result {
				get {
					return this._Result;
				}
				// Setting this also writes the underlying return Argument, so the new value
				// reaches the result Invoke reads back.
				set {
					this._Result = value;
					this._returnValue.Value = value;
				}
			}

			public virtual System.Decimal inParam1 {
				get {
					return this._NoteIndex;
				}
			}

			public virtual System.String inParam2 {
				get {
					return this._UserName;
				}
			}

			public virtual System.String inParam3 {
				get {
					return this._OpenParms;
				}
			}

			public virtual System.String inParam4 {
				get {
					return this._Category;
				}
			}

			public virtual System.String inParam5 {
				get {
					return this._Subcategory;
				}
			}

			public virtual System.Int32 outParam6 {
				get {
					return this._LineNumber;
				}
				// Writes through to args[5], the LineNumber slot, so the value set here is the one
				// Invoke copies back into the caller's field.
				set {
					this._LineNumber = value;
					this._arguments[5].Value = value;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			// Before-handlers are attached with AttachType.Before; removal goes through a single
			// call that does not take an attach type.
			add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

		/// <summary>
		/// Occurs after the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeAfterOriginal {
			// Attached with AttachType.After, so these handlers see the arguments the script has
			// already filled in.
			add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
			remove { RemoveEventHandler(value); }
		}

		// constructor
		private EnAssignNoteFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			// Looked up by name in the dictionary's function collection on every access, not
			// cached.
			get { return root.Dictionary.Functions["EN_AssignNote"]; }
		}

		[System.CLSCompliant(false)]
		public static EnAssignNoteFunction _Instance {
			get {
				if (instance == null) {
					instance = new EnAssignNoteFunction();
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
		/// Each handler gets a fresh InvokeEventArgs; the cast fails for any delegate that is not
		/// an InvokeEventHandler.
		/// </summary>
		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>EN_AssignNote</c> Dexterity global function.
		/// </summary>
		public bool Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<System.Decimal> NoteIndex, Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> UserName, Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> OpenParms, Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> Category, Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> Subcategory, ref Microsoft.Dexterity.Bridge.Field<System.Int32> LineNumber) {
			// Seven slots: slot 0 holds the boolean result, and slots 1 to 6 hold the parameters
			// in declared order.
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[7];

			Microsoft.Dexterity.Bridge.Field<System.Boolean> bResult = false;
			ARGS[0] = base.PrimitiveToArgument(bResult);
			ARGS[1] = base.PrimitiveToArgument(NoteIndex);
			ARGS[2] = base.PrimitiveToArgument(UserName);
			ARGS[3] = base.PrimitiveToArgument(OpenParms);
			ARGS[4] = base.PrimitiveToArgument(Category);
			ARGS[5] = base.PrimitiveToArgument(Subcategory);
			ARGS[6] = base.PrimitiveToArgument(LineNumber);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// LineNumber is passed by ref, so the caller's field receives the script's output from
			// slot 6. The copy is skipped when that field is anchored.
			if (!LineNumber.IsAnchored) {
				LineNumber.Value = (System.Int32)ARGS[6].Value;
			}

			if (!bResult.IsAnchored) {
				bResult.Value = (System.Boolean)ARGS[0].Value;
			}

			// The Field converts implicitly to the bool that is returned.
			return bResult;
		}

		/// <summary>
		/// Convenience overload. It wraps plain values into fields by implicit conversion, starts
		/// LineNumber at 0, and after the call copies that field into the out parameter.
		/// </summary>
		public bool Invoke(System.Decimal NoteIndex, System.String UserName, System.String OpenParms, System.String Category, System.String Subcategory, out System.Int32 LineNumber) {
			Microsoft.Dexterity.Bridge.FieldReadOnly<System.Decimal> NoteIndex_field = NoteIndex;
			Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> UserName_field = UserName;
			Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> OpenParms_field = OpenParms;
			Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> Category_field = Category;
			Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> Subcategory_field = Subcategory;
			Microsoft.Dexterity.Bridge.Field<System.Int32> LineNumber_field = 0;
			System.Boolean result = Invoke(NoteIndex_field, UserName_field, OpenParms_field, Category_field, Subcategory_field, ref LineNumber_field);
			LineNumber = LineNumber_field;
			return result;
		}
	}
}
