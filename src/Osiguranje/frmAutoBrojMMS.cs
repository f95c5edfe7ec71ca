using System;

namespace Osiguranje
{
	/// <summary>
	/// Label and date of the document an MMŠ estimate is kept as; the label is the next number of
	/// document kind Razno.idMMS.
	/// </summary>
	public class frmAutoBrojMMS : frmAutoBroj
	{
		public frmAutoBrojMMS() : base("MMŠ kao dokument", Razno.idMMS)
		{
		}
	}
}
