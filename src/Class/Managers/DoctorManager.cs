/*
 * Holds one doctor record for editing in a PropertyGrid and keeps it in the database through
 * stored procedures. The attributes group the grid into identity, contact and specialty sections
 * and hide the ID. Add, Update and Delete each prepare a procedure on the instance's OleDbSql, add
 * parameters and execute it. Create reads the row for the current ID into a new instance, and the
 * static Create(int) wraps that for callers. AddFields supplies the shared column parameters for
 * both Add and Update.
 */
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using Utils.DataBase;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// One doctor (a row of the Medecin table), shown in a property grid and kept in the database
    /// by its own Add, Update, Delete and Create.
    /// </summary>
    public class DoctorManager : IManager<DoctorManager>
    {
        #region private variables
        /// <summary>
        /// Stays zero until Add stores the new row's id or Create loads a row. Update, Delete and
        /// Create all find the row by this value.
        /// </summary>
        private int vID;
        /// <summary>
        /// Text fields start empty rather than null, so the ToUpper calls in AddFields and ToString
        /// work on a fresh instance.
        /// </summary>
        private string vNom = "";
        private string vPrenom = "";
        private string vAdresse = "";
        private string vCodePostal = "";
        private string vVille = "";
        private string vTelephone = "";
        private string vFax = "";
        private bool vIsHomeo;
        private bool vIsMedecin;
        /// <summary>
        /// Built by the field initializer from the options path, so each new DoctorManager,
        /// including those Create returns, uses the path current when it was constructed.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        #endregion

        #region accessors
        /// <summary>
        /// Hidden from the property grid so the row key cannot be edited there.
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        [Category("1- Identité")]
        [DisplayName("1.1- Nom")]
        [Description("Initialise le nom du médecin")]
        public string Nom
        {
            get { return vNom; }
            set { vNom = value; }
        }

        [Category("1- Identité")]
        [DisplayName("1.2- Prénom")]
        [Description("Initialise le prénom du médecin")]
        public string Prenom
        {
            get { return vPrenom; }
            set { vPrenom = value; }
        }

        [Category("2- Coordonnées")]
        [DisplayName("2.1- Adresse")]
        [Description("Initialise l'adresse du médecin")]
        public string Adresse
        {
            get { return vAdresse; }
            set { vAdresse = value; }
        }

        [Category("2- Coordonnées")]
        [DisplayName("2.2- Code postal")]
        [Description("Initialise le code postal du médecin")]
        public string CodePostal
        {
            get { return vCodePostal; }
            set { vCodePostal = value; }
        }

        [Category("2- Coordonnées")]
        [DisplayName("2.3- Ville")]
        [Description("Initialise la ville du médecin")]
        public string Ville
        {
            get { return vVille; }
            set { vVille = value; }
        }

        [Category("2- Coordonnées")]
        [DisplayName("2.4- Téléphone")]
        [Description("Initialise le numéro de téléphone du médecin")]
        public string Telephone
        {
            get { return vTelephone; }
            set { vTelephone = value; }
        }

        [Category("2- Coordonnées")]
        [DisplayName("2.5- Fax")]
        [Description("Initialise le numéro de fax du médecin")]
        public string Fax
        {
            get { return vFax; }
            set { vFax = value; }
        }

        [Category("3- Spécialité")]
        [DisplayName("3.1- Homéopathe")]
        [Description("Indique si le médecin est homéopathe")]
        public bool IsHomeo
        {
            get { return vIsHomeo; }
            set { vIsHomeo = value; }
        }

        [Category("3- Spécialité")]
        [DisplayName("3.2- Médecin traitant")]
        [Description("Indique si le médecin est médecin traitant")]
        public bool IsMedecin
        {
            get { return vIsMedecin; }
            set { vIsMedecin = value; }
        }
        #endregion

        #region IManager<DoctorManager> Membres
        /// <summary>
        /// Ajoute le médecin dans la BD et prend l'identifiant de sa ligne
        /// </summary>
        public void Add()
        {
            SqlManager.PrepareProcedure("INSERT_Medecin");
            AddFields();
            // The procedure's result comes back through the ref argument and is unboxed as int,
            // which becomes the new row's ID.
            object id = new object();
            SqlManager.ExecuteNonQueryProcedure(ref id);
            ID = (int)id;
        }

        /// <summary>
        /// Mets à jour le médecin dans la BD
        /// </summary>
        public void Update()
        {
            SqlManager.PrepareProcedure("UPDATE_Medecin");
            // Added before AddFields so _ID binds in the first position, ahead of the column
            // parameters.
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
            AddFields();
            SqlManager.ExecuteNonQueryProcedure();
        }

        /// <summary>
        /// Efface le médecin de la BD
        /// </summary>
        public void Delete()
        {
            SqlManager.PrepareProcedure("DELETE_Medecin");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
            SqlManager.ExecuteNonQueryProcedure();
        }

        /// <summary>
        /// Crée un médecin depuis la BD par son ID; un médecin vide si l'ID n'existe pas
        /// </summary>
        public DoctorManager Create()
        {
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
            DataSet dset = new DataSet();
            // The loaded record is a new object, not this one, so callers must use the return
            // value.
            DoctorManager doctor = new DoctorManager();
            // Reads the first row only when the call returns a positive count. Otherwise the blank
            // doctor is returned, with ID 0 and empty strings.
            if (SqlManager.ExecuteSqlProcedure(ref dset) > 0)
            {
                DataRow row = dset.Tables[0].Rows[0];
                doctor.ID = (int)row["id_Medecin"];
                // The as-string cast turns DBNull into null and ?? turns that into "", which keeps
                // the empty-string rule. The two bool columns are cast directly.
                doctor.Nom = row["Nom"] as string ?? "";
                doctor.Prenom = row["Prenom"] as string ?? "";
                doctor.Adresse = row["Adresse"] as string ?? "";
                doctor.CodePostal = row["CodePostal"] as string ?? "";
                doctor.Ville = row["Ville"] as string ?? "";
                doctor.Telephone = row["Telephone"] as string ?? "";
                doctor.Fax = row["Fax"] as string ?? "";
                doctor.IsHomeo = (bool)row["Homeopathe"];
                doctor.IsMedecin = (bool)row["MedecinTraitant"];
            }
            return doctor;
        }

        /// <summary>
        /// For example, Create(7) puts ID 7 on a temporary instance and returns the separate doctor
        /// filled from row 7, or a blank one with ID 0 if no row matches.
        /// </summary>
        public static DoctorManager Create(int _ID)
        {
            DoctorManager man = new DoctorManager();
            man.ID = _ID;
            return man.Create();
        }
        #endregion

        /// <summary>
        /// Parameter order matters, since OLE DB binds by position: it must match the procedure.
        /// </summary>
        private void AddFields()
        {
            // Last names are sent upper-cased, e.g. "abc" goes as "ABC", while the field keeps its
            // typed case. The sizes 50, 100 and 20 set each parameter's length.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = Nom.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Prenom;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = Adresse;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = CodePostal;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = Ville;
            SqlManager.Parameters.Add("[_Telephone]", OleDbType.VarChar, 20).Value = Telephone;
            SqlManager.Parameters.Add("[_Fax]", OleDbType.VarChar, 20).Value = Fax;
            SqlManager.Parameters.Add("[_Homeo]", OleDbType.Boolean).Value = IsHomeo;
            SqlManager.Parameters.Add("[_Medecin]", OleDbType.Boolean).Value = IsMedecin;
        }

        /// <summary>
        /// Prépare une string à afficher
        /// </summary>
        public override string ToString()
        {
            // Upper-cases the last name for display, because the field keeps whatever case was
            // typed or loaded.
            return vPrenom + " " + vNom.ToUpper();
        }
    }
}
