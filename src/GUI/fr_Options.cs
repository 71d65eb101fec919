/*
 * Edits the Options singleton in a PropertyGrid and decides how changes end. Cancel and the window
 * close button roll back through vSavedOptions, while OK either closes or, once RestartNeeded was
 * raised, asks whether to restart the application or roll back to the snapshot in sopt.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class;

namespace PhoenixDLL.GUI
{
    public partial class fr_Options : Form
    {
		/// <summary>
		/// Set by RestartNeeded and read only when OK is clicked.
		/// </summary>
		private bool vNeedRestart;

		protected Options vOptions = Options.GetInstance();
		private SavedOptions vSavedOptions = new SavedOptions();
		private SavedOptions sopt = new SavedOptions();
		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
        public fr_Options()
        {
            InitializeComponent();
			this.pg_Properties.SelectedObject = vOptions;

			Options.Instance.RestartNeeded += Event_RestartNeeded;

			// Snapshot taken after binding the grid, restored when the user declines a restart.
			sopt.Save();
        }

		#region Events

		private void Click_OK(object sender, EventArgs e)
		{
			// Set before the prompt, so a modally shown form closes with OK on every path,
			// including after No.
			DialogResult = DialogResult.OK;
			if (vNeedRestart)
			{

				DialogResult result = MessageBox.Show("Il faut redémarrer l'application!\r\n Voulez-vous redémarrer? si vous cliquez sur non les options seront annulées!", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					sopt.Undo();
					return;
				}
				if (result == DialogResult.Yes)
				{
					Options.Instance.IsFirstInstance = true;
					Application.Restart();
				}
			}
			else
			{
				Close();
			}
		}

		private void Click_Cancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.vSavedOptions.Undo();
			Close();
		}

		private void Event_RestartNeeded(object sender, EventArgs e)
		{
			vNeedRestart = true;
		} 
		#endregion

		protected override void WndProc(ref Message m)
		{
			// 0x112 is WM_SYSCOMMAND and 0xF060 is SC_CLOSE, sent by the title-bar X and the
			// system menu, so closing that way also undoes changes.
			if (m.Msg == 0x112 && (int)m.WParam == 0xF060)//Click X button
			{
				this.vSavedOptions.Undo();
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Getter sur le PropertyGrid de la Form.
		/// </summary>
		public PropertyGrid PropertyGrid
		{
			get { return pg_Properties; }
		}
    }
}
