/*
 * Lets a PropertyGrid pick a doctor. GetEditStyle asks for a modal button, and EditValue opens the
 * doctor seeker, returning its selection on OK or the unchanged value otherwise.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors {
    /// <summary>
    /// Property-grid editor that opens the doctor search dialog modally and returns the chosen
    /// doctor.
    /// </summary>
    internal class UIDoctorEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without the host's editor service, e.g. outside a grid, no dialog opens and the
            // current value is returned unchanged.
            if(provider != null && provider.GetService(typeof(IWindowsFormsEditorService)) != null) {
                fr_DoctorSeeker p = new fr_DoctorSeeker();
                if(p.ShowDialog() == DialogResult.OK)
                    value = p.SelectedItem;
                p.Dispose();
            }
            return value;
        }
    }
}
