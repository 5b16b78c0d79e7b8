using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    partial class ParametersForm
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
            this.panelFixed = new Label();
            this.labelCatalogNumber = new Label();
            this.labelFW = new Label();
            this.labelSerialNumber = new Label();
            this.textBoxSerialNumber = new TextBox();
            this.textBoxCatalogNumber = new TextBox();
            this.textBoxFPGA = new TextBox();
            this.labelFPGA = new Label();
            this.textBoxFW = new TextBox();
            this.titleFixed = new Label();
            this.panelVariable = new Label();
            this.labelProtocol = new Label();
            this.labelResolution = new Label();
            this.comboBoxResolution = new ComboBox();
            this.comboBoxProtocol = new ComboBox();
            this.textBoxAqbIndex = new TextBox();
            this.labelAqbIndex = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.titleVariable = new Label();
            this.buttonApply = new Button();
            this.buttonFactoryDefaults = new Button();
            this.buttonReset = new Button();
            this.toolTipParamtersForm = new ToolTip(this.components);
            this.panelFixed.SuspendLayout();
            this.panelVariable.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFixed
            // 
            this.panelFixed.BackColor = Color.FromArgb(167, 191, 216);
            this.panelFixed.BorderStyle = BorderStyle.FixedSingle;
            this.panelFixed.Controls.Add(this.labelCatalogNumber);
            this.panelFixed.Controls.Add(this.labelFW);
            this.panelFixed.Controls.Add(this.labelSerialNumber);
            this.panelFixed.Controls.Add(this.textBoxSerialNumber);
            this.panelFixed.Controls.Add(this.textBoxCatalogNumber);
            this.panelFixed.Controls.Add(this.textBoxFPGA);
            this.panelFixed.Controls.Add(this.labelFPGA);
            this.panelFixed.Controls.Add(this.textBoxFW);
            this.panelFixed.ForeColor = Color.FromArgb(0, 0, 0);
            this.panelFixed.Location = new Point(141, 90);
            this.panelFixed.Margin = new Padding(4, 0, 4, 0);
            this.panelFixed.Name = "panelFixed";
            this.panelFixed.Size = new Size(292, 164);
            this.panelFixed.TabIndex = 14;
            this.panelFixed.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCatalogNumber
            // 
            this.labelCatalogNumber.AutoSize = true;
            this.labelCatalogNumber.BackColor = Color.Transparent;
            this.labelCatalogNumber.Location = new Point(14, 18);
            this.labelCatalogNumber.Margin = new Padding(4, 0, 4, 0);
            this.labelCatalogNumber.Name = "labelCatlogNumber";
            this.labelCatalogNumber.Size = new Size(92, 15);
            this.labelCatalogNumber.TabIndex = 4;
            this.labelCatalogNumber.Text = "Catalog Number:";
            // 
            // labelFW
            // 
            this.labelFW.AutoSize = true;
            this.labelFW.BackColor = Color.Transparent;
            this.labelFW.Location = new Point(15, 89);
            this.labelFW.Margin = new Padding(4, 0, 4, 0);
            this.labelFW.Name = "labelFW";
            this.labelFW.Size = new Size(27, 15);
            this.labelFW.TabIndex = 15;
            this.labelFW.Text = "FW:";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.BackColor = Color.Transparent;
            this.labelSerialNumber.Location = new Point(14, 54);
            this.labelSerialNumber.Margin = new Padding(4, 0, 4, 0);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new Size(85, 15);
            this.labelSerialNumber.TabIndex = 13;
            this.labelSerialNumber.Text = "Serial Number:";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new Point(118, 51);
            this.textBoxSerialNumber.Margin = new Padding(4, 3, 4, 3);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new Size(154, 23);
            this.textBoxSerialNumber.TabIndex = 21;
            this.textBoxSerialNumber.TextAlign = HorizontalAlignment.Center;
            this.textBoxSerialNumber.TextChanged += new EventHandler(this.textBoxSerialNumber_TextChanged);
            // 
            // textBoxCatalogNumber
            // 
            this.textBoxCatalogNumber.Location = new Point(118, 15);
            this.textBoxCatalogNumber.Margin = new Padding(4, 3, 4, 3);
            this.textBoxCatalogNumber.Name = "textBoxCatlogNumber";
            this.textBoxCatalogNumber.Size = new Size(154, 23);
            this.textBoxCatalogNumber.TabIndex = 20;
            this.textBoxCatalogNumber.TextAlign = HorizontalAlignment.Center;
            this.textBoxCatalogNumber.TextChanged += new EventHandler(this.textBoxCatlogNumber_TextChanged);
            // 
            // textBoxFPGA
            // 
            this.textBoxFPGA.Enabled = false;
            this.textBoxFPGA.Location = new Point(118, 123);
            this.textBoxFPGA.Margin = new Padding(4, 3, 4, 3);
            this.textBoxFPGA.Name = "textBoxFPGA";
            this.textBoxFPGA.Size = new Size(154, 23);
            this.textBoxFPGA.TabIndex = 24;
            this.textBoxFPGA.TextAlign = HorizontalAlignment.Center;
            // 
            // labelFPGA
            // 
            this.labelFPGA.AutoSize = true;
            this.labelFPGA.BackColor = Color.Transparent;
            this.labelFPGA.Location = new Point(16, 126);
            this.labelFPGA.Margin = new Padding(4, 0, 4, 0);
            this.labelFPGA.Name = "labelFPGA";
            this.labelFPGA.Size = new Size(39, 15);
            this.labelFPGA.TabIndex = 23;
            this.labelFPGA.Text = "FPGA:";
            // 
            // textBoxFW
            // 
            this.textBoxFW.Enabled = false;
            this.textBoxFW.Location = new Point(118, 87);
            this.textBoxFW.Margin = new Padding(4, 3, 4, 3);
            this.textBoxFW.Name = "textBoxFW";
            this.textBoxFW.Size = new Size(154, 23);
            this.textBoxFW.TabIndex = 22;
            this.textBoxFW.TextAlign = HorizontalAlignment.Center;
            // 
            // titleFixed
            // 
            this.titleFixed.BackColor = Color.White;
            this.titleFixed.BorderStyle = BorderStyle.FixedSingle;
            this.titleFixed.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.titleFixed.Location = new Point(141, 57);
            this.titleFixed.Margin = new Padding(4, 0, 4, 0);
            this.titleFixed.Name = "titleFixed";
            this.titleFixed.Size = new Size(292, 34);
            this.titleFixed.TabIndex = 13;
            this.titleFixed.Text = "Fixed Parameters";
            this.titleFixed.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelVariable
            // 
            this.panelVariable.BackColor = Color.FromArgb(167, 191, 216);
            this.panelVariable.BorderStyle = BorderStyle.FixedSingle;
            this.panelVariable.Controls.Add(this.labelProtocol);
            this.panelVariable.Controls.Add(this.labelResolution);
            this.panelVariable.Controls.Add(this.comboBoxResolution);
            this.panelVariable.Controls.Add(this.comboBoxProtocol);
            this.panelVariable.Controls.Add(this.textBoxAqbIndex);
            this.panelVariable.Controls.Add(this.labelAqbIndex);
            this.panelVariable.ForeColor = Color.FromArgb(0, 0, 0);
            this.panelVariable.Location = new Point(595, 90);
            this.panelVariable.Margin = new Padding(4, 0, 4, 0);
            this.panelVariable.Name = "panelVariable";
            this.panelVariable.Size = new Size(292, 164);
            this.panelVariable.TabIndex = 16;
            this.panelVariable.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelProtocol
            // 
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.BackColor = Color.Transparent;
            this.labelProtocol.Location = new Point(20, 55);
            this.labelProtocol.Margin = new Padding(4, 0, 4, 0);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new Size(55, 15);
            this.labelProtocol.TabIndex = 13;
            this.labelProtocol.Text = "Protocol:";
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.BackColor = Color.Transparent;
            this.labelResolution.Location = new Point(20, 24);
            this.labelResolution.Margin = new Padding(4, 0, 4, 0);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new Size(66, 15);
            this.labelResolution.TabIndex = 14;
            this.labelResolution.Text = "Resolution:";
            // 
            // comboBoxResolution
            // 
            this.comboBoxResolution.FormattingEnabled = true;
            this.comboBoxResolution.Location = new Point(110, 20);
            this.comboBoxResolution.Margin = new Padding(4, 3, 4, 3);
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Size = new Size(163, 23);
            this.comboBoxResolution.TabIndex = 20;
            this.comboBoxResolution.SelectedIndexChanged += new EventHandler(this.comboBoxResolution_SelectedIndexChanged);
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.FormattingEnabled = true;
            this.comboBoxProtocol.Location = new Point(110, 52);
            this.comboBoxProtocol.Margin = new Padding(4, 3, 4, 3);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new Size(163, 23);
            this.comboBoxProtocol.TabIndex = 21;
            this.comboBoxProtocol.SelectedIndexChanged += new EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
            // 
            // textBoxAqbIndex
            // 
            this.textBoxAqbIndex.Location = new Point(110, 86);
            this.textBoxAqbIndex.Margin = new Padding(4, 3, 4, 3);
            this.textBoxAqbIndex.Name = "textBoxAqbIndex";
            this.textBoxAqbIndex.Size = new Size(163, 23);
            this.textBoxAqbIndex.TabIndex = 22;
            this.textBoxAqbIndex.TextAlign = HorizontalAlignment.Center;
            this.textBoxAqbIndex.TextChanged += new EventHandler(this.textBoxAqbIndex_TextChanged);
            // 
            // labelAqbIndex
            // 
            this.labelAqbIndex.AutoSize = true;
            this.labelAqbIndex.BackColor = Color.Transparent;
            this.labelAqbIndex.Location = new Point(20, 87);
            this.labelAqbIndex.Margin = new Padding(4, 0, 4, 0);
            this.labelAqbIndex.Name = "labelAqbIndex";
            this.labelAqbIndex.Size = new Size(63, 15);
            this.labelAqbIndex.TabIndex = 21;
            this.labelAqbIndex.Text = "AqB Index:";
            // 
            // label3
            // 
            this.label3.BackColor = Color.White;
            this.label3.BorderStyle = BorderStyle.FixedSingle;
            this.label3.Location = new Point(99, 105);
            this.label3.Name = "label3";
            this.label3.Size = new Size(140, 21);
            this.label3.TabIndex = 19;
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = Color.White;
            this.label4.BorderStyle = BorderStyle.FixedSingle;
            this.label4.Location = new Point(99, 73);
            this.label4.Name = "label4";
            this.label4.Size = new Size(140, 21);
            this.label4.TabIndex = 18;
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // titleVariable
            // 
            this.titleVariable.BackColor = Color.White;
            this.titleVariable.BorderStyle = BorderStyle.FixedSingle;
            this.titleVariable.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.titleVariable.Location = new Point(595, 57);
            this.titleVariable.Margin = new Padding(4, 0, 4, 0);
            this.titleVariable.Name = "titleVariable";
            this.titleVariable.Size = new Size(292, 34);
            this.titleVariable.TabIndex = 15;
            this.titleVariable.Text = "Variable Parameters";
            this.titleVariable.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonApply.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonApply.Location = new Point(761, 443);
            this.buttonApply.Margin = new Padding(4, 3, 4, 3);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(107, 27);
            this.buttonApply.TabIndex = 17;
            this.buttonApply.Text = "Apply";
            this.toolTipParamtersForm.SetToolTip(this.buttonApply, "Save changed parameters");
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // buttonFactoryDefaults
            // 
            this.buttonFactoryDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonFactoryDefaults.AutoSize = true;
            this.buttonFactoryDefaults.Location = new Point(76, 443);
            this.buttonFactoryDefaults.Margin = new Padding(4, 3, 4, 3);
            this.buttonFactoryDefaults.Name = "buttonFactoryDefaults";
            this.buttonFactoryDefaults.Size = new Size(107, 27);
            this.buttonFactoryDefaults.TabIndex = 18;
            this.buttonFactoryDefaults.Text = "Factory Defaults";
            this.toolTipParamtersForm.SetToolTip(this.buttonFactoryDefaults, "Restore parameters do factory defaults");
            this.buttonFactoryDefaults.UseVisualStyleBackColor = true;
            this.buttonFactoryDefaults.Click += new EventHandler(this.buttonFactoryRestore_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonReset.AutoSize = true;
            this.buttonReset.Location = new Point(215, 443);
            this.buttonReset.Margin = new Padding(4, 3, 4, 3);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new Size(107, 27);
            this.buttonReset.TabIndex = 19;
            this.buttonReset.Text = "Reset";
            this.toolTipParamtersForm.SetToolTip(this.buttonReset, "Restore to last saved parameters");
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            // 
            // ParametersForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(104, 207, 177);
            this.ClientSize = new Size(933, 519);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonFactoryDefaults);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.panelVariable);
            this.Controls.Add(this.titleVariable);
            this.Controls.Add(this.panelFixed);
            this.Controls.Add(this.titleFixed);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "ParametersForm";
            this.Text = "Form6";
            this.FormClosed += new FormClosedEventHandler(this.ParametersForm_FormClosed);
            this.Load += new EventHandler(this.ParametersForm_Load);
            this.panelFixed.ResumeLayout(false);
            this.panelFixed.PerformLayout();
            this.panelVariable.ResumeLayout(false);
            this.panelVariable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label panelFixed;
        private Label labelCatalogNumber;
        private Label labelFW;
        private Label labelSerialNumber;
        private Label titleFixed;
        private Label panelVariable;
        private Label label3;
        private Label label4;
        private Label labelResolution;
        private Label labelProtocol;
        private Label titleVariable;
        private Button buttonApply;
        private Button buttonFactoryDefaults;
        private Button buttonReset;
        private TextBox textBoxCatalogNumber;
        private TextBox textBoxSerialNumber;
        private TextBox textBoxFW;
        private Label labelFPGA;
        private TextBox textBoxFPGA;
        private ComboBox comboBoxResolution;
        private ComboBox comboBoxProtocol;
        private ToolTip toolTipParamtersForm;
        private Label labelAqbIndex;
        private TextBox textBoxAqbIndex;
    }
}
