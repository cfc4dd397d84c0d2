/*
 * Fills a form with a docked Wizard holding a Welcome page, a page with a name box and a
 * Completion page. It subscribes to each wizard event, shows the form as a modal dialog and prints
 * the dialog's result when it closes. The name page's Validate handler reads the text box through
 * a static field; every other handler only writes the event's name and data to the console.
 */
using System;
using System.Windows.Forms;
using Bridatia.Wizard;

namespace Bridatia.Wizard.Examples {
	/// <summary>
	/// Shows a three-page wizard as a dialog and writes each wizard event to the console.
	/// </summary>
	public class Program {
		/// <summary>
		/// Static so that the Validate handler, which has no other reference to it, can read the
		/// typed name.
		/// </summary>
		private static TextBox nameBox;

		[STAThread]
		public static void Main() {
			Form form = new Form();
			form.Text = "Wizard example";
			Wizard wizard = new Wizard();
			wizard.Dock = DockStyle.Fill;
			// Read before the form lays out the docked wizard, so the form's client area is fitted
			// to the wizard's initial size.
			form.ClientSize = wizard.Size;
			form.Controls.Add(wizard);

			WizardPage welcome = new WizardPage();
			welcome.PageKind = WizardPageKind.Welcome;
			welcome.Controls.Add(MakeLabel("Welcome. This wizard asks for your name."));

			WizardPage namePage = new WizardPage();
			nameBox = new TextBox();
			// Placed at y 48, below the label that MakeLabel puts at y 16 with a height of 24.
			nameBox.Location = new System.Drawing.Point(16, 48);
			namePage.Controls.Add(MakeLabel("Your name:"));
			namePage.Controls.Add(nameBox);
			namePage.Validate += new WizardPageValidateEventHandler(NamePageValidate);

			WizardPage last = new WizardPage();
			last.PageKind = WizardPageKind.Completion;
			last.Controls.Add(MakeLabel("Click Finish to end the wizard."));

			wizard.Pages.Add(welcome);
			wizard.Pages.Add(namePage);
			wizard.Pages.Add(last);

			wizard.Change += new WizardChangeEventHandler(WizardChange);
			wizard.ChangeComplete += new WizardChangeCompleteEventHandler(WizardChangeComplete);
			wizard.Next += new WizardEventHandler(WizardNext);
			wizard.Back += new WizardEventHandler(WizardBack);
			wizard.Cancel += new WizardEventHandler(WizardCancel);
			wizard.CancelComplete += new EventHandler(WizardCancelComplete);
			wizard.Finish += new EventHandler(WizardFinish);

			DialogResult result = form.ShowDialog();
			Console.WriteLine("DialogResult: " + result);
		}

		private static Label MakeLabel(string text) {
			Label label = new Label();
			label.Text = text;
			label.SetBounds(16, 16, 400, 24);
			return label;
		}

		private static void NamePageValidate(object sender, WizardPageValidateEventArgs e) {
			// An empty name keeps the user on the page.
			e.Valid = nameBox.Text.Length > 0;
			Console.WriteLine("Validate: " + e.Valid);
		}

		private static void WizardChange(object sender, WizardChangeEventArgs e) {
			Console.WriteLine("Change: forward " + e.GoForward);
		}

		private static void WizardChangeComplete(object sender, WizardChangeCompleteEventArgs e) {
			// The sender is the wizard, so the index shows which page is selected when the move is
			// reported.
			Console.WriteLine("ChangeComplete: forward " + e.GoForward + ", page " + ((Wizard) sender).SelectedPageIndex);
		}

		private static void WizardNext(object sender, WizardEventArgs e) {
			Console.WriteLine("Next");
		}

		private static void WizardBack(object sender, WizardEventArgs e) {
			Console.WriteLine("Back");
		}

		private static void WizardCancel(object sender, WizardEventArgs e) {
			Console.WriteLine("Cancel");
		}

		private static void WizardCancelComplete(object sender, EventArgs e) {
			Console.WriteLine("CancelComplete");
		}

		private static void WizardFinish(object sender, EventArgs e) {
			Console.WriteLine("Finish");
		}
	}
}
