/*
 * Lets the user choose a MIDI input and output device by index. The constructor checks both
 * indexes against the device counts and stores them. On Load, each combo box is filled with device
 * names in index order and the stored index is preselected. Each later selection change writes the
 * new index back, and the two read-only properties give the caller the final choice after the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Multimedia.Midi;

namespace P3Tools
{
	/// <summary>
	/// A simple dialog for setting midi device IDs.
	/// </summary>
	public class MidiDeviceDialog : System.Windows.Forms.Form
	{
		#region MidiDeviceDialog Members

		#region Windows Form Designer generated code
		private System.Windows.Forms.GroupBox grpInDevices;
		private System.Windows.Forms.ComboBox cboOutDevices;
		private System.Windows.Forms.GroupBox grpOutDevices;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ComboBox cboInDevices;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		//constructor, takes session in and output device indexes
		public MidiDeviceDialog(int inDeviceId, int outDeviceId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// An index below zero or not below InputDevice.DeviceCount throws; with no input
			// devices the count is 0, so every value throws and the dialog cannot be built.
			if((inDeviceId>=0) && (inDeviceId<InputDevice.DeviceCount))
			{
				inDevID = inDeviceId;
			}
			else
			{
				throw new System.ArgumentOutOfRangeException();
			}
			

			// Same check as for input, against OutputDevice.DeviceCount.
			if((outDeviceId>=0) && (outDeviceId<OutputDevice.DeviceCount))
			{
				outDevID = outDeviceId;
			}
			else
			{
				throw new System.ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cboInDevices = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpOutDevices = new System.Windows.Forms.GroupBox();
			this.cboOutDevices = new System.Windows.Forms.ComboBox();
			this.grpInDevices = new System.Windows.Forms.GroupBox();
			this.grpOutDevices.SuspendLayout();
			this.grpInDevices.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboInDevices
			// 
			this.cboInDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInDevices.Location = new System.Drawing.Point(16, 24);
			this.cboInDevices.Name = "cboInDevices";
			this.cboInDevices.Size = new System.Drawing.Size(224, 21);
			this.cboInDevices.TabIndex = 0;
			this.cboInDevices.SelectedIndexChanged += new System.EventHandler(this.cboInDevices_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(48, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(160, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpOutDevices
			// 
			this.grpOutDevices.Controls.Add(this.cboOutDevices);
			this.grpOutDevices.Location = new System.Drawing.Point(16, 80);
			this.grpOutDevices.Name = "grpOutDevices";
			this.grpOutDevices.Size = new System.Drawing.Size(256, 64);
			this.grpOutDevices.TabIndex = 3;
			this.grpOutDevices.TabStop = false;
			this.grpOutDevices.Text = "Midi Output Devices";
			// 
			// cboOutDevices
			// 
			this.cboOutDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutDevices.Location = new System.Drawing.Point(16, 24);
			this.cboOutDevices.Name = "cboOutDevices";
			this.cboOutDevices.Size = new System.Drawing.Size(224, 21);
			this.cboOutDevices.TabIndex = 0;
			this.cboOutDevices.SelectedIndexChanged += new System.EventHandler(this.cboOutDevices_SelectedIndexChanged);
			// 
			// grpInDevices
			// 
			this.grpInDevices.Controls.Add(this.cboInDevices);
			this.grpInDevices.Location = new System.Drawing.Point(16, 8);
			this.grpInDevices.Name = "grpInDevices";
			this.grpInDevices.Size = new System.Drawing.Size(256, 64);
			this.grpInDevices.TabIndex = 2;
			this.grpInDevices.TabStop = false;
			this.grpInDevices.Text = "Midi Input Devices";
			// 
			// MidiDeviceDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 198);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpInDevices);
			this.Controls.Add(this.grpOutDevices);
			this.Name = "MidiDeviceDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Midi Devices";
			this.Load += new System.EventHandler(this.DevForm_Load);
			this.grpOutDevices.ResumeLayout(false);
			this.grpInDevices.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Event Handling Methods
		private void DevForm_Load(object sender, System.EventArgs e)
		{
			//enumerate input devices
			if(InputDevice.DeviceCount>0)
			{
				for(int i=0; i<Multimedia.Midi.InputDevice.DeviceCount; i++)
				{
					//create new capabilities struct
					MidiInCaps inCaps=new MidiInCaps();
					// Items are added in device-index order, so combo position i is device i; this
					// is what lets SelectedIndex serve directly as the device ID.
					inCaps = Multimedia.Midi.InputDevice.GetCapabilities(i);
					//string converting
					string sName = Encoding.ASCII.GetString(inCaps.name);
					//add to combo box
					this.cboInDevices.Items.Add(sName);
				}				
				// Setting SelectedIndex raises SelectedIndexChanged, which writes the same value
				// back into inDevID.
				this.cboInDevices.SelectedIndex = inDevID;
			}

			//enumerate output devices
			if(OutputDevice.DeviceCount>0)
			{
				for(int i=0; i<Multimedia.Midi.OutputDevice.DeviceCount; i++)
				{
					//create new capabilities struct
					MidiOutCaps outCaps=new MidiOutCaps();
					outCaps = Multimedia.Midi.OutputDevice.GetCapabilities(i);
					//string converting
					string sName = Encoding.ASCII.GetString(outCaps.name);
					//add to combo box
					this.cboOutDevices.Items.Add(sName);
				}
				cboOutDevices.SelectedIndex = outDevID;
			}
		}

		private void cboInDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Position equals device index, so it is stored unchanged.
			inDevID = (cboInDevices.SelectedIndex);
		}

		private void cboOutDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			outDevID = (cboOutDevices.SelectedIndex);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it with that result.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion


		#endregion
		
		#region Accessor Declarations
		/// <summary>
		/// The constructor overwrites both defaults before any handler runs.
		/// </summary>
		private int inDevID = 0;
		private int outDevID = 0;
		public int InputDeviceId{get{return inDevID;}}
		public int OutputDeviceId{get{return outDevID;}}
		#endregion
	}
}
