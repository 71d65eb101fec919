/*
 * Checks the manager dialogs and the property-grid editors that pick a patient, doctor, reputation
 * or mutuelle, against rows added to the database. EditorService plays the part of the service a
 * PropertyGrid hands to a UITypeEditor. Edit runs a property's own editor on a component's current
 * value through that service, so the result can be compared with what was chosen in the seeker or
 * list the editor opens. When nothing is chosen, each editor is expected to give back the very
 * object the property already held.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Xunit;

namespace PhoenixDLL.Tests
{
    public class ManagersTests
    {
        /// <summary>
        /// What a property grid hands its editors.
        /// </summary>
        class EditorService : IServiceProvider, IWindowsFormsEditorService
        {
            /// <summary>
            /// Does nothing by default, so a drop-down editor gets no new selection; a case swaps
            /// in a hook that sets the selection of the control the editor drops down.
            /// </summary>
            public Action<Control> OnDropDown = c => { };
            /// <summary>
            /// Only the editor service itself is handed out; any other service type gets null.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            /// <summary>
            /// Calls the hook on the editor's control and returns at once, with no real drop-down
            /// window to wait on.
            /// </summary>
            public void DropDownControl(Control control) { OnDropDown(control); }
            /// <summary>
            /// The seeker forms really are shown modally, so each case arranges beforehand how the
            /// form gets closed.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
        }

        /// <summary>
        /// Takes the UITypeEditor the named property declares and calls EditValue with no context;
        /// a misspelt property name gives a null descriptor and a NullReferenceException.
        /// </summary>
        static object Edit(object _Component, string _Property, EditorService _Service)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(_Component)[_Property];
            UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            return editor.EditValue(null, _Service, property.GetValue(_Component));
        }

        [Fact]
        public void Manager_dialogs_show_their_manager_and_run_Use_on_OK_and_nothing_on_Annuler()
        {
            ReputationManager reputation = new ReputationManager(0, Ui.Unique("R"));
            fr_ReputationManager form = new fr_ReputationManager();
            form.Use = Use.Add;
            form.Manager = reputation;
            // The dialog itself puts the manager it is given into its pg_Properties grid.
            Assert.Same(reputation, Ui.Get<PropertyGrid>(form, "pg_Properties").SelectedObject);
            Ui.When<fr_ReputationManager>(f => Ui.Click(f, "btn_Cancel"));
            // Cancel writes nothing: the ID staying 0 shows the reputation was not added.
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            Assert.Equal(0, reputation.ID);

            // Use keeps the new form's own value here; after OK, Create loads the reputation's ID
            // back with the same label.
            form = new fr_ReputationManager();
            form.Manager = reputation;
            Ui.When<fr_ReputationManager>(f => Ui.Click(f, "btn_OK"));
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(reputation.Label, ReputationManager.Create(reputation.ID).Label);

            form = new fr_ReputationManager();
            form.Use = Use.Delete;
            form.Manager = reputation;
            Ui.When<fr_ReputationManager>(f => Ui.Click(f, "btn_OK"));
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.True(ReputationManager.Create(reputation.ID).Empty);
        }

        [Fact]
        public void Grid_editors_return_the_patient_doctor_reputation_and_mutuelle_chosen_and_on_cancel_the_value_they_had()
        {
            // A patient, a doctor and a reputation share one name, so each seeker below can wait
            // for exactly one result row under it.
            string name = Ui.Unique("E");
            PatientManager chosen = new PatientManager();
            chosen.FamillyName = name;
            chosen.Add();
            DoctorManager doctor = new DoctorManager();
            doctor.Nom = name;
            doctor.Add();
            new ReputationManager(0, name).Add();
            EditorService service = new EditorService();

            MeetingManager meeting = new MeetingManager();
            Ui.When<fr_PatientSeeker>(f =>
            {
                f.tb_Name.Text = name;
                Ui.WaitFor(() => f.dgv_Results.Rows.Count == 1);
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(chosen.IDPatient, ((PatientManager)Edit(meeting, "Patient", service)).IDPatient);
            // Closing the seeker without a choice must return the current value itself, checked by
            // reference.
            Ui.When<fr_PatientSeeker>(f => f.Close());
            Assert.Same(meeting.Patient, Edit(meeting, "Patient", service));

            PatientManager patient = new PatientManager();
            Ui.When<fr_DoctorSeeker>(f =>
            {
                Ui.Get<TextBox>(f, "tb_Nom").Text = name;
                Ui.WaitFor(() => f.dgv_Results.Rows.Count == 1);
                Ui.Call(f, "Dgv_DoubleClick", f.dgv_Results, EventArgs.Empty);
            });
            Assert.Equal(doctor.ID, ((DoctorManager)Edit(patient, "Homeopathe", service)).ID);
            Ui.When<fr_DoctorSeeker>(f => f.Close());
            Assert.Same(patient.MedecinTraitant, Edit(patient, "MedecinTraitant", service));

            // btn_Select takes whichever row the reputation seeker has selected, so only agreement
            // with the stored row is checked, not which reputation came back.
            Ui.When<fr_ReputationSeeker>(f => Ui.Click(f, "btn_Select"));
            ReputationManager reputation = (ReputationManager)Edit(patient, "Reputation", service);
            Assert.Equal(reputation.Label, ReputationManager.Create(reputation.ID).Label);
            Ui.When<fr_ReputationSeeker>(f => f.Close());
            Assert.Same(patient.Reputation, Edit(patient, "Reputation", service));

            // The mutuelle editor drops down a ListBox; picking the item whose text is exactly
            // MGEN must give mutuelle ID 2.
            service.OnDropDown = c => ((ListBox)c).SelectedIndex = ((ListBox)c).FindStringExact("MGEN");
            Assert.Equal(2, ((MutuelleManager)Edit(patient, "Mutuelle", service)).ID);
            // With no selection made, the editor returns the value it had.
            service.OnDropDown = c => { };
            Assert.Same(patient.Mutuelle, Edit(patient, "Mutuelle", service));
        }
    }
}
