/*
 * Turns the rows of a DataView into an Excel XML spreadsheet by splicing a generated <Table>
 * element into a template file, then writes the result and opens it. CreateReport runs
 * ParseTemplate, ParseData and ExecuteReport in that order. The steps hand their work to each
 * other through the static header, footer and data fields, so each step relies on the one before,
 * and two reports built at the same time would share those fields. Template and file-write
 * failures are shown in a message box and return false.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Osiguranje;

namespace LorreBex.Kontrole
{
    public class XmlExcel
    {

        #region Fields
        static string header;
        static string footer;
        static StringCollection data = new StringCollection();
        #endregion

        #region Methods

        public static bool CreateReport
            (string title, string subtitle,
            DataView dataView, GridColumnStylesCollection columnStyles,
            string templatePath, string reportPath)
        {

            // try to parse template
            if (!ParseTemplate(templatePath))
                return false;

            // parse data = make xml XmlExcel data from DataTable
            ParseData(dataView, columnStyles);

            // merge header + data + footer = save excel report
            return ExecuteReport(title, subtitle, reportPath);
        }

        static bool ParseTemplate(string templatePath)
        {
            String template;
            try
            {
                using (StreamReader XmlExcelFileReader = File.OpenText(templatePath))
                {
                    template = XmlExcelFileReader.ReadToEnd();
                }
            }
            catch
            {
                MessageBox.Show("Nepostojeći šablon!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // check if valid XmlExcelFile
            if (template.IndexOf("<?mso-application progid=\"Excel.Sheet\"?>") < 0)
            {
                MessageBox.Show("Neodgovarajući šablon!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // Everything before the first '<Table ' becomes the header, and everything after
                // the first '</Table>' (8 characters, hence + 8) becomes the footer, so the
                // template's own table is dropped. A missing '<Table ' makes IndexOf return -1 and
                // Substring throw. A missing '</Table>' gives -1 + 8 = 7, so the footer starts at
                // character 7.
                header = template.Substring(0, template.IndexOf("<Table "));
                footer = template.Substring(template.IndexOf("</Table>") + 8);
                return true;
            }
        }

        static void ParseData(DataView dataView, GridColumnStylesCollection columnStyles)
        {
            // columns must have the same order as datagrid
            int col_count = columnStyles.Count;
            int row_count = dataView.Count;

            data.Clear();

            // ExpandedRowCount is the data row count plus one for the header row, so 10 rows give
            // 11.
            data.Add("  <Table ss:ExpandedColumnCount=\"" + col_count
                + "\" ss:ExpandedRowCount=\"" + (row_count + 1) + "\" x:FullColumns=\"1\"" +
                " x:FullRows=\"1\">");

            // Grid widths are scaled by 0.85 and rounded to two places, so 100 becomes 85 and 50
            // becomes 42.5. The comma is replaced because ToString follows the current culture.
            foreach (DataGridColumnStyle cs in columnStyles)
                data.Add("   <Column ss:AutoFitWidth=\"0\" ss:Width=\"" + Math.Round(cs.Width * 0.85, 2).ToString().Replace(",", ".") + "\"/>");

            int StyleID = 67; // first table header

            // table header
            data.Add("   <Row ss:AutoFitHeight=\"1\">");
            for (int col = 0; col < col_count; col++)
            {
                data.Add("    <Cell ss:StyleID=\"s" + StyleID + "\"><Data ss:Type=\"String\">"
                    + columnStyles[col].HeaderText + "</Data><NamedCell ss:Name=\"Print_Titles\"/></Cell>");

                // Styles follow the column position: the increment after column 0 moves the middle
                // columns to the next style, and the one after column col_count - 2 gives the last
                // column the third. With 4 columns the header gets s67, s68, s68, s69. With 2
                // columns both tests hit at column 0 but only one increment happens, so the cells
                // get s67 and s68.
                if (col == 0 || col == col_count - 2) StyleID++;
            }
            data.Add("   </Row>");

            // table body
            for (int row = 0; row < row_count; row++)
            {
                // Body rows use s70 to s72 by the same rule, and the last row uses s73 to s75.
                StyleID = 70; // first table cell
                if (row == row_count - 1) StyleID = 73; // last table cell

                DataRowView table_row = dataView[row];
                data.Add("   <Row ss:AutoFitHeight=\"1\">");

                for (int col = 0; col < col_count; col++)
                {
                    // A DBNull value has type DBNull and an empty ToString, so it becomes an empty
                    // String cell. Double and Decimal values become Number cells with any comma
                    // turned into a dot. DateTime values use the culture's short date plus a
                    // trailing '.'.
                    object cell_data = table_row[columnStyles[col].MappingName];
                    Type cell_type = cell_data.GetType();
                    string cell_DataType = "String";
                    string cell_Data = cell_data.ToString();
                    cell_Data = Razno.iskejpujAmpersend(cell_Data);

                    // numerics should be sent as numerics
                    if (cell_type == typeof(Double) || cell_type == typeof(Decimal))
                    {
                        cell_DataType = "Number";
                        cell_Data = cell_Data.Replace(",", ".");

                    }
                    else if (cell_type == typeof(DateTime))
                        cell_Data = ((DateTime)cell_data).ToShortDateString() + ".";

                    data.Add("    <Cell ss:StyleID=\"s" + StyleID + "\"><Data ss:Type=\""
                        + cell_DataType + "\">" + cell_Data + "</Data></Cell>");

                    if (col == 0 || col == col_count - 2) StyleID++;
                }
                data.Add("   </Row>");
            }
            data.Add("  </Table>");
        }

        static bool ExecuteReport(string title, string subtitle, string reportPath)
        {
            // Placeholders are replaced only in the footer text. Passing false to StreamWriter
            // overwrites any existing file.
            footer = footer.Replace("$TITLE$", title);
            footer = footer.Replace("$SUBTITLE$", subtitle);

            try
            {
                using (StreamWriter XmlExcelFileWriter = new StreamWriter(reportPath, false))
                {
                    XmlExcelFileWriter.WriteLine(header);
                    foreach (string line in data)
                        XmlExcelFileWriter.WriteLine(line);
                    XmlExcelFileWriter.WriteLine(footer);
                }
            }
            catch
            {
                MessageBox.Show("Izveštaj je već u upotrebi ili ne postoji putanja do izveštaja!", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // open generated report
            System.Diagnostics.Process.Start(reportPath);

            return true;
        }
        #endregion
    }
}
