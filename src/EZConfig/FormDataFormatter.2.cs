using System;
using System.Collections.Specialized;

namespace EZConfig
{
	public partial class FormDataFormatter
	{
		private void CreatePrefixSuffixPages(ref StringCollection f_pStrarraySymbology, ref PreSufEntry f_pPrefixSuffix) { throw new NotImplementedException("Data formatter"); }
		private void CreateAuxPrefixSuffixPages(ref StringCollection f_pStrarraySymbology, ref PreSufEntry f_pPrefixSuffix) { throw new NotImplementedException("Data formatter"); }
		private void CreateDataFormatPages(ref StringCollection f_pStrarraySymbology, ref System.Collections.ArrayList f_pStrarrayTermID, FormatKeyEntry f_pDataFormat, bool f_bAux) { throw new NotImplementedException("Data formatter"); }
		private void CreateAuxDataFormatPages(ref StringCollection f_pStrarraySymbology, ref System.Collections.ArrayList f_pStrarrayTermID, FormatKeyEntry f_pDataFormat, bool f_bAuxPresent) { throw new NotImplementedException("Data formatter"); }
		private bool GetCurrentSelection(ref string f_pStrSymbology) { throw new NotImplementedException("Data formatter"); }
		private bool GetAuxCurrentSelection(ref string f_pStrSymbology) { throw new NotImplementedException("Data formatter"); }
		private void UpdatePrefixListBox() { throw new NotImplementedException("Data formatter"); }
		private void UpdateAuxPrefixListBox() { throw new NotImplementedException("Data formatter"); }
		private void UpdateFormatListBox() { throw new NotImplementedException("Data formatter"); }
		private void UpdateAuxFormatListBox() { throw new NotImplementedException("Data formatter"); }
		private void OnDataforEditButton() { throw new NotImplementedException("Data formatter"); }
		private void OnAuxDataforEditButton() { throw new NotImplementedException("Data formatter"); }
		private void OnDataforMoveupButton(bool f_bMain) { throw new NotImplementedException("Data formatter"); }
		private void OnDataforMovedownButton(bool f_bMain) { throw new NotImplementedException("Data formatter"); }
	}

	public partial class FormatCommandDlg
	{
		public FormatCommandDlg() { throw new NotImplementedException("Data formatter"); }
		private bool SetFormatCommand() { throw new NotImplementedException("Data formatter"); }
	}

	public partial class FormatCommands
	{
		private string RemoveCurlyBrace(string f_pStrCommand) { throw new NotImplementedException("Data formatter"); }
	}

	public partial class ControlCharSelectionDlg
	{
		public ControlCharSelectionDlg(bool f_bShowBrackets) : this()
		{
			m_bShowBrackets = f_bShowBrackets;
		}
		private void InitializeComponent() { throw new NotImplementedException("Data formatter"); }
	}

	public partial class PreSufDataSheetDlg
	{
		public PreSufDataSheetDlg(string f_pStrCodeID) { throw new NotImplementedException("Data formatter"); }
	}

	public partial class DataFormatCmdDlg
	{
		private bool OnOKButton() { throw new NotImplementedException("Data formatter"); }
	}

	public partial class CodeLengthSelectionDlg
	{
		private void CheckData(ref string f_pStrCodeLength) { throw new NotImplementedException("Data formatter"); }
	}

	public partial class DataFormatterPropertySheet
	{
		private void InitializeComponent() { throw new NotImplementedException("Data formatter"); }
	}

	public partial class DataSelectionDlg
	{
		private void InitializeComponent() { throw new NotImplementedException("Data formatter"); }
	}

	public partial class PreSufSelectDlg
	{
		private void InitializeComponent() { throw new NotImplementedException("Data formatter"); }
	}
}
