/*
 * Edits one P3Pattern's last step, accumulator limits and behaviours, and aux values in a dialog.
 * The caller assigns Pattern before showing the form. On load, RenderPattern copies the pattern's
 * fields into the controls. Both save buttons write every field back through SavePattern before
 * closing, while Cancel closes without writing, so the pattern object changes only on a save.
 */
using System;
using System.Windows.Forms;

using P3Tools.P3;

namespace P3Tools {
	public partial class frmEditPatternConfiguration : Form {
		public frmEditPatternConfiguration() {
            InitializeComponent();
		}
        /// <summary>
        /// Stays null until Pattern is set; the Load handler reads it at once, so an unassigned
        /// form throws NullReferenceException there.
        /// </summary>
        P3Pattern m_Pattern = null;
        /// <summary>
        /// This must be assigned before the form loads.
        /// </summary>
        public P3Pattern Pattern { set { m_Pattern = value; } }

        /// <summary>
        /// Lists the values of an enum in a combo box and selects the given one.
        /// </summary>
        private static void RenderChoice(ComboBox cbo, object value) {
            // Clearing first keeps a repeated render from listing each choice twice.
            cbo.Items.Clear();
            // The values come from the runtime type of value, so each combo box lists exactly the
            // members of that field's enum, boxed.
            foreach (object choice in Enum.GetValues(value.GetType())) {
                cbo.Items.Add(choice);
            }
            // The boxed enum value is matched against the boxed items by value, so the current
            // setting ends up selected.
            cbo.SelectedItem = value;
        }
        private void RenderPattern() {
            // The pattern holds the last step as 0 to 15; the form shows 1 to 16.
            numLastStep.Value = m_Pattern.LastStep + 1;
            chkResetOnPatternSelect.Checked = m_Pattern.ResetOnPatternSelect;

            // Setting a NumericUpDown's Value outside its Minimum..Maximum throws
            // ArgumentOutOfRangeException, so each control's range has to hold every value the
            // pattern can carry.
            numNoteAccLimit.Value = m_Pattern.NoteAccLimit;
            numVelocityAccLimit.Value = m_Pattern.VelocityAccLimit;
            numAuxDAccLimit.Value = m_Pattern.AuxDAccLimit;
            RenderChoice(cboNoteAccLimitBehave, m_Pattern.NoteAccLimitBehave);
            RenderChoice(cboVelocityAccLimitBehave, m_Pattern.VelocityAccLimitBehave);
            RenderChoice(cboAuxDAccLimitBehave, m_Pattern.AuxDAccLimitBehave);
            RenderChoice(cboNoteAccResultBehave, m_Pattern.NoteAccResultBehave);
            RenderChoice(cboVelocityAccResultBehave, m_Pattern.VelocityAccResultBehave);
            RenderChoice(cboAuxDAccResultBehave, m_Pattern.AuxDAccResultBehave);
            chkAuxDAccDisconnect.Checked = m_Pattern.AuxDAccDisconnect;

            chkAuxAIsEvent.Checked = m_Pattern.AuxAIsEvent;
            numAuxAValue.Value = m_Pattern.AuxAValue;
            chkAuxBIsEvent.Checked = m_Pattern.AuxBIsEvent;
            numAuxBValue.Value = m_Pattern.AuxBValue;
            chkAuxCIsEvent.Checked = m_Pattern.AuxCIsEvent;
            numAuxCValue.Value = m_Pattern.AuxCValue;
            chkAuxDIsEvent.Checked = m_Pattern.AuxDIsEvent;
            numAuxDValue.Value = m_Pattern.AuxDValue;
        }
        private void SavePattern() {
            // Undoes the display shift from RenderPattern: a shown 16 is stored as 15, and a shown
            // 1 as 0.
            m_Pattern.LastStep = (byte)(numLastStep.Value - 1);
            m_Pattern.ResetOnPatternSelect = chkResetOnPatternSelect.Checked;

            // The explicit decimal-to-byte conversion drops any fraction and throws
            // OverflowException outside 0..255, so the control ranges keep these casts in bounds.
            m_Pattern.NoteAccLimit = (byte)numNoteAccLimit.Value;
            m_Pattern.VelocityAccLimit = (byte)numVelocityAccLimit.Value;
            m_Pattern.AuxDAccLimit = (byte)numAuxDAccLimit.Value;
            // Unboxes the selected item; this works because RenderChoice filled the box with
            // values of this same enum type.
            m_Pattern.NoteAccLimitBehave = (P3Pattern.LimitBehaviour)cboNoteAccLimitBehave.SelectedItem;
            m_Pattern.VelocityAccLimitBehave = (P3Pattern.LimitBehaviour)cboVelocityAccLimitBehave.SelectedItem;
            m_Pattern.AuxDAccLimitBehave = (P3Pattern.LimitBehaviour)cboAuxDAccLimitBehave.SelectedItem;
            m_Pattern.NoteAccResultBehave = (P3Pattern.ResultBehaviour)cboNoteAccResultBehave.SelectedItem;
            m_Pattern.VelocityAccResultBehave = (P3Pattern.ResultBehaviour)cboVelocityAccResultBehave.SelectedItem;
            m_Pattern.AuxDAccResultBehave = (P3Pattern.ResultBehaviour)cboAuxDAccResultBehave.SelectedItem;
            m_Pattern.AuxDAccDisconnect = chkAuxDAccDisconnect.Checked;

            m_Pattern.AuxAIsEvent = chkAuxAIsEvent.Checked;
            m_Pattern.AuxAValue = (byte)numAuxAValue.Value;
            m_Pattern.AuxBIsEvent = chkAuxBIsEvent.Checked;
            m_Pattern.AuxBValue = (byte)numAuxBValue.Value;
            m_Pattern.AuxCIsEvent = chkAuxCIsEvent.Checked;
            m_Pattern.AuxCValue = (byte)numAuxCValue.Value;
            m_Pattern.AuxDIsEvent = chkAuxDIsEvent.Checked;
            m_Pattern.AuxDValue = (byte)numAuxDValue.Value;
        }
        private void FrmEditPatternConfigurationLoad(object sender, EventArgs e) {
            RenderPattern();
        }
        private void BtnCancelClick(object sender, EventArgs e) {
            // The button's DialogResult is Cancel, so the pattern is left unchanged.
            this.Close();
        }
        private void BtnSaveClick(object sender, EventArgs e) {
            // DialogResult OK: the caller refreshes the pattern's cell.
            SavePattern();
            // Closing after SavePattern means the pattern is already updated when the caller reads
            // the dialog result.
            this.Close();
        }
        private void BtnSaveAndTxClick(object sender, EventArgs e) {
            // DialogResult Yes: the caller also transmits the pattern.
            SavePattern();
            this.Close();
        }
    }
}
