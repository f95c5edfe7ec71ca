/*
 * Lists every cost centre with its distribution rate and saves the rates that were changed. The
 * grid is bound to a table read with a LEFT JOIN, so centres that have no rule appear with an
 * empty Stopa. Rows can be neither added nor deleted. Potvrda saves each modified row inside one
 * transaction, inserting a rule when none exists and updating it otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Pravila raspodele prihoda/troškova: stopa (u procentima) za svako mesto troška.
	/// </summary>
	public class FormPravilaRaspodele : System.Windows.Forms.Form
	{
		private DataTable tabela;

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Without admin rights the rates are read-only and Potvrda is hidden.
		/// </summary>
		public FormPravilaRaspodele(bool admin)
		{
			InitializeComponent();
			// The table name "PravilaRaspodele" matches the grid style's MappingName, which is
			// what makes the column styles apply.
			tabela = DbSelect.Select("SELECT MT.MestoTroska, MT.Sifra, MT.Naziv, PR.Stopa FROM o_MestoTroska MT" +
				" LEFT JOIN o_PravilaRaspodele PR ON PR.MestoTroska = MT.MestoTroska ORDER BY MT.Sifra", "PravilaRaspodele");
			tabela.DefaultView.AllowNew = false;
			tabela.DefaultView.AllowDelete = false;
			dataGrid1.DataSource = tabela;
			if (!admin)
			{
				dataGrid1.ReadOnly = true;
				button1.Visible = false;
			}
			// This changes only Enabled, so a button already hidden for a non-admin stays hidden.
			UcitavanjeOvlascenja();
		}

		private void UcitavanjeOvlascenja()
		{
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

			if (ovlascenjaUser.GostUpremijskom)
				button1.Enabled = false;

			// This check comes last, so a user with both flags gets the button enabled.
			if (ovlascenjaUser.PraviUnosiDokumentaTacnost)
				button1.Enabled = true;
		}

		/// <summary>
		/// Saves the changed rates in one transaction.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Commits a cell still being edited, so the last rate typed marks its row Modified
			// before the scan.
			BindingContext[tabela].EndCurrentEdit();
			DbConnection.BeginTransaction();
			try
			{
				foreach (DataRow red in tabela.Rows)
					if (red.RowState == DataRowState.Modified)
					{
						PraviloRaspodele pravilo = new PraviloRaspodele();
						pravilo.SetValue("MestoTroska", red["MestoTroska"]);
						// Load runs with only MestoTroska set, and its result decides whether Save
						// is told the rule is new.
						bool postoji = pravilo.Load();
						pravilo.SetValue("Stopa", red["Stopa"]);
						// Throwing here sends control to the rollback, so either all rows are
						// saved or none are.
						if (!pravilo.Save(!postoji))
							throw new Exception();
					}
				DbConnection.CommitTransaction();
			}
			catch
			{
				// On any failure nothing is kept, an error is shown and the form stays open.
				DbConnection.RollbackTransaction();
				Razno.GreskaGenericka("Neuspešan upis pravila raspodele!");
				return;
			}
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowNavigation = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn1,
				this.dataGridTextBoxColumn2,
				this.dataGridTextBoxColumn3});
			this.dataGridTableStyle1.MappingName = "PravilaRaspodele";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Šifra";
			this.dataGridTextBoxColumn1.MappingName = "Sifra";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 70;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.HeaderText = "Mesto prihoda/troška";
			this.dataGridTextBoxColumn2.MappingName = "Naziv";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 250;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn3.HeaderText = "Stopa (%)";
			this.dataGridTextBoxColumn3.MappingName = "Stopa";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 80;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 40);
			this.panel1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "Potvrda";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(340, 8);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 24);
			this.button2.TabIndex = 1;
			this.button2.Text = "Izlaz";
			// 
			// FormPravilaRaspodele
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(440, 400);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormPravilaRaspodele";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pravila raspodele prihoda/troškova";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
