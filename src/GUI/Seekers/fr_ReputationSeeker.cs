/*
 * Lists every reputation returned by the SELECT_AllReputation procedure in cb_Reput and turns the
 * chosen row into a ReputationManager exposed by SelectedItem. The base seeker form drives the
 * Perform hooks. Each override here does its own work first and then calls the base version.
 */
using System;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class;
using Utils.DataBase;
using PhoenixDLL.GUI.Seekers.Root;
using System.Data;
using System.Data.OleDb;
using PhoenixDLL.GUI.Managers;


namespace PhoenixDLL.GUI.Seekers {
    public partial class fr_ReputationSeeker : fr_RootComboBoxSeeker {
        private ReputationManager vReputationManager = new ReputationManager();
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        public fr_ReputationSeeker() {
            InitializeComponent();
            Text = "Gestion des réputations...";
        }

        /// <summary>
        /// Opens the reputation form in Add mode on the current vReputationManager, which is blank
        /// until PerformSelect replaces it. The list is then reloaded so the new entry shows in the
        /// combo box.
        /// </summary>
        protected override void PerformAdd() {
            fr_ReputationManager f = new fr_ReputationManager();
            f.Use = Use.Add;
            f.Manager = vReputationManager;
            f.ShowDialog();
            SqlManager.PrepareProcedure("SELECT_AllReputation");
            DataSet vDSet = new DataSet();
            SqlManager.ExecuteSqlProcedure(ref vDSet);
            cb_Reput.DataSource = vDSet.Tables[0];
            cb_Reput.DisplayMember = "Label";
            base.PerformAdd();
        }

        protected override void PerformSelect() {
            // Items are DataRowView because the combo box is bound to a DataTable. The
            // id_Reputation and Label columns are copied into a new manager, so SelectedItem no
            // longer depends on the bound row.
            DataRowView vOccRow = (DataRowView)cb_Reput.SelectedItem;

            vReputationManager = new ReputationManager();
            vReputationManager.ID = (int)vOccRow["id_Reputation"];
            vReputationManager.Label = (String)vOccRow["Label"];

            base.PerformSelect();
        }

        protected override void PerformFillComboBox() {
            SqlManager.PrepareProcedure("SELECT_AllReputation");
            DataSet vDSet = new DataSet();
            SqlManager.ExecuteSqlProcedure(ref vDSet);
            cb_Reput.DataSource = vDSet.Tables[0];
            cb_Reput.DisplayMember = "Label";
            base.PerformFillComboBox();
        }

        public ReputationManager SelectedItem {
            get { return vReputationManager; }
        }
    }
}
