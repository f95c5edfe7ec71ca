using System;
using System.Data;
using System.Reflection;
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
			// Mono's DataGrid fails inside its own handlers when a row comes into an empty list (it has
			// no row yet to move to) or the last row goes (its cursor stays past the end). The failure
			// leaves two flags set, after which clicks no longer move the list's cursor; they are
			// cleared, a cursor past the end is put back by binding the grid again, and refreshing
			// the list takes in its rows.
			foreach(string zastavica in new string[] {"setting_current_cell", "from_positionchanged_handler"})
			{
				FieldInfo polje = typeof(System.Windows.Forms.DataGrid).GetField(zastavica, BindingFlags.NonPublic | BindingFlags.Instance);
				if(polje != null)
					polje.SetValue(grid, false);
			}
			if(grid.CurrentRowIndex >= cm.Count)
				grid.SetDataBinding(grid.DataSource, grid.DataMember);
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
