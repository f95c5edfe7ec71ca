/*
 * Lets the user set a record's archived and cancelled flags, with the label endings chosen by
 * grammatical gender. The three-argument constructor hides the date. The policy overload loads the
 * policy's stored DatumStorno, or today, into the picker and shows it. The picker is enabled only
 * while Storno is ticked. Potvrda copies the boxes into arhiva and storno, and sets datumStornoDat
 * to the picked date only when the record is cancelled and a date was offered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Status picker of a policy or claim: archived, cancelled and, for a policy, the cancellation
	/// date. The caller saves the result.
	/// </summary>
	public class FormIzborStatusa : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grammatical gender of the thing whose status is chosen; it gives the labels' endings.
		/// </summary>
		public enum RodStatusa { rsMuski, rsZenski, rsSrednji };

		public bool arhiva;
		public bool storno;
		/// <summary>
		/// The cancellation date, or DBNull.Value when not cancelled or when no date was asked for;
		/// it goes to a DB field and a grid cell as it is.
		/// </summary>
		public object datumStornoDat = DBNull.Value;
		private bool saDatumom;

		private System.Windows.Forms.CheckBox checkBoxArhiva;
		private System.Windows.Forms.CheckBox checkBoxStorno;
		private System.Windows.Forms.Label labelDatum;
		private System.Windows.Forms.DateTimePicker dateTimePickerStorno;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;

		public FormIzborStatusa(bool arhiva, bool storno, RodStatusa rod) : this()
		{
			// Masculine adds nothing, feminine adds a and neuter adds o, so rsZenski gives
			// Arhivirana and Stornirana.
			string nastavak = rod == RodStatusa.rsMuski ? "" : (rod == RodStatusa.rsZenski ? "a" : "o");
			checkBoxArhiva.Text = "Arhiviran" + nastavak;
			checkBoxStorno.Text = "Storniran" + nastavak;
			checkBoxArhiva.Checked = arhiva;
			// Ticking the box here raises checkBoxStorno_CheckedChanged, so a record that is
			// already cancelled opens with the picker enabled.
			checkBoxStorno.Checked = storno;
			labelDatum.Visible = dateTimePickerStorno.Visible = false;
		}

		/// <summary>
		/// For a policy: strRod is its id, whose stored cancellation date the picker starts from.
		/// </summary>
		public FormIzborStatusa(bool arhiva, bool storno, RodStatusa rod, string strRod) : this(arhiva, storno, rod)
		{
			Polisa polisa = new Polisa();
			polisa.SetValue("Polisa", int.Parse(strRod));
			dateTimePickerStorno.Value = polisa.Load() && !polisa.IsNullValue("DatumStorno") ?
				(DateTime)polisa.GetValue("DatumStorno") : DateTime.Today;
			labelDatum.Visible = dateTimePickerStorno.Visible = saDatumom = true;
		}

		public FormIzborStatusa()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.checkBoxArhiva = new System.Windows.Forms.CheckBox();
			this.checkBoxStorno = new System.Windows.Forms.CheckBox();
			this.labelDatum = new System.Windows.Forms.Label();
			this.dateTimePickerStorno = new System.Windows.Forms.DateTimePicker();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxArhiva
			// 
			this.checkBoxArhiva.Location = new System.Drawing.Point(24, 16);
			this.checkBoxArhiva.Name = "checkBoxArhiva";
			this.checkBoxArhiva.Size = new System.Drawing.Size(144, 24);
			this.checkBoxArhiva.TabIndex = 0;
			this.checkBoxArhiva.Text = "Arhivirana";
			// 
			// checkBoxStorno
			// 
			this.checkBoxStorno.Location = new System.Drawing.Point(24, 44);
			this.checkBoxStorno.Name = "checkBoxStorno";
			this.checkBoxStorno.Size = new System.Drawing.Size(144, 24);
			this.checkBoxStorno.TabIndex = 1;
			this.checkBoxStorno.Text = "Stornirana";
			this.checkBoxStorno.CheckedChanged += new System.EventHandler(this.checkBoxStorno_CheckedChanged);
			// 
			// labelDatum
			// 
			this.labelDatum.Location = new System.Drawing.Point(24, 78);
			this.labelDatum.Name = "labelDatum";
			this.labelDatum.Size = new System.Drawing.Size(104, 16);
			this.labelDatum.TabIndex = 2;
			this.labelDatum.Text = "Datum storniranja:";
			// 
			// dateTimePickerStorno
			// 
			this.dateTimePickerStorno.Enabled = false;
			this.dateTimePickerStorno.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerStorno.Location = new System.Drawing.Point(136, 74);
			this.dateTimePickerStorno.Name = "dateTimePickerStorno";
			this.dateTimePickerStorno.Size = new System.Drawing.Size(96, 20);
			this.dateTimePickerStorno.TabIndex = 3;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPotvrda.Location = new System.Drawing.Point(16, 112);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(104, 32);
			this.buttonPotvrda.TabIndex = 4;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonIzlaz.Location = new System.Drawing.Point(128, 112);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 5;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormIzborStatusa
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(248, 156);
			this.Controls.Add(this.buttonIzlaz);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.dateTimePickerStorno);
			this.Controls.Add(this.labelDatum);
			this.Controls.Add(this.checkBoxStorno);
			this.Controls.Add(this.checkBoxArhiva);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIzborStatusa";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Status";
			this.ResumeLayout(false);
		}
		#endregion

		private void checkBoxStorno_CheckedChanged(object sender, EventArgs e)
		{
			dateTimePickerStorno.Enabled = checkBoxStorno.Checked;
		}

		private void buttonPotvrda_Click(object sender, EventArgs e)
		{
			arhiva = checkBoxArhiva.Checked;
			storno = checkBoxStorno.Checked;
			// Only the date part is kept, so no time of day reaches the field.
			datumStornoDat = storno && saDatumom ? (object)dateTimePickerStorno.Value.Date : DBNull.Value;
			DialogResult = DialogResult.OK;
		}
	}
}
