using System;
using System.Collections;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// The defined P3s, kept in P3Tools.exe.config under NumOfP3s and, by ordinal, P3Name00,
	/// P3In00, P3Out00, P3Name01 and so on.
	/// </summary>
	public class P3DefList
	{
		private static P3DefList instance = null;
		public static P3DefList Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new P3DefList();
				}
				return (instance);
			}
		}

		private ArrayList m_Defs = new ArrayList();

		private P3DefList()
		{
		}

		/// <summary>
		/// The definitions in ordinal order.
		/// </summary>
		public ICollection Values
		{
			get
			{
				return (m_Defs);
			}
		}

		public void ReadDefinitions()
		{
			ConfigFileAccess cfgFile = new ConfigFileAccess("exe");
			m_Defs.Clear();
			int count = (int)cfgFile.GetValue(Key(cfgFile, Consts.KEY_NUM_OF_P3, 0), 0, typeof(int));
			for (int i = 0; i < count; i++)
			{
				m_Defs.Add(new P3Def(cfgFile.GetValue(Key(cfgFile, Consts.KEY_P3_NAME, i)),
					(int)cfgFile.GetValue(Key(cfgFile, Consts.KEY_P3_IN, i), 0, typeof(int)),
					(int)cfgFile.GetValue(Key(cfgFile, Consts.KEY_P3_OUT, i), 0, typeof(int))));
			}
		}

		/// <summary>
		/// Writes the definitions in place of those read, removes the ordinals no longer used
		/// and reads them back.
		/// </summary>
		public void WriteDefinitions(ICollection p_Defs)
		{
			ConfigFileAccess cfgFile = new ConfigFileAccess("exe");
			int i = 0;
			cfgFile.SetValue(Key(cfgFile, Consts.KEY_NUM_OF_P3, 0), p_Defs.Count.ToString());
			foreach (P3Def p3Def in p_Defs)
			{
				cfgFile.SetValue(Key(cfgFile, Consts.KEY_P3_NAME, i), p3Def.Name);
				cfgFile.SetValue(Key(cfgFile, Consts.KEY_P3_IN, i), p3Def.InDevice.ToString());
				cfgFile.SetValue(Key(cfgFile, Consts.KEY_P3_OUT, i), p3Def.OutDevice.ToString());
				i++;
			}
			for (; i < m_Defs.Count; i++)
			{
				cfgFile.RemoveElement(Key(cfgFile, Consts.KEY_P3_NAME, i));
				cfgFile.RemoveElement(Key(cfgFile, Consts.KEY_P3_IN, i));
				cfgFile.RemoveElement(Key(cfgFile, Consts.KEY_P3_OUT, i));
			}
			ReadDefinitions();
		}

		private static string Key(ConfigFileAccess p_CfgFile, string p_Key, int p_Ordinal)
		{
			return (p_CfgFile.NodeTagKey("appSettings", "add", String.Format(p_Key, String.Format("{0:00}", p_Ordinal))));
		}
	}
}
