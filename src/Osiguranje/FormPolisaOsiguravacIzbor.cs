/*
 * Modal dialog that lets the user choose between co-insurance and reinsurance for a new policy
 * share. The caller should read Saosiguranje only after an OK result, because Izlaz closes with
 * Cancel and leaves the field unset.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Asks whether a new share of the policy goes to a co-insurer or to a reinsurer.
	/// </summary>
	public class FormPolisaOsiguravacIzbor : System.Windows.Forms.Form
	{
		/// <summary>
		/// True when the first option was checked at confirmation, false for the second.
		/// </summary>
		public bool Saosiguranje;

		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaOsiguravacIzbor()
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
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(24, 16);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(240, 24);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Saosiguranje";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(24, 44);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(240, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Reosiguranje";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(88, 84);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 2;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(184, 84);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 3;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaOsiguravacIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(288, 128);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaOsiguravacIzbor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Saosiguranje / reosiguranje";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			Saosiguranje = radioButton1.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
