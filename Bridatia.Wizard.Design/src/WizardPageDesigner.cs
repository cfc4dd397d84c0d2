/*
 * Supplies the design-time verbs for a wizard page: next and back navigation, adding a page,
 * resetting the size, creating controls for the page kind, and an about box. The verbs are built
 * lazily the first time Verbs is read, and each handler passes the work to
 * WizardPageDesignerUtility with the page's wizard, the page or its parent. Initialize subscribes
 * to component change notifications and Dispose removes them. Each notification recomputes which
 * navigation verbs are enabled.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
namespace Bridatia.Wizard.Design
{
	/// <summary>
	/// Represents the designer for the <see cref="WizardPage"/> component.
	/// </summary>
	public class WizardPageDesigner : ParentControlDesigner
	{
		/// <summary>
		/// Stays null until the Verbs getter first runs; UpdateEnabled checks it to know the verb
		/// fields below have been assigned.
		/// </summary>
		private DesignerVerbCollection verbCollection;

		private DesignerVerb nextPageVerb;
		private DesignerVerb backPageVerb;
		private DesignerVerb newPageVerb;
		private DesignerVerb resetSizeVerb;
		private DesignerVerb createControlsVerb;
		private DesignerVerb aboutVerb;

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
					nextPageVerb = new DesignerVerb("Next Page", new EventHandler(OnVerbNextPage));
					backPageVerb = new DesignerVerb("Back Page", new EventHandler(OnVerbBackPage));
					newPageVerb = new DesignerVerb("New Page...", new EventHandler(OnVerbNewPage));
					resetSizeVerb = new DesignerVerb("Reset Size", new EventHandler(OnVerbResetSize));
					createControlsVerb = new DesignerVerb("Create Controls", new EventHandler(OnVerbCreateControls));
					aboutVerb = new DesignerVerb("About...", new EventHandler(OnVerbAbout));

					// The collection keeps this array's order, so Create Controls comes first.
					verbCollection = new DesignerVerbCollection(new DesignerVerb[]{
					                                                	createControlsVerb, nextPageVerb, backPageVerb, newPageVerb, resetSizeVerb, aboutVerb});
				}

				return verbCollection;
			}
		}

		private void UpdateEnabled()
		{
			if (verbCollection != null)
			{
				WizardPage page = Control as WizardPage;
				if (page != null)
				{
					// With three pages, indexes 0 and 1 enable Next, and at index 2 the test 2 < 2
					// fails. With no pages, 0 < -1 fails and Next stays disabled.
					nextPageVerb.Enabled = page.Wizard.SelectedPageIndex < page.Wizard.Pages.Count - 1;
					// Back Page is enabled only while the selected index is above the first page.
					backPageVerb.Enabled = page.Wizard.SelectedPageIndex > 0;
				}
			}
		}

		private void OnVerbNextPage(object sender, EventArgs e)
		{
			WizardPage page = Control as WizardPage;
			if (page != null)
			{
				WizardPageDesignerUtility.NextPage(page.Wizard);
			}
		}

		private void OnVerbBackPage(object sender, EventArgs e)
		{
			WizardPage page = Control as WizardPage;
			if (page != null)
			{
				WizardPageDesignerUtility.BackPage(page.Wizard);
			}
		}

		private void OnVerbCreateControls(object sender, System.EventArgs e)
		{
			WizardPage page = Control as WizardPage;
			if (page != null)
			{
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null)
				{
					// Passes this page's own PageKind so the generated controls match the page
					// type.
					WizardPageDesignerUtility.CreateControls(host, Control, page.PageKind);
				}
			}
		}

		private void OnVerbNewPage(object sender, EventArgs e)
		{
			if (Control is WizardPage)
			{
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null)
				{
					// The new page goes to Control.Parent, the container holding this page, not to
					// the page itself.
					WizardPageDesignerUtility.NewPage(host, Control.Parent);
				}
			}
		}

		private void OnVerbResetSize(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				// Works on the parent container rather than on this page.
				WizardPageDesignerUtility.ResetSize(host, Control.Parent);
			}
		}

		private void OnVerbAbout(object sender, EventArgs e)
		{
			WizardPageDesignerUtility.About(Control.Parent);
		}
		
		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">The <see cref="T:System.ComponentModel.IComponent"></see> to associate with the designer.</param>
		/// <exception cref="T:System.ArgumentNullException">component is null.</exception>
		/// <exception cref="T:System.InvalidOperationException">The designer has already been initialized.</exception>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			// Must run first: the base call attaches the component, and GetService below resolves
			// through that component's site.
			base.Initialize(component);

			IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (service != null)
			{
				service.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
				service.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
			}
		}

		/// <summary>
		/// Releases the resources used by the designer and stops listening to component changes.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (service != null)
				{
					// Removing with fresh delegate instances still detaches the handlers, because
					// delegate equality compares the target and the method.
					service.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
					service.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
				}
			}
			base.Dispose(disposing);
		}

		private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			// Re-evaluates both navigation verbs so that a change of selected index or page count
			// is reflected at once.
			UpdateEnabled();
		}

		private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
		{
			// Runs before the change is applied as well, so the enabled state is refreshed on both
			// sides of an edit.
			UpdateEnabled();
		}
	}
}
