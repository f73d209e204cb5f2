using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Pairs a stored input kind (estimated or given by the customer) with the key and text shown
    /// in the GUI. There are only three fixed entries, and Alle() lists them all.
    /// </summary>
    public class BT_NaeherungErfassungInfo : BT_InfoMitSchluessel
    {
        private readonly BT_ST_NaeherungErfassung? naeherungErfassung;

        private BT_NaeherungErfassungInfo(string _schluessel, string _text, BT_ST_NaeherungErfassung? _naeherungErfassung)
            : base(_text, _schluessel)
        {
            this.naeherungErfassung = _naeherungErfassung;
        }

        public BT_ST_NaeherungErfassung? NaeherungErfassung
        {
            get { return naeherungErfassung; }
        }

        /// <summary>
        /// Each access builds a new instance. Compare entries by NaeherungErfassung or Schluessel,
        /// never by reference.
        /// </summary>
        public static BT_NaeherungErfassungInfo Naeherungsrechnung
        {
            get
            {
                // The key is the enum member name from ToString(). Renaming an enum member changes
                // the key that the GUI strings are matched against in Create(string).
                return new BT_NaeherungErfassungInfo(BT_ST_NaeherungErfassung.Naeherungsrechnung.ToString(), "Näherung",
                                                     BT_ST_NaeherungErfassung.Naeherungsrechnung);
            }
        }

        public static BT_NaeherungErfassungInfo Kundeneingabe
        {
            get
            {
                return new BT_NaeherungErfassungInfo(BT_ST_NaeherungErfassung.Kundeneingabe.ToString(),
                                                     "Vorgabe Kunde",
                                                     BT_ST_NaeherungErfassung.Kundeneingabe);
            }
        }

        /// <summary>
        /// Shows the same text "Näherung" as Naeherungsrechnung. The two are told apart only by key
        /// and enum value.
        /// </summary>
        public static BT_NaeherungErfassungInfo NaehrungsrechnungCytaVio
        {
            get
            {
                return new BT_NaeherungErfassungInfo(BT_ST_NaeherungErfassung.NaeherungBrainForce.ToString(),
                                                     "Näherung", BT_ST_NaeherungErfassung.NaeherungBrainForce);
            }
        }

        /// <summary>
        /// Create scans this sequence with FirstOrDefault. Each entry has a distinct enum value and
        /// key, so the order does not change which entry is found.
        /// </summary>
        static private IEnumerable<BT_NaeherungErfassungInfo> Alle()
        {
            yield return Naeherungsrechnung;
            yield return Kundeneingabe;
            yield return NaehrungsrechnungCytaVio;
        }

        /// <summary>
        /// Returns null for null and for any enum value not listed in Alle(), because no entry
        /// holds a null NaeherungErfassung.
        /// </summary>
        public static BT_NaeherungErfassungInfo Create(BT_ST_NaeherungErfassung? _naeherungErfassung)
        {
            return Alle().FirstOrDefault(x => x.NaeherungErfassung == _naeherungErfassung);
        }

        /// <summary>
        /// Exact, case-sensitive match against the enum member name. A null or unknown string
        /// returns null.
        /// </summary>
        public static BT_NaeherungErfassungInfo Create(string _naeherungErfassungText)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == _naeherungErfassungText);
        }

        /// <summary>
        /// Kopie "Wert" des Einkommensersatzes aus BT_Person übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateNetto(BT_Person _person)
        {
            // A null person gives null, which the GUI treats the same as an unknown kind.
            if (_person != null)
            {
                return Create(_person.GetNettoVorgabeArt());
            }
            return null;
        }

        /// <summary>
        /// Kopie "Wert" des Bruttomonatseinkommens aus BT_Person übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateSteuerBrutto(BT_Person _person)
        {
            if (_person == null)
            {
                return null;
            }
            return Create(_person.GetSteuerBruttoMtlVorgabeArt());
        }

        /// <summary>
        /// Kopie "Wert" des Bruttomonatseinkommens aus BT_Person übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateSVBrutto(BT_Person _person)
        {
            if (_person == null)
            {
                return null;
            }
            return Create(_person.GetSVBruttoMtlVorgabeArt());
        }

        /// <summary>
        /// Kopie "Wert" des GrvAlterBU aus BT_AnalysePartnerDaten übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateGrvAlterBU(BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_analysePartnerDaten == null)
            {
                return null;
            }

            // Several entries can exist. A common value is taken only if no conflict is found.
            var altsysteme = _analysePartnerDaten.AbfrageGrvAlterBu();
            BT_ST_NaeherungErfassung? vorgabeArt = null;
            foreach (var altsystem in altsysteme)
            {
                // Only consecutive entries that both have a value are compared. An entry without a
                // value is skipped here, but line 133 still resets vorgabeArt to null.
                if (altsystem.VorgabeArt.HasValue && vorgabeArt.HasValue)
                {
                    if (vorgabeArt.Value != altsystem.VorgabeArt.Value)
                    {
                        // unterschiedliche Werte in Altsystemen -> keinen per Default festlegen
                        return null;
                    }
                }
                // The result is the value of the last entry, provided no consecutive conflict was
                // found. Example: JA, null, Kundeneingabe gives Kundeneingabe. An empty list gives
                // Create(null), which is null.
                vorgabeArt = altsystem.VorgabeArt;
            }
            return Create(vorgabeArt);
        }

        /// <summary>
        /// Kopie "Wert" der gesetzlichen Versorgung aus BT_AnalysePartnerDaten übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateGrv(BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Versorgungsart _versArt)
        {
            if (_analysePartnerDaten == null)
            {
                return null;
            }

            BT_GesetzlicherVersorgungsbaustein gesBaustein = _analysePartnerDaten.GetGesetzlicheVersorgung(_versArt);

            // A missing block gives null, not a default kind.
            return Create(gesBaustein == null ? null : gesBaustein.VorgabeArt);
        }

        /// <summary>
        /// Kopie "Wert" des Todesfallwunsches aus BT_AnalysePartnerDaten übernehmen
        /// </summary>
        public static BT_NaeherungErfassungInfo CreateTodWunsch(BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_analysePartnerDaten == null)
            {
                return null;
            }

            // gewünschte Versorgung C
            BT_GewuenschterVersorgungsbaustein gewuenscht =
                _analysePartnerDaten.GewuenschteVersorgung.Where(_vers => _vers.ArtID == BT_ST_Versorgungsart.Tod).
                    FirstOrDefault() as
                BT_GewuenschterVersorgungsbaustein;

            // Only an existing death-cover wish is read. The matching write method creates one
            // when it is missing.
            return gewuenscht == null ? null : Create(gewuenscht.VorgabeArt);
        }

        /// <summary>
        /// "Wert" = VorgabeArt, z.B. JA/Kunde/..., aus GUI in die BiPro-Person zurückschreiben
        /// </summary>
        /// <param name="_person">BiPro-Person</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproSteuer(BT_Person _person, string _vorgabeArt)
        {
            if (_person == null)
            {
                return;
            }
            // An unknown key gives null, and the next line then clears the stored kind instead of
            // keeping it.
            BT_NaeherungErfassungInfo eingabeInfo = Create(_vorgabeArt);
            _person.SetNettoVorgabeArt(eingabeInfo == null ? null : eingabeInfo.NaeherungErfassung);
        }

        /// <summary>
        /// "Wert" = VorgabeArt, z.B. JA/Kunde/..., aus GUI in die BiPro-Person zurückschreiben
        /// </summary>
        /// <param name="_person">BiPro-Person</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproSteuerBrutto(BT_Person _person, string _vorgabeArt)
        {
            if (_person == null)
            {
                return;
            }
            // Same rule as above: an unknown key clears the stored gross-tax kind.
            BT_NaeherungErfassungInfo eingabeInfo = Create(_vorgabeArt);
            _person.SetSteuerBruttoMtlVorgabeArt(eingabeInfo == null ? null : eingabeInfo.NaeherungErfassung);
        }

        /// <summary>
        /// "Wert" = VorgabeArt, z.B. JA/Kunde/..., aus GUI in die BiPro-Person zurückschreiben
        /// </summary>
        /// <param name="_person">BiPro-Person</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproNettoVorgabeArt(BT_Person _person, string _vorgabeArt)
        {
            if (_person == null)
            {
                return;
            }
            // Same rule as above: an unknown key clears the stored net kind.
            BT_NaeherungErfassungInfo eingabeInfo = Create(_vorgabeArt);
            _person.SetNettoVorgabeArt(eingabeInfo == null ? null : eingabeInfo.NaeherungErfassung);
        }

        /// <summary>
        /// "Wert" = VorgabeArt, z.B. JA/Kunde/..., aus GUI in die BiPro-Person zurückschreiben
        /// </summary>
        /// <param name="_person">BiPro-Person</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproSVBrutto(BT_Person _person, string _vorgabeArt)
        {
            if (_person == null)
            {
                return;
            }
            // Same rule as above: an unknown key clears the stored social-insurance gross kind.
            BT_NaeherungErfassungInfo eingabeInfo = Create(_vorgabeArt);
            _person.SetSVBruttoMtlVorgabeArt(eingabeInfo == null ? null : eingabeInfo.NaeherungErfassung);
        }

        /// <summary>
        /// "Wert" der gesetzlichen Versorgung (Alter/Todesfall/BU) in BiPro-AnalysePartnerDaten zurückschreiben
        /// </summary>
        /// <param name="analysePartnerDaten">BiPro-AnalysePartnerDaten</param>
        /// <param name="vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproGrv(BT_AnalysePartnerDaten analysePartnerDaten, string vorgabeArt)
        {
            if (analysePartnerDaten == null)
            {
                return;
            }

            var eingabeInfo = Create(vorgabeArt);
            // Unlike the person setters, an unknown key leaves the stored data untouched.
            if (eingabeInfo == null)
            {
                return;
            }

            // The lock is held on the collection object. Other code that changes
            // VorhandeneVersorgung must lock the same instance for this to exclude it.
            lock (analysePartnerDaten.VorhandeneVersorgung)
            {
                // Every existing old-age, disability and death entry gets the new kind. Afterwards
                // only missing old-age and disability entries are added, never a death entry.
                var altsysteme = analysePartnerDaten.AbfrageGrvAlterBuTod();

                bool hatAlter = false, hatBU = false;
                foreach (var altsystem in altsysteme)
                {
                    // zurückschreiben
                    altsystem.VorgabeArt = eingabeInfo.NaeherungErfassung;
                    // Alter
                    if (altsystem.ArtID == BT_ST_Versorgungsart.Alter)
                    {
                        hatAlter = true;
                    }
                    // Berufsunfähigkeit
                    if (altsystem.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                    {
                        hatBU = true;
                    }
                }
                // The added entries carry only ArtID and VorgabeArt, so the chosen kind is kept
                // even when there is no existing block.
                if (!hatAlter)
                {
                    // ggf. falls nicht in Altsystemen vorhanden einfügen
                    analysePartnerDaten.VorhandeneVersorgung.Add(new BT_GesetzlicherVersorgungsbaustein()
                                                            {
                                                                ArtID = BT_ST_Versorgungsart.Alter,
                                                                VorgabeArt = eingabeInfo.NaeherungErfassung
                                                            });
                }
                if (!hatBU)
                {
                    // ggf. falls nicht in Altsystemen vorhanden einfügen
                    analysePartnerDaten.VorhandeneVersorgung.Add(new BT_GesetzlicherVersorgungsbaustein()
                                                            {
                                                                ArtID = BT_ST_Versorgungsart.Berufsunfaehigkeit,
                                                                VorgabeArt = eingabeInfo.NaeherungErfassung
                                                            });
                }
            }
        }

        /// <summary>
        /// "Wert" des Todesfallwunsches in BiPro-AnalysePartnerDaten zurückschreiben
        /// </summary>
        /// <param name="_analysePartnerDaten">BiPro-AnalysePartnerDaten</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        public static void FuelleBiproTodWunsch(BT_AnalysePartnerDaten _analysePartnerDaten, string _vorgabeArt)
        {
            if (_analysePartnerDaten == null)
            {
                return;
            }
            // A null eingabeInfo clears the kind on an existing wish but never creates a new one.
            BT_NaeherungErfassungInfo eingabeInfo = Create(_vorgabeArt);

            // gewünschte Versorgung C
            var gewuenscht =
                _analysePartnerDaten.GewuenschteVersorgung.Where(_vers => _vers.ArtID == BT_ST_Versorgungsart.Tod).
                    FirstOrDefault() as
                BT_GewuenschterVersorgungsbaustein;
            // ggf. neu anlegen, da durch CreateTodWunsch() nur existierende Versorgung verwendet wird
            if (gewuenscht == null && eingabeInfo != null)
            {
                var versbaustein = new BT_GewuenschterVersorgungsbaustein { ArtID = BT_ST_Versorgungsart.Tod };
                gewuenscht = versbaustein;
                _analysePartnerDaten.GewuenschteVersorgung.Add(versbaustein);
            }
            // Reached with a null gewuenscht only when no wish exists and the key was unknown. In
            // that case nothing is written.
            if (gewuenscht != null)
            {
                gewuenscht.VorgabeArt = eingabeInfo == null ? null : eingabeInfo.NaeherungErfassung;
            }
        }

        /// <summary>
        /// "Wert" der gesetzlichen Versorgung (Alter/Todesfall/BU) in BiPro-AnalysePartnerDaten zurückschreiben
        /// </summary>
        /// <param name="_analysePartnerDaten">BiPro-AnalysePartnerDaten</param>
        /// <param name="_vorgabeArt">string-Darstellung aus GUI, im Format von BT_NaeherungErfassungInfo.Schluessel</param>
        /// <param name="_versArt">Versorgungsart</param>
        public static void FuelleBiproGesetzlicheVersorgung(BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Versorgungsart _versArt, string _vorgabeArt)
        {
            if (_analysePartnerDaten == null)
            {
                return;
            }
            var eingabeInfo = Create(_vorgabeArt);
            // An unknown key returns before taking the lock, so the data stays unchanged.
            if (eingabeInfo == null)
            {
                return;
            }
            
            lock (_analysePartnerDaten.VorhandeneVersorgung)
            {
                // The first matching block is updated. A new block is appended only when none
                // exists, so repeated calls never create duplicates.
                var altsystem = _analysePartnerDaten.GetGesetzlicheVersorgung(_versArt);

                if (altsystem != null)
                {
                    altsystem.VorgabeArt = eingabeInfo.NaeherungErfassung;
                    return;
                }
                var versbaustein = new BT_GesetzlicherVersorgungsbaustein()
                {
                    ArtID = _versArt,
                    VorgabeArt = eingabeInfo.NaeherungErfassung
                };
                altsystem = versbaustein;
                _analysePartnerDaten.VorhandeneVersorgung.Add(versbaustein);
            }
        }

        /// <summary>
        /// Liste der möglichen Optionen für das Treeview
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            // Offers estimate and customer input. The Beamter lists below use
            // NaehrungsrechnungCytaVio in place of the estimate.
            var appendString = new List<BT_AuswahlEintrag<string>>{
                Naeherungsrechnung.AuswahlEintrag(),
                Kundeneingabe.AuswahlEintrag()
            };
            return appendString;
        }

        /// <summary>
        /// Liste der möglichen Optionen für das Treeview bei Zielplanung Absicherung
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeAbsicherung()
        {
            BT_AuswahlEintrag<string> naeherungsRechnung = Naeherungsrechnung.AuswahlEintrag();
            // Only the display text is replaced. The key stays that of Naeherungsrechnung, so
            // Create(string) still resolves the choice.
            naeherungsRechnung.Wert = "Derzeitiges Nettoeinkommen";
            var appendString = new List<BT_AuswahlEintrag<string>>{naeherungsRechnung,
                Kundeneingabe.AuswahlEintrag()
            };
            return appendString;
        }

        /// <summary>
        /// Liste der möglichen Optionen für das Treeview (Beamter)
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBeamter()
        {
            var appendString = new List<BT_AuswahlEintrag<string>>{
                NaehrungsrechnungCytaVio.AuswahlEintrag(),
                Kundeneingabe.AuswahlEintrag()
            };
            return appendString;
        }

        /// <summary>
        /// Liste der möglichen Optionen für das Treeview (Beamter im Rentenkompass)
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeRentenkompassBeamter()
        {
            // Offers only the scheme-based estimate, so customer input cannot be chosen here.
            var appendString = new List<BT_AuswahlEintrag<string>>{
                NaehrungsrechnungCytaVio.AuswahlEintrag(),
            };
            return appendString;
        }
    }
}
