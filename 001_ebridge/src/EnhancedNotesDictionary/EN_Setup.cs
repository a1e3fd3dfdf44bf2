/*
 * Gives typed access to the EN_Setup dictionary table: a string Key, flags and role IDs for
 * allowing deletes and edits, a flag for including security groups, and flags for requiring a
 * category and a subcategory. Each property reads its field by dictionary name through
 * WrappedTable. WrappedTable resolves the table on first use, from the dictionary or from a named
 * form, and caches it. _Instance supplies one shared proxy on the dictionary-level table.
 */
using System;
using System.ComponentModel;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_Setup'
	/// </summary>
	public class EnSetupTable : TableProxy
	{
		[OriginalNameAttribute("Key")]
		public FieldReadWrite<string> Key_
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Key"]; }
		}
		[OriginalNameAttribute("Allow Delete")]
		public FieldReadWrite<bool> AllowDelete
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Allow Delete"]; }
		}
		/// <summary>
		/// The proxy stores and returns the role ID as given, without checking it.
		/// </summary>
		[OriginalNameAttribute("Delete Security Role ID")]
		public FieldReadWrite<string> DeleteSecurityRoleId
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Delete Security Role ID"]; }
		}
		[OriginalNameAttribute("Allow Edit")]
		public FieldReadWrite<bool> AllowEdit
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Allow Edit"]; }
		}
		[OriginalNameAttribute("Edit Security Role ID")]
		public FieldReadWrite<string> EditSecurityRoleId
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Edit Security Role ID"]; }
		}
		[OriginalNameAttribute("Include Security Groups")]
		public FieldReadWrite<bool> IncludeSecurityGroups
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Include Security Groups"]; }
		}
		[OriginalNameAttribute("Require Category")]
		public FieldReadWrite<bool> RequireCategory
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Require Category"]; }
		}
		[OriginalNameAttribute("Require Subcategory")]
		public FieldReadWrite<bool> RequireSubcategory
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Require Subcategory"]; }
		}
		#region ProxyBoilerplate
		public EnSetupTable Clone()
		{
			EnSetupTable clone = new EnSetupTable();
			// The clone receives a copy of this proxy's table with formName left null; because
			// wrappedTable is already set, its own getter never does a lookup.
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnSetupTable Clone(TableReferenceValue arg)
		{
			EnSetupTable clone = new EnSetupTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnSetupTable(string formName)
		{
			this.formName = formName;
		}
		private EnSetupTable()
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
						this.wrappedTable = root.Dictionary.Tables["EN_Setup"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Setup"];
				}
				return this.wrappedTable;
			}
		}
		private static EnSetupTable instance;
		[CLSCompliant(false)]
	    public static EnSetupTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					// Built with the private constructor, so the shared instance wraps the
					// dictionary-level EN_Setup table rather than any form's copy.
					instance = new EnSetupTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
