namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers that check a page before it is left, receiving
    /// WizardPageValidateEventArgs.
    /// </summary>
    public delegate void WizardPageValidateEventHandler(object sender, WizardPageValidateEventArgs e);

    /// <summary>
    /// Provides data for the Validate event of a <see cref="WizardPage" />.
    /// </summary>
    public class WizardPageValidateEventArgs : System.EventArgs
    {
        private bool valid = true;

        /// <summary>
        /// Gets or sets a value indicating whether the page may be left; a handler sets it to
        /// <b>false</b> to say that the page is not valid.
        /// </summary>
        public bool Valid
        {
            get
            {
                return valid;
            }
            set
            {
                valid = value;
            }
        }
    }
}
