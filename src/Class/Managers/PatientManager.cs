/*
 * Holds one patient record in memory, shows it in a property grid through its category,
 * display-name and editor attributes, and stores it in an OleDb database. Create reads one Patient
 * row by IDPatient into a new instance, Add inserts the record and keeps the id it receives,
 * Update writes every field back, and Delete removes the row. The instance methods other than
 * Create share the SqlManager connection, and each one prepares a procedure, adds its parameters
 * in order, and then executes it. Links to doctors, reputation and mutuelle are held as manager
 * objects, and Update and Add write their "no link" ids as database nulls. Debt changes made
 * through the property ask the user first, while the debt methods change the field directly and
 * some of them also write it to the database.
 */
using Utils.DataBase;
using System;
using System.Data;
using System.Windows.Forms;
using Utils.Logs;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using PhoenixDLL.Editors;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Implements the shared manager interface over its own type, and its Manager property returns
    /// this same instance.
    /// </summary>
    public class PatientManager : IManager<PatientManager>
    {
        #region private variables

        /// <summary>
        /// Stays 0 until Create or Add assigns it; the debt-writing methods treat 0 and -1 as "no
        /// patient id" and refuse to run with them.
        /// </summary>
        private int vIDPatient;
        /// <summary>
        /// Kept as a float in memory, but Create reads it from an int column and Update and Add
        /// bind it to an Integer parameter.
        /// </summary>
        private float vDette;
        private string vFamilyName = "";
        private string vName = "";
        private string vPlaceOfBirth = "";
        /// <summary>
        /// Starts at DateTime.MinValue, which passes the DateOfBirth setter's past-date check, so
        /// copying a blank instance does not throw.
        /// </summary>
        private DateTime vDateOfBirth = new DateTime();
        /// <summary>
        /// A new patient defaults to Femme, and Create also falls back to Femme when the stored
        /// value is missing or not "M".
        /// </summary>
        private Sex vSex = Sex.Femme;
        private string vProfession = "";
        private string vPrivatePhone = "";
        private string vAddress = "";
        private string vCity = "";
        private string vZipCode = "";
        private string vProPhone = "";
        private string vMail = "";
        /// <summary>
        /// The four linked managers start as empty objects rather than null; Create may later set
        /// them to null when their column is null.
        /// </summary>
        private DoctorManager vMedicManager = new DoctorManager();
        private DoctorManager vHomeoManager = new DoctorManager();
        private ReputationManager vReputation = new ReputationManager();
        private MutuelleManager vMutuelle = new MutuelleManager();
        private string vMotif1 = "";
        private string vMotif2 = "";
        /// <summary>
        /// Taken once, when the instance is constructed, so a record built just before midnight
        /// keeps that day's date.
        /// </summary>
        private DateTime vInscription = DateTime.Today;
        private int vHonoraire;
        private DateTime vLastUpdate = new DateTime();
        /// <summary>
        /// Opened on the database path from the options singleton when the instance is built;
        /// Create ignores this field and uses a local connection of its own.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        /// <summary>
        /// Only Create sets this to false, on the instance it returns after a row was found; new,
        /// copied and not-found instances keep true.
        /// </summary>
        private bool vEmpty = true;

        #endregion

        #region Constructors

        public PatientManager()
        {
        }

        /// <summary>
        /// Copies the fields through the Manager setter, so the same rules apply as in that setter.
        /// </summary>
        public PatientManager(PatientManager _value)
        {
            // The argument must not be null, because the Manager setter dereferences it; linked
            // doctor, reputation and mutuelle objects end up shared with the source, not
            // duplicated.
            Manager = _value;
        }
        #endregion

        #region accessors

        /// <summary>
        /// Obtient ou initialise l'identification
        /// </summary>
        [Browsable(false)]
        public int IDPatient
        {
            // Plain storage with no check; the debt methods, Update and Delete all use whatever id
            // is held here.
            get { return vIDPatient; }
            set { vIDPatient = value; }
        }

        /// <summary>
        /// Obtient ou initialise la dette
        /// du patient
        /// </summary>
        [Description("Initialise la dette du paitent")]
        [Category("6- Données Sensibles")]
        [DisplayName("6.1- Dette")]
        public float Debt
        {
            get { return vDette; }
            set
            {
                // The prompt appears only for a different value, so assigning the current debt
                // returns at once with no dialog.
                if (vDette != value)
                {
                    // This setter shows a modal dialog, so any code that assigns Debt blocks until
                    // the user answers; loading and copying write vDette directly to avoid that.
                    DialogResult result = MessageBox.Show("Vous êtes sur le point de changer la dette du patient. Voulez-vous vraiment faire cela?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                    // Any answer other than Yes leaves vDette as it was, and the assignment ends
                    // without an error.
                    if (result != DialogResult.Yes) return;
                    else
                        vDette = value;
                }
            }
        }

        /// <summary>
        /// Obtient ou initialise le nom
        /// de famille
        /// </summary>
        [Category("1- Données personnelles")]
        [Description("Initialise le nom de famille")]
        [DisplayName("1.1- Nom de famille")]
        public string FamillyName
        {
            get { return vFamilyName; }
            set { vFamilyName = value; }
        }

        /// <summary>
        /// Obtient ou intialise le prénom
        /// </summary>
        [DisplayName("1.2- Prénom")]
        [Description("Initialise le prénom")]
        [Category("1- Données personnelles")]
        public string Surname
        {
            get { return vName; }
            set { vName = value; }
        }

        /// <summary>
        /// Obtient ou initialise le lieu de 
        /// naissance du patient
        /// </summary>
        [Description("Initialise le lieu de naissance")]
        [Category("1- Données personnelles")]
        [DisplayName("1.3- Lieu de naissance")]
        public string PlaceOfBirth
        {
            get { return vPlaceOfBirth; }
            set { vPlaceOfBirth = value; }
        }

        /// <summary>
        /// Obtient ou initialise la date de
        /// naissance du patient
        /// </summary>
        [Description("Initialise la date de naissance")]
        [DisplayName("1.4- Date de naissance")]
        [Category("1- Données personnelles")]
        public DateTime DateOfBirth
        {
            get { return vDateOfBirth; }
            set
            {
                // The check compares against today's date at midnight, so today is rejected and
                // yesterday is accepted; the exception leaves the old date in place.
                if (value >= DateTime.Today)
                    throw new ArgumentException("La date de naissance ne peut pas être dans le futur");

                vDateOfBirth = value;
            }
        }
        
        /// <summary>
        /// Obtient ou initialise le genre
        /// du patient
        /// </summary>
        [Category("1- Données personnelles")]
        [DisplayName("1.5- Sexe")]
        [Description("Initialise le sexe")]
        public Sex Sex
        {
            get { return vSex; }
            set { vSex = value; }
        }

        /// <summary>
        /// Obtient ou initialise le/la
        /// profession du patient
        /// </summary>
        [Description("Initialise la profession")]
        [DisplayName("3.1- Profession")]
        [Category("3- Données professionnelles")]
        public string Profession
        {
            get { return vProfession; }
            set { vProfession = value; }
        }

        /// <summary>
        /// Obtient ou initialise le numéro
        /// de téléphone professionel
        /// </summary>
        [Category("3- Données professionnelles")]
        [DisplayName("3.2- Tél. professionel")]
        [Description("Initialise le numéro de tél professionel")]
        public string ProPhone
        {
            get { return vProPhone; }
            set { vProPhone = value; }
        }

        /// <summary>
        /// Obtient ou initialise le numéro
        /// de téléphone privé
        /// </summary>
        [DisplayName("2.3- Tél. privé")]
        [Category("2- Données privées")]
        [Description("Initialise le numéro de tél privé")]
        public string PrivatePhone
        {
            get { return vPrivatePhone; }
            set { vPrivatePhone = value; }
        }

        /// <summary>
        /// Obtient ou initialise l'adresse
        /// de la personne
        /// </summary>
        [DisplayName("2.1- Adresse")]
        [Category("2- Données privées")]
        [Description("Iitialise l'adresse")]
        public string Address
        {
            get { return vAddress; }
            set { vAddress = value; }
        }

        /// <summary>
        /// Obtient ou initialise la ville
        /// de la personne
        /// </summary>
        [DisplayName("2.2- Ville")]
        [Category("2- Données privées")]
        [Description("Initialise la ville")]
        public string City
        {
            get { return vCity; }
            set { vCity = value; }
        }

        /// <summary>
        /// Obtient ou initialise le code
        /// postal de la personne
        /// </summary>
        [Category("2- Données privées")]
        [DisplayName("2.3- Code postal")]
        [Description("Iitialise le code postal")]
        public string ZipCode
        {
            get { return vZipCode; }
            set { vZipCode = value; }
        }

        /// <summary>
        /// Obtient ou initialise le mail
        /// de la personne
        /// </summary>
        [Category("2- Données privées")]
        [Description("Iitialise le mail")]
        [DisplayName("2.4- Mail")]
        public string Mail
        {
            get { return vMail; }
            set { vMail = value; }
        }

        /// <summary>
        /// Obtient ou initialise le médecin
        /// traitant du patient
        /// </summary>
        [Editor(typeof(UIDoctorEditor), typeof(UITypeEditor))]
        [Category("4- Données externes")]
        [Description("Iitialise le médecin")]
        [DisplayName("4.1- Médecin traitant")]
        public DoctorManager MedecinTraitant
        {
            // Can hold null after Create when the patient has no attending doctor; Update replaces
            // null with an empty manager before reading its ID.
            get { return vMedicManager; }
            set { vMedicManager = value; }
        }

        /// <summary>
        /// Obtient ou initialise le médecin
        /// homéopathe du patient
        /// </summary>
        [DisplayName("4.2- Homéopathe")]
        [Category("4- Données externes")]
        [Description("Initialise l'homéopathe")]
        [Editor(typeof(UIDoctorEditor), typeof(UITypeEditor))]
        public DoctorManager Homeopathe
        {
            get { return vHomeoManager; }
            set { vHomeoManager = value; }
        }

        /// <summary>
        /// Obtient ou initialise la réputation
        /// de ce patient.
        /// </summary>
        [Description("Initialise la réputation")]
        [Editor(typeof(UIReputationEditor),
            typeof(UITypeEditor))]
        [Category("4- Données externes")]
        [DisplayName("4.3- Réputation")]
        public ReputationManager Reputation
        {
            // Can hold null after Create when id_Reputation is null; Update fills that in, but Add
            // reads .ID without a null check.
            get { return vReputation; }
            set { vReputation = value; }
        }

        /// <summary>
        /// Obtient ou initialise la mutuelle
        /// du patient
        /// </summary>
        [Description("Initialise la mutuelle du patient")]
        [Editor(typeof(UIMutuelleEditor), typeof(UITypeEditor))]
        [Category("4- Données externes")]
        [DisplayName("4.4- Mutuelle")]
        public MutuelleManager Mutuelle
        {
            // Can hold null after Create when id_honoraire is null; Update replaces it, and Add
            // reads Mutuelle.ID directly.
            get { return vMutuelle; }
            set { vMutuelle = value; }
        }

        /// <summary>
        /// Obtient ou initialise le motif 1
        /// de ce patient
        /// </summary>
        [DisplayName("5.1- Motif 1")]
        [Category("5- Données diverses")]
        [Description("Initialise le motif 1")]
        public string Motif1
        {
            get { return vMotif1; }
            set { vMotif1 = value; }
        }

        /// <summary>
        /// Obtient ou initialise le motif 2
        /// de ce patient
        /// </summary>
        [DisplayName("5.2- Motif 2")]
        [Description("Initialise le motif 2")]
        [Category("5- Données diverses")]
        public string Motif2
        {
            get { return vMotif2; }
            set { vMotif2 = value; }
        }

        /// <summary>
        /// Obtient ou initialise les honoraires
        /// de ce patient
        /// </summary>
        [Category("5- Données diverses")]
        [DisplayName("5.3- Honoraire")]
        [Description("Initialise les honoraires pour ce patient")]
        public int Honoraire
        {
            // An int amount, bound to an Integer parameter by Update and Add and read back from
            // the Honoraire column by Create.
            get { return vHonoraire; }
            set { vHonoraire = value; }
        }

        /// <summary>
        /// Obtient ou initialise la date
        /// d'inscription de ce patient
        /// </summary>
        [Category("5- Données diverses")]
        [Description("Initialise la date d'inscription")]
        [DisplayName("5.4- Date d'inscription")]
        public DateTime DateInscription
        {
            get { return vInscription; }
            set { vInscription = value; }
        }

        /// <summary>
        /// Obtient ou initialise la dernière mise
        /// à jour de ce patient
        /// </summary>
        [DisplayName("5.5- Dernière mise à jour")]
        [Description("Initialise la dernière mise à jour")]
        [Category("5- Données diverses")]
        [Browsable(false)]
        public DateTime LastUpdate
        {
            // Update writes this value as it is, while Add writes today's date instead of this
            // field.
            get { return vLastUpdate; }
            set { vLastUpdate = value; }
        }

        /// <summary>
        /// Hidden from the property grid; the getter hands back this instance itself, not a copy.
        /// </summary>
        [Browsable(false)]
        public PatientManager Manager
        {
            get { return this; }
            set
            {
                // Empty is not in this list and keeps this instance's value. The debt is copied
                // through its field, so copying never triggers the debt confirmation box.
                vDette = value.vDette;
                // Each assignment below goes through the public setter, so the DateOfBirth check
                // also runs during a copy.
                Honoraire = value.Honoraire;
                Address = value.Address;
                City = value.City;
                DateInscription = value.DateInscription;
                // If the source birth date is today or later this line throws, after the lines
                // above have already overwritten this instance's fields.
                DateOfBirth = value.DateOfBirth;
                FamillyName = value.FamillyName;
                // Manager objects are copied by reference, so editing the copy's doctor also
                // changes the source's doctor object.
                Homeopathe = value.Homeopathe;
                Mutuelle = value.Mutuelle;
                IDPatient = value.IDPatient;
                Mail = value.Mail;
                MedecinTraitant = value.MedecinTraitant;
                Motif1 = value.Motif1;
                Motif2 = value.Motif2;
                Surname = value.Surname;
                PlaceOfBirth = value.PlaceOfBirth;
                PrivatePhone = value.PrivatePhone;
                Profession = value.Profession;
                ProPhone = value.ProPhone;
                Reputation = value.Reputation;
                Sex = value.Sex;
                ZipCode = value.ZipCode;
                LastUpdate = value.LastUpdate;
            }
        }

        [Browsable(false)]
        public bool Empty
        {
            // Read-only for callers; it tells whether this instance came from a row that Create
            // found.
            get { return vEmpty; }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Obtient une réputation depuis la BD via son ID
        /// </summary>
        /// <param name="_ID"></param>
        /// <returns></returns>
        public ReputationManager GetReputation(int _ID)
        {
            // ret keeps its 0 default when the call throws, but both catch blocks rethrow, so the
            // row check below runs only after a successful call.
            int ret = 0;
            DataSet dset = new DataSet();

            try
            {
                // The procedure must be prepared before the parameter is added, because Parameters
                // belongs to the command that PrepareProcedure sets up.
                SqlManager.PrepareProcedure("SELECT_Reputation");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value
                    = _ID;
                ret = SqlManager.ExecuteSqlProcedure(ref dset);
            }
            catch (OleDbException e)
            {
                // Both database and invalid-operation errors are logged against this instance and
                // then rethrown unchanged to the caller.
                Log.Instance.Write(e.Message, this, LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }

            // A positive return is taken to mean rows were returned, and only the first row is
            // read; otherwise the caller gets a blank ReputationManager instead of null.
            if (ret > 0)
            {
                ReputationManager manager = new ReputationManager();
                // Label and ID_Reputation are cast without a DBNull check, so a null in either
                // column raises an InvalidCastException here.
                manager.Label = (string)dset.Tables[0].Rows[0]["Label"];
                manager.ID = (int)dset.Tables[0].Rows[0]["ID_Reputation"];
                return manager;
            }
            else
                return new ReputationManager();
        }

        /// <summary>
        /// Obtient un médecin depuis la BD via son ID
        /// </summary>
        /// <param name="_ID"></param>
        /// <returns></returns>
        public DoctorManager GetDoctor(int _ID)
        {
            // Unlike the other readers, this one has no try/catch, so database errors reach the
            // caller without being logged.
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value
                = _ID;
            DataSet dset = new DataSet();
            int ret = SqlManager.ExecuteSqlProcedure(ref dset);
            if (ret > 0)
            {
                DoctorManager TMP = new DoctorManager();
                // Every column is checked for DBNull before its cast, so a null column leaves the
                // matching DoctorManager field at its default value.
                if (!dset.Tables[0].Rows[0]["Adresse"].Equals(DBNull.Value))
                    TMP.Adresse = (string)dset.Tables[0].Rows[0]["Adresse"];

                if (!dset.Tables[0].Rows[0]["CodePostal"].Equals(DBNull.Value))
                    TMP.CodePostal = (string)dset.Tables[0].Rows[0]["CodePostal"];

                if (!dset.Tables[0].Rows[0]["Fax"].Equals(DBNull.Value))
                    TMP.Fax = (string)dset.Tables[0].Rows[0]["Fax"];

                if (!dset.Tables[0].Rows[0]["id_medecin"].Equals(DBNull.Value))
                    TMP.ID = (int)dset.Tables[0].Rows[0]["id_medecin"];

                if (!dset.Tables[0].Rows[0]["Homeopathe"].Equals(DBNull.Value))
                    TMP.IsHomeo = (bool)dset.Tables[0].Rows[0]["Homeopathe"];

                if (!dset.Tables[0].Rows[0]["MedecinTraitant"].Equals(DBNull.Value))
                    TMP.IsMedecin = (bool)dset.Tables[0].Rows[0]["MedecinTraitant"];

                if (!dset.Tables[0].Rows[0]["Nom"].Equals(DBNull.Value))
                    TMP.Nom = (string)dset.Tables[0].Rows[0]["Nom"];

                if (!dset.Tables[0].Rows[0]["Prenom"].Equals(DBNull.Value))
                    TMP.Prenom = (string)dset.Tables[0].Rows[0]["Prenom"];

                if (!dset.Tables[0].Rows[0]["Telephone"].Equals(DBNull.Value))
                    TMP.Telephone = (string)dset.Tables[0].Rows[0]["Telephone"];

                if (!dset.Tables[0].Rows[0]["Ville"].Equals(DBNull.Value))
                    TMP.Ville = (string)dset.Tables[0].Rows[0]["Ville"];

                // Only the first returned row is used; with no rows the caller gets a blank
                // DoctorManager instead of null.
                return TMP;
            }
            else
                return new DoctorManager();
        }

        /// <summary>
        /// Obtient une mutuelle depuis la BD via son ID
        /// </summary>
        /// <param name="_ID"></param>
        /// <returns></returns>
        public MutuelleManager GetHonoraire(int _ID)
        {
            // Builds a MutuelleManager from the SELECT_Honoraire procedure, using the same
            // prepare, bind and execute order as GetReputation.
            int ret = 0;
            DataSet dset = new DataSet();


            try
            {
                SqlManager.PrepareProcedure("SELECT_Honoraire");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value
                    = _ID;
                ret = SqlManager.ExecuteSqlProcedure(ref dset);
            }
            catch (OleDbException)
            {
                // Database errors are rethrown here without logging, while invalid-operation
                // errors are logged first and then rethrown.
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }

            if (ret > 0)
            {
                MutuelleManager manager = new MutuelleManager();
                // Type and id_honoraire are cast directly, so a null in either column throws
                // during the cast.
                manager.Type = (string)dset.Tables[0].Rows[0]["Type"];
                manager.ID = (int)dset.Tables[0].Rows[0]["id_honoraire"];
                return manager;
            }
            else
                return new MutuelleManager();
        }

        /// <summary>
        /// Mets à jour le médecin traitant du patient dans la BD
        /// </summary>
        public void UpdateDoctor(int _IDDoctor)
        {
            try
            {
                // Links the given doctor to the patient in IDPatient, so the caller must set
                // IDPatient first; the in-memory MedecinTraitant is left unchanged.
                SqlManager.PrepareProcedure("UPDATE_MedecinOfPatient");
                // _Med is added before _Pat; with OleDb's positional binding this order has to
                // match the procedure's parameter order.
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Mets à jour l'homéopathe du patient dans la BD
        /// </summary>
        public void UpdateHomeopath(int _IDDoctor)
        {
            try
            {
                // Same as UpdateDoctor but for the homeopath link; the Homeopathe property is not
                // updated here.
                SqlManager.PrepareProcedure("UPDATE_HomeoOfPatient");
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Mets à jour le patient dans la BD
        /// </summary>
        public void Update()
        {
            #region Math
            // Create leaves these links null when their column is null; the empty managers put in
            // here let the ID checks below read .ID, and they stay on the instance after Update.
            if (Reputation == null) Reputation = new ReputationManager();
            if (Mutuelle == null) Mutuelle = new MutuelleManager();
            if (MedecinTraitant == null) MedecinTraitant = new DoctorManager();
            if (Homeopathe == null) Homeopathe = new DoctorManager();
            #endregion
            // OleDb binds these values by position, so the order of the Add calls below must
            // follow UPDATE_Patient's parameter list, whatever names are used.
            SqlManager.PrepareProcedure("UPDATE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value
                = IDPatient;
            // Family names are always stored in upper case, which matches the UCASE comparison Add
            // uses for duplicates.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value
                = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value
                = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value
                = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value
                = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value
                = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value
                = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value
                = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value
                = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value
                = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value
                = ProPhone;
            // Any value other than Femme is stored as "M"; Create maps "M" back to Homme and
            // anything else to Femme.
            string sex = "M";
            if (Sex == Sex.Femme)
                sex = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value
                = sex;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value
                = Mail;
            // An ID of -1, 0 or -999 means no linked reputation and is sent as a database null;
            // any other ID is written as is.
            if (Reputation.ID == -1 || Reputation.ID == 0 || Reputation.ID == -999)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value
                    = vReputation.ID;
            // The same three values mean no homeopath and are sent as a database null.
            if (Homeopathe.ID == -1 || Homeopathe.ID == 0 || Homeopathe.ID == -999)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value
                    = Homeopathe.ID;
            // The attending doctor follows the same rule: -1, 0 or -999 are sent as a database
            // null.
            if (MedecinTraitant.ID == -1 || MedecinTraitant.ID == 0 || MedecinTraitant.ID == -999)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value
                    = MedecinTraitant.ID;
            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value
                = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value
                = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value
                = DateInscription;
            // For the mutuelle only -1 and 0 are turned into a database null; -999 would be
            // written as an ordinary ID.
            if (vMutuelle.ID == -1 || vMutuelle.ID == 0)
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value
                    = vMutuelle.ID;
            // Update writes the LastUpdate value held in memory and does not refresh it to the
            // current date.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value
                    = LastUpdate;
                SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value
        = Honoraire;
            // The float debt goes into an Integer parameter, so any fractional part depends on the
            // provider's conversion.
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value
                = Debt;
            

            try
            {
                // Only the execution is inside the try; an exception thrown while building the
                // parameters above passes through without logging.
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }


        }

        /// <summary>
        /// Augmente la dette du patient 
        /// par la somme donnée
        /// </summary>
        /// <param name="_Sum"></param>
        public void AddToDebt(int _Sum)
        {
            // Refuses ids 0 and -1 with an ArgumentException; any other id is accepted, even one
            // that matches no row.
            if (IDPatient != 0 && IDPatient != -1)
            {
                // The field changes before the write, so if ExecuteNonQuery throws, memory already
                // holds the new total. For example, a debt of 12.5 plus 10 becomes 22.5 and is
                // sent as "22.5".
                vDette += _Sum;
                // vDette is a float concatenated into the SQL text, in the invariant culture so
                // that a fraction keeps its decimal point.
                SqlManager.ExecuteNonQuery("UPDATE Patient SET dette_Patient = " + vDette.ToString(CultureInfo.InvariantCulture) +
                    " WHERE id_Patient = " + IDPatient);
            }
            else
                throw new ArgumentException("Erreur identifiant du patient incorrect");
        }

        /// <summary>
        /// Mets à jour la dette du patient à l'ID donné
        /// </summary>
        public void UpdateDebt(int _Sum)
        {
            if (IDPatient != 0 && IDPatient != -1)
            {
                // Replaces the debt instead of adding to it, for example 40 becomes 15 when 15 is
                // passed, using the same id check and culture-invariant write as AddToDebt.
                vDette = _Sum;
                SqlManager.ExecuteNonQuery("UPDATE Patient SET dette_Patient = " + vDette.ToString(CultureInfo.InvariantCulture) +
                    " WHERE id_Patient = " + IDPatient);
            }
            else
                throw new ArgumentException("Erreur identifiant du patient incorrect");
        }

        /// <summary>
        /// Ajoute le patient dans la BD
        /// A ne faire qu'une seule fois pour
        /// l'intant du Patient
        /// </summary>
        public void Add()
        {
            // Double quotes in the names are doubled so they stay inside the SQL string literal; a
            // family name a"b is compared as "A""B".
            string sql = "SELECT COUNT(*) FROM Patient WHERE UCASE(Nom) = \"" +
                FamillyName.ToUpper().Replace("\"", "\"\"") + "\" AND UCASE(Prenom) = \"" + Surname.ToUpper().Replace("\"", "\"\"") + "\"";
            // The COUNT result is cast straight to int, so the query's scalar must come back as an
            // Int32.
            int count = (int)SqlManager.ExecuteScalar(sql);

            if (count > 0)
            {
                DialogResult result = MessageBox.Show("Un patient avec le même nom et prénom existe. Voulez-vous faire l'ajout malgré tout?",
                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // The box offers only Yes and No, so only No cancels; Yes goes on to insert a
                // second patient with the same name.
                if (DialogResult.No == result)
                    return;
            }

            // The duplicate check runs on an earlier command, so the insert procedure is prepared
            // only after the user allows the insert.
            SqlManager.PrepareProcedure("INSERT_Patient");
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value
                = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value
                = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value
                = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value
                = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value
                = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value
                = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value
                = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value
                = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value
                = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value
                = ProPhone;
            string sex = "M";
            if (Sex == Sex.Femme)
                sex = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value
                = sex;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value
                = Mail;
            // These three link checks read .ID without null checks, so a record whose links were
            // set to null by Create must have them replaced before Add.
            if (Reputation.ID == -1 || Reputation.ID == 0 || Reputation.ID == -999)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value
                    = vReputation.ID;
            if (Homeopathe.ID == -1 || Homeopathe.ID == 0 || Homeopathe.ID == -999)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value
                    = Homeopathe.ID;
            if (MedecinTraitant.ID == -1 || MedecinTraitant.ID == 0 || MedecinTraitant.ID == -999)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value
                    = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value
                    = MedecinTraitant.ID;
            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value
                = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value
                = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value
                = DateInscription;
            // Unlike Update, the mutuelle ID is passed as it is, so 0 or -1 is stored as that
            // number rather than as a database null.
            SqlManager.Parameters.Add("[_idho]", OleDbType.Integer).Value
                = Mutuelle.ID;
            // The last-update column is stamped with today's date, and the LastUpdate property is
            // left unchanged.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value
                = DateTime.Today;
            SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value
                = Honoraire;
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value
                = Debt;
            

            try
            {
                // n is passed by reference to the procedure call, and the value it holds
                // afterwards is cast to int and kept as this instance's IDPatient.
                object n = new object();
                SqlManager.ExecuteNonQueryProcedure(ref n);
                // IDPatient is set only when the insert succeeds, so after an exception it keeps
                // its previous value.
                IDPatient = (int)n;
            }
            catch (OleDbException e)
            {
                Log.Instance.Write(e.Message, this, LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Efface un patient de la base de données
        /// </summary>
        public void Delete()
        {
            // Deletes by the current IDPatient; the instance and its fields remain usable in
            // memory afterwards.
            SqlManager.PrepareProcedure("DELETE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value
                = IDPatient;

            try
            {
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException o)
            {
                Log.Instance.Write(o.Message, this, LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Crée un patient dépuis la BD
        /// Si la base est vide, renvoie un manager vide
        /// </summary>
        public PatientManager Create()
        {
            // Fills a new PatientManager and leaves this instance unchanged, so callers must use
            // the returned object.
            DataSet dset = new DataSet();
            // This local connection hides the SqlManager field for the whole method, so Create
            // never touches the shared command.
            OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
            // IDPatient is an int, so concatenating it gives a plain number in the WHERE clause.
            int ret = SqlManager.ExecuteSql("SELECT * FROM Patient WHERE id_Patient = " + vIDPatient + ";",
                ref dset);
            if (ret > 0)
            {
                PatientManager patient = new PatientManager();
                // Only this path marks a patient as loaded; the not-found branch returns a manager
                // whose Empty stays true.
                patient.vEmpty = false;

                patient.IDPatient = (int)dset.Tables[0].Rows[0]["id_patient"];

                // The birth date is assigned through the setter, so a stored date of today or
                // later throws here while the row is being loaded.
                if (!dset.Tables[0].Rows[0]["DateNaissance"].Equals(DBNull.Value))
                    patient.DateOfBirth = (DateTime)dset.Tables[0].Rows[0]["DateNaissance"];

                if (!dset.Tables[0].Rows[0]["Nom"].Equals(DBNull.Value))
                    patient.FamillyName = (string)dset.Tables[0].Rows[0]["Nom"];

                if (!dset.Tables[0].Rows[0]["Prenom"].Equals(DBNull.Value))
                    patient.Surname = (string)dset.Tables[0].Rows[0]["Prenom"];

                if (!dset.Tables[0].Rows[0]["Lieu_Naissance"].Equals(DBNull.Value))
                    patient.PlaceOfBirth = (string)dset.Tables[0].Rows[0]["Lieu_Naissance"];

                if (!dset.Tables[0].Rows[0]["Adresse"].Equals(DBNull.Value))
                    patient.Address = (string)dset.Tables[0].Rows[0]["Adresse"];

                if (!dset.Tables[0].Rows[0]["Code_Postal"].Equals(DBNull.Value))
                    patient.ZipCode = (string)dset.Tables[0].Rows[0]["Code_Postal"];

                if (!dset.Tables[0].Rows[0]["Profession"].Equals(DBNull.Value))
                    patient.Profession = (string)dset.Tables[0].Rows[0]["Profession"];

                if (!dset.Tables[0].Rows[0]["Ville"].Equals(DBNull.Value))
                    patient.City = (string)dset.Tables[0].Rows[0]["Ville"];

                if (!dset.Tables[0].Rows[0]["Telephone_Professionel"].Equals(DBNull.Value))
                    patient.ProPhone = (string)dset.Tables[0].Rows[0]["Telephone_Professionel"];

                if (!dset.Tables[0].Rows[0]["Telephone_Prive"].Equals(DBNull.Value))
                    patient.PrivatePhone = (string)dset.Tables[0].Rows[0]["Telephone_Prive"];

                // Starts at Femme so that a null Sexe, or any value that is not "m" or "M", loads
                // as Femme.
                Sex sex = Sex.Femme;

                if (!dset.Tables[0].Rows[0]["Sexe"].Equals(DBNull.Value))
                    if (((string)dset.Tables[0].Rows[0]["Sexe"]).ToUpper() == "M")
                        sex = Sex.Homme;

                patient.Sex = sex;

                if (!dset.Tables[0].Rows[0]["Mail"].Equals(DBNull.Value))
                    patient.Mail = (string)dset.Tables[0].Rows[0]["Mail"];

                // Each linked manager is built by its own Create call from the stored id; a null
                // column leaves the link null rather than an empty manager.
                if (!dset.Tables[0].Rows[0]["id_Homeopathe"].Equals(DBNull.Value))
                    patient.Homeopathe = DoctorManager.Create((int)dset.Tables[0].Rows[0]["id_Homeopathe"]);
                else
                    patient.Homeopathe = null;

                if (!dset.Tables[0].Rows[0]["id_Medecin"].Equals(DBNull.Value))
                    patient.MedecinTraitant = DoctorManager.Create((int)dset.Tables[0].Rows[0]["id_Medecin"]);
                else
                    patient.MedecinTraitant = null;

                if (!dset.Tables[0].Rows[0]["id_Reputation"].Equals(DBNull.Value))
                    patient.Reputation = ReputationManager.Create((int)dset.Tables[0].Rows[0]["id_Reputation"]);
                else
                    patient.Reputation = null;

                if (!dset.Tables[0].Rows[0]["id_honoraire"].Equals(DBNull.Value))
                    patient.Mutuelle = MutuelleManager.Create((int)dset.Tables[0].Rows[0]["id_honoraire"]);
                else
                    patient.Mutuelle = null;

                // Prem_Consult is cast without a DBNull check, so the row must hold a
                // first-consultation date or the load fails.
                patient.DateInscription = (DateTime)dset.Tables[0].Rows[0]["Prem_Consult"];

                if (!dset.Tables[0].Rows[0]["Motif_1"].Equals(DBNull.Value))
                    patient.Motif1 = (string)dset.Tables[0].Rows[0]["Motif_1"];

                if (!dset.Tables[0].Rows[0]["Motif_2"].Equals(DBNull.Value))
                    patient.Motif2 = (string)dset.Tables[0].Rows[0]["Motif_2"];

                if (!dset.Tables[0].Rows[0]["Derniere_MAJ"].Equals(DBNull.Value))
                    patient.LastUpdate = (DateTime)dset.Tables[0].Rows[0]["Derniere_MAJ"];

                // Written to the field so loading never shows the debt confirmation dialog; the
                // column is read as int and widened to float.
                patient.vDette = (int)dset.Tables[0].Rows[0]["Dette_Patient"];

                // Honoraire is also read without a null check, so a null value throws during the
                // cast.
                patient.Honoraire = (int)dset.Tables[0].Rows[0]["Honoraire"];

                return patient;
            }
            else
                return new PatientManager();//Renvoie un patient vide
            //pour qu'il n'y ai pas d'erreur dans les autres fonctions
        }

        /// <summary>
        /// Crée un patient depuis la BD
        /// par le biais d'un ID 
        /// </summary>
        public static PatientManager Create(int _ID)
        {
            // A temporary instance carries the id into the instance Create, which returns a
            // different object; the temporary one is then thrown away.
            PatientManager man = new PatientManager();
            man.IDPatient = _ID;
            return man.Create();
        }

        /// <summary>
        /// Soustrait de la dette du patient la somme donnée
        /// </summary>
        public void SubDebt(int _Sum)
        {
            // Changes only memory, with no database write, and stops at zero: a debt of 30 minus
            // 50 gives -20, which is clamped to 0.
            vDette -= _Sum;
            if (vDette < 0)
                vDette = 0;
        }

        /// <summary>
        /// Mets à jour la dette du patient à l'somme donné.
        /// la somme n'est pas soustraite
        /// </summary>
        public void SetDebt(int _Debt)
        {
            // Sets the field directly, with no confirmation dialog, no zero clamp and no database
            // write; Update or UpdateDebt must follow to store it.
            vDette = _Debt;
        }

        /// <summary>
        /// Prépare une string à afficher
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the first name, a space, and the family name in upper case; surname "a" and
            // family name "b" display as "a B".
            return vName + " " + vFamilyName.ToUpper();
        }
        #endregion
    }
}
