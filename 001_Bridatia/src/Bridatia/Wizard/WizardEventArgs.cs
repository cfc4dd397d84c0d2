namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers of general dialog events, receiving WizardEventArgs.
    /// </summary>
    public delegate void WizardEventHandler(object sender, WizardEventArgs e);
}
