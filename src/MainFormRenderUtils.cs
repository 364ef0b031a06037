/*
 * Fills the main SourceGrid for a P3 control set and syncs its bank-mode check boxes. It writes
 * row titles per bank, and per track unless the view is compressed. It places each bank's playlist
 * items and each track's pattern items into grid cells. The render methods take a starting row and
 * column and return the next free column, so a caller can place items side by side along one row.
 * Cell colors come from the static BackColor fields, which must be set before rendering;
 * SelectColor picks among them by bank and track parity to give alternating shading.
 */
using System.Drawing;
using System.Windows.Forms;

using SourceGrid2;
using P3Tools.Misc;
using P3Tools.P3;

namespace P3Tools
{
    public class MainFormRenderUtils
    {
        /// <summary>
        /// BackColor1 to BackColor4 shade pattern cells and BackColor5 to BackColor7 shade playlist
        /// cells, chosen through SelectColor.
        /// </summary>
        public static Color BackColor1;
        public static Color BackColor2;
        public static Color BackColor3;
        public static Color BackColor4;
        public static Color BackColor5;
        public static Color BackColor6;
        public static Color BackColor7;
        public static Color BackColor8;
        
        public static int ItemWidth;

        private MainFormRenderUtils()
        {}

        /// <summary>
        /// Titles start at row 1, leaving row 0 untouched. With 2 banks and 3 tracks, the full view
        /// fills rows 1 to 6 with titles such as "name, T2   [bpm]". The compressed view fills only
        /// rows 1 and 2.
        /// </summary>
        public static void SetRowTitles(P3ControlSet p_P3CtrlSet)
        {
            int Row = 1;

            for (int Bank = 0; Bank < p_P3CtrlSet.P3.NumOfUserBanks; Bank++)
            {
                if (!Consts.Instance.CompressedView)
                {
                    for (int Track = 0; Track < p_P3CtrlSet.P3.NumOfUserTracks; Track++)
                    {
                        p_P3CtrlSet.Grid[Row, 0].Value = string.Format("{0}, T{1}   [{2}]", p_P3CtrlSet.P3.GetBankFTS().GetVisualBankName(Bank), Track + 1, p_P3CtrlSet.P3.GetBankFTS().GetBankBPM(Bank));
                        Row++;
                    }
                }
                else
                {
                    p_P3CtrlSet.Grid[Row, 0].Value = string.Format("{0}   [{1}]", p_P3CtrlSet.P3.GetBankFTS().GetVisualBankName(Bank), p_P3CtrlSet.P3.GetBankFTS().GetBankBPM(Bank));
                    Row++;
                }

            }

            // Column 0 is auto-sized only after every title is written, so its width fits the
            // longest one.
            p_P3CtrlSet.Grid.Columns[0].AutoSize( true );
        }

        /// <summary>
        /// Cells are written only in compressed mode or on a bank's first track, because in full
        /// mode each item spans all of that bank's track rows. Column still advances on skipped
        /// tracks, so the method always returns StartColumn plus NUM_OF_PARTANDPLAYLISTSPERBANK.
        /// </summary>
        public static int RenderBankPartPlaylists( P3ControlSet p_P3CtrlSet, bool CompressedMode, int Bank, int Track, int Row, int StartColumn)
        {
            int Column = StartColumn;

            for (int PlaylistColumn = 0; PlaylistColumn < Consts.NUM_OF_PARTANDPLAYLISTSPERBANK; PlaylistColumn++) 
            {
                if (CompressedMode || Track == 0)
                {
                    P3Tools.P3.P3PartsPlaylists p3PartsPlaylists = p_P3CtrlSet.P3.GetUserPartsPlayList(Bank, PlaylistColumn);
			
                    P3Tools.P3.P3VisualItem tmpVisualItem = p3PartsPlaylists.VisualItem;
                    // Track is fixed at 0, so only bank parity decides the color: even banks get
                    // BackColor5 and odd banks get BackColor7.
                    tmpVisualItem.BackColor = SelectColor(Bank, 0, BackColor5, BackColor6, BackColor7, BackColor7);
                    tmpVisualItem.Refresh();

                    if (!CompressedMode)
                    {
                        tmpVisualItem.RowSpan = p_P3CtrlSet.P3.NumOfUserTracks;
                    }
                    else
                    {
                        tmpVisualItem.RowSpan = 1;
                    }
			
                    p_P3CtrlSet.Grid[Row, Column] = tmpVisualItem;
                }

                Column++;
            }
            
            return Column;
        }

        /// <summary>
        /// Places one cell per pattern of the given track. SetPatternUserValues supplies the
        /// pattern whose VisualItem fills the cell. Returns StartColumn plus
        /// NumOfUserPatternsPerTrack.
        /// </summary>
        public static int RenderTrackPatterns(P3ControlSet p_P3CtrlSet, int Bank, int Track, int Row, int StartColumn)
        {
            int Column = StartColumn;

            for (int PatternInTrack = 0; PatternInTrack < p_P3CtrlSet.P3.NumOfUserPatternsPerTrack; PatternInTrack++) 
            {
                P3Tools.P3.P3Pattern p3Pattern = p_P3CtrlSet.P3.SetPatternUserValues(Bank, Track, PatternInTrack);
                P3Tools.P3.P3VisualItem tmpVisualItem = p3Pattern.VisualItem;
                // For example, bank 1 with track 2 is an odd bank with an even track, so the cell
                // gets BackColor3.
                tmpVisualItem.BackColor = SelectColor(Bank, Track, BackColor1, BackColor2, BackColor3, BackColor4);
                tmpVisualItem.Refresh();

                p_P3CtrlSet.Grid[Row, Column] = tmpVisualItem;
                Column++;
            }

            return Column;
        }

        /// <summary>
        /// Even bank with even track gives color 1, and even bank with odd track gives color 2. Odd
        /// bank with even track gives color 3, and odd bank with odd track gives color 4. A
        /// negative index has a nonzero remainder and counts as odd.
        /// </summary>
        private static Color SelectColor(int p_Bank, int p_Track, Color p_Color1, Color p_Color2, Color p_Color3, Color p_Color4)
        {
            if (p_Bank % 2 == 0)
            {
                if (p_Track % 2 == 0)
                {
                    return p_Color1;
                }
                else
                {
                    return p_Color2;
                }
            }
            else
            {
                if (p_Track % 2 == 0)
                {
                    return p_Color3;
                }
                else
                {
                    return p_Color4;
                }
            }

        }

        /// <summary>
        /// Checks only the box that matches the P3's BankMode and clears the other two. An unlisted
        /// mode leaves all three boxes as they were.
        /// </summary>
        public static void SetCurrentMode(P3ControlSet p_P3CtrlSet)
        {
            switch (p_P3CtrlSet.P3.BankMode)
            {
                case P3.P3Config.BankMode.Mode3x16 :
            
                    p_P3CtrlSet.Mode6x8.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = false;
                    p_P3CtrlSet.Mode3x16.Checked = true;
                    
                    break;
                case P3.P3Config.BankMode.Mode6x8 :
            
                    p_P3CtrlSet.Mode3x16.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = false;
                    p_P3CtrlSet.Mode6x8.Checked = true;
                    break;
                case P3.P3Config.BankMode.Mode12x4 :
            
                    p_P3CtrlSet.Mode6x8.Checked = false;
                    p_P3CtrlSet.Mode3x16.Checked = false;
                    p_P3CtrlSet.Mode12x4.Checked = true;
                    break;

                default :
                    break;
            }
        }
    }
}
