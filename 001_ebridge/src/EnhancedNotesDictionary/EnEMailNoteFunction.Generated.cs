/*
 * Lets .NET code call and hook the EN_EMailNote Dexterity global function, which returns a string.
 * Invoke sends a string result slot that starts as null, followed by subject, note index, line
 * sequence and due date, and runs the script looked up by name. It returns whatever was copied
 * back from slot 0, unless that field is anchored. The before and after events give handlers the
 * four inputs read-only and let them replace only the result. A single instance is shared through
 * _Instance.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	/// <summary>
	/// A data type that represents the <c>EN_EMailNote</c> Dexterity global function.
	/// </summary>
	public class EnEMailNoteFunction : Microsoft.Dexterity.Bridge.FunctionBase {
		/// <summary>
		/// Stays null until the first read of _Instance creates it; every later read returns the
		/// same object.
		/// </summary>
		private static EnEMailNoteFunction instance;
		private System.Collections.Generic.Dictionary<string, string> userProperties;
		private string documentation;

		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		/// <summary>
		/// Event arguments for anchoring functionality in the <c>EN_EMailNote</c> Dexterity global function.
		/// </summary>
		public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {
			/// <summary>
			/// Only _Sentto can change after construction, through result; the four inputs have
			/// getters alone.
			/// </summary>
			private System.String _Sentto;
			private System.String _Subject;
			private System.Decimal _NoteIndex;
			private System.Int32 _LineSequence;
			private System.DateTime _DueDate;

			// constructor
			internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue)
				: base(args, returnValue) {
				// For a String target, Convert.ChangeType passes a null value through as null.
				// DueDate and the numeric slots throw if they hold null, because they are value
				// types.
				this._Sentto = (System.String)System.Convert.ChangeType(returnValue.Value, typeof(System.String));
				this._Subject = (System.String)System.Convert.ChangeType(args[0].Value, typeof(System.String));
				this._NoteIndex = (System.Decimal)System.Convert.ChangeType(args[1].Value, typeof(System.Decimal));
				this._LineSequence = (System.Int32)System.Convert.ChangeType(args[2].Value, typeof(System.Int32));
				this._DueDate = (System.DateTime)System.Convert.ChangeType(args[3].Value, typeof(System.DateTime));
			}

			public virtual System.String result {
				get {
					return this._Sentto;
				}
				// Writes the underlying return Argument too, so a handler's string becomes the
				// result Invoke copies back.
				set {
					this._Sentto = value;
					this._returnValue.Value = value;
				}
			}

			public virtual System.String inParam1 {
				get {
					return this._Subject;
				}
			}

			public virtual System.Decimal inParam2 {
				get {
					return this._NoteIndex;
				}
			}

			public virtual System.Int32 inParam3 {
				get {
					return this._LineSequence;
				}
			}

			public virtual System.DateTime inParam4 {
				get {
					return this._DueDate;
				}
			}
		}

		/// <summary>
		/// Occurs before the Dexterity global function is executed.
		/// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal {
			// Handlers attached here run with AttachType.Before; the after event differs only in
			// the attach type.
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
		private EnEMailNoteFunction() {
		}

		protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
			// Looked up by name in the dictionary's function collection on every access.
			get { return root.Dictionary.Functions["EN_EMailNote"]; }
		}

		[System.CLSCompliant(false)]
		public static EnEMailNoteFunction _Instance {
			get {
				if (instance == null) {
					instance = new EnEMailNoteFunction();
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
		/// Builds a new InvokeEventArgs for each handler call from the current arguments and return
		/// value.
		/// </summary>
		protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
			InvokeEventHandler concreteHandler = (InvokeEventHandler)handler;
			concreteHandler(this, new InvokeEventArgs(args, returnValue));
		}

		/// <summary>
		/// Invokes the <c>EN_EMailNote</c> Dexterity global function.
		/// </summary>
		public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<System.String> Subject, Microsoft.Dexterity.Bridge.FieldReadOnly<System.Decimal> NoteIndex, Microsoft.Dexterity.Bridge.FieldReadOnly<System.Int32> LineSequence, Microsoft.Dexterity.Bridge.FieldReadOnly<System.DateTime> DueDate) {
			// Five slots: slot 0 is the result, then four inputs, so Subject is ARGS[1] here but
			// args[0] in the event args.
			Microsoft.Dexterity.Bridge.Argument[] ARGS = new Microsoft.Dexterity.Bridge.Argument[5];

			// Slot 0 starts as null; whatever the script leaves there is what Invoke returns.
			Microsoft.Dexterity.Bridge.Field<System.String> sentTo = (System.String)null;
			ARGS[0] = base.PrimitiveToArgument(sentTo);
			ARGS[1] = base.PrimitiveToArgument(Subject);
			ARGS[2] = base.PrimitiveToArgument(NoteIndex);
			ARGS[3] = base.PrimitiveToArgument(LineSequence);
			ARGS[4] = base.PrimitiveToArgument(DueDate);

			WrappedScript.Invoke(ARGS, Microsoft.Dexterity.Bridge.InvokeOptions.None);

			// An anchored field keeps its own value; otherwise it takes the string from slot 0.
			if (!sentTo.IsAnchored) {
				sentTo.Value = (System.String)ARGS[0].Value;
			}

			return sentTo;
		}
	}
}
