namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers that check a page before it is left, receiving
    /// WizardPageValidateEventArgs.
    /// </summary>
    public delegate void WizardPageValidateEventHandler(object sender, WizardPageValidateEventArgs e);
}
