/*
 * Lets the user edit the defined P3s on copies of P3DefList's entries, taken into m_Defs on load.
 * Selecting a list entry fills the name box, typing renames that entry, and Add, Remove and the
 * MIDI device dialog change m_Defs. Only OK writes m_Defs back through WriteDefinitions; Cancel
 * leaves the stored list as it was.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using P3Tools.P3;

namespace P3Tools
{
	/// <summary>
	/// Adds, renames and removes the P3s and picks each one's MIDI in and out. The changes are
	/// made on copies and written to the configuration only on OK.
	/// </summary>
	public class frmDefineP3s : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstP3s;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnMidiDevices;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The working copies that the list box shows and every edit changes.
		/// </summary>
		private ArrayList m_Defs = new ArrayList();

		public frmDefineP3s()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lstP3s = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnMidiDevices = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstP3s
			// 
			this.lstP3s.Location = new System.Drawing.Point(8, 8);
			this.lstP3s.Name = "lstP3s";
			this.lstP3s.Size = new System.Drawing.Size(200, 134);
			this.lstP3s.TabIndex = 0;
			this.lstP3s.SelectedIndexChanged += new System.EventHandler(this.LstP3sSelectedIndexChanged);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(216, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(160, 16);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(216, 24);
			this.txtName.MaxLength = 64;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(160, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.TxtNameTextChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(216, 56);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(160, 24);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(216, 86);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(160, 24);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
			// 
			// btnMidiDevices
			// 
			this.btnMidiDevices.Location = new System.Drawing.Point(216, 116);
			this.btnMidiDevices.Name = "btnMidiDevices";
			this.btnMidiDevices.Size = new System.Drawing.Size(160, 24);
			this.btnMidiDevices.TabIndex = 5;
			this.btnMidiDevices.Text = "Midi Devices ...";
			this.btnMidiDevices.Click += new System.EventHandler(this.BtnMidiDevicesClick);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(200, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmDefineP3s
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 185);
			this.Controls.Add(this.lstP3s);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnMidiDevices);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmDefineP3s";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Define P3's";
			this.Load += new System.EventHandler(this.FrmDefineP3sLoad);
			this.ResumeLayout(false);
		}

		private P3Def SelectedDef
		{
			get
			{
				return ((P3Def)lstP3s.SelectedItem);
			}
		}

		private void FrmDefineP3sLoad(object sender, System.EventArgs e)
		{
			// New P3Def objects, so edits abandoned by Cancel never reach P3DefList's own entries.
			foreach (P3Def p3Def in P3DefList.Instance.Values)
				m_Defs.Add(new P3Def(p3Def.Name, p3Def.InDevice, p3Def.OutDevice));
			RenderList(0);
		}

		/// <summary>
		/// Lists the P3s and selects the given one; the name box and buttons need a selection.
		/// </summary>
		private void RenderList(int p_Selected)
		{
			lstP3s.Items.Clear();
			foreach (P3Def p3Def in m_Defs)
				lstP3s.Items.Add(p3Def);
			// After a removal the old index can be past the end: removing the last of 3 leaves 2
			// items, so index 2 falls back to 1; with no items left this sets -1 and nothing is
			// selected.
			if (p_Selected < lstP3s.Items.Count)
				lstP3s.SelectedIndex = p_Selected;
			else
				lstP3s.SelectedIndex = lstP3s.Items.Count - 1;
			bool selected = (SelectedDef != null);
			txtName.Enabled = selected;
			btnRemove.Enabled = selected;
			btnMidiDevices.Enabled = selected;
		}

		private void LstP3sSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelectedDef != null)
				txtName.Text = SelectedDef.Name;
		}

		private void TxtNameTextChanged(object sender, System.EventArgs e)
		{
			if (SelectedDef != null && SelectedDef.Name != txtName.Text)
			{
				SelectedDef.Name = txtName.Text;
				// Reassigning the item makes the list box show the new name; the comparison above
				// skips this when the box was only filled from the selection.
				lstP3s.Items[lstP3s.SelectedIndex] = SelectedDef;
			}
		}

		private void BtnAddClick(object sender, System.EventArgs e)
		{
			m_Defs.Add(new P3Def(string.Format("P3 {0}", m_Defs.Count + 1), 0, 0));
			RenderList(m_Defs.Count - 1);
			txtName.Focus();
			txtName.SelectAll();
		}

		private void BtnRemoveClick(object sender, System.EventArgs e)
		{
			int selected = lstP3s.SelectedIndex;
			m_Defs.Remove(SelectedDef);
			RenderList(selected);
		}

		private void BtnMidiDevicesClick(object sender, System.EventArgs e)
		{
			// RenderList disables this button without a selection; the devices change only when
			// the dialog returns OK.
			MidiDeviceDialog dlg = new MidiDeviceDialog(SelectedDef.InDevice, SelectedDef.OutDevice);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				SelectedDef.InDevice = dlg.InputDeviceId;
				SelectedDef.OutDevice = dlg.OutputDeviceId;
			}
		}

		private void BtnOKClick(object sender, System.EventArgs e)
		{
			// Runs before the form closes with OK; WriteDefinitions also removes unused ordinals
			// and rereads the list.
			P3DefList.Instance.WriteDefinitions(m_Defs);
		}
	}
}
