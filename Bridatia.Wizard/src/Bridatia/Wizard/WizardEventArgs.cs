namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers of general dialog events, receiving WizardEventArgs.
    /// </summary>
    public delegate void WizardEventHandler(object sender, WizardEventArgs e);

    /// <summary>
    /// Provides data for the Next, Back and Cancel events of a <see cref="Wizard" />.
    /// </summary>
    public class WizardEventArgs : System.EventArgs
    {
        private bool allow = true;

        /// <summary>
        /// Gets or sets a value indicating whether the action may go on; a handler sets it to
        /// <b>false</b> to veto.
        /// </summary>
        public bool Allow
        {
            get
            {
                return allow;
            }
            set
            {
                allow = value;
            }
        }
    }
}
