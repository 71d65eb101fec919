/*
 * Shows doctor records in the shared manager dialog under its own title.
 */
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
    public class fr_DoctorManager : fr_RootManager<DoctorManager>
    {
        public fr_DoctorManager()
        {
            Text = "Gestion des médecins";
        }
    }
}
