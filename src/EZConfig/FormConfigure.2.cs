using System;
using System.Drawing;

namespace EZConfig
{
	public partial class FormConfigure
	{
		public void AddStaticHeaderControl(int f_nNumber) { throw new NotImplementedException("Configure module"); }
		public void DetermineGroupBoxSize(ref Size Control, Device f_pDevice, string f_pStrControlName, string f_pStrCommandName, string f_pStrTypeName, string f_pStrGroupListName) { throw new NotImplementedException("Configure module"); }
		public void DetermineComboSize(ref Size Control, DeviceSetting f_pDeviceSetting) { throw new NotImplementedException("Configure module"); }
		public Size MfxStringToDialogUnits(string f_pStrText, int f_nPoints, string f_pStrFontName) { throw new NotImplementedException("Configure module"); }
		public void DefaultAllRadioButtons(int f_nControlIndex) { throw new NotImplementedException("Configure module"); }
	}

	/// <summary>
	/// A rectangle on a configure page.
	/// </summary>
	public class FormRect
	{
	}

	/// <summary>
	/// The numbers of the configure pages in the tree.
	/// </summary>
	public class TreeNumberList
	{
	}
}
