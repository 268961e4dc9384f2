/*
 * Describes one device model by its base number, revision, product ID, linear flag and the runtime
 * class name that picks which device class to use. IsProdIDMatch compares product ID patterns and
 * grades the result with the enum codes, GetDeviceRuntimeClass maps the class name to a Type, and
 * the other members read or set the stored fields. A revision of 999 marks an offline name and a
 * negative index marks an invalid one.
 */
using System;
using System.Collections;

namespace EZConfig
{
    [Serializable()]
    public partial class DeviceName
    {
        private static MatrixDeviceDataFile m_pDeviceFile = null;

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
            DeviceName l_pCurrentObj = Name;
            m_strBaseNumber = l_pCurrentObj.m_strBaseNumber;
            m_nRevNumber = l_pCurrentObj.m_nRevNumber;            
            m_strProdID = l_pCurrentObj.m_strProdID;
        }


        public DeviceName( ref string strFile )
        {
            SetName( ref strFile );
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
                    if (pDevice != null) { pDevice.ReleaseResources2(); pDevice = null; };
                    return ret;
                }
                if (m_strRuntimeClass == "MatrixRFBaseDevice")
                {
                    var pDevice = new MatrixRFBaseDevice();
                    ret = pDevice.GetType();
                    if (pDevice != null) { pDevice.ReleaseResources3(); pDevice = null; };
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
