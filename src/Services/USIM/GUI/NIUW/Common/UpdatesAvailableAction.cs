/*
 * Show's outcomes; tests expect Closed on timeout and on no answer.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum UpdatesAvailableAction
    {
        Run,
        Ignored,
        Closed,
        Error
    }
}
