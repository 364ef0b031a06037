namespace P3Tools
{
    partial class frmEditPatternConfiguration {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLastStep = new System.Windows.Forms.Label();
            this.numLastStep = new System.Windows.Forms.NumericUpDown();
            this.chkResetOnPatternSelect = new System.Windows.Forms.CheckBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblLimitBehave = new System.Windows.Forms.Label();
            this.lblResultBehave = new System.Windows.Forms.Label();
            this.lblNoteAcc = new System.Windows.Forms.Label();
            this.numNoteAccLimit = new System.Windows.Forms.NumericUpDown();
            this.cboNoteAccLimitBehave = new System.Windows.Forms.ComboBox();
            this.cboNoteAccResultBehave = new System.Windows.Forms.ComboBox();
            this.lblVelocityAcc = new System.Windows.Forms.Label();
            this.numVelocityAccLimit = new System.Windows.Forms.NumericUpDown();
            this.cboVelocityAccLimitBehave = new System.Windows.Forms.ComboBox();
            this.cboVelocityAccResultBehave = new System.Windows.Forms.ComboBox();
            this.lblAuxDAcc = new System.Windows.Forms.Label();
            this.numAuxDAccLimit = new System.Windows.Forms.NumericUpDown();
            this.cboAuxDAccLimitBehave = new System.Windows.Forms.ComboBox();
            this.cboAuxDAccResultBehave = new System.Windows.Forms.ComboBox();
            this.chkAuxDAccDisconnect = new System.Windows.Forms.CheckBox();
            this.lblAuxA = new System.Windows.Forms.Label();
            this.chkAuxAIsEvent = new System.Windows.Forms.CheckBox();
            this.lblAuxAValue = new System.Windows.Forms.Label();
            this.numAuxAValue = new System.Windows.Forms.NumericUpDown();
            this.lblAuxB = new System.Windows.Forms.Label();
            this.chkAuxBIsEvent = new System.Windows.Forms.CheckBox();
            this.lblAuxBValue = new System.Windows.Forms.Label();
            this.numAuxBValue = new System.Windows.Forms.NumericUpDown();
            this.lblAuxC = new System.Windows.Forms.Label();
            this.chkAuxCIsEvent = new System.Windows.Forms.CheckBox();
            this.lblAuxCValue = new System.Windows.Forms.Label();
            this.numAuxCValue = new System.Windows.Forms.NumericUpDown();
            this.lblAuxD = new System.Windows.Forms.Label();
            this.chkAuxDIsEvent = new System.Windows.Forms.CheckBox();
            this.lblAuxDValue = new System.Windows.Forms.Label();
            this.numAuxDValue = new System.Windows.Forms.NumericUpDown();
            this.grpPattern = new System.Windows.Forms.GroupBox();
            this.grpAccumulators = new System.Windows.Forms.GroupBox();
            this.grpAux = new System.Windows.Forms.GroupBox();
            this.btnSaveAndTx = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpPattern.SuspendLayout();
            this.grpAccumulators.SuspendLayout();
            this.grpAux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLastStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoteAccLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVelocityAccLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxDAccLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxAValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxBValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxCValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxDValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLastStep
            // 
            this.lblLastStep.Text = "Last Step";
            this.lblLastStep.Location = new System.Drawing.Point(16, 24);
            this.lblLastStep.Name = "lblLastStep";
            this.lblLastStep.Size = new System.Drawing.Size(64, 16);
            this.lblLastStep.TabIndex = 1;
            // 
            // numLastStep
            // 
            this.numLastStep.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numLastStep.Maximum = new decimal(new int[] {16, 0, 0, 0});
            this.numLastStep.Location = new System.Drawing.Point(88, 22);
            this.numLastStep.Name = "numLastStep";
            this.numLastStep.Size = new System.Drawing.Size(56, 20);
            this.numLastStep.TabIndex = 2;
            // 
            // chkResetOnPatternSelect
            // 
            this.chkResetOnPatternSelect.Text = "Reset On Pattern Select";
            this.chkResetOnPatternSelect.Location = new System.Drawing.Point(160, 22);
            this.chkResetOnPatternSelect.Name = "chkResetOnPatternSelect";
            this.chkResetOnPatternSelect.Size = new System.Drawing.Size(200, 20);
            this.chkResetOnPatternSelect.TabIndex = 3;
            // 
            // lblLimit
            // 
            this.lblLimit.Text = "Limit";
            this.lblLimit.Location = new System.Drawing.Point(88, 20);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(56, 16);
            this.lblLimit.TabIndex = 4;
            // 
            // lblLimitBehave
            // 
            this.lblLimitBehave.Text = "Limit Behaviour";
            this.lblLimitBehave.Location = new System.Drawing.Point(152, 20);
            this.lblLimitBehave.Name = "lblLimitBehave";
            this.lblLimitBehave.Size = new System.Drawing.Size(104, 16);
            this.lblLimitBehave.TabIndex = 5;
            // 
            // lblResultBehave
            // 
            this.lblResultBehave.Text = "Result Behaviour";
            this.lblResultBehave.Location = new System.Drawing.Point(264, 20);
            this.lblResultBehave.Name = "lblResultBehave";
            this.lblResultBehave.Size = new System.Drawing.Size(104, 16);
            this.lblResultBehave.TabIndex = 6;
            // 
            // lblNoteAcc
            // 
            this.lblNoteAcc.Text = "Note";
            this.lblNoteAcc.Location = new System.Drawing.Point(16, 42);
            this.lblNoteAcc.Name = "lblNoteAcc";
            this.lblNoteAcc.Size = new System.Drawing.Size(64, 16);
            this.lblNoteAcc.TabIndex = 7;
            // 
            // numNoteAccLimit
            // 
            this.numNoteAccLimit.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numNoteAccLimit.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numNoteAccLimit.Location = new System.Drawing.Point(88, 40);
            this.numNoteAccLimit.Name = "numNoteAccLimit";
            this.numNoteAccLimit.Size = new System.Drawing.Size(56, 20);
            this.numNoteAccLimit.TabIndex = 8;
            // 
            // cboNoteAccLimitBehave
            // 
            this.cboNoteAccLimitBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoteAccLimitBehave.Location = new System.Drawing.Point(152, 40);
            this.cboNoteAccLimitBehave.Name = "cboNoteAccLimitBehave";
            this.cboNoteAccLimitBehave.Size = new System.Drawing.Size(104, 21);
            this.cboNoteAccLimitBehave.TabIndex = 9;
            // 
            // cboNoteAccResultBehave
            // 
            this.cboNoteAccResultBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoteAccResultBehave.Location = new System.Drawing.Point(264, 40);
            this.cboNoteAccResultBehave.Name = "cboNoteAccResultBehave";
            this.cboNoteAccResultBehave.Size = new System.Drawing.Size(104, 21);
            this.cboNoteAccResultBehave.TabIndex = 10;
            // 
            // lblVelocityAcc
            // 
            this.lblVelocityAcc.Text = "Velocity";
            this.lblVelocityAcc.Location = new System.Drawing.Point(16, 70);
            this.lblVelocityAcc.Name = "lblVelocityAcc";
            this.lblVelocityAcc.Size = new System.Drawing.Size(64, 16);
            this.lblVelocityAcc.TabIndex = 11;
            // 
            // numVelocityAccLimit
            // 
            this.numVelocityAccLimit.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numVelocityAccLimit.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numVelocityAccLimit.Location = new System.Drawing.Point(88, 68);
            this.numVelocityAccLimit.Name = "numVelocityAccLimit";
            this.numVelocityAccLimit.Size = new System.Drawing.Size(56, 20);
            this.numVelocityAccLimit.TabIndex = 12;
            // 
            // cboVelocityAccLimitBehave
            // 
            this.cboVelocityAccLimitBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVelocityAccLimitBehave.Location = new System.Drawing.Point(152, 68);
            this.cboVelocityAccLimitBehave.Name = "cboVelocityAccLimitBehave";
            this.cboVelocityAccLimitBehave.Size = new System.Drawing.Size(104, 21);
            this.cboVelocityAccLimitBehave.TabIndex = 13;
            // 
            // cboVelocityAccResultBehave
            // 
            this.cboVelocityAccResultBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVelocityAccResultBehave.Location = new System.Drawing.Point(264, 68);
            this.cboVelocityAccResultBehave.Name = "cboVelocityAccResultBehave";
            this.cboVelocityAccResultBehave.Size = new System.Drawing.Size(104, 21);
            this.cboVelocityAccResultBehave.TabIndex = 14;
            // 
            // lblAuxDAcc
            // 
            this.lblAuxDAcc.Text = "Aux D";
            this.lblAuxDAcc.Location = new System.Drawing.Point(16, 98);
            this.lblAuxDAcc.Name = "lblAuxDAcc";
            this.lblAuxDAcc.Size = new System.Drawing.Size(64, 16);
            this.lblAuxDAcc.TabIndex = 15;
            // 
            // numAuxDAccLimit
            // 
            this.numAuxDAccLimit.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numAuxDAccLimit.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numAuxDAccLimit.Location = new System.Drawing.Point(88, 96);
            this.numAuxDAccLimit.Name = "numAuxDAccLimit";
            this.numAuxDAccLimit.Size = new System.Drawing.Size(56, 20);
            this.numAuxDAccLimit.TabIndex = 16;
            // 
            // cboAuxDAccLimitBehave
            // 
            this.cboAuxDAccLimitBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuxDAccLimitBehave.Location = new System.Drawing.Point(152, 96);
            this.cboAuxDAccLimitBehave.Name = "cboAuxDAccLimitBehave";
            this.cboAuxDAccLimitBehave.Size = new System.Drawing.Size(104, 21);
            this.cboAuxDAccLimitBehave.TabIndex = 17;
            // 
            // cboAuxDAccResultBehave
            // 
            this.cboAuxDAccResultBehave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuxDAccResultBehave.Location = new System.Drawing.Point(264, 96);
            this.cboAuxDAccResultBehave.Name = "cboAuxDAccResultBehave";
            this.cboAuxDAccResultBehave.Size = new System.Drawing.Size(104, 21);
            this.cboAuxDAccResultBehave.TabIndex = 18;
            // 
            // chkAuxDAccDisconnect
            // 
            this.chkAuxDAccDisconnect.Text = "Aux D Acc Disconnect";
            this.chkAuxDAccDisconnect.Location = new System.Drawing.Point(88, 124);
            this.chkAuxDAccDisconnect.Name = "chkAuxDAccDisconnect";
            this.chkAuxDAccDisconnect.Size = new System.Drawing.Size(200, 20);
            this.chkAuxDAccDisconnect.TabIndex = 19;
            // 
            // lblAuxA
            // 
            this.lblAuxA.Text = "Aux A";
            this.lblAuxA.Location = new System.Drawing.Point(16, 22);
            this.lblAuxA.Name = "lblAuxA";
            this.lblAuxA.Size = new System.Drawing.Size(64, 16);
            this.lblAuxA.TabIndex = 20;
            // 
            // chkAuxAIsEvent
            // 
            this.chkAuxAIsEvent.Text = "Event";
            this.chkAuxAIsEvent.Location = new System.Drawing.Point(88, 20);
            this.chkAuxAIsEvent.Name = "chkAuxAIsEvent";
            this.chkAuxAIsEvent.Size = new System.Drawing.Size(64, 20);
            this.chkAuxAIsEvent.TabIndex = 21;
            // 
            // lblAuxAValue
            // 
            this.lblAuxAValue.Text = "Value";
            this.lblAuxAValue.Location = new System.Drawing.Point(160, 22);
            this.lblAuxAValue.Name = "lblAuxAValue";
            this.lblAuxAValue.Size = new System.Drawing.Size(40, 16);
            this.lblAuxAValue.TabIndex = 22;
            // 
            // numAuxAValue
            // 
            this.numAuxAValue.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numAuxAValue.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numAuxAValue.Location = new System.Drawing.Point(208, 20);
            this.numAuxAValue.Name = "numAuxAValue";
            this.numAuxAValue.Size = new System.Drawing.Size(56, 20);
            this.numAuxAValue.TabIndex = 23;
            // 
            // lblAuxB
            // 
            this.lblAuxB.Text = "Aux B";
            this.lblAuxB.Location = new System.Drawing.Point(16, 50);
            this.lblAuxB.Name = "lblAuxB";
            this.lblAuxB.Size = new System.Drawing.Size(64, 16);
            this.lblAuxB.TabIndex = 24;
            // 
            // chkAuxBIsEvent
            // 
            this.chkAuxBIsEvent.Text = "Event";
            this.chkAuxBIsEvent.Location = new System.Drawing.Point(88, 48);
            this.chkAuxBIsEvent.Name = "chkAuxBIsEvent";
            this.chkAuxBIsEvent.Size = new System.Drawing.Size(64, 20);
            this.chkAuxBIsEvent.TabIndex = 25;
            // 
            // lblAuxBValue
            // 
            this.lblAuxBValue.Text = "Value";
            this.lblAuxBValue.Location = new System.Drawing.Point(160, 50);
            this.lblAuxBValue.Name = "lblAuxBValue";
            this.lblAuxBValue.Size = new System.Drawing.Size(40, 16);
            this.lblAuxBValue.TabIndex = 26;
            // 
            // numAuxBValue
            // 
            this.numAuxBValue.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numAuxBValue.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numAuxBValue.Location = new System.Drawing.Point(208, 48);
            this.numAuxBValue.Name = "numAuxBValue";
            this.numAuxBValue.Size = new System.Drawing.Size(56, 20);
            this.numAuxBValue.TabIndex = 27;
            // 
            // lblAuxC
            // 
            this.lblAuxC.Text = "Aux C";
            this.lblAuxC.Location = new System.Drawing.Point(16, 78);
            this.lblAuxC.Name = "lblAuxC";
            this.lblAuxC.Size = new System.Drawing.Size(64, 16);
            this.lblAuxC.TabIndex = 28;
            // 
            // chkAuxCIsEvent
            // 
            this.chkAuxCIsEvent.Text = "Event";
            this.chkAuxCIsEvent.Location = new System.Drawing.Point(88, 76);
            this.chkAuxCIsEvent.Name = "chkAuxCIsEvent";
            this.chkAuxCIsEvent.Size = new System.Drawing.Size(64, 20);
            this.chkAuxCIsEvent.TabIndex = 29;
            // 
            // lblAuxCValue
            // 
            this.lblAuxCValue.Text = "Value";
            this.lblAuxCValue.Location = new System.Drawing.Point(160, 78);
            this.lblAuxCValue.Name = "lblAuxCValue";
            this.lblAuxCValue.Size = new System.Drawing.Size(40, 16);
            this.lblAuxCValue.TabIndex = 30;
            // 
            // numAuxCValue
            // 
            this.numAuxCValue.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numAuxCValue.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numAuxCValue.Location = new System.Drawing.Point(208, 76);
            this.numAuxCValue.Name = "numAuxCValue";
            this.numAuxCValue.Size = new System.Drawing.Size(56, 20);
            this.numAuxCValue.TabIndex = 31;
            // 
            // lblAuxD
            // 
            this.lblAuxD.Text = "Aux D";
            this.lblAuxD.Location = new System.Drawing.Point(16, 106);
            this.lblAuxD.Name = "lblAuxD";
            this.lblAuxD.Size = new System.Drawing.Size(64, 16);
            this.lblAuxD.TabIndex = 32;
            // 
            // chkAuxDIsEvent
            // 
            this.chkAuxDIsEvent.Text = "Event";
            this.chkAuxDIsEvent.Location = new System.Drawing.Point(88, 104);
            this.chkAuxDIsEvent.Name = "chkAuxDIsEvent";
            this.chkAuxDIsEvent.Size = new System.Drawing.Size(64, 20);
            this.chkAuxDIsEvent.TabIndex = 33;
            // 
            // lblAuxDValue
            // 
            this.lblAuxDValue.Text = "Value";
            this.lblAuxDValue.Location = new System.Drawing.Point(160, 106);
            this.lblAuxDValue.Name = "lblAuxDValue";
            this.lblAuxDValue.Size = new System.Drawing.Size(40, 16);
            this.lblAuxDValue.TabIndex = 34;
            // 
            // numAuxDValue
            // 
            this.numAuxDValue.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numAuxDValue.Maximum = new decimal(new int[] {127, 0, 0, 0});
            this.numAuxDValue.Location = new System.Drawing.Point(208, 104);
            this.numAuxDValue.Name = "numAuxDValue";
            this.numAuxDValue.Size = new System.Drawing.Size(56, 20);
            this.numAuxDValue.TabIndex = 35;
            // 
            // grpPattern
            // 
            this.grpPattern.Controls.Add(this.lblLastStep);
            this.grpPattern.Controls.Add(this.numLastStep);
            this.grpPattern.Controls.Add(this.chkResetOnPatternSelect);
            this.grpPattern.Location = new System.Drawing.Point(8, 8);
            this.grpPattern.Name = "grpPattern";
            this.grpPattern.Size = new System.Drawing.Size(384, 56);
            this.grpPattern.TabStop = false;
            this.grpPattern.Text = "Pattern";
            // 
            // grpAccumulators
            // 
            this.grpAccumulators.Controls.Add(this.lblLimit);
            this.grpAccumulators.Controls.Add(this.lblLimitBehave);
            this.grpAccumulators.Controls.Add(this.lblResultBehave);
            this.grpAccumulators.Controls.Add(this.lblNoteAcc);
            this.grpAccumulators.Controls.Add(this.numNoteAccLimit);
            this.grpAccumulators.Controls.Add(this.cboNoteAccLimitBehave);
            this.grpAccumulators.Controls.Add(this.cboNoteAccResultBehave);
            this.grpAccumulators.Controls.Add(this.lblVelocityAcc);
            this.grpAccumulators.Controls.Add(this.numVelocityAccLimit);
            this.grpAccumulators.Controls.Add(this.cboVelocityAccLimitBehave);
            this.grpAccumulators.Controls.Add(this.cboVelocityAccResultBehave);
            this.grpAccumulators.Controls.Add(this.lblAuxDAcc);
            this.grpAccumulators.Controls.Add(this.numAuxDAccLimit);
            this.grpAccumulators.Controls.Add(this.cboAuxDAccLimitBehave);
            this.grpAccumulators.Controls.Add(this.cboAuxDAccResultBehave);
            this.grpAccumulators.Controls.Add(this.chkAuxDAccDisconnect);
            this.grpAccumulators.Location = new System.Drawing.Point(8, 72);
            this.grpAccumulators.Name = "grpAccumulators";
            this.grpAccumulators.Size = new System.Drawing.Size(384, 152);
            this.grpAccumulators.TabStop = false;
            this.grpAccumulators.Text = "Accumulators";
            // 
            // grpAux
            // 
            this.grpAux.Controls.Add(this.lblAuxA);
            this.grpAux.Controls.Add(this.chkAuxAIsEvent);
            this.grpAux.Controls.Add(this.lblAuxAValue);
            this.grpAux.Controls.Add(this.numAuxAValue);
            this.grpAux.Controls.Add(this.lblAuxB);
            this.grpAux.Controls.Add(this.chkAuxBIsEvent);
            this.grpAux.Controls.Add(this.lblAuxBValue);
            this.grpAux.Controls.Add(this.numAuxBValue);
            this.grpAux.Controls.Add(this.lblAuxC);
            this.grpAux.Controls.Add(this.chkAuxCIsEvent);
            this.grpAux.Controls.Add(this.lblAuxCValue);
            this.grpAux.Controls.Add(this.numAuxCValue);
            this.grpAux.Controls.Add(this.lblAuxD);
            this.grpAux.Controls.Add(this.chkAuxDIsEvent);
            this.grpAux.Controls.Add(this.lblAuxDValue);
            this.grpAux.Controls.Add(this.numAuxDValue);
            this.grpAux.Location = new System.Drawing.Point(8, 232);
            this.grpAux.Name = "grpAux";
            this.grpAux.Size = new System.Drawing.Size(384, 132);
            this.grpAux.TabStop = false;
            this.grpAux.Text = "Aux";
            // 
            // btnSaveAndTx
            // 
            this.btnSaveAndTx.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSaveAndTx.Location = new System.Drawing.Point(120, 376);
            this.btnSaveAndTx.Name = "btnSaveAndTx";
            this.btnSaveAndTx.Size = new System.Drawing.Size(80, 24);
            this.btnSaveAndTx.TabIndex = 100;
            this.btnSaveAndTx.Text = "Save + TX";
            this.btnSaveAndTx.Click += new System.EventHandler(this.BtnSaveAndTxClick);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(216, 376);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 101;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(312, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // frmEditPatternConfiguration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 409);
            this.Controls.Add(this.grpPattern);
            this.Controls.Add(this.grpAccumulators);
            this.Controls.Add(this.grpAux);
            this.Controls.Add(this.btnSaveAndTx);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditPatternConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Pattern Configuration";
            this.Load += new System.EventHandler(this.FrmEditPatternConfigurationLoad);
            ((System.ComponentModel.ISupportInitialize)(this.numLastStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoteAccLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVelocityAccLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxDAccLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxAValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxBValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxCValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAuxDValue)).EndInit();
            this.grpPattern.ResumeLayout(false);
            this.grpAccumulators.ResumeLayout(false);
            this.grpAux.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.GroupBox grpPattern;
        private System.Windows.Forms.GroupBox grpAccumulators;
        private System.Windows.Forms.GroupBox grpAux;
        private System.Windows.Forms.Label lblLastStep;
        private System.Windows.Forms.NumericUpDown numLastStep;
        private System.Windows.Forms.CheckBox chkResetOnPatternSelect;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.Label lblLimitBehave;
        private System.Windows.Forms.Label lblResultBehave;
        private System.Windows.Forms.Label lblNoteAcc;
        private System.Windows.Forms.NumericUpDown numNoteAccLimit;
        private System.Windows.Forms.ComboBox cboNoteAccLimitBehave;
        private System.Windows.Forms.ComboBox cboNoteAccResultBehave;
        private System.Windows.Forms.Label lblVelocityAcc;
        private System.Windows.Forms.NumericUpDown numVelocityAccLimit;
        private System.Windows.Forms.ComboBox cboVelocityAccLimitBehave;
        private System.Windows.Forms.ComboBox cboVelocityAccResultBehave;
        private System.Windows.Forms.Label lblAuxDAcc;
        private System.Windows.Forms.NumericUpDown numAuxDAccLimit;
        private System.Windows.Forms.ComboBox cboAuxDAccLimitBehave;
        private System.Windows.Forms.ComboBox cboAuxDAccResultBehave;
        private System.Windows.Forms.CheckBox chkAuxDAccDisconnect;
        private System.Windows.Forms.Label lblAuxA;
        private System.Windows.Forms.CheckBox chkAuxAIsEvent;
        private System.Windows.Forms.Label lblAuxAValue;
        private System.Windows.Forms.NumericUpDown numAuxAValue;
        private System.Windows.Forms.Label lblAuxB;
        private System.Windows.Forms.CheckBox chkAuxBIsEvent;
        private System.Windows.Forms.Label lblAuxBValue;
        private System.Windows.Forms.NumericUpDown numAuxBValue;
        private System.Windows.Forms.Label lblAuxC;
        private System.Windows.Forms.CheckBox chkAuxCIsEvent;
        private System.Windows.Forms.Label lblAuxCValue;
        private System.Windows.Forms.NumericUpDown numAuxCValue;
        private System.Windows.Forms.Label lblAuxD;
        private System.Windows.Forms.CheckBox chkAuxDIsEvent;
        private System.Windows.Forms.Label lblAuxDValue;
        private System.Windows.Forms.NumericUpDown numAuxDValue;
        private System.Windows.Forms.Button btnSaveAndTx;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
