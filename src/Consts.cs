/*
 * Holds fixed values shared across the library: counts of patterns, tracks, banks and parts, SysEx
 * parsing indices, file names and option key formats. One instance, created on first use of
 * Instance, reads a three-byte manufacturer id from the executable's configuration in its
 * constructor and falls back to the built-in constants on any error. That instance also carries a
 * CompressedView flag that callers can set and read.
 */
using System;
using P3Tools.Misc;

namespace P3Tools
{
    /// <summary>
    /// Constant values/filenames common for all P3Tools library Instances.
    /// </summary>
    public class Consts
    {
       // Numbers of Parts/Playlist, Patterns, Tracks and Banks on a P3
        public const int NUM_OF_PHYSICAL_PATTERNS       = 16;
        public const int NUM_OF_PHYSICAL_TRACKS         = 8;
        public const int NUM_OF_PHYSICAL_BANKS          = 3;
        public const int MAX_NUM_OF_LOGICAL_BANKS       = 12; 
        public const int NUM_OF_PARTANDPLAYLISTSPERBANK = 8;
        /// <summary>
        /// Counts parts and playlists across all logical banks, so 12 banks times 8 per bank gives
        /// 96.
        /// </summary>
        public const int NUM_OF_PARTANDPLAYLISTS        = MAX_NUM_OF_LOGICAL_BANKS * NUM_OF_PARTANDPLAYLISTSPERBANK;

        // Constants for parsing P3 Sysex messages
        public const int    MAX_NAME_LENGTH         = 64;
        public const int    PKT_ID_IDX_SYSEX        = 6;
        public const int    PKT_ID_IDX_BYTE         = 7;

        // Filenames for consistency
        public const string DefaultSP3              = "Default.sp3";
        public const string ResetSP3                = "Reset.sp3";
        public const string DefaultSYX              = "Default.syx";
        public const string ResetSYX                = "Reset.syx";

        // Keys for the P3 Front End User Options:
        /// <summary>Identifies the Number of P3s</summary>
        public const string KEY_NUM_OF_P3           = "NumOfP3s";
        /// <summary>Uses String.Format("P3Name{0}",  String.Format("{0:00}".Ordinal)</summary>
        public const string KEY_P3_NAME             = "P3Name{0}";
        /// <summary>Uses String.Format("P3In{0}",    String.Format("{0:00}".Ordinal)</summary>
        public const string KEY_P3_IN               = "P3In{0}";
        /// <summary>Uses String.Format("P3Out{0}",   String.Format("{0:00}".Ordinal)</summary>
        public const string KEY_P3_OUT              = "P3Out{0}";

        
        public enum CopyType {None, PartPlayList, Pattern, Track, Bank, All};

        /// <summary>
        /// Singleton implementation (See GoF page 144)
        /// </summary>
        private static Consts instance = null;
        /// <summary>
        /// Builds the object on the first get and returns that same object on every later get, so
        /// the configuration is read only once.
        /// </summary>
        public static Consts Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Consts();
                }
                return instance;
            }
        }

        private byte[] m_ManufacturerId = new byte[3];
        private bool   m_CompressedView = false;

        /// <summary>
        /// Private so the only instance comes through Instance; the manufacturer id is filled here
        /// before any caller can read it.
        /// </summary>
        private Consts() 
        {
            ReadManufacturerId();        
        }

        public bool CompressedView
        {
            get { return m_CompressedView; }
            set { m_CompressedView = value; }
        }

        private void ReadManufacturerId()
        {
            try
            {
                ConfigFileAccess cfgFile = new ConfigFileAccess("exe");
                // Each byte is looked up under its own appSettings key, with the matching constant
                // passed alongside the key.
                m_ManufacturerId[0] =(byte)cfgFile.GetValue(cfgFile.NodeTagKey("appSettings", "add","ManufacturerId1"), SYSEX_MANUFACTURER_ID_BYTE1, typeof(byte));
                m_ManufacturerId[1] =(byte)cfgFile.GetValue(cfgFile.NodeTagKey("appSettings", "add","ManufacturerId2"), SYSEX_MANUFACTURER_ID_BYTE2, typeof(byte));
                m_ManufacturerId[2] =(byte)cfgFile.GetValue(cfgFile.NodeTagKey("appSettings", "add","ManufacturerId3"), SYSEX_MANUFACTURER_ID_BYTE3, typeof(byte));
            }
            catch
            {
                // Resets all three bytes together, so a failure on a later key does not leave
                // earlier bytes from the file mixed with defaults.
                m_ManufacturerId[0] = SYSEX_MANUFACTURER_ID_BYTE1;
                m_ManufacturerId[1] = SYSEX_MANUFACTURER_ID_BYTE2;
                m_ManufacturerId[2] = SYSEX_MANUFACTURER_ID_BYTE3;
            }
        }

        public byte[] ManufacturerId
        {
            get { return m_ManufacturerId; }
        }

        /// <summary>
        /// Built-in manufacturer id bytes, used by ReadManufacturerId when reading the
        /// configuration throws.
        /// </summary>
        public const byte SYSEX_MANUFACTURER_ID_BYTE1   = 0x00;
        public const byte SYSEX_MANUFACTURER_ID_BYTE2   = 0x20;
        public const byte SYSEX_MANUFACTURER_ID_BYTE3   = 0x5f;
    }
} 
