/*
 * Exposes the EN_WinNotes_Extension dictionary table as a typed proxy. Its fields hold a note name
 * and line sequence; creation and modification dates, times and user names; a due date; a category
 * and subcategory; text; and open parameters. Each property casts the field fetched by name from
 * WrappedTable to the FieldReadWrite of the matching .NET type. WrappedTable looks the table up
 * once, from the dictionary or from a named form, and then reuses it. Clone copies the resolved
 * table into a new proxy, and _Instance shares one dictionary-level proxy.
 */
using System;
using System.ComponentModel;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_WinNotes_Extension'
	/// </summary>
	public class EnWinNotesExtensionTable : TableProxy
	{
		[OriginalNameAttribute("Note Name")]
		public FieldReadWrite<string> NoteName
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Note Name"]; }
		}
		[OriginalNameAttribute("Line Item Sequence")]
		public FieldReadWrite<int> LineItemSequence
		{
			get { return (FieldReadWrite<int>)this.WrappedTable.Fields["Line Item Sequence"]; }
		}
		[OriginalNameAttribute("Date")]
		public FieldReadWrite<System.DateTime> Date
		{
			// Date values come back as System.DateTime; the cast fails with InvalidCastException
			// if the dictionary field is not a DateTime accessor.
			get { return (FieldReadWrite<System.DateTime>)this.WrappedTable.Fields["Date"]; }
		}
		[OriginalNameAttribute("Time")]
		public FieldReadWrite<System.DateTime> Time
		{
			// Time is a separate DateTime-typed field from Date, and the proxy does not combine
			// the two.
			get { return (FieldReadWrite<System.DateTime>)this.WrappedTable.Fields["Time"]; }
		}
		[OriginalNameAttribute("User Name")]
		public FieldReadWrite<string> UserName
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["User Name"]; }
		}
		[OriginalNameAttribute("Modified Date")]
		public FieldReadWrite<System.DateTime> ModifiedDate
		{
			// Modified Date and Modified Time are split in the same way as Date and Time.
			get { return (FieldReadWrite<System.DateTime>)this.WrappedTable.Fields["Modified Date"]; }
		}
		[OriginalNameAttribute("Modified Time")]
		public FieldReadWrite<System.DateTime> ModifiedTime
		{
			get { return (FieldReadWrite<System.DateTime>)this.WrappedTable.Fields["Modified Time"]; }
		}
		[OriginalNameAttribute("Modified User Name")]
		public FieldReadWrite<string> ModifiedUserName
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Modified User Name"]; }
		}
		[OriginalNameAttribute("Due Date")]
		public FieldReadWrite<System.DateTime> DueDate
		{
			get { return (FieldReadWrite<System.DateTime>)this.WrappedTable.Fields["Due Date"]; }
		}
		[OriginalNameAttribute("Category")]
		public FieldReadWrite<string> Category
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Category"]; }
		}
		[OriginalNameAttribute("Subcategory")]
		public FieldReadWrite<string> Subcategory
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Subcategory"]; }
		}
		[OriginalNameAttribute("Text Field")]
		public FieldReadWrite<string> TextField
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Text Field"]; }
		}
		[OriginalNameAttribute("Open Parms")]
		public FieldReadWrite<string> OpenParms
		{
			// Open Parms is exposed as a plain string, with no parsing in the proxy.
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Open Parms"]; }
		}
		#region ProxyBoilerplate
		public EnWinNotesExtensionTable Clone()
		{
			EnWinNotesExtensionTable clone = new EnWinNotesExtensionTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnWinNotesExtensionTable Clone(TableReferenceValue arg)
		{
			EnWinNotesExtensionTable clone = new EnWinNotesExtensionTable();
			// The TableReferenceValue argument is passed unchanged to the wrapped table's Clone
			// overload, and the result becomes the new proxy's table.
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnWinNotesExtensionTable(string formName)
		{
			this.formName = formName;
		}
		private EnWinNotesExtensionTable()
		{
		}
		private Table wrappedTable;
		protected override Table WrappedTable
		{
			get
			{
				if (this.wrappedTable == null)
				{
					if (this.formName == null)
						this.wrappedTable = root.Dictionary.Tables["EN_WinNotes_Extension"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_WinNotes_Extension"];
				}
				return this.wrappedTable;
			}
		}
		private static EnWinNotesExtensionTable instance;
		[CLSCompliant(false)]
	    public static EnWinNotesExtensionTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnWinNotesExtensionTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
