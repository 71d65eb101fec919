/*
 * Edits one record in a PropertyGrid and saves it when OK is clicked. Setting Manager shows the
 * object in the grid. Use, which defaults to Add, decides whether OK calls Add or Delete on that
 * object. Set Manager before the dialog is shown.
 */
using System;
using System.Windows.Forms;
using Utils.Logs;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.GUI.Managers
{
    /// <summary>
    /// Montre un Manager dans une grille de propriétés; OK l'ajoute ou l'efface selon Use.
    /// </summary>
    public partial class fr_RootManager<T> : Form where T : IManager<T>
    {
        private T vManager;
        private Use vUse = Use.Add;

        public fr_RootManager()
        {
            InitializeComponent();
        }

        private void Click_OK(object sender, EventArgs e)
        {
            try
            {
                if (vUse == Use.Add)
                    vManager.Add();
                else
                    vManager.Delete();
                // DialogResult is set only on success. A failing Add or Delete leaves the dialog
                // open, with the error shown and logged.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.Write(ex.Message, this, LogType.Error);
            }
        }

        public T Manager
        {
            get { return vManager; }
            set
            {
                vManager = value;
                pg_Properties.SelectedObject = value;
            }
        }

        public Use Use
        {
            get { return vUse; }
            set { vUse = value; }
        }
    }
}
