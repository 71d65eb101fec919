namespace PhoenixDLL.GUI.Seekers.Root
{
    partial class fr_RootSeeker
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_RootSeeker));
            this.dgv_Results = new System.Windows.Forms.DataGridView();
            this.cms_Context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu_Del = new System.Windows.Forms.ToolStripMenuItem();
            this.ss_Status = new System.Windows.Forms.StatusStrip();
            this.tsPB_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsdd_SeekType = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_BeginsWith = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Contains = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).BeginInit();
            this.cms_Context.SuspendLayout();
            this.ss_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_Results
            // 
            this.dgv_Results.AllowUserToAddRows = false;
            this.dgv_Results.AllowUserToDeleteRows = false;
            this.dgv_Results.AllowUserToOrderColumns = true;
            this.dgv_Results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Results.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Results.ContextMenuStrip = this.cms_Context;
            this.dgv_Results.GridColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgv_Results.Location = new System.Drawing.Point(0, 94);
            this.dgv_Results.MultiSelect = false;
            this.dgv_Results.Name = "dgv_Results";
            this.dgv_Results.ReadOnly = true;
            this.dgv_Results.RowHeadersVisible = false;
            this.dgv_Results.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgv_Results.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Results.Size = new System.Drawing.Size(517, 596);
            this.dgv_Results.TabIndex = 3;
            this.dgv_Results.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseDown);
            this.dgv_Results.DoubleClick += new System.EventHandler(this.Dgv_DoubleClick);
            // 
            // cms_Context
            // 
            this.cms_Context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_Add,
            this.tsMenu_Del});
            this.cms_Context.Name = "cms_Context";
            this.cms_Context.Size = new System.Drawing.Size(138, 48);
            // 
            // tsMenu_Add
            // 
            this.tsMenu_Add.Name = "tsMenu_Add";
            this.tsMenu_Add.Size = new System.Drawing.Size(137, 22);
            this.tsMenu_Add.Text = "&Ajouter...";
            this.tsMenu_Add.Click += new System.EventHandler(this.Event_Add);
            // 
            // tsMenu_Del
            // 
            this.tsMenu_Del.Name = "tsMenu_Del";
            this.tsMenu_Del.Size = new System.Drawing.Size(137, 22);
            this.tsMenu_Del.Text = "&Supprimer.";
            this.tsMenu_Del.Visible = false;
            this.tsMenu_Del.Click += new System.EventHandler(this.Event_Del);
            // 
            // ss_Status
            // 
            this.ss_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPB_ProgressBar,
            this.tsdd_SeekType});
            this.ss_Status.Location = new System.Drawing.Point(0, 690);
            this.ss_Status.Name = "ss_Status";
            this.ss_Status.Size = new System.Drawing.Size(517, 22);
            this.ss_Status.TabIndex = 1;
            this.ss_Status.Text = "statusStrip1";
            // 
            // tsPB_ProgressBar
            // 
            this.tsPB_ProgressBar.Name = "tsPB_ProgressBar";
            this.tsPB_ProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // tsdd_SeekType
            // 
            this.tsdd_SeekType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsdd_SeekType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_BeginsWith,
            this.tsmi_Contains});
            this.tsdd_SeekType.Image = ((System.Drawing.Image)(resources.GetObject("tsdd_SeekType.Image")));
            this.tsdd_SeekType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdd_SeekType.Name = "tsdd_SeekType";
            this.tsdd_SeekType.Size = new System.Drawing.Size(157, 20);
            this.tsdd_SeekType.Text = "Recherche: \"Commence par\"";
            // 
            // tsmi_BeginsWith
            // 
            this.tsmi_BeginsWith.Checked = true;
            this.tsmi_BeginsWith.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmi_BeginsWith.Name = "tsmi_BeginsWith";
            this.tsmi_BeginsWith.Size = new System.Drawing.Size(198, 22);
            this.tsmi_BeginsWith.Text = "Commence par le terme";
            this.tsmi_BeginsWith.Click += new System.EventHandler(this.MenuClick_SeekOptions);
            // 
            // tsmi_Contains
            // 
            this.tsmi_Contains.Name = "tsmi_Contains";
            this.tsmi_Contains.Size = new System.Drawing.Size(198, 22);
            this.tsmi_Contains.Text = "Contient le terme";
            this.tsmi_Contains.Click += new System.EventHandler(this.MenuClick_SeekOptions);
            // 
            // fr_RootSeeker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 712);
            this.Controls.Add(this.dgv_Results);
            this.Controls.Add(this.ss_Status);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "fr_RootSeeker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recherche";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Event_KeyPressed);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).EndInit();
            this.cms_Context.ResumeLayout(false);
            this.ss_Status.ResumeLayout(false);
            this.ss_Status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.StatusStrip ss_Status;
        public System.Windows.Forms.ToolStripProgressBar tsPB_ProgressBar;
        public System.Windows.Forms.DataGridView dgv_Results;
        private System.Windows.Forms.ContextMenuStrip cms_Context;
        private System.Windows.Forms.ToolStripMenuItem tsMenu_Add;
        protected System.Windows.Forms.ToolStripMenuItem tsMenu_Del;
        private System.Windows.Forms.ToolStripDropDownButton tsdd_SeekType;
        protected System.Windows.Forms.ToolStripMenuItem tsmi_BeginsWith;
        protected System.Windows.Forms.ToolStripMenuItem tsmi_Contains;
    }
}
