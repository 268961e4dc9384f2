/*
 * Holds static helpers and flags shared across the program: a setting lookup that falls back to a
 * caller-supplied default, a temporary file name source, save-prompt flags, and the registry
 * location choice.
 */
using System;

namespace EZConfig
{
    public partial class CApplicationSettings
    {
        /// <summary>
        /// The private constructor stops code outside the class from creating instances, so callers
        /// only use the static members.
        /// </summary>
        private CApplicationSettings()
        {
        }

        /// <summary>
        /// Reads an application setting
        /// </summary>
        /// <param name="f_path">Key to be read</param>
        /// <param name="f_default_val">Default value if key is not found</param>
        /// <returns>Value saved for that key</returns>
        public static string ReadSetting(string f_path, string f_default_val)
        {
            string val = CApplicationSettings.ReadSetting(f_path);
            // Any non-null result, even an empty one, is returned; only null selects the default.
            if (val != null)
            {
                return (val.ToString());
            }

            return f_default_val;
        }

        /// <summary>
        /// Returns a Temporary File name
        /// </summary>
        /// <returns>the temporary file name</returns>
        public static string GetTemporaryFileName()
        {
            // GetTempFileName creates a zero-byte file on disk and returns its path, so each call
            // leaves a new file behind.
            return (System.IO.Path.GetTempFileName());
        }

        /// <summary>
        /// Flag to indicate if the user clicked the "Don't ask again" button
        /// </summary>
        public static bool m_bIsDontAskAgain;
        /// <summary>
        /// Flag to indicate if the current image needs to be saved
        /// </summary>
        public static bool m_bImageIsToSave;

        /// <summary>
        /// Boolean Value to tell whether to write to local machine or to write to current user
        /// </summary>
        public static bool m_PlaceToLocalMachine;

        /// <summary>
        /// Registry Path
        /// </summary>
        public static string REGPATH;
    }
}
