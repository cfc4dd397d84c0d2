/*
 * Adds and removes Visual Studio toolbox tabs and items through the EnvDTE automation model. Each
 * run starts a Visual Studio instance of the configured version, walks the configured ToolboxTabs
 * and their ToolboxItems, and quits that instance in a finally block. Install writes markers into
 * the installer state, keyed by "T" or "I" plus the alias: 1 if the tab or item already existed, 0
 * if it was added. Uninstall and rollback read those markers so that they delete only what this
 * installer created.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using EnvDTE;

namespace Bridatia.Install
{
	/// <summary>
	/// Installs toolbox tabs and items into Visual Studio.
	/// </summary>
	[ToolboxItem(true)]
	[RunInstaller(false)]
	public class ToolboxInstaller : BaseInstaller
	{
		public ToolboxInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}
        
		private IContainer components = null;
		private ToolboxTabCollection toolboxTabCollection = new ToolboxTabCollection();
		/// <summary>
		/// Defaults to VS2002, which matches the DefaultValue attribute on Version.
		/// </summary>
		private VSVersion version = VSVersion.VS2002;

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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolboxTabCollection ToolboxTabs
		{
			get { return toolboxTabCollection;}
		}

		[DefaultValue(VSVersion.VS2002)]
		public VSVersion Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		private DTE GetDTE()
		{
			string version = null;
			// Maps the enum to the suffix of the DTE ProgID. Any value other than the two known
			// cases falls back to "7".
			switch (this.Version)
			{
				case VSVersion.VS2002:
					version = "7";
				    break;
				case VSVersion.VS2003:
					       version = "7.1";
				break;
				default:
					       version = "7";
				break;
			}
			// For example, VS2003 gives the ProgID VisualStudio.DTE.7.1. A null type means that
			// version is not registered.
			Type type = Type.GetTypeFromProgID("VisualStudio.DTE." + version);
			if (type == null)
			{
				throw new InstallException("Visual Studio not found.");
			}
			return (DTE)Activator.CreateInstance(type);
		}

		private ToolBox GetToolBox(DTE dte)
		{
			// Gets the toolbox window by its kind constant and casts its automation object to
			// ToolBox.
			return (ToolBox)dte.Windows.Item(Constants.vsWindowKindToolbox).Object;
		}

		protected override void DoInstall(IDictionary stateSaver)
		{
			DTE dte =  GetDTE();
			try
			{
				ToolBox tb = GetToolBox(dte);

				for (int i = 0; i < this.ToolboxTabs.Count; ++i)
				{
					ToolBoxTab myTab = FindTab(tb.ToolBoxTabs, this.ToolboxTabs[i].Alias);
					if (myTab != null)
					{
						// A marker of 1 records that the tab existed beforehand, so uninstall
						// leaves it in place.
						stateSaver["T" + this.ToolboxTabs[i].Alias] = 1;
					}
					else 
					{
						stateSaver["T" + this.ToolboxTabs[i].Alias] = 0;
						myTab = tb.ToolBoxTabs.Add(this.ToolboxTabs[i].Alias);
						if (myTab == null)
						{
							throw new InstallException(string.Format("Toolbox tab {0} installation failed.", 
								this.ToolboxTabs[i].Alias));
						}
					}

					// Opens the properties window, activates the tab and selects its first item
					// before the item lookups and adds on that tab.
					dte.ExecuteCommand("View.PropertiesWindow", "");
					myTab.Activate();
					myTab.ToolBoxItems.Item(1).Select();

					for (int j = 0; j < this.ToolboxTabs[i].ToolboxItems.Count; ++j)
					{
						ToolBoxItem tbi = FindItem(myTab.ToolBoxItems, this.ToolboxTabs[i].ToolboxItems[j].Alias);
						if (tbi != null)
						{
							stateSaver["I" + this.ToolboxTabs[i].ToolboxItems[j].Alias] = 1;
						}
						else
						{
							stateSaver["I" + this.ToolboxTabs[i].ToolboxItems[j].Alias] = 0;
							// Joins the relative item path with TargetDir; for example,
							// bin\Bridatia.Wizard.dll lands under the target directory.
							stateSaver["Path"] = Path.Combine(TargetDir, this.ToolboxTabs[i].ToolboxItems[j].Path);
							int count = myTab.ToolBoxItems.Count;
							myTab.ToolBoxItems.Add(this.ToolboxTabs[i].ToolboxItems[j].Alias,
								Path.Combine(TargetDir, this.ToolboxTabs[i].ToolboxItems[j].Path), 
								vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
							// Success is judged by the item count growing, because an unchanged
							// count means nothing was added.
							if (myTab.ToolBoxItems.Count == count)
							{
								throw new InstallException(string.Format("Toolbox item {0} installation failed.", 
									this.ToolboxTabs[i].ToolboxItems[j].Alias));
							}
						}
					}
				}
			}
			finally
			{
				// Runs even when installation throws, closing the Visual Studio instance that
				// GetDTE started.
				dte.Quit();
			}
		}

		protected override void DoUninstall(IDictionary savedState)
		{
			DTE dte = GetDTE();
			try
			{
				ToolBox tb = GetToolBox(dte);

				for (int i = 0; i < this.ToolboxTabs.Count; ++i)
				{
					ToolBoxTab myTab = FindTab(tb.ToolBoxTabs, this.ToolboxTabs[i].Alias);
					if (myTab != null)
					{
						dte.ExecuteCommand("View.PropertiesWindow", "");
						myTab.Activate();
						myTab.ToolBoxItems.Item(1).Select();
						for (int j = 0; j < this.ToolboxTabs[i].ToolboxItems.Count; ++j)
						{
							// Only items this install added are deleted. An item has no entry in
							// savedState when a failed install never reached it.
							if (object.Equals(savedState["I" + this.ToolboxTabs[i].ToolboxItems[j].Alias], 0))
							{
								ToolBoxItem tbi = FindItem(myTab.ToolBoxItems, this.ToolboxTabs[i].ToolboxItems[j].Alias);
								if (tbi != null)
								{
									tbi.Delete();
								}
							}
						}

						// The tab is removed only when a single item remains and install recorded
						// the tab as added (0). A tab with no marker is kept.
						if (myTab.ToolBoxItems.Count == 1 && object.Equals(savedState["T" + this.ToolboxTabs[i].Alias], 0))
						{
							myTab.Delete();
						}
					}
				}
			}
			finally
			{
				dte.Quit();
			}
		}

		private ToolBoxTab FindTab(ToolBoxTabs tabs, string name)
		{
			try
			{
				// Item throws ArgumentException for an unknown name, and that case becomes null so
				// callers can test for absence; FindItem below does the same for items.
				return tabs.Item(name);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		private ToolBoxItem FindItem(ToolBoxItems items, string name)
		{
			try
			{
				return items.Item(name);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
