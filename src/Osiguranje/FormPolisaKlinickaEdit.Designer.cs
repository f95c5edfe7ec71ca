using System;
using System.Drawing;
using System.Windows.Forms;

namespace Osiguranje {
    ///     <summary>Forma za izmenu klinicke polise</summary>
    public partial class FormPolisaKlinickaEdit : Form {
        /// <summary>
        /// Builds the control tree; layout suspends until all children are added.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPolisaKlinickaEdit));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            panel1 = new Panel();
            checkedGroupBox5 = new LorreBex.Kontrole.CheckedGroupBox();
            label59 = new Label();
            label57 = new Label();
            textBox12 = new TextBox();
            label58 = new Label();
            checkedGroupBox4 = new LorreBex.Kontrole.CheckedGroupBox();
            dataGrid3 = new DataGrid();
            dataGridTableStyle3 = new DataGridTableStyle();
            dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn8 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn10 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn9 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn12 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn11 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn15 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn16 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn14 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn13 = new DataGridTextBoxColumn();
            button13 = new Button();
            button14 = new Button();
            button15 = new Button();
            checkedGroupBox3 = new LorreBex.Kontrole.CheckedGroupBox();
            textBox8 = new TextBox();
            textBox33 = new TextBox();
            textBox32 = new TextBox();
            textBox31 = new TextBox();
            label99 = new Label();
            label98 = new Label();
            label97 = new Label();
            dateTimePicker4 = new DateTimePicker();
            label96 = new Label();
            textBox29 = new TextBox();
            label100 = new Label();
            textBox28 = new TextBox();
            textBox27 = new TextBox();
            textBox26 = new TextBox();
            textBox25 = new TextBox();
            label95 = new Label();
            textBox30 = new TextBox();
            label94 = new Label();
            label93 = new Label();
            textBox14 = new TextBox();
            label60 = new Label();
            textBox16 = new TextBox();
            textBox13 = new TextBox();
            textBox15 = new TextBox();
            label81 = new Label();
            label82 = new Label();
            label61 = new Label();
            label62 = new Label();
            label79 = new Label();
            label84 = new Label();
            label83 = new Label();
            label78 = new Label();
            label80 = new Label();
            checkedGroupBox2 = new LorreBex.Kontrole.CheckedGroupBox();
            textBox10 = new TextBox();
            label55 = new Label();
            textBox11 = new TextBox();
            textBox3 = new TextBox();
            label56 = new Label();
            groupBox1 = new GroupBox();
            textBox21 = new TextBox();
            label91 = new Label();
            textBox22 = new TextBox();
            textBox23 = new TextBox();
            textBox18 = new TextBox();
            label90 = new Label();
            label89 = new Label();
            label86 = new Label();
            label88 = new Label();
            textBox20 = new TextBox();
            textBox19 = new TextBox();
            label87 = new Label();
            label41 = new Label();
            label40 = new Label();
            textBox4 = new TextBox();
            label43 = new Label();
            textBox6 = new TextBox();
            textBox5 = new TextBox();
            label42 = new Label();
            checkedGroupBox1 = new LorreBex.Kontrole.CheckedGroupBox();
            chbZadnjiDan = new CheckBox();
            label49 = new Label();
            label92 = new Label();
            panel2 = new Panel();
            txtBrojPacijenataDo = new TextBox();
            label52 = new Label();
            label51 = new Label();
            label50 = new Label();
            txtFransProc = new TextBox();
            txtNazivStudije = new TextBox();
            dgvIstrazivaci = new DataGridView();
            Dugmici = new DataGridViewButtonColumn();
            Dugmici2 = new DataGridViewButtonColumn();
            Sifra = new DataGridViewTextBoxColumn();
            Naziv = new DataGridViewTextBoxColumn();
            Institucija = new DataGridViewTextBoxColumn();
            Adresa = new DataGridViewTextBoxColumn();
            Grad = new DataGridViewTextBoxColumn();
            Drzava = new DataGridViewTextBoxColumn();
            txtBrojFaze = new TextBox();
            lblValuta = new Label();
            lblFransiza = new Label();
            txtBrojPacijenataOd = new TextBox();
            txtFransiza = new TextBox();
            lblNazivStudije = new Label();
            txtBrojProtokola = new TextBox();
            lblBrojFaze = new Label();
            label16 = new Label();
            lblBrojPacijenataOd = new Label();
            btnDodajIstrazivaca = new Button();
            lblBrojProtokola = new Label();
            textBox24 = new TextBox();
            checkedListBox1 = new CheckedListBox();
            label1 = new Label();
            button3 = new Button();
            button4 = new Button();
            comboBox6 = new ComboBox();
            label35 = new Label();
            label36 = new Label();
            checkBox1 = new CheckBox();
            label3 = new Label();
            label2 = new Label();
            comboBox1 = new ComboBox();
            button1 = new Button();
            textBox1 = new TextBox();
            label34 = new Label();
            comboBox2 = new ComboBox();
            button6 = new Button();
            comboBox3 = new ComboBox();
            comboBox4 = new ComboBox();
            label77 = new Label();
            comboBox8 = new ComboBox();
            button11 = new Button();
            button12 = new Button();
            button2 = new Button();
            dataGrid2 = new DataGrid();
            dataGridTableStyle2 = new DataGridTableStyle();
            dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            label53 = new Label();
            label33 = new Label();
            dataGrid1 = new DataGrid();
            dataGridTableStyle1 = new DataGridTableStyle();
            dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn6 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn7 = new DataGridTextBoxColumn();
            button9 = new Button();
            button8 = new Button();
            label48 = new Label();
            button10 = new Button();
            label54 = new Label();
            textBox7 = new TextBox();
            label4 = new Label();
            label5 = new Label();
            dateTimePicker1 = new DateTimePicker();
            checkBox2 = new CheckBox();
            dateTimePicker3 = new DateTimePicker();
            label37 = new Label();
            label38 = new Label();
            dateTimePicker2 = new DateTimePicker();
            label39 = new Label();
            comboBox7 = new ComboBox();
            label47 = new Label();
            label46 = new Label();
            button7 = new Button();
            label44 = new Label();
            label45 = new Label();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            label25 = new Label();
            label26 = new Label();
            label23 = new Label();
            label24 = new Label();
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            tabPage2 = new TabPage();
            label31 = new Label();
            label32 = new Label();
            label29 = new Label();
            label30 = new Label();
            label27 = new Label();
            label28 = new Label();
            label14 = new Label();
            label15 = new Label();
            label17 = new Label();
            label18 = new Label();
            label19 = new Label();
            label20 = new Label();
            label21 = new Label();
            label22 = new Label();
            tabPage4 = new TabPage();
            label63 = new Label();
            label64 = new Label();
            label65 = new Label();
            label66 = new Label();
            label67 = new Label();
            label68 = new Label();
            label69 = new Label();
            label70 = new Label();
            label71 = new Label();
            label72 = new Label();
            label73 = new Label();
            label74 = new Label();
            label75 = new Label();
            label76 = new Label();
            buttonIzlaz = new Button();
            buttonPotvrda = new Button();
            panel1.SuspendLayout();
            checkedGroupBox5.SuspendLayout();
            checkedGroupBox4.SuspendLayout();
            dataGrid3.BeginInit();
            checkedGroupBox3.SuspendLayout();
            checkedGroupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            checkedGroupBox1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvIstrazivaci).BeginInit();
            dataGrid2.BeginInit();
            dataGrid1.BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage4.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.AutoScroll = true;
            panel1.Controls.Add(checkedGroupBox5);
            panel1.Controls.Add(checkedGroupBox4);
            panel1.Controls.Add(checkedGroupBox3);
            panel1.Controls.Add(checkedGroupBox2);
            panel1.Controls.Add(checkedGroupBox1);
            panel1.Controls.Add(tabControl1);
            panel1.Location = new Point(16, 11);
            panel1.Name = "panel1";
            panel1.Size = new Size(648, 610);
            panel1.TabIndex = 112;
            //
            // checkedGroupBox5
            //
            checkedGroupBox5.Checked = false;
            checkedGroupBox5.CheckedSize = new Size(648, 74);
            checkedGroupBox5.Controls.Add(label59);
            checkedGroupBox5.Controls.Add(label57);
            checkedGroupBox5.Controls.Add(textBox12);
            checkedGroupBox5.Controls.Add(label58);
            checkedGroupBox5.Dock = DockStyle.Top;
            checkedGroupBox5.Location = new Point(0, 1074);
            checkedGroupBox5.Name = "checkedGroupBox5";
            checkedGroupBox5.Size = new Size(631, 16);
            checkedGroupBox5.TabIndex = 110;
            checkedGroupBox5.TabStop = false;
            checkedGroupBox5.Text = "      Parametri osiguranja kolektivnih nezgoda";
            //
            // label59
            //
            label59.Location = new Point(160, 26);
            label59.Name = "label59";
            label59.Size = new Size(96, 16);
            label59.TabIndex = 91;
            label59.Text = "Broj osiguranika:";
            label59.TextAlign = ContentAlignment.TopRight;
            //
            // label57
            //
            label57.BackColor = SystemColors.Window;
            label57.BorderStyle = BorderStyle.FixedSingle;
            label57.Location = new Point(24, 42);
            label57.Name = "label57";
            label57.Size = new Size(136, 20);
            label57.TabIndex = 90;
            label57.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBox12
            //
            textBox12.Location = new Point(173, 42);
            textBox12.MaxLength = 5;
            textBox12.Name = "textBox12";
            textBox12.Size = new Size(80, 20);
            textBox12.TabIndex = 25;
            textBox12.TextAlign = HorizontalAlignment.Right;
            textBox12.TextChanged += new EventHandler(textBox12_TextChanged);
            //
            // label58
            //
            label58.Location = new Point(24, 26);
            label58.Name = "label58";
            label58.Size = new Size(48, 16);
            label58.TabIndex = 89;
            label58.Text = "Premija:";
            //
            // checkedGroupBox4
            //
            checkedGroupBox4.Checked = false;
            checkedGroupBox4.CheckedSize = new Size(648, 167);
            checkedGroupBox4.Controls.Add(dataGrid3);
            checkedGroupBox4.Controls.Add(button13);
            checkedGroupBox4.Controls.Add(button14);
            checkedGroupBox4.Controls.Add(button15);
            checkedGroupBox4.Dock = DockStyle.Top;
            checkedGroupBox4.Location = new Point(0, 1058);
            checkedGroupBox4.Name = "checkedGroupBox4";
            checkedGroupBox4.Size = new Size(631, 16);
            checkedGroupBox4.TabIndex = 109;
            checkedGroupBox4.TabStop = false;
            checkedGroupBox4.Text = "      Saosiguranja, reosiguranja";
            //
            // dataGrid3
            //
            dataGrid3.AlternatingBackColor = Color.Lavender;
            dataGrid3.BackColor = Color.WhiteSmoke;
            dataGrid3.BackgroundColor = Color.LightGray;
            dataGrid3.BorderStyle = BorderStyle.None;
            dataGrid3.CaptionBackColor = Color.LightSteelBlue;
            dataGrid3.CaptionFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid3.CaptionForeColor = Color.MidnightBlue;
            dataGrid3.CaptionVisible = false;
            dataGrid3.DataMember = "";
            dataGrid3.FlatMode = true;
            dataGrid3.Font = new Font("Microsoft Sans Serif", 8F);
            dataGrid3.ForeColor = Color.MidnightBlue;
            dataGrid3.GridLineColor = Color.Gainsboro;
            dataGrid3.GridLineStyle = DataGridLineStyle.None;
            dataGrid3.HeaderBackColor = Color.MidnightBlue;
            dataGrid3.HeaderFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid3.HeaderForeColor = Color.WhiteSmoke;
            dataGrid3.LinkColor = Color.Teal;
            dataGrid3.Location = new Point(24, 53);
            dataGrid3.Name = "dataGrid3";
            dataGrid3.ParentRowsBackColor = Color.Gainsboro;
            dataGrid3.ParentRowsForeColor = Color.MidnightBlue;
            dataGrid3.ReadOnly = true;
            dataGrid3.SelectionBackColor = Color.CadetBlue;
            dataGrid3.SelectionForeColor = Color.WhiteSmoke;
            dataGrid3.Size = new Size(592, 104);
            dataGrid3.TabIndex = 45;
            dataGrid3.TableStyles.AddRange(new DataGridTableStyle[] {
            dataGridTableStyle3});
            //
            // dataGridTableStyle3
            //
            dataGridTableStyle3.AlternatingBackColor = Color.Lavender;
            dataGridTableStyle3.BackColor = Color.WhiteSmoke;
            dataGridTableStyle3.DataGrid = dataGrid3;
            dataGridTableStyle3.ForeColor = Color.MidnightBlue;
            dataGridTableStyle3.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            dataGridTextBoxColumn3,
            dataGridTextBoxColumn8,
            dataGridTextBoxColumn4,
            dataGridTextBoxColumn10,
            dataGridTextBoxColumn9,
            dataGridTextBoxColumn12,
            dataGridTextBoxColumn11,
            dataGridTextBoxColumn15,
            dataGridTextBoxColumn16,
            dataGridTextBoxColumn14,
            dataGridTextBoxColumn13});
            dataGridTableStyle3.GridLineColor = Color.Gainsboro;
            dataGridTableStyle3.HeaderBackColor = Color.MidnightBlue;
            dataGridTableStyle3.HeaderForeColor = Color.WhiteSmoke;
            dataGridTableStyle3.LinkColor = Color.Teal;
            dataGridTableStyle3.MappingName = "Osiguravaci";
            dataGridTableStyle3.ReadOnly = true;
            dataGridTableStyle3.SelectionBackColor = Color.CadetBlue;
            dataGridTableStyle3.SelectionForeColor = Color.WhiteSmoke;
            //
            // dataGridTextBoxColumn3
            //
            dataGridTextBoxColumn3.Format = "";
            dataGridTextBoxColumn3.FormatInfo = null;
            dataGridTextBoxColumn3.HeaderText = "Partner";
            dataGridTextBoxColumn3.MappingName = "Naziv";
            dataGridTextBoxColumn3.ReadOnly = true;
            dataGridTextBoxColumn3.Width = 150;
            //
            // dataGridTextBoxColumn8
            //
            dataGridTextBoxColumn8.Alignment = HorizontalAlignment.Center;
            dataGridTextBoxColumn8.Format = "";
            dataGridTextBoxColumn8.FormatInfo = null;
            dataGridTextBoxColumn8.HeaderText = "Vrsta";
            dataGridTextBoxColumn8.MappingName = "Vrsta";
            dataGridTextBoxColumn8.ReadOnly = true;
            dataGridTextBoxColumn8.Width = 40;
            //
            // dataGridTextBoxColumn4
            //
            dataGridTextBoxColumn4.Alignment = HorizontalAlignment.Center;
            dataGridTextBoxColumn4.Format = "";
            dataGridTextBoxColumn4.FormatInfo = null;
            dataGridTextBoxColumn4.HeaderText = "Datum";
            dataGridTextBoxColumn4.MappingName = "Datum";
            dataGridTextBoxColumn4.ReadOnly = true;
            dataGridTextBoxColumn4.Width = 80;
            //
            // dataGridTextBoxColumn10
            //
            dataGridTextBoxColumn10.Format = "N2";
            dataGridTextBoxColumn10.FormatInfo = null;
            dataGridTextBoxColumn10.HeaderText = "Teh.premija";
            dataGridTextBoxColumn10.MappingName = "TehnickaPremija";
            dataGridTextBoxColumn10.ReadOnly = true;
            dataGridTextBoxColumn10.Width = 95;
            //
            // dataGridTextBoxColumn9
            //
            dataGridTextBoxColumn9.Format = "N2";
            dataGridTextBoxColumn9.FormatInfo = null;
            dataGridTextBoxColumn9.HeaderText = "Teh.premija (%)";
            dataGridTextBoxColumn9.MappingName = "TehnickaPremijaProc";
            dataGridTextBoxColumn9.ReadOnly = true;
            dataGridTextBoxColumn9.Width = 95;
            //
            // dataGridTextBoxColumn12
            //
            dataGridTextBoxColumn12.Format = "N2";
            dataGridTextBoxColumn12.FormatInfo = null;
            dataGridTextBoxColumn12.HeaderText = "Rež.dodatak";
            dataGridTextBoxColumn12.MappingName = "RezijskiDodatak";
            dataGridTextBoxColumn12.ReadOnly = true;
            dataGridTextBoxColumn12.Width = 95;
            //
            // dataGridTextBoxColumn11
            //
            dataGridTextBoxColumn11.Format = "N2";
            dataGridTextBoxColumn11.FormatInfo = null;
            dataGridTextBoxColumn11.HeaderText = "Rež.dodatak (%)";
            dataGridTextBoxColumn11.MappingName = "RezijskiDodatakProc";
            dataGridTextBoxColumn11.ReadOnly = true;
            dataGridTextBoxColumn11.Width = 95;
            //
            // dataGridTextBoxColumn15
            //
            dataGridTextBoxColumn15.Format = "N2";
            dataGridTextBoxColumn15.FormatInfo = null;
            dataGridTextBoxColumn15.HeaderText = "Prov.brokera";
            dataGridTextBoxColumn15.MappingName = "ProvizijaBrokera";
            dataGridTextBoxColumn15.ReadOnly = true;
            dataGridTextBoxColumn15.Width = 95;
            //
            // dataGridTextBoxColumn16
            //
            dataGridTextBoxColumn16.Format = "N2";
            dataGridTextBoxColumn16.FormatInfo = null;
            dataGridTextBoxColumn16.HeaderText = "Prov.brokera (%)";
            dataGridTextBoxColumn16.MappingName = "ProvizijaBrokeraProc";
            dataGridTextBoxColumn16.ReadOnly = true;
            dataGridTextBoxColumn16.Width = 95;
            //
            // dataGridTextBoxColumn14
            //
            dataGridTextBoxColumn14.Format = "N2";
            dataGridTextBoxColumn14.FormatInfo = null;
            dataGridTextBoxColumn14.HeaderText = "Prov.reosiguranja";
            dataGridTextBoxColumn14.MappingName = "Provizija";
            dataGridTextBoxColumn14.ReadOnly = true;
            dataGridTextBoxColumn14.Width = 95;
            //
            // dataGridTextBoxColumn13
            //
            dataGridTextBoxColumn13.Format = "N2";
            dataGridTextBoxColumn13.FormatInfo = null;
            dataGridTextBoxColumn13.HeaderText = "Prov.reosiguranja (%)";
            dataGridTextBoxColumn13.MappingName = "ProvizijaProc";
            dataGridTextBoxColumn13.ReadOnly = true;
            dataGridTextBoxColumn13.Width = 95;
            //
            // button13
            //
            button13.Image = (Image)resources.GetObject("button13.Image");
            button13.ImageAlign = ContentAlignment.MiddleLeft;
            button13.Location = new Point(24, 22);
            button13.Name = "button13";
            button13.Size = new Size(176, 30);
            button13.TabIndex = 42;
            button13.Text = "Novo sa/reosiguranje";
            button13.Click += new EventHandler(button13_Click);
            //
            // button14
            //
            button14.Image = (Image)resources.GetObject("button14.Image");
            button14.ImageAlign = ContentAlignment.MiddleLeft;
            button14.Location = new Point(200, 22);
            button14.Name = "button14";
            button14.Size = new Size(176, 30);
            button14.TabIndex = 43;
            button14.Text = "Izmena sa/reosiguranja";
            button14.Click += new EventHandler(button14_Click);
            //
            // button15
            //
            button15.Image = (Image)resources.GetObject("button15.Image");
            button15.ImageAlign = ContentAlignment.MiddleLeft;
            button15.Location = new Point(440, 22);
            button15.Name = "button15";
            button15.Size = new Size(176, 30);
            button15.TabIndex = 44;
            button15.Text = "Brisanje sa/reosiguranja";
            button15.Click += new EventHandler(button15_Click);
            //
            // checkedGroupBox3
            //
            checkedGroupBox3.Checked = false;
            checkedGroupBox3.CheckedSize = new Size(648, 535);
            checkedGroupBox3.Controls.Add(textBox8);
            checkedGroupBox3.Controls.Add(textBox33);
            checkedGroupBox3.Controls.Add(textBox32);
            checkedGroupBox3.Controls.Add(textBox31);
            checkedGroupBox3.Controls.Add(label99);
            checkedGroupBox3.Controls.Add(label98);
            checkedGroupBox3.Controls.Add(label97);
            checkedGroupBox3.Controls.Add(dateTimePicker4);
            checkedGroupBox3.Controls.Add(label96);
            checkedGroupBox3.Controls.Add(textBox29);
            checkedGroupBox3.Controls.Add(label100);
            checkedGroupBox3.Controls.Add(textBox28);
            checkedGroupBox3.Controls.Add(textBox27);
            checkedGroupBox3.Controls.Add(textBox26);
            checkedGroupBox3.Controls.Add(textBox25);
            checkedGroupBox3.Controls.Add(label95);
            checkedGroupBox3.Controls.Add(textBox30);
            checkedGroupBox3.Controls.Add(label94);
            checkedGroupBox3.Controls.Add(label93);
            checkedGroupBox3.Controls.Add(textBox14);
            checkedGroupBox3.Controls.Add(label60);
            checkedGroupBox3.Controls.Add(textBox16);
            checkedGroupBox3.Controls.Add(textBox13);
            checkedGroupBox3.Controls.Add(textBox15);
            checkedGroupBox3.Controls.Add(label81);
            checkedGroupBox3.Controls.Add(label82);
            checkedGroupBox3.Controls.Add(label61);
            checkedGroupBox3.Controls.Add(label62);
            checkedGroupBox3.Controls.Add(label79);
            checkedGroupBox3.Controls.Add(label84);
            checkedGroupBox3.Controls.Add(label83);
            checkedGroupBox3.Controls.Add(label78);
            checkedGroupBox3.Controls.Add(label80);
            checkedGroupBox3.Dock = DockStyle.Top;
            checkedGroupBox3.Location = new Point(0, 1042);
            checkedGroupBox3.Name = "checkedGroupBox3";
            checkedGroupBox3.Size = new Size(631, 16);
            checkedGroupBox3.TabIndex = 108;
            checkedGroupBox3.TabStop = false;
            checkedGroupBox3.Text = "      Maksimalna moguća šteta (MMŠ)";
            //
            // textBox8
            //
            textBox8.Location = new Point(250, 225);
            textBox8.MaxLength = 18;
            textBox8.Name = "textBox8";
            textBox8.Size = new Size(120, 20);
            textBox8.TabIndex = 38;
            textBox8.TextAlign = HorizontalAlignment.Right;
            textBox8.TextChanged += new EventHandler(textBox8_TextChanged);
            //
            // textBox33
            //
            textBox33.Location = new Point(250, 506);
            textBox33.MaxLength = 100;
            textBox33.Name = "textBox33";
            textBox33.Size = new Size(366, 20);
            textBox33.TabIndex = 47;
            textBox33.Text = "Petar Petrović";
            //
            // textBox32
            //
            textBox32.Location = new Point(250, 480);
            textBox32.MaxLength = 100;
            textBox32.Name = "textBox32";
            textBox32.Size = new Size(366, 20);
            textBox32.TabIndex = 46;
            textBox32.Text = "Marko Marković";
            //
            // textBox31
            //
            textBox31.Location = new Point(250, 454);
            textBox31.MaxLength = 100;
            textBox31.Name = "textBox31";
            textBox31.Size = new Size(366, 20);
            textBox31.TabIndex = 45;
            textBox31.Text = "Jelena Jelić";
            //
            // label99
            //
            label99.AutoSize = true;
            label99.Location = new Point(173, 509);
            label99.Name = "label99";
            label99.Size = new Size(70, 13);
            label99.TabIndex = 127;
            label99.Text = "član komisije:";
            //
            // label98
            //
            label98.AutoSize = true;
            label98.Location = new Point(173, 483);
            label98.Name = "label98";
            label98.Size = new Size(70, 13);
            label98.TabIndex = 126;
            label98.Text = "član komisije:";
            //
            // label97
            //
            label97.AutoSize = true;
            label97.Location = new Point(173, 457);
            label97.Name = "label97";
            label97.Size = new Size(70, 13);
            label97.TabIndex = 125;
            label97.Text = "član komisije:";
            //
            // dateTimePicker4
            //
            dateTimePicker4.Format = DateTimePickerFormat.Short;
            dateTimePicker4.Location = new Point(250, 415);
            dateTimePicker4.Name = "dateTimePicker4";
            dateTimePicker4.Size = new Size(94, 20);
            dateTimePicker4.TabIndex = 44;
            //
            // label96
            //
            label96.AutoSize = true;
            label96.Location = new Point(161, 419);
            label96.Name = "label96";
            label96.Size = new Size(83, 13);
            label96.TabIndex = 123;
            label96.Text = "Datum procene:";
            //
            // textBox29
            //
            textBox29.AcceptsReturn = true;
            textBox29.Location = new Point(250, 142);
            textBox29.Multiline = true;
            textBox29.Name = "textBox29";
            textBox29.ScrollBars = ScrollBars.Both;
            textBox29.Size = new Size(366, 60);
            textBox29.TabIndex = 37;
            //
            // label100
            //
            label100.AutoSize = true;
            label100.Location = new Point(182, 335);
            label100.Name = "label100";
            label100.Size = new Size(62, 13);
            label100.TabIndex = 121;
            label100.Text = "Napomena:";
            //
            // textBox28
            //
            textBox28.Location = new Point(42, 142);
            textBox28.MaxLength = 255;
            textBox28.Name = "textBox28";
            textBox28.Size = new Size(202, 20);
            textBox28.TabIndex = 36;
            textBox28.Text = "LOKACIJA GRADILIŠTA";
            //
            // textBox27
            //
            textBox27.AcceptsReturn = true;
            textBox27.Location = new Point(250, 76);
            textBox27.Multiline = true;
            textBox27.Name = "textBox27";
            textBox27.ScrollBars = ScrollBars.Both;
            textBox27.Size = new Size(366, 60);
            textBox27.TabIndex = 35;
            //
            // textBox26
            //
            textBox26.Location = new Point(42, 76);
            textBox26.MaxLength = 255;
            textBox26.Name = "textBox26";
            textBox26.Size = new Size(202, 20);
            textBox26.TabIndex = 34;
            textBox26.Text = "NAZIV UGOVORA";
            //
            // textBox25
            //
            textBox25.Location = new Point(42, 39);
            textBox25.MaxLength = 255;
            textBox25.Name = "textBox25";
            textBox25.Size = new Size(574, 20);
            textBox25.TabIndex = 33;
            textBox25.Text = "PREDLOG ZA REOSIGURANJE I/ILI SAOSIGURANJE";
            //
            // label95
            //
            label95.AutoSize = true;
            label95.Location = new Point(21, 145);
            label95.Name = "label95";
            label95.Size = new Size(16, 13);
            label95.TabIndex = 109;
            label95.Text = "2.";
            //
            // textBox30
            //
            textBox30.AcceptsReturn = true;
            textBox30.Location = new Point(250, 332);
            textBox30.Multiline = true;
            textBox30.Name = "textBox30";
            textBox30.ScrollBars = ScrollBars.Both;
            textBox30.Size = new Size(366, 60);
            textBox30.TabIndex = 43;
            //
            // label94
            //
            label94.AutoSize = true;
            label94.Location = new Point(21, 79);
            label94.Name = "label94";
            label94.Size = new Size(16, 13);
            label94.TabIndex = 107;
            label94.Text = "1.";
            //
            // label93
            //
            label93.AutoSize = true;
            label93.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            label93.Location = new Point(39, 23);
            label93.Name = "label93";
            label93.Size = new Size(291, 13);
            label93.TabIndex = 106;
            label93.Text = "PROCENA MAKSIMALNO MOGUćE ŠTETE (MMŠ)";
            //
            // textBox14
            //
            textBox14.Location = new Point(393, 250);
            textBox14.MaxLength = 6;
            textBox14.Name = "textBox14";
            textBox14.Size = new Size(88, 20);
            textBox14.TabIndex = 40;
            textBox14.TextAlign = HorizontalAlignment.Right;
            //
            // label60
            //
            label60.BackColor = SystemColors.Window;
            label60.BorderStyle = BorderStyle.FixedSingle;
            label60.Location = new Point(250, 225);
            label60.Name = "label60";
            label60.Size = new Size(120, 20);
            label60.TabIndex = 93;
            label60.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBox16
            //
            textBox16.Location = new Point(393, 306);
            textBox16.MaxLength = 6;
            textBox16.Name = "textBox16";
            textBox16.Size = new Size(88, 20);
            textBox16.TabIndex = 42;
            textBox16.TextAlign = HorizontalAlignment.Right;
            textBox16.Visible = false;
            //
            // textBox13
            //
            textBox13.Location = new Point(250, 250);
            textBox13.MaxLength = 18;
            textBox13.Name = "textBox13";
            textBox13.Size = new Size(120, 20);
            textBox13.TabIndex = 39;
            textBox13.TextAlign = HorizontalAlignment.Right;
            textBox13.TextChanged += new EventHandler(textBox13_TextChanged);
            //
            // textBox15
            //
            textBox15.Location = new Point(250, 306);
            textBox15.MaxLength = 18;
            textBox15.Name = "textBox15";
            textBox15.Size = new Size(120, 20);
            textBox15.TabIndex = 41;
            textBox15.TextAlign = HorizontalAlignment.Right;
            textBox15.TextChanged += new EventHandler(textBox15_TextChanged);
            //
            // label81
            //
            label81.BackColor = SystemColors.Window;
            label81.BorderStyle = BorderStyle.FixedSingle;
            label81.Location = new Point(250, 277);
            label81.Name = "label81";
            label81.Size = new Size(120, 20);
            label81.TabIndex = 102;
            label81.TextAlign = ContentAlignment.MiddleRight;
            //
            // label82
            //
            label82.BackColor = SystemColors.Window;
            label82.BorderStyle = BorderStyle.FixedSingle;
            label82.Location = new Point(393, 277);
            label82.Name = "label82";
            label82.Size = new Size(120, 20);
            label82.TabIndex = 103;
            label82.TextAlign = ContentAlignment.MiddleRight;
            //
            // label61
            //
            label61.AutoSize = true;
            label61.Location = new Point(92, 229);
            label61.Name = "label61";
            label61.Size = new Size(152, 13);
            label61.TabIndex = 92;
            label61.Text = "Ukupna suma osiguranja (Din):";
            //
            // label62
            //
            label62.AutoSize = true;
            label62.Location = new Point(152, 253);
            label62.Name = "label62";
            label62.Size = new Size(92, 13);
            label62.TabIndex = 95;
            label62.Text = "Procenjena MMŠ:";
            label62.TextAlign = ContentAlignment.TopRight;
            //
            // label79
            //
            label79.AutoSize = true;
            label79.Location = new Point(113, 281);
            label79.Name = "label79";
            label79.Size = new Size(131, 13);
            label79.TabIndex = 99;
            label79.Text = "Samopridržaj (MIN - MAX):";
            //
            // label84
            //
            label84.AutoSize = true;
            label84.Location = new Point(139, 309);
            label84.Name = "label84";
            label84.Size = new Size(105, 13);
            label84.TabIndex = 105;
            label84.Text = "Visina samopridržaja:";
            //
            // label83
            //
            label83.Location = new Point(373, 281);
            label83.Name = "label83";
            label83.Size = new Size(24, 16);
            label83.TabIndex = 104;
            label83.Text = "do";
            //
            // label78
            //
            label78.Location = new Point(373, 253);
            label78.Name = "label78";
            label78.Size = new Size(24, 16);
            label78.TabIndex = 97;
            label78.Text = "(%)";
            //
            // label80
            //
            label80.Location = new Point(373, 309);
            label80.Name = "label80";
            label80.Size = new Size(24, 16);
            label80.TabIndex = 101;
            label80.Text = "(%)";
            label80.Visible = false;
            //
            // checkedGroupBox2
            //
            checkedGroupBox2.Checked = false;
            checkedGroupBox2.CheckedSize = new Size(631, 160);
            checkedGroupBox2.Controls.Add(textBox10);
            checkedGroupBox2.Controls.Add(label55);
            checkedGroupBox2.Controls.Add(textBox11);
            checkedGroupBox2.Controls.Add(textBox3);
            checkedGroupBox2.Controls.Add(label56);
            checkedGroupBox2.Controls.Add(groupBox1);
            checkedGroupBox2.Controls.Add(label41);
            checkedGroupBox2.Controls.Add(label40);
            checkedGroupBox2.Controls.Add(textBox4);
            checkedGroupBox2.Controls.Add(label43);
            checkedGroupBox2.Controls.Add(textBox6);
            checkedGroupBox2.Controls.Add(textBox5);
            checkedGroupBox2.Controls.Add(label42);
            checkedGroupBox2.Dock = DockStyle.Top;
            checkedGroupBox2.Location = new Point(0, 1026);
            checkedGroupBox2.Name = "checkedGroupBox2";
            checkedGroupBox2.Size = new Size(631, 16);
            checkedGroupBox2.TabIndex = 107;
            checkedGroupBox2.TabStop = false;
            checkedGroupBox2.Text = "      Parametri raspodele premije";
            //
            // textBox10
            //
            textBox10.Location = new Point(24, 128);
            textBox10.MaxLength = 18;
            textBox10.Name = "textBox10";
            textBox10.Size = new Size(120, 20);
            textBox10.TabIndex = 30;
            textBox10.TextAlign = HorizontalAlignment.Right;
            textBox10.TextChanged += new EventHandler(textBox3_TextChanged);
            //
            // label55
            //
            label55.Location = new Point(24, 112);
            label55.Name = "label55";
            label55.Size = new Size(96, 16);
            label55.TabIndex = 86;
            label55.Text = "Provizija brokera:";
            //
            // textBox11
            //
            textBox11.Location = new Point(168, 128);
            textBox11.MaxLength = 5;
            textBox11.Name = "textBox11";
            textBox11.Size = new Size(88, 20);
            textBox11.TabIndex = 31;
            textBox11.TextAlign = HorizontalAlignment.Right;
            textBox11.TextChanged += new EventHandler(textBox3_TextChanged);
            //
            // textBox3
            //
            textBox3.Location = new Point(24, 48);
            textBox3.MaxLength = 18;
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(120, 20);
            textBox3.TabIndex = 26;
            textBox3.TextAlign = HorizontalAlignment.Right;
            textBox3.TextChanged += new EventHandler(textBox3_TextChanged);
            textBox3.KeyPress += new KeyPressEventHandler(textBox3_KeyPress);
            //
            // label56
            //
            label56.Location = new Point(144, 132);
            label56.Name = "label56";
            label56.Size = new Size(24, 16);
            label56.TabIndex = 88;
            label56.Text = "(%)";
            //
            // groupBox1
            //
            groupBox1.Controls.Add(textBox21);
            groupBox1.Controls.Add(label91);
            groupBox1.Controls.Add(textBox22);
            groupBox1.Controls.Add(textBox23);
            groupBox1.Controls.Add(textBox18);
            groupBox1.Controls.Add(label90);
            groupBox1.Controls.Add(label89);
            groupBox1.Controls.Add(label86);
            groupBox1.Controls.Add(label88);
            groupBox1.Controls.Add(textBox20);
            groupBox1.Controls.Add(textBox19);
            groupBox1.Controls.Add(label87);
            groupBox1.Location = new Point(360, 14);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(256, 140);
            groupBox1.TabIndex = 89;
            groupBox1.TabStop = false;
            groupBox1.Text = "Primljeno u saosiguranje";
            //
            // textBox21
            //
            textBox21.Location = new Point(155, 34);
            textBox21.MaxLength = 5;
            textBox21.Name = "textBox21";
            textBox21.Size = new Size(88, 20);
            textBox21.TabIndex = 41;
            textBox21.TextAlign = HorizontalAlignment.Right;
            textBox21.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // label91
            //
            label91.Location = new Point(131, 78);
            label91.Name = "label91";
            label91.Size = new Size(24, 16);
            label91.TabIndex = 62;
            label91.Text = "(%)";
            //
            // textBox22
            //
            textBox22.Location = new Point(11, 74);
            textBox22.MaxLength = 18;
            textBox22.Name = "textBox22";
            textBox22.Size = new Size(120, 20);
            textBox22.TabIndex = 42;
            textBox22.TextAlign = HorizontalAlignment.Right;
            textBox22.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // textBox23
            //
            textBox23.Location = new Point(155, 74);
            textBox23.MaxLength = 5;
            textBox23.Name = "textBox23";
            textBox23.Size = new Size(88, 20);
            textBox23.TabIndex = 43;
            textBox23.TextAlign = HorizontalAlignment.Right;
            textBox23.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // textBox18
            //
            textBox18.Location = new Point(11, 114);
            textBox18.MaxLength = 18;
            textBox18.Name = "textBox18";
            textBox18.Size = new Size(120, 20);
            textBox18.TabIndex = 44;
            textBox18.TextAlign = HorizontalAlignment.Right;
            textBox18.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // label90
            //
            label90.Location = new Point(11, 58);
            label90.Name = "label90";
            label90.Size = new Size(96, 16);
            label90.TabIndex = 59;
            label90.Text = "Režijski dodatak:";
            //
            // label89
            //
            label89.Location = new Point(11, 18);
            label89.Name = "label89";
            label89.Size = new Size(96, 16);
            label89.TabIndex = 55;
            label89.Text = "Tehnička premija:";
            //
            // label86
            //
            label86.Location = new Point(11, 98);
            label86.Name = "label86";
            label86.Size = new Size(96, 16);
            label86.TabIndex = 86;
            label86.Text = "Provizija brokera:";
            //
            // label88
            //
            label88.Location = new Point(131, 38);
            label88.Name = "label88";
            label88.Size = new Size(24, 16);
            label88.TabIndex = 58;
            label88.Text = "(%)";
            //
            // textBox20
            //
            textBox20.Location = new Point(11, 34);
            textBox20.MaxLength = 18;
            textBox20.Name = "textBox20";
            textBox20.Size = new Size(120, 20);
            textBox20.TabIndex = 40;
            textBox20.TextAlign = HorizontalAlignment.Right;
            textBox20.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // textBox19
            //
            textBox19.Location = new Point(155, 114);
            textBox19.MaxLength = 5;
            textBox19.Name = "textBox19";
            textBox19.Size = new Size(88, 20);
            textBox19.TabIndex = 45;
            textBox19.TextAlign = HorizontalAlignment.Right;
            textBox19.TextChanged += new EventHandler(textBox20_TextChanged);
            //
            // label87
            //
            label87.Location = new Point(131, 118);
            label87.Name = "label87";
            label87.Size = new Size(24, 16);
            label87.TabIndex = 88;
            label87.Text = "(%)";
            //
            // label41
            //
            label41.Location = new Point(144, 52);
            label41.Name = "label41";
            label41.Size = new Size(24, 16);
            label41.TabIndex = 58;
            label41.Text = "(%)";
            //
            // label40
            //
            label40.Location = new Point(24, 32);
            label40.Name = "label40";
            label40.Size = new Size(96, 16);
            label40.TabIndex = 55;
            label40.Text = "Tehnička premija:";
            //
            // textBox4
            //
            textBox4.Location = new Point(168, 48);
            textBox4.MaxLength = 5;
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(88, 20);
            textBox4.TabIndex = 27;
            textBox4.TextAlign = HorizontalAlignment.Right;
            textBox4.TextChanged += new EventHandler(textBox3_TextChanged);
            //
            // label43
            //
            label43.Location = new Point(24, 72);
            label43.Name = "label43";
            label43.Size = new Size(96, 16);
            label43.TabIndex = 59;
            label43.Text = "Režijski dodatak:";
            //
            // textBox6
            //
            textBox6.Location = new Point(168, 88);
            textBox6.MaxLength = 5;
            textBox6.Name = "textBox6";
            textBox6.Size = new Size(88, 20);
            textBox6.TabIndex = 29;
            textBox6.TextAlign = HorizontalAlignment.Right;
            textBox6.TextChanged += new EventHandler(textBox3_TextChanged);
            //
            // textBox5
            //
            textBox5.Location = new Point(24, 88);
            textBox5.MaxLength = 18;
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(120, 20);
            textBox5.TabIndex = 28;
            textBox5.TextAlign = HorizontalAlignment.Right;
            textBox5.TextChanged += new EventHandler(textBox3_TextChanged);
            //
            // label42
            //
            label42.Location = new Point(144, 92);
            label42.Name = "label42";
            label42.Size = new Size(24, 16);
            label42.TabIndex = 62;
            label42.Text = "(%)";
            //
            // checkedGroupBox1
            //
            checkedGroupBox1.Checked = true;
            checkedGroupBox1.CheckedSize = new Size(631, 1026);
            checkedGroupBox1.Controls.Add(chbZadnjiDan);
            checkedGroupBox1.Controls.Add(label49);
            checkedGroupBox1.Controls.Add(label92);
            checkedGroupBox1.Controls.Add(panel2);
            checkedGroupBox1.Controls.Add(textBox24);
            checkedGroupBox1.Controls.Add(checkedListBox1);
            checkedGroupBox1.Controls.Add(label1);
            checkedGroupBox1.Controls.Add(button3);
            checkedGroupBox1.Controls.Add(button4);
            checkedGroupBox1.Controls.Add(comboBox6);
            checkedGroupBox1.Controls.Add(label35);
            checkedGroupBox1.Controls.Add(label36);
            checkedGroupBox1.Controls.Add(checkBox1);
            checkedGroupBox1.Controls.Add(label3);
            checkedGroupBox1.Controls.Add(label2);
            checkedGroupBox1.Controls.Add(comboBox1);
            checkedGroupBox1.Controls.Add(button1);
            checkedGroupBox1.Controls.Add(textBox1);
            checkedGroupBox1.Controls.Add(label34);
            checkedGroupBox1.Controls.Add(comboBox2);
            checkedGroupBox1.Controls.Add(button6);
            checkedGroupBox1.Controls.Add(comboBox3);
            checkedGroupBox1.Controls.Add(comboBox4);
            checkedGroupBox1.Controls.Add(label77);
            checkedGroupBox1.Controls.Add(comboBox8);
            checkedGroupBox1.Controls.Add(button11);
            checkedGroupBox1.Controls.Add(button12);
            checkedGroupBox1.Controls.Add(button2);
            checkedGroupBox1.Controls.Add(dataGrid2);
            checkedGroupBox1.Controls.Add(label53);
            checkedGroupBox1.Controls.Add(label33);
            checkedGroupBox1.Controls.Add(dataGrid1);
            checkedGroupBox1.Controls.Add(button9);
            checkedGroupBox1.Controls.Add(button8);
            checkedGroupBox1.Controls.Add(label48);
            checkedGroupBox1.Controls.Add(button10);
            checkedGroupBox1.Controls.Add(label54);
            checkedGroupBox1.Controls.Add(textBox7);
            checkedGroupBox1.Controls.Add(label4);
            checkedGroupBox1.Controls.Add(label5);
            checkedGroupBox1.Controls.Add(dateTimePicker1);
            checkedGroupBox1.Controls.Add(checkBox2);
            checkedGroupBox1.Controls.Add(dateTimePicker3);
            checkedGroupBox1.Controls.Add(label37);
            checkedGroupBox1.Controls.Add(label38);
            checkedGroupBox1.Controls.Add(dateTimePicker2);
            checkedGroupBox1.Controls.Add(label39);
            checkedGroupBox1.Controls.Add(comboBox7);
            checkedGroupBox1.Controls.Add(label47);
            checkedGroupBox1.Controls.Add(label46);
            checkedGroupBox1.Controls.Add(button7);
            checkedGroupBox1.Controls.Add(label44);
            checkedGroupBox1.Controls.Add(label45);
            checkedGroupBox1.Dock = DockStyle.Top;
            checkedGroupBox1.Location = new Point(0, 0);
            checkedGroupBox1.Name = "checkedGroupBox1";
            checkedGroupBox1.Size = new Size(631, 1026);
            checkedGroupBox1.TabIndex = 106;
            checkedGroupBox1.TabStop = false;
            checkedGroupBox1.Text = "      Osnovni parametri polise";
            //
            // chbZadnjiDan
            //
            chbZadnjiDan.Checked = true;
            chbZadnjiDan.CheckState = CheckState.Checked;
            chbZadnjiDan.Location = new Point(424, 142);
            chbZadnjiDan.Name = "chbZadnjiDan";
            chbZadnjiDan.Size = new Size(132, 27);
            chbZadnjiDan.TabIndex = 113;
            chbZadnjiDan.Text = "uključi oba datuma";
            chbZadnjiDan.UseVisualStyleBackColor = true;
            chbZadnjiDan.CheckedChanged += new EventHandler(ChbZadnjiDanCheckedChanged);
            //
            // label49
            //
            label49.Location = new Point(15, 513);
            label49.Name = "label49";
            label49.Size = new Size(112, 20);
            label49.TabIndex = 97;
            label49.Text = "Predmet osiguranja:";
            label49.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label92
            //
            label92.Location = new Point(16, 87);
            label92.Name = "label92";
            label92.Size = new Size(96, 16);
            label92.TabIndex = 95;
            label92.Text = "List pokrića:";
            label92.TextAlign = ContentAlignment.TopRight;
            //
            // panel2
            //
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(txtBrojPacijenataDo);
            panel2.Controls.Add(label52);
            panel2.Controls.Add(label51);
            panel2.Controls.Add(label50);
            panel2.Controls.Add(txtFransProc);
            panel2.Controls.Add(txtNazivStudije);
            panel2.Controls.Add(dgvIstrazivaci);
            panel2.Controls.Add(txtBrojFaze);
            panel2.Controls.Add(lblValuta);
            panel2.Controls.Add(lblFransiza);
            panel2.Controls.Add(txtBrojPacijenataOd);
            panel2.Controls.Add(txtFransiza);
            panel2.Controls.Add(lblNazivStudije);
            panel2.Controls.Add(txtBrojProtokola);
            panel2.Controls.Add(lblBrojFaze);
            panel2.Controls.Add(label16);
            panel2.Controls.Add(lblBrojPacijenataOd);
            panel2.Controls.Add(btnDodajIstrazivaca);
            panel2.Controls.Add(lblBrojProtokola);
            panel2.Location = new Point(6, 524);
            panel2.Name = "panel2";
            panel2.Size = new Size(610, 339);
            panel2.TabIndex = 96;
            //
            // txtBrojPacijenataDo
            //
            txtBrojPacijenataDo.Location = new Point(96, 93);
            txtBrojPacijenataDo.MaxLength = 10;
            txtBrojPacijenataDo.Name = "txtBrojPacijenataDo";
            txtBrojPacijenataDo.Size = new Size(68, 20);
            txtBrojPacijenataDo.TabIndex = 128;
            //
            // label52
            //
            label52.Location = new Point(7, 91);
            label52.Name = "label52";
            label52.Size = new Size(83, 23);
            label52.TabIndex = 127;
            label52.Text = "do:";
            label52.TextAlign = ContentAlignment.MiddleRight;
            //
            // label51
            //
            label51.Location = new Point(224, 309);
            label51.Name = "label51";
            label51.Size = new Size(36, 23);
            label51.TabIndex = 126;
            label51.Text = "MIN:";
            label51.TextAlign = ContentAlignment.MiddleRight;
            //
            // label50
            //
            label50.Location = new Point(209, 309);
            label50.Name = "label50";
            label50.Size = new Size(20, 23);
            label50.TabIndex = 125;
            label50.Text = "%";
            label50.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtFransProc
            //
            txtFransProc.Location = new Point(170, 311);
            txtFransProc.Name = "txtFransProc";
            txtFransProc.Size = new Size(39, 20);
            txtFransProc.TabIndex = 124;
            txtFransProc.TextAlign = HorizontalAlignment.Right;
            txtFransProc.TextChanged += new EventHandler(TxtTextChanged);
            txtFransProc.KeyDown += new KeyEventHandler(TxtKeyDown);
            txtFransProc.Leave += new EventHandler(TxtLeave);
            txtFransProc.KeyPress += new KeyPressEventHandler(TxtKeyPress);
            //
            // txtNazivStudije
            //
            txtNazivStudije.Location = new Point(170, 39);
            txtNazivStudije.MaxLength = 1000;
            txtNazivStudije.Multiline = true;
            txtNazivStudije.Name = "txtNazivStudije";
            txtNazivStudije.Size = new Size(435, 100);
            txtNazivStudije.TabIndex = 111;
            //
            // dgvIstrazivaci
            //
            dgvIstrazivaci.AllowUserToAddRows = false;
            dgvIstrazivaci.AllowUserToDeleteRows = false;
            dgvIstrazivaci.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.Lavender;
            dgvIstrazivaci.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvIstrazivaci.BackgroundColor = Color.LightGray;
            dgvIstrazivaci.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.MidnightBlue;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle2.ForeColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvIstrazivaci.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvIstrazivaci.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvIstrazivaci.Columns.AddRange(new DataGridViewColumn[] {
            Dugmici,
            Dugmici2,
            Sifra,
            Naziv,
            Institucija,
            Adresa,
            Grad,
            Drzava});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle3.ForeColor = Color.MidnightBlue;
            dataGridViewCellStyle3.SelectionBackColor = Color.CadetBlue;
            dataGridViewCellStyle3.SelectionForeColor = Color.WhiteSmoke;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvIstrazivaci.DefaultCellStyle = dataGridViewCellStyle3;
            dgvIstrazivaci.EnableHeadersVisualStyles = false;
            dgvIstrazivaci.GridColor = Color.Gainsboro;
            dgvIstrazivaci.Location = new Point(3, 186);
            dgvIstrazivaci.MultiSelect = false;
            dgvIstrazivaci.Name = "dgvIstrazivaci";
            dgvIstrazivaci.ReadOnly = true;
            dgvIstrazivaci.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.MidnightBlue;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle4.ForeColor = Color.WhiteSmoke;
            dataGridViewCellStyle4.SelectionBackColor = Color.MidnightBlue;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dgvIstrazivaci.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dgvIstrazivaci.RowHeadersWidth = 35;
            dgvIstrazivaci.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvIstrazivaci.Size = new Size(602, 105);
            dgvIstrazivaci.TabIndex = 119;
            dgvIstrazivaci.CellPainting += new DataGridViewCellPaintingEventHandler(DgvIstrazivaciCellPainting);
            dgvIstrazivaci.CellClick += new DataGridViewCellEventHandler(DgvIstrazivaciCellClick);
            //
            // Dugmici
            //
            Dugmici.HeaderText = "Izmeni";
            Dugmici.Name = "Dugmici";
            Dugmici.ReadOnly = true;
            Dugmici.Text = "";
            Dugmici.Width = 40;
            //
            // Dugmici2
            //
            Dugmici2.HeaderText = "Obriši";
            Dugmici2.Name = "Dugmici2";
            Dugmici2.ReadOnly = true;
            Dugmici2.Text = "";
            Dugmici2.Width = 40;
            //
            // Sifra
            //
            Sifra.DataPropertyName = "IDIstrazivac";
            Sifra.HeaderText = "Šifra";
            Sifra.Name = "Sifra";
            Sifra.ReadOnly = true;
            Sifra.Visible = false;
            //
            // Naziv
            //
            Naziv.DataPropertyName = "ImePrezime";
            Naziv.HeaderText = "Istraživač";
            Naziv.Name = "Naziv";
            Naziv.ReadOnly = true;
            Naziv.Resizable = DataGridViewTriState.True;
            Naziv.Width = 130;
            //
            // Institucija
            //
            Institucija.DataPropertyName = "NazivInstitucije";
            Institucija.HeaderText = "Institucija";
            Institucija.Name = "Institucija";
            Institucija.ReadOnly = true;
            //
            // Adresa
            //
            Adresa.DataPropertyName = "Adresa";
            Adresa.HeaderText = "Adresa";
            Adresa.Name = "Adresa";
            Adresa.ReadOnly = true;
            Adresa.Width = 150;
            //
            // Grad
            //
            Grad.DataPropertyName = "Grad";
            Grad.HeaderText = "Grad";
            Grad.Name = "Grad";
            Grad.ReadOnly = true;
            //
            // Drzava
            //
            Drzava.DataPropertyName = "Drzava";
            Drzava.HeaderText = "Država";
            Drzava.Name = "Drzava";
            Drzava.ReadOnly = true;
            Drzava.Width = 150;
            //
            // txtBrojFaze
            //
            txtBrojFaze.Location = new Point(96, 119);
            txtBrojFaze.MaxLength = 10;
            txtBrojFaze.Name = "txtBrojFaze";
            txtBrojFaze.Size = new Size(68, 20);
            txtBrojFaze.TabIndex = 117;
            //
            // lblValuta
            //
            lblValuta.BackColor = SystemColors.Window;
            lblValuta.BorderStyle = BorderStyle.FixedSingle;
            lblValuta.Location = new Point(372, 311);
            lblValuta.Name = "lblValuta";
            lblValuta.Size = new Size(32, 20);
            lblValuta.TabIndex = 122;
            lblValuta.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblFransiza
            //
            lblFransiza.Location = new Point(-21, 305);
            lblFransiza.Name = "lblFransiza";
            lblFransiza.Size = new Size(174, 30);
            lblFransiza.TabIndex = 121;
            lblFransiza.Text = "Franšiza (učešće osiguranika u svakom štetnom događaju):";
            lblFransiza.TextAlign = ContentAlignment.MiddleRight;
            //
            // txtBrojPacijenataOd
            //
            txtBrojPacijenataOd.Location = new Point(96, 65);
            txtBrojPacijenataOd.MaxLength = 10;
            txtBrojPacijenataOd.Name = "txtBrojPacijenataOd";
            txtBrojPacijenataOd.Size = new Size(68, 20);
            txtBrojPacijenataOd.TabIndex = 116;
            //
            // txtFransiza
            //
            txtFransiza.Location = new Point(266, 311);
            txtFransiza.Name = "txtFransiza";
            txtFransiza.Size = new Size(100, 20);
            txtFransiza.TabIndex = 123;
            txtFransiza.TextAlign = HorizontalAlignment.Right;
            txtFransiza.TextChanged += new EventHandler(TxtTextChanged);
            txtFransiza.KeyDown += new KeyEventHandler(TxtKeyDown);
            txtFransiza.Leave += new EventHandler(TxtLeave);
            txtFransiza.KeyPress += new KeyPressEventHandler(TxtKeyPress);
            //
            // lblNazivStudije
            //
            lblNazivStudije.Location = new Point(170, 23);
            lblNazivStudije.Name = "lblNazivStudije";
            lblNazivStudije.Size = new Size(76, 17);
            lblNazivStudije.TabIndex = 110;
            lblNazivStudije.Text = "Naziv studije:";
            //
            // txtBrojProtokola
            //
            txtBrojProtokola.Location = new Point(96, 39);
            txtBrojProtokola.MaxLength = 50;
            txtBrojProtokola.Name = "txtBrojProtokola";
            txtBrojProtokola.Size = new Size(68, 20);
            txtBrojProtokola.TabIndex = 115;
            //
            // lblBrojFaze
            //
            lblBrojFaze.Location = new Point(43, 117);
            lblBrojFaze.Name = "lblBrojFaze";
            lblBrojFaze.Size = new Size(47, 23);
            lblBrojFaze.TabIndex = 114;
            lblBrojFaze.Text = "Faza br:";
            lblBrojFaze.TextAlign = ContentAlignment.MiddleRight;
            //
            // label16
            //
            label16.Location = new Point(10, 160);
            label16.Name = "label16";
            label16.Size = new Size(418, 23);
            label16.TabIndex = 118;
            label16.Text = "Imena glavnih istraživača i nazivi institucija koje sprovode ispitivanje:";
            label16.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblBrojPacijenataOd
            //
            lblBrojPacijenataOd.Location = new Point(7, 61);
            lblBrojPacijenataOd.Name = "lblBrojPacijenataOd";
            lblBrojPacijenataOd.Size = new Size(83, 28);
            lblBrojPacijenataOd.TabIndex = 113;
            lblBrojPacijenataOd.Text = "Broj pacijenata od:";
            lblBrojPacijenataOd.TextAlign = ContentAlignment.MiddleRight;
            //
            // btnDodajIstrazivaca
            //
            btnDodajIstrazivaca.Location = new Point(484, 309);
            btnDodajIstrazivaca.Name = "btnDodajIstrazivaca";
            btnDodajIstrazivaca.Size = new Size(121, 23);
            btnDodajIstrazivaca.TabIndex = 120;
            btnDodajIstrazivaca.Text = "Dodaj istraživača";
            btnDodajIstrazivaca.UseVisualStyleBackColor = true;
            btnDodajIstrazivaca.Click += new EventHandler(BtnDodajIstrazivacaClick);
            //
            // lblBrojProtokola
            //
            lblBrojProtokola.Location = new Point(12, 37);
            lblBrojProtokola.Name = "lblBrojProtokola";
            lblBrojProtokola.Size = new Size(78, 23);
            lblBrojProtokola.TabIndex = 112;
            lblBrojProtokola.Text = "Broj protokola:";
            lblBrojProtokola.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBox24
            //
            textBox24.Location = new Point(120, 84);
            textBox24.MaxLength = 30;
            textBox24.Name = "textBox24";
            textBox24.Size = new Size(152, 20);
            textBox24.TabIndex = 4;
            //
            // checkedListBox1
            //
            checkedListBox1.CheckOnClick = true;
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Location = new Point(120, 414);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new Size(496, 79);
            checkedListBox1.TabIndex = 33;
            //
            // label1
            //
            label1.Location = new Point(16, 43);
            label1.Name = "label1";
            label1.Size = new Size(96, 16);
            label1.TabIndex = 0;
            label1.Text = "Broj polise:";
            label1.TextAlign = ContentAlignment.TopRight;
            //
            // button3
            //
            button3.Enabled = false;
            button3.Image = (Image)resources.GetObject("button3.Image");
            button3.Location = new Point(344, 182);
            button3.Name = "button3";
            button3.Size = new Size(24, 21);
            button3.TabIndex = 11;
            button3.Click += new EventHandler(button3_Click);
            //
            // button4
            //
            button4.Image = (Image)resources.GetObject("button4.Image");
            button4.Location = new Point(344, 206);
            button4.Name = "button4";
            button4.Size = new Size(24, 21);
            button4.TabIndex = 13;
            button4.Click += new EventHandler(button4_Click1);
            //
            // comboBox6
            //
            comboBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox6.Location = new Point(120, 350);
            comboBox6.Name = "comboBox6";
            comboBox6.Size = new Size(224, 21);
            comboBox6.TabIndex = 18;
            comboBox6.SelectedIndexChanged += new EventHandler(comboBox4_SelectedIndexChanged);
            //
            // label35
            //
            label35.Location = new Point(16, 162);
            label35.Name = "label35";
            label35.Size = new Size(96, 16);
            label35.TabIndex = 46;
            label35.Text = "Prethodna polisa:";
            label35.TextAlign = ContentAlignment.TopRight;
            //
            // label36
            //
            label36.Location = new Point(16, 138);
            label36.Name = "label36";
            label36.Size = new Size(96, 16);
            label36.TabIndex = 45;
            label36.Text = "Ponuda:";
            label36.TextAlign = ContentAlignment.TopRight;
            //
            // checkBox1
            //
            checkBox1.Location = new Point(120, 63);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(160, 16);
            checkBox1.TabIndex = 3;
            checkBox1.Text = "automatska dodela broja";
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            //
            // label3
            //
            label3.Location = new Point(16, 210);
            label3.Name = "label3";
            label3.Size = new Size(96, 16);
            label3.TabIndex = 2;
            label3.Text = "Ugovarač:";
            label3.TextAlign = ContentAlignment.TopRight;
            //
            // label2
            //
            label2.Location = new Point(16, 186);
            label2.Name = "label2";
            label2.Size = new Size(96, 16);
            label2.TabIndex = 1;
            label2.Text = "Vrsta osiguranja:";
            label2.TextAlign = ContentAlignment.TopRight;
            //
            // comboBox1
            //
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(120, 134);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(224, 21);
            comboBox1.TabIndex = 6;
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            //
            // button1
            //
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.Location = new Point(344, 134);
            button1.Name = "button1";
            button1.Size = new Size(24, 21);
            button1.TabIndex = 7;
            button1.Click += new EventHandler(button1_Click);
            //
            // textBox1
            //
            textBox1.Location = new Point(120, 40);
            textBox1.MaxLength = 20;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(152, 20);
            textBox1.TabIndex = 0;
            textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            //
            // label34
            //
            label34.Location = new Point(16, 242);
            label34.Name = "label34";
            label34.Size = new Size(96, 16);
            label34.TabIndex = 72;
            label34.Text = "Osiguranici:";
            label34.TextAlign = ContentAlignment.TopRight;
            //
            // comboBox2
            //
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Location = new Point(120, 158);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(224, 21);
            comboBox2.TabIndex = 8;
            comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);
            //
            // button6
            //
            button6.Image = (Image)resources.GetObject("button6.Image");
            button6.Location = new Point(344, 350);
            button6.Name = "button6";
            button6.Size = new Size(24, 21);
            button6.TabIndex = 19;
            button6.Click += new EventHandler(Button6Click);
            //
            // comboBox3
            //
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox3.Enabled = false;
            comboBox3.Location = new Point(120, 182);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new Size(224, 21);
            comboBox3.TabIndex = 10;
            comboBox3.SelectedIndexChanged += new EventHandler(comboBox3_SelectedIndexChanged);
            //
            // comboBox4
            //
            comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox4.Location = new Point(120, 206);
            comboBox4.Name = "comboBox4";
            comboBox4.Size = new Size(224, 21);
            comboBox4.TabIndex = 12;
            comboBox4.SelectedIndexChanged += new EventHandler(comboBox4_SelectedIndexChanged);
            //
            // label77
            //
            label77.Location = new Point(16, 114);
            label77.Name = "label77";
            label77.Size = new Size(96, 16);
            label77.TabIndex = 71;
            label77.Text = "Vrsta polise:";
            label77.TextAlign = ContentAlignment.TopRight;
            //
            // comboBox8
            //
            comboBox8.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox8.Location = new Point(120, 110);
            comboBox8.Name = "comboBox8";
            comboBox8.Size = new Size(224, 21);
            comboBox8.TabIndex = 5;
            comboBox8.SelectedIndexChanged += new EventHandler(comboBox8_SelectedIndexChanged);
            //
            // button11
            //
            button11.Image = (Image)resources.GetObject("button11.Image");
            button11.Location = new Point(344, 238);
            button11.Name = "button11";
            button11.Size = new Size(24, 24);
            button11.TabIndex = 15;
            button11.Click += new EventHandler(button11_Click);
            //
            // button12
            //
            button12.Image = (Image)resources.GetObject("button12.Image");
            button12.Location = new Point(344, 262);
            button12.Name = "button12";
            button12.Size = new Size(24, 24);
            button12.TabIndex = 16;
            button12.Click += new EventHandler(button12_Click);
            //
            // button2
            //
            button2.Image = (Image)resources.GetObject("button2.Image");
            button2.Location = new Point(344, 158);
            button2.Name = "button2";
            button2.Size = new Size(24, 21);
            button2.TabIndex = 9;
            button2.Click += new EventHandler(button2_Click);
            //
            // dataGrid2
            //
            dataGrid2.AlternatingBackColor = Color.Lavender;
            dataGrid2.BackColor = Color.WhiteSmoke;
            dataGrid2.BackgroundColor = Color.LightGray;
            dataGrid2.BorderStyle = BorderStyle.None;
            dataGrid2.CaptionBackColor = Color.LightSteelBlue;
            dataGrid2.CaptionFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid2.CaptionForeColor = Color.MidnightBlue;
            dataGrid2.CaptionVisible = false;
            dataGrid2.ColumnHeadersVisible = false;
            dataGrid2.DataMember = "";
            dataGrid2.FlatMode = true;
            dataGrid2.Font = new Font("Microsoft Sans Serif", 8F);
            dataGrid2.ForeColor = Color.MidnightBlue;
            dataGrid2.GridLineColor = Color.Gainsboro;
            dataGrid2.GridLineStyle = DataGridLineStyle.None;
            dataGrid2.HeaderBackColor = Color.MidnightBlue;
            dataGrid2.HeaderFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid2.HeaderForeColor = Color.WhiteSmoke;
            dataGrid2.LinkColor = Color.Teal;
            dataGrid2.Location = new Point(120, 238);
            dataGrid2.Name = "dataGrid2";
            dataGrid2.ParentRowsBackColor = Color.Gainsboro;
            dataGrid2.ParentRowsForeColor = Color.MidnightBlue;
            dataGrid2.ReadOnly = true;
            dataGrid2.RowHeadersVisible = false;
            dataGrid2.SelectionBackColor = Color.CadetBlue;
            dataGrid2.SelectionForeColor = Color.WhiteSmoke;
            dataGrid2.Size = new Size(224, 104);
            dataGrid2.TabIndex = 14;
            dataGrid2.TableStyles.AddRange(new DataGridTableStyle[] {
            dataGridTableStyle2});
            //
            // dataGridTableStyle2
            //
            dataGridTableStyle2.AlternatingBackColor = Color.Lavender;
            dataGridTableStyle2.BackColor = Color.WhiteSmoke;
            dataGridTableStyle2.ColumnHeadersVisible = false;
            dataGridTableStyle2.DataGrid = dataGrid2;
            dataGridTableStyle2.ForeColor = Color.MidnightBlue;
            dataGridTableStyle2.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            dataGridTextBoxColumn1});
            dataGridTableStyle2.GridLineColor = Color.Gainsboro;
            dataGridTableStyle2.HeaderBackColor = Color.MidnightBlue;
            dataGridTableStyle2.HeaderForeColor = Color.WhiteSmoke;
            dataGridTableStyle2.LinkColor = Color.Teal;
            dataGridTableStyle2.MappingName = "Osiguranici";
            dataGridTableStyle2.ReadOnly = true;
            dataGridTableStyle2.RowHeadersVisible = false;
            dataGridTableStyle2.SelectionBackColor = Color.CadetBlue;
            dataGridTableStyle2.SelectionForeColor = Color.WhiteSmoke;
            //
            // dataGridTextBoxColumn1
            //
            dataGridTextBoxColumn1.Format = "";
            dataGridTextBoxColumn1.FormatInfo = null;
            dataGridTextBoxColumn1.HeaderText = "Partner";
            dataGridTextBoxColumn1.MappingName = "Naziv";
            dataGridTextBoxColumn1.ReadOnly = true;
            dataGridTextBoxColumn1.Width = 200;
            //
            // label53
            //
            label53.BackColor = SystemColors.Window;
            label53.BorderStyle = BorderStyle.FixedSingle;
            label53.Location = new Point(496, 183);
            label53.Name = "label53";
            label53.Size = new Size(120, 20);
            label53.TabIndex = 84;
            label53.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label33
            //
            label33.Location = new Point(16, 354);
            label33.Name = "label33";
            label33.Size = new Size(96, 16);
            label33.TabIndex = 40;
            label33.Text = "Broker:";
            label33.TextAlign = ContentAlignment.TopRight;
            //
            // dataGrid1
            //
            dataGrid1.AlternatingBackColor = Color.Lavender;
            dataGrid1.BackColor = Color.WhiteSmoke;
            dataGrid1.BackgroundColor = Color.LightGray;
            dataGrid1.BorderStyle = BorderStyle.None;
            dataGrid1.CaptionBackColor = Color.LightSteelBlue;
            dataGrid1.CaptionFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid1.CaptionForeColor = Color.MidnightBlue;
            dataGrid1.CaptionVisible = false;
            dataGrid1.DataMember = "";
            dataGrid1.FlatMode = true;
            dataGrid1.Font = new Font("Microsoft Sans Serif", 8F);
            dataGrid1.ForeColor = Color.MidnightBlue;
            dataGrid1.GridLineColor = Color.Gainsboro;
            dataGrid1.GridLineStyle = DataGridLineStyle.None;
            dataGrid1.HeaderBackColor = Color.MidnightBlue;
            dataGrid1.HeaderFont = new Font("Microsoft Sans Serif", 8F);
            dataGrid1.HeaderForeColor = Color.WhiteSmoke;
            dataGrid1.LinkColor = Color.Teal;
            dataGrid1.Location = new Point(24, 906);
            dataGrid1.Name = "dataGrid1";
            dataGrid1.ParentRowsBackColor = Color.Gainsboro;
            dataGrid1.ParentRowsForeColor = Color.MidnightBlue;
            dataGrid1.ReadOnly = true;
            dataGrid1.SelectionBackColor = Color.CadetBlue;
            dataGrid1.SelectionForeColor = Color.WhiteSmoke;
            dataGrid1.Size = new Size(592, 112);
            dataGrid1.TabIndex = 38;
            dataGrid1.TableStyles.AddRange(new DataGridTableStyle[] {
            dataGridTableStyle1});
            //
            // dataGridTableStyle1
            //
            dataGridTableStyle1.AlternatingBackColor = Color.Lavender;
            dataGridTableStyle1.BackColor = Color.WhiteSmoke;
            dataGridTableStyle1.DataGrid = dataGrid1;
            dataGridTableStyle1.ForeColor = Color.MidnightBlue;
            dataGridTableStyle1.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            dataGridTextBoxColumn2,
            dataGridTextBoxColumn5,
            dataGridTextBoxColumn6,
            dataGridTextBoxColumn7});
            dataGridTableStyle1.GridLineColor = Color.Gainsboro;
            dataGridTableStyle1.HeaderBackColor = Color.MidnightBlue;
            dataGridTableStyle1.HeaderForeColor = Color.WhiteSmoke;
            dataGridTableStyle1.LinkColor = Color.Teal;
            dataGridTableStyle1.MappingName = "StavkePolise";
            dataGridTableStyle1.ReadOnly = true;
            dataGridTableStyle1.SelectionBackColor = Color.CadetBlue;
            dataGridTableStyle1.SelectionForeColor = Color.WhiteSmoke;
            //
            // dataGridTextBoxColumn2
            //
            dataGridTextBoxColumn2.Format = "";
            dataGridTextBoxColumn2.FormatInfo = null;
            dataGridTextBoxColumn2.HeaderText = "Opis stavke";
            dataGridTextBoxColumn2.MappingName = "Opis";
            dataGridTextBoxColumn2.ReadOnly = true;
            dataGridTextBoxColumn2.Width = 270;
            //
            // dataGridTextBoxColumn5
            //
            dataGridTextBoxColumn5.Format = "N2";
            dataGridTextBoxColumn5.FormatInfo = null;
            dataGridTextBoxColumn5.HeaderText = "Suma osiguranja";
            dataGridTextBoxColumn5.MappingName = "SumaOsiguranja";
            dataGridTextBoxColumn5.ReadOnly = true;
            dataGridTextBoxColumn5.Width = 90;
            //
            // dataGridTextBoxColumn6
            //
            dataGridTextBoxColumn6.Format = "N2";
            dataGridTextBoxColumn6.FormatInfo = null;
            dataGridTextBoxColumn6.HeaderText = "Pr.stopa (%)";
            dataGridTextBoxColumn6.MappingName = "PremijskaStopa";
            dataGridTextBoxColumn6.ReadOnly = true;
            dataGridTextBoxColumn6.Width = 70;
            //
            // dataGridTextBoxColumn7
            //
            dataGridTextBoxColumn7.Format = "N2";
            dataGridTextBoxColumn7.FormatInfo = null;
            dataGridTextBoxColumn7.HeaderText = "Premija";
            dataGridTextBoxColumn7.MappingName = "Premija";
            dataGridTextBoxColumn7.ReadOnly = true;
            dataGridTextBoxColumn7.Width = 90;
            //
            // button9
            //
            button9.Image = (Image)resources.GetObject("button9.Image");
            button9.ImageAlign = ContentAlignment.MiddleLeft;
            button9.Location = new Point(200, 876);
            button9.Name = "button9";
            button9.Size = new Size(176, 30);
            button9.TabIndex = 36;
            button9.Text = "Izmena stavke";
            button9.Click += new EventHandler(button9_Click);
            //
            // button8
            //
            button8.Image = (Image)resources.GetObject("button8.Image");
            button8.ImageAlign = ContentAlignment.MiddleLeft;
            button8.Location = new Point(24, 876);
            button8.Name = "button8";
            button8.Size = new Size(176, 30);
            button8.TabIndex = 35;
            button8.Text = "Nova stavka";
            button8.Click += new EventHandler(button8_Click);
            //
            // label48
            //
            label48.Location = new Point(16, 418);
            label48.Name = "label48";
            label48.Size = new Size(96, 20);
            label48.TabIndex = 69;
            label48.Text = "Uslovi osiguranja:";
            label48.TextAlign = ContentAlignment.TopRight;
            //
            // button10
            //
            button10.Image = (Image)resources.GetObject("button10.Image");
            button10.ImageAlign = ContentAlignment.MiddleLeft;
            button10.Location = new Point(440, 876);
            button10.Name = "button10";
            button10.Size = new Size(176, 30);
            button10.TabIndex = 37;
            button10.Text = "Brisanje stavke";
            button10.Click += new EventHandler(button10_Click);
            //
            // label54
            //
            label54.Location = new Point(496, 167);
            label54.Name = "label54";
            label54.Size = new Size(88, 16);
            label54.TabIndex = 83;
            label54.Text = "Kurs:";
            //
            // textBox7
            //
            textBox7.Location = new Point(120, 382);
            textBox7.Name = "textBox7";
            textBox7.ScrollBars = ScrollBars.Both;
            textBox7.Size = new Size(496, 20);
            textBox7.TabIndex = 32;
            //
            // label4
            //
            label4.Location = new Point(434, 36);
            label4.Name = "label4";
            label4.Size = new Size(96, 16);
            label4.TabIndex = 3;
            label4.Text = "Datum izdavanja:";
            label4.TextAlign = ContentAlignment.TopRight;
            //
            // label5
            //
            label5.Location = new Point(394, 60);
            label5.Name = "label5";
            label5.Size = new Size(136, 16);
            label5.TabIndex = 4;
            label5.Text = "Datum početka važenja:";
            label5.TextAlign = ContentAlignment.TopRight;
            //
            // dateTimePicker1
            //
            dateTimePicker1.Format = DateTimePickerFormat.Short;
            dateTimePicker1.Location = new Point(536, 32);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(80, 20);
            dateTimePicker1.TabIndex = 20;
            dateTimePicker1.ValueChanged += new EventHandler(dateTimePicker1_ValueChanged);
            //
            // checkBox2
            //
            checkBox2.Location = new Point(424, 125);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(104, 16);
            checkBox2.TabIndex = 21;
            checkBox2.Text = "na neodređeno";
            //
            // dateTimePicker3
            //
            dateTimePicker3.Format = DateTimePickerFormat.Short;
            dateTimePicker3.Location = new Point(536, 80);
            dateTimePicker3.Name = "dateTimePicker3";
            dateTimePicker3.Size = new Size(80, 20);
            dateTimePicker3.TabIndex = 23;
            dateTimePicker3.ValueChanged += new EventHandler(dateTimePicker2_ValueChanged);
            //
            // label37
            //
            label37.Location = new Point(394, 84);
            label37.Name = "label37";
            label37.Size = new Size(136, 16);
            label37.TabIndex = 51;
            label37.Text = "Datum završetka važenja:";
            label37.TextAlign = ContentAlignment.TopRight;
            //
            // label38
            //
            label38.Location = new Point(536, 105);
            label38.Name = "label38";
            label38.Size = new Size(59, 16);
            label38.TabIndex = 53;
            label38.Text = "Broj dana:";
            //
            // dateTimePicker2
            //
            dateTimePicker2.Format = DateTimePickerFormat.Short;
            dateTimePicker2.Location = new Point(536, 56);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.Size = new Size(80, 20);
            dateTimePicker2.TabIndex = 22;
            dateTimePicker2.ValueChanged += new EventHandler(dateTimePicker2_ValueChanged);
            //
            // label39
            //
            label39.BackColor = SystemColors.Window;
            label39.BorderStyle = BorderStyle.FixedSingle;
            label39.Location = new Point(536, 121);
            label39.Name = "label39";
            label39.Size = new Size(80, 20);
            label39.TabIndex = 54;
            label39.TextAlign = ContentAlignment.MiddleLeft;
            //
            // comboBox7
            //
            comboBox7.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox7.Location = new Point(384, 183);
            comboBox7.Name = "comboBox7";
            comboBox7.Size = new Size(80, 21);
            comboBox7.TabIndex = 24;
            comboBox7.SelectedIndexChanged += new EventHandler(comboBox7_SelectedIndexChanged);
            //
            // label47
            //
            label47.Location = new Point(48, 386);
            label47.Name = "label47";
            label47.Size = new Size(64, 16);
            label47.TabIndex = 68;
            label47.Text = "Komentar:";
            label47.TextAlign = ContentAlignment.TopRight;
            //
            // label46
            //
            label46.Location = new Point(384, 167);
            label46.Name = "label46";
            label46.Size = new Size(40, 16);
            label46.TabIndex = 65;
            label46.Text = "Valuta:";
            //
            // button7
            //
            button7.Image = (Image)resources.GetObject("button7.Image");
            button7.Location = new Point(464, 183);
            button7.Name = "button7";
            button7.Size = new Size(24, 21);
            button7.TabIndex = 25;
            button7.Click += new EventHandler(button7_Click);
            //
            // label44
            //
            label44.BackColor = SystemColors.Window;
            label44.BorderStyle = BorderStyle.FixedSingle;
            label44.Location = new Point(480, 216);
            label44.Name = "label44";
            label44.Size = new Size(136, 20);
            label44.TabIndex = 64;
            label44.TextAlign = ContentAlignment.MiddleRight;
            //
            // label45
            //
            label45.Location = new Point(386, 221);
            label45.Name = "label45";
            label45.Size = new Size(88, 16);
            label45.TabIndex = 63;
            label45.Text = "Ukupna premija:";
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Location = new Point(144, 564);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(258, 38);
            tabControl1.TabIndex = 111;
            tabControl1.Visible = false;
            //
            // tabPage1
            //
            tabPage1.Controls.Add(label25);
            tabPage1.Controls.Add(label26);
            tabPage1.Controls.Add(label23);
            tabPage1.Controls.Add(label24);
            tabPage1.Controls.Add(label13);
            tabPage1.Controls.Add(label12);
            tabPage1.Controls.Add(label11);
            tabPage1.Controls.Add(label10);
            tabPage1.Controls.Add(label9);
            tabPage1.Controls.Add(label8);
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(label6);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(250, 12);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Vrsta osiguranja";
            //
            // label25
            //
            label25.BackColor = SystemColors.Window;
            label25.BorderStyle = BorderStyle.FixedSingle;
            label25.Location = new Point(152, 208);
            label25.Name = "label25";
            label25.Size = new Size(176, 23);
            label25.TabIndex = 11;
            label25.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label26
            //
            label26.Location = new Point(8, 208);
            label26.Name = "label26";
            label26.Size = new Size(136, 23);
            label26.TabIndex = 10;
            label26.Text = "Maksimalni samopridržaj:";
            label26.TextAlign = ContentAlignment.MiddleRight;
            //
            // label23
            //
            label23.BackColor = SystemColors.Window;
            label23.BorderStyle = BorderStyle.FixedSingle;
            label23.Location = new Point(152, 176);
            label23.Name = "label23";
            label23.Size = new Size(176, 23);
            label23.TabIndex = 9;
            label23.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label24
            //
            label24.Location = new Point(8, 176);
            label24.Name = "label24";
            label24.Size = new Size(136, 23);
            label24.TabIndex = 8;
            label24.Text = "Minimalni samopridržaj:";
            label24.TextAlign = ContentAlignment.MiddleRight;
            //
            // label13
            //
            label13.BackColor = SystemColors.Window;
            label13.BorderStyle = BorderStyle.FixedSingle;
            label13.Location = new Point(88, 136);
            label13.Name = "label13";
            label13.Size = new Size(136, 23);
            label13.TabIndex = 7;
            label13.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label12
            //
            label12.Location = new Point(8, 136);
            label12.Name = "label12";
            label12.Size = new Size(72, 23);
            label12.TabIndex = 6;
            label12.Text = "Oznaka:";
            label12.TextAlign = ContentAlignment.MiddleRight;
            //
            // label11
            //
            label11.BackColor = SystemColors.Window;
            label11.BorderStyle = BorderStyle.FixedSingle;
            label11.Location = new Point(88, 80);
            label11.Name = "label11";
            label11.Size = new Size(240, 47);
            label11.TabIndex = 5;
            //
            // label10
            //
            label10.Location = new Point(8, 80);
            label10.Name = "label10";
            label10.Size = new Size(72, 23);
            label10.TabIndex = 4;
            label10.Text = "Naziv:";
            label10.TextAlign = ContentAlignment.MiddleRight;
            //
            // label9
            //
            label9.Location = new Point(8, 48);
            label9.Name = "label9";
            label9.Size = new Size(72, 23);
            label9.TabIndex = 3;
            label9.Text = "Interna šifra:";
            label9.TextAlign = ContentAlignment.MiddleRight;
            //
            // label8
            //
            label8.BackColor = SystemColors.Window;
            label8.BorderStyle = BorderStyle.FixedSingle;
            label8.Location = new Point(88, 48);
            label8.Name = "label8";
            label8.Size = new Size(136, 23);
            label8.TabIndex = 2;
            label8.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label7
            //
            label7.BackColor = SystemColors.Window;
            label7.BorderStyle = BorderStyle.FixedSingle;
            label7.Location = new Point(88, 16);
            label7.Name = "label7";
            label7.Size = new Size(136, 23);
            label7.TabIndex = 1;
            label7.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label6
            //
            label6.Location = new Point(8, 16);
            label6.Name = "label6";
            label6.Size = new Size(72, 23);
            label6.TabIndex = 0;
            label6.Text = "Šifra NBS:";
            label6.TextAlign = ContentAlignment.MiddleRight;
            //
            // tabPage2
            //
            tabPage2.Controls.Add(label31);
            tabPage2.Controls.Add(label32);
            tabPage2.Controls.Add(label29);
            tabPage2.Controls.Add(label30);
            tabPage2.Controls.Add(label27);
            tabPage2.Controls.Add(label28);
            tabPage2.Controls.Add(label14);
            tabPage2.Controls.Add(label15);
            tabPage2.Controls.Add(label17);
            tabPage2.Controls.Add(label18);
            tabPage2.Controls.Add(label19);
            tabPage2.Controls.Add(label20);
            tabPage2.Controls.Add(label21);
            tabPage2.Controls.Add(label22);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(250, 12);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Ugovarač";
            tabPage2.Visible = false;
            //
            // label31
            //
            label31.BackColor = SystemColors.Window;
            label31.BorderStyle = BorderStyle.FixedSingle;
            label31.Location = new Point(64, 208);
            label31.Name = "label31";
            label31.Size = new Size(264, 23);
            label31.TabIndex = 21;
            label31.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label32
            //
            label32.Location = new Point(8, 208);
            label32.Name = "label32";
            label32.Size = new Size(48, 23);
            label32.TabIndex = 20;
            label32.Text = "Kontakt osoba:";
            label32.TextAlign = ContentAlignment.MiddleRight;
            //
            // label29
            //
            label29.BackColor = SystemColors.Window;
            label29.BorderStyle = BorderStyle.FixedSingle;
            label29.Location = new Point(64, 176);
            label29.Name = "label29";
            label29.Size = new Size(264, 23);
            label29.TabIndex = 19;
            label29.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label30
            //
            label30.Location = new Point(8, 176);
            label30.Name = "label30";
            label30.Size = new Size(48, 23);
            label30.TabIndex = 18;
            label30.Text = "Telefon:";
            label30.TextAlign = ContentAlignment.MiddleRight;
            //
            // label27
            //
            label27.BackColor = SystemColors.Window;
            label27.BorderStyle = BorderStyle.FixedSingle;
            label27.Location = new Point(64, 144);
            label27.Name = "label27";
            label27.Size = new Size(264, 23);
            label27.TabIndex = 17;
            label27.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label28
            //
            label28.Location = new Point(8, 144);
            label28.Name = "label28";
            label28.Size = new Size(48, 23);
            label28.TabIndex = 16;
            label28.Text = "Grad / Mesto:";
            label28.TextAlign = ContentAlignment.MiddleRight;
            //
            // label14
            //
            label14.BackColor = SystemColors.Window;
            label14.BorderStyle = BorderStyle.FixedSingle;
            label14.Location = new Point(64, 112);
            label14.Name = "label14";
            label14.Size = new Size(264, 23);
            label14.TabIndex = 15;
            label14.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label15
            //
            label15.Location = new Point(8, 112);
            label15.Name = "label15";
            label15.Size = new Size(48, 23);
            label15.TabIndex = 14;
            label15.Text = "Adresa:";
            label15.TextAlign = ContentAlignment.MiddleRight;
            //
            // label17
            //
            label17.BackColor = SystemColors.Window;
            label17.BorderStyle = BorderStyle.FixedSingle;
            label17.Location = new Point(64, 80);
            label17.Name = "label17";
            label17.Size = new Size(264, 23);
            label17.TabIndex = 13;
            label17.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label18
            //
            label18.Location = new Point(8, 80);
            label18.Name = "label18";
            label18.Size = new Size(48, 23);
            label18.TabIndex = 12;
            label18.Text = "Naziv:";
            label18.TextAlign = ContentAlignment.MiddleRight;
            //
            // label19
            //
            label19.Location = new Point(8, 48);
            label19.Name = "label19";
            label19.Size = new Size(48, 23);
            label19.TabIndex = 11;
            label19.Text = "PIB:";
            label19.TextAlign = ContentAlignment.MiddleRight;
            //
            // label20
            //
            label20.BackColor = SystemColors.Window;
            label20.BorderStyle = BorderStyle.FixedSingle;
            label20.Location = new Point(64, 48);
            label20.Name = "label20";
            label20.Size = new Size(144, 23);
            label20.TabIndex = 10;
            label20.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label21
            //
            label21.BackColor = SystemColors.Window;
            label21.BorderStyle = BorderStyle.FixedSingle;
            label21.Location = new Point(64, 16);
            label21.Name = "label21";
            label21.Size = new Size(144, 23);
            label21.TabIndex = 9;
            label21.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label22
            //
            label22.Location = new Point(8, 16);
            label22.Name = "label22";
            label22.Size = new Size(48, 23);
            label22.TabIndex = 8;
            label22.Text = "Šifra:";
            label22.TextAlign = ContentAlignment.MiddleRight;
            //
            // tabPage4
            //
            tabPage4.Controls.Add(label63);
            tabPage4.Controls.Add(label64);
            tabPage4.Controls.Add(label65);
            tabPage4.Controls.Add(label66);
            tabPage4.Controls.Add(label67);
            tabPage4.Controls.Add(label68);
            tabPage4.Controls.Add(label69);
            tabPage4.Controls.Add(label70);
            tabPage4.Controls.Add(label71);
            tabPage4.Controls.Add(label72);
            tabPage4.Controls.Add(label73);
            tabPage4.Controls.Add(label74);
            tabPage4.Controls.Add(label75);
            tabPage4.Controls.Add(label76);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(250, 12);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Broker";
            //
            // label63
            //
            label63.BackColor = SystemColors.Window;
            label63.BorderStyle = BorderStyle.FixedSingle;
            label63.Location = new Point(64, 208);
            label63.Name = "label63";
            label63.Size = new Size(264, 23);
            label63.TabIndex = 35;
            label63.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label64
            //
            label64.Location = new Point(8, 208);
            label64.Name = "label64";
            label64.Size = new Size(48, 23);
            label64.TabIndex = 34;
            label64.Text = "Kontakt osoba:";
            label64.TextAlign = ContentAlignment.MiddleRight;
            //
            // label65
            //
            label65.BackColor = SystemColors.Window;
            label65.BorderStyle = BorderStyle.FixedSingle;
            label65.Location = new Point(64, 176);
            label65.Name = "label65";
            label65.Size = new Size(264, 23);
            label65.TabIndex = 33;
            label65.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label66
            //
            label66.Location = new Point(8, 176);
            label66.Name = "label66";
            label66.Size = new Size(48, 23);
            label66.TabIndex = 32;
            label66.Text = "Telefon:";
            label66.TextAlign = ContentAlignment.MiddleRight;
            //
            // label67
            //
            label67.BackColor = SystemColors.Window;
            label67.BorderStyle = BorderStyle.FixedSingle;
            label67.Location = new Point(64, 144);
            label67.Name = "label67";
            label67.Size = new Size(264, 23);
            label67.TabIndex = 31;
            label67.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label68
            //
            label68.Location = new Point(8, 144);
            label68.Name = "label68";
            label68.Size = new Size(48, 23);
            label68.TabIndex = 30;
            label68.Text = "Grad / Mesto:";
            label68.TextAlign = ContentAlignment.MiddleRight;
            //
            // label69
            //
            label69.BackColor = SystemColors.Window;
            label69.BorderStyle = BorderStyle.FixedSingle;
            label69.Location = new Point(64, 112);
            label69.Name = "label69";
            label69.Size = new Size(264, 23);
            label69.TabIndex = 29;
            label69.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label70
            //
            label70.Location = new Point(8, 112);
            label70.Name = "label70";
            label70.Size = new Size(48, 23);
            label70.TabIndex = 28;
            label70.Text = "Adresa:";
            label70.TextAlign = ContentAlignment.MiddleRight;
            //
            // label71
            //
            label71.BackColor = SystemColors.Window;
            label71.BorderStyle = BorderStyle.FixedSingle;
            label71.Location = new Point(64, 80);
            label71.Name = "label71";
            label71.Size = new Size(264, 23);
            label71.TabIndex = 27;
            label71.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label72
            //
            label72.Location = new Point(8, 80);
            label72.Name = "label72";
            label72.Size = new Size(48, 23);
            label72.TabIndex = 26;
            label72.Text = "Naziv:";
            label72.TextAlign = ContentAlignment.MiddleRight;
            //
            // label73
            //
            label73.Location = new Point(8, 48);
            label73.Name = "label73";
            label73.Size = new Size(48, 23);
            label73.TabIndex = 25;
            label73.Text = "PIB:";
            label73.TextAlign = ContentAlignment.MiddleRight;
            //
            // label74
            //
            label74.BackColor = SystemColors.Window;
            label74.BorderStyle = BorderStyle.FixedSingle;
            label74.Location = new Point(64, 48);
            label74.Name = "label74";
            label74.Size = new Size(144, 23);
            label74.TabIndex = 24;
            label74.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label75
            //
            label75.BackColor = SystemColors.Window;
            label75.BorderStyle = BorderStyle.FixedSingle;
            label75.Location = new Point(64, 16);
            label75.Name = "label75";
            label75.Size = new Size(144, 23);
            label75.TabIndex = 23;
            label75.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label76
            //
            label76.Location = new Point(8, 16);
            label76.Name = "label76";
            label76.Size = new Size(48, 23);
            label76.TabIndex = 22;
            label76.Text = "Šifra:";
            label76.TextAlign = ContentAlignment.MiddleRight;
            //
            // buttonIzlaz
            //
            buttonIzlaz.DialogResult = DialogResult.Cancel;
            buttonIzlaz.Image = (Image)resources.GetObject("buttonIzlaz.Image");
            buttonIzlaz.ImageAlign = ContentAlignment.MiddleLeft;
            buttonIzlaz.Location = new Point(560, 627);
            buttonIzlaz.Name = "buttonIzlaz";
            buttonIzlaz.Size = new Size(104, 32);
            buttonIzlaz.TabIndex = 111;
            buttonIzlaz.Text = "Izlaz";
            //
            // buttonPotvrda
            //
            buttonPotvrda.Image = (Image)resources.GetObject("buttonPotvrda.Image");
            buttonPotvrda.ImageAlign = ContentAlignment.MiddleLeft;
            buttonPotvrda.Location = new Point(426, 626);
            buttonPotvrda.Name = "buttonPotvrda";
            buttonPotvrda.Size = new Size(128, 32);
            buttonPotvrda.TabIndex = 110;
            buttonPotvrda.Text = "Potvrda";
            buttonPotvrda.Click += new EventHandler(buttonPotvrda_Click);
            //
            // FormPolisaKlinickaEdit
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(680, 670);
            Controls.Add(panel1);
            Controls.Add(buttonIzlaz);
            Controls.Add(buttonPotvrda);
            Icon = Properties.Resources.dalnelor;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPolisaKlinickaEdit";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Klinička polisa";
            panel1.ResumeLayout(false);
            checkedGroupBox5.ResumeLayout(false);
            checkedGroupBox5.PerformLayout();
            checkedGroupBox4.ResumeLayout(false);
            dataGrid3.EndInit();
            checkedGroupBox3.ResumeLayout(false);
            checkedGroupBox3.PerformLayout();
            checkedGroupBox2.ResumeLayout(false);
            checkedGroupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            checkedGroupBox1.ResumeLayout(false);
            checkedGroupBox1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvIstrazivaci).EndInit();
            dataGrid2.EndInit();
            dataGrid1.EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            ResumeLayout(false);
        }

        // FormPolisa reads label7, label11, label17, label71 and comboBox8 after the dialog closes.
        // FormPolisaEdit puts its own fields in panel2, in place of the study.
        private Panel panel1;
        protected Panel panel2;
        private LorreBex.Kontrole.CheckedGroupBox checkedGroupBox1, checkedGroupBox2, checkedGroupBox3, checkedGroupBox4, checkedGroupBox5;
        private GroupBox groupBox1;
        private TabControl tabControl1;
        private TabPage tabPage1, tabPage2, tabPage4;
        private DataGrid dataGrid1, dataGrid2, dataGrid3;
        private DataGridTableStyle dataGridTableStyle1, dataGridTableStyle2, dataGridTableStyle3;
        private DataGridTextBoxColumn dataGridTextBoxColumn1, dataGridTextBoxColumn2, dataGridTextBoxColumn3, dataGridTextBoxColumn4,
            dataGridTextBoxColumn5, dataGridTextBoxColumn6, dataGridTextBoxColumn7, dataGridTextBoxColumn8, dataGridTextBoxColumn9,
            dataGridTextBoxColumn10, dataGridTextBoxColumn11, dataGridTextBoxColumn12, dataGridTextBoxColumn13, dataGridTextBoxColumn14,
            dataGridTextBoxColumn15, dataGridTextBoxColumn16;
        private DataGridView dgvIstrazivaci;
        private DataGridViewButtonColumn Dugmici, Dugmici2;
        private DataGridViewTextBoxColumn Sifra, Naziv, Institucija, Adresa, Grad, Drzava;
        private TextBox textBox1, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8, textBox10, textBox11, textBox12,
            textBox13, textBox14, textBox15, textBox16, textBox18, textBox19, textBox20, textBox21, textBox22, textBox23, textBox24,
            textBox25, textBox26, textBox27, textBox28, textBox29, textBox30, textBox31, textBox32, textBox33, txtBrojFaze,
            txtBrojPacijenataDo, txtBrojPacijenataOd, txtBrojProtokola, txtFransProc, txtFransiza, txtNazivStudije;
        public Label label7, label11, label17, label71;
        private Label label1, label2, label3, label4, label5, label6, label8, label9, label10, label12, label13, label14, label15,
            label16, label18, label19, label20, label21, label22, label23, label24, label25, label26, label27, label28,
            label29, label30, label31, label32, label33, label34, label35, label36, label37, label38, label39, label40,
            label41, label42, label43, label44, label45, label46, label47, label48, label49, label50, label51, label52,
            label53, label54, label55, label56, label57, label58, label59, label60, label61, label62, label63, label64,
            label65, label66, label67, label68, label69, label70, label72, label73, label74, label75, label76, label77,
            label78, label79, label80, label81, label82, label83, label84, label86, label87, label88, label89, label90,
            label91, label92, label93, label94, label95, label96, label97, label98, label99, label100,
            lblBrojFaze, lblBrojPacijenataOd, lblBrojProtokola, lblFransiza, lblNazivStudije, lblValuta;
        private Button button1, button2, button3, button4, button6, button7, button8, button9, button10, button11, button12,
            button13, button14, button15, btnDodajIstrazivaca, buttonIzlaz, buttonPotvrda;
        public ComboBox comboBox8;
        private ComboBox comboBox1, comboBox2, comboBox3, comboBox4, comboBox6, comboBox7;
        private CheckBox checkBox1, checkBox2, chbZadnjiDan;
        private CheckedListBox checkedListBox1;
        private DateTimePicker dateTimePicker1, dateTimePicker2, dateTimePicker3, dateTimePicker4;
    }
}
