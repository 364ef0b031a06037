/*
 * Modal name editor: the caller sets ItemName, the Load handler copies it into the text box capped
 * at Consts.MAX_NAME_LENGTH and selects it all, and OK copies the text back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using P3Tools.Misc;

namespace P3Tools
{
	/// <summary>
	/// Summary description for frmName.
	/// </summary>
	public class frmName : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnExit;

		public string ItemName
		{
			get
			{
				return (m_ItemName);
			}
			set
			{
				m_ItemName = value;
			}
		}
		private string m_ItemName = "";

		public frmName()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.btnExit = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(296, 48);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 24);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "Exit";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(368, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(200, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// frmName
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(384, 85);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmName";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set/Edit Name";
			this.Load += new System.EventHandler(this.FrmNameLoad);
			this.ResumeLayout(false);
		}

		private void FrmNameLoad(object sender, System.EventArgs e)
		{
			txtName.MaxLength = Consts.MAX_NAME_LENGTH;
			txtName.Text = m_ItemName;
			txtName.SelectAll();
		}

		/// <summary>
		/// Exit closes the dialog as Cancel without running this handler, so ItemName stays
		/// unchanged.
		/// </summary>
		private void BtnOKClick(object sender, System.EventArgs e)
		{
			m_ItemName = txtName.Text;
		}
	}
}
