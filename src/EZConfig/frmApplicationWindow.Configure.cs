/*
 * The Configure view: its pages, their events and writing their settings to the device.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void ConfigureDelegatedEventHandler(object sender, int f_nEventIndex, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private void GetAllConfigureControlSettings() { throw new NotImplementedException("Configure module"); }
		private void LoadNewValues() { throw new NotImplementedException("Configure module"); }
		private void WriteSettingsToDeviceFromToolbar(object sender, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private void WriteAllTablesFromToolbar(object sender, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private bool PrepareDeviceTabFileData() { throw new NotImplementedException("Configure module"); }
		private void OnDataFormatterWizard() { throw new NotImplementedException("Data formatter"); }
	}
}
