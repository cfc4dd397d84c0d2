/*
 * Holds the alias and relative library path of one toolbox item. ToolboxInstaller finds items by
 * Alias and adds the file at Path combined with TargetDir.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;

namespace Bridatia.Install
{
	/// <summary>
	/// Represents Visual Studio Toolbox item
	/// </summary>
	[Serializable]
    [ToolboxItem(false)]
	[DesignTimeVisible(false)]
    public class ToolboxItem : Component
	{
		private string alias;
		private string path;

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

		[Description("A relative path to the component library. The result path will be combined with TargetDir.")]
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}
	}
}
