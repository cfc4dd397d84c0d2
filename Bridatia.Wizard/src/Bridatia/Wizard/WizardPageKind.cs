/*
 * Lists the kinds a wizard page can have; WizardPage.PageKind defaults to Normal.
 */
namespace Bridatia.Wizard
{
    public enum WizardPageKind
    {
        Normal,
        Interior,
        Welcome,
        Completion,
        Custom
    }
}
