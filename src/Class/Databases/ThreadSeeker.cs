using System;
using System.Data;
using System.Windows.Forms;
using Utils.DataBase;
using Utils.Logs;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.Class.Databases
{
    /// <summary>
    /// A seeker form's search, run on its own thread: reads the matching rows through a procedure,
    /// then binds them to the form's grid on the form's thread.
    /// </summary>
    public abstract class ThreadSeeker
    {
        private fr_RootSeeker vForm;

        protected ThreadSeeker(fr_RootSeeker _Form)
        {
            vForm = _Form;
        }

        public SearchOption SearchOption { get; set; }

        public abstract void ProcessOnName();

        /// <summary>
        /// LIKE pattern of the typed text: "text%" to begin with it, "%text%" to contain it.
        /// </summary>
        protected string Pattern(string _Text)
        {
            return (SearchOption == SearchOption.Contains ? "%" : "") + _Text + "%";
        }

        protected void Show(OleDbSql _SqlManager)
        {
            try
            {
                DataSet dset = new DataSet();
                _SqlManager.ExecuteSqlProcedure(ref dset);
                vForm.Invoke((MethodInvoker)delegate
                {
                    vForm.dgv_Results.DataSource = dset.Tables[0];
                    vForm.tsPB_ProgressBar.Style = ProgressBarStyle.Blocks;
                });
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex, this, LogType.LOG_ERROR);
            }
        }
    }
}
