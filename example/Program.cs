using System;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.GUI.Seekers;

namespace Example
{
    /// <summary>
    /// Opens the patient search: add a patient from its context menu (Ajouter...), type its name,
    /// then double-click its row; the chosen patient is printed. With "options", opens the settings.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "options")
            {
                new fr_Options().ShowDialog();
                Options.Instance.Dispose();
                return;
            }

            fr_PatientSeeker seeker = new fr_PatientSeeker();
            seeker.DeleteVisible = true;
            if (seeker.ShowDialog() != DialogResult.OK)
            {
                Console.WriteLine("Aucun patient choisi.");
                return;
            }

            PatientManager patient = seeker.SelectedItem;
            Console.WriteLine("Patient : " + patient);
            Console.WriteLine("Médecin traitant : " + patient.MedecinTraitant);
            Console.WriteLine("Homéopathe : " + patient.Homeopathe);
            Console.WriteLine("Réputation : " + patient.Reputation);
            Console.WriteLine("Mutuelle : " + patient.Mutuelle);
        }
    }
}
