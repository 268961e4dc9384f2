/*
 * Defines the image setting fields, status codes, rotation values and file format ids used in
 * image work. OpenImage first runs the 8-bit grayscale check. When that check reports failure and
 * m_bIsFileNotFound is not set, OpenImage falls back to the KIM reader. Its Int16 result holds a
 * FileOpenStatus number. m_bIsBmpImage is static, so every instance and caller sees the same
 * value.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
namespace EZConfig
{
    public partial class CImageProcessing
    {
        /// <summary>
        /// To Check whether the image is a BMP image
        /// </summary>
        public static bool m_bIsBmpImage = false;
        //------------------------------------------------------------------------------
        //      Definitions
        //==============================================================================
        //      Structures
        //==============================================================================
        public struct ImageSettingAttribute
        {
            public bool bDocumentFilter;
            public bool bEdgeSharpen;
            public bool bFlipImage;

            public int nJpegQualFactor;
            public int nUltraText;
            public int nEdgeSharpen;

            public bool bHistogram;
            public bool bHistogramStretch;

            public bool bGammaCorrection;
            public double dGamma;
        };

        //--------------------------------------------------------------------------
        //      Enumerations
        //==============================================================================
        public enum Result_t
        {
            RESULT_ADDRESS_OKAY,
            RESULT_ADDRESS_NULL,
            RESULT_ADDRESS_INVALID
        };

        
        /// <summary>
        /// These values are given explicitly, so their numbers stay fixed even if the members are
        /// reordered.
        /// </summary>
        public enum ImageStatus
        {
            JPEG_SUCCESS = 0, 
            JPEG_ERR_PARAMETER = 1,
            JPEG_ERR_MEMORY = 2 ,   
            JPEG_ERR_COMPRESS_FAILED = 3,
            JPEG_ERR_DECOMPRESS_FAILED = 4, 
            JPEG_ERR_BUFFER_TOO_SMALL = 5
        };

        public enum JPEG_METHOD
        {
            JPEG_INT_SLOW = 0,
            JPEG_INT_FAST = 1,
            JPEG_FLOAT = 2
        };

        public enum FileOpenStatus
        {
            IMAGE_8BIT_BMP_OPEN = 0,
            IMAGE_OPEN_SUCCESSFULLY = 1,
            IMAGE_OPEN_KIM = 2,
            IMAGE_OPEN_FAIL = 3
        };        

        public enum ImageRotation_t
        {
            /// <summary>
            /// Numbering starts at 1, so ROTATE_180 is 2 and ROTATE_270 is 3, and no member has the
            /// value 0.
            /// </summary>
            ROTATE_90 = 1,
            ROTATE_180,
            ROTATE_270
        };

        public enum FileFormat
        {
            IMAGE_KIM = 0,                      // .KIM
            IMAGE_JPEG,                         // .JPG
            IMAGE_BMP,                          // .BMP
            IMAGE_TIF_BINARY,                   // .TIF
            IMAGE_TIF_GRP,                      // .TIF
            IMAGE_TIF_GRAYSCALE,                // .TIF
            IMAGE_UNFORMATTED_BINARY,           // .TIF
            IMAGE_UNFORMATTED_GRAYSCALE,        // .TIF
            IMAGE_OUTLINED_IMAGE,               // .KIM
            IMAGE_HUFFMAN,                      // .TIF
            /// <summary>
            /// IMAGE_FORMATS is 10 and counts the formats listed above it rather than naming one.
            /// </summary>
            IMAGE_FORMATS
        };
        //=======================================================================================
        public Int16 OpenImage(String f_pStrFileName, Int32 f_fileFormat)
        {
            Int16 nImageStatus = 0;
           

            nImageStatus = CheckImageFor8BitGrayScale(f_pStrFileName);

            // Example: a check result of 3 with the flag clear tries the KIM reader. Success
            // returns 2; failure leaves 3. When the flag is set, 3 is returned without trying the
            // KIM reader.
            if ((Int16)FileOpenStatus.IMAGE_OPEN_FAIL == nImageStatus && !m_bIsFileNotFound)
            {
                bool bRet = OpenKimImage(f_pStrFileName);

                if (bRet)
                {
                    nImageStatus = (short)FileOpenStatus.IMAGE_OPEN_KIM;
                }
            }
            return nImageStatus;
        }
        //------------------------------------------------------------------------------------------------
        private bool m_bIsFileNotFound;
        public CImageProcessing()
        {
            m_bIsFileNotFound = false;
        }
        //------------------------------------------------------------------------------
        private string GetStringLiteral(String f_pStrLiteralId)
        {
            // Looks up display text through CApplicationSettings.
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
        //------------------------------------------------------------------------------        
    }
}
