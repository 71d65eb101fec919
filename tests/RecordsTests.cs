/*
 * Round-trips the record managers (patients, doctors, reputations, meetings) and the patient
 * searches against the database named by the settings. The helpers add a fully filled patient, a
 * reputation or a doctor and return it with its id set, and the cases load, change and delete
 * those rows through the managers' Create, Update and Delete. Several cases depend on reference
 * data already in the database, such as mutuelle 2 being MGEN, and on a loaded record whose row is
 * missing coming back Empty or with ID 0, except for meetings, whose Create throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Utils.DataBase;
using Xunit;

namespace PhoenixDLL.Tests
{
    public class RecordsTests
    {
        /// <summary>
        /// Fills profession, zip code and place of birth as well, since the search case looks the
        /// patient up by each of them.
        /// </summary>
        static PatientManager NewPatient(string _Name)
        {
            PatientManager patient = new PatientManager();
            patient.FamillyName = _Name;
            patient.Surname = "Anne";
            patient.DateOfBirth = new DateTime(1980, 3, 3);
            patient.Sex = Sex.Homme;
            patient.Profession = Ui.Unique("P");
            patient.ZipCode = Ui.Unique("Z");
            patient.PlaceOfBirth = Ui.Unique("L");
            patient.Add();
            return patient;
        }

        static ReputationManager NewReputation()
        {
            ReputationManager reputation = new ReputationManager(0, Ui.Unique("R"));
            reputation.Add();
            return reputation;
        }

        /// <summary>
        /// IsHomeo is always the opposite of IsMedecin, so each helper doctor is either a medic or
        /// a homeopath.
        /// </summary>
        static DoctorManager NewDoctor(bool _IsMedecin)
        {
            DoctorManager doctor = new DoctorManager();
            doctor.Nom = Ui.Unique("D");
            doctor.Prenom = "Paul";
            doctor.Ville = "Lyon";
            doctor.IsMedecin = _IsMedecin;
            doctor.IsHomeo = !_IsMedecin;
            doctor.Add();
            return doctor;
        }

        [Fact]
        public void Patient_is_added_loaded_updated_and_deleted()
        {
            string name = Ui.Unique("N");
            PatientManager patient = NewPatient(name);
            Assert.True(patient.IDPatient > 0);

            PatientManager loaded = PatientManager.Create(patient.IDPatient);
            Assert.False(loaded.Empty);
            Assert.Equal(name, loaded.FamillyName);
            Assert.Equal(Sex.Homme, loaded.Sex);
            Assert.Equal(new DateTime(1980, 3, 3), loaded.DateOfBirth);
            // Adding stamps LastUpdate with today's date.
            Assert.Equal(DateTime.Today, loaded.LastUpdate);
            // With no doctor linked the property is null, not an empty manager.
            Assert.Null(loaded.MedecinTraitant);

            DoctorManager doctor = NewDoctor(true);
            ReputationManager reputation = NewReputation();
            loaded.City = "Nantes";
            loaded.MedecinTraitant = doctor;
            loaded.Reputation = reputation;
            loaded.Mutuelle = MutuelleManager.Create(2);
            loaded.Honoraire = 45;
            loaded.Update();

            PatientManager updated = PatientManager.Create(patient.IDPatient);
            Assert.Equal("Nantes", updated.City);
            Assert.Equal(doctor.Nom, updated.MedecinTraitant.Nom);
            Assert.Equal(reputation.Label, updated.Reputation.Label);
            Assert.Equal(2, updated.Mutuelle.ID);
            // Homeopathe, never set, is still null after the update.
            Assert.Null(updated.Homeopathe);

            updated.UpdateDebt(30);
            // A copy made by the copy constructor is written back; the reload shows it kept the
            // debt of 30 and the honoraire of 45.
            new PatientManager(updated).Update();
            PatientManager copied = PatientManager.Create(patient.IDPatient);
            Assert.Equal(30, copied.Debt);
            Assert.Equal(45, copied.Honoraire);

            updated.Delete();
            // Loading a deleted patient gives an Empty manager rather than throwing.
            Assert.True(PatientManager.Create(patient.IDPatient).Empty);
        }

        [Fact]
        public void Adding_a_namesake_asks_first()
        {
            PatientManager first = NewPatient(Ui.Unique("N"));
            PatientManager twin = new PatientManager();
            // Same names in other letter case: the duplicate check is expected to ignore case and
            // ask before adding.
            twin.FamillyName = first.FamillyName.ToLower();
            twin.Surname = "ANNE";

            Ui.Answer("No");
            twin.Add();
            // Declining leaves IDPatient at 0 and adds nothing.
            Assert.Equal(0, twin.IDPatient);

            Ui.Answer("Yes");
            twin.Add();
            Assert.NotEqual(0, twin.IDPatient);
            // Accepting adds a second row with an id of its own.
            Assert.NotEqual(first.IDPatient, twin.IDPatient);
        }

        [Fact]
        public void Patient_links_are_read_and_written()
        {
            PatientManager patient = NewPatient(Ui.Unique("N"));
            DoctorManager medic = NewDoctor(true);
            DoctorManager homeo = NewDoctor(false);
            ReputationManager reputation = NewReputation();

            patient.UpdateDoctor(medic.ID);
            patient.UpdateHomeopath(homeo.ID);
            PatientManager loaded = PatientManager.Create(patient.IDPatient);
            Assert.Equal(medic.ID, loaded.MedecinTraitant.ID);
            Assert.True(loaded.Homeopathe.IsHomeo);

            // GetDoctor, GetReputation and GetHonoraire look a row up by id, whatever the
            // patient's own links are.
            Assert.Equal(homeo.Nom, patient.GetDoctor(homeo.ID).Nom);
            Assert.Equal(reputation.Label, patient.GetReputation(reputation.ID).Label);
            Assert.Equal("MGEN", patient.GetHonoraire(2).Type);
            // An id with no row, such as -5, gives a doctor with ID 0 rather than null or an
            // exception.
            Assert.Equal(0, patient.GetDoctor(-5).ID);
        }

        [Fact]
        public void Debt_is_written_by_AddToDebt_and_UpdateDebt_and_kept_in_memory_by_SubDebt_and_SetDebt()
        {
            PatientManager patient = NewPatient(Ui.Unique("N"));
            patient.AddToDebt(40);
            patient.AddToDebt(15);
            // AddToDebt writes the running sum each time: 40 then 15 gives 55 in the database.
            Assert.Equal(55, PatientManager.Create(patient.IDPatient).Debt);

            patient.UpdateDebt(30);
            Assert.Equal(30, PatientManager.Create(patient.IDPatient).Debt);

            // SubDebt stays in memory and stops at zero: 30 less 50 gives 0, not -20.
            patient.SubDebt(50);
            Assert.Equal(0, patient.Debt);
            patient.SetDebt(70);
            Assert.Equal(70, patient.Debt);
            // SetDebt changed only the object: the stored debt is still the 30 UpdateDebt wrote.
            Assert.Equal(30, PatientManager.Create(patient.IDPatient).Debt);

            // A patient never added has no id, and AddToDebt refuses it with ArgumentException.
            Assert.Throws<ArgumentException>(() => new PatientManager().AddToDebt(5));
        }

        [Fact]
        public void Reputation_is_added_updated_loaded_and_deleted_and_a_duplicate_asks_first()
        {
            ReputationManager reputation = NewReputation();
            reputation.Label += "X";
            reputation.Update();
            ReputationManager loaded = ReputationManager.Create(reputation.ID);
            Assert.False(loaded.Empty);
            Assert.Equal(reputation.Label, loaded.Label);

            // The label in lower case still counts as a duplicate; declining leaves ID 0.
            ReputationManager twin = new ReputationManager(0, reputation.Label.ToLower());
            Ui.Answer("No");
            twin.Add();
            Assert.Equal(0, twin.ID);

            reputation.Delete();
            Assert.True(ReputationManager.Create(reputation.ID).Empty);
        }

        [Fact]
        public void Doctor_is_added_updated_loaded_and_deleted()
        {
            DoctorManager doctor = NewDoctor(true);
            doctor.Telephone = "0102030405";
            doctor.Update();
            DoctorManager loaded = DoctorManager.Create(doctor.ID);
            Assert.Equal("0102030405", loaded.Telephone);
            // ToString gives the first name, a space and the family name.
            Assert.Equal("Paul " + doctor.Nom, loaded.ToString());
            Assert.True(loaded.IsMedecin);

            doctor.Delete();
            // A deleted doctor loads back with ID 0.
            Assert.Equal(0, DoctorManager.Create(doctor.ID).ID);
        }

        [Fact]
        public void Meeting_is_added_updated_loaded_viewed_and_deleted()
        {
            PatientManager patient = NewPatient(Ui.Unique("N"));
            MeetingManager meeting = new MeetingManager();
            meeting.Patient = patient;
            meeting.Start = new DateTime(2026, 5, 4, 9, 0, 0);
            meeting.End = new DateTime(2026, 5, 4, 9, 30, 0);
            meeting.Title = "Consultation";
            meeting.Message = "Premier rendez-vous";
            meeting.Add();

            OleDbSql sql = new OleDbSql(Options.Instance.Path);
            // Add does not hand back the meeting's id, so the newest id in RendezVous is read
            // instead; the OleDbSql stub turns a 64-bit result into an int, so the unboxing cast
            // holds either way.
            int id = (int)sql.ExecuteScalar("SELECT MAX(id_Rdv) FROM RendezVous");
            MeetingManager loaded = MeetingManager.Create(id);
            Assert.Equal(patient.IDPatient, loaded.Patient.IDPatient);
            Assert.Equal("Premier rendez-vous", loaded.Message);

            loaded.Came = true;
            loaded.Title = "Suivi";
            loaded.Update();
            // PartialMeetingManager reads the same row as a lighter view.
            PartialMeetingManager view = PartialMeetingManager.Create(id);
            Assert.True(view.Came);
            Assert.Equal("Suivi", view.Title);
            Assert.Equal(meeting.End, view.End);
            // In the view, Start cannot be edited.
            Assert.True(TypeDescriptor.GetProperties(view)["Start"].IsReadOnly);

            loaded.Delete();
            // Unlike the other managers, loading a deleted meeting throws, and Assert.Throws
            // requires exactly Exception.
            Assert.Throws<Exception>(() => MeetingManager.Create(id));
        }

        [Fact]
        public void Patients_are_found_by_profession_birth_date_last_update_zip_code_and_birth_place()
        {
            PatientManager patient = NewPatient(Ui.Unique("N"));
            // Other patients may share a value, so this checks only that the result holds this
            // patient's row.
            Func<DataSet, bool> found = d => d.Tables[0].Select("id_Patient = " + patient.IDPatient).Length == 1;

            Assert.True(found(PatientSeeker.SeekByProfession(patient.Profession)));
            // Exactly one row is expected here: no other patient is to share this zip code.
            Assert.Equal(1, PatientSeeker.SeekByZipCode(patient.ZipCode).Tables[0].Rows.Count);
            Assert.True(found(PatientSeeker.SeekByPlaceOfBirth(patient.PlaceOfBirth)));
            // A time late on the day of birth still finds the patient and the next day does not,
            // so only the date part is compared.
            Assert.True(found(PatientSeeker.SeekByDateOfBirth(new DateTime(1980, 3, 3, 17, 0, 0))));
            Assert.False(found(PatientSeeker.SeekByDateOfBirth(new DateTime(1980, 3, 4))));
            // The patient was added today, which is its LastUpdate.
            Assert.True(found(PatientSeeker.SeekByLastUpdate(DateTime.Today)));
        }
    }
}
