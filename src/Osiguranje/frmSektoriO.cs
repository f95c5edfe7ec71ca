using System;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar sektora (O_SEKTORI), to which partners belong (Partner.Sektor).
	/// </summary>
	public class frmSektoriO : frmSifarnikO
	{
		public frmSektoriO(bool izbor) : base(izbor, "O_SEKTORI", "SEKTORI", "Registar sektora", "Šifra sektora", "Naziv sektora")
		{
		}

		protected override bool UUpotrebi(int id)
		{
			return Convert.ToInt32(DbSelect.ExecuteScalar("SELECT COUNT(*) FROM Partner WHERE Sektor = @p0", id)) > 0;
		}
	}
}
