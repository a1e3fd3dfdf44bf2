/*
 * Wraps the EN_WinNotes_Notified dictionary table with typed accessors for a string Note Name, an
 * int Line Item Sequence and a string Text Field. The underlying table is found lazily through
 * WrappedTable. It comes from the dictionary itself when no form name is set and from the named
 * form otherwise, and the result is cached in wrappedTable.
 */
using System;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_WinNotes_Notified'
	/// </summary>
	public class EnWinNotesNotifiedTable : TableProxy
	{
		[OriginalNameAttribute("Note Name")]
		public FieldReadWrite<string> NoteName
		{
			// Holds the note name as a string, whereas EN_Notes_Notified exposes a decimal Note
			// Index.
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Note Name"]; }
		}
		[OriginalNameAttribute("Line Item Sequence")]
		public FieldReadWrite<int> LineItemSequence
		{
			get { return (FieldReadWrite<int>)this.WrappedTable.Fields["Line Item Sequence"]; }
		}
		[OriginalNameAttribute("Text Field")]
		public FieldReadWrite<string> TextField
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Text Field"]; }
		}
		#region ProxyBoilerplate
		public EnWinNotesNotifiedTable Clone()
		{
			EnWinNotesNotifiedTable clone = new EnWinNotesNotifiedTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnWinNotesNotifiedTable Clone(TableReferenceValue arg)
		{
			EnWinNotesNotifiedTable clone = new EnWinNotesNotifiedTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnWinNotesNotifiedTable(string formName)
		{
			this.formName = formName;
		}
		/// <summary>
		/// Used by _Instance and by both Clone methods. With formName left null, a later lookup
		/// uses the dictionary-level table, though clones never perform one.
		/// </summary>
		private EnWinNotesNotifiedTable()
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
						this.wrappedTable = root.Dictionary.Tables["EN_WinNotes_Notified"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_WinNotes_Notified"];
				}
				return this.wrappedTable;
			}
		}
		private static EnWinNotesNotifiedTable instance;
		[CLSCompliant(false)]
	    public static EnWinNotesNotifiedTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnWinNotesNotifiedTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
