/*
 * Stores one prefix or suffix entry: the symbology it applies to, its data with left and right
 * parts, and a flag that tells a prefix from a suffix.
 */
using System;

namespace EZConfig
{
    [Serializable()]
    public class PreSufEntry
    {
        public bool m_bIsAPrefix;
        public string m_pStrSymbology;
        public string m_pStrData;
        public string m_pStrLeft;
        public string m_pStrRight;

        public void SetData( string f_pStrData, string f_pStrLeft, string f_pStrRight )
        {
            m_pStrData = f_pStrData;
            m_pStrLeft  = f_pStrLeft;
            m_pStrRight = f_pStrRight;
        }

        public void SetSymbology( string f_pStrSymbology )
        {
            m_pStrSymbology = f_pStrSymbology;
        }

        /// <summary>
        /// Unlike the format key getters, these return null for a field that was never set, so
        /// callers must check.
        /// </summary>
        public string GetData()
        {
            return m_pStrData;
        }

        public string GetSymbology()
        {
            return m_pStrSymbology;
        }
        public bool IsAPrefix()
        {
            return m_bIsAPrefix;
        }

        public void SetIsAPrefix(bool f_bPrefix)
        {
            m_bIsAPrefix = f_bPrefix;
        }

        public void DisposePreSufEntry()
        {
            GC.SuppressFinalize(this);
        }
    }
}
