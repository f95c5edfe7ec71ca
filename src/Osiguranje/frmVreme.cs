/*
 * A modal dialog for picking a time of day with two spinners, hours limited to 0–23 and minutes to
 * 0–59. A caller fills podaciVreme.sat and podaciVreme.minut, calls postaviPodatke to load them
 * into the spinners, and then shows the form. Potvrda rebuilds podaciVreme from the spinners and
 * closes with OK. Izlaz closes with Cancel and leaves podaciVreme as it was.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Time of day; on OK podaciVreme.vreme is "sat:minut" without leading zeros, e.g. "8:5".
	/// </summary>
	public class frmVreme : System.Windows.Forms.Form
	{
		public struct PodaciVreme
		{
			public string sat;
			public string minut;
			public string vreme;

			public PodaciVreme(string sat, string minut, string vreme)
			{
				this.sat = sat;
				this.minut = minut;
				this.vreme = vreme;
			}
		}
		public frmVreme.PodaciVreme podaciVreme;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public frmVreme()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.Text = "Vreme (sat : minut):";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(128, 16);
			this.numericUpDown1.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown1.TabIndex = 0;
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(184, 16);
			this.numericUpDown2.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown2.TabIndex = 1;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(56, 56);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 2;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(152, 56);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 3;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmVreme
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(256, 100);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVreme";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vreme";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public void postaviPodatke()
		{
			// int.Parse throws on an empty or non-numeric sat or minut. NumericUpDown.Value throws
			// ArgumentOutOfRangeException for an hour above 23 or a minute above 59, so callers
			// must pass values inside those limits.
			numericUpDown1.Value = int.Parse(podaciVreme.sat);
			numericUpDown2.Value = int.Parse(podaciVreme.minut);
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// The cast drops any fraction. ToString adds no padding, so hour 8 and minute 5 become
			// the separate strings "8" and "5" before they are joined.
			string sat = ((int)numericUpDown1.Value).ToString();
			string minut = ((int)numericUpDown2.Value).ToString();
			podaciVreme = new PodaciVreme(sat, minut, sat + ":" + minut);
			// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
			// return OK.
			DialogResult = DialogResult.OK;
		}
	}
}
