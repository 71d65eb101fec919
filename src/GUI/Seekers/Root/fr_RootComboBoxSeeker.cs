using System;
using System.Windows.Forms;

namespace PhoenixDLL.GUI.Seekers.Root
{
    /// <summary>
    /// Choix d'un élément dans une liste déroulante, avec un bouton d'ajout et un de choix.
    /// </summary>
    public partial class fr_RootComboBoxSeeker : Form
    {
        public fr_RootComboBoxSeeker()
        {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        #region Events
        private void Event_Load(object sender, EventArgs e)
        {
            PerformFillComboBox();
        }

        private void Event_Add(object sender, EventArgs e)
        {
            PerformAdd();
        }

        private void Event_Select(object sender, EventArgs e)
        {
            PerformSelect();
        }
        #endregion

        #region Méthodes à surcharger
        protected virtual void PerformFillComboBox()
        {
        }

        protected virtual void PerformAdd()
        {
        }

        /// <summary>
        /// Ferme le dialogue avec OK.
        /// </summary>
        protected virtual void PerformSelect()
        {
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
