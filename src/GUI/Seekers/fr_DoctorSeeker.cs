/*
 * Lets the user pick a doctor by last name, first name and specialty, with results shown in the
 * inherited grid. Every search builds a ThreadDoctor from the current text boxes and radio buttons
 * and runs its ProcessOnName on a new background thread held in th_Seeker, replacing any search
 * still running. In BeginsWith mode each text change searches, while in Contains mode only the
 * Enter key does. A double-click copies the chosen row into the DoctorManager that callers read
 * through SelectedItem, then closes the form with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PhoenixDLL.Class.Databases;
using PhoenixDLL.Class.Managers;
using System.Data.SqlClient;

namespace PhoenixDLL.GUI.Seekers
{
	public partial class fr_DoctorSeeker : PhoenixDLL.GUI.Seekers.Root.fr_RootSeeker
	{ 
		/// <summary>
		/// Filled by ExecuteDoubleClick or Event_NoneDoctor and handed out as the same instance by
		/// SelectedItem.
		/// </summary>
		private DoctorManager vDoctorManager = new DoctorManager();

		public DoctorManager SelectedItem
		{
			get { return vDoctorManager; }
		}
		
		public fr_DoctorSeeker()
		{
			InitializeComponent();
			tsMenu_Del.Visible = true;
			// The Contains-mode hint in Event_SearchOptionsChanged depends on this subscription.
			SearchOptionsChanged += Event_SearchOptionsChanged;
		}

		#region Events
		private void Event_TextChanged(object sender, EventArgs e)
		{
			// Hides the Contains-mode hint once the user types; RefreshDGV then searches only in
			// BeginsWith mode.
			tt_Tip.Hide(tb_Nom);
			RefreshDGV();
		}
		/// <summary>
		/// Same thread handling as ProcessSeek, but it runs on every radio change whatever the
		/// search mode. CheckedChanged fires both for the button being unchecked and for the one
		/// being checked, so one click starts a search and then replaces it.
		/// </summary>
		private void Event_CheckedChanged(object sender, EventArgs e)
		{
			this.tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;

			ThreadDoctor thDoctor;

			// A finished thread is simply replaced; otherwise any running one is aborted first, so
			// only the newest criteria feed the grid.
			if (th_Seeker != null && th_Seeker.IsAlive == false)
			{
				thDoctor = new ThreadDoctor(tb_Nom.Text, tb_Prenom.Text, rb_Medic.Checked, rb_Homeopath.Checked, this);
				thDoctor.SearchOption = this.SearchOption;
				th_Seeker = new Thread(thDoctor.ProcessOnName);
				th_Seeker.Name = "DataBase Thread";
				th_Seeker.Start();
				return;
			}
			
			if(th_Seeker != null)
				th_Seeker.Abort();
			thDoctor = new ThreadDoctor(tb_Nom.Text, tb_Prenom.Text, rb_Medic.Checked, rb_Homeopath.Checked, this);
			thDoctor.SearchOption = this.SearchOption;
			th_Seeker = new Thread(thDoctor.ProcessOnName);
			th_Seeker.Name = "DataBase Thread";
			th_Seeker.Start();
		}

		private void Event_NoneDoctor(object sender, EventArgs e)
		{
			// -999 is stored in place of a row id; setting DialogResult on a modally shown form
			// closes it, so no Close call follows.
			SelectedItem.ID = -999;
			this.DialogResult = DialogResult.OK;
		}

		private void Event_SearchOptionsChanged(object sender, EventArgs e)
		{
			if (SearchOption == Root.SearchOption.Contains)
			{
				// Shown for five seconds, because in Contains mode typing alone does not start a
				// search.
				tt_Tip.Show("Entrez vos critères de recherche dans les zones de texte,\r\nensuite appuyez sur \"ENTREE\" pour commencer la recherche.", tb_Nom, tb_Nom.Location, 5000);
			}
		}

		private void KeyUp_TextBoxes(object sender, KeyEventArgs e)
		{
			// Enter starts a search in any mode and is the only text trigger in Contains mode.
			if (e.KeyData == Keys.Return)
			{
				ProcessSeek();
			}
		}

		#endregion


		protected override void ExecuteDoubleClick()
		{
			// Reads the first selected row by column name. Each cell holding DBNull is skipped, so
			// that field keeps whatever the manager already held. The casts expect string, int and
			// bool columns and throw if the grid holds another type.
			if (dgv_Results.SelectedRows.Count != 0)
			{
				if (!dgv_Results.SelectedRows[0].Cells["Adresse"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Adresse = (string)dgv_Results.SelectedRows[0].Cells["Adresse"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["CodePostal"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.CodePostal = (string)dgv_Results.SelectedRows[0].Cells["CodePostal"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Fax"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Fax = (string)dgv_Results.SelectedRows[0].Cells["Fax"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["id_Medecin"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Medecin"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Homeopathe"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.IsHomeo = (bool)dgv_Results.SelectedRows[0].Cells["Homeopathe"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["MedecinTraitant"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.IsMedecin = (bool)dgv_Results.SelectedRows[0].Cells["MedecinTraitant"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Nom"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Nom = (string)dgv_Results.SelectedRows[0].Cells["Nom"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Prenom"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Prenom = (string)dgv_Results.SelectedRows[0].Cells["Prenom"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Telephone"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Telephone = (string)dgv_Results.SelectedRows[0].Cells["Telephone"].Value;
				}
				if (!dgv_Results.SelectedRows[0].Cells["Ville"].Value.Equals(DBNull.Value))
				{
					vDoctorManager.Ville = (string)dgv_Results.SelectedRows[0].Cells["Ville"].Value;
				}

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		protected override void ExecuteAdd()
		{
			// Opens the manager form in add mode on an empty DoctorManager; the grid reloads only
			// when it returns OK, and then only in BeginsWith mode because RefreshDGV checks it.
			GUI.Managers.fr_DoctorManager m = new GUI.Managers.fr_DoctorManager();
			m.Use = GUI.Managers.Use.Add;
			m.Manager = new DoctorManager();
			m.Size = new Size(m.Size.Width, 400);
			DialogResult dr = m.ShowDialog();
			if (dr != DialogResult.OK)
			{
				return;
			}
			RefreshDGV();
		}
		protected override void ExecuteDel()
		{
			GUI.Managers.fr_DoctorManager m = new GUI.Managers.fr_DoctorManager();
			m.Use = GUI.Managers.Use.Delete;
			// Loads the doctor from the id of the first selected row, so a row must be selected
			// before this runs.
			m.Manager = DoctorManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_Medecin"].Value);
			m.Size = new Size(m.Size.Width, 400);
			DialogResult dr = m.ShowDialog();
			if (dr != DialogResult.OK)
			{
				return;
			}
			RefreshDGV();
		}
		protected override void RefreshDGV()
		{
			// In Contains mode nothing runs here, so results change only when the user presses
			// Enter.
			if(SearchOption == Root.SearchOption.BeginsWith)
				ProcessSeek();
		}

		/// <summary>
		/// Snapshots the text boxes and radio buttons at call time; th_Seeker is always left
		/// pointing at the newest search thread.
		/// </summary>
		private void ProcessSeek()
		{
			this.tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;

			ThreadDoctor thDoctor;

			if (th_Seeker != null && th_Seeker.IsAlive == false)
			{
				thDoctor = new ThreadDoctor(tb_Nom.Text, tb_Prenom.Text, rb_Medic.Checked, rb_Homeopath.Checked, this);
				thDoctor.SearchOption = this.SearchOption;
				th_Seeker = new Thread(thDoctor.ProcessOnName);
				th_Seeker.Name = "DataBase Thread";
				th_Seeker.Start();
				return;
			}
			
			if (th_Seeker != null)
				th_Seeker.Abort();
			thDoctor = new ThreadDoctor(tb_Nom.Text, tb_Prenom.Text, rb_Medic.Checked, rb_Homeopath.Checked, this);
			thDoctor.SearchOption = this.SearchOption;
			th_Seeker = new Thread(thDoctor.ProcessOnName);
			th_Seeker.Name = "DataBase Thread";
			th_Seeker.Start();
		}
	}
}
