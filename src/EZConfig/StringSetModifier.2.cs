using System;

namespace EZConfig
{
	public partial class StringSetModifier
	{
		private void InitializeComponent() { throw new NotImplementedException("Main window"); }
		private void SaveINIFile() { throw new NotImplementedException("Main window"); }
	}
}
