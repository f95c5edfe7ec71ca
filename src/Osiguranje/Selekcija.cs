using System;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	public class Selekcija
	{
		/// <summary>
		/// Moves the grid's cursor to the row whose keyField equals the given row's, or, with no row,
		/// just selects the current one again.
		/// </summary>
		public static void DataGrid(System.Windows.Forms.DataGrid grid, DataRowView row, string keyField)
		{
			CurrencyManager cm = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
			// Mono's DataGrid takes in a row added to an empty list only when the list is refreshed.
			cm.Refresh();
			if(row != null)
			{
				string kljuc = row[keyField].ToString();
				for(int i = 0; i < cm.List.Count; i++)
					if(((DataRowView)cm.List[i])[keyField].ToString() == kljuc)
					{
						cm.Position = i;
						break;
					}
			}
			for(int i = 0; i < cm.Count; i++)
				grid.UnSelect(i);
			if(cm.Count > 0 && cm.Position >= 0)
				grid.Select(cm.Position);
		}
	}
}
