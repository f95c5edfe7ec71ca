namespace Osiguranje
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem šifarniciToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarDelatnostiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarGradovamestaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarPartneraToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem registarUpitnikaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarVrstaOsiguranjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem kursnaLisToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kursnaListaNBSIstorijaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarPorezaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarTekucihRacunaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mestaPrihodatroskovaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem vrsteDokumenataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem poslovanjeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pravilaRaspodelePrihodatroskovaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem upravljanjePonudamaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem upravljanjePolisamaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem upravljanjeDokumentimaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem upravljanjeStetamaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem preglediToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pomoćToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem rezervacijaStetaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem obracunPrenosnihPremijaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem karticaOtvorenihzatvorenihStavkiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem karticaPartneraToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem borderoPremijastetaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem stanjePrihodaPremijaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem prihodiITroskoviToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uputstvoZaKoriscenjeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem oProgramuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarZaposlenihToolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem registarUzrokaStetaToolStripMenuItem11;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem registarUgovoraOReosiguranjuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarSektoraToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vrsteNovcanihTokovaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledPremijaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem borderoReosiguranjaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listaEndorsmentaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PregledPrenosnihPremijaSAOREOSMenuItem11;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripMenuItem administratorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem korisničkiNaloziToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logovanjeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pristupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem odstupanjeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registarKontaAktiveIPasiveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledplacenognadanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledBorderoaSAOToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledBorderoaREOToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledObracunaNaknadaSteteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pregledMMSToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem borderoSAOspoljniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem provizijeBrokeraToolStripMenuItem;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.šifarniciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarDelatnostiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarGradovamestaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarPartneraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarZaposlenihToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.registarUpitnikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarVrstaOsiguranjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarUzrokaStetaToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.listaEndorsmentaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.kursnaLisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kursnaListaNBSIstorijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarPorezaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarTekucihRacunaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mestaPrihodatroskovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.vrsteDokumenataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vrsteNovcanihTokovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.registarUgovoraOReosiguranjuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarSektoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registarKontaAktiveIPasiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.poslovanjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.upravljanjePonudamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upravljanjePolisamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upravljanjeDokumentimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upravljanjeStetamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.rezervacijaStetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.obracunPrenosnihPremijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pregledplacenognadanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.pregledBorderoaSAOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.borderoSAOspoljniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pregledBorderoaREOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pregledObracunaNaknadaSteteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.pregledMMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.provizijeBrokeraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preglediToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.karticaPartneraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.pregledPremijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PregledPrenosnihPremijaSAOREOSMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.borderoPremijastetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.borderoReosiguranjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.stanjePrihodaPremijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.prihodiITroskoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.administratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.korisničkiNaloziToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logovanjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pristupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.odstupanjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pomoćToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uputstvoZaKoriscenjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("Comic Sans MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new System.Drawing.Point(215, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label3.Location = new System.Drawing.Point(0, 434);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(688, 24);
			this.label3.TabIndex = 3;
			this.label3.Text = "copyright © Vela Soft, www.velasoft.example, office@velasoft.example";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(688, 434);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("Comic Sans MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label2.Location = new System.Drawing.Point(215, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 26);
			this.label2.TabIndex = 5;
			this.label2.Text = "label2";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.šifarniciToolStripMenuItem,
			this.poslovanjeToolStripMenuItem,
			this.preglediToolStripMenuItem,
			this.administratorToolStripMenuItem,
			this.logovanjeToolStripMenuItem,
			this.pomoćToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(688, 24);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// šifarniciToolStripMenuItem
			// 
			this.šifarniciToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.registarDelatnostiToolStripMenuItem,
			this.registarGradovamestaToolStripMenuItem,
			this.registarPartneraToolStripMenuItem,
			this.registarZaposlenihToolStripMenuItem10,
			this.toolStripMenuItem1,
			this.registarUpitnikaToolStripMenuItem,
			this.registarVrstaOsiguranjaToolStripMenuItem,
			this.registarUzrokaStetaToolStripMenuItem11,
			this.listaEndorsmentaToolStripMenuItem,
			this.toolStripMenuItem2,
			this.kursnaLisToolStripMenuItem,
			this.kursnaListaNBSIstorijaToolStripMenuItem,
			this.registarPorezaToolStripMenuItem,
			this.registarTekucihRacunaToolStripMenuItem,
			this.toolStripMenuItem3,
			this.mestaPrihodatroskovaToolStripMenuItem,
			this.toolStripMenuItem4,
			this.vrsteDokumenataToolStripMenuItem,
			this.vrsteNovcanihTokovaToolStripMenuItem,
			this.toolStripMenuItem10,
			this.registarUgovoraOReosiguranjuToolStripMenuItem,
			this.registarSektoraToolStripMenuItem,
			this.registarKontaAktiveIPasiveToolStripMenuItem});
			this.šifarniciToolStripMenuItem.Name = "šifarniciToolStripMenuItem";
			this.šifarniciToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.šifarniciToolStripMenuItem.Text = "Šifarnici";
			// 
			// registarDelatnostiToolStripMenuItem
			// 
			this.registarDelatnostiToolStripMenuItem.Name = "registarDelatnostiToolStripMenuItem";
			this.registarDelatnostiToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarDelatnostiToolStripMenuItem.Text = "Registar delatnosti";
			this.registarDelatnostiToolStripMenuItem.Click += new System.EventHandler(this.registarDelatnostiToolStripMenuItem_Click);
			// 
			// registarGradovamestaToolStripMenuItem
			// 
			this.registarGradovamestaToolStripMenuItem.Name = "registarGradovamestaToolStripMenuItem";
			this.registarGradovamestaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarGradovamestaToolStripMenuItem.Text = "Registar gradova/mesta";
			this.registarGradovamestaToolStripMenuItem.Click += new System.EventHandler(this.registarGradovamestaToolStripMenuItem_Click);
			// 
			// registarPartneraToolStripMenuItem
			// 
			this.registarPartneraToolStripMenuItem.Name = "registarPartneraToolStripMenuItem";
			this.registarPartneraToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarPartneraToolStripMenuItem.Text = "Registar partnera";
			this.registarPartneraToolStripMenuItem.Click += new System.EventHandler(this.registarPartneraToolStripMenuItem_Click);
			// 
			// registarZaposlenihToolStripMenuItem10
			// 
			this.registarZaposlenihToolStripMenuItem10.Name = "registarZaposlenihToolStripMenuItem10";
			this.registarZaposlenihToolStripMenuItem10.Size = new System.Drawing.Size(240, 22);
			this.registarZaposlenihToolStripMenuItem10.Text = "Registar zaposlenih";
			this.registarZaposlenihToolStripMenuItem10.Click += new System.EventHandler(this.registarZaposlenihToolStripMenuItem10_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(237, 6);
			// 
			// registarUpitnikaToolStripMenuItem
			// 
			this.registarUpitnikaToolStripMenuItem.Name = "registarUpitnikaToolStripMenuItem";
			this.registarUpitnikaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarUpitnikaToolStripMenuItem.Text = "Registar upitnika";
			this.registarUpitnikaToolStripMenuItem.Click += new System.EventHandler(this.registarUpitnikaToolStripMenuItem_Click);
			// 
			// registarVrstaOsiguranjaToolStripMenuItem
			// 
			this.registarVrstaOsiguranjaToolStripMenuItem.Name = "registarVrstaOsiguranjaToolStripMenuItem";
			this.registarVrstaOsiguranjaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarVrstaOsiguranjaToolStripMenuItem.Text = "Registar vrsta osiguranja";
			this.registarVrstaOsiguranjaToolStripMenuItem.Click += new System.EventHandler(this.registarVrstaOsiguranjaToolStripMenuItem_Click);
			// 
			// registarUzrokaStetaToolStripMenuItem11
			// 
			this.registarUzrokaStetaToolStripMenuItem11.Name = "registarUzrokaStetaToolStripMenuItem11";
			this.registarUzrokaStetaToolStripMenuItem11.Size = new System.Drawing.Size(240, 22);
			this.registarUzrokaStetaToolStripMenuItem11.Text = "Registar uzroka šteta";
			this.registarUzrokaStetaToolStripMenuItem11.Click += new System.EventHandler(this.registarUzrokaStetaToolStripMenuItem11_Click);
			// 
			// listaEndorsmentaToolStripMenuItem
			// 
			this.listaEndorsmentaToolStripMenuItem.Name = "listaEndorsmentaToolStripMenuItem";
			this.listaEndorsmentaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.listaEndorsmentaToolStripMenuItem.Text = "Lista endorsmenta / priloga";
			this.listaEndorsmentaToolStripMenuItem.Click += new System.EventHandler(this.listaEndorsmentaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(237, 6);
			// 
			// kursnaLisToolStripMenuItem
			// 
			this.kursnaLisToolStripMenuItem.Name = "kursnaLisToolStripMenuItem";
			this.kursnaLisToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.kursnaLisToolStripMenuItem.Text = "Kursna lista NBS - danas";
			this.kursnaLisToolStripMenuItem.Click += new System.EventHandler(this.kursnaLisToolStripMenuItem_Click);
			// 
			// kursnaListaNBSIstorijaToolStripMenuItem
			// 
			this.kursnaListaNBSIstorijaToolStripMenuItem.Name = "kursnaListaNBSIstorijaToolStripMenuItem";
			this.kursnaListaNBSIstorijaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.kursnaListaNBSIstorijaToolStripMenuItem.Text = "Kursna lista NBS - istorija";
			this.kursnaListaNBSIstorijaToolStripMenuItem.Click += new System.EventHandler(this.kursnaListaNBSIstorijaToolStripMenuItem_Click);
			// 
			// registarPorezaToolStripMenuItem
			// 
			this.registarPorezaToolStripMenuItem.Name = "registarPorezaToolStripMenuItem";
			this.registarPorezaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarPorezaToolStripMenuItem.Text = "Registar poreza";
			this.registarPorezaToolStripMenuItem.Click += new System.EventHandler(this.registarPorezaToolStripMenuItem_Click);
			// 
			// registarTekucihRacunaToolStripMenuItem
			// 
			this.registarTekucihRacunaToolStripMenuItem.Name = "registarTekucihRacunaToolStripMenuItem";
			this.registarTekucihRacunaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarTekucihRacunaToolStripMenuItem.Text = "Registar tekućih računa";
			this.registarTekucihRacunaToolStripMenuItem.Click += new System.EventHandler(this.registarTekucihRacunaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(237, 6);
			// 
			// mestaPrihodatroskovaToolStripMenuItem
			// 
			this.mestaPrihodatroskovaToolStripMenuItem.Name = "mestaPrihodatroskovaToolStripMenuItem";
			this.mestaPrihodatroskovaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.mestaPrihodatroskovaToolStripMenuItem.Text = "Mesta prihoda/troškova";
			this.mestaPrihodatroskovaToolStripMenuItem.Click += new System.EventHandler(this.mestaPrihodatroskovaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(237, 6);
			// 
			// vrsteDokumenataToolStripMenuItem
			// 
			this.vrsteDokumenataToolStripMenuItem.Name = "vrsteDokumenataToolStripMenuItem";
			this.vrsteDokumenataToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.vrsteDokumenataToolStripMenuItem.Text = "Vrste dokumenata";
			this.vrsteDokumenataToolStripMenuItem.Click += new System.EventHandler(this.vrsteDokumenataToolStripMenuItem_Click);
			// 
			// vrsteNovcanihTokovaToolStripMenuItem
			// 
			this.vrsteNovcanihTokovaToolStripMenuItem.Name = "vrsteNovcanihTokovaToolStripMenuItem";
			this.vrsteNovcanihTokovaToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.vrsteNovcanihTokovaToolStripMenuItem.Text = "Vrste novčanih tokova";
			this.vrsteNovcanihTokovaToolStripMenuItem.Click += new System.EventHandler(this.vrsteNovcanihTokovaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(237, 6);
			// 
			// registarUgovoraOReosiguranjuToolStripMenuItem
			// 
			this.registarUgovoraOReosiguranjuToolStripMenuItem.Name = "registarUgovoraOReosiguranjuToolStripMenuItem";
			this.registarUgovoraOReosiguranjuToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarUgovoraOReosiguranjuToolStripMenuItem.Text = "Registar ugovora o reosiguranju";
			this.registarUgovoraOReosiguranjuToolStripMenuItem.Click += new System.EventHandler(this.registarUgovoraOReosiguranjuToolStripMenuItem_Click);
			// 
			// registarSektoraToolStripMenuItem
			// 
			this.registarSektoraToolStripMenuItem.Name = "registarSektoraToolStripMenuItem";
			this.registarSektoraToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarSektoraToolStripMenuItem.Text = "Registar sektora";
			this.registarSektoraToolStripMenuItem.Click += new System.EventHandler(this.registarSektoraToolStripMenuItem_Click);
			// 
			// registarKontaAktiveIPasiveToolStripMenuItem
			// 
			this.registarKontaAktiveIPasiveToolStripMenuItem.Enabled = false;
			this.registarKontaAktiveIPasiveToolStripMenuItem.Name = "registarKontaAktiveIPasiveToolStripMenuItem";
			this.registarKontaAktiveIPasiveToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
			this.registarKontaAktiveIPasiveToolStripMenuItem.Text = "Registar konta aktive i pasive";
			this.registarKontaAktiveIPasiveToolStripMenuItem.Click += new System.EventHandler(this.registarKontaAktiveIPasiveToolStripMenuItem_Click);
			// 
			// poslovanjeToolStripMenuItem
			// 
			this.poslovanjeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem,
			this.toolStripMenuItem5,
			this.upravljanjePonudamaToolStripMenuItem,
			this.upravljanjePolisamaToolStripMenuItem,
			this.upravljanjeDokumentimaToolStripMenuItem,
			this.upravljanjeStetamaToolStripMenuItem,
			this.toolStripMenuItem6,
			this.rezervacijaStetaToolStripMenuItem,
			this.obracunPrenosnihPremijaToolStripMenuItem,
			this.toolStripMenuItem7,
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem,
			this.pregledplacenognadanToolStripMenuItem,
			this.toolStripMenuItem11,
			this.pregledBorderoaSAOToolStripMenuItem,
			this.borderoSAOspoljniToolStripMenuItem,
			this.pregledBorderoaREOToolStripMenuItem,
			this.pregledObracunaNaknadaSteteToolStripMenuItem,
			this.toolStripMenuItem12,
			this.pregledMMSToolStripMenuItem,
			this.provizijeBrokeraToolStripMenuItem});
			this.poslovanjeToolStripMenuItem.Name = "poslovanjeToolStripMenuItem";
			this.poslovanjeToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
			this.poslovanjeToolStripMenuItem.Text = "Poslovanje";
			// 
			// pravilaRaspodelePrihodatroskovaToolStripMenuItem
			// 
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem.Name = "pravilaRaspodelePrihodatroskovaToolStripMenuItem";
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem.Text = "Pravila raspodele prihoda/troškova";
			this.pravilaRaspodelePrihodatroskovaToolStripMenuItem.Click += new System.EventHandler(this.pravilaRaspodelePrihodatroskovaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(269, 6);
			// 
			// upravljanjePonudamaToolStripMenuItem
			// 
			this.upravljanjePonudamaToolStripMenuItem.Name = "upravljanjePonudamaToolStripMenuItem";
			this.upravljanjePonudamaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.upravljanjePonudamaToolStripMenuItem.Text = "Upravljanje ponudama";
			this.upravljanjePonudamaToolStripMenuItem.Click += new System.EventHandler(this.upravljanjePonudamaToolStripMenuItem_Click);
			// 
			// upravljanjePolisamaToolStripMenuItem
			// 
			this.upravljanjePolisamaToolStripMenuItem.Name = "upravljanjePolisamaToolStripMenuItem";
			this.upravljanjePolisamaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.upravljanjePolisamaToolStripMenuItem.Text = "Upravljanje polisama";
			this.upravljanjePolisamaToolStripMenuItem.Click += new System.EventHandler(this.upravljanjePolisamaToolStripMenuItem_Click);
			// 
			// upravljanjeDokumentimaToolStripMenuItem
			// 
			this.upravljanjeDokumentimaToolStripMenuItem.Name = "upravljanjeDokumentimaToolStripMenuItem";
			this.upravljanjeDokumentimaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.upravljanjeDokumentimaToolStripMenuItem.Text = "Upravljanje dokumentima";
			this.upravljanjeDokumentimaToolStripMenuItem.Click += new System.EventHandler(this.upravljanjeDokumentimaToolStripMenuItem_Click);
			// 
			// upravljanjeStetamaToolStripMenuItem
			// 
			this.upravljanjeStetamaToolStripMenuItem.Name = "upravljanjeStetamaToolStripMenuItem";
			this.upravljanjeStetamaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.upravljanjeStetamaToolStripMenuItem.Text = "Upravljanje štetama";
			this.upravljanjeStetamaToolStripMenuItem.Click += new System.EventHandler(this.upravljanjeStetamaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(269, 6);
			// 
			// rezervacijaStetaToolStripMenuItem
			// 
			this.rezervacijaStetaToolStripMenuItem.Name = "rezervacijaStetaToolStripMenuItem";
			this.rezervacijaStetaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.rezervacijaStetaToolStripMenuItem.Text = "Rezervacija šteta";
			this.rezervacijaStetaToolStripMenuItem.Click += new System.EventHandler(this.rezervacijaStetaToolStripMenuItem_Click);
			// 
			// obracunPrenosnihPremijaToolStripMenuItem
			// 
			this.obracunPrenosnihPremijaToolStripMenuItem.Name = "obracunPrenosnihPremijaToolStripMenuItem";
			this.obracunPrenosnihPremijaToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.obracunPrenosnihPremijaToolStripMenuItem.Text = "Obračun prenosnih premija";
			this.obracunPrenosnihPremijaToolStripMenuItem.Click += new System.EventHandler(this.obracunPrenosnihPremijaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(269, 6);
			// 
			// karticaOtvorenihzatvorenihStavkiToolStripMenuItem
			// 
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Name = "karticaOtvorenihzatvorenihStavkiToolStripMenuItem";
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Text = "Kartica otvorenih/zatvorenih stavki";
			this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Click += new System.EventHandler(this.karticaOtvorenihzatvorenihStavkiToolStripMenuItem_Click);
			// 
			// pregledplacenognadanToolStripMenuItem
			// 
			this.pregledplacenognadanToolStripMenuItem.Name = "pregledplacenognadanToolStripMenuItem";
			this.pregledplacenognadanToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pregledplacenognadanToolStripMenuItem.Text = "Pregled evidentiranog plaćenog na dan";
			this.pregledplacenognadanToolStripMenuItem.Click += new System.EventHandler(this.pregledplacenognadanToolStripMenuItem_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(269, 6);
			// 
			// pregledBorderoaSAOToolStripMenuItem
			// 
			this.pregledBorderoaSAOToolStripMenuItem.Name = "pregledBorderoaSAOToolStripMenuItem";
			this.pregledBorderoaSAOToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pregledBorderoaSAOToolStripMenuItem.Text = "Pregled borderoa SAO";
			this.pregledBorderoaSAOToolStripMenuItem.Click += new System.EventHandler(this.pregledBorderoaSAOToolStripMenuItem_Click);
			// 
			// borderoSAOspoljniToolStripMenuItem
			// 
			this.borderoSAOspoljniToolStripMenuItem.Name = "borderoSAOspoljniToolStripMenuItem";
			this.borderoSAOspoljniToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.borderoSAOspoljniToolStripMenuItem.Text = "Pregled bordero SAO (spoljnih)";
			this.borderoSAOspoljniToolStripMenuItem.Click += new System.EventHandler(this.borderoSAOspoljniToolStripMenuItem_Click);
			// 
			// pregledBorderoaREOToolStripMenuItem
			// 
			this.pregledBorderoaREOToolStripMenuItem.Name = "pregledBorderoaREOToolStripMenuItem";
			this.pregledBorderoaREOToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pregledBorderoaREOToolStripMenuItem.Text = "Pregled borderoa REO";
			this.pregledBorderoaREOToolStripMenuItem.Click += new System.EventHandler(this.pregledBorderoaREOToolStripMenuItem_Click);
			// 
			// pregledObracunaNaknadaSteteToolStripMenuItem
			// 
			this.pregledObracunaNaknadaSteteToolStripMenuItem.Name = "pregledObracunaNaknadaSteteToolStripMenuItem";
			this.pregledObracunaNaknadaSteteToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pregledObracunaNaknadaSteteToolStripMenuItem.Text = "Pregled obračuna naknada štete";
			this.pregledObracunaNaknadaSteteToolStripMenuItem.Click += new System.EventHandler(this.pregledObracunaNaknadaSteteToolStripMenuItem_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(269, 6);
			// 
			// pregledMMSToolStripMenuItem
			// 
			this.pregledMMSToolStripMenuItem.Name = "pregledMMSToolStripMenuItem";
			this.pregledMMSToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.pregledMMSToolStripMenuItem.Text = "Pregled MMŠ";
			this.pregledMMSToolStripMenuItem.Click += new System.EventHandler(this.pregledMMSToolStripMenuItem_Click);
			// 
			// provizijeBrokeraToolStripMenuItem
			// 
			this.provizijeBrokeraToolStripMenuItem.Name = "provizijeBrokeraToolStripMenuItem";
			this.provizijeBrokeraToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.provizijeBrokeraToolStripMenuItem.Text = "Provizije brokera";
			this.provizijeBrokeraToolStripMenuItem.Click += new System.EventHandler(this.provizijeBrokeraToolStripMenuItem_Click);
			// 
			// preglediToolStripMenuItem
			// 
			this.preglediToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.karticaPartneraToolStripMenuItem,
			this.toolStripMenuItem8,
			this.pregledPremijaToolStripMenuItem,
			this.PregledPrenosnihPremijaSAOREOSMenuItem11,
			this.borderoPremijastetaToolStripMenuItem,
			this.borderoReosiguranjaToolStripMenuItem,
			this.toolStripMenuItem9,
			this.stanjePrihodaPremijaToolStripMenuItem,
			this.prihodiITroskoviToolStripMenuItem});
			this.preglediToolStripMenuItem.Name = "preglediToolStripMenuItem";
			this.preglediToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.preglediToolStripMenuItem.Text = "Pregledi";
			// 
			// karticaPartneraToolStripMenuItem
			// 
			this.karticaPartneraToolStripMenuItem.Name = "karticaPartneraToolStripMenuItem";
			this.karticaPartneraToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.karticaPartneraToolStripMenuItem.Text = "Kartica partnera";
			this.karticaPartneraToolStripMenuItem.Click += new System.EventHandler(this.karticaPartneraToolStripMenuItem_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(267, 6);
			// 
			// pregledPremijaToolStripMenuItem
			// 
			this.pregledPremijaToolStripMenuItem.Name = "pregledPremijaToolStripMenuItem";
			this.pregledPremijaToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.pregledPremijaToolStripMenuItem.Text = "Pregled premija za period";
			this.pregledPremijaToolStripMenuItem.Click += new System.EventHandler(this.pregledPremijaToolStripMenuItem_Click);
			// 
			// PregledPrenosnihPremijaSAOREOSMenuItem11
			// 
			this.PregledPrenosnihPremijaSAOREOSMenuItem11.Name = "PregledPrenosnihPremijaSAOREOSMenuItem11";
			this.PregledPrenosnihPremijaSAOREOSMenuItem11.Size = new System.Drawing.Size(270, 22);
			this.PregledPrenosnihPremijaSAOREOSMenuItem11.Text = "Pregled prenosnih premija SAOS/REOS";
			this.PregledPrenosnihPremijaSAOREOSMenuItem11.Click += new System.EventHandler(this.PregledPrenosnihPremijaSAOREOSMenuItem11_Click);
			// 
			// borderoPremijastetaToolStripMenuItem
			// 
			this.borderoPremijastetaToolStripMenuItem.Name = "borderoPremijastetaToolStripMenuItem";
			this.borderoPremijastetaToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.borderoPremijastetaToolStripMenuItem.Text = "Bordero saosiguranja";
			this.borderoPremijastetaToolStripMenuItem.Click += new System.EventHandler(this.borderoPremijastetaToolStripMenuItem_Click);
			// 
			// borderoReosiguranjaToolStripMenuItem
			// 
			this.borderoReosiguranjaToolStripMenuItem.Name = "borderoReosiguranjaToolStripMenuItem";
			this.borderoReosiguranjaToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.borderoReosiguranjaToolStripMenuItem.Text = "Bordero reosiguranja";
			this.borderoReosiguranjaToolStripMenuItem.Click += new System.EventHandler(this.borderoReosiguranjaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(267, 6);
			// 
			// stanjePrihodaPremijaToolStripMenuItem
			// 
			this.stanjePrihodaPremijaToolStripMenuItem.Name = "stanjePrihodaPremijaToolStripMenuItem";
			this.stanjePrihodaPremijaToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.stanjePrihodaPremijaToolStripMenuItem.Text = "Stanje prihoda premija";
			this.stanjePrihodaPremijaToolStripMenuItem.Click += new System.EventHandler(this.stanjePrihodaPremijaToolStripMenuItem_Click);
			// 
			// prihodiITroskoviToolStripMenuItem
			// 
			this.prihodiITroskoviToolStripMenuItem.Name = "prihodiITroskoviToolStripMenuItem";
			this.prihodiITroskoviToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.prihodiITroskoviToolStripMenuItem.Text = "Prihodi / Troškovi";
			this.prihodiITroskoviToolStripMenuItem.Click += new System.EventHandler(this.prihodiITroskoviToolStripMenuItem_Click);
			// 
			// administratorToolStripMenuItem
			// 
			this.administratorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.korisničkiNaloziToolStripMenuItem});
			this.administratorToolStripMenuItem.Name = "administratorToolStripMenuItem";
			this.administratorToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
			this.administratorToolStripMenuItem.Text = "Administrator";
			// 
			// korisničkiNaloziToolStripMenuItem
			// 
			this.korisničkiNaloziToolStripMenuItem.Name = "korisničkiNaloziToolStripMenuItem";
			this.korisničkiNaloziToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.korisničkiNaloziToolStripMenuItem.Text = "Korisnički nalozi";
			this.korisničkiNaloziToolStripMenuItem.Click += new System.EventHandler(this.korisničkiNaloziToolStripMenuItem_Click);
			// 
			// logovanjeToolStripMenuItem
			// 
			this.logovanjeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.pristupToolStripMenuItem,
			this.odstupanjeToolStripMenuItem});
			this.logovanjeToolStripMenuItem.Name = "logovanjeToolStripMenuItem";
			this.logovanjeToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
			this.logovanjeToolStripMenuItem.Text = "Logovanje";
			// 
			// pristupToolStripMenuItem
			// 
			this.pristupToolStripMenuItem.Name = "pristupToolStripMenuItem";
			this.pristupToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.pristupToolStripMenuItem.Text = "Pristup";
			this.pristupToolStripMenuItem.Click += new System.EventHandler(this.pristupToolStripMenuItem_Click);
			// 
			// odstupanjeToolStripMenuItem
			// 
			this.odstupanjeToolStripMenuItem.Name = "odstupanjeToolStripMenuItem";
			this.odstupanjeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.odstupanjeToolStripMenuItem.Text = "Odstupanje";
			this.odstupanjeToolStripMenuItem.Click += new System.EventHandler(this.odstupanjeToolStripMenuItem_Click);
			// 
			// pomoćToolStripMenuItem
			// 
			this.pomoćToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.uputstvoZaKoriscenjeToolStripMenuItem,
			this.oProgramuToolStripMenuItem});
			this.pomoćToolStripMenuItem.Name = "pomoćToolStripMenuItem";
			this.pomoćToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
			this.pomoćToolStripMenuItem.Text = "Pomoć";
			// 
			// uputstvoZaKoriscenjeToolStripMenuItem
			// 
			this.uputstvoZaKoriscenjeToolStripMenuItem.Name = "uputstvoZaKoriscenjeToolStripMenuItem";
			this.uputstvoZaKoriscenjeToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.uputstvoZaKoriscenjeToolStripMenuItem.Text = "Uputstvo za korišćenje";
			this.uputstvoZaKoriscenjeToolStripMenuItem.Click += new System.EventHandler(this.uputstvoZaKoriscenjeToolStripMenuItem_Click);
			// 
			// oProgramuToolStripMenuItem
			// 
			this.oProgramuToolStripMenuItem.Name = "oProgramuToolStripMenuItem";
			this.oProgramuToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.oProgramuToolStripMenuItem.Text = "O programu";
			this.oProgramuToolStripMenuItem.Click += new System.EventHandler(this.oProgramuToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 458);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Premijsko knjigovodstvo  -  PRIMUS A.D.O.";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
