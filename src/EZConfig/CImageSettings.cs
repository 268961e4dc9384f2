/*
 * A plain holder of public, writable control references with no behaviour of its own; with no
 * constructor or initializers, every field stays null until other code assigns it, so no field may
 * be used before that.
 */
namespace EZConfig
{
	/// <summary>
	/// Holds the references to the image settings and action panel controls of the main window,
	/// assigned by frmApplicationWindow.LoadControls and used by the imaging view.
	/// </summary>
	public class CImageSettings
	{
		public System.Windows.Forms.Button m_pBtnCaptureImage;
		public System.Windows.Forms.Button m_pBtnCaptureProcess;
		public System.Windows.Forms.Button m_pBtnPause;
		public System.Windows.Forms.Button m_pBtnPlay;
		public System.Windows.Forms.Button m_pBtnRestoreDefault;
		public System.Windows.Forms.Button m_pBtnStop;
		/// <summary>
		/// The document filter, edge sharpening and gamma correction each have two distinct check
		/// boxes, a plain one and an Enabler one; nothing here ties their states together, so code
		/// that reads one can't assume the other matches.
		/// </summary>
		public System.Windows.Forms.CheckBox m_pChkDocFilter;
		public System.Windows.Forms.CheckBox m_pChkEdgeSharp;
		public System.Windows.Forms.CheckBox m_pChkGammCorrection;
		public System.Windows.Forms.CheckBox m_pChkDocFilterEnabler;
		public System.Windows.Forms.CheckBox m_pChkEdgeSharpeningEnabler;
		public System.Windows.Forms.CheckBox m_pChkGammaCorrEnabler;
		public System.Windows.Forms.CheckBox m_pChkFlipImage;
		public System.Windows.Forms.CheckBox m_pChkHistogram;
		public System.Windows.Forms.CheckBox m_pChkHistogramst;
		public System.Windows.Forms.CheckBox m_pChkLedDuringCapture;
		public System.Windows.Forms.ComboBox m_pCmbImageProfile;
		public System.Windows.Forms.GroupBox m_pGrpImageType;
		public System.Windows.Forms.GroupBox m_pGrpProcessEnableTest;
		public System.Windows.Forms.Label m_pLblCompressed;
		public System.Windows.Forms.Label m_pLblCropRect;
		public System.Windows.Forms.Label m_pLblImagingMsg;
		public System.Windows.Forms.Label m_pLblCropRectDisplay;
		public System.Windows.Forms.Label m_pLblCycleSpeed;
		public System.Windows.Forms.Label m_pLblDocFilterPer;
		public System.Windows.Forms.Label m_pLblEdgeSharpPer;
		public System.Windows.Forms.Label m_pLblExposure;
		public System.Windows.Forms.Label m_pLblExposureSec;
		public System.Windows.Forms.Label m_pLblGain;
		public System.Windows.Forms.Label m_pLblGammPer;
		/// <summary>
		/// These text boxes sit beside the track bars of the same steps (m_pTbrGamma,
		/// m_pTbrDocumentFilter, m_pTbrEdgeSharp); nothing here keeps a text box and its track bar
		/// in step.
		/// </summary>
		public System.Windows.Forms.TextBox m_pTxtGammaCorrPer;
		public System.Windows.Forms.TextBox m_pTxtDocFilterPer;
		public System.Windows.Forms.TextBox m_pTxtEdgeSharpPer;
		public System.Windows.Forms.Label m_pLblImgPath;
		public System.Windows.Forms.Label m_pLblImgQuality;
		public System.Windows.Forms.Label m_pLblQualityPer;
		public System.Windows.Forms.Label m_pLblRatio;
		public System.Windows.Forms.Label m_pLblUncompressed;
		public System.Windows.Forms.RadioButton m_pOptBlackWhite;
		public System.Windows.Forms.RadioButton m_pOptGrayScale;
		public System.Windows.Forms.TabPage m_pTbpEnable;
		public System.Windows.Forms.TrackBar m_pTbrCycleSpeed;
		public System.Windows.Forms.TrackBar m_pTbrDocumentFilter;
		public System.Windows.Forms.TrackBar m_pTbrEdgeSharp;
		public System.Windows.Forms.TrackBar m_pTbrExposure;
		public System.Windows.Forms.TrackBar m_pTbrGain;
		public System.Windows.Forms.TrackBar m_pTbrGamma;
		public System.Windows.Forms.TrackBar m_pTbrImgQuality;
		/// <summary>
		/// There are four test labels, for the histogram, gamma, document filter and edge steps;
		/// m_pChkHistogramst and m_pChkFlipImage have no test label here.
		/// </summary>
		public System.Windows.Forms.Label m_pLblHistogramTest;
		public System.Windows.Forms.Label m_pLblGammaTest;
		public System.Windows.Forms.Label m_pLblDocTest;
		public System.Windows.Forms.Label m_pLblEdgeTest;
		/// <summary>
		/// Assigning this panel fills in none of the other fields; each reference is set on its
		/// own.
		/// </summary>
		public System.Windows.Forms.Panel m_pImageSettings;
	}
}
