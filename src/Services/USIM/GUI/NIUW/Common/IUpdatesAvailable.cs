/*
 * Shows a title and message and reports the outcome as an UpdatesAvailableAction.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public interface IUpdatesAvailable
    {
        UpdatesAvailableAction Show(string title, string message);
    }
}
