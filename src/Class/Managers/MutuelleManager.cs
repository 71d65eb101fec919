using System.Data;
using System.Data.OleDb;
using Utils.DataBase;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// One mutuelle (a row of the Honoraire table): its id and its type.
    /// </summary>
    public class MutuelleManager
    {
        private int vID;
        private string vType = "";

        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        public string Type
        {
            get { return vType; }
            set { vType = value; }
        }

        /// <summary>
        /// Charge une mutuelle depuis la BD; une mutuelle vide si l'ID n'existe pas
        /// </summary>
        public static MutuelleManager Create(int _ID)
        {
            OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
            SqlManager.PrepareProcedure("SELECT_Honoraire");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet dset = new DataSet();
            MutuelleManager manager = new MutuelleManager();
            if (SqlManager.ExecuteSqlProcedure(ref dset) > 0)
            {
                manager.ID = (int)dset.Tables[0].Rows[0]["id_Honoraire"];
                manager.Type = (string)dset.Tables[0].Rows[0]["Type"];
            }
            return manager;
        }

        public override string ToString()
        {
            return vType;
        }
    }
}
