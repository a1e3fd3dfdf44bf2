/*
 * Provides typed access to the EN_WinNotes_Task dictionary table: a string Note Name, an int Line
 * Item Sequence, a decimal Record Number and a string User Name. Field properties read through
 * WrappedTable, which resolves the table once by name, from the dictionary or from a named form,
 * and caches it. Clone creates a proxy holding a copy of that table. _Instance returns one lazily
 * created dictionary-level proxy.
 */
using System;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_WinNotes_Task'
	/// </summary>
	public class EnWinNotesTaskTable : TableProxy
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
		[OriginalNameAttribute("Record Number")]
		public FieldReadWrite<decimal> RecordNumber
		{
			// Record Number is typed decimal; reading it casts the named field to
			// FieldReadWrite<decimal>, which throws InvalidCastException on a type mismatch.
			get { return (FieldReadWrite<decimal>)this.WrappedTable.Fields["Record Number"]; }
		}
		[OriginalNameAttribute("User Name")]
		public FieldReadWrite<string> UserName
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["User Name"]; }
		}
		#region ProxyBoilerplate
		public EnWinNotesTaskTable Clone()
		{
			EnWinNotesTaskTable clone = new EnWinNotesTaskTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			// The new proxy is returned with its table already set, so it never consults formName.
			return clone;
		}
		public EnWinNotesTaskTable Clone(TableReferenceValue arg)
		{
			EnWinNotesTaskTable clone = new EnWinNotesTaskTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnWinNotesTaskTable(string formName)
		{
			this.formName = formName;
		}
		private EnWinNotesTaskTable()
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
						this.wrappedTable = root.Dictionary.Tables["EN_WinNotes_Task"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_WinNotes_Task"];
				}
				return this.wrappedTable;
			}
		}
		private static EnWinNotesTaskTable instance;
		[CLSCompliant(false)]
	    public static EnWinNotesTaskTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnWinNotesTaskTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
