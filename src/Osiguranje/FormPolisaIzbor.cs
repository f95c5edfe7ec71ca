/*
 * A modal chooser of four mutually exclusive radio buttons that turns the choice into three public
 * flags, with the first button checked by default. Potvrda has no DialogResult of its own, so only
 * its handler closes the dialog with OK after copying the flags; Izlaz and Esc close it with
 * Cancel.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Kind of a new policy. FormPolisa opens the standard, auto-kasko or clinical edit form by
	/// the flags, and the transport form when all three are false.
	/// </summary>
	public class FormPolisaIzbor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Choosing radioButton4 leaves all three false, and they also stay false after Cancel, so
		/// they mean something only when the result is OK.
		/// </summary>
		public bool Standardna, autoKasko, klinicka;

		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaIzbor()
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
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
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
			this.radioButton1.Text = "Standardna polisa";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(24, 44);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(240, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Auto-kasko polisa";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(24, 72);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(240, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Polisa kliničkih ispitivanja";
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(24, 100);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(240, 24);
			this.radioButton4.TabIndex = 3;
			this.radioButton4.Text = "Polisa transporta";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(88, 140);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 4;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(184, 140);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 5;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(288, 184);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton4);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaIzbor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nova polisa";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// The flags are copied before DialogResult is set, so they are filled whenever the
			// caller sees OK.
			Standardna = radioButton1.Checked;
			autoKasko = radioButton2.Checked;
			klinicka = radioButton3.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
