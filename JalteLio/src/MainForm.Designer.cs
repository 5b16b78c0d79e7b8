using Shared;

namespace JalteLio
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.shadowCommunication = new System.Windows.Forms.Label();
            this.titleComuunication = new System.Windows.Forms.Label();
            this.panelCommunication = new ExtLabel();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxPorts = new System.Windows.Forms.ComboBox();
            this.shadowView = new System.Windows.Forms.Label();
            this.titleView = new System.Windows.Forms.Label();
            this.panelView = new ExtLabel();
            this.radioButtonParameters = new System.Windows.Forms.RadioButton();
            this.radioButtonPosition = new System.Windows.Forms.RadioButton();
            this.radioButtonIMU = new System.Windows.Forms.RadioButton();
            this.radioButtonNoise = new System.Windows.Forms.RadioButton();
            this.radioButtonInstallationValidation = new System.Windows.Forms.RadioButton();
            this.shadowEncoderInformation = new System.Windows.Forms.Label();
            this.titleEncoderInformation = new System.Windows.Forms.Label();
            this.panelEncoderInformation = new System.Windows.Forms.Label();
            this.labelCatalogNumber = new System.Windows.Forms.Label();
            this.labelFWValue = new System.Windows.Forms.Label();
            this.labelResolutionValue = new System.Windows.Forms.Label();
            this.labelSerialNumberValue = new System.Windows.Forms.Label();
            this.labelCatalogNumberValue = new System.Windows.Forms.Label();
            this.labelFW = new System.Windows.Forms.Label();
            this.labelResolution = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.pictureBoxDallerelLogo = new System.Windows.Forms.PictureBox();
            this.shadowContainer = new System.Windows.Forms.Label();
            this.labelCopyright1 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelVersionValue = new System.Windows.Forms.Label();
            this.titleContainer = new System.Windows.Forms.Label();
            this.labelCopyright3 = new System.Windows.Forms.Label();
            this.labelCopyright2 = new System.Windows.Forms.Label();
            this.toolTipAbout = new System.Windows.Forms.ToolTip(this.components);
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.shadowControl = new System.Windows.Forms.Label();
            this.titleControl = new System.Windows.Forms.Label();
            this.panelControl = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Label();
            this.panelCommunication.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelEncoderInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDallerelLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // shadowCommunication
            // 
            this.shadowCommunication.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.shadowCommunication.Location = new System.Drawing.Point(35, 41);
            this.shadowCommunication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shadowCommunication.Name = "shadowCommunication";
            this.shadowCommunication.Size = new System.Drawing.Size(292, 118);
            this.shadowCommunication.TabIndex = 0;
            // 
            // titleComuunication
            // 
            this.titleComuunication.BackColor = System.Drawing.Color.White;
            this.titleComuunication.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleComuunication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleComuunication.Location = new System.Drawing.Point(31, 30);
            this.titleComuunication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleComuunication.Name = "titleComuunication";
            this.titleComuunication.Size = new System.Drawing.Size(292, 34);
            this.titleComuunication.TabIndex = 1;
            this.titleComuunication.Text = "Communication";
            this.titleComuunication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelCommunication
            // 
            this.panelCommunication.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelCommunication.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCommunication.Controls.Add(this.buttonDisconnect);
            this.panelCommunication.Controls.Add(this.buttonConnect);
            this.panelCommunication.Controls.Add(this.labelPort);
            this.panelCommunication.Controls.Add(this.comboBoxPorts);
            this.panelCommunication.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelCommunication.Location = new System.Drawing.Point(31, 63);
            this.panelCommunication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelCommunication.Name = "panelCommunication";
            this.panelCommunication.Size = new System.Drawing.Size(292, 92);
            this.panelCommunication.TabIndex = 2;
            this.panelCommunication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.ForeColor = System.Drawing.Color.Black;
            this.buttonDisconnect.Location = new System.Drawing.Point(163, 51);
            this.buttonDisconnect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(88, 27);
            this.buttonDisconnect.TabIndex = 6;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.ForeColor = System.Drawing.Color.Black;
            this.buttonConnect.Location = new System.Drawing.Point(38, 51);
            this.buttonConnect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(88, 27);
            this.buttonConnect.TabIndex = 5;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.Location = new System.Drawing.Point(61, 16);
            this.labelPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(32, 15);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "Port:";
            // 
            // comboBoxPorts
            // 
            this.comboBoxPorts.FormattingEnabled = true;
            this.comboBoxPorts.Location = new System.Drawing.Point(102, 13);
            this.comboBoxPorts.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxPorts.Name = "comboBoxPorts";
            this.comboBoxPorts.Size = new System.Drawing.Size(140, 23);
            this.comboBoxPorts.TabIndex = 3;
            this.comboBoxPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxPorts_SelectedIndexChanged);
            // 
            // shadowView
            // 
            this.shadowView.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.shadowView.Location = new System.Drawing.Point(35, 181);
            this.shadowView.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shadowView.Name = "shadowView";
            this.shadowView.Size = new System.Drawing.Size(292, 220);
            this.shadowView.TabIndex = 7;
            // 
            // titleView
            // 
            this.titleView.BackColor = System.Drawing.Color.White;
            this.titleView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleView.Location = new System.Drawing.Point(31, 171);
            this.titleView.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleView.Name = "titleView";
            this.titleView.Size = new System.Drawing.Size(292, 34);
            this.titleView.TabIndex = 8;
            this.titleView.Text = "View";
            this.titleView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelView
            // 
            this.panelView.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelView.Controls.Add(this.radioButtonParameters);
            this.panelView.Controls.Add(this.radioButtonPosition);
            this.panelView.Controls.Add(this.radioButtonIMU);
            this.panelView.Controls.Add(this.radioButtonNoise);
            this.panelView.Controls.Add(this.radioButtonInstallationValidation);
            this.panelView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelView.Location = new System.Drawing.Point(31, 204);
            this.panelView.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(292, 193);
            this.panelView.TabIndex = 9;
            this.panelView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonParameters
            // 
            this.radioButtonParameters.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonParameters.ForeColor = System.Drawing.Color.Black;
            this.radioButtonParameters.Location = new System.Drawing.Point(80, 151);
            this.radioButtonParameters.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonParameters.Name = "radioButtonParameters";
            this.radioButtonParameters.Size = new System.Drawing.Size(146, 28);
            this.radioButtonParameters.TabIndex = 14;
            this.radioButtonParameters.TabStop = true;
            this.radioButtonParameters.Text = "Parameters";
            this.radioButtonParameters.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonParameters.UseVisualStyleBackColor = true;
            this.radioButtonParameters.CheckedChanged += new System.EventHandler(this.radioButtonParameters_CheckedChanged);
            // 
            // radioButtonPosition
            // 
            this.radioButtonPosition.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonPosition.ForeColor = System.Drawing.Color.Black;
            this.radioButtonPosition.Location = new System.Drawing.Point(80, 12);
            this.radioButtonPosition.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonPosition.Name = "radioButtonPosition";
            this.radioButtonPosition.Size = new System.Drawing.Size(146, 28);
            this.radioButtonPosition.TabIndex = 10;
            this.radioButtonPosition.TabStop = true;
            this.radioButtonPosition.Text = "Position";
            this.radioButtonPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonPosition.UseVisualStyleBackColor = true;
            this.radioButtonPosition.Click += new System.EventHandler(this.radioButtonPosition_Click);
            // 
            // radioButtonIMU
            // 
            this.radioButtonIMU.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonIMU.ForeColor = System.Drawing.Color.Black;
            this.radioButtonIMU.Location = new System.Drawing.Point(80, 116);
            this.radioButtonIMU.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonIMU.Name = "radioButtonIMU";
            this.radioButtonIMU.Size = new System.Drawing.Size(146, 28);
            this.radioButtonIMU.TabIndex = 13;
            this.radioButtonIMU.TabStop = true;
            this.radioButtonIMU.Text = "IMU";
            this.radioButtonIMU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonIMU.UseVisualStyleBackColor = true;
            this.radioButtonIMU.CheckedChanged += new System.EventHandler(this.radioButtonIMU_CheckedChanged);
            // 
            // radioButtonNoise
            // 
            this.radioButtonNoise.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonNoise.ForeColor = System.Drawing.Color.Black;
            this.radioButtonNoise.Location = new System.Drawing.Point(80, 80);
            this.radioButtonNoise.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonNoise.Name = "radioButtonNoise";
            this.radioButtonNoise.Size = new System.Drawing.Size(146, 28);
            this.radioButtonNoise.TabIndex = 12;
            this.radioButtonNoise.TabStop = true;
            this.radioButtonNoise.Text = "Noise";
            this.radioButtonNoise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonNoise.UseVisualStyleBackColor = true;
            this.radioButtonNoise.CheckedChanged += new System.EventHandler(this.radioButtonNoise_CheckedChanged);
            // 
            // radioButtonInstallationValidation
            // 
            this.radioButtonInstallationValidation.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonInstallationValidation.ForeColor = System.Drawing.Color.Black;
            this.radioButtonInstallationValidation.Location = new System.Drawing.Point(80, 46);
            this.radioButtonInstallationValidation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonInstallationValidation.Name = "radioButtonInstallationValidation";
            this.radioButtonInstallationValidation.Size = new System.Drawing.Size(146, 28);
            this.radioButtonInstallationValidation.TabIndex = 11;
            this.radioButtonInstallationValidation.TabStop = true;
            this.radioButtonInstallationValidation.Text = "Installation Validation";
            this.radioButtonInstallationValidation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonInstallationValidation.UseVisualStyleBackColor = true;
            this.radioButtonInstallationValidation.CheckedChanged += new System.EventHandler(this.radioButtonInstallationValidation_CheckedChanged);
            // 
            // shadowEncoderInformation
            // 
            this.shadowEncoderInformation.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.shadowEncoderInformation.Location = new System.Drawing.Point(35, 531);
            this.shadowEncoderInformation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shadowEncoderInformation.Name = "shadowEncoderInformation";
            this.shadowEncoderInformation.Size = new System.Drawing.Size(292, 189);
            this.shadowEncoderInformation.TabIndex = 10;
            // 
            // titleEncoderInformation
            // 
            this.titleEncoderInformation.BackColor = System.Drawing.Color.White;
            this.titleEncoderInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleEncoderInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleEncoderInformation.Location = new System.Drawing.Point(31, 522);
            this.titleEncoderInformation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleEncoderInformation.Name = "titleEncoderInformation";
            this.titleEncoderInformation.Size = new System.Drawing.Size(292, 34);
            this.titleEncoderInformation.TabIndex = 11;
            this.titleEncoderInformation.Text = "Encoder Information";
            this.titleEncoderInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEncoderInformation
            // 
            this.panelEncoderInformation.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelEncoderInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEncoderInformation.Controls.Add(this.labelCatalogNumber);
            this.panelEncoderInformation.Controls.Add(this.labelFWValue);
            this.panelEncoderInformation.Controls.Add(this.labelResolutionValue);
            this.panelEncoderInformation.Controls.Add(this.labelSerialNumberValue);
            this.panelEncoderInformation.Controls.Add(this.labelCatalogNumberValue);
            this.panelEncoderInformation.Controls.Add(this.labelFW);
            this.panelEncoderInformation.Controls.Add(this.labelResolution);
            this.panelEncoderInformation.Controls.Add(this.labelSerialNumber);
            this.panelEncoderInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelEncoderInformation.Location = new System.Drawing.Point(31, 555);
            this.panelEncoderInformation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelEncoderInformation.Name = "panelEncoderInformation";
            this.panelEncoderInformation.Size = new System.Drawing.Size(292, 161);
            this.panelEncoderInformation.TabIndex = 12;
            this.panelEncoderInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCatalogNumber
            // 
            this.labelCatalogNumber.AutoSize = true;
            this.labelCatalogNumber.BackColor = System.Drawing.Color.Transparent;
            this.labelCatalogNumber.Location = new System.Drawing.Point(14, 15);
            this.labelCatalogNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCatalogNumber.Name = "labelCatalogNumber";
            this.labelCatalogNumber.Size = new System.Drawing.Size(98, 15);
            this.labelCatalogNumber.TabIndex = 4;
            this.labelCatalogNumber.Text = "Catlaog Number:";
            // 
            // labelFWValue
            // 
            this.labelFWValue.BackColor = System.Drawing.Color.Transparent;
            this.labelFWValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelFWValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelFWValue.Location = new System.Drawing.Point(115, 121);
            this.labelFWValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFWValue.Name = "labelFWValue";
            this.labelFWValue.Size = new System.Drawing.Size(163, 24);
            this.labelFWValue.TabIndex = 19;
            this.labelFWValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResolutionValue
            // 
            this.labelResolutionValue.BackColor = System.Drawing.Color.Transparent;
            this.labelResolutionValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelResolutionValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelResolutionValue.Location = new System.Drawing.Point(115, 84);
            this.labelResolutionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelResolutionValue.Name = "labelResolutionValue";
            this.labelResolutionValue.Size = new System.Drawing.Size(163, 24);
            this.labelResolutionValue.TabIndex = 18;
            this.labelResolutionValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSerialNumberValue
            // 
            this.labelSerialNumberValue.BackColor = System.Drawing.Color.Transparent;
            this.labelSerialNumberValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSerialNumberValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelSerialNumberValue.Location = new System.Drawing.Point(115, 47);
            this.labelSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSerialNumberValue.Name = "labelSerialNumberValue";
            this.labelSerialNumberValue.Size = new System.Drawing.Size(163, 24);
            this.labelSerialNumberValue.TabIndex = 17;
            this.labelSerialNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCatalogNumberValue
            // 
            this.labelCatalogNumberValue.BackColor = System.Drawing.Color.Transparent;
            this.labelCatalogNumberValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCatalogNumberValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelCatalogNumberValue.Location = new System.Drawing.Point(115, 10);
            this.labelCatalogNumberValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCatalogNumberValue.Name = "labelCatalogNumberValue";
            this.labelCatalogNumberValue.Size = new System.Drawing.Size(163, 24);
            this.labelCatalogNumberValue.TabIndex = 16;
            this.labelCatalogNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFW
            // 
            this.labelFW.AutoSize = true;
            this.labelFW.BackColor = System.Drawing.Color.Transparent;
            this.labelFW.Location = new System.Drawing.Point(14, 126);
            this.labelFW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFW.Name = "labelFW";
            this.labelFW.Size = new System.Drawing.Size(27, 15);
            this.labelFW.TabIndex = 15;
            this.labelFW.Text = "FW:";
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.BackColor = System.Drawing.Color.Transparent;
            this.labelResolution.Location = new System.Drawing.Point(14, 89);
            this.labelResolution.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(66, 15);
            this.labelResolution.TabIndex = 14;
            this.labelResolution.Text = "Resolution:";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.BackColor = System.Drawing.Color.Transparent;
            this.labelSerialNumber.Location = new System.Drawing.Point(14, 52);
            this.labelSerialNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(85, 15);
            this.labelSerialNumber.TabIndex = 13;
            this.labelSerialNumber.Text = "Serial Number:";
            // 
            // pictureBoxDallerelLogo
            // 
            this.pictureBoxDallerelLogo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pictureBoxDallerelLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDallerelLogo.Image")));
            this.pictureBoxDallerelLogo.Location = new System.Drawing.Point(58, 752);
            this.pictureBoxDallerelLogo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBoxDallerelLogo.Name = "pictureBoxDallerelLogo";
            this.pictureBoxDallerelLogo.Size = new System.Drawing.Size(200, 83);
            this.pictureBoxDallerelLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDallerelLogo.TabIndex = 13;
            this.pictureBoxDallerelLogo.TabStop = false;
            // 
            // shadowContainer
            // 
            this.shadowContainer.BackColor = System.Drawing.Color.DarkGray;
            this.shadowContainer.Location = new System.Drawing.Point(373, 41);
            this.shadowContainer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shadowContainer.Name = "shadowContainer";
            this.shadowContainer.Size = new System.Drawing.Size(1074, 798);
            this.shadowContainer.TabIndex = 15;
            this.shadowContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCopyright1
            // 
            this.labelCopyright1.AutoSize = true;
            this.labelCopyright1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright1.Location = new System.Drawing.Point(624, 886);
            this.labelCopyright1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCopyright1.Name = "labelCopyright1";
            this.labelCopyright1.Size = new System.Drawing.Size(118, 17);
            this.labelCopyright1.TabIndex = 18;
            this.labelCopyright1.Text = "Copyright © 2025";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(1312, 888);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(54, 15);
            this.labelVersion.TabIndex = 19;
            this.labelVersion.Text = "Version: ";
            // 
            // labelVersionValue
            // 
            this.labelVersionValue.AutoSize = true;
            this.labelVersionValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionValue.Location = new System.Drawing.Point(1371, 886);
            this.labelVersionValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersionValue.Name = "labelVersionValue";
            this.labelVersionValue.Size = new System.Drawing.Size(37, 19);
            this.labelVersionValue.TabIndex = 20;
            this.labelVersionValue.Text = "XXX";
            // 
            // titleContainer
            // 
            this.titleContainer.BackColor = System.Drawing.Color.White;
            this.titleContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleContainer.ForeColor = System.Drawing.Color.Black;
            this.titleContainer.Location = new System.Drawing.Point(369, 30);
            this.titleContainer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleContainer.Name = "titleContainer";
            this.titleContainer.Size = new System.Drawing.Size(1074, 34);
            this.titleContainer.TabIndex = 21;
            this.titleContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCopyright3
            // 
            this.labelCopyright3.AutoSize = true;
            this.labelCopyright3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright3.Location = new System.Drawing.Point(1045, 886);
            this.labelCopyright3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCopyright3.Name = "labelCopyright3";
            this.labelCopyright3.Size = new System.Drawing.Size(136, 17);
            this.labelCopyright3.TabIndex = 22;
            this.labelCopyright3.Text = "All Rights Reserved.";
            // 
            // labelCopyright2
            // 
            this.labelCopyright2.AutoSize = true;
            this.labelCopyright2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCopyright2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright2.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelCopyright2.Location = new System.Drawing.Point(749, 886);
            this.labelCopyright2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCopyright2.Name = "labelCopyright2";
            this.labelCopyright2.Size = new System.Drawing.Size(293, 17);
            this.labelCopyright2.TabIndex = 23;
            this.labelCopyright2.Text = "Dallerel Precision Position Sensors A.C.S. Ltd.";
            this.labelCopyright2.Click += new System.EventHandler(this.labelCopyright2_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.ForeColor = System.Drawing.Color.Black;
            this.buttonAbout.Location = new System.Drawing.Point(83, 457);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(75, 27);
            this.buttonAbout.TabIndex = 31;
            this.buttonAbout.Text = "About";
            this.toolTipAbout.SetToolTip(this.buttonAbout, "About Information");
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.ForeColor = System.Drawing.Color.Black;
            this.buttonExit.Location = new System.Drawing.Point(195, 457);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 27);
            this.buttonExit.TabIndex = 32;
            this.buttonExit.Text = "Exit";
            this.toolTipAbout.SetToolTip(this.buttonExit, "Exit Application");
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // shadowControl
            // 
            this.shadowControl.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.shadowControl.Location = new System.Drawing.Point(35, 423);
            this.shadowControl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shadowControl.Name = "shadowControl";
            this.shadowControl.Size = new System.Drawing.Size(292, 75);
            this.shadowControl.TabIndex = 26;
            // 
            // titleControl
            // 
            this.titleControl.BackColor = System.Drawing.Color.White;
            this.titleControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleControl.Location = new System.Drawing.Point(31, 413);
            this.titleControl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Size = new System.Drawing.Size(292, 34);
            this.titleControl.TabIndex = 27;
            this.titleControl.Text = "Application";
            this.titleControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelControl.Location = new System.Drawing.Point(31, 446);
            this.panelControl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(292, 49);
            this.panelControl.TabIndex = 30;
            this.panelControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContainer.Location = new System.Drawing.Point(369, 63);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1074, 772);
            this.panelContainer.TabIndex = 14;
            this.panelContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1486, 920);
            this.Controls.Add(this.buttonAbout);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.titleControl);
            this.Controls.Add(this.shadowControl);
            this.Controls.Add(this.pictureBoxDallerelLogo);
            this.Controls.Add(this.labelCopyright2);
            this.Controls.Add(this.labelCopyright3);
            this.Controls.Add(this.titleContainer);
            this.Controls.Add(this.labelVersionValue);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright1);
            this.Controls.Add(this.panelCommunication);
            this.Controls.Add(this.titleComuunication);
            this.Controls.Add(this.shadowCommunication);
            this.Controls.Add(this.panelEncoderInformation);
            this.Controls.Add(this.titleEncoderInformation);
            this.Controls.Add(this.shadowEncoderInformation);
            this.Controls.Add(this.panelView);
            this.Controls.Add(this.titleView);
            this.Controls.Add(this.shadowView);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.shadowContainer);
            this.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.panelCommunication.ResumeLayout(false);
            this.panelCommunication.PerformLayout();
            this.panelView.ResumeLayout(false);
            this.panelEncoderInformation.ResumeLayout(false);
            this.panelEncoderInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDallerelLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label shadowCommunication;
        private System.Windows.Forms.Label titleComuunication;
        private ExtLabel panelCommunication;
        private System.Windows.Forms.ComboBox comboBoxPorts;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Label shadowView;
        private System.Windows.Forms.Label titleView;
        private ExtLabel panelView;
        private System.Windows.Forms.RadioButton radioButtonPosition;
        private System.Windows.Forms.RadioButton radioButtonInstallationValidation;
        private System.Windows.Forms.RadioButton radioButtonNoise;
        private System.Windows.Forms.RadioButton radioButtonIMU;
        private System.Windows.Forms.RadioButton radioButtonParameters;
        private System.Windows.Forms.Label shadowEncoderInformation;
        private System.Windows.Forms.Label titleEncoderInformation;
        private System.Windows.Forms.Label panelEncoderInformation;
        private System.Windows.Forms.Label labelCatalogNumber;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.Label labelFW;
        private System.Windows.Forms.Label labelCatalogNumberValue;
        private System.Windows.Forms.Label labelSerialNumberValue;
        private System.Windows.Forms.Label labelResolutionValue;
        private System.Windows.Forms.Label labelFWValue;
        private System.Windows.Forms.PictureBox pictureBoxDallerelLogo;
        private System.Windows.Forms.Label shadowContainer;
        private System.Windows.Forms.Label labelCopyright1;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelVersionValue;
        private System.Windows.Forms.Label titleContainer;
        private System.Windows.Forms.Label labelCopyright3;
        private System.Windows.Forms.Label labelCopyright2;
        private System.Windows.Forms.ToolTip toolTipAbout;
        private System.Windows.Forms.Label shadowControl;
        private System.Windows.Forms.Label titleControl;
        private System.Windows.Forms.Label panelControl;
        private System.Windows.Forms.Label panelContainer;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Button buttonExit;
    }
}
