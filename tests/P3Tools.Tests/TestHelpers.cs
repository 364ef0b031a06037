using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2;
using P3Tools;
using P3Tools.Misc;

namespace P3Tools.Tests
{
	/// <summary>
	/// Starts MainForm as Main does, in the test output folder, with the configuration file
	/// that the program's ConfigFileAccess finds for the running host.
	/// </summary>
	internal static class TestHelpers
	{
		private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static string OutputDir
		{
			get { return Utilities.GetExeDirectory(); }
		}

		/// <summary>
		/// The file ConfigFileAccess("exe") reads: the host's name with .exe.config, beside the
		/// program. With a P3 defined on the stand-in's ports when p_WithP3 is set.
		/// </summary>
		public static string WriteConfig(bool p_WithP3)
		{
			string file = OutputDir + Assembly.GetEntryAssembly().GetName().Name + ".exe.config";
			string settings = p_WithP3
				? "<add key=\"NumOfP3s\" value=\"1\" /><add key=\"P3Name00\" value=\"Stand-in\" />"
				  + "<add key=\"P3In00\" value=\"0\" /><add key=\"P3Out00\" value=\"0\" />"
				: "";
			File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
				+ settings + "</appSettings></configuration>");
			return file;
		}

		public static MainForm StartMainForm()
		{
			return StartMainForm(OutputDir);
		}

		/// <summary>
		/// Starts in the given working folder, where the program looks for its default data.
		/// </summary>
		public static MainForm StartMainForm(string p_WorkingDir)
		{
			Environment.CurrentDirectory = p_WorkingDir;
			WriteConfig(true);
			MainForm form = new MainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// A field of the object's class or of a class it derives from.
		/// </summary>
		public static T Field<T>(object p_Object, string p_Name)
		{
			for (Type type = p_Object.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(p_Name, ANY | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(p_Object);
			}
			throw new MissingFieldException(p_Object.GetType().Name, p_Name);
		}

		public static object Call(object p_Object, string p_Name, params object[] p_Args)
		{
			try
			{
				return p_Object.GetType().GetMethod(p_Name, ANY).Invoke(p_Object, p_Args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static Grid TopGrid(MainForm p_Form) { return Field<Grid>(p_Form, "grdP3Top"); }

		public static Grid BottomGrid(MainForm p_Form) { return Field<Grid>(p_Form, "grdP3Bottom"); }

		public static P3.P3Seq TopP3(MainForm p_Form) { return Field<P3ControlSet>(p_Form, "m_P3Top").P3; }

		public static P3.P3Seq BottomP3(MainForm p_Form) { return Field<P3ControlSet>(p_Form, "m_P3Bottom").P3; }

		/// <summary>
		/// Presses the right mouse button on a cell, as a user picks an item for the context menu.
		/// </summary>
		public static void ClickCell(Grid p_Grid, int p_Row, int p_Col)
		{
			Rectangle rect = (Rectangle)Call(p_Grid, "CellRectangle", p_Grid[p_Row, p_Col]);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, rect.X + 2, rect.Y + 2, 0);
			Call(p_Grid.ScrollablePanel, "OnMouseDown", e);
		}

		/// <summary>
		/// Runs p_Action on the first modal form of type T, once its modal loop shows it.
		/// </summary>
		public static void WhenShown<T>(Action<T> p_Action) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible && form.Modal)
					{
						timer.Stop();
						timer.Dispose();
						p_Action((T)form);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// A data packet as the P3 sends it: the decoded bytes as nibbles, checksum and F7.
		/// </summary>
		public static byte[] DataPacket(byte p_Type, byte[] p_Id, byte[] p_Data)
		{
			MemoryStream packet = new MemoryStream();
			packet.Write(new byte[] { 0xF0, 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33, p_Type }, 0, 8);
			packet.Write(p_Id, 0, p_Id.Length);
			foreach (byte b in p_Data)
			{
				packet.WriteByte((byte)(b >> 4));
				packet.WriteByte((byte)(b & 0x0F));
			}
			byte[] bytes = packet.ToArray();
			int sum = 0;
			for (int i = 7; i < bytes.Length; i++)
				sum += bytes[i];
			packet.WriteByte((byte)(sum & 0x7F));
			packet.WriteByte(0xF7);
			return packet.ToArray();
		}
	}
}
