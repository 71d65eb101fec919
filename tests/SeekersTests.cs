/*
 * Tests the patient, doctor and reputation seeker forms by driving them as a user would, using the
 * Ui helpers. Each test first saves its own records under names from Ui.Unique, then opens a
 * seeker with ShowDialog. Before that call, Ui.When registers an action that a timer runs inside
 * the modal loop: it types search text, waits for the background search to fill the grid, and
 * calls private handlers by reflection. After the dialog closes, the test checks the DialogResult
 * and SelectedItem. Any When or Answer must be registered before the call that opens its form,
 * because the call blocks until the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Utils.DataBase;
using Xunit;

namespace PhoenixDLL.Tests
{
    public class SeekersTests
    {
        /// <summary>
        /// Key arguments handed straight to the forms' key handlers; Keys.Return and Keys.Enter are
        /// the same value.
        /// </summary>
        static readonly KeyEventArgs Enter = new KeyEventArgs(Keys.Return);

        /// <summary>
        /// Saves the reputation before the patient, so the patient is stored with a saved
        /// reputation; the first test expects the mutuelle made from 2 to have type "MGEN".
        /// </summary>
        static PatientManager NewPatient(string _Name, DoctorManager _Medic)
        {
            PatientManager patient = new PatientManager();
            patient.FamillyName = _Name;
            patient.Surname = "Louise";
            patient.MedecinTraitant = _Medic;
            patient.Reputation = new ReputationManager(0, Ui.Unique("R"));
            patient.Reputation.Add();
            patient.Mutuelle = MutuelleManager.Create(2);
            patient.Add();
            return patient;
        }

        /// <summary>
        /// IsHomeo is set to the opposite of IsMedecin, so each doctor falls under one of the two
        /// specialty radio buttons used in the doctor test.
        /// </summary>
        static DoctorManager NewDoctor(string _Name, bool _IsMedecin)
        {
            DoctorManager doctor = new DoctorManager();
            doctor.Nom = _Name;
            doctor.IsMedecin = _IsMedecin;
            doctor.IsHomeo = !_IsMedecin;
            doctor.Add();
            return doctor;
        }

        /// <summary>
        /// Reads the form's private grid by field name, so it works for any seeker that declares
        /// dgv_Results.
        /// </summary>
        static int Rows(Form _Form)
        {
            return Ui.Get<DataGridView>(_Form, "dgv_Results").Rows.Count;
        }

        /// <summary>
        /// Waits until the progress bar has left Marquee style and the grid holds _Count rows;
        /// Ui.WaitFor pumps messages meanwhile and fails the test after 20 seconds.
        /// </summary>
        static void WaitForRows(Form _Form, int _Count)
        {
            ToolStripProgressBar bar = Ui.Get<ToolStripProgressBar>(_Form, "tsPB_ProgressBar");
            Ui.WaitFor(() => bar.Style != ProgressBarStyle.Marquee && Rows(_Form) == _Count);
        }

        [Fact]
        public void Patient_seeker_lists_as_one_types_and_fills_the_chosen_patient()
        {
            string name = Ui.Unique("S");
            DoctorManager medic = NewDoctor(Ui.Unique("D"), true);
            PatientManager patient = NewPatient(name, medic);
            // Writes HE directly to the table so the test can check that CardsInfo loads it for
            // the chosen patient.
            new OleDbSql(Options.Instance.Path).ExecuteNonQuery("UPDATE Patient SET HE = 'fiche HE' WHERE id_Patient = " + patient.IDPatient);

            fr_PatientSeeker form = new fr_PatientSeeker();
            Ui.When<fr_PatientSeeker>(f =>
            {
                // Unique gives "S" plus eight hex characters; the first six characters match from
                // the start, so the patient is found by prefix.
                f.tb_Name.Text = name.Substring(0, 6);
                WaitForRows(f, 1);
                // With "ZZ" in front, nothing starts with this text, so the grid must empty.
                f.tb_Name.Text = "ZZ" + name;
                WaitForRows(f, 0);
                // The lowercase name still finds the patient, which shows the search ignores case.
                f.tb_Name.Text = name.ToLower();
                WaitForRows(f, 1);
                // Enter on the form picks the single listed row and closes the dialog with OK.
                Ui.Call(f, "Event_KeyPressed", f, Enter);
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());

            PatientManager chosen = form.SelectedItem;
            Assert.Equal(patient.IDPatient, chosen.IDPatient);
            // ToString puts the surname before the family name.
            Assert.Equal("Louise " + name, chosen.ToString());
            Assert.Equal(medic.Nom, chosen.MedecinTraitant.Nom);
            Assert.Equal(patient.Reputation.Label, chosen.Reputation.Label);
            Assert.Equal("MGEN", chosen.Mutuelle.Type);
            Assert.True(form.CardsInfo.IsFilled);
            Assert.Equal("fiche HE", form.CardsInfo.HE);
            Assert.Equal("", form.CardsInfo.Tab1);
        }

        [Fact]
        public void Patient_seeker_in_Contains_mode_searches_on_Enter_and_a_double_click_chooses()
        {
            string name = Ui.Unique("S");
            PatientManager patient = NewPatient(name, new DoctorManager());
            fr_PatientSeeker form = new fr_PatientSeeker();
            Ui.When<fr_PatientSeeker>(f =>
            {
                // In Contains mode typing alone does not search: Substring(3) drops "S" and two
                // hex characters, and the grid stays empty after DoEvents until Enter is pressed
                // in the text box.
                Ui.Click(f, "tsmi_Contains");
                f.tb_Name.Text = name.Substring(3);
                Application.DoEvents();
                Assert.Equal(0, Rows(f));
                Ui.Call(f, "KeyUp_TextBoxes", f.tb_Name, Enter);
                WaitForRows(f, 1);
                f.dgv_Results.Rows[0].Selected = true;
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(patient.IDPatient, form.SelectedItem.IDPatient);

            // The birth date is set to today, after which a double-click shows a message box; once
            // OK is answered, the dialog ends with Cancel instead of a choice.
            new OleDbSql(Options.Instance.Path).ExecuteNonQuery("UPDATE Patient SET DateNaissance = CURDATE() WHERE id_Patient = " + patient.IDPatient);
            form = new fr_PatientSeeker();
            Ui.When<fr_PatientSeeker>(f =>
            {
                f.tb_Name.Text = name;
                WaitForRows(f, 1);
                Ui.Answer("OK");
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        }

        [Fact]
        public void Patient_seeker_adds_through_the_manager_then_deletes_the_patient_of_the_row()
        {
            string name = Ui.Unique("S");
            fr_PatientSeeker form = new fr_PatientSeeker();
            // Makes the delete menu item usable.
            form.DeleteVisible = true;
            Ui.When<fr_PatientSeeker>(f =>
            {
                f.tb_Name.Text = name;
                WaitForRows(f, 0);
                // Registered before the Add click, which opens the manager form modally; the
                // patient is saved with only the family name set.
                Ui.When<fr_PatientManager>(m =>
                {
                    m.Manager.FamillyName = name;
                    Ui.Click(m, "btn_OK");
                });
                Ui.Click(f, "tsMenu_Add");
                WaitForRows(f, 1);

                f.dgv_Results.ClearSelection();
                // Right-clicks five pixels inside the first row; because the selection was cleared
                // first, the assert shows that the mouse-down handler selects the row under the
                // pointer.
                System.Drawing.Rectangle row = f.dgv_Results.GetRowDisplayRectangle(0, false);
                Ui.Call(f, "DGV_MouseDown", f.dgv_Results, new MouseEventArgs(MouseButtons.Right, 1, row.X + 5, row.Y + 5, 0));
                Assert.True(f.dgv_Results.Rows[0].Selected);
                // Del opens the manager form on the selected row's patient; after OK, loading that
                // id gives an empty patient.
                int id = (int)f.dgv_Results.Rows[0].Cells["id_Patient"].Value;
                Ui.When<fr_PatientManager>(m =>
                {
                    Assert.Equal(id, m.Manager.IDPatient);
                    Ui.Click(m, "btn_OK");
                });
                Ui.Click(f, "tsMenu_Del");
                WaitForRows(f, 0);
                Assert.True(PatientManager.Create(id).Empty);
                // Closing from inside the modal loop makes ShowDialog return Cancel.
                f.Close();
            });
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        }

        [Fact]
        public void Doctor_seeker_narrows_by_specialty_and_chooses_or_returns_no_doctor()
        {
            string name = Ui.Unique("M");
            // Two doctors share the prefix, one a medecin and one a homeopath; the name filter
            // lists both, and each radio button narrows the list to one.
            DoctorManager medic = NewDoctor(name + "A", true);
            NewDoctor(name + "B", false);
            fr_DoctorSeeker form = new fr_DoctorSeeker();
            Ui.When<fr_DoctorSeeker>(f =>
            {
                Ui.Get<TextBox>(f, "tb_Nom").Text = name;
                WaitForRows(f, 2);
                Ui.Get<RadioButton>(f, "rb_Medic").Checked = true;
                WaitForRows(f, 1);
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(medic.ID, form.SelectedItem.ID);
            Assert.Equal(name + "A", form.SelectedItem.Nom);
            Assert.True(form.SelectedItem.IsMedecin);

            form = new fr_DoctorSeeker();
            Ui.When<fr_DoctorSeeker>(f =>
            {
                Ui.Click(f, "tsmi_Contains");
                // Substring(1) drops the leading "M", so only a contains match finds the two
                // doctors.
                Ui.Get<TextBox>(f, "tb_Nom").Text = name.Substring(1);
                // Unlike the patient test, the form itself is passed as the sender of the key
                // event.
                Ui.Call(f, "KeyUp_TextBoxes", f, Enter);
                WaitForRows(f, 2);
                Ui.Get<RadioButton>(f, "rb_Homeopath").Checked = true;
                WaitForRows(f, 1);
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(name + "B", form.SelectedItem.Nom);

            form = new fr_DoctorSeeker();
            // The none button closes with OK and a SelectedItem whose ID the test expects to be
            // -999.
            Ui.When<fr_DoctorSeeker>(f => f.btn_NoneDoctor.PerformClick());
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(-999, form.SelectedItem.ID);
        }

        [Fact]
        public void Doctor_seeker_adds_and_deletes_through_the_manager()
        {
            string name = Ui.Unique("M");
            fr_DoctorSeeker form = new fr_DoctorSeeker();
            Ui.When<fr_DoctorSeeker>(f =>
            {
                Ui.Get<TextBox>(f, "tb_Nom").Text = name;
                WaitForRows(f, 0);
                Ui.When<fr_DoctorManager>(m =>
                {
                    m.Manager.Nom = name;
                    Ui.Click(m, "btn_OK");
                });
                Ui.Click(f, "tsMenu_Add");
                WaitForRows(f, 1);
                // Del opens the manager form again, and OK confirms it before the row disappears.
                Ui.When<fr_DoctorManager>(m => Ui.Click(m, "btn_OK"));
                Ui.Click(f, "tsMenu_Del");
                WaitForRows(f, 0);
                f.Close();
            });
            // The result is not checked; the test relies only on the row counts seen inside the
            // dialog.
            form.ShowDialog();
        }

        [Fact]
        public void Reputation_seeker_lists_adds_and_chooses()
        {
            string label = Ui.Unique("R");
            // Saved before the form opens, so it must be among the combo items loaded at start.
            ReputationManager listed = new ReputationManager(0, Ui.Unique("R"));
            listed.Add();
            fr_ReputationSeeker form = new fr_ReputationSeeker();
            Ui.When<fr_ReputationSeeker>(f =>
            {
                ComboBox combo = Ui.Get<ComboBox>(f, "cb_Reput");
                int count = combo.Items.Count;
                // The combo is bound to rows, so each item is a DataRowView read by its Label
                // column.
                Assert.Contains(combo.Items.Cast<DataRowView>(), r => (string)r["Label"] == listed.Label);
                Ui.When<fr_ReputationManager>(m =>
                {
                    m.Manager.Label = label;
                    Ui.Click(m, "btn_OK");
                });
                Ui.Click(f, "btn_Add");
                Assert.Equal(count + 1, combo.Items.Count);
                // Selects the new reputation by finding its label's index, since its position in
                // the list is not known.
                combo.SelectedIndex = combo.Items.Cast<DataRowView>().ToList().FindIndex(r => (string)r["Label"] == label);
                Ui.Click(f, "btn_Select");
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(label, form.SelectedItem.Label);
            // Reloading by ID checks that Add stored the reputation, not just that the form holds
            // it.
            Assert.Equal(label, ReputationManager.Create(form.SelectedItem.ID).Label);
        }
    }
}
