/*
 * Loads, inserts, updates and deletes rows of the Reputation table through OleDbSql, with each
 * object carrying one ID and Label pair. Each instance opens its own OleDbSql on the database path
 * read from the shared Options, so constructing one loads Options first. Add asks the user before
 * inserting a label that already exists case-insensitively, then stores the new key in ID. Update
 * and Delete rely on ID already being set. Create reads the row for the current ID into a fresh
 * object whose Empty flag is false.
 */
using System ;
using System.IO ;
using System.Windows.Forms ;
using System.ComponentModel ;
using System.Data ;
using System.Data.OleDb ;

using Utils.DataBase ;
using Utils.Misc ;
using Utils.Logs ;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Interface ;

namespace PhoenixDLL.Class.Managers
{
    public class ReputationManager : IManager<ReputationManager>
    {
        /// <summary>
        /// Key of the row; zero until Add, Create or a caller sets it.
        /// </summary>
        private int vID ;
        private string vLabel = "";
        private OleDbSql SqlManager = new OleDbSql (Options.GetInstance().Path);
        /// <summary>
        /// Stays true for objects built by either constructor; only Create clears it, on the object
        /// it returns when a row was read.
        /// </summary>
        private bool vEmpty = true ;
        public ReputationManager():base()
        {
        }
        public ReputationManager(int _ID,string _Label):this()
        {
            vID = _ID ;
            vLabel = _Label ;
        }
        #region Méthodes d'objet
        public override string ToString()
        {
            return Label ;
        }
#endregion
#region Méthodes d'opérateur
        public static explicit operator string(ReputationManager _Reputation)
        {
            return _Reputation.ToString();
        }
#endregion
#region IManager<Reputation> Membres
        public virtual void Add()
        {
            // The label is upper-cased and each double quote doubled so it fits inside the quoted
            // SQL literal, e.g. the label a"b becomes "A""B".
            string Cmd = @"SELECT COUNT(*) FROM Reputation WHERE UCASE(Label) = """ + Label.ToUpper().Replace("\"", "\"\"") + @"""" ;
            int Count = (int) SqlManager.ExecuteScalar(Cmd);
            // A duplicate only prompts: Yes goes on with the insert, No returns with nothing
            // written and ID unchanged.
            if (Count >0 )
            {
                DialogResult res = MessageBox.Show("Une réputation avec le même nom existe. Voulez-vous faire l'ajout malgré tout?","Attention",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);
                if (DialogResult.No == res)
                    return ;
            }
            //Instance de comnnection
            SqlManager.PrepareProcedure("INSERT_Reputation");
            //Ajout des paramètres au connecteur
            SqlManager.Parameters.Add("[_Txt]",OleDbType.Variant).Value = vLabel ;
			try
			{
				// Val receives the value handed back through the ref parameter; the cast below
				// throws if it is not a boxed int, and that error is logged and rethrown like one
				// from the call itself.
				object Val = new object() ;
            	//Execution de l'ordre SQL
            	SqlManager.ExecuteNonQueryProcedure(ref Val);
                //Récupération de l'id de la référence
                this.ID = (int) Val ;
			}
			catch (Exception e)
			{
                Utils.Logs.Log.Instance.Write(e.Message,this,LogType.Critical);
				throw ;
			}
        }

        public virtual void Update()
        {
            //Instance de connecteurs
            SqlManager.PrepareProcedure("Update_Reputation");
            //Ajout des paramètres
            SqlManager.Parameters.Add("[_Txt]",OleDbType.Variant).Value = Label ;
            // OleDb binds parameters by position, so the label must come first and the key second
            // to match the procedure; ID must name an existing row.
            SqlManager.Parameters.Add("[_ID]",OleDbType.Integer).Value = ID ;
            try
            {
                //Execution de l'ordre SQL
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception e)
            {
                Log.Instance.Write(e.Message,this,LogType.Critical);
                throw ;
            }
        }
        public void Delete()
        {
            try
            {
                // Removes the row whose key equals ID; the object's own fields are left as they
                // were.
                SqlManager.ExecuteNonQuery("DELETE * FROM Reputation WHERE id_Reputation = " + ID);
            }
            catch (Exception )
            {
                throw ;   
            }
        }
        public ReputationManager Create()
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbSql sql = new OleDbSql (Options.GetInstance().Path);
                // Queries by this object's vID on a separate OleDbSql, not on SqlManager.
                int result = sql.ExecuteSql("SELECT * FROM Reputation WHERE id_Reputation = " + vID + ";",ref ds);
                // A positive result takes the first row of the first table; otherwise an empty
                // object is returned, with ID zero and Empty true.
                if (result > 0)
                {
                    ReputationManager man = new ReputationManager();
                    man.vEmpty = false ;
                    man.ID = (int) ds.Tables[0].Rows[0]["id_reputation"];
                    man.Label = (string) ds.Tables[0].Rows[0]["Label"];
                    return man ;
                }
                return new ReputationManager();
            }
            catch (System.SystemException)
            {
                throw ;
            }
            catch (Exception)
            {
                throw ;
            }
        }
        /// <summary>
        /// Sets ID on a throwaway object and returns what its Create builds, e.g. Create(5) yields
        /// the row with key 5 or an empty object.
        /// </summary>
        public static ReputationManager Create(int _ID)
        {
            ReputationManager man = new ReputationManager();
            man.ID = _ID ;
            return man.Create();
        }
#endregion
#region Propriétés usuelles
        [Browsable(false)]
        public int ID 
        {
            get
            {
                return vID ;
            }
            set
            {
                vID = value ;
            }
        }
        [Category("Réputation"),DisplayName("Nom de la réputation"),Description("Nom de la réputation")]
        public string Label
        {
            get
            {
                return vLabel ;
            }
            set
            {
                vLabel = value ;
            }
        }
        [Browsable(false)]
        public bool Empty 
        {
            get
            {
                return vEmpty ;
            }
        }
#endregion
    }
}
