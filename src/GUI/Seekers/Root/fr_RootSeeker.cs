/*
 * A base search dialog: a read-only, single-selection results grid with a right-click menu, and a
 * status strip holding a progress bar and a drop-down that picks "begins with" or "contains"
 * matching. Grid clicks, menu items and keys are passed on to protected virtual Execute methods,
 * which derived forms override to run their own search, add and delete actions. Choosing a mode
 * updates the menu checks, the drop-down label and SearchOption, then raises SearchOptionsChanged.
 * The form's DialogResult starts as Cancel and becomes OK only when a selected row is confirmed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace PhoenixDLL.GUI.Seekers.Root
{
    public partial class fr_RootSeeker : Form
    {
        /// <summary>
        /// Holds the background search thread; derived forms create, start and replace it, and this
        /// class never touches it.
        /// </summary>
        protected Thread th_Seeker;

        /// <summary>
        /// Backing field of SearchOption; only MenuClick_SeekOptions changes it here.
        /// </summary>
        private SearchOption vSearchOption;

        /// <summary>
        /// Initializes a new instance of the fr_RootSeeker class.
        /// </summary>
        public fr_RootSeeker()
        {
            InitializeComponent();
            // Cancel is the result a caller sees if the form closes without a row being confirmed.
            DialogResult = DialogResult.Cancel;
        }

        #region Events
        private void MenuClick_SeekOptions(object sender, EventArgs e)
        {
            // Both menu items share this handler, so any sender other than tsmi_BeginsWith is
            // treated as the Contains item.
            if (sender == tsmi_BeginsWith)
            {
                tsmi_BeginsWith.Checked = true;
                tsmi_Contains.Checked = false;
                tsdd_SeekType.Text = "Recherche: \"Commence par\"";
                SearchOption = SearchOption.BeginsWith;
            }
            else
            {
                tsmi_BeginsWith.Checked = false;
                tsmi_Contains.Checked = true;
                tsdd_SeekType.Text = "Recherche: \"Contient\"";
                SearchOption = SearchOption.Contains; 
            }

            // Raised on every click, even when the chosen mode was already active.
            OnSearchOptionsChanged();
        }

        private void Dgv_DoubleClick(object sender, EventArgs e)
        {
            this.ExecuteDoubleClick();
        }

        private void DGV_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives RowIndex -1 for the header or empty grid area, so only clicks on
                // real rows change the selection.
                DataGridView.HitTestInfo hit = dgv_Results.HitTest(e.X, e.Y);

                if (hit.RowIndex > -1)
                {
                    // Clears the row that is selected now, if any; MultiSelect is off, so there is
                    // at most one.
                    if (dgv_Results.SelectedRows.Count > 0)
                        dgv_Results.SelectedRows[0].Selected = false;
                    // Selecting the row under the cursor first lets the context menu's actions
                    // work on that row.
                    dgv_Results.Rows[hit.RowIndex].Selected = true;
                }
            }
        }
        #endregion

        #region Events à gérer dans les classes enfants
        private void Event_KeyPressed(object sender, KeyEventArgs e)
        {
            // Fires from the form's KeyUp; with KeyPreview on, keys typed in child controls also
            // arrive here.
            ExecuteKeyPressed(e);
        }

        private void Event_Add(object sender, EventArgs e)
        {
            this.ExecuteAdd();
        }

        private void Event_Del(object sender, EventArgs e)
        {
            this.ExecuteDel();
        }
        #endregion

        #region Event de la classe RootForm
        public event EventHandler SearchOptionsChanged;

        protected virtual void OnSearchOptionsChanged()
        {
            // Null check: with no subscriber the event has no delegate to call.
            if (SearchOptionsChanged != null)
                SearchOptionsChanged(this, new EventArgs());
        }

        #endregion

        #region Exécution des évenements
        protected virtual void ExecuteDoubleClick()
        {
            if (this.dgv_Results.SelectedRows.Count > 0)
            {
                // On a form shown with ShowDialog, setting DialogResult closes it with that
                // result.
                DialogResult = DialogResult.OK;
            }
        }

        protected void ExecuteKeyPressed(KeyEventArgs e)
        {
            // Return confirms only when a row is selected, the mode is "begins with" and the grid
            // holds exactly one row; e.g. two matching rows or "contains" mode leave the form
            // open.
            if (e.KeyCode == Keys.Return)
            {
                // Retour si rien dans les résultats
                if (dgv_Results.SelectedRows.Count < 1) 
                    return;
                else if (SearchOption == SearchOption.Contains) 
                    return;
                // S'il y a qu'un seul résultats;
                else if (dgv_Results.Rows.Count == 1)
                {
                    // Virtual call, so a derived form's override does the confirming.
                    ExecuteDoubleClick();
                }
            }
        }

        /// <summary>
        /// Empty here; derived forms supply the action for the "Ajouter" menu item.
        /// </summary>
        protected virtual void ExecuteAdd()
        {

        }

        /// <summary>
        /// Empty here; derived forms supply the action for the "Supprimer" menu item.
        /// </summary>
        protected virtual void ExecuteDel()
        {

        }
        #endregion

        #region Méthodes à surcharger
        /// <summary>
        /// Empty here; derived forms override it to reload the results grid.
        /// </summary>
        protected virtual void RefreshDGV()
        {
            
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Obtient ou définit si le bouton suppression est visible.
        /// </summary>
        public bool DeleteVisible
        {
            get { return tsMenu_Del.Visible; }
            set
            {
                // The delete item starts hidden, so callers must set this to true to offer
                // deletion.
                tsMenu_Del.Visible = value;
            }
        }

        /// <summary>
        /// Gets or Sets search option.
        /// </summary>
        protected SearchOption SearchOption
        {
            get { return vSearchOption; }
            set 
            { 
                vSearchOption = value; 
            }
        }
        #endregion
    }
}
