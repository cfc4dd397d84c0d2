using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace Bridatia.Wizard {
	/// <summary>
	/// Represents a wizard that leads a user through a step-by-step process.
	/// </summary>
	[ToolboxBitmap(typeof(Wizard))]
	[DefaultEvent("Change")]
	[Designer("Bridatia.Wizard.Design.WizardDesigner, Bridatia.Wizard.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=e61067020734419d")]
	public class Wizard : UserControl {
		#region Fields
		/// <summary>
		/// The button panel and its three buttons are built in InitializeComponent and handed out
		/// read-only through the properties below.
		/// </summary>
		private Panel buttonPanel;
		private Button backButton;
		private Button nextButton;
		private Button cancelButton;
		private WizardPageCollection pages;
		/// <summary>
		/// Assigned only in SelectPage, so visibility, focus and button state change together with
		/// it.
		/// </summary>
		private WizardPage selectedPage;
		/// <summary>
		/// These texts are copied onto nextButton by UpdateButtonState; setting them does not
		/// refresh the button until the next page change or visibility change.
		/// </summary>
		private string nextButtonText;
		private string finishButtonText;
		/// <summary>
		/// The default size of the <see cref="Wizard" />.
		/// </summary>
		public static readonly System.Drawing.Size DEFAULT_SIZE = new System.Drawing.Size(480, 360);

		#region Events
		private WizardChangeEventHandler onChange;
		private WizardChangeCompleteEventHandler onChangeComplete;

		private WizardEventHandler onNext;
		private WizardEventHandler onBack;
		private WizardEventHandler onCancel;
		private EventHandler onCancelComplete;
		private EventHandler onFinish;
		#endregion
		#endregion

		#region Private methods
		/// <summary>
		/// Sets the selected page.
		/// </summary>
		/// <param name="page">The <see cref="WizardPage" /> to be set as the selected page.</param>
		private void SelectPage(WizardPage page) {
			// Setting the page that is already selected does nothing, not even a button update.
			if (this.selectedPage != page) {
				// Moving focus from a child onto the page itself makes the focused child validate
				// before the page is left.
				if (this.selectedPage != null && this.WizardForm != null && this.selectedPage.Contains(this.WizardForm.ActiveControl)) {
					this.WizardForm.ActiveControl = this.selectedPage;
					// Focus could not leave the child, so the current page stays selected and the
					// change is abandoned.
					if (this.WizardForm.ActiveControl != this.selectedPage) {
						this.SelectedPageIndex = this.selectedPage.PageIndex;
						return;
					}
				}

				if (page != null) {
					// The new page is raised and shown before the old one is hidden.
					page.BringToFront();
					page.Visible = true;
					// Focus is handed over only when it sat on the old page; if the new page
					// cannot take focus, the form takes it.
					if (this.selectedPage != null && this.WizardForm != null && this.WizardForm.ActiveControl == this.selectedPage) {
						if (page.CanFocus) {
							this.WizardForm.ActiveControl = page;
						} else {
							this.WizardForm.Focus();
						}
					}
				}
				if (this.selectedPage != null) {
					this.selectedPage.Visible = false;
				}
				this.selectedPage = page;
				// With focus on the page container, it moves forward to the first tab stop in the
				// wizard without wrapping.
				if (this.selectedPage != null && this.WizardForm != null && this.WizardForm.ActiveControl == this.selectedPage) {
					this.SelectNextControl(null, true, true, true, false);
				}
				UpdateButtonState();
			}
		}
        /// <summary>
        /// Removes the page.
        /// </summary>
		internal void RemovePage(WizardPage page) {
			// Selection always moves to the next page after the removed one, even if another page
			// was selected; design mode counts hidden pages too.
			WizardPage nextPage = FindNextPage(page, true, !DesignMode);
			if (nextPage == page) {
				nextPage = null;
			}
			// Selection moves while the page is still a child, so its focus and visibility are
			// handed over before it leaves the control tree.
			SelectedPage = nextPage;
			page.Parent = null;
		}

		/// <summary>
		/// Adds the page.
		/// </summary>
		/// <param name="page">The <see cref="WizardPage" /> to be added to this <see cref="Wizard" />.</param>
		internal void AddPage(WizardPage page) {
			page.Parent = this;
			// Only the designer selects the first added page; at run time OnVisibleChanged picks
			// the first visible page.
			if (DesignMode && SelectedPage == null) {
				// Set selected page to new page added.
				SelectedPage = page;
			}
		}

		/// <summary>
		/// Paints the button panel.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="PaintEventArgs" /> that specifies information about the event.</param>
		private void ButtonPanelPaint(object sender, PaintEventArgs e) {
			// Draws an etched separator: a dark line on row 0 and a light line on row 1 of the
			// panel.
			Pen lightPen = new Pen(SystemColors.ControlLightLight);
			Pen darkPen = new Pen(SystemColors.ControlDark);
			System.Drawing.Rectangle rect = buttonPanel.ClientRectangle;

			e.Graphics.DrawLine(lightPen, rect.Left,      rect.Top + 1, rect.Right, rect.Top + 1);
			e.Graphics.DrawLine(darkPen,  rect.Left,      rect.Top,     rect.Right, rect.Top);
			lightPen.Dispose();
			darkPen.Dispose();
		}

		/// <summary>
		/// Performs the necessary action when <see cref="NextButton" /> is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
		private void NextButtonClick(object sender, EventArgs e) {
			// Only go for next if page validation is set to true.
			if (this.SelectedPage != null && this.SelectedPage.CheckPageValid()) {
				// Allow starts true; a Next handler can set it to false to keep the current page.
				WizardEventArgs ee = new WizardEventArgs();
				ee.Allow = true;
				OnNext(ee);
				if (ee.Allow) {
					// If this is the last page in the Wizard, finish the wizard instead.
					if (this.Pages.Count > 0 && this.SelectedPage == this.Pages[this.Pages.Count - 1]) {
						// Finish is raised before the form closes, so handlers still see it open.
						this.OnFinish(EventArgs.Empty);
						// Do not close Wizard when in design mode.
						if (DesignMode == false) {
							// Set result value if modal dialog.
							if (this.WizardForm != null && this.WizardForm.Modal) {
								// On a modal form, setting DialogResult ends ShowDialog with OK.
								this.WizardForm.DialogResult = DialogResult.OK;
							} else {
								this.WizardForm.Close();
							}
						}
					} else {
						// Select next page.
						SelectNextPage(true, !DesignMode);
					}
				}
			}
		}

		/// <summary>
		/// Performs the necessary action when <see cref="BackButton" /> is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
		private void BackButtonClick(object sender, EventArgs e) {
			WizardEventArgs ee = new WizardEventArgs();
			ee.Allow = true;
			// A Back handler can veto here; the move then raises Change, which can veto again.
			OnBack(ee);
			if (ee.Allow) {
				// Select previous page
				SelectNextPage(false, !DesignMode);
			}
		}

		/// <summary>
		/// Performs the necessary action when <see cref="CancelButton" /> is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
		private void CancelButtonClick(object sender, EventArgs e) {
			WizardEventArgs ee = new WizardEventArgs();
			ee.Allow = true;
			// A Cancel handler can set Allow to false to keep the wizard open.
			OnCancel(ee);
			if (ee.Allow) {
				// Do not close Wizard when in design mode.
				if (DesignMode == false) {
					// Set result value if modal dialog.
					if (this.WizardForm.Modal) {
						this.WizardForm.DialogResult = DialogResult.Cancel;
					} else {
						this.WizardForm.Close();
					}
				}
				// Raised after the close request, and also in design mode, but only when Cancel
				// was not vetoed.
				OnCancelComplete(EventArgs.Empty);
			}
		}

		#endregion
        private Container components = null;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Wizard" /> class.
		/// </summary>
		public Wizard() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Gets the page collection
			pages = new WizardPageCollection(this);
			// Default texts come from the Wizard resources, looked up for the current UI culture.
			ResourceManager manager = new ResourceManager(typeof (Wizard));
			nextButtonText = (string) manager.GetObject("DefaultNextButtonText");
			finishButtonText = (string) manager.GetObject("DefaultFinishButtonText");
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
        /// <summary>
        /// Set up the layout.
        /// </summary>
		void InitializeComponent() {
			ResourceManager resources = new ResourceManager(typeof (Wizard));
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.backButton = new System.Windows.Forms.Button();
			this.nextButton = new System.Windows.Forms.Button();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPanel
			//
			this.buttonPanel.AccessibleDescription = (string) resources.GetObject("buttonPanel.AccessibleDescription");
			this.buttonPanel.AccessibleName = (string) resources.GetObject("buttonPanel.AccessibleName");
			this.buttonPanel.Anchor = (AnchorStyles) resources.GetObject("buttonPanel.Anchor");
			this.buttonPanel.AutoScroll = (bool) resources.GetObject("buttonPanel.AutoScroll");
			this.buttonPanel.AutoScrollMargin = (Size) resources.GetObject("buttonPanel.AutoScrollMargin");
			this.buttonPanel.AutoScrollMinSize = (Size) resources.GetObject("buttonPanel.AutoScrollMinSize");
			this.buttonPanel.BackgroundImage = (System.Drawing.Image) resources.GetObject("buttonPanel.BackgroundImage");
			this.buttonPanel.Controls.AddRange(new Control[] {
															     this.backButton,
															     this.nextButton,
															     this.cancelButton});
			this.buttonPanel.Dock = (DockStyle) resources.GetObject("buttonPanel.Dock");
			this.buttonPanel.Enabled = (bool) resources.GetObject("buttonPanel.Enabled");
			this.buttonPanel.Font = (Font) resources.GetObject("buttonPanel.Font");
			this.buttonPanel.ImeMode = (System.Windows.Forms.ImeMode) resources.GetObject("buttonPanel.ImeMode");
			this.buttonPanel.Location = (Point) resources.GetObject("buttonPanel.Location");
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.RightToLeft = (RightToLeft) resources.GetObject("buttonPanel.RightToLeft");
			this.buttonPanel.Size = (Size) resources.GetObject("buttonPanel.Size");
			this.buttonPanel.TabIndex = (int) resources.GetObject("buttonPanel.TabIndex");
			this.buttonPanel.Text = resources.GetString("buttonPanel.Text");
			this.buttonPanel.Visible = (bool) resources.GetObject("buttonPanel.Visible");
			this.buttonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonPanelPaint);
			// 
			// backButton
			//
			this.backButton.AccessibleDescription = (string) resources.GetObject("backButton.AccessibleDescription");
			this.backButton.AccessibleName = (string) resources.GetObject("backButton.AccessibleName");
			this.backButton.Anchor = (AnchorStyles) resources.GetObject("backButton.Anchor");
			this.backButton.BackgroundImage = (System.Drawing.Image) resources.GetObject("backButton.BackgroundImage");
			this.backButton.Dock = (DockStyle) resources.GetObject("backButton.Dock");
			this.backButton.Enabled = (bool) resources.GetObject("backButton.Enabled");
			this.backButton.FlatStyle = (System.Windows.Forms.FlatStyle) resources.GetObject("backButton.FlatStyle");
			this.backButton.Font = (Font) resources.GetObject("backButton.Font");
			this.backButton.Image = (System.Drawing.Image) resources.GetObject("backButton.Image");
			this.backButton.ImageAlign = (ContentAlignment) resources.GetObject("backButton.ImageAlign");
			this.backButton.ImageIndex = (int) resources.GetObject("backButton.ImageIndex");
			this.backButton.ImeMode = (System.Windows.Forms.ImeMode) resources.GetObject("backButton.ImeMode");
			this.backButton.Location = (Point) resources.GetObject("backButton.Location");
			this.backButton.Name = "backButton";
			this.backButton.RightToLeft = (RightToLeft) resources.GetObject("backButton.RightToLeft");
			this.backButton.Size = (Size) resources.GetObject("backButton.Size");
			this.backButton.TabIndex = (int) resources.GetObject("backButton.TabIndex");
			this.backButton.Text = resources.GetString("backButton.Text");
			this.backButton.TextAlign = (ContentAlignment) resources.GetObject("backButton.TextAlign");
			this.backButton.Visible = (bool) resources.GetObject("backButton.Visible");
			this.backButton.Click += new System.EventHandler(this.BackButtonClick);
			// 
			// nextButton
			//
			this.nextButton.AccessibleDescription = (string) resources.GetObject("nextButton.AccessibleDescription");
			this.nextButton.AccessibleName = (string) resources.GetObject("nextButton.AccessibleName");
			this.nextButton.Anchor = (AnchorStyles) resources.GetObject("nextButton.Anchor");
			this.nextButton.BackgroundImage = (System.Drawing.Image) resources.GetObject("nextButton.BackgroundImage");
			this.nextButton.Dock = (DockStyle) resources.GetObject("nextButton.Dock");
			this.nextButton.Enabled = (bool) resources.GetObject("nextButton.Enabled");
			this.nextButton.FlatStyle = (System.Windows.Forms.FlatStyle) resources.GetObject("nextButton.FlatStyle");
			this.nextButton.Font = (Font) resources.GetObject("nextButton.Font");
			this.nextButton.Image = (System.Drawing.Image) resources.GetObject("nextButton.Image");
			this.nextButton.ImageAlign = (ContentAlignment) resources.GetObject("nextButton.ImageAlign");
			this.nextButton.ImageIndex = (int) resources.GetObject("nextButton.ImageIndex");
			this.nextButton.ImeMode = (System.Windows.Forms.ImeMode) resources.GetObject("nextButton.ImeMode");
			this.nextButton.Location = (Point) resources.GetObject("nextButton.Location");
			this.nextButton.Name = "nextButton";
			this.nextButton.RightToLeft = (RightToLeft) resources.GetObject("nextButton.RightToLeft");
			this.nextButton.Size = (Size) resources.GetObject("nextButton.Size");
			this.nextButton.TabIndex = (int) resources.GetObject("nextButton.TabIndex");
			this.nextButton.Text = resources.GetString("nextButton.Text");
			this.nextButton.TextAlign = (ContentAlignment) resources.GetObject("nextButton.TextAlign");
			this.nextButton.Visible = (bool) resources.GetObject("nextButton.Visible");
			this.nextButton.Click += new System.EventHandler(this.NextButtonClick);
			// 
			// cancelButton
			//
			this.cancelButton.AccessibleDescription = (string) resources.GetObject("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = (string) resources.GetObject("cancelButton.AccessibleName");
			this.cancelButton.Anchor = (AnchorStyles) resources.GetObject("cancelButton.Anchor");
			this.cancelButton.BackgroundImage = (System.Drawing.Image) resources.GetObject("cancelButton.BackgroundImage");
			this.cancelButton.Dock = (DockStyle) resources.GetObject("cancelButton.Dock");
			this.cancelButton.Enabled = (bool) resources.GetObject("cancelButton.Enabled");
			this.cancelButton.FlatStyle = (System.Windows.Forms.FlatStyle) resources.GetObject("cancelButton.FlatStyle");
			this.cancelButton.Font = (Font) resources.GetObject("cancelButton.Font");
			this.cancelButton.Image = (System.Drawing.Image) resources.GetObject("cancelButton.Image");
			this.cancelButton.ImageAlign = (ContentAlignment) resources.GetObject("cancelButton.ImageAlign");
			this.cancelButton.ImageIndex = (int) resources.GetObject("cancelButton.ImageIndex");
			this.cancelButton.ImeMode = (System.Windows.Forms.ImeMode) resources.GetObject("cancelButton.ImeMode");
			this.cancelButton.Location = (Point) resources.GetObject("cancelButton.Location");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.RightToLeft = (RightToLeft) resources.GetObject("cancelButton.RightToLeft");
			this.cancelButton.Size = (Size) resources.GetObject("cancelButton.Size");
			this.cancelButton.TabIndex = (int) resources.GetObject("cancelButton.TabIndex");
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.TextAlign = (ContentAlignment) resources.GetObject("cancelButton.TextAlign");
			this.cancelButton.Visible = (bool) resources.GetObject("cancelButton.Visible");
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// Wizard
			//
			this.AccessibleDescription = (string) resources.GetObject("$this.AccessibleDescription");
			this.AccessibleName = (string) resources.GetObject("$this.AccessibleName");
			this.Anchor = (AnchorStyles) resources.GetObject("$this.Anchor");
			this.AutoScroll = (bool) resources.GetObject("$this.AutoScroll");
			this.AutoScrollMargin = (Size) resources.GetObject("$this.AutoScrollMargin");
			this.AutoScrollMinSize = (Size) resources.GetObject("$this.AutoScrollMinSize");
			this.BackgroundImage = (System.Drawing.Image) resources.GetObject("$this.BackgroundImage");
			this.Controls.AddRange(new Control[] {
                                                     this.buttonPanel});
			this.Dock = (DockStyle) resources.GetObject("$this.Dock");
			this.Enabled = (bool) resources.GetObject("$this.Enabled");
			this.Font = (Font) resources.GetObject("$this.Font");
			this.ImeMode = (System.Windows.Forms.ImeMode) resources.GetObject("$this.ImeMode");
			this.Location = (Point) resources.GetObject("$this.Location");
			this.Name = "Wizard";
			this.RightToLeft = (RightToLeft) resources.GetObject("$this.RightToLeft");
			this.Size = (Size) resources.GetObject("$this.Size");
			this.TabIndex = (int) resources.GetObject("$this.TabIndex");
			this.Visible = (bool) resources.GetObject("$this.Visible");
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Virtual method
		#region Control
        /// <summary>
        /// Create Control collections
        /// </summary>
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance() {
			// The wizard's Controls is a WizardControlCollection bound to this wizard.
			return new WizardControlCollection(this);
		}

		/// <summary>
		/// Raises the <see cref="Control.VisibleChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
		protected override void OnVisibleChanged(EventArgs e) {
			// On becoming visible with no selection, the first page is chosen going forward,
			// skipping hidden pages at run time.
			if (Visible) {
				if (SelectedPage == null) {
					SelectNextPage(true, !DesignMode);
				}
				UpdateButtonState();
			}
			// Base runs last, so VisibleChanged subscribers already see the selected page and
			// button state.
			base.OnVisibleChanged(e);
		}
        /// <summary>
        /// When the parents have been changed check that the parent is a form
        /// </summary>
		protected override void OnParentChanged(EventArgs e) {
			// Closing and DialogResult use WizardForm, so only a Form can be the direct parent.
			if (Parent != null && !(Parent is Form)) {
				// Parent is cleared before throwing so the wizard does not stay attached; the
				// nested call with a null parent passes the check.
				Parent = null;
				throw new ArgumentException("Parent must be Form", "Parent");
			}
			base.OnParentChanged(e);
		}
		#endregion
		#region Update
		/// <summary>
		/// Updates the selected page index.
		/// </summary>
		/// <remarks>
		/// Updates the text of the buttons and set <see cref="Control.Enabled" /> properties accordingly.
		/// </remarks>
		protected internal virtual void UpdateButtonState() {
			int pageIndex = SelectedPageIndex;
			// With no selection but pages present, the buttons are left as they were.
			if (pageIndex == -1) {
				if (Pages.Count == 0) {
					// An empty wizard disables Back and Next; Cancel is never changed here.
					this.BackButton.Enabled = false;
					this.NextButton.Enabled = false;
					return;
				}
			} else {
				// Disable back button if this is the first page.
				this.BackButton.Enabled = (pageIndex > 0);
				// Set button text accordingly.
				if (pageIndex == this.Pages.Count - 1) {
					// If this is true, show Finish.
					this.NextButton.Text = this.FinishButtonText;
				} else {
					// With three pages, index 0 shows Next with Back disabled, and index 2 shows
					// Finish with Back enabled.
					this.NextButton.Text = this.NextButtonText;
				}

				// Enables Next only when the page is valid.
				this.NextButton.Enabled = this.SelectedPage.Valid;
			}
		}

		/// <summary>
		/// Updates the selected page.
		/// </summary>
		/// <remarks>
		/// This will check to see if the <see cref="SelectedPage" /> is disables based on its <see cref="WizardPage.PageVisible" /> property.
		/// If it is, the program tries to search for the next page available, and revert to the page containing any visible control,
		/// which should be the first page.
		/// </remarks>
		protected internal void UpdateSelectedPage() {
			// SelectedPage must not be null here.
			if (SelectedPage.PageVisible == false && !DesignMode) {
				// The nearest visible page before the hidden one is preferred; only if none exists
				// is one after it tried.
				SelectNextPage(false, true);
				if (SelectedPage.PageVisible == false) {
					SelectNextPage(true, true);
				}
			}
		}
		#endregion
		#endregion

		#region Events
		#region Raise
		/// <summary>
		/// This will be called before the selected page is change in this <see cref="Wizard" />.
		/// </summary>
		/// <param name="e">An <see cref="WizardChangeEventArgs" /> that contains the event data.</param>
		protected virtual void OnChange(WizardChangeEventArgs e) {
			// Change handlers can set Allow to false to keep the current page.
			if (onChange != null) {
				onChange(this, e);
			}
		}

		/// <summary>
		/// This will be called after the selected page is changed in this <see cref="Wizard" />.
		/// </summary>
		/// <param name="e">An <see cref="WizardChangeCompleteEventArgs" /> that contains the event data.</param>
		protected virtual void OnChangeComplete(WizardChangeCompleteEventArgs e) {
			if (onChangeComplete != null) {
				onChangeComplete(this, e);
			}
		}

		/// <summary>
		/// This will be called when the Next button in this <see cref="Wizard" /> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="WizardEventArgs" /> that contains the event data.</param>
		protected virtual void OnNext(WizardEventArgs e) {
			if (onNext != null) {
				onNext(this, e);
			}
		}

		/// <summary>
		/// This will be called when the Back button in this <see cref="Wizard" /> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="WizardEventArgs" /> that contains the event data.</param>
		protected virtual void OnBack(WizardEventArgs e) {
			if (onBack != null) {
				onBack(this, e);
			}
		}

		/// <summary>
		/// This will be called before the Cancel button in this <see cref="Wizard" /> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="WizardEventArgs" /> that contains the event data.</param>
		protected virtual void OnCancel(WizardEventArgs e) {
			if (onCancel != null) {
				onCancel(this, e);
			}
		}

		/// <summary>
		/// This will be called after the Cancel button in this <see cref="Wizard" /> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
		protected virtual void OnCancelComplete(EventArgs e) {
			if (onCancelComplete != null) {
				onCancelComplete(this, e);
			}
		}

		/// <summary>
		/// This will be called when the Finish button in this <see cref="Wizard" /> is clicked.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
		protected virtual void OnFinish(EventArgs e) {
			if (onFinish != null) {
				onFinish(this, e);
			}
		}
		#endregion
		#endregion
		#region Public methods + properties
		#region Next page
		/// <summary>
		/// Finds the next available <see cref="WizardPage" />.
		/// </summary>
		/// <param name="curPage">The value for finding the next page from.</param>
		/// <param name="goForward">A value indicating whether we are using forward or backward direction.</param>
		/// <param name="checkPageVisible">A value indicating whether we should check for <see cref="WizardPage.PageVisible" />.</param>
		/// <returns>
		/// The next <see cref="WizardPage" /> or <b>null</b> if the page is not found.
		/// </returns>
		public WizardPage FindNextPage(WizardPage curPage, bool goForward, bool checkPageVisible) {
			// An empty collection never yields a page.
			if (Pages.Count == 0) {
				return null;
			} else {
				// A page not in the collection, including null, starts the search before the first
				// page going forward or after the last going backward, so every page is examined.
				int startIndex = pages.IndexOf(curPage);
				if (startIndex == -1) {
					if (goForward) {
						startIndex = -1;
					} else {
						startIndex = Pages.Count;
					}
				}
				int index = startIndex;

				// Steps one page at a time and stops at either end without wrapping; curPage
				// itself is never returned. With pages 0 to 3 and page 2 hidden, forward from 1
				// gives 3, and backward from 3 gives 1.
				do {
					if (goForward) {
						index++;
						if (index == Pages.Count) {
							break;
						}
					} else {
						if (index == 0) {
							break;
						}
						index--;
					}
					WizardPage pg = Pages[index];
					if (!checkPageVisible || pg.PageVisible == true) {
						return pg;
					}
				} while (index != startIndex);
			}
			return null;
		}

		/// <summary>
		/// Select the next available <see cref="WizardPage" />.
		/// </summary>
		/// <param name="goForward">A value indicating whether we are using forward or backward direction.</param>
		/// <param name="checkPageVisible">A value indicating whether we should check for <see cref="WizardPage.PageVisible" />.</param>
		/// <remarks>
		/// This calls <see cref="FindNextPage" />, and actually change the page. It also
		/// checks for any variables.
		/// </remarks>
		public void SelectNextPage(bool goForward, bool checkPageVisible) {
			WizardPage pg = FindNextPage(SelectedPage, goForward, checkPageVisible);
			// Change is raised only when a different page was found.
			if (pg != null && pg != SelectedPage) {
				// We are using an opposite method to guess the target page is.
				WizardChangeEventArgs e = new WizardChangeEventArgs(goForward);
				e.Allow = true;
				OnChange(e);
				if (e.Allow) {
					SelectedPage = pg;
					// ChangeComplete is raised only when Change was not vetoed.
					OnChangeComplete(new WizardChangeCompleteEventArgs(goForward));
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the text of the Next button.
		/// </summary>
		/// <value>The text of the Next button.</value>
		[Localizable(true)]
		public string NextButtonText {
			get {
				return nextButtonText;
			}
			set {
				nextButtonText = value;
			}
		}

		/// <summary>
		/// Gets or sets the text of the Finish button.
		/// </summary>
		/// <value>The text of the Finish button.</value>
		[Localizable(true)]
		public string FinishButtonText {
			get {
				return finishButtonText;
			}
			set {
				finishButtonText = value;
			}
		}

		/// <summary>
		/// Gets or sets the selected page.
		/// </summary>
		/// <value>The selected page or <b>null</b> if the page is not found.</value>
		[Category("Pages"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardPage SelectedPage {
			get {
				return selectedPage;
			}
			set {
				// Can not set SelectedPage to page without parents.
				if (value != null && value.Parent != this) {
					return;
				}
				SelectPage(value);
			}
		}

		/// <summary>
		/// Gets or sets the index to the selected page.
		/// </summary>
		/// <value>The index of the selected page.</value>
		[Browsable(false), Category("Pages"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedPageIndex {
			get {
				if (SelectedPage != null) {
					return pages.IndexOf(SelectedPage);
				} else {
					return -1;
				}
			}
			set {
				// Any index out of range, including -1, clears the selection instead of throwing.
				if (value >= 0 && value < Pages.Count) {
					SelectedPage = Pages[value];
				} else {
					SelectedPage = null;
				}
			}
		}

		/// <summary>
		/// Gets the value indicating the collection of the <see cref="WizardPage" />'s of this <see cref="Wizard" />.
		/// </summary>
		/// <value>The collection of the <see cref="WizardPage" />'s of this <see cref="Wizard" />.</value>
		[Description("The collection of the Wizard pages."), Category("Pages"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WizardPageCollection Pages {
			get {
				return pages;
			}
		}

		/// <summary>
		/// Gets the window containing this <see cref="Wizard" />.
		/// </summary>
		/// <value>The window containing this <see cref="Wizard" />.</value>
		[Browsable(false)]
		public Form WizardForm {
			get {
				// Null when there is no parent or the parent is not a Form.
				return Parent as Form;
			}
		}

		/// <summary>
		/// Gets the Cancel button of this <see cref="Wizard" />.
		/// </summary>
		/// <value>The Cancel button of this <see cref="Wizard" />.</value>
		[Category("Controls")]
		public Button CancelButton {
			get {
				return this.cancelButton;
			}
		}

		/// <summary>
		/// Gets the Back button of this <see cref="Wizard" />.
		/// </summary>
		/// <value>The Back button of this <see cref="Wizard" />.</value>
		[Category("Controls")]
		public Button BackButton {
			get {
				return this.backButton;
			}
		}

		/// <summary>
		/// Gets the Next button of this <see cref="Wizard" />.
		/// </summary>
		/// <value>The Next button of this <see cref="Wizard" />.</value>
		[Category("Controls")]
		public Button NextButton {
			get {
				return this.nextButton;
			}
		}

		/// <summary>
		/// Gets the panel of the buttons in this <see cref="Wizard" />.
		/// </summary>
		/// <value>The panel of the buttons of this <see cref="Wizard" />.</value>
		[Category("Controls")]
		public Panel ButtonPanel {
			get {
				return this.buttonPanel;
			}
		}
		#endregion

		#region Event declarations
		/// <summary>
		/// Occurs when the selected page is about to be changed.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the selected page is about to be changed.")]
		public event WizardChangeEventHandler Change {
			// Synchronized makes add and remove lock on this wizard instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onChange -= value;
			}
		}

		/// <summary>
		/// Occurs after the selected page is changed.
		/// </summary>
		[Category("Action"),
		Description("Occurs after the selected page is changed.")]
		public event WizardChangeCompleteEventHandler ChangeComplete {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onChangeComplete += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onChangeComplete -= value;
			}
		}

		/// <summary>
		/// Occurs when the Next button is clicked.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the Next button is clicked.")]
		public event WizardEventHandler Next {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onNext += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onNext -= value;
			}
		}

		/// <summary>
		/// Occurs when the Back button is clicked.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the Back button is clicked.")]
		public event WizardEventHandler Back {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onBack += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onBack -= value;
			}
		}

		/// <summary>
		/// Occurs when the Cancel button is clicked.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the Cancel button is clicked.")]
		public event WizardEventHandler Cancel {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onCancel -= value;
			}
		}

		/// <summary>
		/// Occurs after the Cancel button is clicked.
		/// </summary>
		[Category("Action"),
		Description("Occurs after the Cancel button is clicked.")]
		public event EventHandler CancelComplete {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onCancelComplete += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onCancelComplete -= value;
			}
		}

		/// <summary>
		/// Occurs when the Finish button is clicked.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the Finish button is clicked.")]
		public event EventHandler Finish {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onFinish += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onFinish -= value;
			}
		}
		#endregion
        /// <summary>
        /// Only add Wizard Pages to the page collection
        /// </summary>
		public class WizardControlCollection : Control.ControlCollection {
			private Wizard owner;

			/// <summary>
			/// Gets the associated wizard.
			/// </summary>
			/// <value>The associated <see cref="Wizard" />.</value>
			protected Wizard Wizard {
				get {
					return owner;
				}
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="WizardControlCollection" /> class.
			/// </summary>
			/// <param name="owner">The <see cref="Wizard" />.</param>
			/// <exception cref="ArgumentNullException">The value of <paramref name="owner" /> is <c>null</c>.</exception>
			public WizardControlCollection(Wizard owner) : base(owner) {
				if (owner == null) {
					throw new ArgumentNullException("wizard");
				}
				// Kept so derived collections can reach the wizard through the Wizard property.
				this.owner = owner;
			}
		}
		#endregion
	}

	/// <summary>
	/// Represents the method that will handle the <see cref="Wizard.ChangeComplete" /> event of a <see cref="Wizard" />.
	/// </summary>
	public delegate void WizardChangeCompleteEventHandler(object sender, WizardChangeCompleteEventArgs e);
}
