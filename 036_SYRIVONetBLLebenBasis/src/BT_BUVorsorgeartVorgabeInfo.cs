/*
 * Defines five fixed options for the disability (BU) provision default. Each option holds a key, a
 * display text, a BUVorsorgeart and an approximation mode, and the constructor derives a
 * Versorgungsart from them. Alle yields the options in a fixed order. Auswahlliste narrows them to
 * selection entries based on the person. FuelleBipro writes a chosen key into the person's
 * analysis partner data and the statutory Berufsunfaehigkeit block, and Create reads those two
 * values back to find the matching option. Each static property builds a new instance on every
 * access, so options are compared by key or enum value, never by reference.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// The constructor is private, so instances come only from the five static properties.
    /// </summary>
    public class BT_BUVorsorgeartVorgabeInfo : BT_InfoBasis
    {
        /// <summary>
        /// _text goes to the base constructor, and AuswahlEintrag later reads it back through the
        /// inherited Text.
        /// </summary>
        private BT_BUVorsorgeartVorgabeInfo(string _schluessel, string _text, BT_ST_BUVorsorgeart? _buVorsorgeart, BT_ST_NaeherungErfassung? _naeherungErfassung)
            : base(_text)
        {
            Schluessel = _schluessel;
            BUVorsorgeart = _buVorsorgeart;
            VorgabeArt = _naeherungErfassung;
            // Ruhegehalt also maps to Berufsunfaehigkeit here, since it passes that
            // BUVorsorgeart; VorgabeKunde's null falls to the default and gets no Versorgungsart.
            switch (_buVorsorgeart)
            {
                //volle Erwerbsminderung
                case BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente:

                    // Only the full variant and Ruhegehalt, which passes the same BUVorsorgeart,
                    // get a Versorgungsart of Berufsunfaehigkeit.
                    Versorgungsart = BT_ST_Versorgungsart.Berufsunfaehigkeit;
                    break;

                //halbe Erwerbsminderung
                case BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente:

                    Versorgungsart = BT_ST_Versorgungsart.HalbeErwerbsminderungsrente;
                    break;

                //keine Erwerbsminderung
                case BT_ST_BUVorsorgeart.KeineErwerbsminderungsrente:
                // The default branch also catches a null _buVorsorgeart, so Keine and VorgabeKunde
                // both end with no Versorgungsart.
                default:

                    Versorgungsart = null;
                    break;
            }
        }

        /// <summary>
        /// The approximation mode is null only for KeineErwerbsminderungsrente. In that case
        /// FuelleBipro leaves an existing block's VorgabeArt unchanged.
        /// </summary>
        public BT_ST_NaeherungErfassung? VorgabeArt { get; set; }
        public BT_ST_Versorgungsart? Versorgungsart { get; set; }
        public BT_ST_BUVorsorgeart? BUVorsorgeart { get; set; }
        /// <summary>
        /// Three keys are the enum member names, and VorgabeKunde and Ruhegehalt use fixed strings.
        /// FuelleBipro and Auswahlliste match options by this key.
        /// </summary>
        public string Schluessel { get; set; }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // Builds a new selection entry on each access, pairing the key with the display
                // text.
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
        }

        public static BT_BUVorsorgeartVorgabeInfo VolleErwerbsminderungsrente
        {
            get
            {
                return new BT_BUVorsorgeartVorgabeInfo(
                    BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente.ToString(),
                    "volle Erwerbsminderungsrente (Näherung)",
                    BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente,
                    BT_ST_NaeherungErfassung.NaeherungJa);
            }
        }

        public static BT_BUVorsorgeartVorgabeInfo HalbeErwerbsminderungsrente
        {
            get
            {
                return new BT_BUVorsorgeartVorgabeInfo(
                    BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente.ToString(),
                    "halbe Erwerbsminderungsrente (Näherung)",
                    BT_ST_BUVorsorgeart.HalbeErwerbsminderungsrente,
                    BT_ST_NaeherungErfassung.NaeherungJa);
            }
        }
        public static BT_BUVorsorgeartVorgabeInfo KeineErwerbsminderungsrente
        {
            get
            {
                return new BT_BUVorsorgeartVorgabeInfo(
                    BT_ST_BUVorsorgeart.KeineErwerbsminderungsrente.ToString(),
                    "keine Erwerbsminderungsrente",
                    BT_ST_BUVorsorgeart.KeineErwerbsminderungsrente,
                    null);
            }
        }

        public static BT_BUVorsorgeartVorgabeInfo VorgabeKunde
        {
            get
            {
                return new BT_BUVorsorgeartVorgabeInfo(
                    "VorgabeKundeSchluessel",
                    "Vorgabe Kunde",
                    null,
                    BT_ST_NaeherungErfassung.NaeherungNein);
            }
        }
        /// <summary>
        /// Ruhegehalt shares BUVorsorgeart Volle with VolleErwerbsminderungsrente, so only
        /// VorgabeArt (NaeherungRuhegehalt versus NaeherungJa) tells the two apart.
        /// </summary>
        public static BT_BUVorsorgeartVorgabeInfo Ruhegehalt
        {
            get
            {
                return new BT_BUVorsorgeartVorgabeInfo(
                    "VorgabeRuhegehalt",
                    "Ruhegehalt (Näherung)",
                    BT_ST_BUVorsorgeart.VolleErwerbsminderungsrente,
                    BT_ST_NaeherungErfassung.NaeherungRuhegehalt);
            }
        }

        /// <summary>
        /// The order matters because every lookup uses FirstOrDefault. A match on BUVorsorgeart
        /// Volle alone returns VolleErwerbsminderungsrente before Ruhegehalt is reached.
        /// </summary>
        public static IEnumerable<BT_BUVorsorgeartVorgabeInfo> Alle()
        {
            yield return VolleErwerbsminderungsrente;
            yield return HalbeErwerbsminderungsrente;
            yield return KeineErwerbsminderungsrente;
            yield return VorgabeKunde;
            yield return Ruhegehalt;
            yield break;
        }

        /// <summary>
        /// Reverses FuelleBipro by recovering the option from the stored BUVorsorgeartVorgabe and
        /// the VorgabeArt of the statutory Berufsunfaehigkeit block. It returns null for a null
        /// person, for missing partner data, or when no option fits.
        /// </summary>
        public static BT_BUVorsorgeartVorgabeInfo Create(BT_Person _person)
        {
            if (_person == null)
            {
                return null;
            }

            //Hole Analyse Partner Daten
            BT_AnalysePartnerDaten analysePartnerDaten = _person.GetAnalysePartnerDaten();

            if (analysePartnerDaten != null)
            {
                //hole Versorgungsbaustein der Gesetzlichen Rente
                BT_GesetzlicherVersorgungsbaustein grv = analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);

                //wenn keine Eingaben in der LBA der VorgabeArtBU gemacht wurden
                if (analysePartnerDaten.BUVorsorgeartVorgabe == null)
                {
                    //wenn vorhanden ist es eine Vorgabe des Kunden
                    if (grv != null && grv.VorgabeArt == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.VorgabeArt)
                    {
                        return VorgabeKunde;
                    }

                    //Ansonsten wird nichts zurück gegeben
                    return null;
                }

                if (grv != null)
                {
                    // For example, with BUVorsorgeartVorgabe Volle and a block VorgabeArt of
                    // NaeherungRuhegehalt, this returns Ruhegehalt. With NaeherungJa it returns
                    // VolleErwerbsminderungsrente.
                    var info = Alle().FirstOrDefault(_info => _info.VorgabeArt == grv.VorgabeArt
                                                              && _info.BUVorsorgeart == analysePartnerDaten.BUVorsorgeartVorgabe);
                    if (info == null)
                    {
                        // This runs when the block's VorgabeArt fits no option with that
                        // BUVorsorgeart. For example, Keine may be stored while the block still
                        // holds NaeherungJa from an earlier choice. The first search then fails,
                        // and this one returns KeineErwerbsminderungsrente.
                        info = Alle().FirstOrDefault(_info => _info.BUVorsorgeart == analysePartnerDaten.BUVorsorgeartVorgabe);
                    }

                    return info;
                }

                // Without a block, only BUVorsorgeart decides, so a stored Volle yields
                // VolleErwerbsminderungsrente even if Ruhegehalt had been chosen.
                return Alle().FirstOrDefault(_info => _info.BUVorsorgeart == analysePartnerDaten.BUVorsorgeartVorgabe);
            }

            return null;
        }

        /// <summary>
        /// A null person, a blank or unknown key, or missing partner data all leave the data
        /// untouched.
        /// </summary>
        public static void FuelleBipro(string _schluessel, BT_Person _person)
        {
            if (_person == null)
            {
                return;
            }

            //wenn der Schlüssel nicht leer ist
            if (!string.IsNullOrWhiteSpace(_schluessel))
            {
                BT_BUVorsorgeartVorgabeInfo info = Alle()
                    .FirstOrDefault(_info => _info.Schluessel == _schluessel);

                if (info != null)
                {
                    BT_AnalysePartnerDaten analysePartnerDaten = _person.GetAnalysePartnerDaten();

                    if (analysePartnerDaten != null)
                    {
                        // This is written even when it is null, as for VorgabeKunde, so any
                        // earlier BUVorsorgeartVorgabe is cleared and Create takes its null
                        // branch.
                        analysePartnerDaten.BUVorsorgeartVorgabe = info.BUVorsorgeart;
                        BT_GesetzlicherVersorgungsbaustein grv = analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);

                        //wenn die gesetzliche RV vorhanden ist
                        if (grv != null)
                        {
                            //wenn wir einen Wert in der Vorgabe Art haben
                            if (info.VorgabeArt.HasValue)
                            {
                                // Skipped for KeineErwerbsminderungsrente, whose VorgabeArt is
                                // null, so the block keeps its previous mode.
                                grv.VorgabeArt = info.VorgabeArt;
                            }
                        }
                        //Sonst muss sie angelegt werden
                        else
                        {
                            //wenn der angegebene Wert, der der Entscheidung vom Kunden oder dem Ruhegehalt entspricht
                            if (info.Schluessel == VorgabeKunde.Schluessel || info.Schluessel == Ruhegehalt.Schluessel)
                            {
                                // New entries are always for full reduced earnings, paid monthly
                                // in euros, and carry the chosen VorgabeArt (NaeherungNein or
                                // NaeherungRuhegehalt) so Create recognises the chosen option.
                                var neueGesetzlicheVersorgunsBaustein = new BT_GesetzlicherVersorgungsbaustein
                                {
                                    ArtID = BT_ST_Versorgungsart.Berufsunfaehigkeit,
                                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                                    VorgabeArt = info.VorgabeArt,
                                    Waehrung = BT_ST_Waehrungsschluessel.Euro
                                };

                                analysePartnerDaten.VorhandeneVersorgung.Add(neueGesetzlicheVersorgunsBaustein);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the choices shown for a person. Beamte see only Ruhegehalt, self-employed persons
        /// without statutory insurance see only VorgabeKunde, and everyone else, including a null
        /// person, sees the other four options.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>>
            Auswahlliste(BT_Person _person)
        {
            bool istBeamter = false;
            bool selbststaendig = false;
            if (_person != null)
            {
                // The Beamter check comes first, so a person who is both Beamter and self-employed
                // gets only Ruhegehalt.
                istBeamter = _person.IstBeamter();
                selbststaendig = _person.IstSelbststaendigOhneGrv();
            }

            if (istBeamter)
            {
                yield return Ruhegehalt.AuswahlEintrag;
                yield break;
            }

            if (selbststaendig)
            {
                yield return VorgabeKunde.AuswahlEintrag;
                yield break;
            }

            // Options are yielded in Alle order with Ruhegehalt left out, which gives Volle,
            // Halbe, Keine, then VorgabeKunde.
            foreach (var eintrag in Alle())
            {
                if (eintrag.Schluessel != Ruhegehalt.Schluessel)
                {
                    yield return eintrag.AuswahlEintrag;
                }
            }

            yield break;
        }
    }
}
