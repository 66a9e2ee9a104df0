namespace ALife {
    partial class NewDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblIndividuals = new System.Windows.Forms.Label();
            this.udIndividuals = new System.Windows.Forms.NumericUpDown();
            this.lblSensorSize = new System.Windows.Forms.Label();
            this.udSensorSize = new System.Windows.Forms.NumericUpDown();
            this.lblHiddenSize = new System.Windows.Forms.Label();
            this.udHiddenSize = new System.Windows.Forms.NumericUpDown();
            this.lblMemory = new System.Windows.Forms.Label();
            this.udMemory = new System.Windows.Forms.NumericUpDown();
            this.lblActionsCount = new System.Windows.Forms.Label();
            this.udActionsCount = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.udIndividuals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udSensorSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHiddenSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udActionsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIndividuals
            // 
            this.lblIndividuals.Location = new System.Drawing.Point(12, 12);
            this.lblIndividuals.Name = "lblIndividuals";
            this.lblIndividuals.Size = new System.Drawing.Size(120, 20);
            this.lblIndividuals.TabIndex = 0;
            this.lblIndividuals.Text = "Individuals:";
            this.lblIndividuals.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udIndividuals
            // 
            this.udIndividuals.Location = new System.Drawing.Point(138, 12);
            this.udIndividuals.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udIndividuals.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udIndividuals.Name = "udIndividuals";
            this.udIndividuals.Size = new System.Drawing.Size(64, 20);
            this.udIndividuals.TabIndex = 1;
            this.udIndividuals.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udIndividuals.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblSensorSize
            // 
            this.lblSensorSize.Location = new System.Drawing.Point(12, 38);
            this.lblSensorSize.Name = "lblSensorSize";
            this.lblSensorSize.Size = new System.Drawing.Size(120, 20);
            this.lblSensorSize.TabIndex = 2;
            this.lblSensorSize.Text = "Sensor Size:";
            this.lblSensorSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udSensorSize
            // 
            this.udSensorSize.Location = new System.Drawing.Point(138, 38);
            this.udSensorSize.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.udSensorSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udSensorSize.Name = "udSensorSize";
            this.udSensorSize.Size = new System.Drawing.Size(64, 20);
            this.udSensorSize.TabIndex = 3;
            this.udSensorSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udSensorSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblHiddenSize
            // 
            this.lblHiddenSize.Location = new System.Drawing.Point(12, 64);
            this.lblHiddenSize.Name = "lblHiddenSize";
            this.lblHiddenSize.Size = new System.Drawing.Size(120, 20);
            this.lblHiddenSize.TabIndex = 4;
            this.lblHiddenSize.Text = "Hidden Layer Size:";
            this.lblHiddenSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udHiddenSize
            // 
            this.udHiddenSize.Location = new System.Drawing.Point(138, 64);
            this.udHiddenSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udHiddenSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udHiddenSize.Name = "udHiddenSize";
            this.udHiddenSize.Size = new System.Drawing.Size(64, 20);
            this.udHiddenSize.TabIndex = 5;
            this.udHiddenSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udHiddenSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblMemory
            // 
            this.lblMemory.Location = new System.Drawing.Point(12, 90);
            this.lblMemory.Name = "lblMemory";
            this.lblMemory.Size = new System.Drawing.Size(120, 20);
            this.lblMemory.TabIndex = 6;
            this.lblMemory.Text = "Memory:";
            this.lblMemory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udMemory
            // 
            this.udMemory.Location = new System.Drawing.Point(138, 90);
            this.udMemory.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udMemory.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udMemory.Name = "udMemory";
            this.udMemory.Size = new System.Drawing.Size(64, 20);
            this.udMemory.TabIndex = 7;
            this.udMemory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udMemory.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblActionsCount
            // 
            this.lblActionsCount.Location = new System.Drawing.Point(12, 116);
            this.lblActionsCount.Name = "lblActionsCount";
            this.lblActionsCount.Size = new System.Drawing.Size(120, 20);
            this.lblActionsCount.TabIndex = 8;
            this.lblActionsCount.Text = "Actions:";
            this.lblActionsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udActionsCount
            // 
            this.udActionsCount.Location = new System.Drawing.Point(138, 116);
            this.udActionsCount.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udActionsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udActionsCount.Name = "udActionsCount";
            this.udActionsCount.Size = new System.Drawing.Size(64, 20);
            this.udActionsCount.TabIndex = 9;
            this.udActionsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udActionsCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(46, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(127, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 185);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.udActionsCount);
            this.Controls.Add(this.lblActionsCount);
            this.Controls.Add(this.udMemory);
            this.Controls.Add(this.lblMemory);
            this.Controls.Add(this.udHiddenSize);
            this.Controls.Add(this.lblHiddenSize);
            this.Controls.Add(this.udSensorSize);
            this.Controls.Add(this.lblSensorSize);
            this.Controls.Add(this.udIndividuals);
            this.Controls.Add(this.lblIndividuals);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Population";
            ((System.ComponentModel.ISupportInitialize)(this.udIndividuals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udSensorSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHiddenSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udActionsCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblIndividuals;
        internal System.Windows.Forms.NumericUpDown udIndividuals;
        private System.Windows.Forms.Label lblSensorSize;
        internal System.Windows.Forms.NumericUpDown udSensorSize;
        private System.Windows.Forms.Label lblHiddenSize;
        internal System.Windows.Forms.NumericUpDown udHiddenSize;
        private System.Windows.Forms.Label lblMemory;
        internal System.Windows.Forms.NumericUpDown udMemory;
        private System.Windows.Forms.Label lblActionsCount;
        internal System.Windows.Forms.NumericUpDown udActionsCount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
