/*
 * Keeps a CheckedListBox in step with a DataTable: Fill lists one item per row of a DataView
 * sorted by the text column, and the ItemCheck handler writes each check change into the bool
 * column. List index i and view row i name the same row, and CheckItems, CheckedIdList,
 * GetSelectedValue and the handler all rely on that, so Fill must run before any of them.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace DBPersistance
{
	/// <summary>
	/// Summary description for DBCheckedListBox.
	/// </summary>
	public class DBCheckedListBox
	{
		private CheckedListBox listBox;
		private DataTable dataTable;
		private DataView dataView;
		
		private string idField;
		private string textField;
		private string boolField;


		/// <summary>
		/// Loads the table through DbSelect.Select, so the shared connection must already be open.
		/// </summary>
		public DBCheckedListBox(CheckedListBox checkedListBox,string SQL,string idField,string textField,string boolField)
		{
			listBox = checkedListBox;
			listBox.ItemCheck+=new ItemCheckEventHandler(listBox_ItemCheck);
			this.dataTable = DbSelect.Select(SQL,"");
			this.idField = idField;
			this.textField = textField;
			this.boolField = boolField;
		}

		public DBCheckedListBox(CheckedListBox checkedListBox,DataTable dataTable,string idField,string textField,string boolField)
		{
			listBox = checkedListBox;
			listBox.ItemCheck+=new ItemCheckEventHandler(listBox_ItemCheck);
			this.dataTable = dataTable;
			this.idField = idField;
			this.textField = textField;
			this.boolField = boolField;
		}

		public void Fill(string filter)
		{
			listBox.Items.Clear();
			// Each Fill builds a new view, which replaces the index mapping; filter is a DataView
			// RowFilter expression.
			dataView = new DataView(dataTable,filter,textField,DataViewRowState.CurrentRows);
			foreach(DataRowView row in dataView)
				listBox.Items.Add(row[textField].ToString(),Osiguranje.Bool.Parse(row[boolField]));
		}

		public void CheckItems(string SQL)
		{
			DataTable dt = DbSelect.Select(SQL,"");
			foreach(DataRow r in dt.Rows)
			{
				for(int i=0;i<dataView.Count;i++)
				{
					DataRowView rv = dataView[i];
					// Ids are compared as strings, and SetItemChecked raises ItemCheck, so a match
					// is also written to the bool column.
					if(r[idField].ToString()==rv[idField].ToString())
					{
						listBox.SetItemChecked(i,true);
						break;
					}
				}
			}
		}

		public void CheckAll()
		{
			for(int i=0;i<listBox.Items.Count;i++)
				listBox.SetItemChecked(i,true);
		}

		public System.Collections.Specialized.StringCollection CheckedIdList()
		{
			System.Collections.Specialized.StringCollection checkedList = new System.Collections.Specialized.StringCollection();
			foreach(DataRowView row in dataView)
				if(Osiguranje.Bool.Parse(row[boolField]))
					checkedList.Add(row[idField].ToString());
			return checkedList;
		}

		public object GetSelectedValue(string fieldName)
		{
			return dataView[listBox.SelectedIndex][fieldName];
		}

		private void listBox_ItemCheck(object sender,ItemCheckEventArgs e)
		{
			dataView[e.Index].BeginEdit();
			// NewValue is the state about to be applied; Indeterminate is stored as false.
			dataView[e.Index][boolField] = (e.NewValue==CheckState.Checked);
			dataView[e.Index].EndEdit();
		}
	}
}
