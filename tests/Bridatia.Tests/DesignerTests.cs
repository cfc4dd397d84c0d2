/*
 * Runs the verbs of a Wizard's designer and of its pages' designers, found by their text, on a
 * Wizard created on a design surface whose root is a Form. Verbs that open a modal dialog arm a
 * timer first, and its tick answers the topmost open form. The tick either records a message box's
 * text, or picks a page kind in the picker and presses OK, or presses Cancel.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using Bridatia.Wizard;
using Xunit;

namespace Bridatia.Wizard.Tests {
	/// <summary>
	/// Runs the designers' verbs on a <see cref="Wizard" /> created on a design surface.
	/// </summary>
	public class DesignerTests {
		private DesignSurface surface = new DesignSurface();
		private IDesignerHost host;
		private Wizard wizard;
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so it runs inside the message loop of a
		/// modal dialog that a verb opens.
		/// </summary>
		private Timer timer = new Timer();
		/// <summary>
		/// What the timer does with the dialog that a verb opens: the page kind to choose and
		/// press OK with, or null to press Cancel.
		/// </summary>
		private string chooseKind;
		private bool createControlsEnabled;
		private string dialogText;
		private string changedMember;

		public DesignerTests() {
			surface.BeginLoad(typeof(Form));
			host = (IDesignerHost) surface.GetService(typeof(IDesignerHost));
			wizard = (Wizard) host.CreateComponent(typeof(Wizard));
			((Form) host.RootComponent).Controls.Add(wizard);
			timer.Interval = 100;
			timer.Tick += new EventHandler(AnswerDialog);
		}

		private void Invoke(IComponent component, string text) {
			Verb(component, text).Invoke();
		}

		private DesignerVerb Verb(IComponent component, string text) {
			foreach (DesignerVerb verb in host.GetDesigner(component).Verbs) {
				if (verb.Text == text) {
					return verb;
				}
			}
			// Null when the designer offers no verb with that text; Invoke then fails on it.
			return null;
		}

		/// <summary>
		/// Invokes a verb that opens a modal dialog; the timer answers the dialog.
		/// </summary>
		private void InvokeWithDialog(IComponent component, string text, string chooseKind) {
			this.chooseKind = chooseKind;
			// Started before the verb, because the verb blocks until its dialog is closed and the
			// tick is what closes it.
			timer.Start();
			Invoke(component, text);
		}

		private void AnswerDialog(object sender, EventArgs e) {
			// Stopped first so that one tick answers exactly one dialog.
			timer.Stop();
			Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
			// A form with the private msgbox_text field is treated as a message box, and its
			// caption and text are recorded. Any other form is treated as the page-kind picker and
			// driven through its named controls.
			FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (message != null) {
				dialogText = dialog.Text + ": " + message.GetValue(dialog);
				dialog.Close();
			} else if (chooseKind == null) {
				((Button) dialog.Controls["CancelBtn"]).PerformClick();
			} else {
				((ComboBox) dialog.Controls["PageKindCombo"]).SelectedItem = chooseKind;
				// Read after the kind is chosen, so it shows how the picker set the check box for
				// that kind.
				createControlsEnabled = dialog.Controls["CreateControlsCheck"].Enabled;
				((Button) dialog.Controls["OKBtn"]).PerformClick();
			}
		}

		private WizardPage AddPage(WizardPageKind kind) {
			WizardPage page = (WizardPage) host.CreateComponent(typeof(WizardPage));
			page.PageKind = kind;
			wizard.Pages.Add(page);
			return page;
		}

		[Fact]
		public void NewPage() {
			InvokeWithDialog(wizard, "New Page...", "Welcome");
			Assert.Equal(1, wizard.Pages.Count);
			WizardPage page = wizard.Pages[0];
			Assert.Same(host.Container, page.Site.Container);
			Assert.Equal(WizardPageKind.Welcome, page.PageKind);
			Assert.Same(page, wizard.SelectedPage);
			// Two controls mean Create Controls was already checked, since the timer only picks
			// the kind.
			Assert.Equal(2, page.Controls.Count);

			InvokeWithDialog(page, "New Page...", null);
			Assert.Equal(1, wizard.Pages.Count);

			// The picker disables Create Controls for Custom, and a Custom page gets none.
			InvokeWithDialog(page, "New Page...", "Custom");
			Assert.False(createControlsEnabled);
			Assert.Equal(2, wizard.Pages.Count);
			Assert.Same(wizard.Pages[1], wizard.SelectedPage);
			Assert.Equal(WizardPageKind.Custom, wizard.SelectedPage.PageKind);
			Assert.Equal(0, wizard.SelectedPage.Controls.Count);
		}

		[Fact]
		public void NextPageAndBackPage() {
			WizardPage first = AddPage(WizardPageKind.Welcome);
			AddPage(WizardPageKind.Normal).PageVisible = false;
			AddPage(WizardPageKind.Completion);
			// Both verbs come from the first page's designer and keep working after the selection
			// moves away from it; the hidden middle page still gets selected.
			DesignerVerb next = Verb(first, "Next Page");
			DesignerVerb back = Verb(first, "Back Page");
			Assert.Equal(0, wizard.SelectedPageIndex);
			next.Invoke();
			Assert.Equal(1, wizard.SelectedPageIndex);
			Assert.True(next.Enabled);
			next.Invoke();
			Assert.Equal(2, wizard.SelectedPageIndex);
			// Enabled follows the change notifications the verb raises and is false on the last
			// page.
			Assert.False(next.Enabled);
			Assert.True(back.Enabled);
			back.Invoke();
			Assert.Equal(1, wizard.SelectedPageIndex);
			Assert.True(next.Enabled);
		}

		[Fact]
		public void CreateControls() {
			WizardPage welcome = AddPage(WizardPageKind.Welcome);
			WizardPage custom = AddPage(WizardPageKind.Custom);
			Invoke(welcome, "Create Controls");
			Invoke(custom, "Create Controls");
			Assert.Equal(2, welcome.Controls.Count);
			Assert.Equal("Welcome to the Wizard", welcome.Controls[0].Text);
			Assert.NotNull(welcome.Controls[1].Site);
			Assert.Equal(0, custom.Controls.Count);
		}

		[Fact]
		public void ResetSize() {
			wizard.Size = new System.Drawing.Size(200, 100);
			IComponentChangeService service = (IComponentChangeService) host.GetService(typeof(IComponentChangeService));
			// Subscribed after the size is changed directly, so only the verb's change is
			// recorded.
			service.ComponentChanged += new ComponentChangedEventHandler(ComponentChanged);
			Invoke(wizard, "Reset Size");
			Assert.Equal(Wizard.DEFAULT_SIZE, wizard.Size);
			Assert.Equal("Size", changedMember);
		}

		private void ComponentChanged(object sender, ComponentChangedEventArgs e) {
			changedMember = e.Member.Name;
		}

		[Fact]
		public void About() {
			InvokeWithDialog(wizard, "About...", null);
			Assert.Equal("About Bridatia Wizard: Bridatia Wizard\nVersion 1.0.0.0", dialogText);
		}
	}
}
