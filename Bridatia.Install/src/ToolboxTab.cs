/*
 * Describes one toolbox tab: its Alias, used to find or create the tab, and the items placed on
 * it, which the designer serializes by content.
 */
using System;
using System.ComponentModel;

namespace Bridatia.Install
{
	/// <summary>
	/// Represents Visual Studio toolbox tab
	/// </summary>
	[Serializable]
    [ToolboxItem(false)]
	[DesignTimeVisible(false)]
    public class ToolboxTab : Component
	{
		private string alias;
		private ToolboxItemCollection toolboxItems = new ToolboxItemCollection();

		public string Alias
		{
			get
			{
				return alias;
			}
			set
			{
				alias = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolboxItemCollection ToolboxItems 
		{
			get { return toolboxItems;}
		}
	}
}
