using System;

namespace Bridatia.Wizard {
	/// <summary>
	/// Provides data for the <see cref="Wizard.ChangeComplete" /> event of a <see cref="Wizard" />.
	/// </summary>
	public class WizardChangeCompleteEventArgs : EventArgs {
		private bool goForward;

		/// <summary>
		/// Initializes a new instance of the <see cref="WizardChangeCompleteEventArgs" /> class.
		/// </summary>
		/// <param name="goForward"><b>true</b> when the move went forward.</param>
		public WizardChangeCompleteEventArgs(bool goForward) {
			this.goForward = goForward;
		}

		/// <summary>
		/// Gets a value indicating whether the move went forward.
		/// </summary>
		public bool GoForward {
			get {
				return goForward;
			}
		}
	}
}
