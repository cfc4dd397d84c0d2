using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Bridatia.Wizard {
	/// <summary>
	/// Represents a page of a <see cref="Wizard" />.
	/// </summary>
	[DefaultEvent("Validate")]
	[Designer("Bridatia.Wizard.Design.WizardPageDesigner, Bridatia.Wizard.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=e61067020734419d")]
	public class WizardPage : Panel {
		#region Fields
		private bool valid = true;
		private bool pageVisible = true;
		private WizardPageKind pageKind = WizardPageKind.Normal;
		private WizardPageValidateEventHandler onValidate;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="WizardPage" /> class.
		/// </summary>
		public WizardPage() {
			// A page fills the wizard above its button panel, and stays hidden until the wizard
			// selects it.
			this.Dock = DockStyle.Fill;
			this.Visible = false;
		}
		#endregion

		#region Public methods + properties
		/// <summary>
		/// Raises the <see cref="Validate" /> event.
		/// </summary>
		/// <returns><b>true</b> if the page may be left; otherwise, <b>false</b>.</returns>
		public bool CheckPageValid() {
			WizardPageValidateEventArgs e = new WizardPageValidateEventArgs();
			OnValidate(e);
			return e.Valid;
		}

		/// <summary>
		/// Gets the <see cref="Wizard" /> that holds this page.
		/// </summary>
		/// <value>The wizard, or <b>null</b> if the page is not in a wizard.</value>
		[Browsable(false)]
		public Wizard Wizard {
			get {
				return Parent as Wizard;
			}
		}

		/// <summary>
		/// Gets the index of this page in the <see cref="Wizard.Pages" /> of its wizard.
		/// </summary>
		/// <value>The index of the page, or -1 if the page is not in a wizard.</value>
		[Browsable(false)]
		public int PageIndex {
			get {
				if (Wizard != null) {
					return Wizard.Pages.IndexOf(this);
				} else {
					return -1;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the page is valid; while it is not, the Next
		/// button is disabled.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		public bool Valid {
			get {
				return valid;
			}
			set {
				valid = value;
				if (Wizard != null) {
					Wizard.UpdateButtonState();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the page is shown at run time; a hidden page is
		/// skipped.
		/// </summary>
		[DefaultValue(true), Category("Behavior")]
		public bool PageVisible {
			get {
				return pageVisible;
			}
			set {
				pageVisible = value;
				// Hiding the selected page moves the selection to a visible page.
				if (Wizard != null && Wizard.SelectedPage == this) {
					Wizard.UpdateSelectedPage();
				}
			}
		}

		/// <summary>
		/// Gets or sets the kind of the page.
		/// </summary>
		[DefaultValue(WizardPageKind.Normal), Category("Appearance")]
		public WizardPageKind PageKind {
			get {
				return pageKind;
			}
			set {
				pageKind = value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Raises the <see cref="Validate" /> event.
		/// </summary>
		/// <param name="e">A <see cref="WizardPageValidateEventArgs" /> that contains the event data.</param>
		protected virtual void OnValidate(WizardPageValidateEventArgs e) {
			if (onValidate != null) {
				onValidate(this, e);
			}
		}

		/// <summary>
		/// Occurs when the Next button is clicked, before the page is left.
		/// </summary>
		[Category("Action"),
		Description("Occurs when the Next button is clicked, before the page is left.")]
		public event WizardPageValidateEventHandler Validate {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onValidate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onValidate -= value;
			}
		}
		#endregion
	}
}
