/*
 * Maps the EN_Notes_Notified dictionary table to a decimal Note Index, an int Line Item Sequence
 * and a string Text Field. Each property casts the named field of the wrapped table to its generic
 * accessor. The wrapped table is resolved lazily from the dictionary or from a named form. Clones
 * carry a copy of the resolved table rather than a form name.
 */
using System;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_Notes_Notified'
	/// </summary>
	public class EnNotesNotifiedTable : TableProxy
	{
		[OriginalNameAttribute("Note Index")]
		public FieldReadWrite<decimal> NoteIndex
		{
			get { return (FieldReadWrite<decimal>)this.WrappedTable.Fields["Note Index"]; }
		}
		[OriginalNameAttribute("Line Item Sequence")]
		public FieldReadWrite<int> LineItemSequence
		{
			// The cast must match the field's stored type; if the field is not a
			// FieldReadWrite<int>, the first read throws InvalidCastException.
			get { return (FieldReadWrite<int>)this.WrappedTable.Fields["Line Item Sequence"]; }
		}
		[OriginalNameAttribute("Text Field")]
		public FieldReadWrite<string> TextField
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Text Field"]; }
		}
		#region ProxyBoilerplate
		public EnNotesNotifiedTable Clone()
		{
			EnNotesNotifiedTable clone = new EnNotesNotifiedTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnNotesNotifiedTable Clone(TableReferenceValue arg)
		{
			EnNotesNotifiedTable clone = new EnNotesNotifiedTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		/// <summary>
		/// Used within this assembly to bind the proxy to the form named formName; the lookup waits
		/// until WrappedTable is first read.
		/// </summary>
		internal EnNotesNotifiedTable(string formName)
		{
			this.formName = formName;
		}
		private EnNotesNotifiedTable()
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
						this.wrappedTable = root.Dictionary.Tables["EN_Notes_Notified"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Notes_Notified"];
				}
				return this.wrappedTable;
			}
		}
		private static EnNotesNotifiedTable instance;
		[CLSCompliant(false)]
	    public static EnNotesNotifiedTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnNotesNotifiedTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
