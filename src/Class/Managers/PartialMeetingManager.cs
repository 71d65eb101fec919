/*
 * Shows an appointment in a PropertyGrid with patient, dates, title and message marked read-only,
 * while Came and Payed keep the base's editable attributes. The base properties are not virtual,
 * so each one is re-declared with new and simply forwards to the base value. Only the attributes
 * differ; the stored data is the same. Create re-reads the row into a PartialMeetingManager
 * instead of a MeetingManager.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using Utils.DataBase;

namespace PhoenixDLL.Class.Managers {
    public class PartialMeetingManager : MeetingManager {

        /// <summary>
        /// Runs the same query and casts as the base Create. vEmpty is private to the base, so it
        /// is not set here and Empty stays true on the returned instance.
        /// </summary>
        new public PartialMeetingManager Create() {
            String sQuery = "SELECT * FROM RendezVous WHERE id_rdv = " + IDMeeting;
            DataSet vDSet = new DataSet();
            int nRow = SqlManager.ExecuteSql(sQuery, ref vDSet);

            if(nRow < 1) {
                throw new Exception("Aucun rendez-vous n'existe pour cet identifiant!");
            }

            PartialMeetingManager manager = new PartialMeetingManager();

            //Informations du RDV:
            manager.IDMeeting = (int)vDSet.Tables[0].Rows[0]["id_Rdv"];
            manager.Patient = PatientManager.Create((int)vDSet.Tables[0].Rows[0]["id_Patient"]);
            manager.Came = (bool)vDSet.Tables[0].Rows[0]["came_to_rdv"];
            manager.Payed = (bool)vDSet.Tables[0].Rows[0]["a_paye"];
            manager.Start = (DateTime)vDSet.Tables[0].Rows[0]["Debut"];
            manager.End = (DateTime)vDSet.Tables[0].Rows[0]["Fin"];
            manager.Title = (String)vDSet.Tables[0].Rows[0]["Titre"];
            manager.Message = (String)vDSet.Tables[0].Rows[0]["Message"];

            return manager;
        }

        /// <summary>
        /// Hides the static base factory so callers get this type back. The mmanager.Create() call
        /// binds to the new instance method above because the variable's static type is
        /// PartialMeetingManager.
        /// </summary>
        public static PartialMeetingManager Create(int _ID) {
            PartialMeetingManager mmanager = new PartialMeetingManager();
            mmanager.IDMeeting = _ID;

            return mmanager.Create();
        }

        /// <summary>
        /// Grid-facing copy of Patient. ReadOnly(true) and the private setter stop edits in the
        /// grid, and values are stored in the same base field.
        /// </summary>
        [Category("1- Patient"), Description("Selectionne le patient du rendez-vous"), DisplayName("Patient"), ReadOnly(true)]
        public PatientManager vPatient {
            get { return base.Patient; }
            private set { base.Patient = value; }
        }

        /// <summary>
        /// Hidden from the grid so the patient appears only once, through vPatient. Code that sets
        /// Patient still writes the base value.
        /// </summary>
        [Browsable(false)]
        new public PatientManager Patient {
            get { return vPatient; }
            set { vPatient = value; }
        }
                
        /// <summary>
        /// ReadOnly only affects the grid; the setter stays public so that Create and other code
        /// can assign it.
        /// </summary>
        [CategoryAttribute("2- Dates"), Description("Indique la date de début du rendez-vous"), DisplayName("Début du rendez-vous"), ReadOnly(true)]
        new public DateTime Start {
            get { return base.Start; }
            set { base.Start = value; }
        }
        
        [Category("2- Dates"), Description("Indique la date de fin du rendez-vous"), DisplayName("Fin du rendez-vous"), ReadOnly(true)]
        new public DateTime End {
            get { return base.End; }
            set { base.End = value; }
        }
        
        [Category("3- Texte"), Description("Indique le titre du rendez-vous"), DisplayName("Titre du rendez-vous"), ReadOnly(true)]
        new public string Title {
            get { return base.Title; }
            set { base.Title = value; }
        }
               
        [Category("3- Texte"), Description("Indique le message du rendez-vous"), DisplayName("Message du rendez-vous"), ReadOnly(true)]
        new public string Message {
            get { return base.Message; }
            set { base.Message = value; }
        }
    }
}
