using System;
using System.ComponentModel;
using System.Configuration.Install;

namespace Bridatia.Install
{
	/// <summary>
	/// Allows user to create custom toolbox installer by editing.
	/// </summary>
	/// <remarks>You should change ToolboxInstaller base class to the
	/// your own class as shown below:
	/// <code>
	/// [RunInstaller(true)]
	/// public class CustomInstaller : ToolboxInstaller
	/// </code>
	/// </remarks>
	[RunInstaller(true)]
	public class CustomInstaller : ToolboxInstaller
	{
		/// <summary>
		/// RunInstaller(true) makes this the installer that gets run, while ToolboxInstaller and
		/// BaseInstaller are marked false.
		/// </summary>
		public CustomInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();

			ToolboxTab myToolboxTab = new ToolboxTab(); // create toolbox tab
			ToolboxItem myToolboxItem = new ToolboxItem(); // create toolbox item

			ToolboxTabs.Add(myToolboxTab);
			// VS2003 selects the VisualStudio.DTE.7.1 ProgID in GetDTE.
			Version = VSVersion.VS2003; // change uncommon properties if required 

			myToolboxTab.Alias = "Bridatia"; // init properties
			myToolboxTab.ToolboxItems.Add(myToolboxItem);

			myToolboxItem.Alias = "Wizard";
			// The path is relative and is combined with TargetDir at install time, giving
			// TargetDir\bin\Bridatia.Wizard.dll.
			myToolboxItem.Path = @"bin\Bridatia.Wizard.dll";
		}

		private System.ComponentModel.Container components = null;

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
