/*
 * Builds a design surface whose root component is a Form, places a host-created Wizard on it and
 * shows the surface's view in a window with a Wizard menu and a Page menu. Each menu is refilled
 * whenever it opens, with the verbs of the wizard's designer or of the selected page's designer.
 * Picking a verb invokes it and then writes the state of every page to the console. Program also
 * serves as the surface's name-creation service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Bridatia.Wizard;

namespace Bridatia.Wizard.Examples {
	/// <summary>
	/// Hosts a Wizard on a design surface and offers its designers' verbs in two menus.
	/// </summary>
	public class Program : INameCreationService {
		private static IDesignerHost host;
		private static Wizard wizard;

		[STAThread]
		public static void Main() {
			// Names the components that the verbs create: wizardPage1, label1 and so on.
			ServiceContainer services = new ServiceContainer();
			services.AddService(typeof(INameCreationService), new Program());
			DesignSurface surface = new DesignSurface(services);
			surface.BeginLoad(typeof(Form));
			host = (IDesignerHost) surface.GetService(typeof(IDesignerHost));
			Form root = (Form) host.RootComponent;
			root.ClientSize = Wizard.DEFAULT_SIZE;
			wizard = (Wizard) host.CreateComponent(typeof(Wizard));
			root.Controls.Add(wizard);

			Form window = new Form();
			window.Text = "Wizard designer example";
			window.Size = new System.Drawing.Size(640, 520);
			Control view = (Control) surface.View;
			view.Dock = DockStyle.Fill;
			window.Controls.Add(view);
			MenuItem wizardMenu = new MenuItem("Wizard");
			MenuItem pageMenu = new MenuItem("Page");
			// A placeholder child makes each top item open as a drop-down and raise Popup;
			// FillMenu clears it on the first opening.
			wizardMenu.MenuItems.Add("-");
			pageMenu.MenuItems.Add("-");
			wizardMenu.Popup += new EventHandler(WizardMenuPopup);
			pageMenu.Popup += new EventHandler(PageMenuPopup);
			window.Menu = new MainMenu(new MenuItem[] {wizardMenu, pageMenu});
			Application.Run(window);
		}

		private static void WizardMenuPopup(object sender, EventArgs e) {
			FillMenu((MenuItem) sender, wizard);
		}

		private static void PageMenuPopup(object sender, EventArgs e) {
			// With no page selected, FillMenu leaves the Page menu empty.
			FillMenu((MenuItem) sender, wizard.SelectedPage);
		}

		private static void FillMenu(MenuItem menu, IComponent component) {
			menu.MenuItems.Clear();
			if (component != null) {
				foreach (DesignerVerb verb in host.GetDesigner(component).Verbs) {
					VerbItem item = new VerbItem(verb);
					// Enabled is copied when the menu opens, so it reflects the verb's state at
					// that moment.
					item.Enabled = verb.Enabled;
					menu.MenuItems.Add(item);
				}
			}
		}

		private class VerbItem : MenuItem {
			private DesignerVerb verb;

			public VerbItem(DesignerVerb verb) : base(verb.Text) {
				this.verb = verb;
			}

			protected override void OnClick(EventArgs e) {
				verb.Invoke();
				foreach (WizardPage page in wizard.Pages) {
					Console.WriteLine(page.Site.Name + ": " + page.PageKind + ", " + page.Controls.Count + " controls");
				}
				Console.WriteLine("Selected page: " + wizard.SelectedPageIndex);
			}
		}

		#region INameCreationService
		public string CreateName(IContainer container, Type dataType) {
			// For WizardPage the base is wizardPage; if wizardPage1 and wizardPage2 exist, the
			// loop stops at 3 and returns wizardPage3.
			string name = Char.ToLower(dataType.Name[0]) + dataType.Name.Substring(1);
			int i = 1;
			while (container.Components[name + i] != null) {
				i++;
			}
			return name + i;
		}

		public bool IsValidName(string name) {
			return name.Length > 0;
		}

		public void ValidateName(string name) {
		}
		#endregion
	}
}
