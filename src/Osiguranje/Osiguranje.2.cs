namespace Osiguranje
{
    /// <summary>
    /// Document types. The numeric values must match the ids stored in the database, so do not
    /// renumber them. The gaps are intentional, and dvNeodredjena is -1.
    /// </summary>
    public enum DokumentVrstaDEF
    {
        dvNeodredjena = -1,
        dvFakturaPartnera = 1,
        dvFaktura = 2,
        dvKratkorocniPlasmani = 3,
        dvIzvod = 4,
        dvKnjiznoZaduzenje = 5,
        dvKnjiznoOdobrenje = 6,
        dvNaknadaStete = 13,
        dvPocetnoStanjePartnera = 14,
        dvObracunPrenosnePremije = 15,
        dvObracunPrenosnePremijeAktivnogSaosiguranja = 16,
        dvObracunPrenosnePremijePasivnogSaosiguranja = 17,
        dvObracunPrenosnePremijeReosiguranja = 18,
        dvRezervacijaStete = 23,
        dvProvizijaBrokera = 25,
        dvPasivnaPremijaSaosiguranja = 26,
        dvPasivnaPremijaReosiguranja = 27,
        dvUcesceSaosiguravacaUSteti = 28,
        dvUcesceReosiguravacaUSteti = 29
    };

    /// <summary>
    /// Kind of value a filter works on.
    /// </summary>
    public enum FilterType
    {
        ftString,
        ftDatum,
        ftTip
    }
}
