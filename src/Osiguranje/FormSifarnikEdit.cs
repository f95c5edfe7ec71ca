using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DBPersistance;
using MySql.Data.MySqlClient;

namespace Osiguranje
{
	/// <summary>
	/// Edit dialog the registers share, in the style of FormOtvorenaStavkaEdit: a register adds
	/// one labelled field per entity column (Tekst, Broj, Oznaka, Datum, Izbor), then calls Ucitati.
	/// Each field control is named after its column. Potvrda writes the fields into the entity and
	/// saves it: a new row when !izmena.
	/// </summary>
	public class FormSifarnikEdit : System.Windows.Forms.Form
	{
		protected bool izmena;
		protected bool pregled;
		private DbObject entitet;
		private ArrayList polja = new ArrayList();
		private int dno = 12;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.Windows.Forms.Button buttonPotvrda;

		protected FormSifarnikEdit(bool izmena, bool pregled)
		{
			InitializeComponent();
			this.izmena = izmena;
			this.pregled = pregled;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(336, 24);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 101;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(208, 24);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 100;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// FormSifarnikEdit
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(452, 68);
			this.Controls.Add(this.buttonIzlaz);
			this.Controls.Add(this.buttonPotvrda);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSifarnikEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Puts the field under the previous one and moves the buttons below it.
		/// </summary>
		private Control Dodati(string naslov, string polje, Control kontrola)
		{
			int y = dno;
			Label labela = new Label();
			labela.Text = naslov;
			labela.Location = new Point(12, y + 3);
			labela.Size = new Size(144, 16);
			kontrola.Name = polje;
			kontrola.Location = new Point(160, y);
			kontrola.Width = 280;
			kontrola.TabIndex = polja.Count;
			Controls.Add(labela);
			Controls.Add(kontrola);
			polja.Add(kontrola);
			dno = y + 26 + (kontrola is TextBox && ((TextBox)kontrola).Multiline ? kontrola.Height - 20 : 0);
			buttonPotvrda.Top = buttonIzlaz.Top = dno + 14;
			ClientSize = new Size(452, dno + 58);
			return kontrola;
		}

		protected TextBox Tekst(string naslov, string polje)
		{
			return (TextBox)Dodati(naslov, polje, new TextBox());
		}

		/// <summary>
		/// A text of several lines (Enter starts a new line), as long texts that go into prints.
		/// </summary>
		protected TextBox Tekst(string naslov, string polje, int redova)
		{
			TextBox tekst = new TextBox();
			tekst.Multiline = true;
			tekst.AcceptsReturn = true;
			tekst.ScrollBars = ScrollBars.Vertical;
			tekst.Height = redova * 13 + 7;
			return (TextBox)Dodati(naslov, polje, tekst);
		}

		/// <summary>
		/// An amount shown as 1.234,56 with the given decimals; the keys are checked as typed.
		/// </summary>
		protected TextBox Broj(string naslov, string polje, int decimale)
		{
			TextBox broj = Tekst(naslov, polje);
			broj.Tag = decimale;
			broj.TextAlign = HorizontalAlignment.Right;
			broj.KeyPress += new KeyPressEventHandler(broj_KeyPress);
			return broj;
		}

		protected CheckBox Oznaka(string naslov, string polje)
		{
			return (CheckBox)Dodati(naslov, polje, new CheckBox());
		}

		/// <summary>
		/// prazno lets the date be left out (unchecked box: NULL).
		/// </summary>
		protected DateTimePicker Datum(string naslov, string polje, bool prazno)
		{
			DateTimePicker datum = new DateTimePicker();
			datum.Format = DateTimePickerFormat.Short;
			datum.ShowCheckBox = prazno;
			return (DateTimePicker)Dodati(naslov, polje, datum);
		}

		/// <summary>
		/// A combo over tabela (key kljuc, text from tekstPolja as Kombo takes them) whose blank
		/// first item stands for NULL.
		/// </summary>
		protected Kombo Izbor(string naslov, string polje, string tabela, string kljuc, string[] tekstPolja)
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			Kombo kombo = new Kombo(combo, tabela, kljuc, tekstPolja, true, "");
			combo.Tag = kombo;
			Dodati(naslov, polje, combo);
			kombo.PopunitiKombo();
			return kombo;
		}

		/// <summary>
		/// Loads the entity when izmena (defaults set on it before stay for a new row) and shows
		/// its values in the fields.
		/// </summary>
		protected void Ucitati(DbObject entitet, string kljuc, int id)
		{
			this.entitet = entitet;
			if(izmena)
			{
				entitet.SetValue(kljuc, id);
				entitet.Load();
			}
			foreach(Control kontrola in polja)
			{
				object vrednost = entitet.GetValue(kontrola.Name);
				if(kontrola is CheckBox)
					((CheckBox)kontrola).Checked = Bool.Parse(vrednost);
				else if(kontrola is DateTimePicker)
				{
					DateTimePicker datum = (DateTimePicker)kontrola;
					datum.Value = vrednost is DateTime ? (DateTime)vrednost : DateTime.Today;
					datum.Checked = vrednost is DateTime || !datum.ShowCheckBox;
				}
				else if(kontrola is ComboBox)
					((Kombo)kontrola.Tag).Selekcija(vrednost == null ? "" : vrednost.ToString());
				else if(kontrola.Tag is int)
					kontrola.Text = Format.DbCurrency(vrednost, (int)kontrola.Tag);
				else
					kontrola.Text = vrednost == null ? "" : vrednost.ToString();
				kontrola.Enabled = !pregled;
			}
			buttonPotvrda.Enabled = !pregled;
		}

		private object Vrednost(Control kontrola)
		{
			if(kontrola is CheckBox)
				return ((CheckBox)kontrola).Checked;
			if(kontrola is DateTimePicker)
			{
				DateTimePicker datum = (DateTimePicker)kontrola;
				return datum.ShowCheckBox && !datum.Checked ? null : (object)datum.Value.Date;
			}
			if(kontrola is ComboBox)
				return ((Kombo)kontrola.Tag).Sifra();
			if(kontrola.Tag is int)
			{
				double broj = 0;
				double.TryParse(kontrola.Text, out broj);
				return broj;
			}
			return kontrola.Text;
		}

		/// <summary>
		/// A register checks its fields here before the save; it shows its own message.
		/// </summary>
		protected virtual bool Provera()
		{
			return true;
		}

		private void broj_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox broj = (TextBox)sender;
			e.Handled = !UnosTeksta.Broj(broj, e.KeyChar, (int)broj.Tag, false);
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			foreach(Control kontrola in polja)
				entitet.SetValue(kontrola.Name, Vrednost(kontrola));
			if(!Provera())
				return;
			try
			{
				if(entitet.Save(!izmena))
					DialogResult = DialogResult.OK;
			}
			catch(MySqlException)
			{
				// Save has shown the server's message; the dialog stays open.
			}
		}
	}
}
