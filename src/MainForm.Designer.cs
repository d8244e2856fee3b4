namespace Excel2CSPro
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.buttonSelectDictionary = new System.Windows.Forms.Button();
            this.buttonSelectExcel = new System.Windows.Forms.Button();
            this.textBoxExcel = new System.Windows.Forms.TextBox();
            this.textBoxDictionary = new System.Windows.Forms.TextBox();
            this.checkBoxUTF8 = new System.Windows.Forms.CheckBox();
            this.textBoxOutput = new System.Windows.Forms.TextBox();
            this.buttonSelectOutput = new System.Windows.Forms.Button();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCopyCommandLine = new System.Windows.Forms.Button();
            this.labelCommandLine = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStartingRow = new System.Windows.Forms.TextBox();
            this.textBoxColumns = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxWorksheet = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSelectDictionary
            // 
            this.buttonSelectDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectDictionary.Location = new System.Drawing.Point(536, 49);
            this.buttonSelectDictionary.Name = "buttonSelectDictionary";
            this.buttonSelectDictionary.Size = new System.Drawing.Size(136, 23);
            this.buttonSelectDictionary.TabIndex = 3;
            this.buttonSelectDictionary.Text = "Select CSPro Dictionary";
            this.buttonSelectDictionary.UseVisualStyleBackColor = true;
            this.buttonSelectDictionary.Click += new System.EventHandler(this.buttonSelectDictionary_Click);
            // 
            // buttonSelectExcel
            // 
            this.buttonSelectExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectExcel.Location = new System.Drawing.Point(536, 12);
            this.buttonSelectExcel.Name = "buttonSelectExcel";
            this.buttonSelectExcel.Size = new System.Drawing.Size(136, 23);
            this.buttonSelectExcel.TabIndex = 1;
            this.buttonSelectExcel.Text = "Select Excel File";
            this.buttonSelectExcel.UseVisualStyleBackColor = true;
            this.buttonSelectExcel.Click += new System.EventHandler(this.buttonSelectExcel_Click);
            // 
            // textBoxExcel
            // 
            this.textBoxExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExcel.Location = new System.Drawing.Point(12, 14);
            this.textBoxExcel.Name = "textBoxExcel";
            this.textBoxExcel.Size = new System.Drawing.Size(516, 20);
            this.textBoxExcel.TabIndex = 0;
            this.textBoxExcel.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxDictionary
            // 
            this.textBoxDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDictionary.Location = new System.Drawing.Point(12, 51);
            this.textBoxDictionary.Name = "textBoxDictionary";
            this.textBoxDictionary.Size = new System.Drawing.Size(516, 20);
            this.textBoxDictionary.TabIndex = 2;
            this.textBoxDictionary.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // checkBoxUTF8
            // 
            this.checkBoxUTF8.AutoSize = true;
            this.checkBoxUTF8.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxUTF8.Checked = true;
            this.checkBoxUTF8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUTF8.Location = new System.Drawing.Point(12, 123);
            this.checkBoxUTF8.Name = "checkBoxUTF8";
            this.checkBoxUTF8.Size = new System.Drawing.Size(104, 30);
            this.checkBoxUTF8.TabIndex = 6;
            this.checkBoxUTF8.Text = "UTF-8 Encoding\r\nfor CSPro 5.0+";
            this.checkBoxUTF8.UseVisualStyleBackColor = true;
            this.checkBoxUTF8.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBoxOutput
            // 
            this.textBoxOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutput.Location = new System.Drawing.Point(12, 88);
            this.textBoxOutput.Name = "textBoxOutput";
            this.textBoxOutput.Size = new System.Drawing.Size(516, 20);
            this.textBoxOutput.TabIndex = 4;
            this.textBoxOutput.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // buttonSelectOutput
            // 
            this.buttonSelectOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectOutput.Location = new System.Drawing.Point(536, 86);
            this.buttonSelectOutput.Name = "buttonSelectOutput";
            this.buttonSelectOutput.Size = new System.Drawing.Size(136, 23);
            this.buttonSelectOutput.TabIndex = 5;
            this.buttonSelectOutput.Text = "Select CSPro Output File";
            this.buttonSelectOutput.UseVisualStyleBackColor = true;
            this.buttonSelectOutput.Click += new System.EventHandler(this.buttonSelectOutput_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConvert.Location = new System.Drawing.Point(536, 119);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(136, 23);
            this.buttonConvert.TabIndex = 10;
            this.buttonConvert.Text = "Convert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.buttonCopyCommandLine);
            this.groupBox1.Controls.Add(this.labelCommandLine);
            this.groupBox1.Location = new System.Drawing.Point(12, 174);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(660, 84);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "To run this from the command line...";
            // 
            // buttonCopyCommandLine
            // 
            this.buttonCopyCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyCommandLine.Location = new System.Drawing.Point(615, 12);
            this.buttonCopyCommandLine.Name = "buttonCopyCommandLine";
            this.buttonCopyCommandLine.Size = new System.Drawing.Size(39, 23);
            this.buttonCopyCommandLine.TabIndex = 0;
            this.buttonCopyCommandLine.Text = "Copy";
            this.buttonCopyCommandLine.UseVisualStyleBackColor = true;
            this.buttonCopyCommandLine.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // labelCommandLine
            // 
            this.labelCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCommandLine.Location = new System.Drawing.Point(15, 17);
            this.labelCommandLine.Name = "labelCommandLine";
            this.labelCommandLine.Size = new System.Drawing.Size(568, 53);
            this.labelCommandLine.TabIndex = 0;
            this.labelCommandLine.Text = "...";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 266);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(660, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Starting Row:";
            // 
            // textBoxStartingRow
            // 
            this.textBoxStartingRow.Location = new System.Drawing.Point(221, 148);
            this.textBoxStartingRow.Name = "textBoxStartingRow";
            this.textBoxStartingRow.Size = new System.Drawing.Size(41, 20);
            this.textBoxStartingRow.TabIndex = 8;
            this.textBoxStartingRow.Text = "2";
            this.textBoxStartingRow.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxColumns
            // 
            this.textBoxColumns.Location = new System.Drawing.Point(350, 121);
            this.textBoxColumns.Name = "textBoxColumns";
            this.textBoxColumns.Size = new System.Drawing.Size(178, 20);
            this.textBoxColumns.TabIndex = 9;
            this.textBoxColumns.Text = "1+";
            this.textBoxColumns.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(294, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Columns:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(347, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "e.g., 1, 2 - 4, 6+";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(144, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Worksheet:";
            // 
            // textBoxWorksheet
            // 
            this.textBoxWorksheet.Location = new System.Drawing.Point(221, 121);
            this.textBoxWorksheet.Name = "textBoxWorksheet";
            this.textBoxWorksheet.Size = new System.Drawing.Size(41, 20);
            this.textBoxWorksheet.TabIndex = 7;
            this.textBoxWorksheet.Text = "1";
            this.textBoxWorksheet.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 301);
            this.Controls.Add(this.textBoxWorksheet);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxColumns);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxStartingRow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.textBoxOutput);
            this.Controls.Add(this.buttonSelectOutput);
            this.Controls.Add(this.checkBoxUTF8);
            this.Controls.Add(this.textBoxDictionary);
            this.Controls.Add(this.textBoxExcel);
            this.Controls.Add(this.buttonSelectExcel);
            this.Controls.Add(this.buttonSelectDictionary);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 340);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel to CSPro";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonSelectDictionary;
        private System.Windows.Forms.Button buttonSelectExcel;
        private System.Windows.Forms.TextBox textBoxExcel;
        private System.Windows.Forms.TextBox textBoxDictionary;
        private System.Windows.Forms.CheckBox checkBoxUTF8;
        private System.Windows.Forms.TextBox textBoxOutput;
        private System.Windows.Forms.Button buttonSelectOutput;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonCopyCommandLine;
        private System.Windows.Forms.Label labelCommandLine;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxStartingRow;
        private System.Windows.Forms.TextBox textBoxColumns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxWorksheet;
    }
}
