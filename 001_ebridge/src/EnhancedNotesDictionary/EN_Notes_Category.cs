/*
 * Presents the EN_Notes_Category dictionary table as a typed proxy with string Category and
 * Subject fields. Each field property fetches its field from WrappedTable by dictionary name on
 * every call, so the proxy itself caches no field objects. The table is located the first time it
 * is needed and kept for the rest of the proxy's life.
 */
using System;
using System.ComponentModel;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_Notes_Category'
	/// </summary>
	public class EnNotesCategoryTable : TableProxy
	{
		[OriginalNameAttribute("Category")]
		public FieldReadWrite<string> Category
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Category"]; }
		}
		[OriginalNameAttribute("Subject")]
		public FieldReadWrite<string> Subject
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Subject"]; }
		}
		#region ProxyBoilerplate
		public EnNotesCategoryTable Clone()
		{
			EnNotesCategoryTable clone = new EnNotesCategoryTable();
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnNotesCategoryTable Clone(TableReferenceValue arg)
		{
			EnNotesCategoryTable clone = new EnNotesCategoryTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnNotesCategoryTable(string formName)
		{
			this.formName = formName;
		}
		private EnNotesCategoryTable()
		{
		}
		private Table wrappedTable;
		protected override Table WrappedTable
		{
			get
			{
				// Only the first access performs the dictionary lookup; every later call returns
				// the cached table.
				if (this.wrappedTable == null)
				{
					if (this.formName == null)
						this.wrappedTable = root.Dictionary.Tables["EN_Notes_Category"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Notes_Category"];
				}
				return this.wrappedTable;
			}
		}
		private static EnNotesCategoryTable instance;
		[CLSCompliant(false)]
	    public static EnNotesCategoryTable _Instance
	    {
	        // Created on first access with no form name, so the shared instance always wraps the
	        // dictionary-level table.
	        get
			{
				if (instance == null)
				{
					instance = new EnNotesCategoryTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
