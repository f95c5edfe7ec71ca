/*
 * Enumerations shared across the namespace: kinds of form filter, MySQL error numbers, policy
 * kinds, claim statuses, object types, document kinds and filter field kinds; several carry
 * explicit numbers that integer casts depend on.
 */
namespace Osiguranje
{
    //--- enumeracije ---

    public enum FormFilterType
    {
        fftPartneri,
        fftGradovi,
        fftDelatnosti,
        fftUpitnici,
        fftValute,
        fftVrstePoreza,
        fftPorezi,
        fftPonude,
        fftPolise,
        fftBanke,
        fftZiroRacuni,
        fftVrsteDokumenata,
        fftDokumenti,
        fftStete,
        fftOtvoreneStavke,
        fftZaposleni,
        fftSpreme,
        fftUzrociSteta,
        fftUgovori,
        fftVrsteNovcanihTokova,
        fftEndorsmenti,
        fftRezervacijeSteta
    };

    /// <summary>
    /// The values match the MySQL server error numbers for a duplicate unique key and a foreign key
    /// violation.
    /// </summary>
    public enum MySqlTipGreske
    {
        myUniqueIndexError = 1062,
        myForeignKeyError = 1217        
    };

    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches no named member.
    /// </summary>
    public enum PolisaVrstaDEF { pvOsnovna = 1, pvSaosiguravanje = 2 };

    public enum StatusSteteDEF { ssRedovna = 1, ssPrigovor = 2, ssSudska = 3, ssZakljucena = 4 };
    
    public enum TipObjekta { Dokument, Polisa, Steta, Partner };

    /// <summary>
    /// Values are explicit and have gaps (7–12, 19–22, 24), so casting those integers yields an
    /// unnamed value; -1 marks an undetermined kind.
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

    public enum FilterType
    {
        ftString,
        ftDatum,
        ftTip
    }
}
