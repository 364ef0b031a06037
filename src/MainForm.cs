/*
 * A Windows Forms tool that holds two sequencer data images side by side in grids, moves their
 * items to and from the device as MIDI SysEx, and loads or saves them as SYX or SP3 files. Each
 * half is a P3ControlSet (grid, width slider, bank-mode radios, device combo), and m_Selected
 * names the half that last took a mouse press; the context-menu actions work on that half.
 * Transfers run on the UI thread: a queue of messages goes through TxAckedSysExList or TxRqstList,
 * and each message through TxAndRx, which sends it and then pumps events with Application.DoEvents
 * until the SysEx input handler queues a reply in m_RxQ, the cancel flag is set, or a timeout
 * passes. The counters m_StartCount, m_XferCount, m_RetriesCount and m_ErrorsCount feed the status
 * display, which a 200 ms timer refreshes and returns to the standard text ten seconds after a job
 * ends. Copy and paste record the source set, kind and position in the m_Copy fields and pick
 * target items through IsPastableIntoThis.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.IO;

using SourceGrid2;
using SourceGrid2.Cells;
using SourceGrid2.Cells.Virtual;
using SourceGrid2.Cells.Real;

using Multimedia.Midi;

using P3Tools.P3;

namespace P3Tools
{
	/// <summary>
	/// Two independent sequencer images live here, one per grid; the m_Copy fields below form a
	/// clipboard that stays valid when m_Selected switches halves, so items can be pasted from one
	/// image into the other.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Windows Forms and OLE drag and drop, which InitGridDragDrop sets up on the grids, need
		/// the UI thread to be single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// Run blocks until the form closes; MainFormLoad does the real start-up work once the
			// window handle exists.
			Application.Run(new MainForm());
		}

		private enum GetSelectionType
		{ Available, Unavailable, Either }

		private enum GetTxListType
		{
			ItemAvailableData,
			TrackAvailableData,
			BankAvailableData,
			AllAvailableData,
			ItemRqstData,
			TrackRqstData,
			BankRqstData,
			AllRqstData
		}

		/// <summary>
		/// Top and bottom halves, built in InitControlSets during Load; both are null before then.
		/// </summary>
		private P3ControlSet m_P3Top;
		private P3ControlSet m_P3Bottom;
		/// <summary>
		/// Countdown in ticks of tmrMidiLedDampen; RxLedOn sets it to 4 and each 500 ms tick takes
		/// one off, so the RX LED goes dark about two seconds after the last message.
		/// </summary>
		private int m_RxSmooth = 0;
		private int m_TxSmooth = 0;
		/// <summary>
		/// Messages still waiting to be sent. A count above zero is how SetEnables and
		/// SetP3MenuEnables tell a transfer is running. The list senders replace this reference
		/// with the caller's queue, so dequeuing here drains that queue too.
		/// </summary>
		private Queue m_TxQ = new Queue();
		/// <summary>
		/// SysEx replies queued by InMidiInputSysExReceived and consumed by TxAndRx, which clears
		/// it before each send so an old reply cannot answer a new message.
		/// </summary>
		private Queue m_RxQ = new Queue();
		/// <summary>
		/// Number of messages in the current job; m_XferCount counts those acknowledged, and
		/// DisplayXferStats shows both.
		/// </summary>
		private int m_StartCount = 0;
		private int m_XferCount = 0;
		/// <summary>
		/// Retries are counted per failed try that is still within the overall failure limit;
		/// errors count bad packets found while loading a SYX file.
		/// </summary>
		private int m_RetriesCount = 0;
		private int m_ErrorsCount = 0;
		/// <summary>
		/// Moment after which the timer restores the standard text; DateTime.MaxValue means no
		/// revert is pending, since DateTime.Now can never exceed it.
		/// </summary>
		private DateTime m_TimeForStandardDisplay = DateTime.MaxValue;
		/// <summary>
		/// Set by the Cancel Xfer and Exit buttons, polled inside TxAndRx, and reset at the start
		/// of each queued transfer.
		/// </summary>
		private bool m_UserCancelled = false;
		/// <summary>
		/// True only while a list transfer runs, so the 200 ms timer redraws the progress line
		/// meanwhile.
		/// </summary>
		private bool m_UpdateXferStats = false;
		/// <summary>
		/// The half that the context-menu actions work on. It stays null until a grid mouse-down or
		/// LoadDefaultPatterns sets it, and most helpers dereference it without checking.
		/// </summary>
		private P3ControlSet m_Selected = null;
		/// <summary>
		/// Clipboard kind; None greys out every paste entry in SetP3MenuEnables.
		/// </summary>
		private Consts.CopyType m_CopyType = Consts.CopyType.None;
		private P3.P3Seq m_CopyP3 = null;
		/// <summary>
		/// Holds a reference to the source item, not a snapshot, so a later paste copies whatever
		/// that item contains at paste time.
		/// </summary>
		private P3BasicItem m_CopyItem = null;
		/// <summary>
		/// Items gathered at copy time for track, bank and all pastes; PasteList searches it for a
		/// match for each target item.
		/// </summary>
		private ArrayList m_CopyList = null;
		/// <summary>
		/// Physical bank, track and pattern of the copied selection; SetP3MenuEnables compares them
		/// with the current selection to stop pasting onto the source itself.
		/// </summary>
		private int m_CopyBank = -1;
		private int m_CopyTrack = -1;
		private int m_CopyPattern = -1;
		/// <summary>
		/// Item picked up by a left mouse press on a grid; the drop handlers read it because the
		/// drag data is only a marker string.
		/// </summary>
		private P3BasicItem m_DraggedItem = null;
		private string m_LastDebugStr = "";

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.OpenFileDialog opnFileSelect;
		private System.Windows.Forms.MenuItem mnuRequestMenu;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuRequestTrack;
		private System.Windows.Forms.MenuItem mnuRequestAll;
		private System.Windows.Forms.Panel pnlLCD;
		private System.Windows.Forms.Label lblRx;
		private System.Windows.Forms.Label lblTx;
		private System.Windows.Forms.MenuItem menuItem3;
		private DKJControlSuite.Led ledRx;
		private DKJControlSuite.Led ledTx;
		private DKJControlSuite.MatrixControl lcdStatus;
		private System.Windows.Forms.MenuItem mnuRequestConfig;
		private System.Windows.Forms.MenuItem mnuRequestBank;
		private System.Windows.Forms.MenuItem mnuRequestItem;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.ComboBox cboP3Top;
		private System.Windows.Forms.Label lblTitleTemplate;
		private System.Windows.Forms.TrackBar trkWidthBottom;
		private System.Windows.Forms.Label lblPatternTemplate1;
		private System.Windows.Forms.Label lblPatternTemplate2;
		private System.Windows.Forms.Label lblPatternTemplate3;
		private System.Windows.Forms.Label lblPatternTemplate4;
		private System.Windows.Forms.Label lblPatternTemplate5;
		private System.Windows.Forms.Label lblPatternTemplate6;
		private System.Windows.Forms.Label lblPatternTemplate7;
		private System.Windows.Forms.Label lblPatternTemplate8;
		private SourceGrid2.Grid grdP3Top;
		private SourceGrid2.Grid grdP3Bottom;
		private System.Windows.Forms.RadioButton rdo3x16Bottom;
		private System.Windows.Forms.RadioButton rdo6x8Bottom;
		private System.Windows.Forms.RadioButton rdo12x4Bottom;
		private System.Windows.Forms.ComboBox cboP3Bottom;
		private System.Windows.Forms.RadioButton rdo3x16Top;
		private System.Windows.Forms.RadioButton rdo6x8Top;
		private System.Windows.Forms.RadioButton rdo12x4Top;
		private System.Windows.Forms.TrackBar trkWidthTop;
		private System.Windows.Forms.MenuItem mnuMidi;
		private System.Windows.Forms.MenuItem mnuOptions;
		private System.Windows.Forms.MenuItem mnuMidiInOut;
		private System.Windows.Forms.ContextMenu mnuP3Menu;
		private System.Windows.Forms.MenuItem mnuCopyMenu;
		private System.Windows.Forms.MenuItem mnuEditMenu;
		private System.Windows.Forms.MenuItem mnuLoadMenu;
		private System.Windows.Forms.MenuItem mnuSaveMenu;
		private System.Windows.Forms.MenuItem mnuPasteMenu;
		private System.Windows.Forms.MenuItem mnuTransmitMenu;
		private System.Windows.Forms.MenuItem mnuEditP3Configuration;
		private System.Windows.Forms.MenuItem mnuEditPatternConfiguration;
		private System.Windows.Forms.MenuItem mnuCopyItem;
		private System.Windows.Forms.MenuItem mnuCopyTrack;
		private System.Windows.Forms.MenuItem mnuCopyBank;
		private System.Windows.Forms.MenuItem mnuCopyAll;
		private System.Windows.Forms.MenuItem mnuPasteItem;
		private System.Windows.Forms.MenuItem mnuPasteTrack;
		private System.Windows.Forms.MenuItem mnuPasteBank;
		private System.Windows.Forms.MenuItem mnuPasteAll;
		private System.Windows.Forms.MenuItem mnuTransmitItem;
		private System.Windows.Forms.MenuItem mnuTransmitTrack;
		private System.Windows.Forms.MenuItem mnuTransmitBank;
		private System.Windows.Forms.MenuItem mnuTransmitAll;
		private System.Windows.Forms.MenuItem mnuTransmitConfig;
		private System.Windows.Forms.SaveFileDialog sveFileSelect;
		private System.Windows.Forms.MenuItem mnuSaveSp3;
		private System.Windows.Forms.MenuItem mnuLoadSp3;
		private System.Windows.Forms.MenuItem mnuLoadSyx;
		private System.Windows.Forms.MenuItem mnuSaveSyx;
		private System.Windows.Forms.MenuItem mnuDefineP3s;
		private System.Windows.Forms.Button btnCancelXfer;
		private System.Windows.Forms.CheckBox chkCompressed;
		private System.Windows.Forms.MenuItem mnuFirmwareUpload;
		private System.Windows.Forms.MenuItem mnuName;
		private System.Windows.Forms.MenuItem mnuNameItem;
		private System.Windows.Forms.MenuItem mnuNameBank;
		private System.Windows.Forms.MenuItem mnuConvertAux;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Multimedia.Midi.InputDevice inMidiInput;
		/// <summary>
		/// Opened in OpenMidiPorts only for the length of one job and closed again by
		/// CloseMidiPorts.
		/// </summary>
		private Multimedia.Midi.OutputDevice outMidiOutput;
		private System.Windows.Forms.MenuItem mnuP3Protocol;
		private System.Windows.Forms.MenuItem seperator000;
		private System.Windows.Forms.MenuItem seperator130;
		private System.Windows.Forms.MenuItem seperator140;
		/// <summary>
		/// Turns the TX and RX LEDs off after their countdowns expire; its SynchronizingObject is
		/// the form, so its Elapsed handler runs on the UI thread and may touch controls.
		/// </summary>
		private System.Timers.Timer tmrMidiLedDampen;
		/// <summary>
		/// 200 ms tick that keeps the progress line current and restores the standard display text
		/// when due.
		/// </summary>
		private System.Windows.Forms.Timer tmrTimer;
		/// <summary>
		/// Designer layout: the two grids share the mnuP3Menu context menu (attached in InitGrids),
		/// the Index values fix menu order, mnuP3Protocol starts checked and hidden, and btnExit is
		/// the form's CancelButton, so Escape runs BtnExitClick.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.seperator000 = new System.Windows.Forms.MenuItem();
			this.mnuRequestTrack = new System.Windows.Forms.MenuItem();
			this.grdP3Top = new SourceGrid2.Grid();
			this.mnuDefineP3s = new System.Windows.Forms.MenuItem();
			this.mnuFirmwareUpload = new System.Windows.Forms.MenuItem();
			this.rdo3x16Bottom = new System.Windows.Forms.RadioButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblRx = new System.Windows.Forms.Label();
			this.mnuSaveSp3 = new System.Windows.Forms.MenuItem();
			this.rdo6x8Top = new System.Windows.Forms.RadioButton();
			this.mnuP3Menu = new System.Windows.Forms.ContextMenu();
			this.rdo3x16Top = new System.Windows.Forms.RadioButton();
			this.mnuSaveMenu = new System.Windows.Forms.MenuItem();
			this.mnuRequestConfig = new System.Windows.Forms.MenuItem();
			this.seperator140 = new System.Windows.Forms.MenuItem();
			this.mnuSaveSyx = new System.Windows.Forms.MenuItem();
			this.mnuTransmitAll = new System.Windows.Forms.MenuItem();
			this.sveFileSelect = new System.Windows.Forms.SaveFileDialog();
			this.mnuEditMenu = new System.Windows.Forms.MenuItem();
			this.lcdStatus = new DKJControlSuite.MatrixControl();
			this.pnlLCD = new System.Windows.Forms.Panel();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.cboP3Top = new System.Windows.Forms.ComboBox();
			this.mnuRequestBank = new System.Windows.Forms.MenuItem();
			this.tmrTimer = new System.Windows.Forms.Timer(this.components);
			this.mnuCopyMenu = new System.Windows.Forms.MenuItem();
			this.tmrMidiLedDampen = new System.Timers.Timer();
			this.cboP3Bottom = new System.Windows.Forms.ComboBox();
			this.mnuCopyItem = new System.Windows.Forms.MenuItem();
			this.mnuOptions = new System.Windows.Forms.MenuItem();
			this.mnuNameBank = new System.Windows.Forms.MenuItem();
			this.mnuTransmitBank = new System.Windows.Forms.MenuItem();
			this.mnuNameItem = new System.Windows.Forms.MenuItem();
			this.mnuEditPatternConfiguration = new System.Windows.Forms.MenuItem();
			this.outMidiOutput = new Multimedia.Midi.OutputDevice(this.components);
			this.mnuEditP3Configuration = new System.Windows.Forms.MenuItem();
			this.trkWidthTop = new System.Windows.Forms.TrackBar();
			this.inMidiInput = new Multimedia.Midi.InputDevice(this.components);
			this.mnuPasteMenu = new System.Windows.Forms.MenuItem();
			this.trkWidthBottom = new System.Windows.Forms.TrackBar();
			this.mnuRequestItem = new System.Windows.Forms.MenuItem();
			this.lblTitleTemplate = new System.Windows.Forms.Label();
			this.mnuLoadSp3 = new System.Windows.Forms.MenuItem();
			this.btnCancelXfer = new System.Windows.Forms.Button();
			this.mnuPasteItem = new System.Windows.Forms.MenuItem();
			this.mnuTransmitTrack = new System.Windows.Forms.MenuItem();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.mnuName = new System.Windows.Forms.MenuItem();
			this.mnuLoadMenu = new System.Windows.Forms.MenuItem();
			this.mnuRequestMenu = new System.Windows.Forms.MenuItem();
			this.mnuTransmitMenu = new System.Windows.Forms.MenuItem();
			this.rdo6x8Bottom = new System.Windows.Forms.RadioButton();
			this.lblPatternTemplate1 = new System.Windows.Forms.Label();
			this.lblPatternTemplate2 = new System.Windows.Forms.Label();
			this.lblPatternTemplate3 = new System.Windows.Forms.Label();
			this.lblPatternTemplate4 = new System.Windows.Forms.Label();
			this.lblPatternTemplate5 = new System.Windows.Forms.Label();
			this.lblPatternTemplate6 = new System.Windows.Forms.Label();
			this.lblPatternTemplate7 = new System.Windows.Forms.Label();
			this.lblPatternTemplate8 = new System.Windows.Forms.Label();
			this.ledRx = new DKJControlSuite.Led();
			this.mnuCopyAll = new System.Windows.Forms.MenuItem();
			this.mnuTransmitItem = new System.Windows.Forms.MenuItem();
			this.mnuCopyBank = new System.Windows.Forms.MenuItem();
			this.mnuPasteBank = new System.Windows.Forms.MenuItem();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.seperator130 = new System.Windows.Forms.MenuItem();
			this.mnuPasteAll = new System.Windows.Forms.MenuItem();
			this.mnuP3Protocol = new System.Windows.Forms.MenuItem();
			this.mnuRequestAll = new System.Windows.Forms.MenuItem();
			this.lblTx = new System.Windows.Forms.Label();
			this.rdo12x4Bottom = new System.Windows.Forms.RadioButton();
			this.mnuCopyTrack = new System.Windows.Forms.MenuItem();
			this.ledTx = new DKJControlSuite.Led();
			this.mnuLoadSyx = new System.Windows.Forms.MenuItem();
			this.mnuTransmitConfig = new System.Windows.Forms.MenuItem();
			this.rdo12x4Top = new System.Windows.Forms.RadioButton();
			this.mnuPasteTrack = new System.Windows.Forms.MenuItem();
			this.mnuConvertAux = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.grdP3Bottom = new SourceGrid2.Grid();
			this.chkCompressed = new System.Windows.Forms.CheckBox();
			this.opnFileSelect = new System.Windows.Forms.OpenFileDialog();
			this.btnExit = new System.Windows.Forms.Button();
			this.pnlMain.SuspendLayout();
			this.pnlLCD.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tmrMidiLedDampen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkWidthTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkWidthBottom)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// seperator000
			// 
			this.seperator000.Index = 1;
			this.seperator000.Text = "-";
			this.seperator000.Visible = false;
			// 
			// mnuRequestTrack
			// 
			this.mnuRequestTrack.Index = 1;
			this.mnuRequestTrack.Text = "Request Track";
			this.mnuRequestTrack.Click += new System.EventHandler(this.MnuRequestTrackClick);
			// 
			// grdP3Top
			// 
			this.grdP3Top.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdP3Top.AutoSizeMinHeight = 10;
			this.grdP3Top.AutoSizeMinWidth = 10;
			this.grdP3Top.AutoStretchColumnsToFitWidth = false;
			this.grdP3Top.AutoStretchRowsToFitHeight = false;
			this.grdP3Top.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdP3Top.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
			this.grdP3Top.CustomSort = false;
			this.grdP3Top.GridToolTipActive = true;
			this.grdP3Top.Location = new System.Drawing.Point(8, 8);
			this.grdP3Top.Name = "grdP3Top";
			this.grdP3Top.Size = new System.Drawing.Size(910, 216);
			this.grdP3Top.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
			this.grdP3Top.TabIndex = 38;
			this.grdP3Top.DoubleClick += new System.EventHandler(this.GrdP3TopDoubleClick);
			this.grdP3Top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GrdP3TopMouseDown);
			// 
			// mnuDefineP3s
			// 
			this.mnuDefineP3s.Index = 0;
			this.mnuDefineP3s.Text = "Define P3\'s";
			this.mnuDefineP3s.Click += new System.EventHandler(this.MnuDefineP3sClick);
			// 
			// mnuFirmwareUpload
			// 
			this.mnuFirmwareUpload.Index = 10;
			this.mnuFirmwareUpload.Text = "Firmware Upload";
			this.mnuFirmwareUpload.Click += new System.EventHandler(this.MnuFirmwareUploadClick);
			// 
			// rdo3x16Bottom
			// 
			this.rdo3x16Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo3x16Bottom.Location = new System.Drawing.Point(8, 232);
			this.rdo3x16Bottom.Name = "rdo3x16Bottom";
			this.rdo3x16Bottom.Size = new System.Drawing.Size(80, 16);
			this.rdo3x16Bottom.TabIndex = 40;
			this.rdo3x16Bottom.Text = "3 X 16";
			this.rdo3x16Bottom.CheckedChanged += new System.EventHandler(this.Rdo3x16BottomCheckedChanged);
			// 
			// pnlMain
			// 
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Location = new System.Drawing.Point(0, 88);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(928, 512);
			this.pnlMain.TabIndex = 41;
			this.pnlMain.Resize += new System.EventHandler(this.PnlMainResize);
			// 
			// lblRx
			// 
			this.lblRx.Location = new System.Drawing.Point(16, 24);
			this.lblRx.Name = "lblRx";
			this.lblRx.Size = new System.Drawing.Size(24, 16);
			this.lblRx.TabIndex = 20;
			this.lblRx.Text = "RX";
			// 
			// mnuSaveSp3
			// 
			this.mnuSaveSp3.Index = 0;
			this.mnuSaveSp3.Text = "Save SP3";
			this.mnuSaveSp3.Click += new System.EventHandler(this.MnuSaveSp3Click);
			// 
			// rdo6x8Top
			// 
			this.rdo6x8Top.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo6x8Top.Location = new System.Drawing.Point(64, 232);
			this.rdo6x8Top.Name = "rdo6x8Top";
			this.rdo6x8Top.Size = new System.Drawing.Size(80, 16);
			this.rdo6x8Top.TabIndex = 49;
			this.rdo6x8Top.Text = "6 X 8";
			this.rdo6x8Top.CheckedChanged += new System.EventHandler(this.Rdo6x8TopCheckedChanged);
			// 
			// mnuP3Menu
			// 
			this.mnuP3Menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuCopyMenu,
																					  this.mnuPasteMenu,
																					  this.mnuRequestMenu,
																					  this.mnuTransmitMenu,
																					  this.mnuLoadMenu,
																					  this.mnuSaveMenu,
																					  this.mnuEditMenu,
																					  this.seperator130,
																					  this.mnuName,
																					  this.seperator140,
																					  this.mnuFirmwareUpload});
			this.mnuP3Menu.Popup += new System.EventHandler(this.MnuP3MenuPopup);
			// 
			// rdo3x16Top
			// 
			this.rdo3x16Top.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo3x16Top.Location = new System.Drawing.Point(8, 232);
			this.rdo3x16Top.Name = "rdo3x16Top";
			this.rdo3x16Top.Size = new System.Drawing.Size(80, 16);
			this.rdo3x16Top.TabIndex = 48;
			this.rdo3x16Top.Text = "3 X 16";
			this.rdo3x16Top.CheckedChanged += new System.EventHandler(this.Rdo3x16TopCheckedChanged);
			// 
			// mnuSaveMenu
			// 
			this.mnuSaveMenu.Index = 5;
			this.mnuSaveMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuSaveSp3,
																						this.mnuSaveSyx});
			this.mnuSaveMenu.Text = "Save";
			// 
			// mnuRequestConfig
			// 
			this.mnuRequestConfig.Index = 4;
			this.mnuRequestConfig.Text = "Request Configuration";
			this.mnuRequestConfig.Click += new System.EventHandler(this.MnuRequestConfigClick);
			// 
			// seperator140
			// 
			this.seperator140.Index = 9;
			this.seperator140.Text = "-";
			// 
			// mnuSaveSyx
			// 
			this.mnuSaveSyx.Index = 1;
			this.mnuSaveSyx.Text = "Save SYX";
			this.mnuSaveSyx.Click += new System.EventHandler(this.MnuSaveSyxClick);
			// 
			// mnuTransmitAll
			// 
			this.mnuTransmitAll.Index = 3;
			this.mnuTransmitAll.Text = "Transmit All";
			this.mnuTransmitAll.Click += new System.EventHandler(this.MnuTransmitAllClick);
			// 
			// mnuEditMenu
			// 
			this.mnuEditMenu.Index = 6;
			this.mnuEditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuEditP3Configuration,
																						this.mnuEditPatternConfiguration,
																						this.mnuConvertAux});
			this.mnuEditMenu.Text = "Edit";
			// 
			// lcdStatus
			// 
			this.lcdStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lcdStatus.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(50)));
			this.lcdStatus.Columns = 36;
			this.lcdStatus.Location = new System.Drawing.Point(168, 6);
			this.lcdStatus.Name = "lcdStatus";
			this.lcdStatus.OffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.lcdStatus.OnColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(0)));
			this.lcdStatus.Rows = 3;
			this.lcdStatus.Size = new System.Drawing.Size(576, 66);
			this.lcdStatus.TabIndex = 22;
			this.lcdStatus.Text = "abcdefghijklmnopqrstuvwxyz ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			// 
			// pnlLCD
			// 
			this.pnlLCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlLCD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlLCD.Controls.Add(this.lcdStatus);
			this.pnlLCD.Controls.Add(this.ledTx);
			this.pnlLCD.Controls.Add(this.ledRx);
			this.pnlLCD.Controls.Add(this.lblTx);
			this.pnlLCD.Controls.Add(this.lblRx);
			this.pnlLCD.Location = new System.Drawing.Point(9, 0);
			this.pnlLCD.Name = "pnlLCD";
			this.pnlLCD.Size = new System.Drawing.Size(912, 80);
			this.pnlLCD.TabIndex = 17;
			// 
			// menuItem3
			// 
			this.menuItem3.Index = -1;
			this.menuItem3.Text = "Copy All";
			// 
			// cboP3Top
			// 
			this.cboP3Top.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cboP3Top.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboP3Top.Location = new System.Drawing.Point(608, 232);
			this.cboP3Top.Name = "cboP3Top";
			this.cboP3Top.Size = new System.Drawing.Size(232, 21);
			this.cboP3Top.TabIndex = 47;
			// 
			// mnuRequestBank
			// 
			this.mnuRequestBank.Index = 2;
			this.mnuRequestBank.Text = "Request Bank";
			this.mnuRequestBank.Click += new System.EventHandler(this.MnuRequestBankClick);
			// 
			// tmrTimer
			// 
			this.tmrTimer.Interval = 200;
			this.tmrTimer.Tick += new System.EventHandler(this.tmrTimerTick);
			// 
			// mnuCopyMenu
			// 
			this.mnuCopyMenu.Index = 0;
			this.mnuCopyMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuCopyItem,
																						this.mnuCopyTrack,
																						this.mnuCopyBank,
																						this.mnuCopyAll});
			this.mnuCopyMenu.Text = "Copy";
			// 
			// tmrMidiLedDampen
			// 
			this.tmrMidiLedDampen.Interval = 500;
			this.tmrMidiLedDampen.SynchronizingObject = this;
			this.tmrMidiLedDampen.Elapsed += new System.Timers.ElapsedEventHandler(this.tmrMidiLedDampenElapsed);
			// 
			// cboP3Bottom
			// 
			this.cboP3Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cboP3Bottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboP3Bottom.Location = new System.Drawing.Point(608, 232);
			this.cboP3Bottom.Name = "cboP3Bottom";
			this.cboP3Bottom.Size = new System.Drawing.Size(232, 21);
			this.cboP3Bottom.TabIndex = 48;
			// 
			// mnuCopyItem
			// 
			this.mnuCopyItem.Index = 0;
			this.mnuCopyItem.Text = "Copy Item";
			this.mnuCopyItem.Click += new System.EventHandler(this.MnuCopyItemClick);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Index = 0;
			this.mnuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuDefineP3s,
																					   this.seperator000,
																					   this.mnuP3Protocol});
			this.mnuOptions.Text = "Options";
			// 
			// mnuNameBank
			// 
			this.mnuNameBank.Index = 1;
			this.mnuNameBank.Text = "Bank";
			this.mnuNameBank.Click += new System.EventHandler(this.MnuNameBankClick);
			// 
			// mnuTransmitBank
			// 
			this.mnuTransmitBank.Index = 2;
			this.mnuTransmitBank.Text = "Transmit Bank";
			this.mnuTransmitBank.Click += new System.EventHandler(this.MnuTransmitBankClick);
			// 
			// mnuNameItem
			// 
			this.mnuNameItem.Index = 0;
			this.mnuNameItem.Text = "Item";
			this.mnuNameItem.Click += new System.EventHandler(this.MnuNameItemClick);
			// 
			// mnuEditPatternConfiguration
			// 
			this.mnuEditPatternConfiguration.Index = 1;
			this.mnuEditPatternConfiguration.Text = "Edit Pattern Configuration";
			this.mnuEditPatternConfiguration.Click += new System.EventHandler(this.MnuEditPatternConfigurationClick);
			// 
			// mnuEditP3Configuration
			// 
			this.mnuEditP3Configuration.Index = 0;
			this.mnuEditP3Configuration.Text = "Edit P3 Configuration";
			this.mnuEditP3Configuration.Click += new System.EventHandler(this.MnuEditP3ConfigurationClick);
			// 
			// trkWidthTop
			// 
			this.trkWidthTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.trkWidthTop.AutoSize = false;
			this.trkWidthTop.Location = new System.Drawing.Point(846, 232);
			this.trkWidthTop.Name = "trkWidthTop";
			this.trkWidthTop.Size = new System.Drawing.Size(72, 20);
			this.trkWidthTop.TabIndex = 43;
			this.trkWidthTop.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trkWidthTop.ValueChanged += new System.EventHandler(this.TrkWidthTopValueChanged);
			// 
			// inMidiInput
			// 
			this.inMidiInput.ChannelMessageReceived += new Multimedia.Midi.ChannelMessageEventHandler(this.InMidiInputChannelMessageReceived);
			this.inMidiInput.SysExReceived += new Multimedia.Midi.SysExEventHandler(this.InMidiInputSysExReceived);
			// 
			// mnuPasteMenu
			// 
			this.mnuPasteMenu.Index = 1;
			this.mnuPasteMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuPasteItem,
																						 this.mnuPasteTrack,
																						 this.mnuPasteBank,
																						 this.mnuPasteAll});
			this.mnuPasteMenu.Text = "Paste";
			// 
			// trkWidthBottom
			// 
			this.trkWidthBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.trkWidthBottom.AutoSize = false;
			this.trkWidthBottom.Location = new System.Drawing.Point(846, 232);
			this.trkWidthBottom.Name = "trkWidthBottom";
			this.trkWidthBottom.Size = new System.Drawing.Size(72, 20);
			this.trkWidthBottom.TabIndex = 39;
			this.trkWidthBottom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trkWidthBottom.ValueChanged += new System.EventHandler(this.TrkWidthBottomValueChanged);
			// 
			// mnuRequestItem
			// 
			this.mnuRequestItem.Index = 0;
			this.mnuRequestItem.Text = "Request Item";
			this.mnuRequestItem.Click += new System.EventHandler(this.MnuRequestItemClick);
			// 
			// lblTitleTemplate
			// 
			this.lblTitleTemplate.BackColor = System.Drawing.Color.DimGray;
			this.lblTitleTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitleTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitleTemplate.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitleTemplate.Location = new System.Drawing.Point(416, 608);
			this.lblTitleTemplate.Name = "lblTitleTemplate";
			this.lblTitleTemplate.Size = new System.Drawing.Size(64, 16);
			this.lblTitleTemplate.TabIndex = 39;
			this.lblTitleTemplate.Text = "p3VisualItem1";
			this.lblTitleTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitleTemplate.Visible = false;
			// 
			// mnuLoadSp3
			// 
			this.mnuLoadSp3.Index = 0;
			this.mnuLoadSp3.Text = "Load SP3";
			this.mnuLoadSp3.Click += new System.EventHandler(this.MnuLoadSp3Click);
			// 
			// btnCancelXfer
			// 
			this.btnCancelXfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancelXfer.Location = new System.Drawing.Point(8, 608);
			this.btnCancelXfer.Name = "btnCancelXfer";
			this.btnCancelXfer.Size = new System.Drawing.Size(104, 24);
			this.btnCancelXfer.TabIndex = 42;
			this.btnCancelXfer.Text = "Cancel Xfer";
			this.btnCancelXfer.Click += new System.EventHandler(this.BtnCancelXferClick);
			// 
			// mnuPasteItem
			// 
			this.mnuPasteItem.Index = 0;
			this.mnuPasteItem.Text = "Paste Item";
			this.mnuPasteItem.Click += new System.EventHandler(this.MnuPasteItemClick);
			// 
			// mnuTransmitTrack
			// 
			this.mnuTransmitTrack.Index = 1;
			this.mnuTransmitTrack.Text = "Transmit Track";
			this.mnuTransmitTrack.Click += new System.EventHandler(this.MnuTransmitTrackClick);
			// 
			// pnlTop
			// 
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTop.Controls.Add(this.rdo12x4Top);
			this.pnlTop.Controls.Add(this.rdo6x8Top);
			this.pnlTop.Controls.Add(this.rdo3x16Top);
			this.pnlTop.Controls.Add(this.cboP3Top);
			this.pnlTop.Controls.Add(this.trkWidthTop);
			this.pnlTop.Controls.Add(this.grdP3Top);
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(926, 256);
			this.pnlTop.TabIndex = 2;
			// 
			// mnuName
			// 
			this.mnuName.Index = 8;
			this.mnuName.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNameItem,
																					this.mnuNameBank});
			this.mnuName.Text = "Name";
			// 
			// mnuLoadMenu
			// 
			this.mnuLoadMenu.Index = 4;
			this.mnuLoadMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuLoadSp3,
																						this.mnuLoadSyx});
			this.mnuLoadMenu.Text = "Load";
			// 
			// mnuRequestMenu
			// 
			this.mnuRequestMenu.Index = 2;
			this.mnuRequestMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuRequestItem,
																						   this.mnuRequestTrack,
																						   this.mnuRequestBank,
																						   this.mnuRequestAll,
																						   this.mnuRequestConfig});
			this.mnuRequestMenu.Text = "Request";
			// 
			// mnuTransmitMenu
			// 
			this.mnuTransmitMenu.Index = 3;
			this.mnuTransmitMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuTransmitItem,
																							this.mnuTransmitTrack,
																							this.mnuTransmitBank,
																							this.mnuTransmitAll,
																							this.mnuTransmitConfig});
			this.mnuTransmitMenu.Text = "Transmit";
			// 
			// rdo6x8Bottom
			// 
			this.rdo6x8Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo6x8Bottom.Location = new System.Drawing.Point(64, 232);
			this.rdo6x8Bottom.Name = "rdo6x8Bottom";
			this.rdo6x8Bottom.Size = new System.Drawing.Size(80, 16);
			this.rdo6x8Bottom.TabIndex = 41;
			this.rdo6x8Bottom.Text = "6 X 8";
			this.rdo6x8Bottom.CheckedChanged += new System.EventHandler(this.Rdo6x8BottomCheckedChanged);
			// 
			// lblPatternTemplate1
			// 
			this.lblPatternTemplate1.BackColor = System.Drawing.Color.LightCoral;
			this.lblPatternTemplate1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPatternTemplate1.Location = new System.Drawing.Point(480, 608);
			this.lblPatternTemplate1.Name = "lblPatternTemplate1";
			this.lblPatternTemplate1.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate1.TabIndex = 29;
			this.lblPatternTemplate1.Text = "p3VisualItem1";
			this.lblPatternTemplate1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate1.Visible = false;
			// 
			// lblPatternTemplate2
			// 
			this.lblPatternTemplate2.BackColor = System.Drawing.Color.RosyBrown;
			this.lblPatternTemplate2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate2.Location = new System.Drawing.Point(480, 624);
			this.lblPatternTemplate2.Name = "lblPatternTemplate2";
			this.lblPatternTemplate2.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate2.TabIndex = 30;
			this.lblPatternTemplate2.Text = "p3VisualItem1";
			this.lblPatternTemplate2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate2.Visible = false;
			// 
			// lblPatternTemplate3
			// 
			this.lblPatternTemplate3.BackColor = System.Drawing.Color.Linen;
			this.lblPatternTemplate3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate3.Location = new System.Drawing.Point(560, 608);
			this.lblPatternTemplate3.Name = "lblPatternTemplate3";
			this.lblPatternTemplate3.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate3.TabIndex = 31;
			this.lblPatternTemplate3.Text = "p3VisualItem1";
			this.lblPatternTemplate3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate3.Visible = false;
			// 
			// lblPatternTemplate4
			// 
			this.lblPatternTemplate4.BackColor = System.Drawing.Color.LemonChiffon;
			this.lblPatternTemplate4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate4.Location = new System.Drawing.Point(560, 624);
			this.lblPatternTemplate4.Name = "lblPatternTemplate4";
			this.lblPatternTemplate4.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate4.TabIndex = 32;
			this.lblPatternTemplate4.Text = "p3VisualItem1";
			this.lblPatternTemplate4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate4.Visible = false;
			// 
			// lblPatternTemplate5
			// 
			this.lblPatternTemplate5.BackColor = System.Drawing.Color.GreenYellow;
			this.lblPatternTemplate5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPatternTemplate5.Location = new System.Drawing.Point(640, 608);
			this.lblPatternTemplate5.Name = "lblPatternTemplate5";
			this.lblPatternTemplate5.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate5.TabIndex = 33;
			this.lblPatternTemplate5.Text = "p3VisualItem1";
			this.lblPatternTemplate5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate5.Visible = false;
			// 
			// lblPatternTemplate6
			// 
			this.lblPatternTemplate6.BackColor = System.Drawing.Color.LightGreen;
			this.lblPatternTemplate6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate6.Location = new System.Drawing.Point(640, 624);
			this.lblPatternTemplate6.Name = "lblPatternTemplate6";
			this.lblPatternTemplate6.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate6.TabIndex = 34;
			this.lblPatternTemplate6.Text = "p3VisualItem1";
			this.lblPatternTemplate6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate6.Visible = false;
			// 
			// lblPatternTemplate7
			// 
			this.lblPatternTemplate7.BackColor = System.Drawing.Color.Turquoise;
			this.lblPatternTemplate7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate7.Location = new System.Drawing.Point(720, 608);
			this.lblPatternTemplate7.Name = "lblPatternTemplate7";
			this.lblPatternTemplate7.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate7.TabIndex = 35;
			this.lblPatternTemplate7.Text = "p3VisualItem1";
			this.lblPatternTemplate7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate7.Visible = false;
			// 
			// lblPatternTemplate8
			// 
			this.lblPatternTemplate8.BackColor = System.Drawing.Color.PaleTurquoise;
			this.lblPatternTemplate8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPatternTemplate8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPatternTemplate8.Location = new System.Drawing.Point(720, 624);
			this.lblPatternTemplate8.Name = "lblPatternTemplate8";
			this.lblPatternTemplate8.Size = new System.Drawing.Size(84, 16);
			this.lblPatternTemplate8.TabIndex = 36;
			this.lblPatternTemplate8.Text = "p3VisualItem1";
			this.lblPatternTemplate8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPatternTemplate8.Visible = false;
			// 
			// ledRx
			// 
			this.ledRx.Active = false;
			this.ledRx.BackColor = System.Drawing.Color.Transparent;
			this.ledRx.ColorOff = System.Drawing.Color.DarkRed;
			this.ledRx.ColorOn = System.Drawing.Color.Red;
			this.ledRx.Location = new System.Drawing.Point(40, 24);
			this.ledRx.Name = "ledRx";
			this.ledRx.Size = new System.Drawing.Size(14, 14);
			this.ledRx.TabIndex = 18;
			this.ledRx.Text = "ledRx";
			// 
			// mnuCopyAll
			// 
			this.mnuCopyAll.Index = 3;
			this.mnuCopyAll.Text = "Copy All";
			this.mnuCopyAll.Click += new System.EventHandler(this.MnuCopyAllClick);
			// 
			// mnuTransmitItem
			// 
			this.mnuTransmitItem.Index = 0;
			this.mnuTransmitItem.Text = "Transmit Item";
			this.mnuTransmitItem.Click += new System.EventHandler(this.MnuTransmitItemClick);
			// 
			// mnuCopyBank
			// 
			this.mnuCopyBank.Index = 2;
			this.mnuCopyBank.Text = "Copy Bank";
			this.mnuCopyBank.Click += new System.EventHandler(this.MnuCopyBankClick);
			// 
			// mnuPasteBank
			// 
			this.mnuPasteBank.Index = 2;
			this.mnuPasteBank.Text = "Paste Bank";
			this.mnuPasteBank.Click += new System.EventHandler(this.MnuPasteBankClick);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBottom.Controls.Add(this.cboP3Bottom);
			this.pnlBottom.Controls.Add(this.grdP3Bottom);
			this.pnlBottom.Controls.Add(this.rdo12x4Bottom);
			this.pnlBottom.Controls.Add(this.rdo6x8Bottom);
			this.pnlBottom.Controls.Add(this.rdo3x16Bottom);
			this.pnlBottom.Controls.Add(this.trkWidthBottom);
			this.pnlBottom.Location = new System.Drawing.Point(0, 256);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(926, 256);
			this.pnlBottom.TabIndex = 1;
			// 
			// seperator130
			// 
			this.seperator130.Index = 7;
			this.seperator130.Text = "-";
			// 
			// mnuPasteAll
			// 
			this.mnuPasteAll.Index = 3;
			this.mnuPasteAll.Text = "Paste All";
			this.mnuPasteAll.Click += new System.EventHandler(this.MnuPasteAllClick);
			// 
			// mnuP3Protocol
			// 
			this.mnuP3Protocol.Checked = true;
			this.mnuP3Protocol.Index = 2;
			this.mnuP3Protocol.Text = "P3 protocol";
			this.mnuP3Protocol.Visible = false;
			this.mnuP3Protocol.Click += new System.EventHandler(this.MnuP3ProtocolClick);
			// 
			// mnuRequestAll
			// 
			this.mnuRequestAll.Index = 3;
			this.mnuRequestAll.Text = "Request All";
			this.mnuRequestAll.Click += new System.EventHandler(this.MnuRequestAllClick);
			// 
			// lblTx
			// 
			this.lblTx.Location = new System.Drawing.Point(16, 40);
			this.lblTx.Name = "lblTx";
			this.lblTx.Size = new System.Drawing.Size(24, 16);
			this.lblTx.TabIndex = 21;
			this.lblTx.Text = "TX";
			// 
			// rdo12x4Bottom
			// 
			this.rdo12x4Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo12x4Bottom.Location = new System.Drawing.Point(112, 232);
			this.rdo12x4Bottom.Name = "rdo12x4Bottom";
			this.rdo12x4Bottom.Size = new System.Drawing.Size(80, 16);
			this.rdo12x4Bottom.TabIndex = 42;
			this.rdo12x4Bottom.Text = "12 X 4";
			this.rdo12x4Bottom.CheckedChanged += new System.EventHandler(this.Rdo12x4BottomCheckedChanged);
			// 
			// mnuCopyTrack
			// 
			this.mnuCopyTrack.Index = 1;
			this.mnuCopyTrack.Text = "Copy Track";
			this.mnuCopyTrack.Click += new System.EventHandler(this.MnuCopyTrackClick);
			// 
			// ledTx
			// 
			this.ledTx.Active = false;
			this.ledTx.BackColor = System.Drawing.Color.Transparent;
			this.ledTx.ColorOff = System.Drawing.Color.DarkOliveGreen;
			this.ledTx.ColorOn = System.Drawing.Color.Lime;
			this.ledTx.Location = new System.Drawing.Point(40, 40);
			this.ledTx.Name = "ledTx";
			this.ledTx.Size = new System.Drawing.Size(14, 14);
			this.ledTx.TabIndex = 19;
			this.ledTx.Text = "led1";
			// 
			// mnuLoadSyx
			// 
			this.mnuLoadSyx.Index = 1;
			this.mnuLoadSyx.Text = "Load SYX";
			this.mnuLoadSyx.Click += new System.EventHandler(this.MnuLoadSyxClick);
			// 
			// mnuTransmitConfig
			// 
			this.mnuTransmitConfig.Index = 4;
			this.mnuTransmitConfig.Text = "Transmit Configuration";
			this.mnuTransmitConfig.Click += new System.EventHandler(this.MnuTransmitConfigClick);
			// 
			// rdo12x4Top
			// 
			this.rdo12x4Top.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rdo12x4Top.Location = new System.Drawing.Point(112, 232);
			this.rdo12x4Top.Name = "rdo12x4Top";
			this.rdo12x4Top.Size = new System.Drawing.Size(80, 16);
			this.rdo12x4Top.TabIndex = 50;
			this.rdo12x4Top.Text = "12 X 4";
			this.rdo12x4Top.CheckedChanged += new System.EventHandler(this.Rdo12x4TopCheckedChanged);
			// 
			// mnuPasteTrack
			// 
			this.mnuPasteTrack.Index = 1;
			this.mnuPasteTrack.Text = "Paste Track";
			this.mnuPasteTrack.Click += new System.EventHandler(this.MnuPasteTrackClick);
			// 
			// mnuConvertAux
			// 
			this.mnuConvertAux.Index = 2;
			this.mnuConvertAux.Text = "Convert Aux";
			this.mnuConvertAux.Click += new System.EventHandler(this.MnuConvertAuxClick);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuOptions});
			// 
			// grdP3Bottom
			// 
			this.grdP3Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdP3Bottom.AutoSizeMinHeight = 10;
			this.grdP3Bottom.AutoSizeMinWidth = 10;
			this.grdP3Bottom.AutoStretchColumnsToFitWidth = false;
			this.grdP3Bottom.AutoStretchRowsToFitHeight = false;
			this.grdP3Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdP3Bottom.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
			this.grdP3Bottom.CustomSort = false;
			this.grdP3Bottom.GridToolTipActive = true;
			this.grdP3Bottom.Location = new System.Drawing.Point(8, 8);
			this.grdP3Bottom.Name = "grdP3Bottom";
			this.grdP3Bottom.Size = new System.Drawing.Size(910, 216);
			this.grdP3Bottom.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
			this.grdP3Bottom.TabIndex = 43;
			this.grdP3Bottom.DoubleClick += new System.EventHandler(this.GrdP3BottomDoubleClick);
			this.grdP3Bottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GrdP3BottomMouseDown);
			// 
			// chkCompressed
			// 
			this.chkCompressed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkCompressed.Location = new System.Drawing.Point(168, 608);
			this.chkCompressed.Name = "chkCompressed";
			this.chkCompressed.Size = new System.Drawing.Size(120, 16);
			this.chkCompressed.TabIndex = 43;
			this.chkCompressed.Text = "Part/Playlist View";
			this.chkCompressed.CheckedChanged += new System.EventHandler(this.ChkCompressedCheckedChanged);
			// 
			// opnFileSelect
			// 
			this.opnFileSelect.Filter = "P3 firmware files (*.syx)|*.syx";
			this.opnFileSelect.ReadOnlyChecked = true;
			this.opnFileSelect.Title = "Select Firmware";
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(816, 608);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(104, 24);
			this.btnExit.TabIndex = 0;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(930, 639);
			this.Controls.Add(this.chkCompressed);
			this.Controls.Add(this.btnCancelXfer);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.lblTitleTemplate);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.pnlLCD);
			this.Controls.Add(this.lblPatternTemplate8);
			this.Controls.Add(this.lblPatternTemplate7);
			this.Controls.Add(this.lblPatternTemplate6);
			this.Controls.Add(this.lblPatternTemplate5);
			this.Controls.Add(this.lblPatternTemplate4);
			this.Controls.Add(this.lblPatternTemplate3);
			this.Controls.Add(this.lblPatternTemplate2);
			this.Controls.Add(this.lblPatternTemplate1);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "P3 Toolkit";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainFormClosing);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.pnlMain.ResumeLayout(false);
			this.pnlLCD.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tmrMidiLedDampen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkWidthTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkWidthBottom)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Utility Functions
		private void AddDebug(string str)
		{
			if (str != m_LastDebugStr)
			{
				m_LastDebugStr = str;
			}
		}

		/// <summary>
		/// Cells are removed using the grid's current size before either renderer calls Redim, so
		/// no cell from an earlier layout or bank mode is left behind. Row titles are set last
		/// because both renderers leave the title cells empty.
		/// </summary>
		private void RenderP3Items(P3ControlSet p_P3CtrlSet)
		{
			for (int row=0; row < p_P3CtrlSet.Grid.Rows.Count; row++)
				for (int col=0; col < p_P3CtrlSet.Grid.Columns.Count; col++)
					p_P3CtrlSet.Grid.RemoveCell(row, col);

			if (!Consts.Instance.CompressedView)
				RenderUncompressedP3Items(p_P3CtrlSet);
			else
				RenderCompressedP3Items(p_P3CtrlSet);

			MainFormRenderUtils.SetRowTitles(p_P3CtrlSet);
		}

		/// <summary>
		/// One row per bank and track plus a heading row. The literal 9 leaves one title column and
		/// eight part/playlist columns, so the layout holds only while
		/// Consts.NUM_OF_PARTANDPLAYLISTSPERBANK is at most eight; pattern columns start after
		/// those. For example, 2 banks of 4 tracks with 8 patterns per track gives 9 rows and 17
		/// columns.
		/// </summary>
		private void RenderUncompressedP3Items(P3ControlSet p_P3CtrlSet)
		{
			// Set the number of rows & columns
			p_P3CtrlSet.Grid.Redim(
				// One heading row plus a row for each track in each bank
				1 + p_P3CtrlSet.P3.NumOfUserBanks *
				p_P3CtrlSet.P3.NumOfUserTracks,
				// Number of user selectable patterns in each track
				9+p_P3CtrlSet.P3.NumOfUserPatternsPerTrack);

			// Locked list items
			p_P3CtrlSet.Grid.FixedRows = 1;
			// Freezing row 0 and column 0 keeps the headings in view while scrolling; the
			// selection handler also refuses to select them.
			p_P3CtrlSet.Grid.FixedColumns = 1;

			// Set the width of the columns
			foreach (ColumnInfo ci in p_P3CtrlSet.Grid.Columns)
			{
				// Column 0 takes the title template width; data columns take the current value of
				// the slider that belongs to this grid, so each half keeps its own width.
				if (ci.Index == 0) 
					ci.Width = lblTitleTemplate.Width;
				else if (p_P3CtrlSet.Grid == grdP3Top) 
					ci.Width = trkWidthTop.Value;
				else if (p_P3CtrlSet.Grid == grdP3Bottom) 
					ci.Width = trkWidthBottom.Value;
			}

			// Set the height of the rows
			foreach (RowInfo ri in p_P3CtrlSet.Grid.Rows)
				ri.Height = lblPatternTemplate1.Height;
			
			// Setup the Top Left cell
			Cell tCell1 = new Cell();
			tCell1.BackColor = this.lblTitleTemplate.BackColor;
			tCell1.Font = lblTitleTemplate.Font;
			// The corner cell takes the title colours but holds no text.
			p_P3CtrlSet.Grid[0, 0] = tCell1;

			// Setup the upper heading cells
			int ColAdvanced = 1;
			int col;
			Cell cell;
			// Headings fill columns 1 onward, and ColAdvanced carries on into the pattern headings
			// so both groups sit side by side.
			for (col = 0; col < Consts.NUM_OF_PARTANDPLAYLISTSPERBANK; ++col)
			{
				cell = new SourceGrid2.Cells.Real.Cell();
				cell.BackColor = this.lblTitleTemplate.BackColor;
				cell.ForeColor = this.lblTitleTemplate.ForeColor;
				cell.Font = lblTitleTemplate.Font;
				cell.Value = string.Format("Part/Plists {0}", col+1); 
				p_P3CtrlSet.Grid[0, ColAdvanced++] = cell;
			}
			for (col = 0; col < p_P3CtrlSet.P3.NumOfUserPatternsPerTrack; ++col)
			{
				cell = new SourceGrid2.Cells.Real.Cell();
				cell.BackColor = this.lblTitleTemplate.BackColor;
				cell.ForeColor = this.lblTitleTemplate.ForeColor;
				cell.Font = lblTitleTemplate.Font;
				cell.Value = string.Format("Pattern {0}", col+1); 
				p_P3CtrlSet.Grid[0, ColAdvanced++] = cell;
			}

			// Setup the left hand heading cells
			int rowAdvanced = 1;

			// The row for a given bank and track is 1 + bank * NumOfUserTracks + track; with 4
			// tracks per bank, bank 1 track 2 lands on row 7.
			for (int bank = 0; bank < p_P3CtrlSet.P3.NumOfUserBanks; ++bank)
			{
				for (int track = 0; track < p_P3CtrlSet.P3.NumOfUserTracks; ++track)
				{
					// Column info for this row
					ColAdvanced = 0;

					// Left hand cell gets a row title
					cell = new SourceGrid2.Cells.Real.Cell();
					cell.BackColor = this.lblTitleTemplate.BackColor;
					cell.ForeColor = this.lblTitleTemplate.ForeColor;
					cell.Font = lblTitleTemplate.Font;
					// The title cell is left without text here; SetRowTitles fills it in after the
					// whole grid is built.
					p_P3CtrlSet.Grid[rowAdvanced, ColAdvanced] = cell;
					ColAdvanced++;

					// Render the part/playlists for this track in this bank
					ColAdvanced = MainFormRenderUtils.RenderBankPartPlaylists(p_P3CtrlSet, false, bank, track, rowAdvanced, ColAdvanced);

					// Render the patterns for this track in this bank
					ColAdvanced = MainFormRenderUtils.RenderTrackPatterns(p_P3CtrlSet, bank, track, rowAdvanced, ColAdvanced);

					// move to the next row
					rowAdvanced++;
				}
			}
		}

		/// <summary>
		/// One row per bank, nine columns and no pattern columns; the part/playlist helper is
		/// called with compressed set to true and track 0, because a whole bank shares one row.
		/// </summary>
		private void RenderCompressedP3Items(P3ControlSet p_P3CtrlSet)
		{
			// Set the number of rows & columns
			p_P3CtrlSet.Grid.Redim(
				// Number of Banks in P3
				1 + p_P3CtrlSet.P3.NumOfUserBanks,
				// Number of columns in each Bank
				9);

			// Locked list items
			p_P3CtrlSet.Grid.FixedRows = 1;
			p_P3CtrlSet.Grid.FixedColumns = 1;

			// Set the width of the columns
			foreach (ColumnInfo ci in p_P3CtrlSet.Grid.Columns)
			{
				if (ci.Index == 0) 
					ci.Width = lblTitleTemplate.Width;
				else if (p_P3CtrlSet.Grid == grdP3Top) 
					ci.Width = trkWidthTop.Value;
				else if (p_P3CtrlSet.Grid == grdP3Bottom) 
					ci.Width = trkWidthBottom.Value;
			}

			// Set the height of the rows
			foreach (RowInfo ri in p_P3CtrlSet.Grid.Rows)
				ri.Height = lblPatternTemplate1.Height;
			
			// Setup the Top Left hand corner cell
			Cell tCell1 = new Cell();
			tCell1.BackColor = this.lblTitleTemplate.BackColor;
			tCell1.Font = lblTitleTemplate.Font;
			p_P3CtrlSet.Grid[0, 0] = tCell1;

			// Setup the first row of headings
			int col = 1;
			Cell cell;
			for (int i = 0; i < Consts.NUM_OF_PARTANDPLAYLISTSPERBANK; ++i)
			{
				cell = new SourceGrid2.Cells.Real.Cell();
				cell.BackColor = this.lblTitleTemplate.BackColor;
				cell.ForeColor = this.lblTitleTemplate.ForeColor;
				cell.Font = lblTitleTemplate.Font;
				cell.Value = string.Format("Part/Plists {0}", i+1); 
				p_P3CtrlSet.Grid[0, col++] = cell;
			}

			// Setup the left hand 'Bank <x>' heading cells
			int rowAdvanced = 1;

			// First mnemonically define the rows which are just 
			// headers, not data (see P3.P3BasicItem.VisualItem)
			for (int bank = 0; bank < p_P3CtrlSet.P3.NumOfUserBanks; ++bank)
			{
				// Column advanced for this bank
				int colAdvanced = 0;

				// Top left hand corner gets a row/bank title
				cell = new SourceGrid2.Cells.Real.Cell();
				cell.BackColor = this.lblTitleTemplate.BackColor;
				cell.ForeColor = this.lblTitleTemplate.ForeColor;
				cell.Font = lblTitleTemplate.Font;
				p_P3CtrlSet.Grid[rowAdvanced, colAdvanced] = cell;
				colAdvanced++;

				// Render the track/playlists for this bank
				colAdvanced = MainFormRenderUtils.RenderBankPartPlaylists(p_P3CtrlSet, true, bank, 0, rowAdvanced, colAdvanced);

				// move to the next row
				rowAdvanced++;
			}
		}

		/// <summary>
		/// Column 0 is skipped so the title column keeps its width; the other columns take
		/// lblPatternTemplate1.Width, which the slider handlers write just before calling this.
		/// </summary>
		private void SetP3ItemsWidth(SourceGrid2.Grid p_Grid)
		{
			for (int i = 1; i < p_Grid.Columns.Count; ++i)
				p_Grid.Columns[i].Width = lblPatternTemplate1.Width;
		}
		#endregion Utility Functions

		#region Display Management
		/// <summary>
		/// Restarting the countdown at 4 on every message keeps the LED lit during a steady stream,
		/// and enabling the timer lets it be switched off again later.
		/// </summary>
		private void RxLedOn()
		{
			m_RxSmooth = 4;
			ledRx.Active = true;
			tmrMidiLedDampen.Enabled = true;
		}

		private void TxLedOn()
		{
			m_TxSmooth = 4;
			ledTx.Active = true;
			tmrMidiLedDampen.Enabled = true;
		}

		/// <summary>
		/// The view checkbox is locked while the Cancel button is live, so the grids cannot be
		/// re-rendered in the middle of a transfer that refreshes their items.
		/// </summary>
		private void DisableCancelButton()
		{
			btnCancelXfer.Enabled = false;
			chkCompressed.Enabled = true;
		}

		private void EnableCancelButton()
		{
			btnCancelXfer.Enabled = true;
			chkCompressed.Enabled = false;
		}

		private void ClearPendingDisplayStandard()
		{
			m_TimeForStandardDisplay = DateTime.MaxValue;
		}

		private void InitiateDisplayStandard()
		{
			// The 200 ms timer compares this against DateTime.Now and calls DisplayStandard once
			// it has passed.
			m_TimeForStandardDisplay = DateTime.Now.AddSeconds(10);
		}

		/// <summary>
		/// Clearing the whole display and cancelling any pending revert means a new action's
		/// heading stays up until the job reaches Complete, Failed or Cancelled.
		/// </summary>
		private void SetDisplay(int Col, int Row, string Text)
		{
			lcdStatus.Clear();
			lcdStatus.WriteText(Col, Row, Text);
			ClearPendingDisplayStandard();
		}

		private void DisplayStandard()
		{
			SetDisplay(0, 1, "P3Tools - P3 Sequencer Toolkit v1.06");
		}

		private void DisplayAuxConvert()
		{
			SetDisplay(0, 0, "Converting Auxes ...");
		}

		private void DisplayFirmwareUpload()
		{
			SetDisplay(0, 0, "Firmware upload ...");
		}

		private void DisplayFileAction(string Action)
		{
			SetDisplay(0, 0, Action + " File ...");
		}

		private void DisplayDataRequest()
		{
			SetDisplay(0, 0, "P3 Data Request ...");
		}

		private void DisplayDataLoad()
		{
			SetDisplay(0, 0, "P3 Data Load ...");
		}

		private void DisplayXferStats()
		{
			// D4 pads each number to four digits, so 7 of 120 with 3 retries shows as "0007 of
			// 0120. 0003 retries"; values above 9999 simply take more digits.
			lcdStatus.WriteText(0, 1, string.Format("{0:D4} of {1:D4}. {2:D4} retries", m_XferCount, m_StartCount, m_RetriesCount));
			ClearPendingDisplayStandard();
		}

		private void DisplayFilename(string Filename)
		{
			lcdStatus.WriteText(0, 1, string.Format("File = {0}", Filename));
			ClearPendingDisplayStandard();
		}

		private void DisplayPleaseWait()
		{
			lcdStatus.WriteText(0, 2, "PLEASE WAIT");
		}

		private void DisplayComplete()
		{
			// The text depends on m_ErrorsCount, which only LoadSyx raises; two rejected packets
			// give "COMPLETE with 2 errors". The revert to the standard text follows ten seconds
			// later.
			if (m_ErrorsCount == 0)
				lcdStatus.WriteText(0, 2, "COMPLETE     ");
			else
				lcdStatus.WriteText(0, 2, string.Format("COMPLETE with {0} errors", m_ErrorsCount));
			InitiateDisplayStandard();
		}

		private void DisplayFailed()
		{
			if (m_ErrorsCount == 0)
				lcdStatus.WriteText(0, 2, "FAILED      ");
			else
				lcdStatus.WriteText(0, 2, string.Format("FAILED with {0} errors", m_ErrorsCount));
			InitiateDisplayStandard();
		}

		private void DisplayCancelled()
		{
			if (m_ErrorsCount == 0)
				lcdStatus.WriteText(0, 2, "CANCELLED     ");
			else
				lcdStatus.WriteText(0, 2, string.Format("CANCELLED with {0} errors", m_ErrorsCount));
			InitiateDisplayStandard();
		}

		private void DisplayMidiError()
		{
			lcdStatus.WriteText(0, 2, "Midi Port Error      ");
			InitiateDisplayStandard();
		}
		#endregion Display Management

		#region P3 Control
		/// <summary>
		/// The dialog edits the shared definition list; rebuilding both combos afterwards resets
		/// each selection to the first definition. SetEnables runs whether or not the dialog threw.
		/// </summary>
		private void DefineP3sDialog()
		{
			try
			{
				frmDefineP3s frmDefine = new frmDefineP3s();
				frmDefine.ShowDialog();
				InitP3Selectors();
			}
			catch
			{
				MessageBox.Show("Error occured during definition.", "P3 Tools",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			SetEnables();
		}

		/// <summary>
		/// Requires m_Selected to be set and its combo to hold a selection, because
		/// GetSelectedP3Def indexes the combo by SelectedIndex.
		/// </summary>
		private bool OpenSelectedMidiPorts()
		{
			P3Def p3Def = GetSelectedP3Def();
			return OpenMidiPorts(p3Def.InDevice, p3Def.OutDevice);
		}

		/// <summary>
		/// Any open ports are closed first so reopening does not run into devices that are already
		/// open. Both opens are tried even if the first fails, so the user sees one message per
		/// failing device, and a failure closes both, so the caller never gets a half-open pair.
		/// </summary>
		private bool OpenMidiPorts(int p_InputDevice, int p_OutputDevice)
		{
			bool success = true;

			// Close any open Midi IO ports
			CloseMidiPorts();

			// Now open both
			try
			{
				inMidiInput.Open(p_InputDevice);
				// Input is started before anything is sent, so the SysEx handler is already
				// queueing when the first reply arrives.
				inMidiInput.Start();
			}
			catch
			{
				MessageBox.Show("Unable to open the Midi Input device", "P3 Tools Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				success = false;
			}

			try
			{
				outMidiOutput.Open(p_OutputDevice);
			}
			catch
			{
				MessageBox.Show("Unable to open the Midi Output device", "P3 Tools Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				success = false;
			}

			// Close things if open failed
			if (!success)
				CloseMidiPorts();

			return success;
		}

		private void CloseMidiPorts() 
		{
			// Each step has its own catch so that a failure stopping or closing input does not
			// keep the output from closing; stopping comes before closing.
			try { if (inMidiInput.IsRecording()) inMidiInput.Stop(); } catch {}
			try { if (inMidiInput.IsOpen()) inMidiInput.Close(); } catch {}
			try { if (outMidiOutput.IsOpen()) outMidiOutput.Close(); } catch {}
		}

		private P3.P3Def GetSelectedP3Def()
		{
			ComboBox combo = m_Selected.P3Select;
			return (P3.P3Def) combo.Items[combo.SelectedIndex];
		}

		/// <summary>
		/// Multi-selection is turned off in InitGrids, so the first selected cell is the selection.
		/// The cast assumes selectable cells are P3VisualItems; heading cells are kept out by
		/// Grdp3_SelectionChangeEventHandler.
		/// </summary>
		private P3VisualItem GetSelectedVisualItem()
		{
			P3VisualItem visualItem = null;
			CellVirtualCollection cells = m_Selected.Grid.Selection.GetCells();
			if (cells.Count > 0)
				visualItem = (P3VisualItem) cells[0];
			return visualItem;
		}

		private P3BasicItem GetSelectedItem()
		{
			P3BasicItem item = null;
			P3VisualItem visualItem = GetSelectedVisualItem();
			if (visualItem != null)
				item = visualItem.P3Item;
			return item;
		}

		private ArrayList GetSelectedItemList()
		{
			ArrayList itemList = new ArrayList();
			P3BasicItem item = GetSelectedItem();
			if (item != null)
				itemList.Add(item);
			return itemList;
		}

		/// <summary>
		/// Collects every pattern in the selected item's user bank and track, whatever kind of cell
		/// was clicked. Sorting uses the items' own comparison and fixes the order in which they
		/// are sent, requested or matched.
		/// </summary>
		private ArrayList GetSelectedTrackList()
		{
			ArrayList trackList = new ArrayList();
			P3BasicItem item = GetSelectedItem();
			if (item != null)
			{
				ArrayList itemList = m_Selected.P3.GetAllUTrackPatterns(item.UBank, item.UTrack);
				trackList.AddRange(itemList);
				trackList.Sort();
			}
			return trackList;
		}

		/// <summary>
		/// Part/playlists and patterns of the selected item's bank, merged and then sorted into a
		/// single order.
		/// </summary>
		private ArrayList GetSelectedBankList()
		{
			ArrayList bankList = new ArrayList();
			P3BasicItem item = GetSelectedItem();
			if (item != null)
			{
				ArrayList partsPlaylists = m_Selected.P3.GetAllUBankPartsPlaylists(item.UBank);
				ArrayList patterns = m_Selected.P3.GetAllUBankPatterns(item.UBank);
				bankList.AddRange(partsPlaylists);
				bankList.AddRange(patterns);
				bankList.Sort();
			}
			return bankList;
		}

		/// <summary>
		/// Config, bank names (FTS) and every part/playlist and pattern of the selected half. The
		/// flag goes through to GetAllPartsPlaylists: copy, paste and menu checks pass true, while
		/// save, request and transmit pass false. The list is empty when no cell is selected, so
		/// those whole-image actions need a selection.
		/// </summary>
		private ArrayList GetAllList(bool p_BankModeRestricted)
		{
			ArrayList allList = new ArrayList();
			P3BasicItem item = GetSelectedItem();
			if (item != null)
			{
				ArrayList partsPlaylists = m_Selected.P3.GetAllPartsPlaylists(p_BankModeRestricted);
				ArrayList patterns = m_Selected.P3.GetAllPatterns();
				allList.Add(m_Selected.P3.GetConfig());
				allList.Add(m_Selected.P3.GetBankFTS());
				allList.AddRange(partsPlaylists);
				allList.AddRange(patterns);
				allList.Sort();
			}
			return allList;
		}

		/// <summary>
		/// Holds only the config, and is also empty unless a cell is selected.
		/// </summary>
		private ArrayList GetConfigList()
		{
			ArrayList allList = new ArrayList();
			P3BasicItem item = GetSelectedItem();
			if (item != null)
			{
				allList.Add(m_Selected.P3.GetConfig());
				allList.Sort();
			}
			return allList;
		}

		private bool AllInListHaveData(ArrayList p_List)
		{
			bool AllInListHaveData = true;
			foreach (P3BasicItem item in p_List)
			{
				if (item.DataSysEx == null)
				{
					AllInListHaveData = false;
					break;
				}
			}
			return AllInListHaveData;
		}

		/// <summary>
		/// Returns false for an empty list, so menu entries stay greyed when nothing is selected.
		/// </summary>
		private bool AnyInListHaveData(ArrayList p_List)
		{
			bool AnyInListHaveData = false;
			foreach (P3BasicItem item in p_List)
			{
				if (item.DataSysEx != null)
				{
					AnyInListHaveData = true;
					break;
				}
			}
			return AnyInListHaveData;
		}

		/// <summary>
		/// Items that have no data are skipped, so transmitting a bank sends only the filled items,
		/// in list order.
		/// </summary>
		private Queue GetDataForList(ArrayList p_List)
		{
			Queue dataList = new Queue();
			foreach (P3BasicItem item in p_List)
				if (item.DataSysEx != null)
					dataList.Enqueue(item.DataSysEx);
			return dataList;
		}

		/// <summary>
		/// Unlike GetDataForList, every item gets its request message, whether or not it already
		/// holds data.
		/// </summary>
		private Queue GetRqstsForList(ArrayList p_List)
		{
			Queue rqstList = new Queue();
			foreach (P3BasicItem item in p_List)
				rqstList.Enqueue(item.RqstSysEx);
			return rqstList;
		}

		/// <summary>
		/// Opens only when the config has been decoded. The caller transmits the config when the
		/// dialog returns Yes, and an exception turns into Cancel so nothing is sent.
		/// </summary>
		public DialogResult EditP3Configuration()
		{
			DialogResult dr = DialogResult.Cancel;
			try
			{
				if (m_Selected != null)
				{
					P3Config config = m_Selected.P3.GetConfig();
					if (config.DecodedDataBytes != null)
					{
						frmEditP3Configuration frmConfig = new frmEditP3Configuration();
						frmConfig.Config = config;
						frmConfig.ShowDialog();
						dr = frmConfig.DialogResult;
					}
				}
			}
			catch
			{
				MessageBox.Show("There has been an error while editing the P3 Configuration", "P3 Tools - Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				dr = DialogResult.Cancel;
			}
			return dr;
		}

		/// <summary>
		/// The cast to P3Pattern throws for any other kind of item, which the catch reports and
		/// turns into Cancel; the menu path enables this only for patterns. Any result other than
		/// Cancel redraws the cell, since the dialog may have changed the data.
		/// </summary>
		public DialogResult EditP3Pattern()
		{
			DialogResult dr = DialogResult.Cancel;
			try
			{
				P3BasicItem item = GetSelectedItem();
				if (item != null && item.DataSysEx != null)
				{
					frmEditPatternConfiguration frmPattern = new frmEditPatternConfiguration();
					frmPattern.Pattern = (P3Pattern) item;
					frmPattern.ShowDialog();
					dr = frmPattern.DialogResult;
					if (dr != DialogResult.Cancel)
						item.VisualItem.Refresh();
				}
			}
			catch
			{
				MessageBox.Show("There has been an error while editing the P3 Pattern", "P3 Tools - Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				dr = DialogResult.Cancel;
			}
			return dr;
		}

		/// <summary>
		/// Only items that hold data can be renamed, and only an OK from the dialog writes the name
		/// back.
		/// </summary>
		public void EditItemName()
		{
			P3BasicItem item = GetSelectedItem();
			if (item != null && item.DataSysEx != null)
			{
				frmName frmName = new frmName();
				frmName.ItemName = item.Name;
				frmName.ShowDialog();
				if (frmName.DialogResult == DialogResult.OK)
				{
					item.Name = frmName.ItemName;
					item.VisualItem.Refresh(); 
				}
			}
		}

		/// <summary>
		/// Bank names live in the bank FTS item, indexed by the selected item's user bank; after a
		/// change only the row titles are redrawn, because they show the bank names.
		/// </summary>
		public void EditBankName()
		{
			P3BasicItem item = GetSelectedItem();
			if (item != null)
			{
				int bank = item.UBank;
				string name = m_Selected.P3.GetBankFTS().GetBankName(bank);
				frmBankName frmName = new frmBankName();
				frmName.BankName = name;
				frmName.ShowDialog();
				if (frmName.DialogResult == DialogResult.OK)
				{
					m_Selected.P3.GetBankFTS().PutBankName(bank, frmName.BankName);
					MainFormRenderUtils.SetRowTitles(m_Selected);
				}
			}
		}

		/// <summary>
		/// While a queued transfer is pending, the protocol option, the device definitions and the
		/// view toggle are locked, since changing them would affect the ports or the grid layout in
		/// use.
		/// </summary>
		private void SetEnables()
		{
			bool enable = true;
			if (m_TxQ.Count > 0)
				enable = false;

			mnuP3Protocol.Enabled = enable;
			mnuDefineP3s.Enabled = enable;
			chkCompressed.Enabled = enable;
		}

		/// <summary>
		/// Recursive, so a submenu and all of its descendants get the same state.
		/// </summary>
		private void SetMenuEnables(MenuItem p_MenuItem, bool p_Enable)
		{
			p_MenuItem.Enabled = p_Enable;
			foreach (MenuItem sm in p_MenuItem.MenuItems)
				SetMenuEnables(sm, p_Enable);
		}

		/// <summary>
		/// Works bottom-up: leaves keep their state and a parent becomes enabled when any child is.
		/// Under Copy, if only Copy Item is enabled, Copy stays enabled; with no child enabled, it
		/// greys out.
		/// </summary>
		private void SetMenuEnables(MenuItem p_MenuItem)
		{
			if (p_MenuItem.MenuItems.Count > 0)
			{
				bool smEnable = false;
				foreach (MenuItem sm in p_MenuItem.MenuItems)
				{
					SetMenuEnables(sm);
					smEnable |= sm.Enabled;
				}
				p_MenuItem.Enabled = smEnable;
			}
		}

		/// <summary>
		/// Everything is disabled first, then enabled from the current state, and parents are fixed
		/// last. Because DoEvents lets this menu open during a transfer, a non-empty m_TxQ leaves
		/// everything disabled.
		/// </summary>
		private void SetP3MenuEnables()
		{
			// First disable all
			foreach (MenuItem mi in mnuP3Menu.MenuItems)
				SetMenuEnables(mi, false);

			// Now enable from there
			if (m_TxQ.Count == 0)
			{
				mnuLoadSp3.Enabled = true;
				mnuLoadSyx.Enabled = true;

				// Both combos are filled from the same definition list, so the top count stands
				// for whether any device is defined at all.
				if (cboP3Top.Items.Count > 0)
				{
					mnuFirmwareUpload.Enabled = true;
					mnuRequestAll.Enabled = true;
				}

				// Get the selected item
				P3BasicItem SelItem = GetSelectedItem();
				ArrayList ItemList = GetSelectedItemList();
				ArrayList TrackList = GetSelectedTrackList();
				ArrayList BankList = GetSelectedBankList();
				ArrayList AllList = GetAllList(true);

				if (ItemList.Count > 0 && cboP3Top.Items.Count > 0)
				{
					mnuRequestItem.Enabled = true;
					mnuRequestTrack.Enabled = true;
					mnuRequestBank.Enabled = true;
					mnuRequestConfig.Enabled = true;
					mnuNameBank.Enabled = true;
				}

				// Config editing, config transmit and aux conversion all need a decoded config.
				if (m_Selected != null)
				{
					P3Config p3Config = m_Selected.P3.GetConfig();
					if (p3Config.DecodedDataBytes != null)
					{
						mnuEditP3Configuration.Enabled = true;
						mnuTransmitConfig.Enabled = true;
						mnuConvertAux.Enabled = true;
					}
				}

				if (AnyInListHaveData(ItemList))
				{
					mnuCopyItem.Enabled = true;
					mnuNameItem.Enabled = true;
					if (cboP3Top.Items.Count > 0)
					{
						mnuTransmitItem.Enabled = true;
					}
				}

				if (AnyInListHaveData(TrackList))
				{
					mnuCopyTrack.Enabled = true;
					if (cboP3Top.Items.Count > 0)
					{
						mnuTransmitTrack.Enabled = true;
					}
				}

				if (AnyInListHaveData(BankList))
				{
					mnuCopyBank.Enabled = true;
					if (cboP3Top.Items.Count > 0)
					{
						mnuTransmitBank.Enabled = true;
					}
				}

				if (AnyInListHaveData(AllList))
				{
					mnuCopyAll.Enabled = true;
					mnuSaveSp3.Enabled = true;
					mnuSaveSyx.Enabled = true;
					if (cboP3Top.Items.Count > 0)
					{
						mnuTransmitAll.Enabled = true;
					}
				}

				// Item paste needs a selection of the same kind at a different position or in the
				// other image; copying pattern 2 of track 1 in bank 0 and right-clicking that same
				// cell leaves Paste Item greyed.
				switch (m_CopyType)
				{
					case Consts.CopyType.PartPlayList:
						if (SelItem is P3PartsPlaylists)
							if (m_Selected.P3 != m_CopyP3 ||
								SelItem.PBank != m_CopyBank ||
								SelItem.PTrack != m_CopyTrack ||
								SelItem.PPattern != m_CopyPattern)
								mnuPasteItem.Enabled = true;
						break;
					case Consts.CopyType.Pattern:
						if (SelItem is P3Pattern)
							if (m_Selected.P3 != m_CopyP3 ||
								SelItem.PBank != m_CopyBank ||
								SelItem.PTrack != m_CopyTrack ||
								SelItem.PPattern != m_CopyPattern)
								mnuPasteItem.Enabled = true;
						break;
					case Consts.CopyType.Track:
						// Track, bank and all paste are not type checked against the selection.
						// The matching is left to IsPastableIntoThis inside PasteList. Track and
						// bank paste need a selected item.
						if (SelItem != null && (m_Selected.P3 != m_CopyP3 ||
							SelItem.PBank != m_CopyBank ||
							SelItem.PTrack != m_CopyTrack))
							mnuPasteTrack.Enabled = true;
						break;
					case Consts.CopyType.Bank:
						if (SelItem != null && (m_Selected.P3 != m_CopyP3 ||
							SelItem.PBank != m_CopyBank))
							mnuPasteBank.Enabled = true;
						break;
					// A full paste is offered only into the other half's image.
					case Consts.CopyType.All:
						if (m_Selected.P3 != m_CopyP3)
							mnuPasteAll.Enabled = true;
						break;

				}

				if (SelItem is P3Pattern)
				{
					mnuEditPatternConfiguration.Enabled = true;
				}
				else if (SelItem is P3PartsPlaylists)
				{
					mnuCopyTrack.Enabled = false;
					mnuPasteTrack.Enabled = false;
					mnuRequestTrack.Enabled = false;
					mnuTransmitTrack.Enabled = false;
				}
			}

			// Now make sure any cascaded menus are OK
			foreach (MenuItem mi in mnuP3Menu.MenuItems)
				SetMenuEnables(mi);
		}

		/// <summary>
		/// Pastes only between items of the same kind; any other pairing quietly does nothing.
		/// </summary>
		private void PasteItem()
		{
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				if (SelItem is P3Pattern && m_CopyItem is P3Pattern)
				{
					SelItem.CopyFrom(m_CopyItem);
					SelItem.VisualItem.Refresh();
				}	
				else if (SelItem is P3PartsPlaylists && m_CopyItem is P3PartsPlaylists)
				{
					SelItem.CopyFrom(m_CopyItem);
					SelItem.VisualItem.Refresh();
				}	
			}
		}

		private void PasteTrack()
		{
			PasteList(m_CopyList, GetSelectedTrackList());
		}

		/// <summary>
		/// After the items, the source bank's MIDI channel settings are copied into the target
		/// bank's config, but only when both configs are decoded. The source bank is the one
		/// recorded when Copy Bank ran.
		/// </summary>
		private void PasteBank()
		{
			// First do the paste
			PasteList(m_CopyList, GetSelectedBankList());

			// Get the FTS and Config bank information
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				int CopyBank = m_CopyBank;
				int PasteBank = SelItem.UBank;
				P3Config CopyConfig = m_CopyP3.GetConfig();
				P3Config PasteConfig = m_Selected.P3.GetConfig();
				if (CopyConfig.DecodedDataBytes != null &&
					PasteConfig.DecodedDataBytes != null)
				{
					byte[] Channels = CopyConfig.GetBanksMidiChannels(CopyBank);
					PasteConfig.SetBanksMidiChannels(PasteBank, Channels);
				}
			}
		}

		private void PasteAll()
		{
			// The configuration goes first: it brings the copied bank mode, and the targets' user
			// positions, by which the copied items are matched, are taken in that mode
			PasteList(m_CopyList, GetConfigList());
			PasteList(m_CopyList, GetAllList(true));

			// The configuration may bring another bank mode, so render the view again
			MainFormRenderUtils.SetCurrentMode(m_Selected);
			RenderP3Items(m_Selected);
		}

		/// <summary>
		/// Each target takes the first copied item that IsPastableIntoThis accepts for the current
		/// m_CopyType; targets without a match are left unchanged.
		/// </summary>
		private void PasteList(ArrayList p_CopyList, ArrayList p_PasteList)
		{
			foreach (P3BasicItem pasteItem in p_PasteList)
			{
				P3BasicItem copyItem = FindMatchingCopiedItem(pasteItem, p_CopyList);
				if (copyItem != null)
				{
					pasteItem.CopyFrom(copyItem);
					pasteItem.VisualItem.Refresh();
				}
			}
		}

		/// <summary>
		/// The first match wins, so when two copied items would fit one target, their order in the
		/// sorted copy list decides.
		/// </summary>
		private P3BasicItem FindMatchingCopiedItem(P3BasicItem p_PasteItem, ArrayList p_CopyList)
		{
			P3BasicItem foundItem = null;
			foreach (P3BasicItem copyItem in p_CopyList)
			{
				if (p_PasteItem.IsPastableIntoThis(copyItem, m_CopyType))
				{
					foundItem = copyItem;
					break;
				}
			}
			return foundItem;
		}

		/// <summary>
		/// Only patterns and part/playlists can be item-copied; for any other kind the clipboard
		/// kind becomes None and every paste entry greys out.
		/// </summary>
		private void CopyItem()
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				m_CopyP3 = m_Selected.P3;
				m_CopyItem = SelItem;
				m_CopyBank = SelItem.PBank;
				m_CopyTrack = SelItem.PTrack;
				m_CopyPattern = SelItem.PPattern;
				if (SelItem is P3Pattern)
				{
					m_CopyType = Consts.CopyType.Pattern;
					m_CopyList = GetSelectedItemList();
				}
				else if (SelItem is P3PartsPlaylists)
				{
					m_CopyType = Consts.CopyType.PartPlayList;
					m_CopyList = GetSelectedItemList();
				}
				else
				{
					m_CopyType = Consts.CopyType.None;
				}
			}
		}

		/// <summary>
		/// The list holds references, so a track pasted later carries the source items' contents as
		/// they are at paste time.
		/// </summary>
		private void CopyTrack()
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				m_CopyType = Consts.CopyType.Track;
				m_CopyP3 = m_Selected.P3;
				m_CopyBank = SelItem.PBank;
				m_CopyTrack = SelItem.PTrack;
				m_CopyPattern = SelItem.PPattern;
				m_CopyList = GetSelectedTrackList();
			}
			else
			{
				m_CopyType = Consts.CopyType.None;
			}
		}

		private void CopyBank()
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				m_CopyType = Consts.CopyType.Bank;
				m_CopyP3 = m_Selected.P3;
				m_CopyBank = SelItem.PBank;
				m_CopyTrack = SelItem.PTrack;
				m_CopyPattern = SelItem.PPattern;
				m_CopyList = GetSelectedBankList();
			}
			else
			{
				m_CopyType = Consts.CopyType.None;
			}
		}

		/// <summary>
		/// A selected cell is needed only so that GetAllList returns anything; the whole image is
		/// taken regardless of which cell it is.
		/// </summary>
		private void CopyAll()
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				m_CopyType = Consts.CopyType.All;
				m_CopyP3 = m_Selected.P3;
				m_CopyBank = SelItem.PBank;
				m_CopyTrack = SelItem.PTrack;
				m_CopyPattern = SelItem.PPattern;
				m_CopyList = GetAllList(true);
			}
			else
			{
				m_CopyType = Consts.CopyType.None;
			}
		}

		/// <summary>
		/// Converts only patterns that hold data in the selected half, then redraws the whole grid,
		/// since any of its cells may have changed.
		/// </summary>
		private void ConvertAux()
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null)
			{
				DisplayAuxConvert();
				ArrayList Patterns = m_Selected.P3.GetAllPatterns();
				foreach (P3.P3Pattern ptn in Patterns)
					if (ptn.DataSysEx != null)
						ptn.TranslateAuxes();
				DisplayComplete();
				m_Selected.Grid.Refresh();
			}
		}
		#endregion

		#region Communication Management
		/// <summary>
		/// The file is split into SysEx messages and sent one at a time, each waiting for a
		/// firmware acknowledgement. With the protocol option checked a silent device is retried;
		/// unchecked, a timeout counts as accepted.
		/// </summary>
		private void FirmwareUpload()
		{
			try
			{
				DisplayFirmwareUpload();
				opnFileSelect.Filter = "P3 firmware files (*.syx)|*.syx";
				opnFileSelect.Title = "Select Firmware";
				if (opnFileSelect.ShowDialog() == DialogResult.OK)
				{
					EnableCancelButton();

					// Open the current selected Midi Tx/Rx devices
					if (OpenSelectedMidiPorts())
					{
						// Both the file read and the split happen after the ports are open, so a
						// read failure goes to the catch below while the ports are still open.
						Queue firmwareQueue = Misc.MidiUtilities.SplitSysExStream(
							Misc.Utilities.GetFileAsByteArray(opnFileSelect.FileName));

						// Firmware processing error timeout
						TimeSpan ackTimeOut = new TimeSpan(0, 0, 0, 0, 300);
						// Each try waits 300 ms for a reply and one message may be retried for up
						// to 5 s in total, so a device that never answers fails after about
						// sixteen sends.
						TimeSpan failureTimeOut = new TimeSpan(0, 0, 0, 5, 0);
						Misc.TxRxState State;
						if (mnuP3Protocol.Checked)
							State = TxAckedSysExList(firmwareQueue, ackTimeOut, failureTimeOut, false, true);
						else
							State = TxAckedSysExList(firmwareQueue, ackTimeOut, failureTimeOut, true, true);
						
						switch (State.Status)
						{
							case Misc.TxRxState.TxRxStatus.AllOK:
								DisplayXferStats();
								DisplayComplete();
								break;
							case Misc.TxRxState.TxRxStatus.Failed:
								DisplayXferStats();
								DisplayFailed();
								break;
							case Misc.TxRxState.TxRxStatus.Cancelled:
								DisplayXferStats();
								DisplayCancelled();
								break;
						}
					}
					else
					{
						DisplayXferStats();
						DisplayMidiError();
					}
					
					// Close Ports
					CloseMidiPorts();

					DisableCancelButton();

					// Show finished status
					InitiateDisplayStandard();
				}
				else
				{
					DisplayStandard();
				}
			}
			catch
			{
				MessageBox.Show("There was an error reading the Firmware file.\nEnsure no other applications have this file open.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			// Reached on every path: the LEDs are forced off and the queue is emptied, so
			// SetEnables and SetP3MenuEnables see the transfer as finished even after a failure or
			// cancel.
			ledRx.Active = false;
			ledTx.Active = false;
			m_TxQ.Clear();
		}

		/// <summary>
		/// An empty name opens a file dialog; start-up passes a default file name instead. Packets
		/// go straight into the selected half, and the bank mode and grid are rebuilt afterwards
		/// even when reading fails.
		/// </summary>
		private void LoadSyx(string p_FileToLoad)
		{
			try
			{
				m_StartCount = 0;
				m_XferCount = 0;
				m_RetriesCount = 0;
				m_ErrorsCount = 0;
				DialogResult drResult = DialogResult.OK;
				string FilenameSelected = "";

				DisplayFileAction("Load P3 Data SYX");
				if (p_FileToLoad == "")
				{
					opnFileSelect.Filter = "P3 data files (*.syx)|*.syx";
					opnFileSelect.Title = "Select P3 Data file";
					drResult = opnFileSelect.ShowDialog();
					if (drResult == DialogResult.OK)
						FilenameSelected = opnFileSelect.FileName;
				}
				else
				{
					FilenameSelected = p_FileToLoad;
				}

				if (FilenameSelected != "")
				{
					Cursor = Cursors.WaitCursor;
					Queue dataQueue = Misc.MidiUtilities.SplitSysExStream(Misc.Utilities.GetFileAsByteArray(FilenameSelected));

					// The path is split on both separator kinds only to show the bare file name.
					string[] filenameparts = FilenameSelected.Split('\\', '/');
					DisplayFilename(filenameparts[filenameparts.Length-1]);
					DisplayPleaseWait();
					this.Refresh();

					while (dataQueue.Count > 0)
					{
						// Process the next packet
						SysExMessage msgRxed = (SysExMessage) dataQueue.Dequeue();

						// Make sure this looks OK
						if (P3.P3Seq.IsP3SysExPacket(msgRxed) && P3.P3Seq.P3CsumIsOK(msgRxed))	
						{
							// Have it delivered to the software
							P3.P3BasicItem item = m_Selected.P3.HandleRxedSysExPacket(msgRxed);
							// Names are cleared because a SYX file carries no item names.
							item.Name = "";
						}
						else
						{
							m_ErrorsCount++;
						}
					}
					DisplayComplete();
				}
				else
				{
					DisplayStandard();
				}
			}
			catch
			{
				MessageBox.Show("There was an error reading the SYX file.\nEnsure no other applications have this file open.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				DisplayFailed();
			}
			MainFormRenderUtils.SetCurrentMode(m_Selected);
			RenderP3Items(m_Selected);
			Cursor = Cursors.Default;
			Refresh();
		}

		/// <summary>
		/// Writes each item's SysEx back to back. Refusing the reserved reset names keeps the
		/// start-up fallback files loaded by LoadDefaultPatterns from being overwritten; the
		/// comparison is case-insensitive.
		/// </summary>
		private void SaveSyx(string p_FileToSave)
		{
			try
			{
				m_StartCount = 0;
				m_XferCount = 0;
				m_RetriesCount = 0;
				m_ErrorsCount = 0;
				DialogResult drResult = DialogResult.OK;
				string FilenameSelected = "";

				DisplayFileAction("Save P3 Data SYX");
				if (p_FileToSave == "")
				{
					sveFileSelect.Filter = "P3 data files (*.syx)|*.syx";
					sveFileSelect.Title = "Save P3 Data file";
					drResult = sveFileSelect.ShowDialog();
					if (drResult == DialogResult.OK)
					{
						string[] fsSplit = sveFileSelect.FileName.Split('\\', '/');
						if (fsSplit[fsSplit.Length-1].ToLower() == Consts.ResetSYX.ToLower())
						{
							MessageBox.Show("The filename Reset.SYX is reserved.", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else if (fsSplit[fsSplit.Length-1].ToLower() == Consts.ResetSP3.ToLower())
						{
							MessageBox.Show("The filename Reset.SP3 is reserved.", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else if (sveFileSelect.FileName == "")
						{
							MessageBox.Show("Please supply a save file name", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else
						{
							FilenameSelected = sveFileSelect.FileName;
						}
					}
				}
				else
				{
					FilenameSelected = p_FileToSave;
				}

				if (FilenameSelected != "")
				{
					Cursor = Cursors.WaitCursor;

					// Items are appended one at a time, so an existing file has to go first, or
					// the new data would follow the old content.
					if (File.Exists(FilenameSelected))
						File.Delete(FilenameSelected);
						
					string[] filenameparts = FilenameSelected.Split('\\', '/');
					DisplayFilename(filenameparts[filenameparts.Length-1]);
					DisplayPleaseWait();
					this.Refresh();

					// The unrestricted list is saved, the same one that transmit and request use.
					ArrayList dataList = GetAllList(false);
					m_StartCount = dataList.Count;
					foreach (P3.P3BasicItem item in dataList)	
					{
						byte[] dataBytes = Misc.MidiUtilities.SysExAsBytes(item.DataSysEx);
						Misc.Utilities.AppendByteArrayToFile(FilenameSelected, dataBytes);
						m_XferCount++;
					}
					DisplayComplete();
				}
				else
				{
					DisplayStandard();
				}
			}
			catch
			{
				MessageBox.Show("There was an error writing the P3 data file.\nEnsure no other applications have this file open.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				DisplayFailed();
			}
			Cursor = Cursors.Default;
			Refresh();
		}

		/// <summary>
		/// The first line is comma-separated with the format version in its second field. Version
		/// 1.00 is pairs of name and SysEx lines; version 1.01 first gives
		/// Consts.MAX_NUM_OF_LOGICAL_BANKS bank-name lines. An unknown version throws and the load
		/// reports FAILED.
		/// </summary>
		private void LoadSP3(string p_FileToLoad)
		{
			try
			{
				m_StartCount = 0;
				m_XferCount = 0;
				m_RetriesCount = 0;
				m_ErrorsCount = 0;
				DialogResult drResult = DialogResult.OK;
				string FilenameSelected = "";

				DisplayFileAction("Load P3 Data SP3");
				if (p_FileToLoad == "")
				{
					opnFileSelect.Filter = "P3 data files (*.sp3)|*.sp3";
					opnFileSelect.Title = "Select P3 Data file";
					drResult = opnFileSelect.ShowDialog();
					if (drResult == DialogResult.OK)
						FilenameSelected = opnFileSelect.FileName;
				}
				else
				{
					FilenameSelected = p_FileToLoad;
				}

				if (FilenameSelected != "")
				{
					Cursor = Cursors.WaitCursor;

					string[] filenameparts = FilenameSelected.Split('\\', '/');
					DisplayFilename(filenameparts[filenameparts.Length-1]);
					DisplayPleaseWait();
					this.Refresh();

					// Clear the old FTS bank names
					for (int i = 0; i < Consts.MAX_NUM_OF_LOGICAL_BANKS; ++i)
						m_Selected.P3.GetBankFTS().PutBankName(i, "");

					using (StreamReader sr = new StreamReader(FilenameSelected))
					{
						string strLine;
						string[] strParts;
						strLine = sr.ReadLine();
						// A first line without a comma makes strParts[1] throw, which the catch
						// below reports as a read error.
						strParts = strLine.Split(',');
						string version = strParts[1].ToLower();

						string strItemName = null;
						string strSysEx = null;
						switch (version)
						{
							case "1.00":
								while ((strItemName = sr.ReadLine()) != null)
								{
									if ((strSysEx = sr.ReadLine()) != null)
									{
										SysExMessage sysEx = Misc.MidiUtilities.StringAsSysEx(strSysEx);
										P3.P3BasicItem item = m_Selected.P3.HandleRxedSysExPacket(sysEx);
										// An empty name line keeps whatever name the packet itself
										// supplied.
										if (strItemName != "")
										{
											item.Name = strItemName;
										}
										item.VisualItem.Refresh();
									}
									else
									{
										// A name line with no SysEx line after it ends the read.
										break;
									}
								}
								break;
							case "1.01":
								// Bank names
								for (int i = 0; i < Consts.MAX_NUM_OF_LOGICAL_BANKS; ++i)
								{
									if ((strItemName = sr.ReadLine()) != null)
									{
										// Bank names longer than MAX_NAME_LENGTH are cut to that
										// length.
										if (strItemName.Length > Consts.MAX_NAME_LENGTH)
											strItemName = strItemName.Substring(0, Consts.MAX_NAME_LENGTH);
										m_Selected.P3.GetBankFTS().PutBankName(i, strItemName);
									}
								}
								// Now the stuff
								while ((strItemName = sr.ReadLine()) != null)
								{
									if ((strSysEx = sr.ReadLine()) != null)
									{
										SysExMessage sysEx = Misc.MidiUtilities.StringAsSysEx(strSysEx);
										P3.P3BasicItem item = m_Selected.P3.HandleRxedSysExPacket(sysEx);
										if (strItemName != "")
										{
											item.Name = strItemName;
										}
										item.VisualItem.Refresh();
									}
									else
									{
										break;
									}
								}
								break;
							default:
								throw new Exception("Version Unknown");
						}
					}

					DisplayComplete();
				}
				else
				{
					DisplayStandard();
				}
			}
			catch
			{
				MessageBox.Show("There was an error reading the SP3 file.\nEnsure no other applications have this file open.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				DisplayFailed();
			}
			MainFormRenderUtils.SetCurrentMode(m_Selected);
			RenderP3Items(m_Selected);
			Cursor = Cursors.Default;
			Refresh();
		}

		/// <summary>
		/// Writes the bank names in index order and then every item, the order LoadSP3 reads for
		/// version 1.01 data.
		/// </summary>
		private void SaveSP3(string p_FileToSave)
		{
			try
			{
				m_StartCount = 0;
				m_XferCount = 0;
				m_RetriesCount = 0;
				m_ErrorsCount = 0;
				DialogResult drResult = DialogResult.OK;
				string FilenameSelected = "";

				DisplayFileAction("Save P3 Data SP3");
				if (p_FileToSave == "")
				{
					sveFileSelect.Filter = "P3 data files (*.sp3)|*.sp3";
					sveFileSelect.Title = "Save P3 Data file";
					drResult = sveFileSelect.ShowDialog();
					if (drResult == DialogResult.OK)
					{
						string[] fsSplit = sveFileSelect.FileName.Split('\\', '/');
						if (fsSplit[fsSplit.Length-1].ToLower() == Consts.ResetSP3.ToLower())
						{
							MessageBox.Show("The filename Reset.SP3 is reserved.", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else if (fsSplit[fsSplit.Length-1].ToLower() == Consts.ResetSP3.ToLower())
						{
							MessageBox.Show("The filename Reset.SP3 is reserved.", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else if (sveFileSelect.FileName == "")
						{
							MessageBox.Show("Please supply a save file name", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							drResult = DialogResult.Cancel;
						}
						else
						{
							FilenameSelected = sveFileSelect.FileName;
						}
					}
				}
				else
				{
					FilenameSelected = p_FileToSave;
				}

				if (FilenameSelected != "")
				{
					Cursor = Cursors.WaitCursor;

					if (File.Exists(FilenameSelected))
						File.Delete(FilenameSelected);
						
					string[] filenameparts = FilenameSelected.Split('\\', '/');
					DisplayFilename(filenameparts[filenameparts.Length-1]);
					DisplayPleaseWait();
					this.Refresh();

					for (int i = 0; i < Consts.MAX_NUM_OF_LOGICAL_BANKS; ++i)
					{
						Misc.Utilities.AppendStringToSP3File(FilenameSelected, m_Selected.P3.GetBankFTS().GetBankName(i));
					}

					ArrayList dataList = GetAllList(false);
					m_StartCount = dataList.Count;
					foreach (P3.P3BasicItem item in dataList)	
					{
						Misc.Utilities.AppendP3BasicItemToSP3File(FilenameSelected, item);
						m_XferCount++;
					}
					DisplayComplete();
				}
				else
				{
					DisplayStandard();
				}
			}
			catch
			{
				MessageBox.Show("There was an error writing the P3 data file.\nEnsure no other applications have this file open.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				DisplayFailed();
			}
			Cursor = Cursors.Default;
			Refresh();
		}

		/// <summary>
		/// Nothing is sent when the selection yields no requests, which also keeps the ports
		/// closed.
		/// </summary>
		private void RqstSelectedP3Item()
		{
			Queue rqstList = GetRqstsForList(GetSelectedItemList());
			if (rqstList.Count > 0)
				ProcessRqstList(rqstList);
		}

		private void RqstSelectedP3Track()
		{
			Queue rqstList = GetRqstsForList(GetSelectedTrackList());
			if (rqstList.Count > 0)
				ProcessRqstList(rqstList);
		}

		private void RqstSelectedP3Bank()
		{
			Queue rqstList = GetRqstsForList(GetSelectedBankList());
			if (rqstList.Count > 0)
				ProcessRqstList(rqstList);
		}

		/// <summary>
		/// The rebuild afterwards is needed because a fresh config may carry a different bank mode
		/// and so a different grid shape.
		/// </summary>
		private void RqstAll()
		{
			Queue rqstList = GetRqstsForList(GetAllList(false));
			if (rqstList.Count > 0)
				ProcessRqstList(rqstList);
			MainFormRenderUtils.SetCurrentMode(m_Selected);
			RenderP3Items(m_Selected);
		}

		private void RqstConfig()
		{
			Queue rqstList = GetRqstsForList(GetConfigList());
			if (rqstList.Count > 0)
				ProcessRqstList(rqstList);
			MainFormRenderUtils.SetCurrentMode(m_Selected);
			RenderP3Items(m_Selected);
		}

		private void TransmitSelectedP3Item()
		{
			Queue dataList = GetDataForList(GetSelectedItemList());
			if (dataList.Count > 0)
				TransmitData(dataList);
		}

		private void TransmitSelectedP3Track()
		{
			Queue dataList = GetDataForList(GetSelectedTrackList());
			if (dataList.Count > 0)
				TransmitData(dataList);
		}

		private void TransmitSelectedP3Bank()
		{
			Queue dataList = GetDataForList(GetSelectedBankList());
			if (dataList.Count > 0)
				TransmitData(dataList);
		}
	
		private void TransmitAll()
		{
			Queue dataList = GetDataForList(GetAllList(false));
			if (dataList.Count > 0)
				TransmitData(dataList);
		}

		private void TransmitConfig()
		{
			Queue dataList = GetDataForList(GetConfigList());
			if (dataList.Count > 0)
				TransmitData(dataList);
		}

		/// <summary>
		/// Ports are opened for this job only. With the protocol option checked a missing
		/// acknowledgement is retried; unchecked, a timeout counts as delivered. The cleanup after
		/// the catch runs on every path, so the ports close and the controls unlock even after an
		/// exception.
		/// </summary>
		private void TransmitData(Queue p_SysExList)
		{
			try
			{
				DisplayDataLoad();
				EnableCancelButton();

				// Open the current selected Midi Tx/Rx devices
				if (OpenSelectedMidiPorts())
				{
					// Processing error timeout
					TimeSpan ackTimeOut = new TimeSpan(0, 0, 0, 0, 300);
					TimeSpan failureTimeOut = new TimeSpan(0, 0, 0, 5, 0);
					Misc.TxRxState State;
					if (mnuP3Protocol.Checked)
						State = TxAckedSysExList(p_SysExList, ackTimeOut, failureTimeOut, false, false);
					else
						State = TxAckedSysExList(p_SysExList, ackTimeOut, failureTimeOut, true, false);
						
					switch (State.Status)
					{
						case Misc.TxRxState.TxRxStatus.AllOK:
							DisplayXferStats();
							DisplayComplete();
							break;
						case Misc.TxRxState.TxRxStatus.Failed:
							DisplayXferStats();
							DisplayFailed();
							break;
						case Misc.TxRxState.TxRxStatus.Cancelled:
							DisplayXferStats();
							DisplayCancelled();
							break;
					}
				}
				else
				{
					DisplayXferStats();
					DisplayMidiError();
				}
			}
			catch
			{
				MessageBox.Show("There was an error loading the data onto the P3.", "Error Reading Firmware",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			// Close Ports
			CloseMidiPorts();

			DisableCancelButton();

			// Show finished status
			InitiateDisplayStandard();

			ledRx.Active = false;
			ledTx.Active = false;
			m_TxQ.Clear();
		}


		/// <summary>
		/// Same frame as TransmitData, but each request must be answered with the matching data,
		/// which is stored as it arrives.
		/// </summary>
		private void ProcessRqstList(Queue p_RqstList)
		{
			DisplayDataRequest();
			EnableCancelButton();
				
			// Open the current selected Midi Tx/Rx devices
			if (OpenSelectedMidiPorts())
			{
				// Processing error timeout
				TimeSpan ackTimeOut = new TimeSpan(0, 0, 0, 0, 300);
				TimeSpan failureTimeOut = new TimeSpan(0, 0, 0, 5, 0);
				Misc.TxRxState State = TxRqstList(p_RqstList, ackTimeOut, failureTimeOut);
							
				switch (State.Status)
				{
					case Misc.TxRxState.TxRxStatus.AllOK:
						DisplayXferStats();
						DisplayComplete();
						break;
					case Misc.TxRxState.TxRxStatus.Failed:
						DisplayXferStats();
						DisplayFailed();
						break;
					case Misc.TxRxState.TxRxStatus.Cancelled:
						DisplayXferStats();
						DisplayCancelled();
						break;
				}
			}
			else
			{
				DisplayXferStats();
				DisplayMidiError();
			}
				
			// Close Ports
			CloseMidiPorts();

			DisableCancelButton();

			// Show finished status
			InitiateDisplayStandard();

			ledRx.Active = false;
			ledTx.Active = false;
			m_TxQ.Clear();
		}

		/// <summary>
		/// Items update as each answer arrives, so a job cancelled halfway keeps the items already
		/// received. The loop stops at the first Failed or Cancelled request, and the caller then
		/// clears the rest from m_TxQ.
		/// </summary>
		private Misc.TxRxState TxRqstList(Queue p_RqstSysExList, TimeSpan p_AckTimeOut, TimeSpan p_FailureTimeOut)
		{
			m_StartCount = p_RqstSysExList.Count;
			m_XferCount = 0;
			m_RetriesCount = 0;
			m_ErrorsCount = 0;
			m_TxQ = p_RqstSysExList;
			Misc.TxRxState State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Waiting);
			m_UserCancelled = false;
			m_UpdateXferStats = true;
			while (m_TxQ.Count > 0 &&
				   State.Status != Misc.TxRxState.TxRxStatus.Cancelled &&
				   State.Status != Misc.TxRxState.TxRxStatus.Failed)
			{
				SysExMessage msg = (SysExMessage) m_TxQ.Dequeue();

				// Send the request for data on a pattern to the P3
				State = RqstP3Data(msg, p_AckTimeOut, p_FailureTimeOut);

				// If it worked then the item has been set
				if (State.Status == Misc.TxRxState.TxRxStatus.Ack)
				{
					// The reply is handed to the selected image, which places it by its contents;
					// the name is cleared and the cell redrawn.
					P3BasicItem item = m_Selected.P3.HandleRxedSysExPacket(State.Response);
					item.Name = "";
					item.VisualItem.Refresh();
				}
				
			}
			// A final Ack means the whole queue was answered and becomes AllOK; Failed and
			// Cancelled pass through unchanged.
			if (State.Status == Misc.TxRxState.TxRxStatus.Ack)
				State.Status = Misc.TxRxState.TxRxStatus.AllOK;
			m_UpdateXferStats = false;
			return State;
		}

		/// <summary>
		/// Resends one request until IsMatchingResponse accepts a reply. A reply that does not
		/// match counts as Nak and a timeout simply tries again; once the failure limit has passed,
		/// the request is marked Failed.
		/// </summary>
		private Misc.TxRxState RqstP3Data(SysExMessage p_RqstSysEx, TimeSpan p_AckTimeOut, TimeSpan p_FailureTimeOut)
		{
			// Assume the worst
			Misc.TxRxState State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Waiting);

			// Setup to timeout the whole transfer!
			DateTime RqstStartTime = DateTime.Now;
			while (State.Status != Misc.TxRxState.TxRxStatus.Ack &&
				State.Status != Misc.TxRxState.TxRxStatus.Cancelled &&
				State.Status != Misc.TxRxState.TxRxStatus.Failed)
			{
				// Try to transmit the SysEx
				State = TxAndRx(p_RqstSysEx, p_AckTimeOut);

				switch (State.Status)
				{
					case Misc.TxRxState.TxRxStatus.Rxed:

						// See if the test says we got a response
						if (P3.P3Seq.IsMatchingResponse(p_RqstSysEx, State.Response))
						{
							State.Status = Misc.TxRxState.TxRxStatus.Ack;
							m_XferCount++;
						}
						else
						{
							State.Status = Misc.TxRxState.TxRxStatus.Nak;
						}
						break;
					case Misc.TxRxState.TxRxStatus.Timeout:
						// Timeouts on reception here are not OK!
						break;
				}

				// If it isn't OK check timeout overrun
				if (State.Status != Misc.TxRxState.TxRxStatus.Ack)
				{
					// The limit is measured from the first send of this request, not per try; a
					// cancel that arrives after the limit has passed is reported as Failed.
					if (DateTime.Now - RqstStartTime > p_FailureTimeOut)
					{
						State.Status = Misc.TxRxState.TxRxStatus.Failed;
					}
					else
					{
						m_RetriesCount++;
					}
				}
			}
			return State;
		}

		/// <summary>
		/// Sends the queue in order and stops at the first message that fails or is cancelled;
		/// m_XferCount then shows how far it got.
		/// </summary>
		private Misc.TxRxState TxAckedSysExList(Queue p_SysExList, TimeSpan p_AckTimeOut, TimeSpan p_FailureTimeOut, bool p_ContinueOnTimeout, bool p_Firmware)
		{
			m_StartCount = p_SysExList.Count;
			m_XferCount = 0;
			m_RetriesCount = 0;
			m_ErrorsCount = 0;
			m_TxQ = p_SysExList;
			Misc.TxRxState State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Waiting);
			m_UserCancelled = false;
			m_UpdateXferStats = true;
			while (m_TxQ.Count > 0 &&
				   State.Status != Misc.TxRxState.TxRxStatus.Cancelled &&
				   State.Status != Misc.TxRxState.TxRxStatus.Failed)
			{
				SysExMessage msg = (SysExMessage) m_TxQ.Dequeue();
				State = TxAckedSysEx(msg, p_AckTimeOut, p_FailureTimeOut, p_ContinueOnTimeout, p_Firmware);
			}
			if (State.Status == Misc.TxRxState.TxRxStatus.Ack)
				State.Status = Misc.TxRxState.TxRxStatus.AllOK;
			m_UpdateXferStats = false;
			return State;
		}

		/// <summary>
		/// For firmware, either firmware acknowledgement is accepted; for data, only the good-data
		/// acknowledgement is. Any other reply is a Nak and the message is sent again.
		/// </summary>
		private Misc.TxRxState TxAckedSysEx(SysExMessage p_SysEx, TimeSpan p_AckTimeOut, TimeSpan p_FailureTimeOut, bool p_ContinueOnTimeout, bool p_Firmware)
		{
			// Assume the worst
			Misc.TxRxState State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Waiting);

			// Setup to timeout the whole transfer!
			DateTime startTime = DateTime.Now;
			while (State.Status != Misc.TxRxState.TxRxStatus.Ack &&
				State.Status != Misc.TxRxState.TxRxStatus.Cancelled &&
				State.Status != Misc.TxRxState.TxRxStatus.Failed)
			{
				// Try to transmit the SysEx
				State = TxAndRx(p_SysEx, p_AckTimeOut);

				// See if we need to convert the state if we got a null response SysEx
				switch (State.Status)
				{
					case Misc.TxRxState.TxRxStatus.Rxed:
						// See if the test says we got a response
						if (p_Firmware && P3.P3Seq.IsFirmwareAck(State.Response))
						{
							State.Status = Misc.TxRxState.TxRxStatus.Ack;
							m_XferCount++;
						}
						else if (p_Firmware && P3.P3Seq.IsFirmwareAllOkAck(State.Response))
						{
							State.Status = Misc.TxRxState.TxRxStatus.Ack;
							m_XferCount++;
						}
						else if (!p_Firmware && P3.P3Seq.IsGoodDataAck(State.Response))
						{
							State.Status = Misc.TxRxState.TxRxStatus.Ack;
							m_XferCount++;
						}
						else
						{
							State.Status = Misc.TxRxState.TxRxStatus.Nak;
						}
						break;
					case Misc.TxRxState.TxRxStatus.Timeout:
						// Timeouts on reception will only be treated as OK if they are configured
						if (p_ContinueOnTimeout)
						{
							State.Status = Misc.TxRxState.TxRxStatus.Ack;
							m_XferCount++;
						}
						break;
				}

				// If it isn't OK check timeout overrun
				if (State.Status != Misc.TxRxState.TxRxStatus.Ack)
				{
					if (DateTime.Now - startTime > p_FailureTimeOut)
					{
						State.Status = Misc.TxRxState.TxRxStatus.Failed;
					}
					else
					{
						m_RetriesCount++;
					}
				}
			}
			return State;
		}

		/// <summary>
		/// Sends one message and waits up to p_TimeOut for a reply. DoEvents lets the SysEx input
		/// handler and the Cancel button run during the wait. Cancel is tested before the timeout,
		/// and any exception, for example from Send, becomes Failed.
		/// </summary>
		private Misc.TxRxState TxAndRx(SysExMessage p_SysEx, TimeSpan p_TimeOut)
		{
			// Assume the worst
			Misc.TxRxState State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Waiting);

			// Setup to timeout the item
			try
			{
				// Clear out the Rx Queue
				m_RxQ.Clear();

				// Show Midi Transmission
				TxLedOn();
				
				// Transmit the SysEx sync
				outMidiOutput.Send(p_SysEx);

				// Watch for timeout of the current SysEx transfer
				DateTime startTime = DateTime.Now;
				while (State.Status == Misc.TxRxState.TxRxStatus.Waiting)
				{
					// This busy-waits on the UI thread; the menus stay responsive only because
					// SetP3MenuEnables locks them while m_TxQ is non-empty.
					Application.DoEvents();
					if (m_UserCancelled)
					{
						State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Cancelled);
					}
					else if (DateTime.Now - startTime > p_TimeOut)
					{
						State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Timeout);
					}
					else if (m_RxQ.Count > 1)
					{
						// States that rx packets are not OK if more than one have been bucket-brigaded
						m_RxQ.Dequeue();
					}
					else if (m_RxQ.Count == 1)
					{
						// Only one response, so that should be the one that we want!
						SysExMessage msg = (SysExMessage) m_RxQ.Dequeue();
						State = new Misc.TxRxState(msg);
					}
				}
			}
			catch
			{
				State = new Misc.TxRxState(Misc.TxRxState.TxRxStatus.Failed);
			}

			// Finished
			return State;
		}
		#endregion

		#region Initialisation Functions
		/// <summary>
		/// Each half gets its own empty P3Seq, so the two images never share items.
		/// </summary>
		private void InitControlSets()
		{
			m_P3Top = new P3ControlSet(new P3.P3Seq(), grdP3Top,
				trkWidthTop, rdo3x16Top, rdo6x8Top, rdo12x4Top, cboP3Top);
			m_P3Bottom = new P3ControlSet(new P3.P3Seq(), grdP3Bottom,
				trkWidthBottom, rdo3x16Bottom, rdo6x8Bottom, rdo12x4Bottom, cboP3Bottom);
		}

		/// <summary>
		/// Both combos get the same definitions and select the first. With no definitions they have
		/// no selection, and the transfer menu entries stay greyed.
		/// </summary>
		private void InitP3Selectors()
		{
			cboP3Top.Items.Clear();
			cboP3Bottom.Items.Clear();
			foreach (P3.P3Def p3Def in P3Tools.P3.P3DefList.Instance.Values)
			{
				cboP3Top.Items.Add(p3Def);
				cboP3Bottom.Items.Add(p3Def);
			}
			if (cboP3Top.Items.Count > 0)
			{
				cboP3Top.SelectedIndex = 0;
				cboP3Bottom.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Heading cells and multiple selection are excluded here, which GetSelectedVisualItem
		/// relies on; both grids share one context menu, and MnuP3MenuPopup recomputes its state
		/// each time it opens.
		/// </summary>
		private void InitGrids()
		{
			// Handle the selection changes
			grdP3Top.Selection.SelectionChange += new SelectionChangeEventHandler(Grdp3_SelectionChangeEventHandler);
			grdP3Bottom.Selection.SelectionChange += new SelectionChangeEventHandler(Grdp3_SelectionChangeEventHandler);

			// Do not select multiple items
			grdP3Top.Selection.EnableMultiSelection = false;
			grdP3Bottom.Selection.EnableMultiSelection = false;

			// Support the context menu
			grdP3Top.ContextMenu = mnuP3Menu;
			grdP3Bottom.ContextMenu = mnuP3Menu;

			// Enable Drag/Drop for swapping items
			InitGridDragDrop();
		}

		/// <summary>
		/// The handlers go on the scrollable panel, where the item cells are, and both grids share
		/// them, so an item can be dragged from one half to the other.
		/// </summary>
		private void InitGridDragDrop()
		{
			grdP3Top.ScrollablePanel.AllowDrop = true;
			grdP3Top.ScrollablePanel.MouseDown += new MouseEventHandler(Scrollable_MouseDown);
			grdP3Top.ScrollablePanel.DragEnter += new DragEventHandler(ScrollablePanel_DragEnter);
			grdP3Top.ScrollablePanel.DragOver += new DragEventHandler(ScrollablePanel_DragOver);
			grdP3Top.ScrollablePanel.DragDrop += new DragEventHandler(ScrollablePanel_DragDrop);

			grdP3Bottom.ScrollablePanel.AllowDrop = true;
			grdP3Bottom.ScrollablePanel.MouseDown += new MouseEventHandler(Scrollable_MouseDown);
			grdP3Bottom.ScrollablePanel.DragEnter += new DragEventHandler(ScrollablePanel_DragEnter);
			grdP3Bottom.ScrollablePanel.DragOver += new DragEventHandler(ScrollablePanel_DragOver);
			grdP3Bottom.ScrollablePanel.DragDrop += new DragEventHandler(ScrollablePanel_DragDrop);
		}

		private void InitLCD()
		{
			pnlLCD.BackColor = this.lcdStatus.OffColor;
			lblRx.ForeColor = Color.White;
			lblTx.ForeColor = Color.White;
		}

		/// <summary>
		/// With the designer width of 84 the sliders run from 84 to 252 in large steps of 21 and
		/// start at 84.
		/// </summary>
		private void InitWidthSelectors()
		{
			trkWidthTop.Maximum = lblPatternTemplate1.Width * 3;
			trkWidthTop.Minimum = lblPatternTemplate1.Width;
			trkWidthTop.LargeChange = lblPatternTemplate1.Width/4;
			trkWidthTop.Value = lblPatternTemplate1.Width;

			trkWidthBottom.Maximum = lblPatternTemplate1.Width * 3;
			trkWidthBottom.Minimum = lblPatternTemplate1.Width;
			trkWidthBottom.LargeChange = lblPatternTemplate1.Width/4;
			trkWidthBottom.Value = lblPatternTemplate1.Width;
		}

		/// <summary>
		/// Tries the default SP3, default SYX, reset SP3 and reset SYX files in that order and
		/// loads the first one found into both halves by switching m_Selected, which ends up on the
		/// bottom half. Returns false when none exists.
		/// </summary>
		private bool LoadDefaultPatterns()
		{
			bool LoadDefaultPatterns = true;
			if (File.Exists(Consts.DefaultSP3))
			{
				m_Selected = m_P3Top;
				LoadSP3(Consts.DefaultSP3);
				m_Selected = m_P3Bottom;
				LoadSP3(Consts.DefaultSP3);
			}
			else if (File.Exists(Consts.DefaultSYX))
			{
				m_Selected = m_P3Top;
				LoadSyx(Consts.DefaultSYX);
				m_Selected = m_P3Bottom;
				LoadSyx(Consts.DefaultSYX);
			}
			else if (File.Exists(Consts.ResetSP3))
			{
				m_Selected = m_P3Top;
				LoadSP3(Consts.ResetSP3);
				m_Selected = m_P3Bottom;
				LoadSP3(Consts.ResetSP3);
			}
			else if (File.Exists(Consts.ResetSYX))
			{
				m_Selected = m_P3Top;
				LoadSyx(Consts.ResetSYX);
				m_Selected = m_P3Bottom;
				LoadSyx(Consts.ResetSYX);
			}
			else
			{
				LoadDefaultPatterns = false;
			}
			return LoadDefaultPatterns;
		}
		#endregion

		#region Grid Stuff
		/// <summary>
		/// X and Y come from a MouseDown on the scrollable panel, so they are panel coordinates and
		/// are translated to grid coordinates. Heading cells return null.
		/// </summary>
		private P3BasicItem GetBasicItemAtScrollablePos(SourceGrid2.Grid p_Grid, int X, int Y)
		{
			P3BasicItem foundItem = null;
			Position pos = p_Grid.PositionAtPoint(p_Grid.ScrollablePanel.PointPanelToGrid(new Point(X, Y)));
			if (pos.IsEmpty() == false)
			{
				object gridPosObject = p_Grid[pos.Row, pos.Column];
				if (gridPosObject is P3VisualItem)
				{
					foundItem = ((P3VisualItem) gridPosObject).P3Item;
				}
			}
			return foundItem;
		}

		/// <summary>
		/// Drag events give screen coordinates, so this converts them with PointToClient before the
		/// cell lookup.
		/// </summary>
		private P3BasicItem GetBasicItemAtGridPos(SourceGrid2.Grid p_Grid, int X, int Y)
		{
			P3BasicItem foundItem = null;
			Position pos = p_Grid.PositionAtPoint(p_Grid.PointToClient(new Point(X, Y)));
			if (pos.IsEmpty() == false)
			{
				object gridPosObject = p_Grid[pos.Row, pos.Column];
				if (gridPosObject is P3VisualItem)
				{
					foundItem = ((P3VisualItem) gridPosObject).P3Item;
				}
			}
			return foundItem;
		}
		#endregion Grid Stuff

		#region Miscellaneous
		/// <summary>
		/// The order matters: the render helpers need the template colours and width, the combos
		/// need the definitions, the grids need the control sets, and rendering reads the slider
		/// values set by InitWidthSelectors.
		/// </summary>
		private void MainFormLoad(object sender, System.EventArgs e)
		{
			MainFormRenderUtils.BackColor1 = lblPatternTemplate1.BackColor;
			MainFormRenderUtils.BackColor2 = lblPatternTemplate2.BackColor;
			MainFormRenderUtils.BackColor3 = lblPatternTemplate3.BackColor;
			MainFormRenderUtils.BackColor4 = lblPatternTemplate4.BackColor;
			MainFormRenderUtils.BackColor5 = lblPatternTemplate5.BackColor;
			MainFormRenderUtils.BackColor6 = lblPatternTemplate6.BackColor;
			MainFormRenderUtils.BackColor7 = lblPatternTemplate7.BackColor;
			MainFormRenderUtils.BackColor8 = lblPatternTemplate8.BackColor;
			MainFormRenderUtils.ItemWidth = lblPatternTemplate1.Width;

			// Read the P3 definitions
			P3.P3DefList.Instance.ReadDefinitions();

			// Create the 2 P3Control Sets
			InitControlSets();

			// Setup the P3 Selections
			InitP3Selectors();

			// Setup for the Grids
			InitGrids();

			// Setup for the LCD
			InitLCD();

			// Setup for the Width Selectors
			InitWidthSelectors();

			// Setup P3 Defaults
			mnuP3Protocol.Checked = true;

			DisableCancelButton();

			// See if we can load the default patterns
			if (LoadDefaultPatterns())
			{
				MainFormRenderUtils.SetCurrentMode(m_P3Top);
				MainFormRenderUtils.SetCurrentMode(m_P3Bottom);
				RenderP3Items(m_P3Top);
				RenderP3Items(m_P3Bottom);
			}
			else
			{
				// Setting Checked raises CheckedChanged, which renders only if the mode changes;
				// the explicit renders below make sure both grids are drawn in any case.
				rdo3x16Top.Checked = true;
				rdo3x16Bottom.Checked = true;
				RenderP3Items(m_P3Top);
				RenderP3Items(m_P3Bottom);
			}
			DisplayStandard();

			// Set the display timer
			tmrTimer.Enabled = true;

			// Limit the minimum size of the form
			MinimumSize = Size;
			WindowState = FormWindowState.Maximized;
		}
		#endregion

		#region Event Handlers
		private void Scrollable_MouseDown(object sender, MouseEventArgs e)
		{
			SourceGrid2.GridSubPanel panel = (SourceGrid2.GridSubPanel) sender;
			SourceGrid2.Grid grid = (SourceGrid2.Grid) panel.Grid;

			// Handle a left mouse down
			if (e.Clicks < 2 && e.Button == MouseButtons.Left)
			{
				P3BasicItem gridPosItem = GetBasicItemAtScrollablePos(grid, e.X, e.Y);
				if (gridPosItem != null)
				{
					// Drag the Basic Item
					m_DraggedItem = gridPosItem;
					grid.ScrollablePanel.DoDragDrop("abc", DragDropEffects.Copy);
				}
			}
		}

		private void ScrollablePanel_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts the drag only while an item has been picked up here.
			if (m_DraggedItem != null)
				e.Effect = DragDropEffects.Copy;
		}
		
		private void ScrollablePanel_DragOver(object sender, DragEventArgs e)
		{
			SourceGrid2.GridSubPanel panel = (SourceGrid2.GridSubPanel) sender;
			SourceGrid2.Grid grid = (SourceGrid2.Grid) panel.Grid;

			// Make sure the data can be dropped here
			if (e.Data.GetDataPresent(typeof(System.String)) && m_DraggedItem != null)
			{
				P3BasicItem gridPosItem = GetBasicItemAtGridPos(grid, e.X, e.Y);
				if (gridPosItem != null)
				{
					// Auto-Scroll for this Scrollable Panel if needed
					Position pos = grid.PositionAtPoint(
						grid.PointToClient(new Point(e.X, e.Y)));
					// Bringing the neighbouring cell into view scrolls the grid while dragging
					// near an edge; the tests on Row and Column above 1 keep it from scrolling
					// toward the frozen headings.
					if (pos.Column < grid.Columns.Count-1 && grid.IsCellVisible(grid[pos.Row, pos.Column+1]) == false)
						grid.ShowCell(grid[pos.Row, pos.Column+1]); 
					if (pos.Row < grid.Rows.Count-1 && grid.IsCellVisible(grid[pos.Row+1, pos.Column]) == false)
						grid.ShowCell(grid[pos.Row+1, pos.Column]); 
					if (pos.Column > 1 && grid.IsCellVisible(grid[pos.Row, pos.Column-1]) == false)
						grid.ShowCell(grid[pos.Row, pos.Column-1]); 
					if (pos.Row > 1 && grid.IsCellVisible(grid[pos.Row-1, pos.Column]) == false)
						grid.ShowCell(grid[pos.Row-1, pos.Column]); 

					// A drop is allowed only onto a different item of exactly the same runtime
					// type, so patterns go onto patterns and part/playlists onto part/playlists.
					if (gridPosItem != m_DraggedItem && gridPosItem.GetType() == m_DraggedItem.GetType())
						e.Effect = DragDropEffects.Copy;
					else
						e.Effect = DragDropEffects.None;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}
		
		private void ScrollablePanel_DragDrop(object sender, DragEventArgs e)
		{
			SourceGrid2.GridSubPanel panel = (SourceGrid2.GridSubPanel) sender;
			SourceGrid2.Grid grid = (SourceGrid2.Grid) panel.Grid;

			// Make sure the data can be dropped here
			if (e.Data.GetDataPresent(typeof(System.String)) && m_DraggedItem != null)
			{
				// Get the target item
				P3BasicItem gridPosItem = GetBasicItemAtGridPos(grid, e.X, e.Y);
				
				// We need a source and destination
				if (gridPosItem != null && gridPosItem != m_DraggedItem && gridPosItem.GetType() == m_DraggedItem.GetType())
				{
					// Copy the item and refresh it
					gridPosItem.CopyFrom(m_DraggedItem);
					gridPosItem.VisualItem.Refresh();
					// Force it to be dropped to prevent a double paste location!!
					m_DraggedItem = null;
				}
			}
		}

		private void BtnExitClick(object sender, System.EventArgs e)
		{
			// Setting the cancel flag before Close lets a transfer still waiting in TxAndRx stop
			// at its next poll.
			m_UserCancelled = true;
			Close();
		}

		private void InMidiInputChannelMessageReceived(object sender, ChannelMessageEventArgs e)
		{
			try
			{
				RxLedOn();
			}
			catch
			{}
		}

		/// <summary>
		/// Closes the ports and stores the template label width, the last value moved on either
		/// slider, in the application config under appSettings; failures there are ignored so that
		/// closing always goes ahead.
		/// </summary>
		private void MainFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CloseMidiPorts();
			try
			{
				Misc.ConfigFileAccess acc = new Misc.ConfigFileAccess("exe");
				acc.SetValue(acc.NodeTagKey("appSettings", "add", "Width"), lblPatternTemplate1.Width.ToString());
			}
			catch
			{}
		}
		/// <summary>
		/// With both counts at 4, the LEDs go dark on the fourth tick, and the timer turns itself
		/// off once both are dark; RxLedOn and TxLedOn turn it back on.
		/// </summary>
		private void tmrMidiLedDampenElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (m_RxSmooth > 0)
				m_RxSmooth--;
			if (m_RxSmooth <= 0)
			{
				ledRx.Active = false;
				m_RxSmooth = 0;
			}
			if (m_TxSmooth > 0)
				m_TxSmooth--;
			if (m_TxSmooth <= 0)
			{
				ledTx.Active = false;
				m_TxSmooth = 0;
			}
			if (!ledRx.Active && !ledTx.Active && tmrMidiLedDampen.Enabled)
				tmrMidiLedDampen.Enabled = false;
		}
		private void MnuP3ProtocolClick(object sender, System.EventArgs e)
		{
			mnuP3Protocol.Checked = !mnuP3Protocol.Checked;
		}
		/// <summary>
		/// Each SysEx that arrives is queued for TxAndRx, including unrequested ones, which TxAndRx
		/// drops when a newer reply is waiting.
		/// </summary>
		private void InMidiInputSysExReceived(object sender, SysExEventArgs e)
		{
			try
			{
				// Handle Midi transmission display
				RxLedOn();

				// Bucket brigade response handling
				m_RxQ.Enqueue(e.Message);
			}
			catch
			{}
		}

		private void tmrTimerTick(object sender, System.EventArgs e)
		{
			// The timer is stopped while the tick runs so a slow display update cannot overlap the
			// next tick.
			tmrTimer.Enabled = false;

			// Update the transmit stats in the display
			if (m_UpdateXferStats)
				DisplayXferStats();

			// See if we need to display the standard display
			if (DateTime.Now > m_TimeForStandardDisplay)
				DisplayStandard();

			tmrTimer.Enabled = true;
		}
		private void Rdo3x16TopCheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking a radio also raises this event, so Checked is tested; the mode test skips
			// a re-render when the image is already in that mode.
			if (rdo3x16Top.Checked && m_P3Top.P3.BankMode != P3.P3Config.BankMode.Mode3x16)
			{
				m_P3Top.P3.BankMode = P3.P3Config.BankMode.Mode3x16;
				RenderP3Items(m_P3Top);
			}
		}
		private void Rdo6x8TopCheckedChanged(object sender, System.EventArgs e)
		{
			if (rdo6x8Top.Checked && m_P3Top.P3.BankMode != P3.P3Config.BankMode.Mode6x8)
			{
				m_P3Top.P3.BankMode = P3.P3Config.BankMode.Mode6x8;
				RenderP3Items(m_P3Top);
			}
		}
		private void Rdo12x4TopCheckedChanged(object sender, System.EventArgs e)
		{
			if (rdo12x4Top.Checked && m_P3Top.P3.BankMode != P3.P3Config.BankMode.Mode12x4)
			{
				m_P3Top.P3.BankMode = P3.P3Config.BankMode.Mode12x4;
				RenderP3Items(m_P3Top);
			}
		}
		private void Rdo3x16BottomCheckedChanged(object sender, System.EventArgs e)
		{
			if (rdo3x16Bottom.Checked && m_P3Bottom.P3.BankMode != P3.P3Config.BankMode.Mode3x16)
			{
				m_P3Bottom.P3.BankMode = P3.P3Config.BankMode.Mode3x16;
				RenderP3Items(m_P3Bottom);
			}
		}
		private void Rdo6x8BottomCheckedChanged(object sender, System.EventArgs e)
		{
			if (rdo6x8Bottom.Checked && m_P3Bottom.P3.BankMode != P3.P3Config.BankMode.Mode6x8)
			{
				m_P3Bottom.P3.BankMode = P3.P3Config.BankMode.Mode6x8;
				RenderP3Items(m_P3Bottom);
			}
		}
		private void Rdo12x4BottomCheckedChanged(object sender, System.EventArgs e)
		{
			if (rdo12x4Bottom.Checked && m_P3Bottom.P3.BankMode != P3.P3Config.BankMode.Mode12x4)
			{
				m_P3Bottom.P3.BankMode = P3.P3Config.BankMode.Mode12x4;
				RenderP3Items(m_P3Bottom);
			}
		}
		private void TrkWidthTopValueChanged(object sender, System.EventArgs e)
		{
			// Both sliders write the same template label, which also provides the width saved on
			// closing, but only this grid's columns are resized.
			lblPatternTemplate1.Width = trkWidthTop.Value;
			SetP3ItemsWidth(this.grdP3Top);
		}
		private void TrkWidthBottomValueChanged(object sender, System.EventArgs e)
		{
			lblPatternTemplate1.Width = trkWidthBottom.Value;
			SetP3ItemsWidth(this.grdP3Bottom);
		}

		private void MnuNameItemClick(object sender, System.EventArgs e)
		{
			try
			{
				EditItemName();
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("An error has occured\n\n{0}", ex.ToString()), "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		private void MnuNameBankClick(object sender, System.EventArgs e)
		{
			try
			{
				EditBankName();
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("An error has occured\n\n{0}", ex.ToString()), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		private void MnuP3MenuPopup(object sender, System.EventArgs e)
		{
			SetP3MenuEnables();
		}

		private void PnlMainResize(object sender, System.EventArgs e)
		{
			// Each half gets half of the integer height; an odd height such as 513 gives 256 to
			// each and leaves one pixel unused.
			pnlTop.Height = pnlMain.Height/2;
			pnlBottom.Location = new Point(0, pnlMain.Height/2);
			pnlBottom.Height = pnlMain.Height/2;
		}

		private void GrdP3TopMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A press on the grid is what points the context menu and the other actions at this
			// half.
			m_Selected = m_P3Top;
		}

		private void GrdP3BottomMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_Selected = m_P3Bottom;
		}

		private void BtnCancelXferClick(object sender, System.EventArgs e)
		{
			m_UserCancelled = true;
		}

		private void Grdp3_SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e)
		{
			Selection sel = (Selection) sender;
			SourceGrid2.Grid grid = (SourceGrid2.Grid) sel.Grid;
			if (grid.FocusCell != null)
			{
				// Focusing a heading row or column clears the selection, so GetSelectedVisualItem
				// never meets a heading cell.
				if (grid.FocusCell.Row == 0 || grid.FocusCell.Column == 0)
				{
					sel.Clear();
				}
			}
		}

		private void MnuRequestItemClick(object sender, System.EventArgs e)
		{
			RqstSelectedP3Item();
		}

		private void MnuRequestTrackClick(object sender, System.EventArgs e)
		{
			RqstSelectedP3Track();
		}

		private void MnuRequestBankClick(object sender, System.EventArgs e)
		{
			RqstSelectedP3Bank();
		}

		private void MnuRequestAllClick(object sender, System.EventArgs e)
		{
			RqstAll();
		}

		private void MnuCopyItemClick(object sender, System.EventArgs e)
		{
			CopyItem();
		}

		private void MnuCopyTrackClick(object sender, System.EventArgs e)
		{
			CopyTrack();
		}

		private void MnuCopyBankClick(object sender, System.EventArgs e)
		{
			CopyBank();
		}

		private void MnuPasteItemClick(object sender, System.EventArgs e)
		{
			PasteItem();
		}

		private void MnuPasteTrackClick(object sender, System.EventArgs e)
		{
			PasteTrack();
		}

		private void MnuPasteBankClick(object sender, System.EventArgs e)
		{
			PasteBank();
		}

		private void MnuCopyAllClick(object sender, System.EventArgs e)
		{
			CopyAll();
		}

		private void MnuPasteAllClick(object sender, System.EventArgs e)
		{
			PasteAll();
		}

		private void MnuTransmitAllClick(object sender, System.EventArgs e)
		{
			TransmitAll();
		}

		private void MnuTransmitBankClick(object sender, System.EventArgs e)
		{
			TransmitSelectedP3Bank();
		}

		private void MnuTransmitTrackClick(object sender, System.EventArgs e)
		{
			TransmitSelectedP3Track();
		}

		private void MnuTransmitItemClick(object sender, System.EventArgs e)
		{
			TransmitSelectedP3Item();
		}

		private void MnuSaveSyxClick(object sender, System.EventArgs e)
		{
			SaveSyx("");
		}

		private void MnuSaveSp3Click(object sender, System.EventArgs e)
		{
			SaveSP3("");
		}

		private void MnuLoadSyxClick(object sender, System.EventArgs e)
		{
			LoadSyx("");
		}

		private void MnuLoadSp3Click(object sender, System.EventArgs e)
		{
			LoadSP3("");
		}

		private void MnuDefineP3sClick(object sender, System.EventArgs e)
		{
			DefineP3sDialog();
		}

		private void MnuFirmwareUploadClick(object sender, System.EventArgs e)
		{
			FirmwareUpload();
		}

		/// <summary>
		/// Patterns open the pattern editor, and a Yes result transmits the edited item at once;
		/// other kinds with data open the rename dialog.
		/// </summary>
		private void GrdP3TopDoubleClick(object sender, System.EventArgs e)
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null && SelItem.DataSysEx != null)
			{
				if (SelItem is P3Pattern)
				{
					// Edit the thing
					DialogResult dr = EditP3Pattern();
					if (dr == DialogResult.Yes)
						TransmitSelectedP3Item();
				}
				else
				{
					// Edit the name
					EditItemName();
				}
			}
		}
		private void GrdP3BottomDoubleClick(object sender, System.EventArgs e)
		{
			// Get the selected item
			P3BasicItem SelItem = GetSelectedItem();
			if (SelItem != null && SelItem.DataSysEx != null)
			{
				if (SelItem is P3Pattern)
				{
					// Edit the thing
					DialogResult dr = EditP3Pattern();
					if (dr == DialogResult.Yes)
						TransmitSelectedP3Item();
				}
				else
				{
					// Edit the name
					EditItemName();
				}
			}
		}

		private void MnuEditP3ConfigurationClick(object sender, System.EventArgs e)
		{
			DialogResult dr = EditP3Configuration();
			// Yes from the config editor transmits the edited config at once.
			if (dr == DialogResult.Yes)
				TransmitConfig();
		}
		private void MnuTransmitConfigClick(object sender, System.EventArgs e)
		{
			TransmitConfig();
		}

		private void MnuRequestConfigClick(object sender, System.EventArgs e)
		{
			RqstConfig();
		}

		private void ChkCompressedCheckedChanged(object sender, System.EventArgs e)
		{
			// The view flag is global in Consts.Instance, so both grids are rebuilt.
			Consts.Instance.CompressedView = chkCompressed.Checked;
			RenderP3Items(m_P3Top);
			RenderP3Items(m_P3Bottom);
		}

		private void MnuEditPatternConfigurationClick(object sender, System.EventArgs e)
		{
			DialogResult dr = EditP3Pattern();
			if (dr == DialogResult.Yes)
				TransmitSelectedP3Item();
		}

		private void MnuConvertAuxClick(object sender, System.EventArgs e)
		{
			ConvertAux();
		}
		#endregion
	}
}
