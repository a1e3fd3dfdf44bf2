namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
	using System;
	using System.Collections.Generic;
	using Microsoft.Dexterity.Bridge;
	using Microsoft.Dexterity.Applications;
	using Microsoft.Dexterity.Applications.DynamicsDictionary;
	
	[OriginalNameAttribute("EN_Setup")]
	public class EnSetupForm : FormProxy, IDisposable {
		
		/// <summary>
		/// One shared proxy for the form. Dispose sets it back to null, so the next Instance read
		/// builds a new one.
		/// </summary>
		private static EnSetupForm instance;
		
		/// <summary>
		/// These lists belong to this proxy object. A proxy built after Dispose gets its own lists
		/// and empty table caches.
		/// </summary>
		private EnSetupForm.FormProcedures procedures = new EnSetupForm.FormProcedures();
		
		private EnSetupForm.FormFunctions functions = new EnSetupForm.FormFunctions();
		
		private EnSetupForm.FormTables tables = new EnSetupForm.FormTables();
		
		private EnSetupForm.FormCommands commands = new EnSetupForm.FormCommands();
		
		private bool disposed;
		
		/// <summary>
		/// Protected constructor for DictionaryForm "EN_Setup".
		/// </summary>
		protected EnSetupForm() : 
				base(root.Dictionary.Forms["EN_Setup"]) {
		}
		
		/// <summary>
		/// Instance for DictionaryForm "EN_Setup".
		/// </summary>
		internal static EnSetupForm Instance {
			get {
				if ((instance == null)) {
					// Created on first read without a lock. The base constructor looks the form up
					// by the name "EN_Setup" at that moment.
					instance = new EnSetupForm();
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
		/// Passing false is a no-op. Passing true removes "EN_Setup" from root.Dictionary.Forms
		/// once, and Disposed_ turns later calls into no-ops. The instance is cleared last, so
		/// Instance never returns this object again.
		/// </summary>
		protected virtual void Dispose(bool managedResources) {
			/* Not managed resources, so don't do anything. */
			if (!managedResources) {
				return;
			}
			/* Only remove once */
			if (!Disposed_) {
				// The form is looked up by name again here rather than taken from this proxy.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["EN_Setup"]);
				Disposed_ = true;
				instance = null;
			}
		}
		
		/// <summary>
		/// Procedure list for DictionaryForm "EN_Setup".
		/// </summary>
		public FormProcedures Procedures {
			get {
				return this.procedures;
			}
		}
		
		/// <summary>
		/// Function list for DictionaryForm "EN_Setup".
		/// </summary>
		public FormFunctions Functions {
			get {
				return this.functions;
			}
		}
		
		/// <summary>
		/// Table list for DictionaryForm "EN_Setup".
		/// </summary>
		public FormTables Tables {
			get {
				return this.tables;
			}
		}
		
		/// <summary>
		/// Command list for DictionaryForm "EN_Setup".
		/// </summary>
		public FormCommands Commands {
			get {
				return this.commands;
			}
		}
		
		private EnSetupWindow _EnSetup;
		
		/// <summary>
		/// EN_Setup Window Proxy.
		/// </summary>
		[OriginalNameAttribute("EN_Setup")]
		public EnSetupWindow EnSetup {
			get {
				// The window proxy is cached for each form proxy, and Dispose does not reset it.
				if ((_EnSetup == null)) {
					_EnSetup = new EnSetupWindow();
				}
				return _EnSetup;
			}
		}
		
		/// <summary>
		/// EN_Setup Window Proxy.
		/// </summary>
		[OriginalNameAttribute("EN_Setup")]
		public class EnSetupWindow : WindowProxy {
			
			private CategoriesScrollingWindow _Categories;
			
			protected internal EnSetupWindow() : 
					base(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"]) {
			}

			/// <summary>
			/// Categories Scrolling Window Proxy.
			/// </summary>
			[OriginalNameAttribute("Categories")]
			public CategoriesScrollingWindow Categories {
				get {
					// Cached in the window proxy. The scrolling-window proxy holds no state of its
					// own, so one object serves every line.
					if ((this._Categories == null)) {
						this._Categories = new CategoriesScrollingWindow();
					}
					return this._Categories;
				}
			}
			
			/// <summary>
			/// (L) DeleteAuthority Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) DeleteAuthority")]
			public FieldWithEvents<short> LocalDeleteAuthority {
				get {
					// Each read resolves the field by name and casts it to FieldWithEvents<short>.
					// A type mismatch throws InvalidCastException.
					return ((FieldWithEvents<short>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["(L) DeleteAuthority"]));
				}
			}
			
			/// <summary>
			/// Delete Security Role ID Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Delete Security Role ID")]
			public FieldWithEvents<string> DeleteSecurityRoleId {
				get {
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Delete Security Role ID"]));
				}
			}
			
			/// <summary>
			/// Lookup Button 1 Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Lookup Button 1")]
			public PushButton LookupButton1 {
				get {
					return ((PushButton)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Lookup Button 1"]));
				}
			}
			
			/// <summary>
			/// (L) EditAuthority Field Proxy.
			/// </summary>
			[OriginalNameAttribute("(L) EditAuthority")]
			public FieldWithEvents<short> LocalEditAuthority {
				get {
					return ((FieldWithEvents<short>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["(L) EditAuthority"]));
				}
			}
			
			/// <summary>
			/// Edit Security Role ID Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Edit Security Role ID")]
			public FieldWithEvents<string> EditSecurityRoleId {
				get {
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Edit Security Role ID"]));
				}
			}
			
			/// <summary>
			/// Lookup Button 2 Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Lookup Button 2")]
			public PushButton LookupButton2 {
				get {
					return ((PushButton)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Lookup Button 2"]));
				}
			}
			
			/// <summary>
			/// OK Button Field Proxy.
			/// </summary>
			[OriginalNameAttribute("OK Button")]
			public PushButton OkButton {
				get {
					return ((PushButton)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["OK Button"]));
				}
			}
			
			/// <summary>
			/// Allow Delete Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Allow Delete")]
			public FieldWithEvents<bool> AllowDelete {
				get {
					return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Allow Delete"]));
				}
			}
			
			/// <summary>
			/// Allow Edit Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Allow Edit")]
			public FieldWithEvents<bool> AllowEdit {
				get {
					return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Allow Edit"]));
				}
			}
			
			/// <summary>
			/// Include Security Groups Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Include Security Groups")]
			public FieldWithEvents<bool> IncludeSecurityGroups {
				get {
					return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Include Security Groups"]));
				}
			}
			
			/// <summary>
			/// Require Category Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Require Category")]
			public FieldWithEvents<bool> RequireCategory {
				get {
					return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Require Category"]));
				}
			}
			
			/// <summary>
			/// Require Subcategory Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Require Subcategory")]
			public FieldWithEvents<bool> RequireSubcategory {
				get {
					return ((FieldWithEvents<bool>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Require Subcategory"]));
				}
			}
			
			/// <summary>
			/// Zoom Button Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Zoom Button")]
			public PushButton ZoomButton {
				get {
					return ((PushButton)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].Fields["Zoom Button"]));
				}
			}
		}
		
		/// <summary>
		/// Define a scrolling window Proxy for "EN_Setup"."EN_Setup"."Categories"
		/// </summary>
		[OriginalNameAttribute("Categories")]
		public class CategoriesScrollingWindow {
			
			/// <summary>
			/// Holds nothing itself. Every member reaches the dictionary scrolling window through
			/// scroll or a new name lookup.
			/// </summary>
			protected internal CategoriesScrollingWindow() {
			}

			/// <summary>
			/// Get the Dynamics scrolling window from the dictionary
			/// </summary>
			private ScrollingWindow scroll {
				// Resolved again on every access, so each event add and remove runs its own
				// lookup.
				get {
					return root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].ScrollingWindows["Categories"];
				}
			}
			
			/// <summary>
			/// LineChangeBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal {
				// The proxy keeps no handler list; add and remove go straight to the
				// ScrollingWindow the lookup returns. The Before events pass a CancelEventArgs
				// whose Cancel a handler can set, while the After events use a plain EventHandler
				// with nothing to cancel.
				add {
					this.scroll.LineChangeBeforeOriginal += value;
				}
				remove {
					this.scroll.LineChangeBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineChangeAfterOriginal event
			/// </summary>
			public event System.EventHandler LineChangeAfterOriginal {
				add {
					this.scroll.LineChangeAfterOriginal += value;
				}
				remove {
					this.scroll.LineChangeAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineDeleteBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal {
				add {
					this.scroll.LineDeleteBeforeOriginal += value;
				}
				remove {
					this.scroll.LineDeleteBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineDeleteAfterOriginal event
			/// </summary>
			public event System.EventHandler LineDeleteAfterOriginal {
				add {
					this.scroll.LineDeleteAfterOriginal += value;
				}
				remove {
					this.scroll.LineDeleteAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineFillBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineFillBeforeOriginal {
				add {
					this.scroll.LineFillBeforeOriginal += value;
				}
				remove {
					this.scroll.LineFillBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineFillAfterOriginal event
			/// </summary>
			public event System.EventHandler LineFillAfterOriginal {
				add {
					this.scroll.LineFillAfterOriginal += value;
				}
				remove {
					this.scroll.LineFillAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineInsertBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal {
				add {
					this.scroll.LineInsertBeforeOriginal += value;
				}
				remove {
					this.scroll.LineInsertBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineInsertAfterOriginal event
			/// </summary>
			public event System.EventHandler LineInsertAfterOriginal {
				add {
					this.scroll.LineInsertAfterOriginal += value;
				}
				remove {
					this.scroll.LineInsertAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineLeaveBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal {
				add {
					this.scroll.LineLeaveBeforeOriginal += value;
				}
				remove {
					this.scroll.LineLeaveBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineLeaveAfterOriginal event
			/// </summary>
			public event System.EventHandler LineLeaveAfterOriginal {
				add {
					this.scroll.LineLeaveAfterOriginal += value;
				}
				remove {
					this.scroll.LineLeaveAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineEnterBeforeOriginal event
			/// </summary>
			public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal {
				add {
					this.scroll.LineEnterBeforeOriginal += value;
				}
				remove {
					this.scroll.LineEnterBeforeOriginal -= value;
				}
			}
			
			/// <summary>
			/// LineEnterAfterOriginal event
			/// </summary>
			public event System.EventHandler LineEnterAfterOriginal {
				add {
					this.scroll.LineEnterAfterOriginal += value;
				}
				remove {
					this.scroll.LineEnterAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// Is the Categories scrolling window's data changed?
			/// </summary>
			public bool IsChanged {
				// Get and set both go straight to the scrolling window's flag. Setting it here
				// changes the value the dictionary side reads.
				get {
					return this.scroll.IsChanged;
				}
				set {
					this.scroll.IsChanged = value;
				}
			}
			
			/// <summary>
			/// Category Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Category")]
			public FieldWithEvents<string> Category {
				get {
					// The path runs form, window, ScrollingWindows["Categories"], then field, and
					// it is walked on every read.
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].ScrollingWindows["Categories"].Fields["Category"]));
				}
			}
			
			/// <summary>
			/// Subject Field Proxy.
			/// </summary>
			[OriginalNameAttribute("Subject")]
			public FieldWithEvents<string> Subject {
				get {
					return ((FieldWithEvents<string>)(root.Dictionary.Forms["EN_Setup"].Windows["EN_Setup"].ScrollingWindows["Categories"].Fields["Subject"]));
				}
			}
		}
		
		/// <summary>
		/// Procedure list for Form EN_Setup
		/// </summary>
		public class FormProcedures {
			
			protected internal FormProcedures() {
			}
		}
		
		/// <summary>
		/// Function list for Form EN_Setup
		/// </summary>
		public class FormFunctions {
			
			protected internal FormFunctions() {
			}
		}
		
		/// <summary>
		/// Table list for Form EN_Setup
		/// </summary>
		public class FormTables {
			
			private EnNotesSubcategoryTable _EnNotesSubcategory;
			
			private SySecurityMstrRoleTable _SySecurityMstrRole;
			
			private EnSetupTable _EnSetup;
			
			private EnNotesCategoryTable _EnNotesCategory;
			
			/// <summary>
			/// Each table proxy is built on first read and then reused. All of them are given
			/// "EN_Setup" as the owning form name.
			/// </summary>
			protected internal FormTables() {
			}
			
			/// <summary>
			/// EN_Notes_Subcategory Table Listing Proxy.
			/// </summary>
			[OriginalNameAttribute("EN_Notes_Subcategory")]
			public EnNotesSubcategoryTable EnNotesSubcategory {
				get {
					if ((this._EnNotesSubcategory == null)) {
						this._EnNotesSubcategory = new EnNotesSubcategoryTable("EN_Setup");
					}
					return this._EnNotesSubcategory;
				}
			}
			
			/// <summary>
			/// sySecurityMSTRRole Table Listing Proxy.
			/// </summary>
			[OriginalNameAttribute("sySecurityMSTRRole")]
			public SySecurityMstrRoleTable SySecurityMstrRole {
				get {
					if ((this._SySecurityMstrRole == null)) {
						this._SySecurityMstrRole = new SySecurityMstrRoleTable("EN_Setup");
					}
					return this._SySecurityMstrRole;
				}
			}
			
			/// <summary>
			/// EN_Setup Table Listing Proxy.
			/// </summary>
			[OriginalNameAttribute("EN_Setup")]
			public EnSetupTable EnSetup {
				get {
					if ((this._EnSetup == null)) {
						this._EnSetup = new EnSetupTable("EN_Setup");
					}
					return this._EnSetup;
				}
			}
			
			/// <summary>
			/// EN_Notes_Category Table Listing Proxy.
			/// </summary>
			[OriginalNameAttribute("EN_Notes_Category")]
			public EnNotesCategoryTable EnNotesCategory {
				get {
					if ((this._EnNotesCategory == null)) {
						this._EnNotesCategory = new EnNotesCategoryTable("EN_Setup");
					}
					return this._EnNotesCategory;
				}
			}
		}
		
		/// <summary>
		/// Command list for Form EN_Setup
		/// </summary>
		public class FormCommands {
			
			protected internal FormCommands() {
			}
		}
	}
}
