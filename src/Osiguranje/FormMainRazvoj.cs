// RAZVOJ (development only, integration branch): stands in for FormMain so that forms reading
// FormMain.glavnaForma.ovlascenja compile before FormMain.cs joins the build. Deleted when
// FormMain.cs joins; never merged to main.
namespace Osiguranje
{
	public class FormMain : System.Windows.Forms.Form
	{
		public static FormMain glavnaForma;
		public Ovlascenja ovlascenja;
	}
}
