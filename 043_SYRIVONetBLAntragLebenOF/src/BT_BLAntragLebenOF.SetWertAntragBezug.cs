/*
 * Copies values from captured input fields, each identified by its Schluessel key, onto an
 * application and onto its beneficiary-right records. SetWertAntrag branches on the key. It writes
 * flags and texts onto the application, creates a BT_Antragspruefung or BT_BavAntragsdaten entry
 * when none exists yet, and for "AnfrageGD" runs itself again on each child field. The instance
 * SetWertBezug maps beneficiary keys onto a BT_Bezugsrecht. For some choices it also calls TAA to
 * remove the current beneficiary partner or to create a new one, and it edits the burial entries
 * on this.Antrag. The static SetWertBezug overload reacts only to the two "hatabweichende" flags
 * and removes the right from the product when the flag is not true.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : SYRIVO.Net.BL.AntragLeben.BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// A null field or a null application returns at once, and any key that matches no case
        /// falls through the switch and changes nothing.
        /// </summary>
        static void SetWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Antrag _antrag)
        {
            if (_erfassungsfeldInfo == null || _antrag == null)
            {
                return;
            }
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "BesondereVoraussetzungen":
                    _antrag.BesondereVereinbarung = _erfassungsfeldInfo.WertBool();
                    break;
                case "BesondereVoraussetzungenText":
                    _antrag.BesondereVereinbarungText = _erfassungsfeldInfo.WertText();
                    break;
                case "SonstigeVereinbarungen":
                    _antrag.BesondereVereinbarungen = _erfassungsfeldInfo.WertText();
                    break;
                case "EMailVermittler":
                    string val = _erfassungsfeldInfo.WertText();
                    // A null e-mail text leaves the application unchanged, and this return leaves
                    // the whole method, not just this case.
                    if (val == null) return;
                    BT_Basis bL = new BT_Basis(_antrag);
                    bL.AktuellerVermittlerAlsJurPerson.SetEMail(val);
                    // Assigning to the parameter only replaces this call's local reference, so
                    // callers see the e-mail change only through the objects themselves.
                    _antrag = bL.Antrag;
                    break;
                case "PosFrageListe":
                case "MitScanAntrag":
                    BT_Antragspruefung antragspruefung = null;
                    // Reuses the first BT_Antragspruefung in ZusaetzlicheAntragsdaten and adds a
                    // new one only when there is none, so one call never adds a second entry.
                    if (_antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() == 0)
                    {
                        antragspruefung = new BT_Antragspruefung();
                        _antrag.ZusaetzlicheAntragsdaten.Add(antragspruefung);
                    }
                    else
                    {
                        antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    }
                    string value = _erfassungsfeldInfo.WertText();
                    // The old flags are kept so that the check after the mapping can tell whether
                    // the selection actually changed anything.
                    var altScanAntrag = antragspruefung.ScanAntrag;
                    var altFragenAmPOS = antragspruefung.fragenAmPOS;
                    var altVoranfrage = antragspruefung.Voranfrage;
                    // The four options map to flags like this: ohneRisikopruefen sets all three
                    // false, mitRisikopruefen sets only fragenAmPOS, ScanAntrag sets ScanAntrag
                    // and fragenAmPOS, and mitVoranfrage sets only Voranfrage. Any other text,
                    // including null, leaves the flags as they were.
                    if (value == "ohneRisikopruefen")
                    {
                        antragspruefung.ScanAntrag = false;
                        antragspruefung.fragenAmPOS = false;
                        antragspruefung.Voranfrage = false;
                    }
                    else if (value == "mitRisikopruefen")
                    {
                        antragspruefung.ScanAntrag = false;
                        antragspruefung.fragenAmPOS = true;
                        antragspruefung.Voranfrage = false;
                    }
                    else if (value == "ScanAntrag")
                    {
                        antragspruefung.ScanAntrag = true;
                        antragspruefung.fragenAmPOS = true;
                        antragspruefung.Voranfrage = false;
                    }
                    else if (value == "mitVoranfrage")
                    {
                        antragspruefung.Voranfrage = true;
                        antragspruefung.fragenAmPOS = false;
                        antragspruefung.ScanAntrag = false;
                    }
                    // Replaces the check result when there is none yet or when any flag changed.
                    // For example, going from mitRisikopruefen to ScanAntrag flips ScanAntrag from
                    // false to true and drops the old result, while picking the same option again
                    // keeps it.
                    if (antragspruefung.Pruefergebnis == null || altScanAntrag != antragspruefung.ScanAntrag || altFragenAmPOS != antragspruefung.fragenAmPOS || altVoranfrage != antragspruefung.Voranfrage)
                        antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                    break;
                case "MitgliedsbeitraegeZurUk":
                    string valueMitgliedsbeitragZurUk = _erfassungsfeldInfo.WertText();
                    // A null or empty value leaves the method before any partner is searched or
                    // changed.
                    if (String.IsNullOrEmpty(valueMitgliedsbeitragZurUk)) return;

                    // Prefers any partner that already carries BT_BavAntragsdaten. Only if none
                    // does, a new entry is attached to the first partner returned by
                    // GetArbeitgeberListe.
                    BT_Partner partnerUK = _antrag.Partner.FirstOrDefault(p => p.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().Any());

                    if (partnerUK == null)
                    {
                        BT_Partner arbeitgeberBav = _antrag.GetArbeitgeberListe().FirstOrDefault();

                        arbeitgeberBav.ZusaetzlichePartnerdaten.Add(new BT_BavAntragsdaten());
                        partnerUK = arbeitgeberBav;
                    }

                    // The first BT_BavAntragsdaten of the chosen partner is the entry that
                    // receives the value.
                    BT_BavAntragsdaten bavAntragsdatenUK = partnerUK.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();

                    if (bavAntragsdatenUK == null)
                    {
                        bavAntragsdatenUK = new BT_BavAntragsdaten();
                        partnerUK.ZusaetzlichePartnerdaten.Add(bavAntragsdatenUK);
                    }

                    // The text is parsed into BT_ST_Finanzierungsform with GetEnumAusText, and the
                    // parsed result is stored as it comes back.
                    bavAntragsdatenUK.MitgliedsbeitraegeZurUK = BT_DatenAllgemein.GetEnumAusText<BT_ST_Finanzierungsform>(valueMitgliedsbeitragZurUk);
                    break;
                case "BeitraegeZurInsolvenzsicherung":
                    string valueBeitraegeInsolvenzvorsorge = _erfassungsfeldInfo.WertText();
                    if (String.IsNullOrEmpty(valueBeitraegeInsolvenzvorsorge)) return;

                    // Uses the same find-or-attach lookup as the MitgliedsbeitraegeZurUk case, so
                    // both values land on the same partner's BT_BavAntragsdaten.
                    BT_Partner partnerIS = _antrag.Partner.FirstOrDefault(p => p.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().Any());

                    if (partnerIS == null)
                    {
                        BT_Partner arbeitgeberBav = _antrag.GetArbeitgeberListe().FirstOrDefault();

                        arbeitgeberBav.ZusaetzlichePartnerdaten.Add(new BT_BavAntragsdaten());
                        partnerIS = arbeitgeberBav;
                    }

                    BT_BavAntragsdaten bavAntragsdatenIS = partnerIS.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();

                    if (bavAntragsdatenIS == null)
                    {
                        bavAntragsdatenIS = new BT_BavAntragsdaten();
                        partnerIS.ZusaetzlichePartnerdaten.Add(bavAntragsdatenIS);
                    }
                    bavAntragsdatenIS.BeitraegeZurInsolvenzversicherung = BT_DatenAllgemein.GetEnumAusText<BT_ST_Finanzierungsform>(valueBeitraegeInsolvenzvorsorge);
                    break;
                case "AnfrageGD":
                    // AnfrageGD is a group field: each child field passes through this same method
                    // with the same application, so nested AnfrageGD children are handled at every
                    // depth.
                    foreach (BT_ErfassungsfeldInfo erfassungsfeldInfoKind in _erfassungsfeldInfo.KindInfos)
                    {
                        SetWertAntrag(erfassungsfeldInfoKind, _antrag);
                    }
                    break;
                case "UnterlagensEinwilligung":
                    // Only a non-null answer is written; an unanswered field keeps the earlier
                    // consent value.
                    bool? valueEinwilligungUpload = _erfassungsfeldInfo.WertBool();
                    if (valueEinwilligungUpload.HasValue)
                        _antrag.EinwilligungSpeicherungDateiupload = valueEinwilligungUpload.Value;
                    break;

            }
        }

        /// <summary>
        /// The record arrives as object and is cast. Anything that is not a BT_Bezugsrecht, or a
        /// field flagged by IstSetterNichtAufrufen, is ignored. This variant needs an instance
        /// because it uses TAA and this.Antrag.
        /// </summary>
        private void SetWertBezug(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _bezugsrecht)
        {
            BT_Bezugsrecht bz = _bezugsrecht as BT_Bezugsrecht;

            if (bz == null || _erfassungsfeldInfo.IstSetterNichtAufrufen())
                return;
            // For the two flag keys, true marks the right as Teilbezugsberechtigter, while false
            // or null only clears Individualabzug and keeps IndexBerechtigter. The return stops
            // the flag from reaching the text handling below.
            if (_erfassungsfeldInfo.Schluessel == "hatabweichendeBezugsberechtigung" || _erfassungsfeldInfo.Schluessel == "hatabweichendeBezugsberechtigungfuerRisikotarife")
            {
                bool? value = _erfassungsfeldInfo.WertBool();
                if (value == true)
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                }
                else
                {
                    bz.Individualabzug = null;
                }
                return;
            }

            // Every remaining key needs a text value, and a null text skips all of the handling
            // below.
            string wert = _erfassungsfeldInfo.WertText();
            if (wert == null)
                return;

            // The free-text declaration keys are stored verbatim in Individualabzug without
            // changing who the beneficiary is.
            if (_erfassungsfeldInfo.Schluessel == "BezugLebenErklaerung" || _erfassungsfeldInfo.Schluessel == "BezugTodErklaerung" || _erfassungsfeldInfo.Schluessel == "BezugAblebendeserstenVersorgersErklaerung" || _erfassungsfeldInfo.Schluessel == "BezugTodRisikolvErklaerung" || _erfassungsfeldInfo.Schluessel == "TexteabweichendeBezugsberechtigung" || _erfassungsfeldInfo.Schluessel == "TexteabweichendeBezugsberechtigungfuerRisikotarife")
            {
                bz.Individualabzug = wert;
            }
            else if (_erfassungsfeldInfo.Schluessel == "BezugLebenBav")
            {
                // The comparison is against the enum member name from ToString().
                // "VersichertePerson_2" selects the insured person and forces a revocable right.
                // Any other text selects the policyholder, and the right is irrevocable only for
                // the exact text "Vpunwiderruflich".
                if (wert == BT_ST_Bezugsrecht.VersichertePerson_2.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.VersichertePerson_2;
                    bz.UnwiderruflichesBezugsrecht = false;
                }
                else
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1;
                    bz.UnwiderruflichesBezugsrecht = (wert == "Vpunwiderruflich");
                }
            }
            else if (_erfassungsfeldInfo.Schluessel == "BezugLebenArbeitgeberAnteil")
            {
                // Always names the policyholder here. As with BezugLebenBav, the right is
                // irrevocable only for "Vpunwiderruflich".
                bz.IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1;
                bz.UnwiderruflichesBezugsrecht = (wert == "Vpunwiderruflich");
            }
            else if (_erfassungsfeldInfo.Schluessel == "BezugTodBav")
            {
                // All three fields and any earlier beneficiary partner are cleared first, so each
                // choice starts from a clean state. Without this, switching from
                // Teilbezugsberechtigter to Vp would keep the old person and Sterbegeldberechtigt.
                bz.IndexBerechtigter = null;
                bz.BezugsrechtBav = null;
                bz.Sterbegeldberechtigt = null;


                if (bz.Bezugsberechtigter != null)
                {
                    TAA.LoeschePartner(bz.Bezugsberechtigter.PartnerID);
                    bz.Bezugsberechtigter = null;
                }
                // The first three matches set IndexBerechtigter and the next three set
                // BezugsrechtBav. Text that matches none of them leaves everything cleared.
                if (wert == BT_ST_Bezugsrecht.VersichertePerson_2.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.VersichertePerson_2;
                }
                else if (wert == BT_ST_Bezugsrecht.GesetzlicheErbfolge_5.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.GesetzlicheErbfolge_5;
                }
                else if (wert == BT_ST_Bezugsrecht.AbLebendenErstenVersorger.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.AbLebendenErstenVersorger;
                }
                else if (wert == BT_ST_BezugsrechtBav.Vp.ToString())
                {
                    bz.BezugsrechtBav = BT_ST_BezugsrechtBav.Vp;
                }
                else if (wert == BT_ST_BezugsrechtBav.VpRechtsnachfolger.ToString())
                {
                    bz.BezugsrechtBav = BT_ST_BezugsrechtBav.VpRechtsnachfolger;
                }
                else if (wert == BT_ST_BezugsrechtBav.AbLebendenErstenVersorger.ToString())
                {
                    bz.BezugsrechtBav = BT_ST_BezugsrechtBav.AbLebendenErstenVersorger;

                    // This option and Teilbezugsberechtigter both create a fresh person through
                    // TAA and link it to the right only by PartnerID.
                    BT_Person p = TAA.NeuePersonErstellenUndHinzufuegen();
                    bz.Bezugsberechtigter = new BT_Bezugsberechtigter { PartnerID = p.PartnerID };
                }
                else if (wert == BT_ST_Bezugsrecht.Teilbezugsberechtigter.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                    bz.Sterbegeldberechtigt = true;
                    BT_Person p = TAA.NeuePersonErstellenUndHinzufuegen();
                    bz.Bezugsberechtigter = new BT_Bezugsberechtigter { PartnerID = p.PartnerID };
                }
            }
            else if (_erfassungsfeldInfo.Schluessel == "BezugTodBavDirektversicherungNach40B")
            {
                // The same reset as BezugTodBav, but only two options are accepted here. Any other
                // value leaves the right with no beneficiary set.
                bz.IndexBerechtigter = null;
                bz.BezugsrechtBav = null;
                bz.Sterbegeldberechtigt = null;


                if (bz.Bezugsberechtigter != null)
                {
                    TAA.LoeschePartner(bz.Bezugsberechtigter.PartnerID);
                    bz.Bezugsberechtigter = null;
                }
                if (wert == BT_ST_Bezugsrecht.GesetzlicheErbfolge_5.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.GesetzlicheErbfolge_5;
                }
                else if (wert == BT_ST_Bezugsrecht.Teilbezugsberechtigter.ToString())
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                }
            }

            else
            {
                // Every other key lands here. Two fixed burial options are checked first, and
                // after that the text is read as a BT_ST_Bezugsrecht name.
                if (wert == "IndividuellKuraturium")
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                    bz.UnwiderruflichesBezugsrecht = true;
                    // The irrevocable beneficiary is held only as this fixed text, so any earlier
                    // partner and any burial entry are removed below.
                    bz.Individualabzug = "Kuratorium Deutsche Bestattungskultur e. V. unwiderruflich";

                    if (bz.Bezugsberechtigter != null)
                    {
                        TAA.LoeschePartner(bz.Bezugsberechtigter.PartnerID);
                        bz.Bezugsberechtigter = null;
                    }
                    // This option has no chosen undertaker, so every BT_AntragBestattung entry is
                    // taken out of the application.
                    this.Antrag.ZusaetzlicheAntragsdaten.RemoveAll(za => za is BT_AntragBestattung);
                }
                else if (wert == "IndividuellBestatter")
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                    bz.UnwiderruflichesBezugsrecht = true;
                    bz.Individualabzug = null;
                    // Bezugsberechtigter is not set to null here because it is overwritten a few
                    // lines below with the new legal entity.
                    if (bz.Bezugsberechtigter != null)
                    {
                        TAA.LoeschePartner(bz.Bezugsberechtigter.PartnerID);
                    }
                    // Removing all entries and then adding one leaves exactly one
                    // BT_AntragBestattung on the application after this branch.
                    this.Antrag.ZusaetzlicheAntragsdaten.RemoveAll(za => za is BT_AntragBestattung);
                    BT_JuristischePerson jur = TAA.ErstelleNeueJuristischePerson();
                    bz.Bezugsberechtigter = new BT_Bezugsberechtigter { PartnerID = jur.PartnerID };

                    // The chosen undertaker and the beneficiary share the same PartnerID, so both
                    // refer to the legal entity just created.
                    this.Antrag.ZusaetzlicheAntragsdaten.Add(new BT_AntragBestattung { Wunschbestatter = new BT_Wunschbestatter { PartnerID = jur.PartnerID } });
                }
                else
                {
                    // Any other text is parsed as a BT_ST_Bezugsrecht name, and unparsable text
                    // leaves the right unchanged. Individualabzug is kept only when the parsed
                    // value is Teilbezugsberechtigter.
                    var x = wert.GetEnumAusText<BT_ST_Bezugsrecht>();
                    if (x != null)
                    {
                        bz.IndexBerechtigter = x;
                        if (x != BT_ST_Bezugsrecht.Teilbezugsberechtigter)
                        {
                            bz.Individualabzug = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The static overload works on the product instead of the application. It reacts only to
        /// the two flag keys and ignores every other key. When the flag is false or null, it
        /// removes this right from the product's Bezugsrecht list rather than clearing its text.
        /// </summary>
        static void SetWertBezug(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _bezugsrecht, BT_Produktbaustein _produkt)
        {
            BT_Bezugsrecht bz = _bezugsrecht as BT_Bezugsrecht;

            if (bz == null || _erfassungsfeldInfo.IstSetterNichtAufrufen())
                return;

            if (_erfassungsfeldInfo.Schluessel == "hatabweichendeBezugsberechtigung" || _erfassungsfeldInfo.Schluessel == "hatabweichendeBezugsberechtigungfuerRisikotarife")
            {
                bool? value = _erfassungsfeldInfo.WertBool();
                if (value == true)
                {
                    bz.IndexBerechtigter = BT_ST_Bezugsrecht.Teilbezugsberechtigter;
                }
                else
                {
                    _produkt.Bezugsrecht.Remove(bz);
                }
            }
        }
    }
}
