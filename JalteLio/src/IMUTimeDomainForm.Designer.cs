namespace JalteLio
{
    partial class IMUTimeDomainForm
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
            this.components = new System.ComponentModel.Container();
            this.zedGraphImuAcceleration = new ZedGraph.ZedGraphControl();
            this.zedGraphImuVelocity = new ZedGraph.ZedGraphControl();
            this.SuspendLayout();
            // 
            // zedGraphImuAcceleration
            // 
            this.zedGraphImuAcceleration.Location = new System.Drawing.Point(20, 25);
            this.zedGraphImuAcceleration.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.zedGraphImuAcceleration.Name = "zedGraphImuAcceleration";
            this.zedGraphImuAcceleration.ScrollGrace = 0D;
            this.zedGraphImuAcceleration.ScrollMaxX = 0D;
            this.zedGraphImuAcceleration.ScrollMaxY = 0D;
            this.zedGraphImuAcceleration.ScrollMaxY2 = 0D;
            this.zedGraphImuAcceleration.ScrollMinX = 0D;
            this.zedGraphImuAcceleration.ScrollMinY = 0D;
            this.zedGraphImuAcceleration.ScrollMinY2 = 0D;
            this.zedGraphImuAcceleration.Size = new System.Drawing.Size(571, 300);
            this.zedGraphImuAcceleration.TabIndex = 0;
            this.zedGraphImuAcceleration.UseExtendedPrintDialog = true;
            // 
            // zedGraphImuVelocity
            // 
            this.zedGraphImuVelocity.Location = new System.Drawing.Point(20, 353);
            this.zedGraphImuVelocity.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.zedGraphImuVelocity.Name = "zedGraphImuVelocity";
            this.zedGraphImuVelocity.ScrollGrace = 0D;
            this.zedGraphImuVelocity.ScrollMaxX = 0D;
            this.zedGraphImuVelocity.ScrollMaxY = 0D;
            this.zedGraphImuVelocity.ScrollMaxY2 = 0D;
            this.zedGraphImuVelocity.ScrollMinX = 0D;
            this.zedGraphImuVelocity.ScrollMinY = 0D;
            this.zedGraphImuVelocity.ScrollMinY2 = 0D;
            this.zedGraphImuVelocity.Size = new System.Drawing.Size(571, 300);
            this.zedGraphImuVelocity.TabIndex = 1;
            this.zedGraphImuVelocity.UseExtendedPrintDialog = true;
            // 
            // IMUTimeDomainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MediumOrchid;
            this.ClientSize = new System.Drawing.Size(667, 681);
            this.ControlBox = false;
            this.Controls.Add(this.zedGraphImuVelocity);
            this.Controls.Add(this.zedGraphImuAcceleration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IMUTimeDomainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);

        }

        #endregion

        public ZedGraph.ZedGraphControl zedGraphImuAcceleration;
        public ZedGraph.ZedGraphControl zedGraphImuVelocity;
    }
}
