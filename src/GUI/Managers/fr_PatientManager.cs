/*
 * Shows patient records in the shared manager dialog under its own title.
 */
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Managers
{
    public class fr_PatientManager : fr_RootManager<PatientManager>
    {
        public fr_PatientManager()
        {
            Text = "Gestion des patients";
        }
    }
}
