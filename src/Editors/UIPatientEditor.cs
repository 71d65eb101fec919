/*
 * Lets a PropertyGrid edit a PatientManager property by opening the patient search form as a modal
 * dialog and returning the patient chosen there.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using PhoenixDLL.GUI.Seekers;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.Editors {
    internal class UIPatientEditor : UITypeEditor {
        protected PatientManager dm;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
            return false;
        }

        /// <summary>
        /// The dialog is shown only when the provider supplies an editor service, although the form
        /// is opened with ShowDialog directly rather than through that service. On any result other
        /// than OK, the incoming value is returned unchanged, so the property keeps its patient.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            if(provider != null) {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if(svc != null) {
                    fr_PatientSeeker p = new fr_PatientSeeker();
                    DialogResult ret = p.ShowDialog();
                    if(ret == System.Windows.Forms.DialogResult.OK) {
                        value = p.SelectedItem;
                        dm = p.SelectedItem;
                    }
                    p.Dispose();
                }
            }
            return value;
        }

        /// <summary>
        /// Builds the text from dm, the last patient chosen in this editor, not from any value
        /// passed in.
        /// </summary>
        public override string ToString() {
            return dm.Surname + " " + dm.FamillyName;
        }
    }
}
