namespace Milestone.Plugins.FaceMatching.PluginBase.Admin
{
    partial class ConfigPageGeneralSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SimilarityCheckBox = new System.Windows.Forms.CheckBox();
            this.LatestAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.ReportDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.AlarmDeletionCheckBox = new System.Windows.Forms.CheckBox();
            this.SimilarityLabel = new System.Windows.Forms.Label();
            this.LatestAlarmLabel = new System.Windows.Forms.Label();
            this.ReportLabel = new System.Windows.Forms.Label();
            this.AlarmDeletionLabel = new System.Windows.Forms.Label();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.InitialScreenLabel = new System.Windows.Forms.Label();
            this.InitialScreenComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FaceFrameOnTheAlarmFaceImageLabel = new System.Windows.Forms.Label();
            this.GeneralSettingLabel = new System.Windows.Forms.Label();
            this.FaceFrameOnTheAlarmFaceImageCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeFormatComboBox = new System.Windows.Forms.ComboBox();
            this.DateFormatComboBox = new System.Windows.Forms.ComboBox();
            this.DateFormatLabel = new System.Windows.Forms.Label();
            this.CertificateValidationLabel = new System.Windows.Forms.Label();
            this.CertificateValidationCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SimilarityCheckBox
            // 
            this.SimilarityCheckBox.AutoSize = true;
            this.SimilarityCheckBox.Location = new System.Drawing.Point(21, 61);
            this.SimilarityCheckBox.Name = "SimilarityCheckBox";
            this.SimilarityCheckBox.Size = new System.Drawing.Size(44, 16);
            this.SimilarityCheckBox.TabIndex = 2;
            this.SimilarityCheckBox.Text = " ON";
            this.SimilarityCheckBox.UseVisualStyleBackColor = true;
            // 
            // LatestAlarmCheckBox
            // 
            this.LatestAlarmCheckBox.AutoSize = true;
            this.LatestAlarmCheckBox.Location = new System.Drawing.Point(259, 61);
            this.LatestAlarmCheckBox.Name = "LatestAlarmCheckBox";
            this.LatestAlarmCheckBox.Size = new System.Drawing.Size(80, 16);
            this.LatestAlarmCheckBox.TabIndex = 3;
            this.LatestAlarmCheckBox.Text = "checkBox2";
            this.LatestAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReportDisplayCheckBox
            // 
            this.ReportDisplayCheckBox.AutoSize = true;
            this.ReportDisplayCheckBox.Location = new System.Drawing.Point(22, 95);
            this.ReportDisplayCheckBox.Name = "ReportDisplayCheckBox";
            this.ReportDisplayCheckBox.Size = new System.Drawing.Size(80, 16);
            this.ReportDisplayCheckBox.TabIndex = 4;
            this.ReportDisplayCheckBox.Text = "checkBox3";
            this.ReportDisplayCheckBox.UseVisualStyleBackColor = true;
            // 
            // AlarmDeletionCheckBox
            // 
            this.AlarmDeletionCheckBox.AutoSize = true;
            this.AlarmDeletionCheckBox.Location = new System.Drawing.Point(259, 95);
            this.AlarmDeletionCheckBox.Name = "AlarmDeletionCheckBox";
            this.AlarmDeletionCheckBox.Size = new System.Drawing.Size(80, 16);
            this.AlarmDeletionCheckBox.TabIndex = 5;
            this.AlarmDeletionCheckBox.Text = "checkBox4";
            this.AlarmDeletionCheckBox.UseVisualStyleBackColor = true;
            // 
            // SimilarityLabel
            // 
            this.SimilarityLabel.AutoSize = true;
            this.SimilarityLabel.Location = new System.Drawing.Point(20, 46);
            this.SimilarityLabel.Name = "SimilarityLabel";
            this.SimilarityLabel.Size = new System.Drawing.Size(53, 12);
            this.SimilarityLabel.TabIndex = 0;
            this.SimilarityLabel.Text = "Similarity";
            // 
            // LatestAlarmLabel
            // 
            this.LatestAlarmLabel.AutoSize = true;
            this.LatestAlarmLabel.Location = new System.Drawing.Point(257, 46);
            this.LatestAlarmLabel.Name = "LatestAlarmLabel";
            this.LatestAlarmLabel.Size = new System.Drawing.Size(200, 12);
            this.LatestAlarmLabel.TabIndex = 0;
            this.LatestAlarmLabel.Text = "Getting the latest alarm when starting";
            // 
            // ReportLabel
            // 
            this.ReportLabel.AutoSize = true;
            this.ReportLabel.Location = new System.Drawing.Point(20, 80);
            this.ReportLabel.Name = "ReportLabel";
            this.ReportLabel.Size = new System.Drawing.Size(35, 12);
            this.ReportLabel.TabIndex = 0;
            this.ReportLabel.Text = "report";
            // 
            // AlarmDeletionLabel
            // 
            this.AlarmDeletionLabel.AutoSize = true;
            this.AlarmDeletionLabel.Location = new System.Drawing.Point(257, 80);
            this.AlarmDeletionLabel.Name = "AlarmDeletionLabel";
            this.AlarmDeletionLabel.Size = new System.Drawing.Size(160, 12);
            this.AlarmDeletionLabel.TabIndex = 0;
            this.AlarmDeletionLabel.Text = "Confirmation of alarm deletion";
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(454, 241);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.ApplyButton.TabIndex = 16;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // InitialScreenLabel
            // 
            this.InitialScreenLabel.AutoSize = true;
            this.InitialScreenLabel.Location = new System.Drawing.Point(20, 153);
            this.InitialScreenLabel.Name = "InitialScreenLabel";
            this.InitialScreenLabel.Size = new System.Drawing.Size(72, 12);
            this.InitialScreenLabel.TabIndex = 0;
            this.InitialScreenLabel.Text = "Initial Screen";
            // 
            // InitialScreenComboBox
            // 
            this.InitialScreenComboBox.FormattingEnabled = true;
            this.InitialScreenComboBox.Location = new System.Drawing.Point(22, 168);
            this.InitialScreenComboBox.Name = "InitialScreenComboBox";
            this.InitialScreenComboBox.Size = new System.Drawing.Size(220, 20);
            this.InitialScreenComboBox.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CertificateValidationCheckBox);
            this.panel1.Controls.Add(this.CertificateValidationLabel);
            this.panel1.Controls.Add(this.FaceFrameOnTheAlarmFaceImageLabel);
            this.panel1.Controls.Add(this.GeneralSettingLabel);
            this.panel1.Controls.Add(this.FaceFrameOnTheAlarmFaceImageCheckBox);
            this.panel1.Controls.Add(this.TimeFormatComboBox);
            this.panel1.Controls.Add(this.DateFormatComboBox);
            this.panel1.Controls.Add(this.DateFormatLabel);
            this.panel1.Controls.Add(this.InitialScreenComboBox);
            this.panel1.Controls.Add(this.InitialScreenLabel);
            this.panel1.Controls.Add(this.AlarmDeletionLabel);
            this.panel1.Controls.Add(this.ReportLabel);
            this.panel1.Controls.Add(this.LatestAlarmLabel);
            this.panel1.Controls.Add(this.SimilarityLabel);
            this.panel1.Controls.Add(this.AlarmDeletionCheckBox);
            this.panel1.Controls.Add(this.ReportDisplayCheckBox);
            this.panel1.Controls.Add(this.LatestAlarmCheckBox);
            this.panel1.Controls.Add(this.SimilarityCheckBox);
            this.panel1.Location = new System.Drawing.Point(34, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(495, 199);
            this.panel1.TabIndex = 13;
            // 
            // FaceFrameOnTheAlarmFaceImageLabel
            // 
            this.FaceFrameOnTheAlarmFaceImageLabel.AutoSize = true;
            this.FaceFrameOnTheAlarmFaceImageLabel.Location = new System.Drawing.Point(20, 115);
            this.FaceFrameOnTheAlarmFaceImageLabel.Name = "FaceFrameOnTheAlarmFaceImageLabel";
            this.FaceFrameOnTheAlarmFaceImageLabel.Size = new System.Drawing.Size(191, 12);
            this.FaceFrameOnTheAlarmFaceImageLabel.TabIndex = 17;
            this.FaceFrameOnTheAlarmFaceImageLabel.Text = "Face frame on the alarm face image";
            // 
            // GeneralSettingLabel
            // 
            this.GeneralSettingLabel.AutoSize = true;
            this.GeneralSettingLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GeneralSettingLabel.Location = new System.Drawing.Point(19, 21);
            this.GeneralSettingLabel.Name = "GeneralSettingLabel";
            this.GeneralSettingLabel.Size = new System.Drawing.Size(108, 16);
            this.GeneralSettingLabel.TabIndex = 0;
            this.GeneralSettingLabel.Text = "GeneralSetting";
            // 
            // FaceFrameOnTheAlarmFaceImageCheckBox
            // 
            this.FaceFrameOnTheAlarmFaceImageCheckBox.AutoSize = true;
            this.FaceFrameOnTheAlarmFaceImageCheckBox.Location = new System.Drawing.Point(22, 130);
            this.FaceFrameOnTheAlarmFaceImageCheckBox.Name = "FaceFrameOnTheAlarmFaceImageCheckBox";
            this.FaceFrameOnTheAlarmFaceImageCheckBox.Size = new System.Drawing.Size(80, 16);
            this.FaceFrameOnTheAlarmFaceImageCheckBox.TabIndex = 18;
            this.FaceFrameOnTheAlarmFaceImageCheckBox.Text = "checkBox4";
            this.FaceFrameOnTheAlarmFaceImageCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimeFormatComboBox
            // 
            this.TimeFormatComboBox.FormattingEnabled = true;
            this.TimeFormatComboBox.Location = new System.Drawing.Point(364, 168);
            this.TimeFormatComboBox.Name = "TimeFormatComboBox";
            this.TimeFormatComboBox.Size = new System.Drawing.Size(101, 20);
            this.TimeFormatComboBox.TabIndex = 15;
            // 
            // DateFormatComboBox
            // 
            this.DateFormatComboBox.FormattingEnabled = true;
            this.DateFormatComboBox.Location = new System.Drawing.Point(259, 168);
            this.DateFormatComboBox.Name = "DateFormatComboBox";
            this.DateFormatComboBox.Size = new System.Drawing.Size(99, 20);
            this.DateFormatComboBox.TabIndex = 14;
            // 
            // DateFormatLabel
            // 
            this.DateFormatLabel.AutoSize = true;
            this.DateFormatLabel.Location = new System.Drawing.Point(257, 153);
            this.DateFormatLabel.Name = "DateFormatLabel";
            this.DateFormatLabel.Size = new System.Drawing.Size(64, 12);
            this.DateFormatLabel.TabIndex = 0;
            this.DateFormatLabel.Text = "date format";
            // 
            // CertificateValidationLabel
            // 
            this.CertificateValidationLabel.AutoSize = true;
            this.CertificateValidationLabel.Location = new System.Drawing.Point(257, 115);
            this.CertificateValidationLabel.Name = "CertificateValidationLabel";
            this.CertificateValidationLabel.Size = new System.Drawing.Size(114, 12);
            this.CertificateValidationLabel.TabIndex = 19;
            this.CertificateValidationLabel.Text = "Certificate Validation";
            // 
            // CertificateValidationCheckBox
            // 
            this.CertificateValidationCheckBox.AutoSize = true;
            this.CertificateValidationCheckBox.Location = new System.Drawing.Point(259, 130);
            this.CertificateValidationCheckBox.Name = "CertificateValidationCheckBox";
            this.CertificateValidationCheckBox.Size = new System.Drawing.Size(40, 16);
            this.CertificateValidationCheckBox.TabIndex = 20;
            this.CertificateValidationCheckBox.Text = "ON";
            this.CertificateValidationCheckBox.UseVisualStyleBackColor = true;
            // 
            // ConfigPageGeneralSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ApplyButton);
            this.Name = "ConfigPageGeneralSetting";
            this.Size = new System.Drawing.Size(597, 476);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.CheckBox SimilarityCheckBox;
        private System.Windows.Forms.CheckBox LatestAlarmCheckBox;
        private System.Windows.Forms.CheckBox ReportDisplayCheckBox;
        private System.Windows.Forms.CheckBox AlarmDeletionCheckBox;
        private System.Windows.Forms.Label SimilarityLabel;
        private System.Windows.Forms.Label LatestAlarmLabel;
        private System.Windows.Forms.Label ReportLabel;
        private System.Windows.Forms.Label AlarmDeletionLabel;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Label InitialScreenLabel;
        private System.Windows.Forms.ComboBox InitialScreenComboBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label DateFormatLabel;
        private System.Windows.Forms.ComboBox TimeFormatComboBox;
        private System.Windows.Forms.ComboBox DateFormatComboBox;
        private System.Windows.Forms.Label GeneralSettingLabel;
        private System.Windows.Forms.Label FaceFrameOnTheAlarmFaceImageLabel;
        private System.Windows.Forms.CheckBox FaceFrameOnTheAlarmFaceImageCheckBox;
        private System.Windows.Forms.Label CertificateValidationLabel;
        private System.Windows.Forms.CheckBox CertificateValidationCheckBox;
    }
}
