using System;

namespace EZConfig
{
	public partial class CloningBarCodeDlg
	{
		private void InitializeComponent() { throw new NotImplementedException("Configuration files, printing and cloning barcodes"); }
		private void BuildBarCode(int f_nImage) { throw new NotImplementedException("Configuration files, printing and cloning barcodes"); }
	}

	public partial class RS232BarCodeDlg
	{
		private void InitializeComponent() { throw new NotImplementedException("Configuration files, printing and cloning barcodes"); }
	}
}
