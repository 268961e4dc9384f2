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
