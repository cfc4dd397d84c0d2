/*
 * Routes the installer lifecycle into two overridable hooks. Install runs the base step and then
 * DoInstall, while Rollback and Uninstall both run the base step and then DoUninstall, so
 * subclasses write one removal routine for both cases.
 */
using System.Configuration.Install;
using System.ComponentModel;

namespace Bridatia.Install
{
	/// <summary>
	/// This is a base installer that contains all logic.
	/// </summary>
	[ToolboxItem(false)]
	[RunInstaller(false)]
	public class BaseInstaller : System.Configuration.Install.Installer
	{
		public BaseInstaller()
		{
		}

		[Browsable(false)]
		public string TargetDir
		{
			get
			{
				if (Context != null)
				{
					// Reads the targetDir parameter of the installer context, and returns null
					// when there is no context or no such parameter.
					return Context.Parameters["targetDir"];
				}
				return null;
			}
		}

		public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install (stateSaver);
			DoInstall(stateSaver);
		}

		public override void Rollback(System.Collections.IDictionary savedState)
		{
			base.Rollback (savedState);
			DoUninstall(savedState);
		}

		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall (savedState);
			DoUninstall(savedState);
		}

		protected virtual void DoInstall(System.Collections.IDictionary stateSaver)
		{
		}

		protected virtual void DoUninstall(System.Collections.IDictionary savedState)
		{
		}
	}
}
