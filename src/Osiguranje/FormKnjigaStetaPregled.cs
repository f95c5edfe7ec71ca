/*
 * Shows claim rows from the DataTable that a caller places in podaciZaPregled in a read-only,
 * maximized grid. That field must be set before the form loads, because the Load handler reads its
 * DefaultView. On load, when the view has rows, the handler appends summary rows: one IznosDin
 * total per distinct SifraNBS, one per group code returned by FormSteta.vratiGrupuOsiguranja
 * (marked with a "g" suffix), and one grand total marked "SVE". It then sorts the view by
 * SifraNBS. InitializeComponent builds the grid's column layout and hooks up the Load handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Osiguranje
{
    /// <summary>
    /// Display of the claims book with totals
    /// </summary>
    public class FormKnjigaStetaPregled : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor for FormKnjigaStetaPregled
        /// </summary>
        public FormKnjigaStetaPregled()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first shown. The total rows are added through the view into
        /// podaciZaPregled itself, so the caller's table still holds them after the form closes.
        /// </summary>
        private void FormKnjigaStetaPregled_Load(object sender, System.EventArgs e)
        {
            System.Data.DataView dv = podaciZaPregled.DefaultView;

            #region Dodavanje redova sa zbirovima iznosa po siframa NBS
            // With no rows nothing is added, so an empty view shows no totals, not even an SVE row
            // of zero.
            if (dv.Count > 0)
            {
                ArrayList nizNBS = new ArrayList();
                ArrayList nizIznosa = new ArrayList();

                // Sifre NBS bez "g". Dodaje se suma iznosa za svaku sifru
                for (int i = 0; i < dv.Count; i++)
                {
                    Boolean dodala = false;
                    // Searches the codes seen so far; on a match, this row's amount is added to
                    // that code's running total. Example: rows (A, 100) and (A, 50) leave nizNBS
                    // as [A] and nizIznosa as [150].
                    for (int j = 0; j < nizNBS.Count; j++)
                    {
                        if (nizNBS[j].ToString() == dv[i]["SifraNBS"].ToString())
                        {
                            nizIznosa[j] = double.Parse(nizIznosa[j].ToString()) + double.Parse(dv[i]["IznosDin"].ToString());
                            dodala = true;
                        }
                    }
                    if (!dodala)
                    {
                        nizNBS.Add(dv[i]["SifraNBS"].ToString());
                        // The first amount of a new code is stored as text and parsed back on the
                        // next match. Both lists grow together, so index j pairs a code with its
                        // total.
                        nizIznosa.Add(dv[i]["IznosDin"].ToString());
                    }
                }
                // Sifre NBS sa "g". Dodaje se suma iznosa za svaku sifru je sifra Klase osiguranja
                ArrayList nizSifaraKlasa = new ArrayList();//nizSifaraKlasa sadrzi sifre klasa osiguranja
                ArrayList nizSumaKlasa = new ArrayList();//nizSumaKlasa sadrzi zbirove u nizSifaraKlasa
                for (int i = 0; i < dv.Count; i++)
                {
                    // Group codes are kept once each, in the order they first appear.
                    string sifra = FormSteta.vratiGrupuOsiguranja(dv[i]["SifraNBS"].ToString());
                    if (!nizSifaraKlasa.Contains(sifra)) nizSifaraKlasa.Add(sifra);

                }
                for (int i = 0; i < nizSifaraKlasa.Count; i++)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        // A row counts toward a group when its SifraNBS starts with the group
                        // code, so a group total covers every code sharing that prefix.
                        if (dv[j]["SifraNBS"].ToString().StartsWith(nizSifaraKlasa[i].ToString()))
                        {
                            try
                            {
                                // Indexing past the end of nizSumaKlasa throws, and the catch then
                                // adds this row's amount as a new entry. So the total for a group
                                // is created by its first matching row.
                                nizSumaKlasa[i] = double.Parse(nizSumaKlasa[i].ToString()) + double.Parse(dv[j]["IznosDin"].ToString());
                            }
                            catch { nizSumaKlasa.Add(double.Parse(dv[j]["IznosDin"].ToString())); }
                        }
                    }
                }

                #region Dodavanje redova u dv
                // Each per-code total row carries the summed IznosDin, the fixed currency Din, and
                // the space-padded UKUPNO label in the Rezervisane column; its other columns stay
                // empty.
                for (int i = 0; i < nizNBS.Count; i++)
                {
                    DataRowView rowdv = dv.AddNew();
                    rowdv.BeginEdit();
                    rowdv["SifraNBS"] = nizNBS[i].ToString();
                    rowdv["IznosDin"] = nizIznosa[i].ToString();
                    rowdv["Valuta"] = "Din";
                    rowdv["Rezervisane"] = "                  UKUPNO:";
                    rowdv.EndEdit();
                }
                for (int i = 0; i < nizSifaraKlasa.Count; i++)
                {
                    DataRowView rowdv = dv.AddNew();
                    rowdv.BeginEdit();
                    // The g suffix keeps group totals apart from per-code totals that share the
                    // same SifraNBS text.
                    rowdv["SifraNBS"] = nizSifaraKlasa[i].ToString() + "g";
                    rowdv["IznosDin"] = nizSumaKlasa[i].ToString();
                    rowdv["Valuta"] = "Din";
                    rowdv["Rezervisane"] = "                  UKUPNO:";
                    rowdv.EndEdit();
                }
                // Dodaje poslednji red koji sadrzi zbir svih iznosa
                DataRowView row = dv.AddNew();
                row.BeginEdit();
                row["SifraNBS"] = "SVE";
                // The grand total starts at zero and adds only the group totals, not the per-code
                // totals, so claim rows reach it through their groups.
                row["IznosDin"] = "0,00";
                for (int i = 0; i < nizSifaraKlasa.Count; i++)
                {
                    row["IznosDin"] = double.Parse(row["IznosDin"].ToString()) + double.Parse(nizSumaKlasa[i].ToString());
                }
                row["Valuta"] = "Din";
                row["Rezervisane"] = "                  UKUPNO:";
                // After EndEdit commits this last row, the view is sorted by SifraNBS, so each
                // total row sits beside the claim rows with the same code instead of at the end.
                row.EndEdit();

                // Dodaje se sort
                dv.Sort = "SifraNBS ASC";
                #endregion
            }

            #endregion
            // Binding happens whether or not totals were added, with the view itself as the source
            // and no member name.
            gridPregledSteta.SetDataBinding(dv, "");
        }
        /// <summary>
        /// Claims data to display (DataTable)
        /// </summary>
        public System.Data.DataTable podaciZaPregled;
        /// <summary>
        /// Whether to display claims for all tariffs (bool)
        /// </summary>
        public bool sveTarife;
        // Display grid
        private System.Windows.Forms.DataGridTextBoxColumn IznosDin;
        private System.Windows.Forms.DataGridTextBoxColumn SifraNBS;
        private System.Windows.Forms.DataGrid gridPregledSteta;
        /// <summary>
        /// The grid uses this column layout only when the bound table's name matches this style's
        /// MappingName, Podaci.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle stylePodaci;
        private System.Windows.Forms.DataGridTextBoxColumn Rezervisano;
        private System.Windows.Forms.DataGridTextBoxColumn BrojStete;
        private System.Windows.Forms.DataGridTextBoxColumn BrojPolise;
        private System.Windows.Forms.DataGridTextBoxColumn Osiguranici;
        private System.Windows.Forms.DataGridTextBoxColumn DatumStete;
        private System.Windows.Forms.DataGridTextBoxColumn DatumPrijave;
        private System.Windows.Forms.DataGridTextBoxColumn DatumPodnosenja;
        private System.Windows.Forms.DataGridTextBoxColumn DatumKompletiranja;
        private System.Windows.Forms.DataGridTextBoxColumn Valuta;
        private System.Windows.Forms.DataGridTextBoxColumn Iznos;
        private System.Windows.Forms.DataGridTextBoxColumn Uzrok;
        private System.Windows.Forms.DataGridTextBoxColumn Korisnik;
        private System.Windows.Forms.DataGridTextBoxColumn DatumLikvidacije;
        private System.Windows.Forms.DataGridTextBoxColumn DatumIsplate;
        private System.Windows.Forms.DataGridTextBoxColumn StatusRedovna;
        private System.Windows.Forms.DataGridTextBoxColumn StatusPrigovor;
        private System.Windows.Forms.DataGridTextBoxColumn StatusSudska;
        private System.Windows.Forms.DataGridTextBoxColumn StatusZakljucena;
        private System.Windows.Forms.DataGridTextBoxColumn Regres;
        private System.Windows.Forms.DataGridTextBoxColumn Napomena;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridPregledSteta = new System.Windows.Forms.DataGrid();
            this.stylePodaci = new System.Windows.Forms.DataGridTableStyle();
            this.Rezervisano  = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SifraNBS = new System.Windows.Forms.DataGridTextBoxColumn();
            this.BrojStete = new System.Windows.Forms.DataGridTextBoxColumn();
            this.BrojPolise = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Osiguranici  = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumStete = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumPrijave = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumPodnosenja = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumKompletiranja = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Valuta = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Iznos = new System.Windows.Forms.DataGridTextBoxColumn();
            this.IznosDin = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Uzrok = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Korisnik = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumLikvidacije = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DatumIsplate = new System.Windows.Forms.DataGridTextBoxColumn();
            this.StatusRedovna = new System.Windows.Forms.DataGridTextBoxColumn();
            this.StatusPrigovor = new System.Windows.Forms.DataGridTextBoxColumn();
            this.StatusSudska = new System.Windows.Forms.DataGridTextBoxColumn();
            this.StatusZakljucena = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Regres = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Napomena = new System.Windows.Forms.DataGridTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridPregledSteta)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPregledSteta
            // 
            this.gridPregledSteta.AllowSorting = false;
            this.gridPregledSteta.AlternatingBackColor = System.Drawing.Color.Lavender;
            this.gridPregledSteta.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridPregledSteta.BackgroundColor = System.Drawing.Color.LightGray;
            this.gridPregledSteta.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPregledSteta.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.gridPregledSteta.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridPregledSteta.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.gridPregledSteta.CaptionVisible = false;
            this.gridPregledSteta.DataMember = "";
            this.gridPregledSteta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPregledSteta.FlatMode = true;
            this.gridPregledSteta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridPregledSteta.ForeColor = System.Drawing.Color.MidnightBlue;
            this.gridPregledSteta.GridLineColor = System.Drawing.Color.Gainsboro;
            this.gridPregledSteta.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.gridPregledSteta.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.gridPregledSteta.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridPregledSteta.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
            this.gridPregledSteta.LinkColor = System.Drawing.Color.Teal;
            this.gridPregledSteta.Location = new System.Drawing.Point(0, 0);
            this.gridPregledSteta.Name = "gridPregledSteta";
            this.gridPregledSteta.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
            this.gridPregledSteta.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
            this.gridPregledSteta.ReadOnly = true;
            this.gridPregledSteta.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.gridPregledSteta.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
            this.gridPregledSteta.Size = new System.Drawing.Size(680, 518);
            this.gridPregledSteta.TabIndex = 0;
            this.gridPregledSteta.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.stylePodaci});
            // 
            // stylePodaci
            // 
            this.stylePodaci.AlternatingBackColor = System.Drawing.Color.Lavender;
            this.stylePodaci.BackColor = System.Drawing.Color.WhiteSmoke;
            this.stylePodaci.DataGrid = this.gridPregledSteta;
            this.stylePodaci.ForeColor = System.Drawing.Color.MidnightBlue;
            this.stylePodaci.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.Rezervisano,
            this.SifraNBS,
            this.BrojStete,
            this.BrojPolise,
            this.Osiguranici,
            this.DatumStete,
            this.DatumPrijave,
            this.DatumPodnosenja,
            this.DatumKompletiranja,
            this.Valuta,
            this.Iznos,
            this.IznosDin,
            this.Uzrok,
            this.Korisnik,
            this.DatumLikvidacije,
            this.DatumIsplate,
            this.StatusRedovna,
            this.StatusPrigovor,
            this.StatusSudska,
            this.StatusZakljucena,
            this.Regres,
            this.Napomena});
            this.stylePodaci.GridLineColor = System.Drawing.Color.Gainsboro;
            this.stylePodaci.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.stylePodaci.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
            this.stylePodaci.LinkColor = System.Drawing.Color.Teal;
            this.stylePodaci.MappingName = "Podaci";
            this.stylePodaci.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.stylePodaci.SelectionForeColor = System.Drawing.Color.MidnightBlue;
            // 
            // colRezervisano
            // 
            this.Rezervisano.Format = "";
            this.Rezervisano.FormatInfo = null;
            this.Rezervisano.HeaderText = "Rezervisano";
            this.Rezervisano.MappingName = "Rezervisane";
            this.Rezervisano.NullText = "";
            this.Rezervisano.Width = 112;
            // 
            // colSifraNBS
            // 
            this.SifraNBS.Format = "";
            this.SifraNBS.FormatInfo = null;
            this.SifraNBS.HeaderText = "Šifra NBS";
            this.SifraNBS.MappingName = "SifraNBS";
            this.SifraNBS.Width = 75;
            // 
            // colBrojStete
            // 
            this.BrojStete.Format = "";
            this.BrojStete.FormatInfo = null;
            this.BrojStete.HeaderText = "Broj štete";
            this.BrojStete.MappingName = "BrojStete";
            this.BrojStete.NullText = "";
            this.BrojStete.Width = 75;
            // 
            // colBrojPolise
            // 
            this.BrojPolise.Format = "";
            this.BrojPolise.FormatInfo = null;
            this.BrojPolise.HeaderText = "Broj polise";
            this.BrojPolise.MappingName = "BrojPolise";
            this.BrojPolise.NullText = "";
            this.BrojPolise.Width = 85;
            // 
            // colOsiguranici
            // 
            this.Osiguranici.Format = "";
            this.Osiguranici.FormatInfo = null;
            this.Osiguranici.HeaderText = "Osiguranici";
            this.Osiguranici.MappingName = "Osiguranici";
            this.Osiguranici.NullText = "";
            this.Osiguranici.Width = 200;
            // 
            // colDatumStete
            // 
            this.DatumStete.Format = "";
            this.DatumStete.FormatInfo = null;
            this.DatumStete.HeaderText = "Datum štete";
            this.DatumStete.MappingName = "DatumStete";
            this.DatumStete.NullText = "";
            this.DatumStete.Width = 75;
            // 
            // colDatumPrijave
            // 
            this.DatumPrijave.Format = "";
            this.DatumPrijave.FormatInfo = null;
            this.DatumPrijave.HeaderText = "Datum prijave";
            this.DatumPrijave.MappingName = "DatumPrijave";
            this.DatumPrijave.NullText = "";
            this.DatumPrijave.Width = 75;
            // 
            // colDatumPodnosenja
            // 
            this.DatumPodnosenja.Format = "";
            this.DatumPodnosenja.FormatInfo = null;
            this.DatumPodnosenja.HeaderText = "Datum podnošenja";
            this.DatumPodnosenja.MappingName = "DatumPodnosenja";
            this.DatumPodnosenja.NullText = "";
            this.DatumPodnosenja.Width = 75;
            // 
            // colDatumKompletiranja
            // 
            this.DatumKompletiranja.Format = "";
            this.DatumKompletiranja.FormatInfo = null;
            this.DatumKompletiranja.HeaderText = "Datum kompletiranja";
            this.DatumKompletiranja.MappingName = "DatumKompletiranja";
            this.DatumKompletiranja.NullText = "";
            this.DatumKompletiranja.Width = 75;
            // 
            // colValuta
            // 
            this.Valuta.Format = "";
            this.Valuta.FormatInfo = null;
            this.Valuta.HeaderText = "Valuta";
            this.Valuta.MappingName = "Valuta";
            this.Valuta.NullText = "";
            this.Valuta.Width = 50;
            // 
            // colIznos
            // 
            this.Iznos.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.Iznos.Format = "N2";
            this.Iznos.FormatInfo = null;
            this.Iznos.HeaderText = "Iznos";
            this.Iznos.MappingName = "Iznos";
            this.Iznos.NullText = "";
            this.Iznos.Width = 75;
            // 
            // colIznosDin
            // 
            this.IznosDin.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.IznosDin.Format = "N2";
            this.IznosDin.FormatInfo = null;
            this.IznosDin.HeaderText = "Iznos Din";
            this.IznosDin.MappingName = "IznosDin";
            this.IznosDin.Width = 75;
            // 
            // colUzrok
            // 
            this.Uzrok.Format = "";
            this.Uzrok.FormatInfo = null;
            this.Uzrok.HeaderText = "Uzrok";
            this.Uzrok.MappingName = "Uzrok";
            this.Uzrok.NullText = "";
            this.Uzrok.Width = 130;
            // 
            // colKorisnik
            // 
            this.Korisnik.Format = "";
            this.Korisnik.FormatInfo = null;
            this.Korisnik.HeaderText = "Korisnik";
            this.Korisnik.MappingName = "Korisnik";
            this.Korisnik.NullText = "";
            this.Korisnik.Width = 150;
            // 
            // colDatumLikvidacije
            // 
            this.DatumLikvidacije.Format = "";
            this.DatumLikvidacije.FormatInfo = null;
            this.DatumLikvidacije.HeaderText = "Datum likvidacije";
            this.DatumLikvidacije.MappingName = "DatumLikvidacije";
            this.DatumLikvidacije.NullText = "";
            this.DatumLikvidacije.Width = 75;
            // 
            // colDatumIsplate
            // 
            this.DatumIsplate.Format = "";
            this.DatumIsplate.FormatInfo = null;
            this.DatumIsplate.HeaderText = "Datum isplate";
            this.DatumIsplate.MappingName = "DatumIsplate";
            this.DatumIsplate.NullText = "";
            this.DatumIsplate.Width = 75;
            // 
            // colStatusRedovna
            // 
            this.StatusRedovna.Format = "";
            this.StatusRedovna.FormatInfo = null;
            this.StatusRedovna.HeaderText = "Status redovna";
            this.StatusRedovna.MappingName = "StatusRedovna";
            this.StatusRedovna.NullText = "";
            this.StatusRedovna.Width = 75;
            // 
            // colStatusPrigovor
            // 
            this.StatusPrigovor.Format = "";
            this.StatusPrigovor.FormatInfo = null;
            this.StatusPrigovor.HeaderText = "Status prigovor";
            this.StatusPrigovor.MappingName = "StatusPrigovor";
            this.StatusPrigovor.NullText = "";
            this.StatusPrigovor.Width = 75;
            // 
            // colStatusSudska
            // 
            this.StatusSudska.Format = "";
            this.StatusSudska.FormatInfo = null;
            this.StatusSudska.HeaderText = "Status sudska";
            this.StatusSudska.MappingName = "StatusSudska";
            this.StatusSudska.NullText = "";
            this.StatusSudska.Width = 75;
            // 
            // colStatusZakljucena
            // 
            this.StatusZakljucena.Format = "";
            this.StatusZakljucena.FormatInfo = null;
            this.StatusZakljucena.HeaderText = "Status zaključena";
            this.StatusZakljucena.MappingName = "StatusZakljucena";
            this.StatusZakljucena.NullText = "";
            this.StatusZakljucena.Width = 75;
            // 
            // colRegres
            // 
            this.Regres.Format = "";
            this.Regres.FormatInfo = null;
            this.Regres.HeaderText = "Regres";
            this.Regres.MappingName = "Regres";
            this.Regres.NullText = "";
            this.Regres.Width = 75;
            // 
            // colNapomena
            // 
            this.Napomena.Format = "";
            this.Napomena.FormatInfo = null;
            this.Napomena.HeaderText = "Napomena";
            this.Napomena.MappingName = "Napomena";
            this.Napomena.NullText = "";
            this.Napomena.Width = 120;
            // 
            // FormKnjigaStetaPregled
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 518);
            this.Controls.Add(this.gridPregledSteta);
            this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
            this.Name = "FormKnjigaStetaPregled";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pregled knjige šteta";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormKnjigaStetaPregled_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridPregledSteta)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
