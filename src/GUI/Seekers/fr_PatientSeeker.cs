/*
 * A patient search dialog built on the base seeker: name and first-name boxes above the inherited
 * results grid. Editing either box calls RefreshDGV, which starts a search only in "begins with"
 * mode, while Return in a box always starts one; ProcessSeek runs ThreadPatient.ProcessOnName on a
 * new background thread with the box texts, the mode and this form. Confirming a row copies its
 * cells into the single vPatientManager instance, read back through SelectedItem, and CardsInfo
 * reads card columns from the same selected row. Add and delete open fr_PatientManager and re-run
 * the search when it returns OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers.Root;
using Utils.Logs;
using System.Threading;

namespace PhoenixDLL.GUI.Seekers
{
    public partial class fr_PatientSeeker : fr_RootSeeker
    {
        // Manager utilisé pour remplir les informations du patient
        private PhoenixDLL.Class.Managers.PatientManager vPatientManager = new PhoenixDLL.Class.Managers.PatientManager(); 

        #region Constructeur
        public fr_PatientSeeker()
        {
            InitializeComponent();
            // Subscribing here lets a switch to "contains" mode show the hint tooltip.
            SearchOptionsChanged += new EventHandler(Event_SearchOptionsChanged);
        }
        #endregion

        #region Events
        /// <summary>
        /// Méthode appellée quand le texte des zones de texte sont changées.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_TextChanged(object sender, EventArgs e)
        {
            // Hides the tooltip shown by Event_SearchOptionsChanged once the user starts typing.
            tt_Tip.Hide(tb_Name);
            // In "contains" mode this does nothing, so typing alone never starts that search.
            this.RefreshDGV();
        }

        /// <summary>
        /// Méthode appellée quand la forme est en cours de chargement.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_LoadFrame(object sender, EventArgs e)
        {
            // Puts the cursor in the name box so typing can start at once.
            tb_Name.Focus();
        }

        /// <summary>
        /// Méthode appellée lorsqu'on clique sur le "Enter" dans une des zones de texte dispo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyUp_TextBoxes(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a plain Return matches; Shift+Return does not
            // start a search.
            if (e.KeyData == Keys.Return)
            {
                this.ProcessSeek();
            }
        }

        private void Event_SearchOptionsChanged(object sender, EventArgs e)
        {
            // En mode "Contient", la recherche n'est lancée qu'avec "Entrée", pour éviter une consommation trop grande de ressources
            // De meme, "Contains" amène des résultats bcp moins pertinent

            if (SearchOption == SearchOption.Contains)
            {
                // The tip stays for 5000 ms, anchored at the name box's location.
                tt_Tip.Show("Entrez vos critères de recherche dans les zones de texte,\r\nensuite appuyez sur \"ENTREE\" pour commencer la recherche.",
                        tb_Name, tb_Name.Location, 5000);
            }
        }
        #endregion

        #region Exécution des évenements
        protected override void ExecuteDoubleClick()
        {
            // The base sets OK when a row is selected; the check below stops the copy when none
            // is.
            base.ExecuteDoubleClick();

            if (dgv_Results.SelectedRows.Count == 0) return;

            // Set before the copy; when a cell read throws, the catch turns it to Cancel so the
            // caller does not use a partly filled SelectedItem.
            DialogResult = DialogResult.OK;

            try
            {
                // The patient id is unboxed straight to int with no DBNull check; a null or
                // differently typed cell throws and goes to the catch.
                vPatientManager.IDPatient = (int)dgv_Results.SelectedRows[0].Cells["Id_Patient"].Value;
                // Each optional column follows one pattern: a DBNull cell is skipped, leaving that
                // field of vPatientManager as it already was.
                if (!dgv_Results.SelectedRows[0].Cells["Adresse"].Value.Equals(DBNull.Value)) vPatientManager.Address = (string)dgv_Results.SelectedRows[0].Cells["Adresse"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Ville"].Value.Equals(DBNull.Value)) vPatientManager.City = (string)dgv_Results.SelectedRows[0].Cells["Ville"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["DateNaissance"].Value.Equals(DBNull.Value)) vPatientManager.DateOfBirth = (DateTime)dgv_Results.SelectedRows[0].Cells["DateNaissance"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Nom"].Value.Equals(DBNull.Value)) vPatientManager.FamillyName = (string)dgv_Results.SelectedRows[0].Cells["Nom"].Value;

                if (!dgv_Results.SelectedRows[0].Cells["ID_Homeopathe"].Value.Equals(DBNull.Value))
                {
                    // The ID is stored first, then the whole doctor object is replaced by what
                    // GetDoctor returns for that ID.
                    vPatientManager.Homeopathe.ID = (int)dgv_Results.SelectedRows[0].Cells["ID_Homeopathe"].Value;
                    vPatientManager.Homeopathe = vPatientManager.GetDoctor(vPatientManager.Homeopathe.ID);
                }

                if (!dgv_Results.SelectedRows[0].Cells["id_medecin"].Value.Equals(DBNull.Value))
                {
                    vPatientManager.MedecinTraitant.ID = (int)dgv_Results.SelectedRows[0].Cells["id_medecin"].Value;
                    vPatientManager.MedecinTraitant = vPatientManager.GetDoctor(vPatientManager.MedecinTraitant.ID);
                }

                if (!dgv_Results.SelectedRows[0].Cells["id_Reputation"].Value.Equals(DBNull.Value))
                {
                    vPatientManager.Reputation.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Reputation"].Value;
                    // Same pattern as the doctors: set the ID, then replace the object with
                    // GetReputation's result.
                    vPatientManager.Reputation = vPatientManager.GetReputation(vPatientManager.Reputation.ID);
                }

                if (!dgv_Results.SelectedRows[0].Cells["Motif_1"].Value.Equals(DBNull.Value)) vPatientManager.Motif1 = (string)dgv_Results.SelectedRows[0].Cells["Motif_1"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Motif_2"].Value.Equals(DBNull.Value)) vPatientManager.Motif2 = (string)dgv_Results.SelectedRows[0].Cells["Motif_2"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Prenom"].Value.Equals(DBNull.Value)) vPatientManager.Surname = (string)dgv_Results.SelectedRows[0].Cells["Prenom"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Lieu_Naissance"].Value.Equals(DBNull.Value)) vPatientManager.PlaceOfBirth = (string)dgv_Results.SelectedRows[0].Cells["Lieu_Naissance"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Telephone_prive"].Value.Equals(DBNull.Value)) vPatientManager.PrivatePhone = (string)dgv_Results.SelectedRows[0].Cells["Telephone_prive"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Profession"].Value.Equals(DBNull.Value)) vPatientManager.Profession = (string)dgv_Results.SelectedRows[0].Cells["Profession"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Telephone_professionel"].Value.Equals(DBNull.Value)) vPatientManager.ProPhone = (string)dgv_Results.SelectedRows[0].Cells["Telephone_professionel"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Mail"].Value.Equals(DBNull.Value)) vPatientManager.Mail = (string)dgv_Results.SelectedRows[0].Cells["Mail"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Code_Postal"].Value.Equals(DBNull.Value)) vPatientManager.ZipCode = (string)dgv_Results.SelectedRows[0].Cells["Code_Postal"].Value;

                if (!dgv_Results.SelectedRows[0].Cells["id_Honoraire"].Value.Equals(DBNull.Value))
                {
                    vPatientManager.Mutuelle.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Honoraire"].Value;
                    // The mutuelle is looked up through GetHonoraire from the id_Honoraire column.
                    vPatientManager.Mutuelle = vPatientManager.GetHonoraire(vPatientManager.Mutuelle.ID);
                }

                // Only "m", in any case, gives Homme; DBNull and any other text give Femme, e.g.
                // "M" becomes Homme while "F" or "" become Femme.
                if (dgv_Results.SelectedRows[0].Cells["Sexe"].Value.Equals(DBNull.Value))
                {
                    vPatientManager.Sex = PhoenixDLL.Class.Managers.Sex.Femme;
                }
                else if (((string)dgv_Results.SelectedRows[0].Cells["Sexe"].Value).ToLower() == "m")
                {
                    vPatientManager.Sex = PhoenixDLL.Class.Managers.Sex.Homme;
                }
                else
                {
                    vPatientManager.Sex = PhoenixDLL.Class.Managers.Sex.Femme;
                }

                if (!dgv_Results.SelectedRows[0].Cells["derniere_MAJ"].Value.Equals(DBNull.Value)) vPatientManager.LastUpdate = (DateTime)dgv_Results.SelectedRows[0].Cells["derniere_MAJ"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Honoraire"].Value.Equals(DBNull.Value)) vPatientManager.Honoraire = (int)dgv_Results.SelectedRows[0].Cells["Honoraire"].Value;
                if (!dgv_Results.SelectedRows[0].Cells["Dette_Patient"].Value.Equals(DBNull.Value))
                {
                    object ob = dgv_Results.SelectedRows[0].Cells["Dette_Patient"].Value;
                    int dette = 0;
                    // The type is matched exactly: a float 12.7 is truncated to 12, an int is
                    // taken as is, and any other type leaves 0. The amount is added through
                    // AddToDebt rather than assigned.
                    if (ob.GetType() == typeof(float)) dette = (int)(float)ob;
                    else if (ob.GetType() == typeof(int)) dette = (int)ob;
                    vPatientManager.AddToDebt(dette);
                }
                if (!dgv_Results.SelectedRows[0].Cells["Prem_Consult"].Value.Equals(DBNull.Value)) vPatientManager.DateInscription = (DateTime)dgv_Results.SelectedRows[0].Cells["Prem_Consult"].Value;
            }
            catch (Exception ex)
            {
                // On any failure the user and the log get the message, and the result goes back to
                // Cancel.
                MessageBox.Show("Impossible de remplir les informations sur le patient.\r\n(" + ex.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.Write(ex.Message, this, LogType.Error);
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void ExecuteAdd()
        {
            fr_PatientManager frPM = new fr_PatientManager();
            // Add starts from a new, empty PatientManager; Delete from the patient of the
            // selected row.
            frPM.Use = Use.Add;
            frPM.Manager = new PhoenixDLL.Class.Managers.PatientManager();
            // Keeps the dialog's width but sets its height to 600.
            frPM.Size = new System.Drawing.Size(frPM.Size.Width, 600);
           
            DialogResult res = frPM.ShowDialog();

            // The grid is reloaded only when the manager dialog returns OK.
            if (res != DialogResult.OK) return;
            this.RefreshDGV();
        }

        /// <summary>
        /// Reached from the "Supprimer" menu item, which shows only when DeleteVisible is true.
        /// </summary>
        protected override void ExecuteDel()
        {
            fr_PatientManager frPM = new fr_PatientManager();
            frPM.Use = Use.Delete;
            // The patient to delete is built by PatientManager.Create from the id of the selected
            // row.
            frPM.Manager = PhoenixDLL.Class.Managers.PatientManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_Patient"].Value);
            frPM.Size = new System.Drawing.Size(frPM.Size.Width, 600);

            DialogResult res = frPM.ShowDialog();

            if (res != DialogResult.OK) return;
            this.RefreshDGV();
        }

        protected override void RefreshDGV()
        {
            // Only "begins with" mode searches on refresh; "contains" mode waits for Return in a
            // text box.
            if (this.SearchOption == SearchOption.BeginsWith) this.ProcessSeek();
        }

        /// <summary>
        /// Méthode permettant de gérer le lancement de la recherche selon les options de recherche.
        /// </summary>
        private void ProcessSeek()
        {
            try
            {
                // The marquee style animates the bar while the background search runs.
                this.tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;

                // A finished thread is simply replaced; a null thread or one still running goes to
                // the else branch, where a live one is aborted first. Both branches then start a
                // fresh "DataBase Thread" with the current box texts and mode.
                if (th_Seeker != null && !th_Seeker.IsAlive)
                {
                    ThreadPatient thPatient = new ThreadPatient(tb_Name.Text, tb_Surname.Text, this);
                    thPatient.SearchOption = this.SearchOption;
                    th_Seeker = new Thread(new ThreadStart(thPatient.ProcessOnName));
                    th_Seeker.Name = "DataBase Thread";
                    th_Seeker.Start();
                }
                else
                {
                    if (th_Seeker != null) th_Seeker.Abort();
                    ThreadPatient thPatient = new ThreadPatient(tb_Name.Text, tb_Surname.Text, this);
                    thPatient.SearchOption = this.SearchOption;
                    th_Seeker = new Thread(new ThreadStart(thPatient.ProcessOnName));
                    th_Seeker.Name = "DataBase Thread";
                    th_Seeker.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.Instance.Write(ex.Message, this, LogType.Error);
                // On failure the message is shown, logged, and the search thread, if any, is
                // aborted.
                if (th_Seeker != null) th_Seeker.Abort();
            }
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Obtient l'élément sélectionné dans la frame.
        /// </summary>
        public PhoenixDLL.Class.Managers.PatientManager SelectedItem
        {
            // Returns the one manager instance filled by ExecuteDoubleClick, not a copy.
            get { return vPatientManager; }
        }
        
        /// <summary>
        /// Obtient les informations sur les cartes disponibles pour le patient.
        /// </summary>
        public CardsInfo CardsInfo
        {
            get
            {
                CardsInfo cInfo = new CardsInfo();

                // An IDPatient of zero or less means no row was confirmed, so IsFilled is false
                // and the card fields are left unset.
                if (vPatientManager.IDPatient <= 0)
                {
                    cInfo.IsFilled = false;
                    return cInfo;
                }
                else
                {
                    // Informations sur les cartes disponibles pour le patient
                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["Biodynamics"].Value))
                        cInfo.Biodynamics = (string)dgv_Results.SelectedRows[0].Cells["Biodynamics"].Value;
                    else
                        cInfo.Biodynamics = "";

                    // Each card column follows one pattern: a DBNull cell becomes "", any other
                    // value is read as a string.
                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["FicheMedicale"].Value))
                        cInfo.Cards = (string)dgv_Results.SelectedRows[0].Cells["FicheMedicale"].Value;
                    else
                        cInfo.Cards = "";

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["HE"].Value))
                        cInfo.HE = (string)dgv_Results.SelectedRows[0].Cells["HE"].Value;
                    else
                        cInfo.HE = "";

                    // IsFilled is set once the id check passes, whatever the card columns hold.
                    cInfo.IsFilled = true;

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["Kinergetique"].Value))
                        cInfo.Kinergetique = (string)dgv_Results.SelectedRows[0].Cells["Kinergetique"].Value;
                    else
                        cInfo.Kinergetique = "";

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value))
                        cInfo.Tab1 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value;
                    else
                        cInfo.Tab1 = "";

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value))
                        cInfo.Tab2 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value;
                    else
                        cInfo.Tab2 = "";

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value))
                        cInfo.Tab3 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value;
                    else
                        cInfo.Tab3 = "";

                    if (!DBNull.Value.Equals(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value))
                        cInfo.Tab4 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value;
                    else
                        cInfo.Tab4 = "";

                    return cInfo;
                }
            }
        }
        #endregion
    }
}
