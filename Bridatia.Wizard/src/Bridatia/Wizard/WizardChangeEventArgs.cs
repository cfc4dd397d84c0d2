namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers of a move between pages; the event data arrives as
    /// WizardChangeEventArgs.
    /// </summary>
    public delegate void WizardChangeEventHandler(object sender, WizardChangeEventArgs e);

    /// <summary>
    /// Provides data for the Change event of a <see cref="Wizard" />; a handler sets
    /// <see cref="WizardEventArgs.Allow" /> to <b>false</b> to keep the current page.
    /// </summary>
    public class WizardChangeEventArgs : WizardEventArgs
    {
        private bool goForward;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardChangeEventArgs" /> class.
        /// </summary>
        /// <param name="goForward"><b>true</b> when the move goes forward.</param>
        public WizardChangeEventArgs(bool goForward)
        {
            this.goForward = goForward;
        }

        /// <summary>
        /// Gets a value indicating whether the move goes forward.
        /// </summary>
        public bool GoForward
        {
            get
            {
                return goForward;
            }
        }
    }
}
