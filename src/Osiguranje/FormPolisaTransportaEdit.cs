/*
 * Builds the transport section of the policy form from the polja table, then moves values between
 * those controls and the polisa record. InitializeComponent creates one control per column and
 * registers it in kontrole under the column name. The constructor must call it first, because the
 * currency combo and the loading loop both read kontrole. On save, PostavljanjePolise lets the
 * base class fill the record and then writes each transport control back according to its type.
 * Amount fields are recognised by Iznos and Decimala, which match on the control name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Transport policy (NBS 07…): the standard policy form with the transport data of o_Polisa
	/// (the T_ columns) under the subject of insurance.
	/// </summary>
	public class FormPolisaTransportaEdit : FormPolisaEdit
	{
		// Column and caption of each transport field: texts in the left column; dates, the goods'
		// currency, amounts and yes/no fields in the right one.
		private static readonly string[,] polja = {
			{ "T_VrstaTransporta", "Vrsta transporta:" }, { "T_PrevoznoSredstvo", "Prevozno sredstvo:" },
			{ "T_Relacija", "Relacija:" }, { "T_Roba", "Roba:" }, { "T_Pakovanje", "Pakovanje:" },
			{ "T_BrojPozicije", "Broj pozicije:" }, { "T_BrojZakljucka", "Broj zaključka:" },
			{ "T_BrojUpisa", "Broj upisa:" }, { "T_MestoPrijave", "Mesto prijave:" }, { "T_Rizici", "Rizici:" },
			{ "T_DatumOtpreme", "Datum otpreme:" }, { "T_DatumPrijave", "Datum prijave:" },
			{ "T_DatumPrijema", "Datum prijema:" }, { "T_Valuta", "Valuta robe:" }, { "T_Kurs", "Kurs:" },
			{ "T_IznosCarine", "Iznos carine:" }, { "T_PremijaNaDT", "Premija na DT:" },
			{ "T_Devizna", "Devizna polisa" }, { "T_NaPalubi", "Na palubi" }, { "T_PodPalubom", "Pod palubom" } };

		// The control of each column.
		private Hashtable kontrole = new Hashtable();
		/// <summary>
		/// Wraps the T_Valuta combo box; it is created in the constructor, after the controls
		/// exist.
		/// </summary>
		private Kombo komTValuta;

		public FormPolisaTransportaEdit(bool izmena, bool pregled, int idPolise, string idPonude, bool aneks)
			: base(izmena, pregled, idPolise, idPonude, aneks)
		{
			InitializeComponent();
			Text = Text.Replace("Polisa osiguranja", "Polisa transporta");

			// kontrole["T_Valuta"] is filled by InitializeComponent, so this line depends on the
			// call above.
			komTValuta = new Kombo((ComboBox)kontrole["T_Valuta"], "o_Valuta", "Valuta", new string[] { "Oznaka" }, true, "");
			komTValuta.PopunitiKombo();

			// Hashtable order is not fixed, but each control is loaded on its own, so the order
			// does not matter.
			foreach (DictionaryEntry de in kontrole)
			{
				object v = polisa.GetValue((string)de.Key);
				Control c = (Control)de.Value;
				// The branch depends on the control type. T_Valuta is the only ComboBox, which is
				// why that branch uses komTValuta; a date that is not a DateTime, such as a
				// database null, shows today.
				if (c is DateTimePicker)
					((DateTimePicker)c).Value = v is DateTime ? (DateTime)v : DateTime.Today;
				else if (c is CheckBox)
					((CheckBox)c).Checked = Bool.Parse(v);
				else if (c is ComboBox)
					komTValuta.Selekcija(Convert.ToString(v));
				else if (Iznos(c))
					c.Text = Format.DbCurrency(v, Decimala(c));
				else
					c.Text = Convert.ToString(v);
				// In preview mode every transport field is disabled.
				c.Enabled = !pregled;
			}
		}

		protected override string UslovOsiguranja
		{
			// Selects insurance kinds whose NBS code starts with 07 and has at least 4 characters:
			// "0701" qualifies, "07" does not.
			get { return "SifraNBS LIKE '07%' AND CHAR_LENGTH(SifraNBS) >= 4"; }
		}

		protected override void PostavljanjePolise()
		{
			// The base class first sets the standard policy fields; the T_ columns are set after
			// it.
			base.PostavljanjePolise();
			foreach (DictionaryEntry de in kontrole)
			{
				string kolona = (string)de.Key;
				Control c = (Control)de.Value;
				// Dates are stored without their time, and the combo stores komTValuta.Sifra(). An
				// empty amount is stored as 0; any other amount is parsed with double.Parse in the
				// current culture.
				if (c is DateTimePicker)
					polisa.SetValue(kolona, ((DateTimePicker)c).Value.Date);
				else if (c is CheckBox)
					polisa.SetValue(kolona, ((CheckBox)c).Checked);
				else if (c is ComboBox)
					polisa.SetValue(kolona, komTValuta.Sifra());
				else if (Iznos(c))
					polisa.SetValue(kolona, c.Text.Trim() == "" ? 0 : double.Parse(c.Text));
				else
					polisa.SetValue(kolona, c.Text.Trim());
			}
		}

		/// <summary>
		/// The amount fields: the goods' rate with 4 decimals, customs and premium with 2.
		/// </summary>
		private static bool Iznos(Control c)
		{
			// The Name compared here is the column name that InitializeComponent gave the control.
			return c.Name == "T_Kurs" || c.Name == "T_IznosCarine" || c.Name == "T_PremijaNaDT";
		}

		private static int Decimala(Control c)
		{
			// T_Kurs uses 4 decimals and every other amount uses 2.
			return c.Name == "T_Kurs" ? 4 : 2;
		}

		private void IznosKeyPress(object sender, KeyPressEventArgs e)
		{
			// This handler is attached only to the amount text boxes, so sender is always a
			// TextBox. A key is rejected whenever UnosTeksta.Broj returns false.
			e.Handled = !UnosTeksta.Broj((TextBox)sender, e.KeyChar, Decimala((Control)sender), false);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The first ten entries go in the column at x=4 and the rest at x=304, with rows 27 apart
		/// starting at y=66; entry 12 (T_DatumPrijema), for example, lands at x=304, y=120. Entries
		/// from index 17 on become check boxes that carry their own caption; every other control
		/// gets a label at x and sits itself at x+112.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2.SuspendLayout();
			this.textBox17.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBox17.Height = 60;
			for (int i = 0; i < polja.GetLength(0); i++)
			{
				string kolona = polja[i, 0];
				int x = i < 10 ? 4 : 304;
				int y = 66 + (i % 10) * 27;
				Control c;
				if (kolona.StartsWith("T_Datum"))
					c = new System.Windows.Forms.DateTimePicker();
				else if (kolona == "T_Valuta")
					c = new System.Windows.Forms.ComboBox();
				else if (i >= 17)
					c = new System.Windows.Forms.CheckBox();
				else
					c = new System.Windows.Forms.TextBox();
				c.Name = kolona;
				c.TabIndex = i + 1;
				if (c is CheckBox)
				{
					c.Text = polja[i, 1];
					c.Location = new System.Drawing.Point(x + 112, y);
					c.Size = new System.Drawing.Size(180, 20);
				}
				else
				{
					System.Windows.Forms.Label l = new System.Windows.Forms.Label();
					l.Text = polja[i, 1];
					l.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					l.Location = new System.Drawing.Point(x, y);
					l.Size = new System.Drawing.Size(108, 20);
					this.panel2.Controls.Add(l);
					c.Location = new System.Drawing.Point(x + 112, y);
					c.Size = new System.Drawing.Size(180, 20);
				}
				if (c is ComboBox)
					((ComboBox)c).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				else if (c is DateTimePicker)
					((DateTimePicker)c).Format = System.Windows.Forms.DateTimePickerFormat.Short;
				else if (c is TextBox && Iznos(c))
				{
					((TextBox)c).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					c.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IznosKeyPress);
				}
				else if (c is TextBox && kolona != "T_Rizici")
					((TextBox)c).MaxLength = 100;
				this.panel2.Controls.Add(c);
				kontrole[kolona] = c;
			}
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
		}
		#endregion
	}
}
