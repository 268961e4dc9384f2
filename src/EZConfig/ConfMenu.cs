namespace EZConfig
{
	/// <summary>
	/// Configure-view actions of the main window; the values are the event codes that the
	/// configure pages raise (FormConfigure.m_configureEvents).
	/// </summary>
	public class ConfMenu
	{
		public const int OPENFILE = (int)FormConfigure.m_configureEvents.EV_FILE_OPEN;
		public const int SAVEFILE = (int)FormConfigure.m_configureEvents.EV_FILE_SAVE;
		public const int PRINTCLONE = (int)FormConfigure.m_configureEvents.EV_PRINT_CLONE_1D_BAR_CODE;
		public const int PRINT2DCLONE = (int)FormConfigure.m_configureEvents.EV_PRINT_CLONE_2D_BAR_CODE;
		public const int FILEDESCRIPTION = (int)FormConfigure.m_configureEvents.EV_EDIT_FILE_DESC;
		public const int NEXTWINDOW = (int)FormConfigure.m_configureEvents.EV_WINDOW_NEXT;
		public const int PREVWINDOW = (int)FormConfigure.m_configureEvents.EV_WINDOW_PREV;
		public const int POPUPWINDOW = (int)FormConfigure.m_configureEvents.EV_WINDOW_POPUP;
	}

	/// <summary>
	/// Events of the download window as the main window handles them; the values are the codes
	/// that frmDownload raises (frmDownload.m_downloadEvents).
	/// </summary>
	public enum DownloadEventIndex
	{
		DOWNLOAD_CANCEL_EVENT = frmDownload.m_downloadEvents.EV_SHOW_PORT_SETTING_WINDOW,
		DOWNLOAD_CLOSE_EVENT = frmDownload.m_downloadEvents.EV_HIDE_PORT_SETTING_WINDOW,
		DOWNLOAD_FILE_BROWSE_EVENT = frmDownload.m_downloadEvents.EV_BROWSE_ON,
		DOWNLOAD_BROWSE_CLOSE_EVENT = frmDownload.m_downloadEvents.EV_BROWSE_OFF,
		DOWNLOAD_FIRMWARE_COMPLETE = frmDownload.m_downloadEvents.EV_RECONNECTDEVICE,
		DOWNLOAD_CONNECT_DEVICE = frmDownload.m_downloadEvents.EV_CONNECTDEVICE,
		DOWNLOAD_DISCONNECT_DEVICE = frmDownload.m_downloadEvents.EV_DISCONNECTDEVICE,
		DOWNLOAD_DISABLE_CLOSE = frmDownload.m_downloadEvents.EV_DISABLECLOSE,
		DOWNLOAD_PROGRESS_ON = frmDownload.m_downloadEvents.EV_ENABLECLOSE + 1,
		DOWNLOAD_PROGRESS_OFF = frmDownload.m_downloadEvents.EV_ENABLECLOSE
	}

	/// <summary>
	/// Control kinds of the configure pages as the main window reads them from
	/// ControlInfo.m_nCtrlType; the values are the ControlInfo.m_ctrlType codes stored there.
	/// </summary>
	public class ControlTypes
	{
		public const int TYPE_CHECKBOX = (int)ControlInfo.m_ctrlType.CTRL_CHECK_BUTTON;
		public const int TYPE_COMBOBOX = (int)ControlInfo.m_ctrlType.CTRL_COMBO_BOX;
		public const int TYPE_RADIO = (int)ControlInfo.m_ctrlType.CTRL_RADIO_BUTTON;
		public const int TYPE_TEXTBOX = (int)ControlInfo.m_ctrlType.CTRL_TEXT_BOX;
		public const int TYPE_TEXTBOX_HEX = (int)ControlInfo.m_ctrlType.CTRL_BLOCK;
		public const int TYPE_STRING_TEXTBOX = (int)ControlInfo.m_ctrlType.CTRL_BLOCK_STRING;
		public const int TYPE_CONVTEXTBOX = (int)ControlInfo.m_ctrlType.CTRL_TEXT_READONLY;
		public const int TYPE_NEW_FONT_CMB = (int)ControlInfo.m_ctrlType.CTRL_COMBO_BOX_INT;
		public const int TYPE_SPINBOX = (int)ControlInfo.m_ctrlType.CTRL_COMBO_BOX_INT + 1;
		public const int TYPE_TEXTBOX_DEC = (int)ControlInfo.m_ctrlType.CTRL_COMBO_BOX_INT + 2;
	}
}
