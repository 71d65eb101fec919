namespace PhoenixDLL.GUI.Seekers.Root
{
    partial class fr_RootComboBoxSeeker
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.cb_Reput = new System.Windows.Forms.ComboBox();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Select = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_Reput
            // 
            this.cb_Reput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_Reput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Reput.Location = new System.Drawing.Point(12, 12);
            this.cb_Reput.Name = "cb_Reput";
            this.cb_Reput.Size = new System.Drawing.Size(310, 21);
            this.cb_Reput.TabIndex = 0;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(12, 45);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(150, 25);
            this.btn_Add.TabIndex = 1;
            this.btn_Add.Text = "&Ajouter...";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.Event_Add);
            // 
            // btn_Select
            // 
            this.btn_Select.Location = new System.Drawing.Point(172, 45);
            this.btn_Select.Name = "btn_Select";
            this.btn_Select.Size = new System.Drawing.Size(150, 25);
            this.btn_Select.TabIndex = 2;
            this.btn_Select.Text = "&Choisir";
            this.btn_Select.UseVisualStyleBackColor = true;
            this.btn_Select.Click += new System.EventHandler(this.Event_Select);
            // 
            // fr_RootComboBoxSeeker
            // 
            this.AcceptButton = this.btn_Select;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 82);
            this.Controls.Add(this.cb_Reput);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.btn_Select);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fr_RootComboBoxSeeker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recherche";
            this.Load += new System.EventHandler(this.Event_Load);
            this.ResumeLayout(false);
        }
        #endregion

        protected System.Windows.Forms.ComboBox cb_Reput;
        protected System.Windows.Forms.Button btn_Add;
        protected System.Windows.Forms.Button btn_Select;
    }
}
