using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Bridatia.Wizard.Design
{
	/// <summary>
	/// Carries out the design-time verbs of the <see cref="Wizard"/> and <see cref="WizardPage"/> designers.
	/// </summary>
	public sealed class WizardPageDesignerUtility
	{
		private WizardPageDesignerUtility()
		{
		}

		/// <summary>
		/// Selects the next page of the wizard, hidden pages included.
		/// </summary>
		/// <param name="wizard">The wizard.</param>
		public static void NextPage(Wizard wizard)
		{
			SelectPage(wizard, true);
		}

		/// <summary>
		/// Selects the previous page of the wizard, hidden pages included.
		/// </summary>
		/// <param name="wizard">The wizard.</param>
		public static void BackPage(Wizard wizard)
		{
			SelectPage(wizard, false);
		}

		private static void SelectPage(Wizard wizard, bool goForward)
		{
			// The change notifications let every page designer refresh its verbs.
			IComponentChangeService service = (IComponentChangeService) wizard.Site.GetService(typeof(IComponentChangeService));
			MemberDescriptor member = TypeDescriptor.GetProperties(wizard)["SelectedPage"];
			service.OnComponentChanging(wizard, member);
			wizard.SelectNextPage(goForward, false);
			service.OnComponentChanged(wizard, member, null, null);
		}

		/// <summary>
		/// Asks for the kind of a new page, then adds it to the wizard and selects it.
		/// </summary>
		/// <param name="host">The designer host that creates the page.</param>
		/// <param name="control">The wizard.</param>
		public static void NewPage(IDesignerHost host, Control control)
		{
			Wizard wizard = (Wizard) control;
			WizardPageKind pageKind;
			bool createControls;
			if (WizardPageKindPicker.Execute(wizard, out pageKind, out createControls))
			{
				DesignerTransaction transaction = host.CreateTransaction("New Page");
				try
				{
					IComponentChangeService service = (IComponentChangeService) host.GetService(typeof(IComponentChangeService));
					MemberDescriptor member = TypeDescriptor.GetProperties(wizard)["Pages"];
					service.OnComponentChanging(wizard, member);
					WizardPage page = (WizardPage) host.CreateComponent(typeof(WizardPage));
					page.PageKind = pageKind;
					wizard.Pages.Add(page);
					wizard.SelectedPage = page;
					if (createControls)
					{
						CreateControls(host, page, pageKind);
					}
					service.OnComponentChanged(wizard, member, null, null);
				}
				catch
				{
					transaction.Cancel();
					throw;
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Adds the standard controls of a page kind to the page: a title and a text.
		/// </summary>
		/// <param name="host">The designer host that creates the controls.</param>
		/// <param name="page">The page.</param>
		/// <param name="kind">The kind of the page; <see cref="WizardPageKind.Custom"/> adds nothing.</param>
		public static void CreateControls(IDesignerHost host, Control page, WizardPageKind kind)
		{
			if (kind == WizardPageKind.Custom)
			{
				return;
			}
			IComponentChangeService service = (IComponentChangeService) host.GetService(typeof(IComponentChangeService));
			MemberDescriptor member = TypeDescriptor.GetProperties(page)["Controls"];
			service.OnComponentChanging(page, member);
			Label title = (Label) host.CreateComponent(typeof(Label));
			Label text = (Label) host.CreateComponent(typeof(Label));
			if (kind == WizardPageKind.Welcome || kind == WizardPageKind.Completion)
			{
				// Welcome and Completion pages carry a title above the text.
				title.Bounds = new Rectangle(16, 16, 448, 40);
				text.Bounds = new Rectangle(16, 64, 448, 240);
				if (kind == WizardPageKind.Welcome)
				{
					title.Text = "Welcome to the Wizard";
					text.Text = "This wizard helps you through the task. To continue, click Next.";
				}
				else
				{
					title.Text = "Completing the Wizard";
					text.Text = "You have successfully completed the wizard. To close it, click Finish.";
				}
			}
			else
			{
				// Normal and Interior pages carry a header: a title and a subtitle below it.
				title.Bounds = new Rectangle(16, 8, 448, 16);
				title.Text = "Title";
				text.Bounds = new Rectangle(32, 24, 432, 32);
				text.Text = "Subtitle";
			}
			page.Controls.Add(title);
			page.Controls.Add(text);
			service.OnComponentChanged(page, member, null, null);
		}

		/// <summary>
		/// Sets the size of the wizard back to <see cref="Wizard.DEFAULT_SIZE"/>.
		/// </summary>
		/// <param name="host">The designer host.</param>
		/// <param name="wizard">The wizard.</param>
		public static void ResetSize(IDesignerHost host, Control wizard)
		{
			// Setting it through the property descriptor lets the designer record the change.
			TypeDescriptor.GetProperties(wizard)["Size"].SetValue(wizard, Wizard.DEFAULT_SIZE);
		}

		/// <summary>
		/// Shows the name of the product and the version of its assembly.
		/// </summary>
		/// <param name="parent">The window that owns the message box.</param>
		public static void About(IWin32Window parent)
		{
			MessageBox.Show(parent, "Bridatia Wizard\nVersion " + typeof(Wizard).Assembly.GetName().Version, "About Bridatia Wizard");
		}
	}
}
