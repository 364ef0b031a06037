/*
 * Edits a P3Config object that the caller hands in through Config, which must be set before the
 * form loads because the Load path reads it at once. On Load the decoded bytes are written as hex
 * into the hidden debug box, then every setting is copied into checkboxes, combo boxes and a
 * channel grid. Both save buttons copy the controls back into that same object and close, while
 * Cancel closes without writing. The caller can tell the buttons apart by the DialogResult each
 * one carries: Cancel, OK or Yes.
 */
using System;
using System.Windows.Forms;

using P3Tools.P3;
using P3Tools.Misc;
using SourceGrid2.Cells.Real;
using SourceGrid2.DataModels;
using SourceGrid2.BehaviorModels;
using SourceLibrary.Windows.Forms;

namespace P3Tools {
	public partial class frmEditP3Configuration : Form {
		public frmEditP3Configuration() {
            InitializeComponent();
		}
        /// <summary>
        /// Shared by every method below. It is a reference type, so saving changes the caller's
        /// object directly.
        /// </summary>
        P3Config m_Cfg = null;
        public P3Config Config { set { m_Cfg = value; } }
        
        /// <summary>
        /// Writes the bytes as uppercase hex, 16 per line. Each full line is preceded by CRLF, so
        /// the text begins with a line break. With 20 bytes you get CRLF, then 16 pairs, then CRLF,
        /// then the last 4 pairs.
        /// </summary>
        private void DumpConfig() {
            txtDebug.Text = "";
            string row = "";
            int ctr = 0;
            foreach (byte b in m_Cfg.DecodedDataBytes) {
                row += " " + b.ToString("X2");
                // Trim strips the leading space added in front of a line's first byte, so a line
                // reads "01 AB" and not " 01 AB".
                row = row.Trim();
                ctr++;
                if(ctr == 16) 
                { 
                    txtDebug.Text += "\r\n" + row; 
                    ctr = 0;
                    row = "";
                }
            }
            // Puts any partial last line on its own line, unless no full line came before it.
            if(txtDebug.Text != "") txtDebug.Text += "\r\n";
            txtDebug.Text += row;
        }
        /// <summary>
        /// Builds the bank-by-track channel grid. Row 0 holds the headers. Column 0 holds a button
        /// labelled with the bank number. Columns 1 to NUM_OF_PHYSICAL_TRACKS hold the track
        /// channels. Column 9 holds the PGM channel. The grid shows each channel one higher than it
        /// is stored.
        /// </summary>
        private void RenderMidiChannels() {
            //Clean up grid
            for (int r = 0; r < grdMidiChnls.Rows.Count; r++) {
                for (int c = 0; c < grdMidiChnls.Columns.Count; c++) {
                    grdMidiChnls.RemoveCell(r, c);
                }
            }
            //Initialize Grid
            grdMidiChnls.RowsCount = 13;
            grdMidiChnls.ColumnsCount = 10;
            grdMidiChnls.FixedRows = 1;
            grdMidiChnls.FixedColumns = 1;

            SourceGrid2.VisualModels.Header header = (SourceGrid2.VisualModels.Header)SourceGrid2.VisualModels.Header.ColumnHeader.Clone(false);
            grdMidiChnls.Selection.SelectionMode = SourceGrid2.GridSelectionMode.Row;
            grdMidiChnls.AutoStretchColumnsToFitWidth = true;
            grdMidiChnls.Columns[0].AutoSizeMode = SourceGrid2.AutoSizeMode.EnableStretch;

            //Draw Header Row
            grdMidiChnls[0, 0] = new SourceGrid2.Cells.Real.ColumnHeader("", header, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            grdMidiChnls.Columns[0].Width = 50;
            for (int i = 0; i < Consts.NUM_OF_PHYSICAL_TRACKS; i++) {
                grdMidiChnls[0, i + 1] = new SourceGrid2.Cells.Real.ColumnHeader((i + 1).ToString(), header, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
                grdMidiChnls.Columns[i + 1].Width = 50;
            }

            grdMidiChnls[0, 9] = new SourceGrid2.Cells.Real.ColumnHeader("PGM", header, SourceGrid2.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            grdMidiChnls.Columns[9].Width = 50;
            
            // One numeric editor is shared by all channel cells. It accepts only whole numbers
            // from 1 to 16 and refuses an empty value.
            EditorTextBoxNumeric num = new EditorTextBoxNumeric(typeof(int));
            num.NumericCharStyle = NumericCharStyle.None;
            num.MinimumValue = 1;
            num.MaximumValue = 16;
            num.AllowNull = false;

            //Draw Content Grid
            for (int r = 0; r < Consts.MAX_NUM_OF_LOGICAL_BANKS; r++) {
                grdMidiChnls[r + 1, 0] = new SourceGrid2.Cells.Real.Button((r + 1).ToString());
                for (int c = 0; c < Consts.NUM_OF_PHYSICAL_TRACKS; c++) {
                    // A stored channel of 0 shows as 1, and 15 shows as 16.
                    grdMidiChnls[r + 1, c + 1] = new Cell(m_Cfg.GetMidiChannel(r, c) + 1, num);

                }
                // The PGM column reads and writes track index 8 of the bank's channel table. That
                // index is fixed and does not depend on the loop bound.
                grdMidiChnls[r + 1, 9] = new Cell(m_Cfg.GetMidiChannel(r, 8) + 1, num);
            }

            //Set up behavior
            grdMidiChnls.Selection.EnableMultiSelection = false;
            grdMidiChnls.AutoStretchColumnsToFitWidth = true;
            grdMidiChnls.Columns[0].AutoSizeMode = SourceGrid2.AutoSizeMode.EnableStretch;
            grdMidiChnls.AutoSize();
        }
        /// <summary>
        /// Does the reverse of RenderMidiChannels for every bank row. Each cell value has 1 taken
        /// off before it is stored, so a displayed 16 is stored as 15. Because of the editor's
        /// limits the stored byte is 0 to 15.
        /// </summary>
        private void SaveMidiChannels() {
            byte ch = 0;
            for (int r = 0; r < Consts.MAX_NUM_OF_LOGICAL_BANKS; r++) {
                for (int c = 0; c < Consts.NUM_OF_PHYSICAL_TRACKS; c++) {
                    ch = (byte)(Convert.ToInt32(grdMidiChnls[r + 1, c + 1].Value) - 1);
                    m_Cfg.SetMidiChannel(r, c, ch);
                }
                ch = (byte)(Convert.ToInt32(grdMidiChnls[r + 1, 9].Value) - 1);
                m_Cfg.SetMidiChannel(r, 8, ch);
            }
        }
        /// <summary>
        /// Copies each config field into its control and finishes with the grid. The thru channel's
        /// stored value is used directly as the combo index.
        /// </summary>
        private void RenderConfig() {
            chkSafeStop.Checked = m_Cfg.SafeStop;
            chkTxMidiClock.Checked = m_Cfg.TxMidiClock;

            cboThruChnl.Items.Clear();
            cboThruChnl.Items.AddRange(P3Config.GetStringsForThruChnl());
            cboThruChnl.SelectedIndex = m_Cfg.ThruChannel;

            chkApplyFtsToThru.Checked = m_Cfg.ApplyFtsToThruNotes;
            chkQuickPtnSelect.Checked = m_Cfg.QuickPatternSelect;

            chkHoldChainMute.Checked = m_Cfg.HoldChainMute;
            chkAuxEditSetsOn.Checked = m_Cfg.AuxEditSetsOn;
            chkSendBpgmOnRun.Checked = m_Cfg.SendBpgmOnRun;
            chkLockBtempo.Checked = m_Cfg.LockBtempo;
            chkStartOnContinueMsg.Checked = m_Cfg.StartOnContinueMsg;
            chkRedirCCsToRec.Checked = m_Cfg.RedirCCsToRec;
            chkMidiChansPerBank.Checked = m_Cfg.MidiChansPerBank;
            chkResetOnNewGroup.Checked = m_Cfg.ResetOnNewGroup;
            chkPlayModeRecMidiThru.Checked = m_Cfg.PlayModeRecMidiThru;
            chkPatternEditRecMidiThru.Checked = m_Cfg.PatternEditRecMidiThru;
            chkRecTieOverlapNotes.Checked = m_Cfg.RecTieOverlapNotes;
            chkRecApplyFtsToThru.Checked = m_Cfg.RecApplyFtsToThruNotes;
            chkRecNoteOverdub.Checked = m_Cfg.RecNoteOverdub;
            chkNoteNumbers.Checked = m_Cfg.NoteNumbers;
            chkAutoSaveEdits.Checked = m_Cfg.AutoSaveEdits;
            chkEnableMixer.Checked = m_Cfg.EnableMixer;
            chkTxRemoteCtrl.Checked = m_Cfg.TxRemoteCtrl;
            chkRxRemoteCtrl.Checked = m_Cfg.RxRemoteCtrl;

            chkDisableAllNotesOff.Checked = m_Cfg.DisableAllNotesOff;
            chkStickyKeys.Checked = m_Cfg.StickKeys;

            // Setting SelectedIndex here fires the low/high handlers while the partner combo is
            // still empty. The partner's index assignment then fails, and the handler's catch
            // swallows that error.
            cboLkrrLow.Items.AddRange(MidiUtilities.GetNoteStringsForMidiNoteNums(0, " - "));
            cboLkrrLow.SelectedIndex = m_Cfg.RandomizerNoteBase;
            cboLkrrHigh.Items.AddRange(MidiUtilities.GetNoteStringsForMidiNoteNums(0, " - "));
            // The high combo shows base plus range. For example, base 36 and range 24 select index
            // 60.
            cboLkrrHigh.SelectedIndex = m_Cfg.RandomizerNoteBase + m_Cfg.RandomizerNoteRange;

            cboUkrrLow.Items.AddRange(MidiUtilities.GetStringsForMidiCtrlValues());
            cboUkrrLow.SelectedIndex = m_Cfg.RandomizerCtrlBase;
            cboUkrrHigh.Items.AddRange(MidiUtilities.GetStringsForMidiCtrlValues());
            cboUkrrHigh.SelectedIndex = m_Cfg.RandomizerCtrlBase + m_Cfg.RandomizerCtrlRange;

            RenderMidiChannels();
        }
        /// <summary>
        /// Writes every control back into m_Cfg and then the channel grid. Each randomizer range is
        /// stored as high index minus low index, so low 36 and high 60 give base 36 and range 24.
        /// The handlers keep high at or above low, so the difference is not negative.
        /// </summary>
        private void SaveConfig() {
            m_Cfg.SafeStop = chkSafeStop.Checked;
            m_Cfg.TxMidiClock = chkTxMidiClock.Checked;
            m_Cfg.ThruChannel = (byte)cboThruChnl.SelectedIndex;

            m_Cfg.ApplyFtsToThruNotes = chkApplyFtsToThru.Checked;
            m_Cfg.QuickPatternSelect = chkQuickPtnSelect.Checked;

            m_Cfg.HoldChainMute = chkHoldChainMute.Checked;
            m_Cfg.AuxEditSetsOn = chkAuxEditSetsOn.Checked;
            m_Cfg.SendBpgmOnRun = chkSendBpgmOnRun.Checked;
            m_Cfg.LockBtempo = chkLockBtempo.Checked;
            m_Cfg.StartOnContinueMsg = chkStartOnContinueMsg.Checked;
            m_Cfg.RedirCCsToRec = chkRedirCCsToRec.Checked;
            m_Cfg.MidiChansPerBank = chkMidiChansPerBank.Checked;
            m_Cfg.ResetOnNewGroup = chkResetOnNewGroup.Checked;
            m_Cfg.PlayModeRecMidiThru = chkPlayModeRecMidiThru.Checked;
            m_Cfg.PatternEditRecMidiThru = chkPatternEditRecMidiThru.Checked;
            m_Cfg.RecTieOverlapNotes = chkRecTieOverlapNotes.Checked;
            m_Cfg.RecApplyFtsToThruNotes = chkRecApplyFtsToThru.Checked;
            m_Cfg.RecNoteOverdub = chkRecNoteOverdub.Checked;
            m_Cfg.NoteNumbers = chkNoteNumbers.Checked;
            m_Cfg.AutoSaveEdits = chkAutoSaveEdits.Checked;
            m_Cfg.EnableMixer = chkEnableMixer.Checked;
            m_Cfg.TxRemoteCtrl = chkTxRemoteCtrl.Checked;
            m_Cfg.RxRemoteCtrl = chkRxRemoteCtrl.Checked;
            m_Cfg.DisableAllNotesOff = chkDisableAllNotesOff.Checked;
            m_Cfg.StickKeys = chkStickyKeys.Checked;

            m_Cfg.RandomizerNoteBase = (byte)cboLkrrLow.SelectedIndex;
            m_Cfg.RandomizerNoteRange = (byte)(cboLkrrHigh.SelectedIndex - cboLkrrLow.SelectedIndex);

            m_Cfg.RandomizerCtrlBase = (byte)cboUkrrLow.SelectedIndex;
            m_Cfg.RandomizerCtrlRange = (byte)(cboUkrrHigh.SelectedIndex - cboUkrrLow.SelectedIndex);

            SaveMidiChannels();
        }
        /// <summary>
        /// The hex dump runs before the controls are filled. The size the form has at this point
        /// becomes its minimum size.
        /// </summary>
        private void FrmEditP3ConfigurationLoad(object sender, EventArgs e) {
            DumpConfig();
            RenderConfig();
            MinimumSize = this.Size;
        }
        /// <summary>
        /// Leaves m_Cfg exactly as it was passed in.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// The button's DialogResult is OK, so after the edits are applied the caller sees OK.
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e) {
            SaveConfig();
            this.Close();
        }
        /// <summary>
        /// Keeps the note range ordered. If low moves above high, high is raised to match. The
        /// empty catch covers calls made while the partner combo has no items.
        /// </summary>
        void CboLkrrLowSelectedIndexChanged(object sender, EventArgs e) {
            try{
                if(cboLkrrLow.SelectedIndex > cboLkrrHigh.SelectedIndex) cboLkrrHigh.SelectedIndex = cboLkrrLow.SelectedIndex;
            }
            catch{}
        }
        /// <summary>
        /// If high drops below low, low is lowered to match. The two handlers can trigger each
        /// other, but the second call finds the indexes equal and stops.
        /// </summary>
        void CboLkrrHighSelectedIndexChanged(object sender, EventArgs e) {
            try{
                if(cboLkrrHigh.SelectedIndex < cboLkrrLow.SelectedIndex) cboLkrrLow.SelectedIndex = cboLkrrHigh.SelectedIndex;
            }
            catch{}
        }
        /// <summary>
        /// Does for the controller-value combos what the note handlers do: if low goes above high,
        /// high is raised to low.
        /// </summary>
        void CboUkrrLowSelectedIndexChanged(object sender, EventArgs e) {
            try{
                if(cboUkrrLow.SelectedIndex > cboUkrrHigh.SelectedIndex) cboUkrrHigh.SelectedIndex = cboUkrrLow.SelectedIndex;
            }
            catch{}
        }
        /// <summary>
        /// If high drops below low, low is lowered to match.
        /// </summary>
        void CboUkrrHighSelectedIndexChanged(object sender, EventArgs e) {
            try{
                if(cboUkrrHigh.SelectedIndex < cboUkrrLow.SelectedIndex) cboUkrrLow.SelectedIndex = cboUkrrHigh.SelectedIndex;
            }
            catch{}
        }
        /// <summary>
        /// Saves the same way as Save. The only difference is the button's DialogResult of Yes,
        /// which lets the caller act on it after the form closes.
        /// </summary>
        void BtnSaveAndTxClick(object sender, EventArgs e) {
            SaveConfig();
            this.Close();
        }
    }
}
