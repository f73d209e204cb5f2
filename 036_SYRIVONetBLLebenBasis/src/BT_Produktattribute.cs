/*
 * Looks up one product's attribute row in a data table that ships as a zipped embedded resource
 * and turns it into a BT_Produktattribute object. Create gets the whole table text through
 * TryLiefereProduktattributeListe. That method serves it from BT_ProduktattributeListeCache and
 * unzips and caches the resource only when the cache yields nothing. Create then scans the
 * '$'-separated rows for the one whose first ';' field equals the requested entry and hands that
 * row to Init. Init fills the properties column by column and translates the attribute columns
 * into enum values, collected in two lazily created lists.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// The constructor is private, so instances come only from Create, and every object Create
    /// returns has been filled by Init from a matching row.
    /// </summary>
    public class BT_Produktattribute
    {
        # region Konstruktoren

        private BT_Produktattribute() {}

        /// <summary>
        /// InitialiserungMethode
        /// </summary>
        /// <param name="_datenZeile"></param>
        private void Init(string _datenZeile)
        {
            if (string.IsNullOrWhiteSpace(_datenZeile))
            {
                return;
            }

            // Column layout used below: 0 entry key, 1 company, 2 and 3 'ja'/'nein' flags, 4
            // integer level, 5 to 12 plain text, 13 to 64 product attributes, 65 to 79 further
            // attributes. The line must therefore hold at least 80 fields, or the indexing throws
            // IndexOutOfRangeException.
            var daten = _datenZeile.Split(';');

            // With an empty key column nothing is assigned, and the object keeps its defaults:
            // null strings, false flags, null Stufe and empty lists.
            if (!string.IsNullOrEmpty(daten[0]))
            {
                Listeneintrag = daten[0];
                Gesellschaft = daten[1];

                var veP = daten[2];
                // Only the exact lowercase values 'ja' and 'nein' are recognised; any other text
                // leaves the flag at its default false, so 'Ja' reads as false.
                if (!string.IsNullOrWhiteSpace(veP))
                {
                    if (veP == "ja")
                    {
                        MitVersichertePerson = true;
                    }else if (veP == "nein")
                    {
                        MitVersichertePerson = false;
                    }
                }

                var hr = daten[3];
                if (!string.IsNullOrWhiteSpace(hr))
                {
                    if (hr == "ja")
                    {
                        HinterbliebenenRente = true;
                    }else if (hr == "nein")
                    {
                        HinterbliebenenRente = false;
                    }
                }

                var stufe = daten[4];
                // An empty column leaves Stufe null; a non-numeric value makes Convert.ToInt32
                // throw FormatException, which Init does not catch.
                if (!string.IsNullOrWhiteSpace(stufe))
                {
                    Stufe = Convert.ToInt32(stufe);
                }
                
                Zahlweise = daten[5];
                Besonderheiten = daten[6];
                Produktlinie = daten[7];
                Leistungsumfang = daten[8];
                Modulname = daten[9];
                Tarif = daten[10];
                Elementarprodukttyp = daten[11];
                Produktgruppe = daten[12];
                                

                // Columns 13 to 64 (52 fields) hold BT_ST_Produktattribut names; blank and
                // single-character values are skipped.
                for (var i = 13; i < 65; i++)
                {
                    var pa = daten[i];
                    if (string.IsNullOrWhiteSpace(pa) || pa.Length <= 1)
                    {
                        continue;
                    }

                    BT_ST_Produktattribut? p = null;
                    // Checking against Enum.GetNames first means only exact, case-sensitive member
                    // names pass, so Enum.Parse cannot throw here and numeric strings such as '3'
                    // are ignored rather than parsed as values. Unknown names are dropped
                    // silently, and a name that appears in two columns is added twice.
                    if (Enum.GetNames(typeof(BT_ST_Produktattribut)).Contains(pa))
                    {
                        p = (BT_ST_Produktattribut)Enum.Parse(typeof(BT_ST_Produktattribut), pa);
                    }

                    if (p != null)
                    {
                        ListeProduktattribute.Add(p.Value);
                    }
                }

                // Columns 65 to 79 (15 fields) are handled the same way for
                // BT_ST_WeiteresProduktAttribut.
                for (var i = 65; i < 80; i++)
                {
                    var pa = daten[i];
                    if (string.IsNullOrWhiteSpace(pa) || pa.Length <= 1)
                    {
                        continue;
                    }

                    BT_ST_WeiteresProduktAttribut? p = null;
                    if (Enum.GetNames(typeof(BT_ST_WeiteresProduktAttribut)).Contains(pa))
                    {
                        p = (BT_ST_WeiteresProduktAttribut)Enum.Parse(typeof(BT_ST_WeiteresProduktAttribut), pa);
                    }

                    if (p != null)
                    {
                        ListeWeitereProduktattribute.Add(p.Value);
                    }
                }
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Listeneintrag
        /// </summary>
        public string Listeneintrag { get; set; }

        /// <summary>
        /// Mit VersichertePerson
        /// </summary>
        public bool MitVersichertePerson { get; set; }

        /// <summary>
        /// Hinterbliebenenrente
        /// </summary>
        public bool HinterbliebenenRente { get; set; }

        /// <summary>
        /// Stufe
        /// </summary>
        public int? Stufe { get; set; }

        /// <summary>
        /// Zahlweise
        /// </summary>
        public string Zahlweise { get; set; }

        /// <summary>
        /// Gesellschaft
        /// </summary>
        public string Gesellschaft { get; set; }

        /// <summary>
        /// Besonderheiten
        /// </summary>
        public string Besonderheiten { get; set; }

        /// <summary>
        /// Produktlinie
        /// </summary>
        public string Produktlinie { get; set; }

        /// <summary>
        /// Leistungsumfang
        /// </summary>
        public string Leistungsumfang { get; set; }

        /// <summary>
        /// Modulname
        /// </summary>
        public string Modulname { get; set; }

        /// <summary>
        /// Tarif
        /// </summary>
        public string Tarif { get; set; }

        /// <summary>
        /// Elementarprodukttyp
        /// </summary>
        public string Elementarprodukttyp { get; set; }

        /// <summary>
        /// Produktgruppe
        /// </summary>
        public string Produktgruppe { get; set; }

        private System.Collections.Generic.List<Net.DM.Bipro.Datentypen.BT_ST_Produktattribut> m_produktattribut;

        /// <summary>
        /// Liste Produktattribute
        /// </summary>
        public System.Collections.Generic.List<Net.DM.Bipro.Datentypen.BT_ST_Produktattribut> ListeProduktattribute
        {
            // Creates the list on first read, so the getter never returns null, even after the
            // setter was given null.
            get { return m_produktattribut ?? (m_produktattribut = new System.Collections.Generic.List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut>()); }
            set { m_produktattribut = value; }
        }

        private System.Collections.Generic.List<Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut> m_Weiteresproduktattribut;

        /// <summary>
        /// Liste weitere Produktattribute
        /// </summary>
        public System.Collections.Generic.List<Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut> ListeWeitereProduktattribute
        {
            get { return m_Weiteresproduktattribut ?? (m_Weiteresproduktattribut = new System.Collections.Generic.List<SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut>()); }
            set { m_Weiteresproduktattribut = value; }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Rückgabe des Objekts
        /// </summary>
        /// <param name="_listeneintrag">Rückgabe</param>
        /// <returns>die Produktattibut</returns>
        public static BT_Produktattribute Create(string _listeneintrag)
        {
            // Returns null rather than throwing when the key is empty, the table cannot be loaded,
            // the table is empty or no row matches.
            var produktattributeListe = string.Empty;
            var meldung = string.Empty;
            if (string.IsNullOrEmpty(_listeneintrag))
            {
                return null;
            }

            if (!TryLiefereProduktattributeListe(out produktattributeListe, out meldung))
            {
               Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.BT_RvDotNet,meldung);
                return null;
            }

            if (string.IsNullOrEmpty(produktattributeListe))
            {
                return null;
            }            
            // Only the text before the first '§' is searched, split into rows on '$'. Because the
            // loop stops at Length - 1, the segment after the last '$' is never examined:
            // 'A;..$B;..$' yields rows A and B plus an ignored empty tail.
            var produktattributeDatenZeilen = produktattributeListe.Split('§')[0].Split('$');
            var datenZeile = "";
            for (int i = 0; i < produktattributeDatenZeilen.Length - 1; i++)
            {
                var dataZeile = produktattributeDatenZeilen[i];
                var listeneint = dataZeile.Split(';')[0];
                // Matching is an exact, case-sensitive comparison of the first ';' field; the
                // first matching row wins and later rows with the same key are ignored.
                if (string.IsNullOrEmpty(listeneint) || listeneint.Length <= 0 || !listeneint.Equals(_listeneintrag))
                    continue;

                datenZeile = dataZeile;
                break;
            }
            if(String.IsNullOrEmpty(datenZeile))
                return null;
            var produktAttribut = new BT_Produktattribute();
            produktAttribut.Init(datenZeile);
            
            return produktAttribut;
        }

        /// <summary>
        /// Liefert die  ProduktattributeProds-Liste 
        /// </summary>
        /// <param name="_produktattributeListe">Out: Daten</param>
        /// <param name="_meldung">Out: falls Meldung auftrat</param>
        /// <returns>Erfolg</returns>
        private static bool TryLiefereProduktattributeListe(out string _produktattributeListe, out string _meldung)
        {
            _produktattributeListe = string.Empty;
            _meldung = string.Empty;
            try
            {
                // The cache is consulted first. Only an empty result triggers unzipping the
                // embedded Produktattribute resource as UTF-8 text and storing it in the cache, so
                // later calls skip the unzip.
                _produktattributeListe = BT_ProduktattributeListeCache.AusCache();

                if (String.IsNullOrEmpty(_produktattributeListe))
                {
                    _produktattributeListe = Basis.BT_AllgemeineFunktionen.EntpackenZip(Properties.Resources.Produktattribute, System.Text.Encoding.UTF8, Basis.Druck.PdfHelfer.BtpdfPasswort);
                    BT_ProduktattributeListeCache.Add(_produktattributeListe);
                }

                // An empty unzip result returns false with an empty meldung.
                if (!string.IsNullOrEmpty(_produktattributeListe))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Exceptions from the cache or the unzip are logged here and their message is
                // passed back; Create writes that message to the log as well.
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.BT_RvDotNet, ex);
                _meldung = ex.Message;

                return false;
            }
        }
    }

    #endregion
}
