namespace Osiguranje
{
    //--- enumeracije ---

    public enum FormFilterType
    {
        /// <summary>
        /// Members have no explicit values, so inserting or reordering shifts every later number.
        /// </summary>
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

    public enum MySqlTipGreske
    {
        /// <summary>
        /// 1062 is the MySQL server error number for a duplicate entry on a unique or primary key.
        /// </summary>
        myUniqueIndexError = 1062,
        /// <summary>
        /// 1217 is the MySQL error number for deleting or updating a parent row still referenced by
        /// a foreign key.
        /// </summary>
        myForeignKeyError = 1217        
    };

    public enum PolisaVrstaDEF { pvOsnovna = 1, pvSaosiguravanje = 2 };

    public enum StatusSteteDEF { ssRedovna = 1, ssPrigovor = 2, ssSudska = 3, ssZakljucena = 4 };
    
    public enum TipObjekta { Dokument, Polisa, Steta, Partner };
}
