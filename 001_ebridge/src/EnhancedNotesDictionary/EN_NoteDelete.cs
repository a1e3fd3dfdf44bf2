/*
 * Wraps the EN_NoteDelete dictionary table so .NET code can read and write its decimal Note Index
 * field. The table behind the proxy is resolved once, on first use, either from the dictionary or
 * from a named form. Clone hands a copy of that resolved table to a fresh proxy.
 */
using System;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_NoteDelete'
	/// </summary>
	public class EnNoteDeleteTable : TableProxy
	{
		[OriginalNameAttribute("Note Index")]
		public FieldReadWrite<decimal> NoteIndex
		{
			get { return (FieldReadWrite<decimal>)this.WrappedTable.Fields["Note Index"]; }
		}
		#region ProxyBoilerplate
		public EnNoteDeleteTable Clone()
		{
			EnNoteDeleteTable clone = new EnNoteDeleteTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnNoteDeleteTable Clone(TableReferenceValue arg)
		{
			EnNoteDeleteTable clone = new EnNoteDeleteTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnNoteDeleteTable(string formName)
		{
			this.formName = formName;
		}
		private EnNoteDeleteTable()
		{
		}
		private Table wrappedTable;
		protected override Table WrappedTable
		{
			get
			{
				if (this.wrappedTable == null)
				{
					// A null formName, as with _Instance and clones, selects the dictionary-wide
					// table; otherwise the table is taken from the named form.
					if (this.formName == null)
						this.wrappedTable = root.Dictionary.Tables["EN_NoteDelete"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_NoteDelete"];
				}
				return this.wrappedTable;
			}
		}
		private static EnNoteDeleteTable instance;
		[CLSCompliant(false)]
	    public static EnNoteDeleteTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnNoteDeleteTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
