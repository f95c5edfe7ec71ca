using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace Osiguranje
{
	public class Selekcija : IMessageFilter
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

		/// <summary>
		/// Mono's DataGrid moves its cursor onto a row that is not there when Tab, an arrow, Home,
		/// End or a page key is pressed in a grid that shows no row, and the exception ends the
		/// program. Added once as the program's message filter, this drops those keys for any such
		/// grid (no rows, and no line for a new one); grids with rows get them as before.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			System.Windows.Forms.DataGrid grid = Control.FromHandle(m.HWnd) as System.Windows.Forms.DataGrid;
			Keys taster = (Keys)m.WParam.ToInt32() & Keys.KeyCode;
			if(m.Msg != 0x100 || grid == null || (taster != Keys.Tab && (taster < Keys.PageUp || taster > Keys.Down)))
				return false;
			if(grid.DataSource == null)
				return true;
			CurrencyManager cm = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
			IBindingList lista = cm.List as IBindingList;
			return cm.Count == 0 && (grid.ReadOnly || lista == null || !lista.AllowNew);
		}
	}
}
