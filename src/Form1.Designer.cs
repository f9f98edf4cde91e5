namespace UniversalInstaller
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.eula = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.globePanel = new System.Windows.Forms.Panel();
            this.cultureList = new System.Windows.Forms.ComboBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.optionLabel3 = new UniversalInstaller.GrowLabel();
            this.optionLabel2 = new UniversalInstaller.GrowLabel();
            this.optionLabel1 = new UniversalInstaller.GrowLabel();
            this.optionButton3 = new System.Windows.Forms.Button();
            this.optionButton2 = new System.Windows.Forms.Button();
            this.optionButton1 = new System.Windows.Forms.Button();
            this.headlineLabel = new UniversalInstaller.GrowLabel();
            this.optionLogo2 = new System.Windows.Forms.Panel();
            this.optionLogo3 = new System.Windows.Forms.Panel();
            this.optionLogo1 = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.optionProgressBar3 = new System.Windows.Forms.ProgressBar();
            this.optionProgressBar2 = new System.Windows.Forms.ProgressBar();
            this.optionProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // eula
            // 
            this.eula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.eula.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.eula.Location = new System.Drawing.Point(39, 73);
            this.eula.Name = "eula";
            this.eula.ReadOnly = true;
            this.eula.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.eula.ShowSelectionMargin = true;
            this.eula.Size = new System.Drawing.Size(458, 132);
            this.eula.TabIndex = 2;
            this.eula.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Location = new System.Drawing.Point(36, 225);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(241, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Get even more from your online experience. ";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkBox1.Location = new System.Drawing.Point(39, 252);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(63, 19);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "default";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkBox2.Location = new System.Drawing.Point(39, 277);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(63, 19);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "default";
            this.checkBox2.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(39, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // btnAccept
            // 
            this.btnAccept.AutoSize = true;
            this.btnAccept.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnAccept.Location = new System.Drawing.Point(160, 354);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 7;
            this.btnAccept.Text = "I Accept";
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Click += new System.EventHandler(this.AcceptButtonClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.globePanel);
            this.panel1.Controls.Add(this.eula);
            this.panel1.Controls.Add(this.cultureList);
            this.panel1.Controls.Add(this.checkBox3);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(538, 410);
            this.panel1.TabIndex = 10;
            // 
            // globePanel
            // 
            this.globePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.globePanel.Location = new System.Drawing.Point(465, 24);
            this.globePanel.Name = "globePanel";
            this.globePanel.Size = new System.Drawing.Size(60, 24);
            this.globePanel.TabIndex = 11;
            // 
            // cultureList
            // 
            this.cultureList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cultureList.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cultureList.Location = new System.Drawing.Point(280, 24);
            this.cultureList.Name = "cultureList";
            this.cultureList.Size = new System.Drawing.Size(179, 23);
            this.cultureList.TabIndex = 1;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkBox3.Location = new System.Drawing.Point(39, 302);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(63, 19);
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "default";
            this.checkBox3.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.optionLabel3);
            this.panel2.Controls.Add(this.optionLabel2);
            this.panel2.Controls.Add(this.optionLabel1);
            this.panel2.Controls.Add(this.optionButton3);
            this.panel2.Controls.Add(this.optionButton2);
            this.panel2.Controls.Add(this.optionButton1);
            this.panel2.Controls.Add(this.headlineLabel);
            this.panel2.Controls.Add(this.optionLogo2);
            this.panel2.Controls.Add(this.optionLogo3);
            this.panel2.Controls.Add(this.optionLogo1);
            this.panel2.Controls.Add(this.CloseButton);
            this.panel2.Controls.Add(this.optionProgressBar3);
            this.panel2.Controls.Add(this.optionProgressBar2);
            this.panel2.Controls.Add(this.optionProgressBar1);
            this.panel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(538, 410);
            this.panel2.TabIndex = 11;
            this.panel2.Visible = false;
            // 
            // optionLabel3
            // 
            this.optionLabel3.AutoSize = true;
            this.optionLabel3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionLabel3.Location = new System.Drawing.Point(157, 279);
            this.optionLabel3.MaximumSize = new System.Drawing.Size(350, 32);
            this.optionLabel3.Name = "optionLabel3";
            this.optionLabel3.Size = new System.Drawing.Size(76, 15);
            this.optionLabel3.TabIndex = 49;
            this.optionLabel3.Text = "optionLabel3";
            // 
            // optionLabel2
            // 
            this.optionLabel2.AutoSize = true;
            this.optionLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionLabel2.Location = new System.Drawing.Point(157, 196);
            this.optionLabel2.MaximumSize = new System.Drawing.Size(350, 42);
            this.optionLabel2.Name = "optionLabel2";
            this.optionLabel2.Size = new System.Drawing.Size(76, 15);
            this.optionLabel2.TabIndex = 48;
            this.optionLabel2.Text = "optionLabel2";
            // 
            // optionLabel1
            // 
            this.optionLabel1.AutoSize = true;
            this.optionLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionLabel1.Location = new System.Drawing.Point(157, 113);
            this.optionLabel1.MaximumSize = new System.Drawing.Size(350, 42);
            this.optionLabel1.Name = "optionLabel1";
            this.optionLabel1.Size = new System.Drawing.Size(76, 15);
            this.optionLabel1.TabIndex = 47;
            this.optionLabel1.Text = "optionLabel1";
            // 
            // optionButton3
            // 
            this.optionButton3.AutoSize = true;
            this.optionButton3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionButton3.Location = new System.Drawing.Point(160, 314);
            this.optionButton3.Name = "optionButton3";
            this.optionButton3.Size = new System.Drawing.Size(115, 30);
            this.optionButton3.TabIndex = 46;
            this.optionButton3.Text = "optionButton3";
            this.optionButton3.UseVisualStyleBackColor = true;
            // 
            // optionButton2
            // 
            this.optionButton2.AutoSize = true;
            this.optionButton2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionButton2.Location = new System.Drawing.Point(160, 241);
            this.optionButton2.Name = "optionButton2";
            this.optionButton2.Size = new System.Drawing.Size(115, 30);
            this.optionButton2.TabIndex = 45;
            this.optionButton2.Text = "optionButton2";
            this.optionButton2.UseVisualStyleBackColor = true;
            // 
            // optionButton1
            // 
            this.optionButton1.AutoSize = true;
            this.optionButton1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionButton1.Location = new System.Drawing.Point(160, 158);
            this.optionButton1.Name = "optionButton1";
            this.optionButton1.Size = new System.Drawing.Size(115, 30);
            this.optionButton1.TabIndex = 44;
            this.optionButton1.Text = "optionButton1";
            this.optionButton1.UseVisualStyleBackColor = true;
            // 
            // headlineLabel
            // 
            this.headlineLabel.AutoSize = true;
            this.headlineLabel.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headlineLabel.Location = new System.Drawing.Point(23, 30);
            this.headlineLabel.MaximumSize = new System.Drawing.Size(500, 100);
            this.headlineLabel.Name = "headlineLabel";
            this.headlineLabel.Size = new System.Drawing.Size(119, 37);
            this.headlineLabel.TabIndex = 43;
            this.headlineLabel.Text = "headline";
            // 
            // optionLogo2
            // 
            this.optionLogo2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionLogo2.Location = new System.Drawing.Point(28, 196);
            this.optionLogo2.Name = "optionLogo2";
            this.optionLogo2.Size = new System.Drawing.Size(120, 60);
            this.optionLogo2.TabIndex = 42;
            // 
            // optionLogo3
            // 
            this.optionLogo3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionLogo3.Location = new System.Drawing.Point(28, 279);
            this.optionLogo3.Name = "optionLogo3";
            this.optionLogo3.Size = new System.Drawing.Size(120, 60);
            this.optionLogo3.TabIndex = 42;
            // 
            // optionLogo1
            // 
            this.optionLogo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionLogo1.Location = new System.Drawing.Point(28, 113);
            this.optionLogo1.Name = "optionLogo1";
            this.optionLogo1.Size = new System.Drawing.Size(120, 60);
            this.optionLogo1.TabIndex = 41;
            // 
            // CloseButton
            // 
            this.CloseButton.AutoSize = true;
            this.CloseButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(79, 355);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 30);
            this.CloseButton.TabIndex = 47;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // optionProgressBar3
            // 
            this.optionProgressBar3.Location = new System.Drawing.Point(160, 326);
            this.optionProgressBar3.Name = "optionProgressBar3";
            this.optionProgressBar3.Size = new System.Drawing.Size(166, 13);
            this.optionProgressBar3.TabIndex = 30;
            this.optionProgressBar3.Visible = false;
            // 
            // optionProgressBar2
            // 
            this.optionProgressBar2.Location = new System.Drawing.Point(162, 253);
            this.optionProgressBar2.Name = "optionProgressBar2";
            this.optionProgressBar2.Size = new System.Drawing.Size(166, 13);
            this.optionProgressBar2.TabIndex = 27;
            this.optionProgressBar2.Visible = false;
            // 
            // optionProgressBar1
            // 
            this.optionProgressBar1.Location = new System.Drawing.Point(160, 170);
            this.optionProgressBar1.Name = "optionProgressBar1";
            this.optionProgressBar1.Size = new System.Drawing.Size(166, 13);
            this.optionProgressBar1.TabIndex = 24;
            this.optionProgressBar1.Visible = false;
            // 
            // Form1
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(539, 406);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(545, 434);
            this.MinimumSize = new System.Drawing.Size(545, 434);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Theme Builder Extras";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox eula;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ProgressBar optionProgressBar3;
        private System.Windows.Forms.ProgressBar optionProgressBar2;
        private System.Windows.Forms.ProgressBar optionProgressBar1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Panel optionLogo2;
        private System.Windows.Forms.Panel optionLogo3;
        private System.Windows.Forms.Panel optionLogo1;
        private GrowLabel headlineLabel;
        private System.Windows.Forms.ComboBox cultureList;
        private System.Windows.Forms.Button optionButton2;
        private System.Windows.Forms.Button optionButton1;
        private System.Windows.Forms.Button optionButton3;
        private GrowLabel optionLabel1;
        private GrowLabel optionLabel3;
        private GrowLabel optionLabel2;
        private System.Windows.Forms.Panel globePanel;
    }
}
