/*
 * Holds the download form's device, progress window and toolbar. It lays out the firmware-download
 * group for a main or an auxiliary device and fills the device list on its first drop-down. It
 * also relays transfer progress to the progress window as whole percentages. Other code subscribes
 * through m_pEventHandler, and raise_m_pEventHandler hands each subscriber a sender and an int
 * index, which can carry an m_downloadEvents value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
public partial class frmDownload : System.Windows.Forms.Form
{
	public delegate void DownloadFormEventHandler(Object sender, int eventIndex);
	private DownloadFormEventHandler DownloadFormEvent = null;
    /// <summary>
    /// Values are explicit and not in declaration order; each show/hide or on/off pair differs by
    /// one, e.g. EV_SHOW_TOOLBAR 1 and EV_HIDE_TOOLBAR 2.
    /// </summary>
    public enum m_downloadEvents
    {
        EV_HIDE_PORT_SETTING_WINDOW	= 4,
        EV_SHOW_PORT_SETTING_WINDOW = 3,
        EV_HIDE_TOOLBAR				= 2,
        EV_SHOW_TOOLBAR				= 1,
        EV_ENABLECLOSE				= 11,
        EV_DISABLECLOSE				= 10,
        EV_DISCONNECTDEVICE			= 9,
        EV_CONNECTDEVICE			= 8,
        EV_RECONNECTDEVICE			= 7,
		EV_BROWSE_OFF				= 6,
		EV_BROWSE_ON				= 5
    }
	
	private System.Windows.Forms.GroupBox m_gbDeviceFWRevision;
	private System.Windows.Forms.GroupBox m_gbFWDownLoad;
	private System.Windows.Forms.Button m_btnQueryDevFWRev;
	private System.Windows.Forms.Button m_btnBrowse;
	private System.Windows.Forms.TextBox m_tbFilepath;
	private System.Windows.Forms.TextBox m_tbDate;
	private System.Windows.Forms.TextBox m_tbRevision;
	private System.Windows.Forms.TextBox m_tbProduct;
	private System.Windows.Forms.TextBox m_tbFileName;
	private System.Windows.Forms.ComboBox m_CmbListOfDevices;
	private System.Windows.Forms.Label m_lFileName;
	private System.Windows.Forms.Label m_lListOfDevices;
	private System.Windows.Forms.Label m_lSoftware;
	private System.Windows.Forms.TextBox m_tbSoftware;
	private System.Windows.Forms.Label m_lDate;
	private System.Windows.Forms.Label m_lRevision;
	private System.Windows.Forms.Label m_lProduct;
	private System.Windows.Forms.ToolBar m_DownLoadToolBar; 
	
	private System.Drawing.Bitmap m_bmpConnectDev;
	private System.Drawing.Bitmap m_bmpDisConnectDev;
	private System.Drawing.Bitmap m_bmpPortSettings;
	private System.Drawing.Bitmap m_bmpHelpTop;
	private System.Drawing.Bitmap m_bmpAboutVXp; 

	
	private System.Windows.Forms.Button m_btnDwnToDev;
	private System.Drawing.Font m_MenuFont;
	private bool m_TBVisible;
	private bool m_PSVisible;

	private string m_strFileName;
	private string m_ApplicationPath;
		
	private Device m_pDevice;
	public string m_strApplicationPath_Registry;
	public string m_StrFirmareFilePath_Browsed;
	
	private OpenFileDialog m_opendlg;
	private HelpProvider m_pDownLoadhelpprovider;
	private FormConfigureProgressBar m_pDownloadProgress;
	public string m_strDeviceDetails;
	public uint m_nDeviceType;
	public bool m_bIsDownloadThreadFinished;
	bool m_bIsProgressThreadFinished;
	private int m_nEFirmwareCancelReturn;

	public bool m_bIsAuxDevice;
	private int m_nAuxDeviceAdjustment;

	public bool m_bListPopulated; // flag sed to determine the request status.
	public System.ComponentModel.Container components;
	public frmDownload()
	{
		//
		// Required for Windows Form Designer support
		//

		InitializeComponent();
		// Cleared so that the first drop-down fills the list. The field is public, so other code
		// can reset it to have the list rebuilt.
		m_bListPopulated = false;
	}
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

	public ToolBar ToolBar
	{
		get
		{
			return m_DownLoadToolBar;
		}
		set
		{
			m_DownLoadToolBar = value;
		}
	}


	/// <summary>
	/// Fills the list once with the device's product name and the auxiliary-device entry, then
	/// selects the first entry. Later drop-downs leave the items and the selection alone until
	/// m_bListPopulated is false again. m_pDevice must be set, because its name is read here.
	/// </summary>
	private void m_CmbListOfDevices_DropDown(object sender, System.EventArgs e)
	{
		if(!m_bListPopulated)
		{
			m_CmbListOfDevices.Items.Clear();
			m_CmbListOfDevices.Items.AddRange(new object[] { m_pDevice.m_pDeviceName.GetProductName(), GetStringLiteral("IDS_AUX_DEVICE") });
			m_CmbListOfDevices.SelectedIndex = 0;
			m_bListPopulated = true;
		}
	}

	
	/// <summary>
	/// Redraws only when the whole percentage changes. With 1000 bytes to send, 250 sent and 30 of
	/// them new, the old value is 220*100/1000 = 22 and the new one is 25, so the bar moves. With
	/// 255 sent and 5 new, both sides give 25 and nothing is redrawn. The 100L literal makes the
	/// products long, so large byte counts don't overflow int.
	/// </summary>
	public int ReportProgress(int f_iTransferType, int f_iEventType, int f_iNumberOfBytesSentSinceLastUpdate, int f_iTotalBytesTransmitted, int f_iTotalBytesToBeSent)
	{
		// The bar moves by percent, so that the window keeps its time for the user.
		long nPercent = f_iTotalBytesTransmitted * 100L / f_iTotalBytesToBeSent;
		if(nPercent != (f_iTotalBytesTransmitted - f_iNumberOfBytesSentSinceLastUpdate) * 100L / f_iTotalBytesToBeSent)
		{
			// Invoke runs the update on the thread that owns the progress window and waits for it
			// to finish, so this method can be called from another thread.
			m_pDownloadProgress.Invoke(new MethodInvoker(delegate {
				m_pDownloadProgress.SetRange(0, 100);
				m_pDownloadProgress.SetPos((int)nPercent);
			}));
		}
		// The device's handler runs on every call, whether or not the bar moved, and its result is
		// returned.
		return m_pDevice.ReportProgress(f_iTransferType, f_iEventType, f_iNumberOfBytesSentSinceLastUpdate, f_iTotalBytesTransmitted, f_iTotalBytesToBeSent);
	}



	public Device get_Device()
	{
		return m_pDevice;
	}

	/// <summary>
	/// In auxiliary mode the path box, the Browse button and the Download button move down 30
	/// pixels. The group grows from 152 to 182 pixels to make room for the device combo and its
	/// label, which are shown only in this mode. For example, the Download button sits at y 118
	/// instead of 88.
	/// </summary>
	public void UpdateDownloadControls()
	{
		if(m_bIsAuxDevice)
		{
			m_nAuxDeviceAdjustment = 30;
			m_gbFWDownLoad.Size = new System.Drawing.Size(512, 182);
			m_btnDwnToDev.Location = new System.Drawing.Point(24,m_nAuxDeviceAdjustment+88);

			m_btnBrowse.Location = new System.Drawing.Point(384,m_nAuxDeviceAdjustment+48);

			m_tbFilepath.Location = new System.Drawing.Point(24,m_nAuxDeviceAdjustment+48);

			m_CmbListOfDevices.Visible = true;
			m_lListOfDevices.Visible = true;

		}
		else
		{
			m_nAuxDeviceAdjustment = 0;
			m_gbFWDownLoad.Size = new System.Drawing.Size(512, 152);
			
			m_btnDwnToDev.Location = new System.Drawing.Point(24,m_nAuxDeviceAdjustment+88);

			m_btnBrowse.Location = new System.Drawing.Point(384,m_nAuxDeviceAdjustment+48);

			m_tbFilepath.Location = new System.Drawing.Point(24,m_nAuxDeviceAdjustment+48);

			m_CmbListOfDevices.Visible = false;
			m_lListOfDevices.Visible = false;


		}
	}
	private static string GetStringLiteral(string f_pStrLiteralId)
	{
		return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}
	public event DownloadFormEventHandler m_pEventHandler {
		// The synchronized accessors lock the instance, so concurrent add and remove calls can't
		// lose a handler while delegates are combined.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add {
			DownloadFormEvent = (DownloadFormEventHandler)System.Delegate.Combine(DownloadFormEvent, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove {
			DownloadFormEvent = (DownloadFormEventHandler)System.Delegate.Remove(DownloadFormEvent, value);
		}
}
	protected void raise_m_pEventHandler(object sender, int eventIndex)
	{
		// The handler is copied to a local first, so a handler removed on another thread after the
		// null check can't leave a null delegate to call.
		DownloadFormEventHandler l_pHandler = DownloadFormEvent;
		if (l_pHandler != null) {
			l_pHandler(sender, eventIndex);
		}
	}

}
}
