using System.Collections;

namespace Bridatia.Wizard {
	/// <summary>
	/// Represents the collection of the <see cref="WizardPage" />'s of a <see cref="Wizard" />.
	/// </summary>
	public class WizardPageCollection : CollectionBase {
		private Wizard owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="WizardPageCollection" /> class.
		/// </summary>
		/// <param name="owner">The <see cref="Wizard" /> that holds the pages.</param>
		public WizardPageCollection(Wizard owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Adds a page to the end of the collection and hands it to the wizard.
		/// </summary>
		/// <param name="value">The <see cref="WizardPage" /> to add.</param>
		/// <returns>The index of the new page.</returns>
		public int Add(WizardPage value) {
			return(List.Add(value));
		}

		/// <summary>
		/// Returns the index of a page, or -1 when the collection does not hold it.
		/// </summary>
		/// <param name="value">The <see cref="WizardPage" /> to look for.</param>
		public int IndexOf(WizardPage value) {
			return(List.IndexOf(value));
		}

		/// <summary>
		/// Removes a page from the collection and from the wizard.
		/// </summary>
		/// <param name="value">The <see cref="WizardPage" /> to remove.</param>
		public void Remove(WizardPage value) {
			List.Remove(value);
		}

		/// <summary>
		/// Gets the page at the specified index.
		/// </summary>
		public WizardPage this[int index] {
			get {
				return((WizardPage)List[index]);
			}
		}

		/// <summary>
		/// Hands an added page to the wizard.
		/// </summary>
		protected override void OnInsertComplete(int index, object value) {
			owner.AddPage((WizardPage)value);
		}

		/// <summary>
		/// Takes a page out of the wizard while it is still in the collection.
		/// </summary>
		protected override void OnRemove(int index, object value) {
			owner.RemovePage((WizardPage)value);
		}
	}
}
