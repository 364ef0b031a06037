namespace P3Tools
{
    partial class frmEditP3Configuration {
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkDisableAllNotesOff = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkQuickPtnSelect = new System.Windows.Forms.CheckBox();
            this.chkAutoSaveEdits = new System.Windows.Forms.CheckBox();
            this.chkApplyFtsToThru = new System.Windows.Forms.CheckBox();
            this.chkStartOnContinueMsg = new System.Windows.Forms.CheckBox();
            this.txtDebug = new System.Windows.Forms.TextBox();
            this.chkPatternEditRecMidiThru = new System.Windows.Forms.CheckBox();
            this.cboUkrrLow = new System.Windows.Forms.ComboBox();
            this.chkLockBtempo = new System.Windows.Forms.CheckBox();
            this.chkSafeStop = new System.Windows.Forms.CheckBox();
            this.cboUkrrHigh = new System.Windows.Forms.ComboBox();
            this.chkHoldChainMute = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.cboLkrrLow = new System.Windows.Forms.ComboBox();
            this.chkRedirCCsToRec = new System.Windows.Forms.CheckBox();
            this.chkTxMidiClock = new System.Windows.Forms.CheckBox();
            this.grdMidiChnls = new SourceGrid2.Grid();
            this.cboLkrrHigh = new System.Windows.Forms.ComboBox();
            this.btnSaveAndTx = new System.Windows.Forms.Button();
            this.chkSendBpgmOnRun = new System.Windows.Forms.CheckBox();
            this.chkRecNoteOverdub = new System.Windows.Forms.CheckBox();
            this.cboThruChnl = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAuxEditSetsOn = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkNoteNumbers = new System.Windows.Forms.CheckBox();
            this.chkTxRemoteCtrl = new System.Windows.Forms.CheckBox();
            this.grpMidiChannels = new System.Windows.Forms.GroupBox();
            this.chkRxRemoteCtrl = new System.Windows.Forms.CheckBox();
            this.chkRecApplyFtsToThru = new System.Windows.Forms.CheckBox();
            this.chkMidiChansPerBank = new System.Windows.Forms.CheckBox();
            this.chkEnableMixer = new System.Windows.Forms.CheckBox();
            this.chkPlayModeRecMidiThru = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkRecTieOverlapNotes = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkStickyKeys = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkResetOnNewGroup = new System.Windows.Forms.CheckBox();
            this.grpMidiChannels.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDisableAllNotesOff
            // 
            this.chkDisableAllNotesOff.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDisableAllNotesOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDisableAllNotesOff.Location = new System.Drawing.Point(176, 160);
            this.chkDisableAllNotesOff.Name = "chkDisableAllNotesOff";
            this.chkDisableAllNotesOff.Size = new System.Drawing.Size(144, 16);
            this.chkDisableAllNotesOff.TabIndex = 84;
            this.chkDisableAllNotesOff.Text = "Disable All Notes Off";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(634, 621);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 162;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // chkQuickPtnSelect
            // 
            this.chkQuickPtnSelect.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkQuickPtnSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkQuickPtnSelect.Location = new System.Drawing.Point(8, 16);
            this.chkQuickPtnSelect.Name = "chkQuickPtnSelect";
            this.chkQuickPtnSelect.Size = new System.Drawing.Size(144, 16);
            this.chkQuickPtnSelect.TabIndex = 71;
            this.chkQuickPtnSelect.Text = "Quick Pattern Select";
            // 
            // chkAutoSaveEdits
            // 
            this.chkAutoSaveEdits.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoSaveEdits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkAutoSaveEdits.Location = new System.Drawing.Point(176, 40);
            this.chkAutoSaveEdits.Name = "chkAutoSaveEdits";
            this.chkAutoSaveEdits.Size = new System.Drawing.Size(144, 16);
            this.chkAutoSaveEdits.TabIndex = 80;
            this.chkAutoSaveEdits.Text = "Auto Save Edits";
            // 
            // chkApplyFtsToThru
            // 
            this.chkApplyFtsToThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkApplyFtsToThru.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkApplyFtsToThru.Location = new System.Drawing.Point(176, 16);
            this.chkApplyFtsToThru.Name = "chkApplyFtsToThru";
            this.chkApplyFtsToThru.Size = new System.Drawing.Size(144, 16);
            this.chkApplyFtsToThru.TabIndex = 15;
            this.chkApplyFtsToThru.Text = "FTS To Thru Notes";
            // 
            // chkStartOnContinueMsg
            // 
            this.chkStartOnContinueMsg.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkStartOnContinueMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkStartOnContinueMsg.Location = new System.Drawing.Point(8, 136);
            this.chkStartOnContinueMsg.Name = "chkStartOnContinueMsg";
            this.chkStartOnContinueMsg.Size = new System.Drawing.Size(144, 16);
            this.chkStartOnContinueMsg.TabIndex = 76;
            this.chkStartOnContinueMsg.Text = "Start On Continue Msg";
            // 
            // txtDebug
            // 
            this.txtDebug.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | 
            System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.txtDebug.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDebug.Location = new System.Drawing.Point(8, 608);
            this.txtDebug.Multiline = true;
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.Size = new System.Drawing.Size(362, 48);
            this.txtDebug.TabIndex = 140;
            this.txtDebug.Text = "";
            this.txtDebug.Visible = false;
            // 
            // chkPatternEditRecMidiThru
            // 
            this.chkPatternEditRecMidiThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPatternEditRecMidiThru.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkPatternEditRecMidiThru.Location = new System.Drawing.Point(8, 40);
            this.chkPatternEditRecMidiThru.Name = "chkPatternEditRecMidiThru";
            this.chkPatternEditRecMidiThru.Size = new System.Drawing.Size(152, 16);
            this.chkPatternEditRecMidiThru.TabIndex = 32;
            this.chkPatternEditRecMidiThru.Text = "Pattern Edit Midi Thru";
            // 
            // cboUkrrLow
            // 
            this.cboUkrrLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUkrrLow.Location = new System.Drawing.Point(80, 16);
            this.cboUkrrLow.Name = "cboUkrrLow";
            this.cboUkrrLow.Size = new System.Drawing.Size(64, 21);
            this.cboUkrrLow.TabIndex = 92;
            this.cboUkrrLow.SelectedIndexChanged += new System.EventHandler(this.CboUkrrLowSelectedIndexChanged);
            // 
            // chkLockBtempo
            // 
            this.chkLockBtempo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLockBtempo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkLockBtempo.Location = new System.Drawing.Point(8, 112);
            this.chkLockBtempo.Name = "chkLockBtempo";
            this.chkLockBtempo.Size = new System.Drawing.Size(144, 16);
            this.chkLockBtempo.TabIndex = 75;
            this.chkLockBtempo.Text = "Lock Bank Tempo";
            // 
            // chkSafeStop
            // 
            this.chkSafeStop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSafeStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSafeStop.Location = new System.Drawing.Point(8, 40);
            this.chkSafeStop.Name = "chkSafeStop";
            this.chkSafeStop.Size = new System.Drawing.Size(152, 16);
            this.chkSafeStop.TabIndex = 12;
            this.chkSafeStop.Text = "Safe Stop";
            // 
            // cboUkrrHigh
            // 
            this.cboUkrrHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUkrrHigh.Location = new System.Drawing.Point(176, 16);
            this.cboUkrrHigh.Name = "cboUkrrHigh";
            this.cboUkrrHigh.Size = new System.Drawing.Size(64, 21);
            this.cboUkrrHigh.TabIndex = 94;
            this.cboUkrrHigh.SelectedIndexChanged += new System.EventHandler(this.CboUkrrHighSelectedIndexChanged);
            // 
            // chkHoldChainMute
            // 
            this.chkHoldChainMute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHoldChainMute.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkHoldChainMute.Location = new System.Drawing.Point(8, 40);
            this.chkHoldChainMute.Name = "chkHoldChainMute";
            this.chkHoldChainMute.Size = new System.Drawing.Size(144, 16);
            this.chkHoldChainMute.TabIndex = 72;
            this.chkHoldChainMute.Text = "Hold Chain Mute";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(538, 621);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 161;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // cboLkrrLow
            // 
            this.cboLkrrLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLkrrLow.Location = new System.Drawing.Point(80, 48);
            this.cboLkrrLow.Name = "cboLkrrLow";
            this.cboLkrrLow.Size = new System.Drawing.Size(64, 21);
            this.cboLkrrLow.TabIndex = 97;
            this.cboLkrrLow.SelectedIndexChanged += new System.EventHandler(this.CboLkrrLowSelectedIndexChanged);
            // 
            // chkRedirCCsToRec
            // 
            this.chkRedirCCsToRec.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRedirCCsToRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRedirCCsToRec.Location = new System.Drawing.Point(8, 160);
            this.chkRedirCCsToRec.Name = "chkRedirCCsToRec";
            this.chkRedirCCsToRec.Size = new System.Drawing.Size(144, 16);
            this.chkRedirCCsToRec.TabIndex = 77;
            this.chkRedirCCsToRec.Text = "Redir CCs to Rec Chan";
            // 
            // chkTxMidiClock
            // 
            this.chkTxMidiClock.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTxMidiClock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTxMidiClock.Location = new System.Drawing.Point(8, 16);
            this.chkTxMidiClock.Name = "chkTxMidiClock";
            this.chkTxMidiClock.Size = new System.Drawing.Size(152, 16);
            this.chkTxMidiClock.TabIndex = 11;
            this.chkTxMidiClock.Text = "TX Midi Clock";
            // 
            // grdMidiChnls
            // 
            this.grdMidiChnls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMidiChnls.AutoSizeMinHeight = 10;
            this.grdMidiChnls.AutoSizeMinWidth = 10;
            this.grdMidiChnls.AutoStretchColumnsToFitWidth = false;
            this.grdMidiChnls.AutoStretchRowsToFitHeight = false;
            this.grdMidiChnls.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
            this.grdMidiChnls.CustomSort = false;
            this.grdMidiChnls.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.grdMidiChnls.GridToolTipActive = true;
            this.grdMidiChnls.Location = new System.Drawing.Point(16, 20);
            this.grdMidiChnls.Name = "grdMidiChnls";
            this.grdMidiChnls.Size = new System.Drawing.Size(674, 292);
            this.grdMidiChnls.SpecialKeys = ((SourceGrid2.GridSpecialKeys)((((((((((SourceGrid2.GridSpecialKeys.Ctrl_C | SourceGrid2.GridSpecialKeys.Ctrl_V) 
            | SourceGrid2.GridSpecialKeys.Ctrl_X) 
            | SourceGrid2.GridSpecialKeys.Delete) 
            | SourceGrid2.GridSpecialKeys.Arrows) 
            | SourceGrid2.GridSpecialKeys.Tab) 
            | SourceGrid2.GridSpecialKeys.PageDownUp) 
            | SourceGrid2.GridSpecialKeys.Enter) 
            | SourceGrid2.GridSpecialKeys.Escape) 
            | SourceGrid2.GridSpecialKeys.Control) 
            | SourceGrid2.GridSpecialKeys.Shift));
            this.grdMidiChnls.TabIndex = 301;
            this.grdMidiChnls.TabStop = true;
            // 
            // cboLkrrHigh
            // 
            this.cboLkrrHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLkrrHigh.Location = new System.Drawing.Point(176, 48);
            this.cboLkrrHigh.Name = "cboLkrrHigh";
            this.cboLkrrHigh.Size = new System.Drawing.Size(64, 21);
            this.cboLkrrHigh.TabIndex = 99;
            this.cboLkrrHigh.SelectedIndexChanged += new System.EventHandler(this.CboLkrrHighSelectedIndexChanged);
            // 
            // btnSaveAndTx
            // 
            this.btnSaveAndTx.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnSaveAndTx.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSaveAndTx.Location = new System.Drawing.Point(442, 621);
            this.btnSaveAndTx.Name = "btnSaveAndTx";
            this.btnSaveAndTx.Size = new System.Drawing.Size(80, 24);
            this.btnSaveAndTx.TabIndex = 160;
            this.btnSaveAndTx.Text = "Save + TX";
            this.btnSaveAndTx.Click += new System.EventHandler(this.BtnSaveAndTxClick);
            // 
            // chkSendBpgmOnRun
            // 
            this.chkSendBpgmOnRun.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSendBpgmOnRun.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSendBpgmOnRun.Location = new System.Drawing.Point(8, 88);
            this.chkSendBpgmOnRun.Name = "chkSendBpgmOnRun";
            this.chkSendBpgmOnRun.Size = new System.Drawing.Size(144, 16);
            this.chkSendBpgmOnRun.TabIndex = 74;
            this.chkSendBpgmOnRun.Text = "Send BPGM On Run";
            // 
            // chkRecNoteOverdub
            // 
            this.chkRecNoteOverdub.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRecNoteOverdub.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRecNoteOverdub.Location = new System.Drawing.Point(200, 40);
            this.chkRecNoteOverdub.Name = "chkRecNoteOverdub";
            this.chkRecNoteOverdub.Size = new System.Drawing.Size(152, 16);
            this.chkRecNoteOverdub.TabIndex = 35;
            this.chkRecNoteOverdub.Text = "Note Overdub";
            // 
            // cboThruChnl
            // 
            this.cboThruChnl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThruChnl.Location = new System.Drawing.Point(288, 16);
            this.cboThruChnl.Name = "cboThruChnl";
            this.cboThruChnl.Size = new System.Drawing.Size(64, 21);
            this.cboThruChnl.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(152, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 16);
            this.label5.TabIndex = 73;
            this.label5.Text = "To";
            // 
            // chkAuxEditSetsOn
            // 
            this.chkAuxEditSetsOn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAuxEditSetsOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkAuxEditSetsOn.Location = new System.Drawing.Point(8, 64);
            this.chkAuxEditSetsOn.Name = "chkAuxEditSetsOn";
            this.chkAuxEditSetsOn.Size = new System.Drawing.Size(144, 16);
            this.chkAuxEditSetsOn.TabIndex = 73;
            this.chkAuxEditSetsOn.Text = "Aux Edit Sets On";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(248, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 95;
            this.label7.Text = "Inclusive";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(200, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Thru Channel";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 16);
            this.label2.TabIndex = 91;
            this.label2.Text = "Upper Range";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 96;
            this.label3.Text = "Note Range";
            // 
            // chkNoteNumbers
            // 
            this.chkNoteNumbers.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNoteNumbers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoteNumbers.Location = new System.Drawing.Point(176, 88);
            this.chkNoteNumbers.Name = "chkNoteNumbers";
            this.chkNoteNumbers.Size = new System.Drawing.Size(144, 16);
            this.chkNoteNumbers.TabIndex = 79;
            this.chkNoteNumbers.Text = "Display Note Numbers";
            // 
            // chkTxRemoteCtrl
            // 
            this.chkTxRemoteCtrl.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTxRemoteCtrl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTxRemoteCtrl.Location = new System.Drawing.Point(176, 112);
            this.chkTxRemoteCtrl.Name = "chkTxRemoteCtrl";
            this.chkTxRemoteCtrl.Size = new System.Drawing.Size(144, 16);
            this.chkTxRemoteCtrl.TabIndex = 82;
            this.chkTxRemoteCtrl.Text = "TX Remote Control";
            // 
            // grpMidiChannels
            // 
            this.grpMidiChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMidiChannels.Controls.Add(this.grdMidiChnls);
            this.grpMidiChannels.Location = new System.Drawing.Point(8, 280);
            this.grpMidiChannels.Name = "grpMidiChannels";
            this.grpMidiChannels.Size = new System.Drawing.Size(706, 328);
            this.grpMidiChannels.TabIndex = 300;
            this.grpMidiChannels.TabStop = false;
            this.grpMidiChannels.Text = "Midi Channels";
            // 
            // chkRxRemoteCtrl
            // 
            this.chkRxRemoteCtrl.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRxRemoteCtrl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRxRemoteCtrl.Location = new System.Drawing.Point(176, 136);
            this.chkRxRemoteCtrl.Name = "chkRxRemoteCtrl";
            this.chkRxRemoteCtrl.Size = new System.Drawing.Size(144, 16);
            this.chkRxRemoteCtrl.TabIndex = 83;
            this.chkRxRemoteCtrl.Text = "RX Remote Control";
            // 
            // chkRecApplyFtsToThru
            // 
            this.chkRecApplyFtsToThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRecApplyFtsToThru.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRecApplyFtsToThru.Location = new System.Drawing.Point(200, 16);
            this.chkRecApplyFtsToThru.Name = "chkRecApplyFtsToThru";
            this.chkRecApplyFtsToThru.Size = new System.Drawing.Size(152, 16);
            this.chkRecApplyFtsToThru.TabIndex = 34;
            this.chkRecApplyFtsToThru.Text = "FTS To Thru Notes";
            // 
            // chkMidiChansPerBank
            // 
            this.chkMidiChansPerBank.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMidiChansPerBank.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkMidiChansPerBank.Location = new System.Drawing.Point(8, 184);
            this.chkMidiChansPerBank.Name = "chkMidiChansPerBank";
            this.chkMidiChansPerBank.Size = new System.Drawing.Size(144, 16);
            this.chkMidiChansPerBank.TabIndex = 78;
            this.chkMidiChansPerBank.Text = "Midi Channels Per Bank";
            // 
            // chkEnableMixer
            // 
            this.chkEnableMixer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEnableMixer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEnableMixer.Location = new System.Drawing.Point(176, 64);
            this.chkEnableMixer.Name = "chkEnableMixer";
            this.chkEnableMixer.Size = new System.Drawing.Size(144, 16);
            this.chkEnableMixer.TabIndex = 81;
            this.chkEnableMixer.Text = "Enable Mixer";
            // 
            // chkPlayModeRecMidiThru
            // 
            this.chkPlayModeRecMidiThru.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPlayModeRecMidiThru.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkPlayModeRecMidiThru.Location = new System.Drawing.Point(8, 16);
            this.chkPlayModeRecMidiThru.Name = "chkPlayModeRecMidiThru";
            this.chkPlayModeRecMidiThru.Size = new System.Drawing.Size(152, 16);
            this.chkPlayModeRecMidiThru.TabIndex = 31;
            this.chkPlayModeRecMidiThru.Text = "Play Mode Midi Thru";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkResetOnNewGroup);
            this.groupBox2.ForeColor = System.Drawing.Color.DarkViolet;
            this.groupBox2.Location = new System.Drawing.Point(384, 224);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 48);
            this.groupBox2.TabIndex = 50;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Arpeggio Settings";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkStickyKeys);
            this.groupBox3.Controls.Add(this.chkDisableAllNotesOff);
            this.groupBox3.Controls.Add(this.chkRxRemoteCtrl);
            this.groupBox3.Controls.Add(this.chkTxRemoteCtrl);
            this.groupBox3.Controls.Add(this.chkEnableMixer);
            this.groupBox3.Controls.Add(this.chkAutoSaveEdits);
            this.groupBox3.Controls.Add(this.chkNoteNumbers);
            this.groupBox3.Controls.Add(this.chkMidiChansPerBank);			
            this.groupBox3.Controls.Add(this.chkRedirCCsToRec);
            this.groupBox3.Controls.Add(this.chkStartOnContinueMsg);
            this.groupBox3.Controls.Add(this.chkLockBtempo);
            this.groupBox3.Controls.Add(this.chkSendBpgmOnRun);
            this.groupBox3.Controls.Add(this.chkAuxEditSetsOn);
            this.groupBox3.Controls.Add(this.chkHoldChainMute);
            this.groupBox3.Controls.Add(this.chkQuickPtnSelect);
            this.groupBox3.Controls.Add(this.chkApplyFtsToThru);
            this.groupBox3.ForeColor = System.Drawing.Color.Crimson;
            this.groupBox3.Location = new System.Drawing.Point(384, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(328, 208);
            this.groupBox3.TabIndex = 70;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "User Settings";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkTxMidiClock);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.cboThruChnl);
            this.groupBox4.Controls.Add(this.chkSafeStop);
            this.groupBox4.ForeColor = System.Drawing.Color.Blue;
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(360, 64);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Misc Settings";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkPatternEditRecMidiThru);
            this.groupBox5.Controls.Add(this.chkRecApplyFtsToThru);
            this.groupBox5.Controls.Add(this.chkRecNoteOverdub);
            this.groupBox5.Controls.Add(this.chkRecTieOverlapNotes);
            this.groupBox5.Controls.Add(this.chkPlayModeRecMidiThru);
            this.groupBox5.ForeColor = System.Drawing.Color.Chocolate;
            this.groupBox5.Location = new System.Drawing.Point(8, 80);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(360, 104);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Record Settings";
            // 
            // chkRecTieOverlapNotes
            // 
            this.chkRecTieOverlapNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRecTieOverlapNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRecTieOverlapNotes.Location = new System.Drawing.Point(8, 64);
            this.chkRecTieOverlapNotes.Name = "chkRecTieOverlapNotes";
            this.chkRecTieOverlapNotes.Size = new System.Drawing.Size(152, 16);
            this.chkRecTieOverlapNotes.TabIndex = 33;
            this.chkRecTieOverlapNotes.Text = "Tie Overlapped Notes";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(152, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 16);
            this.label4.TabIndex = 98;
            this.label4.Text = "To";
            // 
            // chkStickyKeys
            // 
            this.chkStickyKeys.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkStickyKeys.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkStickyKeys.Location = new System.Drawing.Point(176, 184);
            this.chkStickyKeys.Name = "chkStickyKeys";
            this.chkStickyKeys.Size = new System.Drawing.Size(144, 16);
            this.chkStickyKeys.TabIndex = 85;
            this.chkStickyKeys.Text = "Sticky Keys";
			// 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(248, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 100;
            this.label6.Text = "Inclusive";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cboUkrrHigh);
            this.groupBox1.Controls.Add(this.cboLkrrHigh);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboUkrrLow);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboLkrrLow);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.ForeColor = System.Drawing.Color.Green;
            this.groupBox1.Location = new System.Drawing.Point(8, 192);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 80);
            this.groupBox1.TabIndex = 90;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Randomizer Settings";
            // 
            // chkResetOnNewGroup
            // 
            this.chkResetOnNewGroup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkResetOnNewGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkResetOnNewGroup.Location = new System.Drawing.Point(8, 16);
            this.chkResetOnNewGroup.Name = "chkResetOnNewGroup";
            this.chkResetOnNewGroup.Size = new System.Drawing.Size(152, 16);
            this.chkResetOnNewGroup.TabIndex = 51;
            this.chkResetOnNewGroup.Text = "Reset On New Group";
            //
            // frmEditP3Configuration AutoScale, Size, Text and Events
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(722, 658);
            this.Controls.Add(this.btnSaveAndTx);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpMidiChannels);
            this.Controls.Add(this.txtDebug);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditP3Configuration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit P3 Configuration";
            this.Load += new System.EventHandler(this.FrmEditP3ConfigurationLoad);
            this.grpMidiChannels.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.CheckBox chkResetOnNewGroup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;		
        private System.Windows.Forms.CheckBox chkStickyKeys;
        private System.Windows.Forms.Label label4;		
        private System.Windows.Forms.CheckBox chkRecTieOverlapNotes;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkPlayModeRecMidiThru;
        private System.Windows.Forms.CheckBox chkEnableMixer;
        private System.Windows.Forms.CheckBox chkMidiChansPerBank;		
        private System.Windows.Forms.CheckBox chkRecApplyFtsToThru;
        private System.Windows.Forms.CheckBox chkRxRemoteCtrl;
        private System.Windows.Forms.GroupBox grpMidiChannels;
        private System.Windows.Forms.CheckBox chkTxRemoteCtrl;
        private System.Windows.Forms.CheckBox chkNoteNumbers;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;		
        private System.Windows.Forms.CheckBox chkAuxEditSetsOn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboThruChnl;
        private System.Windows.Forms.CheckBox chkRecNoteOverdub;
        private System.Windows.Forms.CheckBox chkSendBpgmOnRun;
        private System.Windows.Forms.Button btnSaveAndTx;
        private System.Windows.Forms.ComboBox cboLkrrHigh;
        private SourceGrid2.Grid grdMidiChnls;
        private System.Windows.Forms.CheckBox chkTxMidiClock;
        private System.Windows.Forms.CheckBox chkRedirCCsToRec;
        private System.Windows.Forms.ComboBox cboLkrrLow;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkHoldChainMute;
        private System.Windows.Forms.ComboBox cboUkrrHigh;
        private System.Windows.Forms.CheckBox chkSafeStop;
        private System.Windows.Forms.CheckBox chkLockBtempo;
        private System.Windows.Forms.ComboBox cboUkrrLow;
        private System.Windows.Forms.CheckBox chkPatternEditRecMidiThru;
        private System.Windows.Forms.TextBox txtDebug;
        private System.Windows.Forms.CheckBox chkStartOnContinueMsg;
        private System.Windows.Forms.CheckBox chkApplyFtsToThru;
        private System.Windows.Forms.CheckBox chkAutoSaveEdits;
        private System.Windows.Forms.CheckBox chkQuickPtnSelect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkDisableAllNotesOff;
    }
}
