namespace REClientManager.WindowsForms
{
    partial class DataDictionary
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvRecords = new System.Windows.Forms.ListView();
            this.colMergeField = new System.Windows.Forms.ColumnHeader();
            this.colPage = new System.Windows.Forms.ColumnHeader();
            this.colTab = new System.Windows.Forms.ColumnHeader();
            this.colField = new System.Windows.Forms.ColumnHeader();
            this.colSingular = new System.Windows.Forms.ColumnHeader();
            this.colPlural = new System.Windows.Forms.ColumnHeader();
            this.colSpecialCondition = new System.Windows.Forms.ColumnHeader();
            this.colPropertyType = new System.Windows.Forms.ColumnHeader();
            this.lblMergeField = new System.Windows.Forms.Label();
            this.txtMergeField = new System.Windows.Forms.TextBox();
            this.lblPage = new System.Windows.Forms.Label();
            this.cboPage = new System.Windows.Forms.ComboBox();
            this.lblTab = new System.Windows.Forms.Label();
            this.cboTab = new System.Windows.Forms.ComboBox();
            this.lblField = new System.Windows.Forms.Label();
            this.cboField = new System.Windows.Forms.ComboBox();
            this.lblSingular = new System.Windows.Forms.Label();
            this.txtSingular = new System.Windows.Forms.TextBox();
            this.lblPlural = new System.Windows.Forms.Label();
            this.txtPlural = new System.Windows.Forms.TextBox();
            this.lblSpecialCondition = new System.Windows.Forms.Label();
            this.cboSpecialCondition = new System.Windows.Forms.ComboBox();
            this.lblPropertyType = new System.Windows.Forms.Label();
            this.cboPropertyType = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvRecords
            // 
            this.lvRecords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMergeField,
            this.colPage,
            this.colTab,
            this.colField,
            this.colSingular,
            this.colPlural,
            this.colSpecialCondition,
            this.colPropertyType});
            this.lvRecords.FullRowSelect = true;
            this.lvRecords.HideSelection = false;
            this.lvRecords.Location = new System.Drawing.Point(12, 12);
            this.lvRecords.MultiSelect = false;
            this.lvRecords.Name = "lvRecords";
            this.lvRecords.Size = new System.Drawing.Size(810, 200);
            this.lvRecords.TabIndex = 0;
            this.lvRecords.View = System.Windows.Forms.View.Details;
            this.lvRecords.SelectedIndexChanged += new System.EventHandler(this.LvRecords_SelectedIndexChanged);
            // 
            // colMergeField
            // 
            this.colMergeField.Text = "Merge Field";
            this.colMergeField.Width = 120;
            // 
            // colPage
            // 
            this.colPage.Text = "Page";
            this.colPage.Width = 90;
            // 
            // colTab
            // 
            this.colTab.Text = "Tab";
            this.colTab.Width = 80;
            // 
            // colField
            // 
            this.colField.Text = "Field";
            this.colField.Width = 150;
            // 
            // colSingular
            // 
            this.colSingular.Text = "Singular";
            this.colSingular.Width = 70;
            // 
            // colPlural
            // 
            this.colPlural.Text = "Plural";
            this.colPlural.Width = 70;
            // 
            // colSpecialCondition
            // 
            this.colSpecialCondition.Text = "Special Condition";
            this.colSpecialCondition.Width = 120;
            // 
            // colPropertyType
            // 
            this.colPropertyType.Text = "Property Type";
            this.colPropertyType.Width = 90;
            // 
            // lblMergeField
            // 
            this.lblMergeField.AutoSize = true;
            this.lblMergeField.Location = new System.Drawing.Point(12, 225);
            this.lblMergeField.Name = "lblMergeField";
            this.lblMergeField.Text = "Merge field:";
            // 
            // txtMergeField
            // 
            this.txtMergeField.Location = new System.Drawing.Point(12, 241);
            this.txtMergeField.Name = "txtMergeField";
            this.txtMergeField.Size = new System.Drawing.Size(195, 21);
            this.txtMergeField.TabIndex = 1;
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(217, 225);
            this.lblPage.Name = "lblPage";
            this.lblPage.Text = "Page:";
            // 
            // cboPage
            // 
            this.cboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPage.Location = new System.Drawing.Point(217, 241);
            this.cboPage.Name = "cboPage";
            this.cboPage.Size = new System.Drawing.Size(195, 21);
            this.cboPage.TabIndex = 2;
            this.cboPage.SelectedIndexChanged += new System.EventHandler(this.CboPage_SelectedIndexChanged);
            // 
            // lblTab
            // 
            this.lblTab.AutoSize = true;
            this.lblTab.Location = new System.Drawing.Point(422, 225);
            this.lblTab.Name = "lblTab";
            this.lblTab.Text = "Tab:";
            // 
            // cboTab
            // 
            this.cboTab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTab.Location = new System.Drawing.Point(422, 241);
            this.cboTab.Name = "cboTab";
            this.cboTab.Size = new System.Drawing.Size(195, 21);
            this.cboTab.TabIndex = 3;
            this.cboTab.SelectedIndexChanged += new System.EventHandler(this.CboTab_SelectedIndexChanged);
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(627, 225);
            this.lblField.Name = "lblField";
            this.lblField.Text = "Field:";
            // 
            // cboField
            // 
            this.cboField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboField.Location = new System.Drawing.Point(627, 241);
            this.cboField.Name = "cboField";
            this.cboField.Size = new System.Drawing.Size(195, 21);
            this.cboField.TabIndex = 4;
            this.cboField.SelectedIndexChanged += new System.EventHandler(this.CboField_SelectedIndexChanged);
            // 
            // lblSingular
            // 
            this.lblSingular.AutoSize = true;
            this.lblSingular.Location = new System.Drawing.Point(12, 275);
            this.lblSingular.Name = "lblSingular";
            this.lblSingular.Text = "Singular:";
            // 
            // txtSingular
            // 
            this.txtSingular.Location = new System.Drawing.Point(12, 291);
            this.txtSingular.Name = "txtSingular";
            this.txtSingular.Size = new System.Drawing.Size(195, 21);
            this.txtSingular.TabIndex = 5;
            // 
            // lblPlural
            // 
            this.lblPlural.AutoSize = true;
            this.lblPlural.Location = new System.Drawing.Point(217, 275);
            this.lblPlural.Name = "lblPlural";
            this.lblPlural.Text = "Plural:";
            // 
            // txtPlural
            // 
            this.txtPlural.Location = new System.Drawing.Point(217, 291);
            this.txtPlural.Name = "txtPlural";
            this.txtPlural.Size = new System.Drawing.Size(195, 21);
            this.txtPlural.TabIndex = 6;
            // 
            // lblSpecialCondition
            // 
            this.lblSpecialCondition.AutoSize = true;
            this.lblSpecialCondition.Location = new System.Drawing.Point(422, 275);
            this.lblSpecialCondition.Name = "lblSpecialCondition";
            this.lblSpecialCondition.Text = "Special condition:";
            // 
            // cboSpecialCondition
            // 
            this.cboSpecialCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecialCondition.Location = new System.Drawing.Point(422, 291);
            this.cboSpecialCondition.Name = "cboSpecialCondition";
            this.cboSpecialCondition.Size = new System.Drawing.Size(195, 21);
            this.cboSpecialCondition.TabIndex = 7;
            // 
            // lblPropertyType
            // 
            this.lblPropertyType.AutoSize = true;
            this.lblPropertyType.Location = new System.Drawing.Point(627, 275);
            this.lblPropertyType.Name = "lblPropertyType";
            this.lblPropertyType.Text = "Property type:";
            // 
            // cboPropertyType
            // 
            this.cboPropertyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPropertyType.Location = new System.Drawing.Point(627, 291);
            this.cboPropertyType.Name = "cboPropertyType";
            this.cboPropertyType.Size = new System.Drawing.Size(195, 21);
            this.cboPropertyType.TabIndex = 8;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 330);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(93, 330);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "Update";
            this.btnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(174, 330);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(666, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(747, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // DataDictionary
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(834, 365);
            this.Controls.Add(this.lvRecords);
            this.Controls.Add(this.lblMergeField);
            this.Controls.Add(this.txtMergeField);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.cboPage);
            this.Controls.Add(this.lblTab);
            this.Controls.Add(this.cboTab);
            this.Controls.Add(this.lblField);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.lblSingular);
            this.Controls.Add(this.txtSingular);
            this.Controls.Add(this.lblPlural);
            this.Controls.Add(this.txtPlural);
            this.Controls.Add(this.lblSpecialCondition);
            this.Controls.Add(this.cboSpecialCondition);
            this.Controls.Add(this.lblPropertyType);
            this.Controls.Add(this.cboPropertyType);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataDictionary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Dictionary";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvRecords;
        private System.Windows.Forms.ColumnHeader colMergeField;
        private System.Windows.Forms.ColumnHeader colPage;
        private System.Windows.Forms.ColumnHeader colTab;
        private System.Windows.Forms.ColumnHeader colField;
        private System.Windows.Forms.ColumnHeader colSingular;
        private System.Windows.Forms.ColumnHeader colPlural;
        private System.Windows.Forms.ColumnHeader colSpecialCondition;
        private System.Windows.Forms.ColumnHeader colPropertyType;
        private System.Windows.Forms.Label lblMergeField;
        private System.Windows.Forms.TextBox txtMergeField;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.ComboBox cboPage;
        private System.Windows.Forms.Label lblTab;
        private System.Windows.Forms.ComboBox cboTab;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.ComboBox cboField;
        private System.Windows.Forms.Label lblSingular;
        private System.Windows.Forms.TextBox txtSingular;
        private System.Windows.Forms.Label lblPlural;
        private System.Windows.Forms.TextBox txtPlural;
        private System.Windows.Forms.Label lblSpecialCondition;
        private System.Windows.Forms.ComboBox cboSpecialCondition;
        private System.Windows.Forms.Label lblPropertyType;
        private System.Windows.Forms.ComboBox cboPropertyType;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
