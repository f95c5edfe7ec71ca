/*
 * Edit dialog for one endorsement. It declares the name, document, Serbian-language flag and XML
 * text for the policy, then Ucitati loads the row with the given id into endorsment.
 */
using System;

namespace Osiguranje
{
	public class FormEndorsmentEdit : FormSifarnikEdit
	{
		public Endorsment endorsment = new Endorsment();

		public FormEndorsmentEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Endorsment / prilog";
			Tekst("Naziv endorsmenta / priloga", "Naziv");
			Tekst("Dokument", "Dokument");
			Oznaka("Na srpskom", "Domace");
			Tekst("Tekst za polisu (XML)", "XML", 12);
			Ucitati(endorsment, "Endorsment", id);
		}
	}
}
