using System;

namespace Osiguranje
{
	/// <summary>
	/// Label and date of the document a claim settlement calculation is kept as; the label is the
	/// next number of document kind Razno.idObrNaknadaStete.
	/// </summary>
	public class frmAutoBrojOBRNS : frmAutoBroj
	{
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// brojStete is the claim's number as the list shows it, redniBroj the settlement's place
		/// in the claim's list.
		/// </summary>
		public frmAutoBrojOBRNS(string brojStete, int redniBroj) : base("Obračun naknade štete kao dokument", Razno.idObrNaknadaStete)
		{
			InitializeComponent();
			label3.Text = "Šteta " + brojStete + ", likvidacija " + redniBroj;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 124);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 16);
			// 
			// frmAutoBrojOBRNS
			// 
			this.ClientSize = new System.Drawing.Size(288, 148);
			this.Controls.Add(this.label3);
			this.Name = "frmAutoBrojOBRNS";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
