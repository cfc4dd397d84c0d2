/*
 * Gives the Wizard control three design-time verbs, New Page, Reset Size and About, whose handlers
 * pass the designed control to WizardPageDesignerUtility; New Page and Reset Size first fetch the
 * designer host from the designer's services.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
namespace Bridatia.Wizard.Design
{
	/// <summary>
	/// Represents the designer for the <see cref="Wizard"/> control.
	/// </summary>
	public class WizardDesigner : ParentControlDesigner
	{
		/// <summary>
		/// Built on the first read of Verbs and reused afterwards, so each read returns the same
		/// verbs.
		/// </summary>
		private DesignerVerbCollection verbCollection;

		/// <summary>
		/// Gets the design-time verbs supported by the designer.
		/// </summary>
		/// <value>The verbs.</value>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (verbCollection == null)
				{
					verbCollection = new DesignerVerbCollection(new DesignerVerb[]{
						new DesignerVerb("New Page...", new EventHandler(OnVerbNewPage)),
						new DesignerVerb("Reset Size", new EventHandler(OnVerbResetSize)),
						new DesignerVerb("About...", new EventHandler(OnVerbAbout))});
				}

				return verbCollection;
			}
		}

		private void OnVerbNewPage(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			// With no designer host available, the verb does nothing.
			if (host != null)
			{
				WizardPageDesignerUtility.NewPage(host, Control);
			}
		}

		private void OnVerbResetSize(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				WizardPageDesignerUtility.ResetSize(host, Control);
			}
		}

		private void OnVerbAbout(object sender, EventArgs e)
		{
			WizardPageDesignerUtility.About(Control);
		}
	}
}
