/*
 * Shows reputation records in the shared manager dialog under a title for reputations.
 */
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
    public class fr_ReputationManager : fr_RootManager<ReputationManager>
    {
        public fr_ReputationManager()
        {
            Text = "Gestion des réputations";
        }
    }
}
