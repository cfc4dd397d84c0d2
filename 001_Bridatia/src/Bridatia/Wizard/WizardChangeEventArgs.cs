namespace Bridatia.Wizard
{
    /// <summary>
    /// Signature for handlers of a move between pages; the event data arrives as
    /// WizardChangeEventArgs.
    /// </summary>
    public delegate void WizardChangeEventHandler(object sender, WizardChangeEventArgs e);
}
