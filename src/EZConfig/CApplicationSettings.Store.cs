using System;
using System.Resources;
using Microsoft.Win32;

namespace EZConfig
{
    public partial class CApplicationSettings
    {
        private static ResourceManager m_pStringTable = new ResourceManager("EZConfig.Strings", typeof(CApplicationSettings).Assembly);

        static CApplicationSettings()
        {
            REGPATH = @"Software\EZConfig";
        }

        /// <summary>
        /// Returns the display text of a string table entry, or the identifier when there is none.
        /// </summary>
        public static string GetStringLiteral(string f_pStrLiteralId)
        {
            string str = m_pStringTable.GetString(f_pStrLiteralId);
            return str != null ? str : f_pStrLiteralId;
        }

        /// <summary>
        /// Reads a setting stored under REGPATH; the path is "subkey\name" or "name".
        /// </summary>
        /// <returns>the value, or null when it is not stored</returns>
        public static string ReadSetting(string f_path)
        {
            string strName;
            using (RegistryKey pKey = OpenSettingKey(f_path, false, out strName))
            {
                object val = pKey == null ? null : pKey.GetValue(strName);
                return val == null ? null : val.ToString();
            }
        }

        /// <summary>
        /// Stores a setting under REGPATH; the path is "subkey\name" or "name".
        /// </summary>
        public static void WriteSetting(string f_path, string f_value)
        {
            string strName;
            using (RegistryKey pKey = OpenSettingKey(f_path, true, out strName))
            {
                pKey.SetValue(strName, f_value);
            }
        }

        private static RegistryKey OpenSettingKey(string f_path, bool f_bWrite, out string f_strName)
        {
            string strKey = REGPATH;
            f_strName = f_path;
            int nIndex = f_path.LastIndexOf('\\');
            if (nIndex >= 0)
            {
                strKey = REGPATH + "\\" + f_path.Substring(0, nIndex);
                f_strName = f_path.Substring(nIndex + 1);
            }
            RegistryKey pRoot = m_PlaceToLocalMachine ? Registry.LocalMachine : Registry.CurrentUser;
            return f_bWrite ? pRoot.CreateSubKey(strKey) : pRoot.OpenSubKey(strKey);
        }
    }
}
