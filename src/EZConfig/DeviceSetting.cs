/*
 * Holds one configurable scanner setting with a value per device table. m_strarrayCurrent and
 * m_strarrayPrevious are indexed by the table number the Device reports, and GetCurrentValue,
 * SetCurrentValue and GetPreviousValue all read that index from the Device passed in.
 * SetCurrentValue and DefaultAllCurrentValues write every table up to GetNumberOfTables, so the
 * current-value list must already hold at least that many entries.
 */
using System.Collections;
using System;

namespace EZConfig
{
    [Serializable()]
    public class  DeviceSetting
    {
        public String m_strCmd;
        public String m_strDefault;
        public int m_nMin;
        public int m_nMax;
        public bool m_bSameForAllTables;
        /// <summary>
        /// True for a command (COMMAND, MSGCMD, DEFCMD), which holds no value.
        /// </summary>
        public bool m_bType;

        public ArrayList m_strarrayList;
        public ArrayList m_strarrayFileList;
        public ArrayList m_strarrayCurrent;
        public bool m_bDefaultModified;

        public ArrayList m_strarrayPrevious;


        /// <summary>
        /// A setting whose minimum equals its maximum allows only one value, so it is treated as
        /// read-only.
        /// </summary>
        public Boolean IsReadOnly()
        {
            if( m_nMin == m_nMax )
                return true;
            else
                return false;
        }

        public String GetCurrentValue(Device a_pDevice)
        {
            int nCurrentTable = a_pDevice.GetCurrentTable();
            return m_strarrayCurrent[nCurrentTable].ToString();
        }

        public void SetCurrentValue(Device a_pDevice, String a_strNewValue)
        {
            int nTotal;
            int nCurrentTable;
            int nNumTables;

            nCurrentTable = a_pDevice.GetCurrentTable();
            nNumTables = (int)a_pDevice.GetNumberOfTables();

            // With 3 tables and table 1 current, a shared setting writes indexes 0, 1 and 2, while
            // a per-table setting writes index 1 only.
            if (m_bSameForAllTables)
            {
                /* apply the change to all tables */
                for (nTotal = 0; nTotal < nNumTables; nTotal++)
                {
                    m_strarrayCurrent[nTotal] = a_strNewValue;
                }
            }
            else
            {
                /* apply the change only to the current table */
                m_strarrayCurrent[nCurrentTable] = a_strNewValue;
            }
        }

        public void DefaultAllCurrentValues(Device a_pDevice)
        {
            int nTotal;
            int nNumTables = (int)a_pDevice.GetNumberOfTables();
            for (nTotal = 0; nTotal < nNumTables; nTotal++)
            {
                m_strarrayCurrent[nTotal] = m_strDefault;
            }
        }

        public String GetPreviousValue(Device a_pDevice)
        {
            String l_strPrevious = String.Empty;

            // A null device, a null previous list or an empty one each yield an empty string
            // rather than an exception.
            if (a_pDevice != null)
            {
                if (m_strarrayPrevious != null)
                {
                    if (m_strarrayPrevious.Count > 0)
                    {
                        int nCurrentTable = a_pDevice.GetCurrentTable();
                        l_strPrevious = m_strarrayPrevious[nCurrentTable].ToString();
                    }
                }
            }

            return l_strPrevious;
        }

        public void DisposeSetting()
        {
            GC.SuppressFinalize(this);
        }

    }
}
