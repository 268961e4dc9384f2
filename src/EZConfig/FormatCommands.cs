/*
 * Looks up data-format commands in a command table to report each command's title, data lengths
 * and whether its data fields are numeric. Every lookup upper-cases the command text and searches
 * the first m_nTotalNumCommands entries for an exact match. The public getters first pass the text
 * through RemoveCurlyBrace, and because the text is taken by reference, the caller's string is
 * left stripped and upper-cased.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EZConfig
{
    public partial class FormatCommands
    {
        private class COMMAND_TYPE
        {
            public string m_pStrCommand;
            public string m_pStrTitle;
            public string m_pStrDescription;
            public string m_pStrBox1;
            public string m_pStrBox2;
            public int m_nLengthData1;
            public int m_nLengthData2;
            public bool m_bNumeric1;
            public bool m_bNumeric2;
        }

        /// <summary>
        /// Static, so every instance shares the same 48 slots, while the count of filled slots is
        /// kept per instance.
        /// </summary>
        private static COMMAND_TYPE[] m_Command = new COMMAND_TYPE[48];
        private int     m_nTotalNumCommands;

        /// <summary>
        /// Returns the first entry whose command equals the upper-cased text, so "ab" finds an
        /// entry stored as "AB". Returns -1 when none of the counted entries match.
        /// </summary>
        private int GetCommandIndex(ref string f_pStrCommand)
        {
            f_pStrCommand = f_pStrCommand.ToUpper();
            int nTotalIndex = 0;

            while ( nTotalIndex < m_nTotalNumCommands)
            {
                if( m_Command[nTotalIndex].m_pStrCommand == f_pStrCommand)
                    break;
                nTotalIndex++;
            }

            if( nTotalIndex < m_nTotalNumCommands)
                return nTotalIndex;
            else
                return -1;
        }

        /// <summary>
        /// Command table: code|title|description|box 1|box 2|length 1|length 2|numeric 1|numeric 2.
        /// A character box takes two hex digits, a numeric box decimal digits.
        /// </summary>
        private static string[] m_pStrCommandTable = {
            "F1|Send all characters|Sends every character from the cursor to the end of the data.|||0|0|0|0",
            "F2|Send a number of characters|Sends the given number of characters from the cursor.|Number of characters||2|0|1|0",
            "F3|Send up to a character|Sends the characters from the cursor up to, not including, the given character.|Stop character||2|0|0|0",
            "E1|Send all but the last characters|Sends the characters from the cursor except the given number at the end.|Number of characters||2|0|1|0",
            "F4|Insert a character|Sends the given character a number of times.|Character|Number of times|2|2|0|1",
            "M1|Move the cursor ahead|Moves the cursor ahead by the given number of characters.|Number of characters||2|0|1|0",
            "M2|Move the cursor back|Moves the cursor back by the given number of characters.|Number of characters||2|0|1|0",
            "M3|Move the cursor to the start|Moves the cursor to the first character of the data.|||0|0|0|0",
            "M4|Move the cursor past a character|Moves the cursor just past the next given character.|Character||2|0|0|0",
            "S1|Suppress a character|Leaves the given character out of the characters sent after it.|Character||2|0|0|0",
            "S2|Stop suppressing|Sends all characters again.|||0|0|0|0",
            "R1|Replace a character|Sends the second character in place of the first one.|Character|Replacement|2|2|0|0",
            "K1|Pause|Waits the given number of 5 ms steps before sending on.|Number of steps||2|0|1|0" };

        public FormatCommands()
        {
            for (m_nTotalNumCommands = 0; m_nTotalNumCommands < m_pStrCommandTable.Length; m_nTotalNumCommands++)
            {
                string[] pStrFields = m_pStrCommandTable[m_nTotalNumCommands].Split('|');
                COMMAND_TYPE pCommand = new COMMAND_TYPE();
                pCommand.m_pStrCommand = pStrFields[0];
                pCommand.m_pStrTitle = pStrFields[1];
                pCommand.m_pStrDescription = pStrFields[2];
                pCommand.m_pStrBox1 = pStrFields[3];
                pCommand.m_pStrBox2 = pStrFields[4];
                pCommand.m_nLengthData1 = int.Parse(pStrFields[5]);
                pCommand.m_nLengthData2 = int.Parse(pStrFields[6]);
                pCommand.m_bNumeric1 = pStrFields[7] == "1";
                pCommand.m_bNumeric2 = pStrFields[8] == "1";
                m_Command[m_nTotalNumCommands] = pCommand;
            }
        }

        /// <summary>
        /// "{F2}" gives "F2"; text without braces comes back unchanged.
        /// </summary>
        private string RemoveCurlyBrace(string f_pStrCommand)
        {
            return f_pStrCommand.Trim('{', '}');
        }

        /// <summary>
        /// Puts the curly braces back into a scanner's command string: "F205F3" gives "{F2}05{F3}",
        /// each command followed by as many characters as its boxes take.
        /// </summary>
        public static string AddCurlyBraces(string f_pStrCommands)
        {
            FormatCommands pCommands = new FormatCommands();
            string strData = "";
            for (int i = 0; i + 2 <= f_pStrCommands.Length; )
            {
                string strCommand = f_pStrCommands.Substring(i, 2);
                int nLength = Math.Min(pCommands.GetLengthData1(ref strCommand) + pCommands.GetLengthData2(ref strCommand), f_pStrCommands.Length - i - 2);
                strData += "{" + strCommand + "}" + f_pStrCommands.Substring(i + 2, nLength);
                i += 2 + nLength;
            }
            return strData;
        }

        /// <summary>
        /// The table entry at f_nIndex, for the parameter dialog.
        /// </summary>
        public void GetCommand(int f_nIndex, DataFormatCmdDlg f_pDlg, ref string f_pStrCommand)
        {
            COMMAND_TYPE pCommand = m_Command[f_nIndex];
            f_pStrCommand = pCommand.m_pStrCommand;
            f_pDlg.m_pStrTitle = pCommand.m_pStrTitle;
            f_pDlg.m_pStrDescription = pCommand.m_pStrDescription;
            f_pDlg.m_pStrBox1 = pCommand.m_pStrBox1;
            f_pDlg.m_pStrBox2 = pCommand.m_pStrBox2;
            f_pDlg.m_nLengthData1 = pCommand.m_nLengthData1;
            f_pDlg.m_nLengthData2 = pCommand.m_nLengthData2;
            f_pDlg.m_bNumeric1 = pCommand.m_bNumeric1;
            f_pDlg.m_bNumeric2 = pCommand.m_bNumeric2;
        }

        private string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
        public int GetNumCommands()
        {
            return m_nTotalNumCommands;
        }
        
        /// <summary>
        /// Appends to the caller's list in table order without clearing it first.
        /// </summary>
        public void GetAllTitleStrings(ref ArrayList f_pStrarrayTitles)
        {
            for (int i = 0; i < m_nTotalNumCommands; i++)
            {
                f_pStrarrayTitles.Add( m_Command[i].m_pStrTitle );
            }
        }

        public int GetLengthData1( ref string f_pStrCommand )
        {
            f_pStrCommand = RemoveCurlyBrace(f_pStrCommand);
            int nCommandIndex = GetCommandIndex( ref f_pStrCommand );
            // An unknown command reports a length of 0, just as the numeric getters report false.
            if( nCommandIndex >= 0)
                return m_Command[nCommandIndex].m_nLengthData1;
            else
                return 0;
        }

        public int GetLengthData2( ref string f_pStrCommand )
        {
            f_pStrCommand = RemoveCurlyBrace(f_pStrCommand);
            int nCommandIndex = GetCommandIndex( ref f_pStrCommand );
            if( nCommandIndex >= 0)
                return m_Command[nCommandIndex].m_nLengthData2;
            else
                return 0;
        }

        public bool GetNumeric1( ref string f_pStrCommand )
        {
            f_pStrCommand = RemoveCurlyBrace(f_pStrCommand);
            int nCommandIndex = GetCommandIndex( ref f_pStrCommand );
            if( nCommandIndex >= 0)
                return m_Command[nCommandIndex].m_bNumeric1;
            else
                return false;
        }

        public bool GetNumeric2( ref string f_pStrCommand )
        {
            f_pStrCommand=RemoveCurlyBrace(f_pStrCommand);
            int nCommandIndex = GetCommandIndex( ref f_pStrCommand );
            if( nCommandIndex >= 0)
                return m_Command[nCommandIndex].m_bNumeric2;
            else
                return false;
        }

        public void DisposeCommands()
        {
            GC.SuppressFinalize(this);
        }
    }
}
