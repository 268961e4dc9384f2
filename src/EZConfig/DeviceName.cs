/*
 * Describes one device model by its base number, revision, product ID, linear flag and the runtime
 * class name that picks which device class to use. IsProdIDMatch compares product ID patterns and
 * grades the result with the enum codes, GetDeviceRuntimeClass maps the class name to a Type, and
 * the other members read or set the stored fields. A revision of 999 marks an offline name and a
 * negative index marks an invalid one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EZConfig
{
    [Serializable()]
    public partial class DeviceName
    {
        private static MatrixDeviceDataFile m_pDeviceFile = null;
        /// <summary>
        /// Columns of the device list Data/Devices.txt, one model a line: product ID pattern ('?'
        /// matches any character), device ID, linear flag, runtime class, number of tables, settings
        /// definitions file and name.
        /// </summary>
        private static readonly string[] DEVICE_LIST_TITLES = { "ProductID", "DeviceID", "Linear", "Class", "Tables", "Settings", "Name" };

        protected uint m_nRevNumber;
        protected int m_nIndex;
        protected int m_nDeviceID;
        
        public string m_strBaseNumber;
        
        private Hashtable m_pDeviceInfo;
        private Hashtable m_pDeviceIndex;
        
        public string m_strProdID;
        public bool m_bIsDeviceLinear;
        public string m_strRuntimeClass;

        /// <summary>
        /// Codes rise with match quality, so callers can compare them as numbers: 2 when
        /// equal-length IDs agree, 1 when the shorter ID agrees with the start of the longer one,
        /// and 0 when any compared character differs.
        /// </summary>
        public enum IS_PROD_ID_MATCH_RETURN_CODES
        {
            PRODUCT_ID_FULL_MATCH = 2,
            PRODUCT_ID_PARTIAL_MATCH = 1,
            PRODUCT_ID_MISMATCH = 0
        }


        /*
        ** Constructors
        */
        public DeviceName( ref DeviceName Name )
        {
            // Copies only the base number, revision and product ID; the index, device ID, linear
            // flag and runtime class keep their defaults.
            m_strBaseNumber = Name.m_strBaseNumber;
            m_nRevNumber = Name.m_nRevNumber;            
            m_strProdID = Name.m_strProdID;
        }


        public DeviceName( ref string strFile )
        {
            SetName( ref strFile );
        }



        /// <summary>
        /// Reads an identity, "name: value" lines as the device answers the revision query (Product
        /// ID, Base Number, Revision, ...), and takes the model of the device list row whose product
        /// ID pattern matches best. Without a match the index stays -1 and the runtime class unknown.
        /// </summary>
        private void SetName(ref string f_pStrName)
        {
            m_pDeviceInfo = new Hashtable();
            foreach (string strLine in f_pStrName.Split('\r', '\n'))
            {
                int nColon = strLine.IndexOf(':');
                if (nColon > 0)
                    m_pDeviceInfo[strLine.Substring(0, nColon).Trim()] = strLine.Substring(nColon + 1).Trim();
            }
            m_strProdID = GetDeviceInfo("Product ID");
            m_strBaseNumber = GetDeviceInfo("Base Number");
            m_nRevNumber = (uint)Module1.ConvertAToI(GetDeviceInfo("Revision"));
            m_nIndex = -1;
            int nBestMatch = (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_MISMATCH;
            ArrayList pRow = new ArrayList();
            for (int i = 0; m_strProdID != "" && GetDeviceFile().GetRow(i, ref pRow); i++, pRow.Clear())
            {
                int nMatch = IsProdIDMatch((string)pRow[0], m_strProdID);
                if (nMatch > nBestMatch)
                {
                    nBestMatch = nMatch;
                    SetDevice(i, pRow);
                }
            }
        }

        /// <summary>
        /// Lets the user pick the model from the device list.
        /// </summary>
        /// <returns>true when a model was picked</returns>
        private bool ChooseDevice()
        {
            Form pForm = new Form();
            ListBox pList = new ListBox();
            Button pOK = new Button();
            Button pCancel = new Button();
            ArrayList pRows = new ArrayList();
            ArrayList pRow = new ArrayList();
            for (int i = 0; GetDeviceFile().GetRow(i, ref pRow); i++, pRow = new ArrayList())
            {
                pRows.Add(pRow);
                pList.Items.Add(pRow[6] + " (" + pRow[0] + ")");
            }
            pList.SetBounds(8, 8, 284, 150);
            pList.SelectedIndex = m_nIndex >= 0 && m_nIndex < pRows.Count ? m_nIndex : 0;
            pOK.SetBounds(136, 166, 75, 24);
            pOK.Text = "OK";
            pOK.DialogResult = DialogResult.OK;
            pCancel.SetBounds(217, 166, 75, 24);
            pCancel.Text = "Cancel";
            pCancel.DialogResult = DialogResult.Cancel;
            pForm.Controls.AddRange(new Control[] { pList, pOK, pCancel });
            pForm.AcceptButton = pOK;
            pForm.CancelButton = pCancel;
            pForm.ClientSize = new Size(300, 198);
            pForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            pForm.MaximizeBox = false;
            pForm.MinimizeBox = false;
            pForm.ShowInTaskbar = false;
            pForm.StartPosition = FormStartPosition.CenterParent;
            pForm.Text = GetStringLiteral("IDS_SELECT_DEVICE");
            bool bChosen = pForm.ShowDialog() == DialogResult.OK && pList.SelectedIndex >= 0;
            if (bChosen)
                SetDevice(pList.SelectedIndex, (ArrayList)pRows[pList.SelectedIndex]);
            pForm.Dispose();
            return bChosen;
        }

        private void SetDevice(int f_nIndex, ArrayList f_pRow)
        {
            m_nIndex = f_nIndex;
            m_pDeviceIndex = new Hashtable();
            for (int i = 0; i < f_pRow.Count; i++)
                m_pDeviceIndex[DEVICE_LIST_TITLES[i]] = f_pRow[i];
            m_nDeviceID = Module1.ConvertAToI(GetDeviceInfo("DeviceID"));
            m_bIsDeviceLinear = GetDeviceInfo("Linear") == "1";
            m_strRuntimeClass = GetDeviceInfo("Class");
            if (String.IsNullOrEmpty(m_strProdID))
                m_strProdID = GetDeviceInfo("ProductID");
        }

        private static MatrixDeviceDataFile GetDeviceFile()
        {
            if (m_pDeviceFile == null)
                m_pDeviceFile = new MatrixDeviceDataFile(Path.Combine(Path.GetDirectoryName(typeof(DeviceName).Assembly.Location), "Data", "Devices.txt"),
                    new ArrayList(DEVICE_LIST_TITLES), "|");
            return m_pDeviceFile;
        }

        /// <summary>
        /// An entry of the identity ("Serial Number", ...) or of the model's device list row
        /// ("Settings", "Tables", ...), or "" when there is none.
        /// </summary>
        public string GetDeviceInfo(string f_strKey)
        {
            object pValue = m_pDeviceInfo == null ? null : m_pDeviceInfo[f_strKey];
            if (pValue == null && m_pDeviceIndex != null)
                pValue = m_pDeviceIndex[f_strKey];
            return pValue == null ? "" : pValue.ToString();
        }

        public bool IsMatch( ref string f_strProductList )
        {
            return true;
        }
        
        
        public string GetProductName()
        {
            return m_strProdID;
        }

        /*Function uses m_strRuntimeClass to identify the device type and returns the equivalent
         derived class type.*/

        public Type GetDeviceRuntimeClass()
        {
            Type ret = null;

            // Each known class name is turned into a Type by building a throwaway instance,
            // reading its type and releasing that instance's resources. An unknown name calls
            // ChooseDevice: true repeats the comparisons, and false ends the loop with null.
            while (true)
            {
                if (m_strRuntimeClass == "ImageDevice")
                {
                    var pDevice = new ImageDevice();
                    ret = pDevice.GetType();
                    if (pDevice != null) { pDevice.ReleaseResources(); pDevice = null; };
                    return ret;
                }
                if (m_strRuntimeClass == "Device")
                {
                    var pDevice = new Device();
                    ret = pDevice.GetType();
                    if (pDevice != null) { pDevice.ReleaseResources(); pDevice = null; };
                    return ret;
                }
                if (m_strRuntimeClass == "MatrixDevice")
                {
                    var pDevice = new MatrixDevice();
                    ret = pDevice.GetType();
                    if (pDevice != null) { pDevice.ReleaseResources(); pDevice = null; };
                    return ret;
                }
                if (m_strRuntimeClass == "MatrixRFBaseDevice")
                {
                    var pDevice = new MatrixRFBaseDevice();
                    ret = pDevice.GetType();
                    if (pDevice != null) { pDevice.ReleaseResources(); pDevice = null; };
                    return ret;
                }
                // If it is none of the above available classes
                if (!ChooseDevice())
                    break;
            }

            return null;
        }

        public bool IsDeviceLinear(string strDeviceName)
        {
            return m_bIsDeviceLinear;
        }
        public bool IsDeviceLinear()
        {
            return m_bIsDeviceLinear;
        }
        public string GetBaseNumberString()
        {
            return m_strBaseNumber;
        }
        public uint GetRevNumber()
        {
            return m_nRevNumber;
        }
        public int GetDeviceIndex()
        {
            return m_nIndex;
        }
        public int GetDeviceID()
        {
            return m_nDeviceID;
        }
        /// <summary>
        /// Returned by reference, so a caller can replace the stored product ID through the result.
        /// </summary>
        public ref string GetProdIDString()
        {
            return ref m_strProdID;
        }
        public bool IsValid()
        {
            if( m_nIndex < 0 ) 
                return false;
            else 
                return true;
        }
        public bool IsOffline()
        {
            if (m_nRevNumber == 999)
                return true;
            else return false;
        }
        public void SetProdID( string strName )
        {
            m_strProdID = strName;
        }
        private string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

        public int IsProdIDMatch(string f_str1, string f_str2)
        {
            // Equal lengths start as a full match and unequal lengths as a partial match. Only the
            // shorter length is compared, so extra trailing characters never cause a mismatch.
            int retVal = (f_str1.Length == f_str2.Length) ? 
                (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_FULL_MATCH 
                : (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_PARTIAL_MATCH;

            int i = 0;
            int nTmpLength = (f_str1.Length > f_str2.Length ? f_str2.Length : f_str1.Length);

            if ( retVal != (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_MISMATCH)
            {
                while( i < nTmpLength) 
                {
                    // Case is ignored, and a '?' in either string matches any character. For
                    // example, "AB?D" against "abcd" stays 2, "AB" against "ABC" stays 1, and "AX"
                    // against "AB" drops to 0 at index 1 and stops.
                    if( (Char.ToLower(f_str1[i]) != Char.ToLower(f_str2[i])) 
                        && f_str1[i] != '?' && f_str2[i] != '?' )
                    {
                        retVal = (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_MISMATCH;
                    }
                    i++;

                    if (retVal == (int)IS_PROD_ID_MATCH_RETURN_CODES.PRODUCT_ID_MISMATCH) break;
                }
            }
            return retVal;
        }

        public void DisposeName()
        {
            GC.SuppressFinalize(this);
        }
    }
}
