using System;

namespace Osiguranje
{
	/// <summary>
	/// Registar konta aktive i pasive (O_KAP).
	/// </summary>
	public class frmKAPO : frmSifarnikO
	{
		public frmKAPO(bool izbor) : base(izbor, "O_KAP", "KAP", "Registar konta aktive i pasive", "Konto", "Naziv konta")
		{
		}
	}
}
