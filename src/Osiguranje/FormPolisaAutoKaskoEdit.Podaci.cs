/*
 * Holds a policy's vehicle data and its driver and passenger accident figures in two nested
 * structs of public fields. PodaciOpsti is either built field by field through its constructor or
 * filled in place from a database DataRow by popuniStr. PodaciAutoNezgoda is built only through
 * its constructor. Both are value types, so every assignment, argument pass or collection read
 * hands over an independent copy.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Osiguranje
{
    public partial class FormPolisaAutoKaskoEdit : Form
    {
        #region Nested Types

        public struct PodaciOpsti
        {
            /// <summary>
            /// The two ids are the only integer fields. Every vehicle attribute, including
            /// zapremina, snaga, nosivost and godinaProizv, is kept as text in the form it was
            /// read.
            /// </summary>
            public int idTerPokrPredmOsig;
            public int idPolisa;
            public string teritorijalnoPokrice;
            public string voziloVrsta;
            public string voziloMarka;
            public string voziloTip;
            public string napomena;
            public string regBroj;
            public string zapremina;
            public string snaga;
            public string nosivost;
            public string sasijaBroj;
            public string motorBroj;
            public string regMestaBroj;
            public string godinaProizv;

            /// <summary>
            /// A struct constructor must assign every field, so all fifteen values are required
            /// parameters. Each one is stored unchanged in the field of the same name.
            /// </summary>
            public PodaciOpsti(int idTerPokrPredmOsig, int idPolisa, string teritorijalnoPokrice
                , string voziloVrsta, string voziloMarka, string voziloTip, string napomena, string regBroj
                , string zapremina, string snaga, string nosivost, string sasijaBroj, string motorBroj
                , string regMestaBroj, string godinaProizv)
            {
                this.idTerPokrPredmOsig = idTerPokrPredmOsig;
                this.idPolisa = idPolisa;
                this.teritorijalnoPokrice = teritorijalnoPokrice;
                this.voziloVrsta = voziloVrsta;
                this.voziloMarka = voziloMarka;
                this.voziloTip = voziloTip;
                this.napomena = napomena;
                this.regBroj = regBroj;
                this.zapremina = zapremina;
                this.snaga = snaga;
                this.nosivost = nosivost;
                this.sasijaBroj = sasijaBroj;
                this.motorBroj = motorBroj;
                this.regMestaBroj = regMestaBroj;
                this.godinaProizv = godinaProizv;
            }

            /// <summary>
            /// Overwrites this instance's fields from named columns of dr. Because it changes the
            /// struct itself, call it on a variable. Called on a value returned by a property or an
            /// indexer, it changes only a temporary copy. A column name that is missing from the
            /// row's table throws ArgumentException.
            /// </summary>
            public void popuniStr(DataRow dr)
            {
                // Unboxing with (Int32) works only when the boxed value is exactly Int32. A
                // DBNull, or a column of another integer type such as Int64 or UInt32, throws
                // InvalidCastException.
                int broj = (Int32)dr["TERPOKRPREDMOSIG"];
                this.idTerPokrPredmOsig = broj;

                // If this cast throws, idTerPokrPredmOsig has already been overwritten while every
                // later field keeps its old value.
                broj = (Int32)dr["POLISA"];
                this.idPolisa = broj;

                // Text columns go through ToString, so a DBNull or a numeric column does not throw
                // here. It is stored in its string form instead.
                string tekst = dr["TERITORIJALNOPOKRICE"].ToString();
                this.teritorijalnoPokrice = tekst;

                tekst = dr["VOZILOVRSTA"].ToString();
                this.voziloVrsta = tekst;

                tekst = dr["VOZILOMARKA"].ToString();
                this.voziloMarka = tekst;

                tekst = dr["VOZILOTIP"].ToString();
                this.voziloTip = tekst;

                tekst = dr["NAMENA"].ToString();
                this.napomena = tekst;

                tekst = dr["REGBROJ"].ToString();
                this.regBroj = tekst;

                tekst = dr["ZAPREMINA"].ToString();
                this.zapremina = tekst;

                tekst = dr["SNAGA"].ToString();
                this.snaga = tekst;

                tekst = dr["NOSIVOST"].ToString();
                this.nosivost = tekst;

                tekst = dr["SASIJABROJ"].ToString();
                this.sasijaBroj = tekst;

                tekst = dr["MOTORBROJ"].ToString();
                this.motorBroj = tekst;

                tekst = dr["REGMESTABROJ"].ToString();
                this.regMestaBroj = tekst;

                tekst = dr["GODINAPROIZV"].ToString();
                this.godinaProizv = tekst;
            }

        }

        /// <summary>
        /// Holds brojVozaca and brojPutnika, then four groups of values for drivers or passengers
        /// paired with Smrt or Invalid: so, stopaPrem and prem. It ends with premVozaci,
        /// premPutnici and premija.
        /// </summary>
        public struct PodaciAutoNezgoda
        {
            public int idAutoNezgoda;
            public int idPolisa;
            public int brojVozaca;
            public int brojPutnika;
            public string soVozaciSmrt;
            public string soVozaciInvalid;
            public string soPutniciSmrt;
            public string soPutniciInvalid;
            /// <summary>
            /// Rates and amounts are all strings, so this struct does no parsing, rounding or
            /// summing. Whatever fills these fields decides their number format.
            /// </summary>
            public string stopaPremVozaciSmrt;
            public string stopaPremVozaciInvalid;
            public string stopaPremPutniciSmrt;
            public string stopaPremPutniciIvalid;
            public string premVozaciSmrt;
            public string premVozaciInvalid;
            public string premPutniciSmrt;
            public string premPutniciInvalid;
            public string premVozaci;
            public string premPutnici;
            public string premija;

            /// <summary>
            /// Takes all nineteen fields as parameters in declaration order and assigns each to its
            /// same-named field. It does not check or derive one value from another.
            /// </summary>
            public PodaciAutoNezgoda(int idAutoNezgoda, int idPolisa, int brojVozaca
                , int brojPutnika, string soVozaciSmrt, string soVozaciInvalid, string soPutniciSmrt
                , string soPutniciInvalid, string stopaPremVozaciSmrt, string stopaPremVozaciInvalid
                , string stopaPremPutniciSmrt, string stopaPremPutniciIvalid, string premVozaciSmrt
                , string premVozaciInvalid, string premPutniciSmrt, string premPutniciInvalid
                , string premVozaci, string premPutnici, string premija)
            {
                this.idAutoNezgoda = idAutoNezgoda;
                this.idPolisa = idPolisa;
                this.brojVozaca = brojVozaca;
                this.brojPutnika = brojPutnika;
                this.soVozaciSmrt = soVozaciSmrt;
                this.soVozaciInvalid = soVozaciInvalid;
                this.soPutniciSmrt = soPutniciSmrt;
                this.soPutniciInvalid = soPutniciInvalid;
                this.stopaPremVozaciSmrt = stopaPremVozaciSmrt;
                this.stopaPremVozaciInvalid = stopaPremVozaciInvalid;
                this.stopaPremPutniciSmrt = stopaPremPutniciSmrt;
                this.stopaPremPutniciIvalid = stopaPremPutniciIvalid;
                this.premVozaciSmrt = premVozaciSmrt;
                this.premVozaciInvalid = premVozaciInvalid;
                this.premPutniciSmrt = premPutniciSmrt;
                this.premPutniciInvalid = premPutniciInvalid;
                this.premVozaci = premVozaci;
                this.premPutnici = premPutnici;
                this.premija = premija;
            }
        }
        #endregion
    }
}
