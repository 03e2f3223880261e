namespace RobotFoldersToXml
{
    partial class Form2
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.findFolderDialog = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SaveXMLDialog = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // findFolderDialog
            // 
            this.findFolderDialog.Location = new System.Drawing.Point(28, 68);
            this.findFolderDialog.Name = "findFolderDialog";
            this.findFolderDialog.Size = new System.Drawing.Size(226, 45);
            this.findFolderDialog.TabIndex = 0;
            this.findFolderDialog.Text = "Vælg rod mappen til mediegalleriet";
            this.findFolderDialog.UseVisualStyleBackColor = true;
            this.findFolderDialog.Click += new System.EventHandler(this.findFolderDialog_Click);
            // 
            // SaveXMLDialog
            // 
            this.SaveXMLDialog.Location = new System.Drawing.Point(28, 130);
            this.SaveXMLDialog.Name = "SaveXMLDialog";
            this.SaveXMLDialog.Size = new System.Drawing.Size(226, 42);
            this.SaveXMLDialog.TabIndex = 1;
            this.SaveXMLDialog.Text = "Vælg applist.xml filen som der skal gemmes i\r\n";
            this.SaveXMLDialog.UseVisualStyleBackColor = true;
            this.SaveXMLDialog.Click += new System.EventHandler(this.SaveXMLDialog_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(104, 208);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Done";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SaveXMLDialog);
            this.Controls.Add(this.findFolderDialog);
            this.Name = "Form2";
            this.Text = "Form2";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button findFolderDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button SaveXMLDialog;
        private System.Windows.Forms.Button button1;
    }
}
