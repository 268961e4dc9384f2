/*
 * Holds one format key: the terminal ID, symbology and code length it applies to, plus its primary
 * value and a data string with left and right parts. The string getters return an empty string for
 * any unset field, so callers can use the result without a null check.
 */
using System;

using System.Windows.Forms;

namespace EZConfig
{
    [Serializable()]
    public class FormatKeyEntry
    {

        public string m_pStrTermID;
        public string m_pStrSymbology;
        public string m_pStrCodeLength;

        public string m_pStrPrimary;
        public string m_pStrData;
        public string m_pStrLeft;
        public string m_pStrRight;

        public sbyte m_cPrimary;

        public void SetTermID( string f_pStrTermID )
        {
            m_pStrTermID = f_pStrTermID;
        }

        public void SetSymbology( string f_pStrSymbology )
        {
            m_pStrSymbology = f_pStrSymbology;
        }

        public void SetCodeLength( string f_pStrCodeLength )
        {
            m_pStrCodeLength = f_pStrCodeLength;
        }

        /// <summary>
        /// Stores the data and its left and right parts together, overwriting all three on each
        /// call.
        /// </summary>
        public void SetData( string f_pStrData, string f_pStrLeft, string f_pStrRight )
        {
            m_pStrData = f_pStrData;
            m_pStrLeft = f_pStrLeft;
            m_pStrRight = f_pStrRight;
        }

        public string GetTermID()
        {
            return ( ( m_pStrTermID != null ) ? m_pStrTermID : "" );
        }

        public string GetSymbology()
        {
            return ( ( m_pStrSymbology != null ) ? m_pStrSymbology : "" );
        }
        
        public string GetCodeLength()
        {
            return ( ( m_pStrCodeLength != null ) ? m_pStrCodeLength : "" );
        }

        /// <summary>
        /// Writes the stored sbyte into the caller's location, which must point to writable memory.
        /// </summary>
        public unsafe void GetPrimary( sbyte* f_cPrimary )
        {
            *f_cPrimary = m_cPrimary;
        }

        /// <summary>
        /// Unlike the other getters, this passes the stored string back unchanged, so an unset
        /// primary string comes back as null.
        /// </summary>
        public void GetPrimary( ref string f_pStrPrimary )
        {
            f_pStrPrimary = m_pStrPrimary;
        }
        
        public string GetData()
        {
            return ( ( m_pStrData != null ) ? m_pStrData : "" );
        }

        public string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

        public void DisposeKeyEntry()
        {
            GC.SuppressFinalize(this);
        }
    }
}
