/*
 * Shows an encoder's fixed and variable parameters and writes the user's edits back to it. On load
 * it reads the values from the device endpoint object into the controls. Red text marks a control
 * as changed; the change handlers set it and enable Apply. Apply writes only the red fields to the
 * device, asks before saving to flash, clears the marks and raises ParametersUpdated. The Factory
 * Defaults and Reset buttons fill the controls from an archive file and mark every editable field
 * red, so the next Apply writes them all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public partial class ParametersForm : Form
    {
        /// <summary>
        /// Device endpoint set by the caller before the form is shown. Load reads every displayed
        /// value through it, and Apply writes the changed ones back through it.
        /// </summary>
        internal BackendJalteLio.BackendTeltanorEECendpoints teltanorNCP = null;
        /// <summary>
        /// Raised at the end of every Apply click with an EncoderParameters holding the catalog
        /// number, serial number and resolution as shown in the controls, whether or not anything
        /// was written.
        /// </summary>
        internal event EventHandler ParametersUpdated = null;
        /// <summary>
        /// Set by the caller. It is the fallback serial shown when the device reports an empty or
        /// "0" serial, and it is the base name of the archive files used by the two restore
        /// buttons.
        /// </summary>
        internal string SerialNumber = "";
        /// <summary>
        /// Set by Apply when the catalog number, serial number, resolution or protocol is written.
        /// Nothing in this class clears it, so once true it stays true for the form's lifetime.
        /// </summary>
        internal bool parameterWasUpdated = false;

        public ParametersForm()
        {
            // Designer layout must exist first, because the three calls below restyle and
            // re-enable the controls it creates.
            InitializeComponent();

            // Runs before FixGuiByScale, so at scale 1.5 the title colors set here are overwritten
            // by the White that FixGuiByScale assigns to both titles.
            InitGUI();
            FixGuiByScale();
            SetFixedMode();
        }

        private void InitGUI()
        {
            // Colors come from shared application-wide settings instead of the designer values, so
            // this dialog matches the other panels.
            this.BackColor = Globals.PanelBackgroundColor;
            this.ForeColor = Globals.PanelForgroundColor;
            titleFixed.ForeColor = Globals.TitleForgroundColor;
            titleFixed.BackColor = Globals.TitleBackgroundColor;
            titleVariable.ForeColor = Globals.TitleForgroundColor;
            titleVariable.BackColor = Globals.TitleBackgroundColor;
        }

        /// <summary>
        /// Applies only when the application scale is exactly 1.5. It re-lays out the controls with
        /// smaller sizes, e.g. panels of 220x100 instead of the designer's 292x164, and 7-point
        /// fonts. At any other scale the designer layout stays as it is.
        /// </summary>
        private void FixGuiByScale()
        {
            // The exact equality test works for 1.5 because that value is representable exactly as
            // a double; a scale such as 1.49 falls through to the designer layout.
            if (Globals.ApplicationScale == 1.5)
            {
                panelFixed.ForeColor = Color.FromArgb(0, 0, 0);
                panelFixed.Location = new Point(141, 74);
                panelFixed.Margin = new Padding(4, 0, 4, 0);
                panelFixed.Name = "panelFixed";
                panelFixed.Size = new Size(220, 100);
                panelFixed.TabIndex = 14;
                panelFixed.TextAlign = ContentAlignment.MiddleCenter;

                labelCatalogNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelCatalogNumber.AutoSize = true;
                labelCatalogNumber.BackColor = Color.Transparent;
                labelCatalogNumber.Location = new Point(14, 12);
                labelCatalogNumber.Margin = new Padding(4, 0, 4, 0);
                labelCatalogNumber.Name = "labelCatlogNumber";
                labelCatalogNumber.Size = new Size(92, 15);
                labelCatalogNumber.TabIndex = 4;
                labelCatalogNumber.Text = "Catalog Number:";

                labelFW.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelFW.AutoSize = true;
                labelFW.BackColor = Color.Transparent;
                labelFW.Location = new Point(14, 55);
                labelFW.Margin = new Padding(4, 0, 4, 0);
                labelFW.Name = "labelFW";
                labelFW.Size = new Size(27, 15);
                labelFW.TabIndex = 15;
                labelFW.Text = "FW:";

                labelSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelSerialNumber.AutoSize = true;
                labelSerialNumber.BackColor = Color.Transparent;
                labelSerialNumber.Location = new Point(14, 33);
                labelSerialNumber.Margin = new Padding(4, 0, 4, 0);
                labelSerialNumber.Name = "labelSerialNumber";
                labelSerialNumber.Size = new Size(85, 15);
                labelSerialNumber.TabIndex = 13;
                labelSerialNumber.Text = "Serial Number:";

                textBoxSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                textBoxSerialNumber.Location = new Point(100, 31);
                textBoxSerialNumber.Margin = new Padding(4, 3, 4, 3);
                textBoxSerialNumber.Name = "textBoxSerialNumber";
                textBoxSerialNumber.Size = new Size(100, 23);
                textBoxSerialNumber.TabIndex = 21;
                textBoxSerialNumber.TextAlign = HorizontalAlignment.Center;

                textBoxCatalogNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                textBoxCatalogNumber.Location = new Point(100, 10);
                textBoxCatalogNumber.Margin = new Padding(4, 3, 4, 3);
                textBoxCatalogNumber.Name = "textBoxCatalogNumber";
                textBoxCatalogNumber.Size = new Size(100, 23);
                textBoxCatalogNumber.TabIndex = 20;
                textBoxCatalogNumber.TextAlign = HorizontalAlignment.Center;

                textBoxFPGA.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                textBoxFPGA.Enabled = false;
                textBoxFPGA.Location = new Point(100, 73);
                textBoxFPGA.Margin = new Padding(4, 3, 4, 3);
                textBoxFPGA.Name = "textBoxFPGA";
                textBoxFPGA.Size = new Size(100, 23);
                textBoxFPGA.TabIndex = 24;
                textBoxFPGA.TextAlign = HorizontalAlignment.Center;

                labelFPGA.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelFPGA.AutoSize = true;
                labelFPGA.BackColor = Color.Transparent;
                labelFPGA.Location = new Point(16, 75);
                labelFPGA.Margin = new Padding(4, 0, 4, 0);
                labelFPGA.Name = "labelFPGA";
                labelFPGA.Size = new Size(39, 15);
                labelFPGA.TabIndex = 23;
                labelFPGA.Text = "FPGA:";

                textBoxFW.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                textBoxFW.Enabled = false;
                textBoxFW.Location = new Point(100, 52);
                textBoxFW.Margin = new Padding(4, 3, 4, 3);
                textBoxFW.Name = "textBoxFW";
                textBoxFW.Size = new Size(100, 23);
                textBoxFW.TabIndex = 22;
                textBoxFW.TextAlign = HorizontalAlignment.Center;

                titleFixed.AutoSize = false;
                // Replaces the title background set by InitGUI, since this method runs after it.
                titleFixed.BackColor = Color.White;
                titleFixed.BorderStyle = BorderStyle.FixedSingle;
                titleFixed.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleFixed.Location = new Point(141, 57);
                titleFixed.Margin = new Padding(4, 0, 4, 0);
                titleFixed.Name = "titleFixed";
                titleFixed.Size = new Size(220, 18);
                titleFixed.TabIndex = 13;
                titleFixed.Text = "Fixed Parameters";
                titleFixed.TextAlign = ContentAlignment.MiddleCenter;

                panelVariable.BackColor = Color.FromArgb(167, 191, 216);
                panelVariable.BorderStyle = BorderStyle.FixedSingle;
                panelVariable.ForeColor = Color.FromArgb(0, 0, 0);
                panelVariable.Location = new Point(500, 74);
                panelVariable.Margin = new Padding(4, 0, 4, 0);
                panelVariable.Name = "panelVariable";
                panelVariable.Size = new Size(220, 100);
                panelVariable.TabIndex = 16;
                panelVariable.TextAlign = ContentAlignment.MiddleCenter;

                labelProtocol.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelProtocol.AutoSize = true;
                labelProtocol.BackColor = Color.Transparent;
                labelProtocol.Location = new Point(14, 33);
                labelProtocol.Margin = new Padding(4, 0, 4, 0);
                labelProtocol.Name = "labelProtocol";
                labelProtocol.Size = new Size(55, 15);
                labelProtocol.TabIndex = 13;
                labelProtocol.Text = "Protocol:";

                labelResolution.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelResolution.AutoSize = true;
                labelResolution.BackColor = Color.Transparent;
                labelResolution.Location = new Point(14, 12);
                labelResolution.Margin = new Padding(4, 0, 4, 0);
                labelResolution.Name = "labelResolution";
                labelResolution.Size = new Size(66, 15);
                labelResolution.TabIndex = 14;
                labelResolution.Text = "Resolution:";

                comboBoxResolution.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                comboBoxResolution.FormattingEnabled = true;
                comboBoxResolution.Location = new Point(80, 10);
                comboBoxResolution.Margin = new Padding(4, 3, 4, 3);
                comboBoxResolution.Name = "comboBoxResolution";
                comboBoxResolution.Size = new Size(100, 23);
                comboBoxResolution.TabIndex = 20;

                comboBoxProtocol.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                comboBoxProtocol.FormattingEnabled = true;
                comboBoxProtocol.Location = new Point(80, 31);
                comboBoxProtocol.Margin = new Padding(4, 3, 4, 3);
                comboBoxProtocol.Name = "comboBoxProtocol";
                comboBoxProtocol.Size = new Size(100, 23);
                comboBoxProtocol.TabIndex = 21;

                textBoxAqbIndex.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                textBoxAqbIndex.Location = new Point(80, 53);
                textBoxAqbIndex.Margin = new Padding(4, 3, 4, 3);
                textBoxAqbIndex.Name = "textBoxAqbIndex";
                textBoxAqbIndex.Size = new Size(100, 23);
                textBoxAqbIndex.TabIndex = 22;
                textBoxAqbIndex.TextAlign = HorizontalAlignment.Center;

                labelAqbIndex.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                labelAqbIndex.AutoSize = true;
                labelAqbIndex.BackColor = Color.Transparent;
                labelAqbIndex.Location = new Point(14, 54);
                labelAqbIndex.Margin = new Padding(4, 0, 4, 0);
                labelAqbIndex.Name = "labelAqbIndex";
                labelAqbIndex.Size = new Size(63, 15);
                labelAqbIndex.TabIndex = 21;
                labelAqbIndex.Text = "AqB Index:";

                label3.BackColor = Color.White;
                label3.BorderStyle = BorderStyle.FixedSingle;
                label3.Location = new Point(99, 105);
                label3.Name = "label3";
                label3.Size = new Size(140, 21);
                label3.TabIndex = 19;
                label3.TextAlign = ContentAlignment.MiddleCenter;

                label4.BackColor = Color.White;
                label4.BorderStyle = BorderStyle.FixedSingle;
                label4.Location = new Point(99, 73);
                label4.Name = "label4";
                label4.Size = new Size(140, 21);
                label4.TabIndex = 18;
                label4.TextAlign = ContentAlignment.MiddleCenter;

                titleVariable.BackColor = Color.White;
                titleVariable.BorderStyle = BorderStyle.FixedSingle;
                titleVariable.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleVariable.Location = new Point(500, 57);
                titleVariable.Margin = new Padding(4, 0, 4, 0);
                titleVariable.Name = "titleVariable";
                titleVariable.Size = new Size(220, 18);
                titleVariable.TabIndex = 15;
                titleVariable.Text = "Variable Parameters";
                titleVariable.TextAlign = ContentAlignment.MiddleCenter;

                // The buttons keep their designer positions but shrink to 80x18 with a 7-point
                // font; the anchors keep them pinned to the bottom edge.
                buttonApply.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                buttonApply.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                buttonApply.Location = new Point(761, 443);
                buttonApply.Margin = new Padding(4, 3, 4, 3);
                buttonApply.AutoSize = false;
                buttonApply.Name = "buttonApply";
                buttonApply.Size = new Size(80, 18);
                buttonApply.TabIndex = 17;
                buttonApply.Text = "Apply";
                // Tooltips are set again for Apply and Factory Defaults only; Reset keeps the
                // tooltip the designer gave it.
                toolTipParamtersForm.SetToolTip(buttonApply, "Save changed parameters");
                buttonApply.UseVisualStyleBackColor = true;

                buttonFactoryDefaults.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                buttonFactoryDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonFactoryDefaults.AutoSize = false;
                buttonFactoryDefaults.Location = new Point(76, 443);
                buttonFactoryDefaults.Margin = new Padding(4, 3, 4, 3);
                buttonFactoryDefaults.Name = "buttonFactoryDefaults";
                buttonFactoryDefaults.Size = new Size(80, 18);
                buttonFactoryDefaults.TabIndex = 18;
                buttonFactoryDefaults.Text = "Factory Defaults";
                toolTipParamtersForm.SetToolTip(buttonFactoryDefaults, "Restore parameters do factory defaults");

                buttonReset.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonReset.AutoSize = false;
                buttonReset.Location = new Point(215, 443);
                buttonReset.Margin = new Padding(4, 3, 4, 3);
                buttonReset.Name = "buttonReset";
                buttonReset.Size = new Size(80, 18);
                buttonReset.TabIndex = 19;
                buttonReset.Text = "Reset";

                // Restates the designer's auto-scale base and client size so the form keeps its
                // 933x519 frame after the controls are resized.
                this.AutoScaleDimensions = new SizeF(7F, 15F);
                this.ClientSize = new Size(933, 519);
            }
        }

        /// <summary>
        /// Catalog and serial number are editable only when the SaveFixedParametersEnabled app
        /// setting is exactly "1". A missing key yields null and any other text disables both
        /// boxes, so the default is read-only.
        /// </summary>
        private void SetFixedMode()
        {
            // SaveFixedParametersEnabled = "1"
            string tmpEnabledText = System.Configuration.ConfigurationManager.AppSettings.Get("SaveFixedParametersEnabled");
            if (tmpEnabledText != null && tmpEnabledText == "1")
            {
                textBoxCatalogNumber.Enabled = true;
                textBoxSerialNumber.Enabled = true;
            }
            else
            {
                textBoxCatalogNumber.Enabled = false;
                textBoxSerialNumber.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the controls from the device and then clears every change mark. Setting Text and
        /// SelectedIndex here fires the TextChanged and SelectedIndexChanged handlers, which turn
        /// fields red and enable Apply. ResetChangedValues and the Apply disable at the end must
        /// therefore stay last, or the form would open already marked as changed.
        /// </summary>
        private void ParametersForm_Load(object sender, EventArgs e)
        {
            string resolution = "";
            // With no endpoint the protocol stays 0, which selects the first list entry, SSi.
            Shared.Enums.ProtocolType protocol = 0;

            if (teltanorNCP != null)
            {
                textBoxCatalogNumber.Text = teltanorNCP.GetCatalogNumber();

                textBoxSerialNumber.Text = teltanorNCP.GetSerialNumber();
                // A device that reports no serial, either an empty string or "0", shows the serial
                // number passed in by the caller instead.
                if (textBoxSerialNumber.Text == "" || textBoxSerialNumber.Text == "0")
                {
                    textBoxSerialNumber.Text = SerialNumber;
                }

                textBoxFW.Text = teltanorNCP.GetFirmwareVersion();
                textBoxFPGA.Text = teltanorNCP.GetFPGAVersion();
                protocol = teltanorNCP.GetProtocol();
                // The resolution is read for the current protocol and formatted like the list
                // items, e.g. 18 becomes "18 [bit]", so the loop below can match it.
                resolution = teltanorNCP.GetResolution(protocol).ToString() + " [bit]";
            }

            // Builds the ten entries from "17 [bit]" (i = 0) to "26 [bit]" (i = 9) and selects the
            // one matching the device value, e.g. a device resolution of 20 selects index 3. A
            // value outside 17 to 26 selects nothing and is shown as the combo's text.
            for (int i = 0; i <= 9; i++)
            {
                string tmpBitStr = (i + 17).ToString() + " [bit]";
                comboBoxResolution.Items.Add(tmpBitStr);
                if (resolution.Contains(tmpBitStr))
                {
                    comboBoxResolution.SelectedIndex = i;
                }
            }
            if (comboBoxResolution.SelectedIndex < 0)
                comboBoxResolution.Text = resolution;

            // The item order must match the ProtocolType values, because the enum is used directly
            // as the index below and the combo index is later sent to the device as the protocol
            // number.
            comboBoxProtocol.Items.Add("SSi");
            comboBoxProtocol.Items.Add("BiSS");
            comboBoxProtocol.Items.Add("AqB");
            comboBoxProtocol.SelectedIndex = (int)protocol;

            // The AqB index can be edited only while the AqB protocol is active. The protocol
            // handler repeats this rule when the selection changes.
            if (protocol == Shared.Enums.ProtocolType.AqB)
            {
                textBoxAqbIndex.Enabled = true;
            }
            else
            {
                textBoxAqbIndex.Enabled = false;
            }

            textBoxAqbIndex.Text = teltanorNCP.GetAqbIndex().ToString();

            ResetChangedValues(Globals.PanelForgroundColor);
            buttonApply.Enabled = false;
            buttonFactoryDefaults.Enabled = true;
            buttonReset.Enabled = true;
            buttonReset.Focus();
        }

        /// <summary>
        /// Sets the text color of all five editable controls. Apply and the change checks treat
        /// Color.Red as the "changed" flag. Passing the panel color clears every flag, and passing
        /// Red marks every field to be written.
        /// </summary>
        private void ResetChangedValues(Color color)
        {
            textBoxCatalogNumber.ForeColor = color;
            textBoxSerialNumber.ForeColor = color;
            comboBoxResolution.ForeColor = color;
            comboBoxProtocol.ForeColor = color;
            textBoxAqbIndex.ForeColor = color;
        }

        /// <summary>
        /// Fires both for user picks and for programmatic selection during Load and restore; the
        /// callers reset the colors afterwards where that matters.
        /// </summary>
        private void comboBoxResolution_SelectedIndexChanged(object sender, EventArgs e) 
        {
            comboBoxResolution.ForeColor = Color.Red;
            buttonApply.Enabled = true;
        }

        private void comboBoxProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxProtocol.ForeColor = Color.Red;
            buttonApply.Enabled = true;
            // Index 2 is the third item added in Load, "AqB".
            if (comboBoxProtocol.SelectedIndex == (int)Shared.Enums.ProtocolType.AqB) //AqB protocol
            {
                textBoxAqbIndex.Enabled = true;
            }
            else
            {
                textBoxAqbIndex.Enabled = false;
            }
        }

        private void textBoxCatlogNumber_TextChanged(object sender, EventArgs e)
        {
            textBoxCatalogNumber.ForeColor = Color.Red;
            buttonApply.Enabled = true;
        }

        private void textBoxSerialNumber_TextChanged(object sender, EventArgs e)
        {
            textBoxSerialNumber.ForeColor = Color.Red;
            buttonApply.Enabled = true;
        }

        private void textBoxAqbIndex_TextChanged(object sender, EventArgs e)
        {
            textBoxAqbIndex.ForeColor = Color.Red;
            buttonApply.Enabled = true;
        }

        /// <summary>
        /// Writes only the fields whose text is red, in a fixed order: catalog, serial, resolution,
        /// protocol, AqB index. Resolution goes before protocol but is sent with the protocol index
        /// that is currently selected, which may be the new one. Saving to flash is a separate step
        /// and happens only if the user confirms.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (textBoxCatalogNumber.ForeColor == Color.Red)
            {
                teltanorNCP.SetCatalogNumber(textBoxCatalogNumber.Text);
                parameterWasUpdated = true;
            }

            if (textBoxSerialNumber.ForeColor == Color.Red)
            {
                teltanorNCP.SetSerialNumber(textBoxSerialNumber.Text);
                parameterWasUpdated = true;
            }

            if (comboBoxResolution.ForeColor == Color.Red)
            {
                // Takes the number before the space, e.g. "21 [bit]" splits to "21" and "[bit]",
                // so 21 is sent. An empty combo text makes int.Parse throw a FormatException.
                string[] bits = comboBoxResolution.Text.Split(' ');
                teltanorNCP.SetResolution(comboBoxProtocol.SelectedIndex, int.Parse(bits[0]));
                parameterWasUpdated = true;
            }

            if (comboBoxProtocol.ForeColor == Color.Red)
            {
                teltanorNCP.SetProtocol(comboBoxProtocol.SelectedIndex);
                parameterWasUpdated = true;
            }

            if (textBoxAqbIndex.ForeColor == Color.Red)
            {
                // float.Parse uses the current culture's number format. Text that is not a number
                // throws a FormatException, and then none of the later steps run.
                teltanorNCP.SetAqbIndex(float.Parse(textBoxAqbIndex.Text));
            }

            if (parameterWasUpdated)
            {
                // No is the default button, so pressing Enter does not save to flash. The values
                // written above stay on the device either way.
                if (MessageBox.Show("You are going to save parameters to flash.\n\n" +
                                    " Continue?", Globals.ApplicationName + " Warning",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    teltanorNCP.SaveToFlash();
                }
            }

            // Runs whether or not the user confirmed the flash save, so the change marks are
            // cleared and listeners are notified in both cases.
            ResetChangedValues(Globals.PanelForgroundColor);
            EncoderParameters args = new EncoderParameters();
            args.CatalogNumber = textBoxCatalogNumber.Text;
            args.SerialNumber = textBoxSerialNumber.Text; 
            string[] bits2 = comboBoxResolution.Text.Split(' ');
            // Uses the same "number [bit]" split as above, so the reported resolution is whatever
            // the combo shows, written or not.
            args.Resolution = Convert.ToInt32(bits2[0]);
            ParametersUpdated?.Invoke(this, args);
        }

        /// <summary>
        /// Maps a protocol to the exact text used as its combo item. Any value other than the three
        /// known ones returns an empty string, which matches no item.
        /// </summary>
        private string GetProtocolName(Shared.Enums.ProtocolType protocolType)
        {
            string protocolName = string.Empty;
            switch (protocolType)
            {
                case Shared.Enums.ProtocolType.SSI:
                    protocolName = "SSi";
                    break;
                case Shared.Enums.ProtocolType.BISS:
                    protocolName = "BiSS";
                    break;
                case Shared.Enums.ProtocolType.AqB:
                    protocolName = "AqB";
                    break;
            }

            return protocolName;
        }

        /// <summary>
        /// Loads the parameters from the given archive file into the controls only; nothing reaches
        /// the device until Apply. FW and FPGA text is replaced too, but only for display.
        /// </summary>
        private void RestoreParameters(string restoreFile)
        {
            EncoderParameters restored = BinFileHandler.LoadParameters(restoreFile);
            textBoxCatalogNumber.Text = restored.CatalogNumber;
            textBoxSerialNumber.Text = restored.SerialNumber;
            textBoxFW.Text = restored.FWVersion;
            textBoxFPGA.Text = restored.FPGAVersion;

            // The list is cleared and rebuilt so the ten entries are not added again on top of
            // those from Load. The saved resolution is matched the same way, e.g. 24 selects "24
            // [bit]" at index 7, and one outside the list is shown as the combo's text.
            comboBoxResolution.Items.Clear();
            for (int i = 0; i <= 9; i++)
            {
                string tmpBitStr = (i + 17).ToString() + " [bit]";
                comboBoxResolution.Items.Add(tmpBitStr);
                if ((restored.Resolution.ToString() + " [bit]").Contains(tmpBitStr))
                {
                    comboBoxResolution.SelectedIndex = i;
                }
            }
            if (comboBoxResolution.SelectedIndex < 0)
                comboBoxResolution.Text = restored.Resolution.ToString() + " [bit]";

            // The protocol is matched by name rather than by index. An unknown protocol value
            // leaves the current selection as it was.
            for (int i = 0; i < comboBoxProtocol.Items.Count; i++)
            {
                if (comboBoxProtocol.Items[i].ToString() == GetProtocolName((Shared.Enums.ProtocolType)restored.Protocol))
                {
                    comboBoxProtocol.SelectedIndex = i;
                }
            }

            // Marks all five editable fields as changed, including the AqB index, which this
            // method does not load. Apply will then write every field, sending back the current
            // AqB index text as it is.
            ResetChangedValues(Color.Red);
            buttonApply.Enabled = true;
            buttonApply.Focus();
        }

        /// <summary>
        /// Wired to the Factory Defaults button. Only after the user confirms does it fill the form
        /// from "&lt;SerialNumber&gt;.factory" in the Archive folder under the common application
        /// data folder.
        /// </summary>
        private void buttonFactoryRestore_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("You are going to reset all the encoder parameters to factory settings.\n\n" +
									" Continue?", Globals.ApplicationName + " Warning",
									MessageBoxButtons.YesNo, MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The file name comes from the SerialNumber field set by the caller, not from the
                // serial number text box.
                RestoreParameters(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                  "\\Dallerel Precision\\EEC for TELTANOR\\Archive\\" + SerialNumber + ".factory");
            }
        }

        /// <summary>
        /// Like the factory restore, but reads the last saved parameters from
        /// "&lt;SerialNumber&gt;.last" in the same Archive folder.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("You are going to reset all the encoder parameters to the last saved parameters.\n\n" +
                                    " Continue?", Globals.ApplicationName + " Warning",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                RestoreParameters(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + 
                                  "\\Dallerel Precision\\EEC for TELTANOR\\Archive\\" + SerialNumber + ".last");
            }
        }

        /// <summary>
        /// Wired to FormClosed by the designer. It does nothing, so closing the form does not write
        /// or save anything.
        /// </summary>
        private void ParametersForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
