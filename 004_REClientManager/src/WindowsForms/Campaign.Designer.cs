namespace REClientManager.WindowsForms
{
    partial class Campaign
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Campaign));
            this.txtCampaignName = new System.Windows.Forms.TextBox();
            this.lblCampaignName = new System.Windows.Forms.Label();
            this.lvCampaignItems = new REClientManager.Controls.SortableListView();
            this.ItemType = new System.Windows.Forms.ColumnHeader();
            this.Subject = new System.Windows.Forms.ColumnHeader();
            this.DaysOut = new System.Windows.Forms.ColumnHeader();
            this.Date = new System.Windows.Forms.ColumnHeader();
            this.Recur = new System.Windows.Forms.ColumnHeader();
            this.ilItemTypes = new System.Windows.Forms.ImageList(this.components);
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAddTask = new System.Windows.Forms.Button();
            this.btnAddAppoitment = new System.Windows.Forms.Button();
            this.btnAddEmail = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.epCampaign = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnApply = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.epCampaign)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCampaignName
            // 
            this.txtCampaignName.Location = new System.Drawing.Point(101, 7);
            this.txtCampaignName.Name = "txtCampaignName";
            this.txtCampaignName.Size = new System.Drawing.Size(612, 20);
            this.txtCampaignName.TabIndex = 1;
            this.txtCampaignName.TextChanged += new System.EventHandler(this.TxtCampaignName_TextChanged);
            this.txtCampaignName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtCampaignName_Validating);
            // 
            // lblCampaignName
            // 
            this.lblCampaignName.AutoSize = true;
            this.lblCampaignName.Location = new System.Drawing.Point(7, 10);
            this.lblCampaignName.Name = "lblCampaignName";
            this.lblCampaignName.Size = new System.Drawing.Size(88, 13);
            this.lblCampaignName.TabIndex = 0;
            this.lblCampaignName.Text = "Campaign Name:";
            // 
            // lvCampaignItems
            // 
            this.lvCampaignItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ItemType,
            this.Subject,
            this.DaysOut,
            this.Date,
            this.Recur});
            this.lvCampaignItems.FullRowSelect = true;
            this.lvCampaignItems.GridLines = true;
            this.lvCampaignItems.HideSelection = false;
            this.lvCampaignItems.LargeImageList = this.ilItemTypes;
            this.lvCampaignItems.Location = new System.Drawing.Point(10, 38);
            this.lvCampaignItems.Name = "lvCampaignItems";
            this.lvCampaignItems.Size = new System.Drawing.Size(704, 360);
            this.lvCampaignItems.SmallImageList = this.ilItemTypes;
            this.lvCampaignItems.TabIndex = 0;
            this.lvCampaignItems.UseCompatibleStateImageBehavior = false;
            this.lvCampaignItems.View = System.Windows.Forms.View.Details;
            this.lvCampaignItems.ItemActivate += new System.EventHandler(this.LvCampaignItems_ItemActivate);
            this.lvCampaignItems.SelectedIndexChanged += new System.EventHandler(this.LvCampaignItems_SelectedIndexChanged);
            // 
            // ItemType
            // 
            this.ItemType.Text = "ItemType";
            this.ItemType.Width = 140;
            // 
            // Subject
            // 
            this.Subject.Text = "Subject";
            this.Subject.Width = 280;
            // 
            // DaysOut
            // 
            this.DaysOut.Text = "Days Out";
            this.DaysOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DaysOut.Width = 100;
            // 
            // Date
            // 
            this.Date.Text = "Date";
            this.Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Date.Width = 100;
            // 
            // Recur
            // 
            this.Recur.Text = "Recur";
            this.Recur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ilItemTypes
            // 
            this.ilItemTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilItemTypes.ImageStream")));
            this.ilItemTypes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilItemTypes.Images.SetKeyName(0, "letter.ico");
            this.ilItemTypes.Images.SetKeyName(1, "calendar.ico");
            this.ilItemTypes.Images.SetKeyName(2, "task.ico");
            // 
            // btnDown
            // 
            this.btnDown.Image = global::REClientManager.Properties.Resources._4;
            this.btnDown.Location = new System.Drawing.Point(720, 67);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(21, 23);
            this.btnDown.TabIndex = 8;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.BtnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(720, 38);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(21, 23);
            this.btnUp.TabIndex = 7;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.BtnUp_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(599, 404);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(115, 26);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Location = new System.Drawing.Point(550, 446);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(461, 446);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnAddTask
            // 
            this.btnAddTask.Location = new System.Drawing.Point(373, 404);
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Size = new System.Drawing.Size(115, 26);
            this.btnAddTask.TabIndex = 3;
            this.btnAddTask.Tag = "task";
            this.btnAddTask.Text = "Add Task";
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnAddAppoitment
            // 
            this.btnAddAppoitment.Location = new System.Drawing.Point(252, 404);
            this.btnAddAppoitment.Name = "btnAddAppoitment";
            this.btnAddAppoitment.Size = new System.Drawing.Size(115, 26);
            this.btnAddAppoitment.TabIndex = 2;
            this.btnAddAppoitment.Tag = "appointment";
            this.btnAddAppoitment.Text = "Add Appointment";
            this.btnAddAppoitment.UseVisualStyleBackColor = true;
            this.btnAddAppoitment.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnAddEmail
            // 
            this.btnAddEmail.Location = new System.Drawing.Point(131, 404);
            this.btnAddEmail.Name = "btnAddEmail";
            this.btnAddEmail.Size = new System.Drawing.Size(115, 26);
            this.btnAddEmail.TabIndex = 1;
            this.btnAddEmail.Tag = "email";
            this.btnAddEmail.Text = "Add Email";
            this.btnAddEmail.UseVisualStyleBackColor = true;
            this.btnAddEmail.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(10, 404);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(115, 26);
            this.btnImport.TabIndex = 0;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.BtnImport_Click);
            // 
            // epCampaign
            // 
            this.epCampaign.ContainerControl = this;
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(639, 446);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(10, 439);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(703, 1);
            this.panel1.TabIndex = 11;
            // 
            // Campaign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(747, 480);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblCampaignName);
            this.Controls.Add(this.txtCampaignName);
            this.Controls.Add(this.lvCampaignItems);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddEmail);
            this.Controls.Add(this.btnAddAppoitment);
            this.Controls.Add(this.btnAddTask);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Campaign";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Campaign";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Campaign_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.epCampaign)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCampaignName;
        private System.Windows.Forms.TextBox txtCampaignName;
        private REClientManager.Controls.SortableListView lvCampaignItems;
        private System.Windows.Forms.ColumnHeader ItemType;
        private System.Windows.Forms.ColumnHeader Subject;
        private System.Windows.Forms.ColumnHeader DaysOut;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnAddEmail;
        private System.Windows.Forms.Button btnAddAppoitment;
        private System.Windows.Forms.Button btnAddTask;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ErrorProvider epCampaign;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ImageList ilItemTypes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader Date;
        private System.Windows.Forms.ColumnHeader Recur;
    }
}
