// Stand-in for the maker's Components.TypeEditors: property-grid editors for a file path (a modal
// OpenFileDialog), an hour (a drop-down time picker) and a long text (a modal multi-line text box).
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Components.TypeEditors
{
    public class UIPathEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = value as string;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }

    public class UIHourEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService svc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (svc == null)
                return value;
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Time;
            picker.ShowUpDown = true;
            DateTime hour;
            if (DateTime.TryParse(value as string, out hour))
                picker.Value = hour;
            svc.DropDownControl(picker);
            return picker.Value.ToShortTimeString();
        }
    }
}

namespace Components.TypeEditors.GUI
{
    public class UILongTextEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService svc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (svc == null)
                return value;
            using (Form form = new Form())
            {
                TextBox text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true, Text = value as string };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button cancel = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Text = "Texte";
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return svc.ShowDialog(form) == DialogResult.OK ? text.Text : value;
            }
        }
    }
}
