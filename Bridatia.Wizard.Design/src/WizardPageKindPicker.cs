using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using Aspose.Obfuscator;
namespace Bridatia.Wizard.Design
{
	/// <summary>
	/// Represents a dialog from which the user can select a value from a list of <see cref="WizardPageKind"/>.
	/// </summary>
	class WizardPageKindPicker : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox pageKindCombo;
		private System.Windows.Forms.CheckBox createControlsCheck;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WizardPageKindPicker"/> class.
		/// </summary>
		public WizardPageKindPicker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must run after InitializeComponent, because it fills a combo box that is only
			// created there.
			Initialize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pageKindCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.createControlsCheck = new System.Windows.Forms.CheckBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pageKindCombo
			// 
			this.pageKindCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pageKindCombo.Location = new System.Drawing.Point(88, 16);
			this.pageKindCombo.Name = "PageKindCombo";
			this.pageKindCombo.Size = new System.Drawing.Size(144, 21);
			this.pageKindCombo.TabIndex = 1;
			this.pageKindCombo.SelectedIndexChanged += new System.EventHandler(this.OnPageKindChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Page &Kind:";
			// 
			// createControlsCheck
			// 
			this.createControlsCheck.Checked = true;
			this.createControlsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.createControlsCheck.Location = new System.Drawing.Point(88, 48);
			this.createControlsCheck.Name = "CreateControlsCheck";
			this.createControlsCheck.Size = new System.Drawing.Size(136, 24);
			this.createControlsCheck.TabIndex = 2;
			this.createControlsCheck.Text = "Create &Controls";
			// 
			// okBtn
			// 
			this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okBtn.Location = new System.Drawing.Point(96, 88);
			this.okBtn.Name = "OKBtn";
			this.okBtn.TabIndex = 3;
			this.okBtn.Text = "OK";
			// 
			// cancelBtn
			// 
			this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelBtn.Location = new System.Drawing.Point(176, 88);
			this.cancelBtn.Name = "CancelBtn";
			this.cancelBtn.TabIndex = 4;
			this.cancelBtn.Text = "Cancel";
			// 
			// WizardPageKindPicker
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(256, 117);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.cancelBtn, this.okBtn, this.createControlsCheck, this.label1, this.pageKindCombo});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewPageDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create New Page";
			this.ResumeLayout(false);
		}
		#endregion

		private void Initialize()
		{
			string[] nameArray = Enum.GetNames(typeof (WizardPageKind));
			for (int i = 0; i < nameArray.Length; i++)
			{
				pageKindCombo.Items.Add(nameArray[i]);
			}
			// Setting the index raises SelectedIndexChanged. That sets the enabled state of the
			// check box for the first kind before the dialog is shown. This throws if
			// WizardPageKind has no members.
			pageKindCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Gets the page kind.
		/// </summary>
		/// <value>The page kind.</value>
		protected WizardPageKind PageKind
		{
			get
			{
				// The combo box holds only the enum names, so Parse always round-trips. Because
				// the style is DropDownList and index 0 is selected at startup, SelectedItem is
				// not null here.
				return (WizardPageKind) Enum.Parse(typeof(WizardPageKind), (string)pageKindCombo.SelectedItem);
			}
		}

		/// <summary>
		/// Gets a value indicating whether [create controls].
		/// </summary>
		/// <value><c>true</c> if [create controls]; otherwise, <c>false</c>.</value>
		protected bool CreateControls
		{
			get { return createControlsCheck.Checked; }
		}

		/// <summary>
		/// Executes the specified parent.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="pageKind">Kind of the page.</param>
		/// <param name="createControls">if set to <c>true</c> [create controls].</param>
		/// <returns></returns>
		public static bool Execute(IWin32Window parent, out WizardPageKind pageKind, out bool createControls)
		{
			bool retVal;

			using(WizardPageKindPicker dialog = new WizardPageKindPicker())
			{
				// OK is the only result that copies the user's choices into the out values.
				retVal = (dialog.ShowDialog() == DialogResult.OK);
				if (retVal)
				{
					pageKind = dialog.PageKind;
					createControls = dialog.CreateControls;
				}
				else
				{
					// Out parameters must be assigned on every path. On cancel the values are
					// Custom and false, and callers should check the return value first.
					pageKind = WizardPageKind.Custom;
					createControls = false;
				}
			}

			return retVal;
		}

		void OnPageKindChanged(object sender, EventArgs e)
		{
			// The check box is disabled for Custom. Its Checked value is still read by
			// CreateControls, so a checked box stays true even while disabled.
			createControlsCheck.Enabled = (PageKind != WizardPageKind.Custom);
		}
	}
}

namespace Aspose.Obfuscator
{
	/// <summary>
	/// Attribute that holds a watermark string.
	/// </summary>
	[
	AttributeUsage(AttributeTargets.Class)
	]
	public class Watermark : Attribute
	{
		private string wm;

		/// <summary>
		/// Initializes a new instance of the <see cref="Watermark"/> class.
		/// </summary>
		/// <param name="str">The string.</param>
		public Watermark(string str)
		{
			wm = str;
		}
		/// <summary>
		/// Gets the watermark string.
		/// </summary>
		/// <value>The watermark string.</value>
		public virtual string Value
		{
			get {return wm;}
			set {}
		}
	}

}
