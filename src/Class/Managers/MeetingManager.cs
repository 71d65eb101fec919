/*
 * Loads, inserts, updates and deletes one appointment row in the RendezVous table of the OleDb
 * database at Options.Instance.Path, and exposes that row's fields as properties laid out for a
 * PropertyGrid. Create reads a row by IDMeeting into a fresh instance. Add and Update send the
 * property values to the INSERT_RendezVous and UPDATE_RendezVous procedures, and Delete removes
 * the row by IDMeeting. IDMeeting must be set before Create, Update or Delete, and Patient must be
 * set before Add. Each instance holds its own OleDbSql, which the subclass also runs its query
 * through.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Design;
using System.ComponentModel;
using Utils.DataBase;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Editors;

namespace PhoenixDLL.Class.Managers {
    public class MeetingManager : IManager<MeetingManager> {
        #region ATTRIBUTES
        /// <summary>
        /// Stays -1 until an id is assigned through IDMeeting or loaded by Create.
        /// </summary>
        int vIDRdv = -1;
        DateTime vStart = new DateTime();
        DateTime vEnd = new DateTime();
        string vTitle = "";
        string vMessage = "";
        /// <summary>
        /// Only Create clears this flag, and only on the instance it returns, so any instance built
        /// with new reports Empty as true.
        /// </summary>
        bool vEmpty = true;
        /// <summary>
        /// PartialMeetingManager runs its own lookup query through this same field.
        /// </summary>
        protected OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
        PatientManager vPatientManager = new PatientManager();
        bool vCame = false;
        bool vPayed = false;
        #endregion

        #region METHODS
        /// <summary>
        /// Fonction de mise à jour du RDV
        /// </summary>
        public void Update() {            
            // OleDb matches parameters by position rather than by name, so the order of the Add
            // calls below has to follow the procedure's parameter order.
            SqlManager.PrepareProcedure("UPDATE_RendezVous");

            SqlManager.Parameters.Add("[_Debut]", OleDbType.Date).Value = Start;
            SqlManager.Parameters.Add("[_Fin]", OleDbType.Date).Value = End;
            SqlManager.Parameters.Add("[Message]", OleDbType.VarChar).Value = Message;
            SqlManager.Parameters.Add("[_Titre]", OleDbType.VarChar).Value = Title;
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = IDMeeting;
            SqlManager.Parameters.Add("[_Came]", OleDbType.Boolean).Value = Came;
            SqlManager.Parameters.Add("[_Payed]", OleDbType.Boolean).Value = Payed;

            SqlManager.ExecuteNonQueryProcedure();

        }

        /// <summary>
        /// Fonction d'ajout d'un RDV
        /// </summary>
        public void Add() {
            // Patient must be set, because its IDPatient links the new row to the patient. This
            // call does not change IDMeeting, so a later Update or Delete on this instance still
            // uses whatever id it held before.
            SqlManager.PrepareProcedure("INSERT_RendezVous");

            SqlManager.Parameters.Add("[_IDPatient]", OleDbType.Integer).Value = Patient.IDPatient;
            SqlManager.Parameters.Add("[_Debut]", OleDbType.Date).Value = Start;
            SqlManager.Parameters.Add("[_Fin]", OleDbType.Date).Value = End;
            SqlManager.Parameters.Add("[_Titre]", OleDbType.VarChar).Value = Title;
            SqlManager.Parameters.Add("[Msg]", OleDbType.VarChar).Value = Message;

            SqlManager.ExecuteNonQueryProcedure();

        }

        public void Delete() {
            String sQuery = "DELETE * FROM RendezVous WHERE id_Rdv = " + IDMeeting;
            SqlManager.ExecuteNonQuery(sQuery);
        }

        /// <summary>
        /// Fonction de création d'un RDV
        /// </summary>
        public MeetingManager Create() {
            // The id of this instance is used only to find the row. The values are loaded into a
            // new instance and this one is left unchanged.
            String sQuery = "SELECT * FROM RendezVous WHERE id_rdv = " + vIDRdv;
            DataSet vDSet = new DataSet();
            int nRow = SqlManager.ExecuteSql(sQuery, ref vDSet);
            
            // The return of ExecuteSql is treated as the row count, so zero means no appointment
            // has this id. Only the first returned row is read.
            if(nRow < 1) {
                throw new Exception("Aucun rendez-vous n'existe pour cet identifiant!");
            }
                            
            MeetingManager manager = new MeetingManager();
            manager.vEmpty = false;

            //Informations du RDV:
            manager.IDMeeting = (int)vDSet.Tables[0].Rows[0]["id_Rdv"];
            // The patient is loaded by a separate lookup on the row's id_Patient.
            manager.Patient = PatientManager.Create((int)vDSet.Tables[0].Rows[0]["id_Patient"]);
            // These direct casts throw InvalidCastException when a column holds DBNull, so every
            // column read here must be non-null in the row.
            manager.Came = (bool)vDSet.Tables[0].Rows[0]["came_to_rdv"];
            manager.Payed = (bool)vDSet.Tables[0].Rows[0]["a_paye"];
            manager.Start = (DateTime)vDSet.Tables[0].Rows[0]["Debut"];
            manager.End = (DateTime)vDSet.Tables[0].Rows[0]["Fin"];
            manager.Title = (String)vDSet.Tables[0].Rows[0]["Titre"];
            manager.Message = (String)vDSet.Tables[0].Rows[0]["Message"];

            return manager;
        }

        /// <summary>
        /// Fonction de création du RDV avec l'ID en paramètre (method overloading)
        /// </summary>
        public static MeetingManager Create(int _ID) {
            // For example, Create(12) makes a throwaway instance with IDMeeting 12. Its Create
            // queries id_rdv = 12 and returns a separate, filled instance.
            MeetingManager mmanager = new MeetingManager();
            mmanager.IDMeeting = _ID;

            return mmanager.Create();
        }
        #endregion

        #region PROPRIETES
        /// <summary>
        /// Browsable(false) keeps this property out of the PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public bool Empty {
            get { return vEmpty; }
        }

        [Browsable(false)]
        public int IDMeeting {
            get { return vIDRdv; }
            set { vIDRdv = value; }
        }

        /// <summary>
        /// Propriété Patient du rendez-vous
        /// </summary>
        [Editor(typeof(UIPatientEditor), typeof(UITypeEditor)), Category("1- Patient"), Description("Selectionne le patient du rendez-vous"), DisplayName("Patient")]
        public PatientManager Patient {
            // When this property is edited in the grid, UIPatientEditor opens a patient search
            // dialog, and this setter receives the patient picked there.
            get { return vPatientManager; }
            set { vPatientManager = value; }
        }

        /// <summary>
        /// Propriété Date de Début du rendez-vous
        /// </summary>
        [Description("Indique la date de début du rendez-vous")]
        [DisplayName("Début du rendez-vous")]
        [CategoryAttribute("2- Dates")]
        public DateTime Start {
            // The number prefixes on the Category names keep the grid's name-sorted category list
            // in the order 1 to 4.
            get { return vStart; }
            set { vStart = value; }
        }

        /// <summary>
        /// Propriété Date de Fin du rendez-vous
        /// </summary>
        [Category("2- Dates"), DisplayName("Fin du rendez-vous"), Description("Indique la date de fin du rendez-vous")]
        public DateTime End {
            get { return vEnd; }
            set { vEnd = value; }
        }

        /// <summary>
        /// Propriété Titre du rendez-vous
        /// </summary>
        [DisplayName("Titre du rendez-vous")]
        [Category("3- Texte"), Description("Indique le titre du rendez-vous")]
        public string Title {
            get { return vTitle; }
            set { vTitle = value; }
        }

        /// <summary>
        /// Propriété Message du rendez-vous
        /// </summary>
        [DisplayName("Message du rendez-vous")]
        [Category("3- Texte"), Description("Indique le message du rendez-vous")]
        public string Message {
            get { return vMessage; }
            set { vMessage = value; }
        }

        /// <summary>
        /// Propriété Venue du rendez-vous
        /// </summary>
        [Category("4- Binaire"), Description("Indique si le patient est venu à ce rendez-vous"), DisplayName("Est venu à ce rendez-vous")]
        public bool Came {
            get { return vCame; }
            set { vCame = value;  }
        }

        /// <summary>
        /// Propriété Facturé du rendez-vous
        /// </summary>
        [Category("4- Binaire"), Description("Indique si le patient a payé ce rendez-vous"), DisplayName("A payé ce rendez-vous")]
        public bool Payed {
            get { return vPayed; }
            set { vPayed = value; }
        }
    #endregion
    }
}
