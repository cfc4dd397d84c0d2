/*
 * Tests a Wizard placed on a Form that is shown with ShowDialog, running each test's steps from
 * the form's Shown handler so that they act on a live control inside the modal loop. The wizard's
 * event handlers append entries to a shared log, and flags set by the steps veto Next, Back,
 * Cancel or Change or make page validation fail. Log returns and clears the entries made since its
 * last call. Show rethrows whatever the steps threw once the dialog has closed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Bridatia.Wizard;
using Xunit;

// The controls are driven on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bridatia.Wizard.Tests {
	/// <summary>
	/// Drives a <see cref="Wizard" /> on a modal form, as a program using the control does.
	/// </summary>
	public class WizardTests {
		private delegate void Script();

		private Form form = new Form();
		private Wizard wizard = new Wizard();
		/// <summary>
		/// Entries are strings such as "Change True", joined by Log in the order they were added.
		/// </summary>
		private ArrayList log = new ArrayList();
		private Script script;
		private Exception failure;
		/// <summary>
		/// All false at start, so every move and every page is allowed until a step sets one.
		/// </summary>
		private bool vetoNext, vetoBack, vetoCancel, vetoChange, pageInvalid;

		private WizardPage[] AddPages(int count) {
			form.Controls.Add(wizard);
			WizardPage[] pages = new WizardPage[count];
			for (int i = 0; i < count; i++) {
				pages[i] = new WizardPage();
				pages[i].Validate += new WizardPageValidateEventHandler(PageValidate);
				wizard.Pages.Add(pages[i]);
			}
			// Attached after the pages are added; the Change and ChangeComplete of the first
			// selection still reach the log, as GoThroughPages checks.
			wizard.Change += new WizardChangeEventHandler(WizardChange);
			wizard.ChangeComplete += new WizardChangeCompleteEventHandler(WizardChangeComplete);
			wizard.Next += new WizardEventHandler(WizardNext);
			wizard.Back += new WizardEventHandler(WizardBack);
			wizard.Cancel += new WizardEventHandler(WizardCancel);
			wizard.CancelComplete += new EventHandler(WizardCancelComplete);
			wizard.Finish += new EventHandler(WizardFinish);
			return pages;
		}

		/// <summary>
		/// Shows the form modally, runs the script once it is shown and returns the dialog result;
		/// a form that the script leaves open is closed with Abort.
		/// </summary>
		private DialogResult Show(Script script) {
			this.script = script;
			// Shown is raised once the form is on screen, inside the message loop that ShowDialog
			// runs.
			form.Shown += new EventHandler(FormShown);
			DialogResult result = form.ShowDialog();
			if (failure != null) {
				// The failure is wrapped so that the original exception and its stack trace are
				// kept as the inner exception.
				throw new Exception(failure.Message, failure);
			}
			return result;
		}

		private void FormShown(object sender, EventArgs e) {
			try {
				script();
			} catch (Exception ex) {
				// Caught here because ShowDialog is still running; Show rethrows it after the
				// dialog closes.
				failure = ex;
			}
			if (form.DialogResult == DialogResult.None) {
				// Setting DialogResult on a modal form closes it, so even a step that leaves the
				// form open lets Show return Abort.
				form.DialogResult = DialogResult.Abort;
			}
		}

		private void PageValidate(object sender, WizardPageValidateEventArgs e) {
			e.Valid = !pageInvalid;
		}

		private void WizardChange(object sender, WizardChangeEventArgs e) {
			log.Add("Change " + e.GoForward);
			e.Allow = !vetoChange;
		}

		private void WizardChangeComplete(object sender, WizardChangeCompleteEventArgs e) {
			log.Add("ChangeComplete " + e.GoForward);
		}

		private void WizardNext(object sender, WizardEventArgs e) {
			log.Add("Next");
			e.Allow = !vetoNext;
		}

		private void WizardBack(object sender, WizardEventArgs e) {
			log.Add("Back");
			e.Allow = !vetoBack;
		}

		private void WizardCancel(object sender, WizardEventArgs e) {
			log.Add("Cancel");
			e.Allow = !vetoCancel;
		}

		private void WizardCancelComplete(object sender, EventArgs e) {
			log.Add("CancelComplete");
		}

		private void WizardFinish(object sender, EventArgs e) {
			log.Add("Finish");
		}

		private string Log() {
			string text = String.Join(", ", (string[]) log.ToArray(typeof(string)));
			log.Clear();
			return text;
		}

		[Fact]
		public void GoingThroughPages() {
			AddPages(3);
			Show(new Script(GoThroughPages));
		}

		private void GoThroughPages() {
			Assert.Equal(0, wizard.SelectedPageIndex);
			Assert.Equal("Change True, ChangeComplete True", Log());
			Assert.False(wizard.BackButton.Enabled);
			Assert.Equal("Next >", wizard.NextButton.Text);
			wizard.NextButton.PerformClick();
			wizard.NextButton.PerformClick();
			Assert.Equal(2, wizard.SelectedPageIndex);
			Assert.Equal("Finish", wizard.NextButton.Text);
			Assert.True(wizard.BackButton.Enabled);
			Log();
			wizard.BackButton.PerformClick();
			Assert.Equal(1, wizard.SelectedPageIndex);
			Assert.Equal("Next >", wizard.NextButton.Text);
			// Back is logged first; then the move raises Change and ChangeComplete with GoForward
			// false.
			Assert.Equal("Back, Change False, ChangeComplete False", Log());

			// A veto in Next, Back or Change keeps the page.
			vetoNext = vetoBack = true;
			wizard.NextButton.PerformClick();
			wizard.BackButton.PerformClick();
			vetoNext = vetoBack = false;
			vetoChange = true;
			wizard.NextButton.PerformClick();
			Assert.Equal(1, wizard.SelectedPageIndex);
			// A vetoed Next or Back raises no Change, and a vetoed Change raises no
			// ChangeComplete.
			Assert.Equal("Next, Back, Next, Change True", Log());
		}

		[Fact]
		public void FinishingClosesTheForm() {
			AddPages(2);
			Assert.Equal(DialogResult.OK, Show(new Script(Finish)));
			// Next on the last page raises Finish in place of Change, and the form closes with OK.
			Assert.Equal("Next, Change True, ChangeComplete True, Next, Finish", Log());
		}

		private void Finish() {
			Log();
			wizard.NextButton.PerformClick();
			wizard.NextButton.PerformClick();
		}

		[Fact]
		public void Cancelling() {
			AddPages(2);
			Assert.Equal(DialogResult.Cancel, Show(new Script(Cancel)));
			Assert.Equal("Cancel, CancelComplete", Log());
		}

		private void Cancel() {
			Log();
			vetoCancel = true;
			wizard.CancelButton.PerformClick();
			// A vetoed Cancel leaves the form open.
			Assert.Equal(DialogResult.None, form.DialogResult);
			Assert.Equal("Cancel", Log());
			vetoCancel = false;
			wizard.CancelButton.PerformClick();
		}

		[Fact]
		public void PageValidation() {
			AddPages(2);
			Show(new Script(ValidatePages));
		}

		private void ValidatePages() {
			wizard.Pages[0].Valid = false;
			// Clearing a page's Valid disables the Next button.
			Assert.False(wizard.NextButton.Enabled);
			wizard.Pages[0].Valid = true;
			Assert.True(wizard.NextButton.Enabled);
			pageInvalid = true;
			wizard.NextButton.PerformClick();
			// A failing Validate handler keeps the wizard on the first page.
			Assert.Equal(0, wizard.SelectedPageIndex);
			pageInvalid = false;
			wizard.NextButton.PerformClick();
			Assert.Equal(1, wizard.SelectedPageIndex);
		}

		[Fact]
		public void HiddenPagesAreSkipped() {
			WizardPage[] pages = AddPages(4);
			pages[0].PageVisible = false;
			pages[2].PageVisible = false;
			Show(new Script(SkipHiddenPages));
		}

		private void SkipHiddenPages() {
			// The first page is hidden, so the first visible page, at index 1, is selected when
			// the form is shown.
			Assert.Equal(1, wizard.SelectedPageIndex);
			wizard.NextButton.PerformClick();
			// Next skips the hidden page at index 2.
			Assert.Equal(3, wizard.SelectedPageIndex);
			wizard.BackButton.PerformClick();
			Assert.Equal(1, wizard.SelectedPageIndex);
			// With no visible page before it, hiding the selected page selects one after it.
			wizard.Pages[3].PageVisible = true;
			wizard.SelectedPage.PageVisible = false;
			Assert.Equal(3, wizard.SelectedPageIndex);
			Assert.True(wizard.SelectedPage.Visible);
		}

		[Fact]
		public void AddingAndRemovingPages() {
			AddPages(3);
			Show(new Script(AddAndRemovePages));
		}

		private void AddAndRemovePages() {
			WizardPage page = new WizardPage();
			wizard.Pages.Add(page);
			Assert.Same(wizard, page.Wizard);
			Assert.Equal(3, page.PageIndex);
			Assert.Equal(0, wizard.SelectedPageIndex);
			WizardPage second = wizard.Pages[1];
			wizard.SelectedPage = second;
			// Removing the selected page selects the page that moves into its index, which is the
			// former third page.
			wizard.Pages.Remove(second);
			Assert.Null(second.Wizard);
			Assert.Equal(3, wizard.Pages.Count);
			Assert.Same(wizard.Pages[1], wizard.SelectedPage);
			Assert.True(wizard.SelectedPage.Visible);
		}

		[Fact]
		public void WizardSitsOnlyOnAForm() {
			Assert.Throws(typeof(ArgumentException), new Action(PutOnPanel));
			// The rejected parent leaves the wizard without one.
			Assert.Null(wizard.Parent);
		}

		private void PutOnPanel() {
			wizard.Parent = new Panel();
		}
	}
}
