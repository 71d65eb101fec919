/*
 * Lets a PropertyGrid pick a mutuelle from a drop-down list. The list is loaded from
 * SELECT_AllHonoraire each time it opens, and each row becomes a MutuelleManager whose ToString,
 * its type, is the text shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Utils.DataBase;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.Editors {
    /// <summary>
    /// Property-grid editor that drops down the mutuelles of the database and returns the chosen
    /// one.
    /// </summary>
    internal class UIMutuelleEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            IWindowsFormsEditorService svc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without the editor service there is nowhere to drop the list, so the property keeps
            // its value.
            if(svc == null) return value;

            OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
            SqlManager.PrepareProcedure("SELECT_AllHonoraire");
            DataSet vDSet = new DataSet();
            // Rows are read on every edit, so a mutuelle added elsewhere shows up the next time
            // the list opens.
            SqlManager.ExecuteSqlProcedure(ref vDSet);

            ListBox lb = new ListBox();
            foreach(DataRow row in vDSet.Tables[0].Rows) {
                MutuelleManager mutuelle = new MutuelleManager();
                mutuelle.ID = (int)row["id_Honoraire"];
                mutuelle.Type = (string)row["Type"];
                lb.Items.Add(mutuelle);
            }
            // DropDownControl blocks until the drop-down closes. A click on an item closes it and
            // leaves that item selected for the return below.
            lb.Click += delegate { svc.CloseDropDown(); };
            svc.DropDownControl(lb);

            // Closing the list without a click keeps the value the property had.
            return lb.SelectedItem ?? value;
        }
    }
}
