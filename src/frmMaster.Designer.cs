namespace Live_Update
{
    partial class frmMaster
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaster));
            this.ugMaster = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tsCheckUpdate = new System.Windows.Forms.ToolStrip();
            this.tsbCheckUpdate = new System.Windows.Forms.ToolStripButton();
            this.tsUpdate = new System.Windows.Forms.ToolStrip();
            this.tsbUpdate = new System.Windows.Forms.ToolStripButton();
            this.tsExit = new System.Windows.Forms.ToolStrip();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tsTitle = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tsRestore = new System.Windows.Forms.ToolStrip();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tmrCheck = new System.Windows.Forms.Timer(this.components);
            this.udaBase = new Infragistics.Win.Misc.UltraDesktopAlert(this.components);
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.upbStatus = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.ugMaster)).BeginInit();
            this.tsCheckUpdate.SuspendLayout();
            this.tsUpdate.SuspendLayout();
            this.tsExit.SuspendLayout();
            this.tsTitle.SuspendLayout();
            this.tsRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udaBase)).BeginInit();
            this.SuspendLayout();
            // 
            // ugMaster
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugMaster.DisplayLayout.Appearance = appearance1;
            this.ugMaster.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugMaster.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugMaster.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugMaster.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugMaster.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugMaster.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugMaster.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugMaster.DisplayLayout.MaxColScrollRegions = 1;
            this.ugMaster.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugMaster.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugMaster.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugMaster.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugMaster.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugMaster.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugMaster.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugMaster.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugMaster.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugMaster.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugMaster.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugMaster.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugMaster.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugMaster.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugMaster.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugMaster.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugMaster.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugMaster.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugMaster.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugMaster.Location = new System.Drawing.Point(145, 44);
            this.ugMaster.Name = "ugMaster";
            this.ugMaster.Size = new System.Drawing.Size(464, 208);
            this.ugMaster.TabIndex = 0;
            this.ugMaster.Text = "ultraGrid1";
            // 
            // tsCheckUpdate
            // 
            this.tsCheckUpdate.AutoSize = false;
            this.tsCheckUpdate.Dock = System.Windows.Forms.DockStyle.None;
            this.tsCheckUpdate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCheckUpdate});
            this.tsCheckUpdate.Location = new System.Drawing.Point(0, 108);
            this.tsCheckUpdate.Name = "tsCheckUpdate";
            this.tsCheckUpdate.Size = new System.Drawing.Size(143, 29);
            this.tsCheckUpdate.TabIndex = 1;
            this.tsCheckUpdate.Text = "toolStrip1";
            // 
            // tsbCheckUpdate
            // 
            this.tsbCheckUpdate.AutoSize = false;
            this.tsbCheckUpdate.AutoToolTip = false;
            this.tsbCheckUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCheckUpdate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbCheckUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tsbCheckUpdate.Image")));
            this.tsbCheckUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCheckUpdate.Name = "tsbCheckUpdate";
            this.tsbCheckUpdate.Size = new System.Drawing.Size(123, 20);
            this.tsbCheckUpdate.Text = "Check for Update";
            this.tsbCheckUpdate.Click += new System.EventHandler(this.tsbCheckUpdate_Click);
            // 
            // tsUpdate
            // 
            this.tsUpdate.AutoSize = false;
            this.tsUpdate.Dock = System.Windows.Forms.DockStyle.None;
            this.tsUpdate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUpdate});
            this.tsUpdate.Location = new System.Drawing.Point(-1, 144);
            this.tsUpdate.Name = "tsUpdate";
            this.tsUpdate.Size = new System.Drawing.Size(143, 29);
            this.tsUpdate.TabIndex = 1;
            this.tsUpdate.Text = "toolStrip1";
            // 
            // tsbUpdate
            // 
            this.tsbUpdate.AutoSize = false;
            this.tsbUpdate.AutoToolTip = false;
            this.tsbUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbUpdate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpdate.Image")));
            this.tsbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpdate.Name = "tsbUpdate";
            this.tsbUpdate.Size = new System.Drawing.Size(123, 20);
            this.tsbUpdate.Text = "Update";
            this.tsbUpdate.Click += new System.EventHandler(this.tsbUpdate_Click);
            // 
            // tsExit
            // 
            this.tsExit.AutoSize = false;
            this.tsExit.Dock = System.Windows.Forms.DockStyle.None;
            this.tsExit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit});
            this.tsExit.Location = new System.Drawing.Point(0, 223);
            this.tsExit.Name = "tsExit";
            this.tsExit.Size = new System.Drawing.Size(143, 29);
            this.tsExit.TabIndex = 1;
            this.tsExit.Text = "toolStrip1";
            // 
            // tsbExit
            // 
            this.tsbExit.AutoSize = false;
            this.tsbExit.AutoToolTip = false;
            this.tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbExit.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbExit.Image = ((System.Drawing.Image)(resources.GetObject("tsbExit.Image")));
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(123, 20);
            this.tsbExit.Text = "Exit";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tsTitle
            // 
            this.tsTitle.AutoSize = false;
            this.tsTitle.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripLabel1,
            this.tsbClose});
            this.tsTitle.Location = new System.Drawing.Point(0, 0);
            this.tsTitle.Name = "tsTitle";
            this.tsTitle.Size = new System.Drawing.Size(613, 41);
            this.tsTitle.TabIndex = 2;
            this.tsTitle.Text = "toolStrip4";
            this.tsTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsTitle_MouseMove);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(39, 38);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(530, 38);
            this.toolStripLabel1.Text = "Albatross 2008 Live Update";
            this.toolStripLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbClose
            // 
            this.tsbClose.AutoSize = false;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(23, 23);
            this.tsbClose.Text = "x";
            this.tsbClose.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label1.Location = new System.Drawing.Point(142, 255);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Status :";
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblStatus.Location = new System.Drawing.Point(194, 255);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(407, 37);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Ready";
            // 
            // tsRestore
            // 
            this.tsRestore.AutoSize = false;
            this.tsRestore.Dock = System.Windows.Forms.DockStyle.None;
            this.tsRestore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRestore});
            this.tsRestore.Location = new System.Drawing.Point(-1, 184);
            this.tsRestore.Name = "tsRestore";
            this.tsRestore.Size = new System.Drawing.Size(143, 29);
            this.tsRestore.TabIndex = 1;
            this.tsRestore.Text = "toolStrip1";
            // 
            // tsbRestore
            // 
            this.tsbRestore.AutoSize = false;
            this.tsbRestore.AutoToolTip = false;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRestore.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbRestore.Image = ((System.Drawing.Image)(resources.GetObject("tsbRestore.Image")));
            this.tsbRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Size = new System.Drawing.Size(123, 20);
            this.tsbRestore.Text = "Restore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tmrCheck
            // 
            this.tmrCheck.Enabled = true;
            this.tmrCheck.Interval = 1000;
            this.tmrCheck.Tick += new System.EventHandler(this.tmrCheck_Tick);
            // 
            // udaBase
            // 
            this.udaBase.AnimationSpeed = Infragistics.Win.Misc.AnimationSpeed.Medium;
            this.udaBase.AnimationStyleAutoClose = Infragistics.Win.Misc.AnimationStyle.Scroll;
            this.udaBase.AnimationStyleShow = Infragistics.Win.Misc.AnimationStyle.Scroll;
            this.udaBase.MultipleWindowDisplayStyle = Infragistics.Win.Misc.MultipleWindowDisplayStyle.Tiled;
            this.udaBase.Opacity = 1F;
            this.udaBase.Style = Infragistics.Win.Misc.DesktopAlertStyle.WindowsLive;
            this.udaBase.DesktopAlertLinkClicked += new Infragistics.Win.Misc.DesktopAlertLinkClickedHandler(this.udaBase_DesktopAlertLinkClicked);
            // 
            // niTray
            // 
            this.niTray.Icon = ((System.Drawing.Icon)(resources.GetObject("niTray.Icon")));
            this.niTray.Text = "Albatross 2008 Live Update...";
            this.niTray.Visible = true;
            this.niTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.niTray_MouseClick);
            this.niTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niTray_MouseDoubleClick);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Enabled = true;
            this.tmrUpdate.Interval = 90000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // upbStatus
            // 
            this.upbStatus.Location = new System.Drawing.Point(145, 295);
            this.upbStatus.Name = "upbStatus";
            this.upbStatus.Size = new System.Drawing.Size(463, 21);
            this.upbStatus.TabIndex = 6;
            this.upbStatus.Text = "[Formatted]";
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(204, 224, 251);
            this.ClientSize = new System.Drawing.Size(613, 328);
            this.ControlBox = false;
            this.Controls.Add(this.upbStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tsTitle);
            this.Controls.Add(this.tsExit);
            this.Controls.Add(this.tsRestore);
            this.Controls.Add(this.tsUpdate);
            this.Controls.Add(this.tsCheckUpdate);
            this.Controls.Add(this.ugMaster);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Live Update";
            this.Activated += new System.EventHandler(this.frmMaster_Activated);
            this.Load += new System.EventHandler(this.frmMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugMaster)).EndInit();
            this.tsCheckUpdate.ResumeLayout(false);
            this.tsCheckUpdate.PerformLayout();
            this.tsUpdate.ResumeLayout(false);
            this.tsUpdate.PerformLayout();
            this.tsExit.ResumeLayout(false);
            this.tsExit.PerformLayout();
            this.tsTitle.ResumeLayout(false);
            this.tsTitle.PerformLayout();
            this.tsRestore.ResumeLayout(false);
            this.tsRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udaBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Infragistics.Win.UltraWinGrid.UltraGrid ugMaster;
        private System.Windows.Forms.ToolStrip tsCheckUpdate;
        private System.Windows.Forms.ToolStrip tsUpdate;
        private System.Windows.Forms.ToolStrip tsExit;
        private System.Windows.Forms.ToolStrip tsTitle;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbCheckUpdate;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripButton tsbUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ToolStrip tsRestore;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.Timer tmrCheck;
        private Infragistics.Win.Misc.UltraDesktopAlert udaBase;
        private System.Windows.Forms.NotifyIcon niTray;
        private System.Windows.Forms.Timer tmrUpdate;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar upbStatus;
    }
}
