/*
 * Gives .NET code typed access to the EN_AllowSwitch dictionary table through a string Key field
 * and a boolean Enabled field. Every field read goes through WrappedTable, which finds the table
 * by name on first use and caches it. Proxies from _Instance bind to the dictionary-level table,
 * while ones built with a form name bind to that form's table.
 */
using System;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary
{
	/// <summary>
	/// Table 'EN_AllowSwitch'
	/// </summary>
	public class EnAllowSwitchTable : TableProxy
	{
		[OriginalNameAttribute("Key")]
		public FieldReadWrite<string> Key_
		{
			get { return (FieldReadWrite<string>)this.WrappedTable.Fields["Key"]; }
		}
		[OriginalNameAttribute("Enabled")]
		public FieldReadWrite<bool> Enabled
		{
			get { return (FieldReadWrite<bool>)this.WrappedTable.Fields["Enabled"]; }
		}
		#region ProxyBoilerplate
		public EnAllowSwitchTable Clone()
		{
			EnAllowSwitchTable clone = new EnAllowSwitchTable();
			// Reading WrappedTable here resolves this proxy's table first. The clone therefore
			// gets a copy of the same table and never looks the table up itself.
			clone.wrappedTable = this.WrappedTable.Clone();
			return clone;
		}
		public EnAllowSwitchTable Clone(TableReferenceValue arg)
		{
			EnAllowSwitchTable clone = new EnAllowSwitchTable();
			clone.wrappedTable = this.WrappedTable.Clone(arg);
			return clone;
		}
		private string formName;
		internal EnAllowSwitchTable(string formName)
		{
			this.formName = formName;
		}
		private EnAllowSwitchTable()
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
						this.wrappedTable = root.Dictionary.Tables["EN_AllowSwitch"];
					else
						this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_AllowSwitch"];
				}
				return this.wrappedTable;
			}
		}
		private static EnAllowSwitchTable instance;
		[CLSCompliant(false)]
	    public static EnAllowSwitchTable _Instance
	    {
	        get
			{
				if (instance == null)
				{
					instance = new EnAllowSwitchTable();
				}
				return instance;
			}
	    }
		#endregion
	}
}
