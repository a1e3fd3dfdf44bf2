namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	using Microsoft.Dexterity.Applications;
	using Microsoft.Dexterity.Applications.DynamicsDictionary;
	
	[OriginalNameAttribute("BELVETRA_About")]
	public class BelvetraAboutForm : FormProxy, IDisposable {
		
		/// <summary>
		/// One shared proxy for the form. Dispose sets it back to null, so the next Instance read
		/// builds a new one.
		/// </summary>
		private static BelvetraAboutForm instance;
		
		private BelvetraAboutForm.FormProcedures procedures = new BelvetraAboutForm.FormProcedures();
		
		private BelvetraAboutForm.FormFunctions functions = new BelvetraAboutForm.FormFunctions();
		
		private BelvetraAboutForm.FormTables tables = new BelvetraAboutForm.FormTables();
		
		private BelvetraAboutForm.FormCommands commands = new BelvetraAboutForm.FormCommands();
		
		private bool disposed;
		
		/// <summary>
		/// Protected constructor for DictionaryForm "BELVETRA_About".
		/// </summary>
		protected BelvetraAboutForm() : 
				base(root.Dictionary.Forms["BELVETRA_About"]) {
		}
		
		/// <summary>
		/// Instance for DictionaryForm "BELVETRA_About".
		/// </summary>
		internal static BelvetraAboutForm Instance {
			get {
				if ((instance == null)) {
					// Created on first read without a lock. The base constructor looks the form up
					// by the name "BELVETRA_About" at that moment, not when the class loads.
					instance = new BelvetraAboutForm();
				}
				return instance;
			}
		}
		
		private bool Disposed_ {
			get {
				return this.disposed;
			}
			set {
				this.disposed = value;
			}
		}

		public void Dispose() {
			Dispose(true);
		}
		/// <summary>
		/// Passing false does nothing. Passing true removes the form from root.Dictionary.Forms
		/// only the first time, and later calls find Disposed_ set and return.
		/// </summary>
		protected virtual void Dispose(bool managedResources) {
			/* Not managed resources, so don't do anything. */
			if (!managedResources) {
				return;
			}
			/* Only remove once */
			if (!Disposed_) {
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["BELVETRA_About"]);
				Disposed_ = true;
				// The static is cleared after this object is marked disposed. This object stays
				// disposed, and Instance hands out a fresh proxy instead of it.
				instance = null;
			}
		}
		
		/// <summary>
		/// Procedure list for DictionaryForm "BELVETRA_About".
		/// </summary>
		public FormProcedures Procedures {
			get {
				return this.procedures;
			}
		}
		
		/// <summary>
		/// Function list for DictionaryForm "BELVETRA_About".
		/// </summary>
		public FormFunctions Functions {
			get {
				return this.functions;
			}
		}
		
		/// <summary>
		/// Table list for DictionaryForm "BELVETRA_About".
		/// </summary>
		public FormTables Tables {
			get {
				return this.tables;
			}
		}
		
		/// <summary>
		/// Command list for DictionaryForm "BELVETRA_About".
		/// </summary>
		public FormCommands Commands {
			get {
				return this.commands;
			}
		}
		
		private BelvetraAboutWindow _BelvetraAbout;
		
		/// <summary>
		/// BELVETRA_About Window Proxy.
		/// </summary>
		[OriginalNameAttribute("BELVETRA_About")]
		public BelvetraAboutWindow BelvetraAbout {
			get {
				// The window proxy is cached for each form proxy. Dispose does not reset it, so a
				// disposed form still returns its old window proxy.
				if ((_BelvetraAbout == null)) {
					_BelvetraAbout = new BelvetraAboutWindow();
				}
				return _BelvetraAbout;
			}
		}
		
		/// <summary>
		/// BELVETRA_About Window Proxy.
		/// </summary>
		[OriginalNameAttribute("BELVETRA_About")]
		public class BelvetraAboutWindow : WindowProxy {
			
			protected internal BelvetraAboutWindow() : 
					base(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"]) {
			}
			
			/// <summary>
			/// OK Button Field Proxy.
			/// </summary>
			[OriginalNameAttribute("OK Button")]
			public PushButton OkButton {
				get {
					// Each read looks the field up by name again and casts it, so nothing is
					// cached. If the dictionary field has another type, the cast throws
					// InvalidCastException.
					return ((PushButton)(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"].Fields["OK Button"]));
				}
			}
			
			/// <summary>
			/// (L) Version Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) Version")]
			public FieldWithEvents<string> LocalVersion {
				get {
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"].Fields["(L) Version"]));
				}
			}
			
			/// <summary>
			/// (L) Product Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) Product")]
			public FieldWithEvents<string> LocalProduct {
				get {
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"].Fields["(L) Product"]));
				}
			}
			
			/// <summary>
			/// (L) Peltaro Logo Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) Peltaro Logo")]
			public SingleSelectList<short> LocalPeltaroLogo {
				get {
					return ((SingleSelectList<short>)(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"].Fields["(L) Peltaro Logo"]));
				}
			}
			
			/// <summary>
			/// (L) Web Zoom Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) Web Zoom")]
			public PushButton LocalWebZoom {
				get {
					return ((PushButton)(root.Dictionary.Forms["BELVETRA_About"].Windows["BELVETRA_About"].Fields["(L) Web Zoom"]));
				}
			}
		}
		
		/// <summary>
		/// Procedure list for Form BELVETRA_About
		/// </summary>
		public class FormProcedures {
			
			protected internal FormProcedures() {
			}
		}
		
		/// <summary>
		/// Function list for Form BELVETRA_About
		/// </summary>
		public class FormFunctions {
			
			protected internal FormFunctions() {
			}
		}
		
		/// <summary>
		/// Table list for Form BELVETRA_About
		/// </summary>
		public class FormTables {
			
			protected internal FormTables() {
			}
		}
		
		/// <summary>
		/// Command list for Form BELVETRA_About
		/// </summary>
		public class FormCommands {
			
			protected internal FormCommands() {
			}
		}
	}
}
