/*
 * Builds the application's "other agreements" text and offers helpers for choosing a module,
 * removing portfolio-action data, reading prior-contract premiums and setting end ages.
 * SetSonstigeVereinbarung walks every life product of an application. For each product it appends
 * clause texts chosen by the main insurance, by product type and by user rights, joins them with "
 * / ", and writes the joined text to the application once at the end. GetModul checks instance
 * flags first and only then falls back to the static product-based mapping. The end-age setters
 * find a matching rider element and pass it to AktualisiereEndalterFuerElementarprodukt.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Linq;
using System.Text;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Basisfunktionen für SYRIVO-rieskalkulator
	/// </summary>
    public partial class BT_LebenBasis : BT_Basis
	{
        #region #### Methods
        /// <summary>
        /// Each clause is appended only when its condition holds, so the result can be an empty
        /// string. The field is still overwritten with that empty string at the end.
        /// </summary>
        public void SetSonstigeVereinbarung(BT_Antrag _antrag)
        {
            StringBuilder result = new StringBuilder();
            // This flag is declared outside the product loop, so it is shared by every product. A
            // " / " separator therefore goes between any two clauses, including clauses from
            // different products, and never before the first one.
            bool sonstigeWurdeGesetzt = false;

            foreach (var lebenProdukt in _antrag.GetLebenProdukte())
            {
                var HauptVersicherung = lebenProdukt.GetHauptVersicherung();
                var VersicherterHV = lebenProdukt.GetVersichertePersonHV(_antrag.Partnerliste());

                string Vorabanfragenummer = "";
                // Only the first condition entry of the main insurance is read for the pre-inquiry
                // number. Any later entries are ignored.
                if (HauptVersicherung.Kondition.FirstOrDefault() != null && !string.IsNullOrWhiteSpace(HauptVersicherung.Kondition.FirstOrDefault().Vorabanfrage))
                {
                    Vorabanfragenummer = HauptVersicherung.Kondition.FirstOrDefault().Vorabanfrage;
                }

                if (!string.IsNullOrWhiteSpace(Vorabanfragenummer))
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Vorabanfragenummer: ");
                    result.Append(Vorabanfragenummer);
                    sonstigeWurdeGesetzt = true;
                }

                // This check and the two rights checks below depend only on the application and
                // the user, not on the current product. Each loop pass evaluates them again, so
                // with two products their text is appended twice.
                if (ErgebnisVoranfrageAnzeigen(_antrag))
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Vorabanfrage gemäß Anhang");
                    sonstigeWurdeGesetzt = true;
                }

                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Datenschutzrechtlicher Hinweis: vermittelt in Kooperation mit Musterfirma AG, Beispielstraße 1, 12345 Musterstadt, Tel: 01234/56789-0, Fax: 01234/56789-11, info@partner-a.example, www.partner-a.example");
                    sonstigeWurdeGesetzt = true;
                }

                if (IstRechtVorhanden(BT_Rechtezugriff.DatenschutzHinweisBankenvertrieb))
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Datenschutzrechtlicher Hinweis: vermittelt in Kooperation mit Beispielpartner GmbH & Co KG, Musterallee 2, 54321  Beispielstadt, Tel:  09876/54321-0, Fax: 09876/54321-410, info@partner-b.example");
                    sonstigeWurdeGesetzt = true;
                }

                // The term in months is years × 12 plus the extra months. For example, 4 years and
                // 6 months gives 54. The extra months are added only when years are set, so a term
                // given in months alone stays 0.
                int aktuelleDauerInMonaten = 0;
                if (HauptVersicherung.Dauer != null && HauptVersicherung.Dauer.LaufzeitJahre != null)
                {
                    aktuelleDauerInMonaten = HauptVersicherung.Dauer.LaufzeitJahre.Value * 12;
                    if (HauptVersicherung.Dauer.LaufzeitMonate != null)
                    {
                        aktuelleDauerInMonaten = aktuelleDauerInMonaten + HauptVersicherung.Dauer.LaufzeitMonate.Value;
                    }
                }

                // Only the first premium entry is read, and only its whole years. A missing
                // premium list, duration or year count leaves 0, and 0 fails every "> 1" and "==
                // 1" test below.
                int aktuelleBeitragsZahlungsdauerInJahren = 0;
                if (HauptVersicherung.Beitrag != null && HauptVersicherung.Beitrag.Count > 0 && HauptVersicherung.Beitrag[0].Dauer != null && HauptVersicherung.Beitrag[0].Dauer.LaufzeitJahre != null)
                {
                    aktuelleBeitragsZahlungsdauerInJahren = HauptVersicherung.Beitrag[0].Dauer.LaufzeitJahre.Value;
                }

                // This if/else-if chain appends at most one of the three clauses per product. The
                // pension-commitment clause wins over the pension-fund clause, and that one wins
                // over the Vervielfältigung clause.
                if (lebenProdukt.IstPensionszusage())
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Es handelt sich hierbei um die Rückdeckungsversicherung einer Pensionszusage (ADG 25)");
                    sonstigeWurdeGesetzt = true;
                }
                else if (lebenProdukt.IstPensionsfonds())
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("AdG 68 / unwiderrufliches Bezugsrecht für hauptversicherte Person ab Beginn");
                    sonstigeWurdeGesetzt = true;
                }
                else if (lebenProdukt.IstVervielfaeltigung())
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Betriebsaustritt ist am ");

                    // When no exit date is set, the date is left out and the text before and after
                    // it is joined directly.
                    if (VersicherterHV.Betriebsaustritt.HasValue)
                    {
                        result.Append(VersicherterHV.Betriebsaustritt.Value.ToString("dd.MM.yyyy"));
                    }

                    result.Append(". Vervielfältigungs-Direktversicherung: Versicherungsnehmer (Arbeitgeber) und versicherte Person (Arbeitnehmer) beantragen, dass nach Beendigung des Arbeitsverhältnisses der Versicherungsnehmer-Wechsel auf die versicherte Person im Rahmen des versicherungsvertraglichen Verfahrens (§ 2 Abs. 2 BetrAVG) durchgeführt wird.");
                    sonstigeWurdeGesetzt = true;
                }

                // This check sits outside the chain above, so a liquidation insurance can add its
                // clause next to one of the three previous ones.
                if (lebenProdukt.IstLiquidationsversicherung())
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Zuordnung zum Gruppenvertrag 555.555.6; Zusatzvereinbarung zur Liquidationsversicherung");
                    sonstigeWurdeGesetzt = true;
                }

                // The first three terms match the block below: a value-account product, a
                // capitalisation tariff, and TarifEndung(…, 1) returning 4. Without variant K3,
                // the term must be under 60 months with recurring payment and a premium term over
                // one year, or under 48 months with single payment and a premium term of exactly
                // one year. With K3, both payment cases need under 36 months. For example, non-K3,
                // monthly payment, 48 months, 4 premium years: 48 < 60 and 4 > 1, so the clause is
                // added. Recurring payment with a one-year premium term matches no branch.
                if (lebenProdukt.IstWertkonto() && HauptVersicherung.IstKapitalisierungstarif() && TarifEndung(HauptVersicherung, 1) == 4 && ((((aktuelleDauerInMonaten < 60 && HauptVersicherung.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && aktuelleBeitragsZahlungsdauerInJahren > 1) || (aktuelleDauerInMonaten < 48 && HauptVersicherung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && aktuelleBeitragsZahlungsdauerInJahren == 1)) && HauptVersicherung.Variante != BT_EnumVarianteErweitert.RabattierterTarif_K3) || (((aktuelleDauerInMonaten < 36 && HauptVersicherung.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && aktuelleBeitragsZahlungsdauerInJahren > 1) || (aktuelleDauerInMonaten < 36 && HauptVersicherung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && aktuelleBeitragsZahlungsdauerInJahren == 1)) && HauptVersicherung.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)))
                {
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("Werterhaltungsgarantie übernimmt der Arbeitgeber");
                    sonstigeWurdeGesetzt = true;
                }

                // Products that meet these three terms never reach the check that follows. Both
                // paths end with continue, so such a product's loop pass stops here.
                if (HauptVersicherung.IstKapitalisierungstarif() && TarifEndung(HauptVersicherung, 1) == 4 && lebenProdukt.IstWertkonto())
                {
                    // Without the L_OhneTreuhaender right, the rest of this product is skipped and
                    // no placeholder clause is written. The clauses already appended for the
                    // product stay in the result.
                    if (!IstRechtVorhanden(BT_Rechtezugriff.L_OhneTreuhaender))
                    {
                        continue;
                    }
                    
                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    // The placeholder with blanks is written literally into the agreement text, to
                    // be filled in by hand.
                    result.Append("monatliche Entnahmerate  __________ EUR; erste Entnahmerate am 1. ___.20___");
                    sonstigeWurdeGesetzt = true;
                    continue;
                }

                // This is reached only by products not caught by the value-account block above. It
                // needs at least one element of type BT_ArbeitskraftAbsicherung, together with the
                // same right that controls the first data-protection notice.
                if (lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any() && IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                {

                    if (sonstigeWurdeGesetzt)
                    {
                        result.Append(" / ");
                    }

                    result.Append("inkl. BUZextra (GN193_002)");
                    sonstigeWurdeGesetzt = true;
                }
            }

            // The text is assigned only after all products have been processed, so an exception in
            // the loop leaves the earlier field value unchanged.
            _antrag.SonstigeVereinbarungen = result.ToString();
        }

        /// <summary>
        /// The caller's name goes in front of both messages, so the exception shows which
        /// calculation failed. A missing product raises ArgumentNullException naming the parameter.
        /// A product without a main insurance raises NullReferenceException instead of returning
        /// null.
        /// </summary>
        protected BT_Elementarprodukt GetHauptversicherungMitException(BT_Produkt _lebenProdukt, string _methodennameFuerExeption)
        {
            if (_lebenProdukt == null)
            {
                throw new ArgumentNullException("_lebenProdukt", _methodennameFuerExeption + " benötigt gültiges Leben-Produkt");
            }

            BT_Elementarprodukt result = _lebenProdukt.GetHauptVersicherung();

            if (result == null)
            {
                throw new NullReferenceException(_methodennameFuerExeption + " benötigt gültige Hauptversicherung");
            }

            return result;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first match wins. The four instance flags come
        /// before the TAA, so they decide the module even when _taa is null. Among the flags,
        /// IstBUkompass wins over IstRentenkompass, then the serial-offer call, then the
        /// portfolio-action call.
        /// </summary>
        public Modul GetModul(BT_TAA _taa = null)
        {
            if (IstBUkompass)
            {
                return Modul.LV_KompassArbeitskraft;
            }

            if (IstRentenkompass)
            {
                return Modul.LV_KompassAltersvorsorge;
            }

            if (AufrufAusSerienangebot)
            {
                return Modul.LSerienangebotRentenkompass;
            }

            if (AufrufAusBestandsaktion)
            {
                return Modul.LBestandsaktionskompass;
            }

            if (_taa != null)
            {
                // The module is found by comparing the TAA's stored module name with the enum
                // member's name text. Any other name goes on to the product-based mapping.
                if (_taa.Modulname == Modul.Lbav4betriebslebensversicherung.ToString())
                {
                    return Modul.Lbav4betriebslebensversicherung;
                }

                if (_taa.Modulname == Modul.Lbav4pensionsfondsversicherung.ToString())
                {
                    return Modul.Lbav4pensionsfondsversicherung;
                }
            }

            // This is reached only when no flag matched. Without a TAA no product can be checked,
            // so the module stays undefined.
            if (_taa == null)
            {
                return Modul.NICHTDEFINIERT;
            }

            return GetModulNameAbhaengigVomLebenProdukt(_taa);
        }

        /// <summary>
        /// Only the first life product and its main insurance are checked. Either one missing gives
        /// NICHTDEFINIERT. The checks form a priority list, so a product matching several
        /// predicates gets the earliest module. For example, a bAV product becomes BAV before its
        /// tariff type is looked at.
        /// </summary>
        public static Modul GetModulNameAbhaengigVomLebenProdukt(BT_TAA _taa)
        {
            BT_Produkt lebenProdukt = _taa.GetErstesLebenProdukt();

            if (lebenProdukt == null)
            {
                return Modul.NICHTDEFINIERT;
            }

            BT_Elementarprodukt HauptVersicherung = lebenProdukt.GetHauptVersicherung();

            if (HauptVersicherung == null)
            {
                return Modul.NICHTDEFINIERT;
            }

            if (lebenProdukt.IstBav())
            {
                return Modul.BAV;
            }

            if (HauptVersicherung.IstBieneMaja())
            {
                return Modul.LV_BieneMaja;
            }

            if (HauptVersicherung.IstSgu())
            {
                return Modul.LBereuungUebernahmegarantie;
            }

            if (HauptVersicherung.IstBerufsunfaehigkeit())
            {
                return Modul.LV_Berufsunfähigkeit;
            }

            if (HauptVersicherung.IstPrivateRente())
            {
                return Modul.LDirektRente;
            }

            if (HauptVersicherung.IstZulagenRente())
            {
                return Modul.LV_ZulagenRente;
            }

            if (HauptVersicherung.IstBasisRente())
            {
                return Modul.LV_BasisRente;
            }

            // Products for which IstBestattungsvorsorge is true are kept out of the risk module
            // here and out of the capital module below. They fall through to the later checks.
            if (HauptVersicherung.IstRisikoOderTodesfallversicherung() && !HauptVersicherung.IstBestattungsvorsorge())
            {
                return Modul.LV_Risikotarife;
            }

            if ((HauptVersicherung.IstKapitallebensTarif() || HauptVersicherung.IstVWL()) && !HauptVersicherung.IstBestattungsvorsorge())
            {
                return Modul.LKapital;
            }

            if (HauptVersicherung.IstPflegeRente())
            {
                return Modul.LPflegekasko;
            }

            if (HauptVersicherung.IstBestattungsversorgung())
            {
                return Modul.LV_Bestattungsvorsorge;
            }

            if (HauptVersicherung.IstKapitalisierungstarif())
            {
                // This check comes after the capital-life, care-annuity and funeral checks, so it
                // applies only to main insurances that none of those matched.
                return Modul.LV_Kapitalisierung;
            }

            if (HauptVersicherung.IstNES())
            {
                return Modul.LNES;
            }

            return Modul.NICHTDEFINIERT;
        }

        public void EntferneBestandsaktionsDatenWennNotwendig()
        {
            // Portfolio-action entries are removed only when the TAA has such data and the
            // online-version flag is not set. RemoveAll with the type-test delegate removes every
            // entry of type BT_BestandsaktionDaten and keeps all other additional data.
            if (TAA.HatBestandsaktionsdaten() && !BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
            {
                TAA.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(delegate(BT_ZusaetzlicheGeschaeftsvorgangDaten _item)
                {
                    return _item is BT_BestandsaktionDaten;
                });
            }
        }

        /// <summary>
        /// Extrahiert von einer übergebenen Vor-/Nebenversicherung
        /// den Beitrag des ersten Produkts in dessen Zahlweise,
        /// abzüglich des Beitrags der ersten Zusatzversicherung.
        /// </summary>
        public bool TryBestandsaktionenHoleVorvertragsBruttobeitragOhneZVS(BT_VorNebenVersicherung vorNebenversicherung, out decimal beitrag, out string meldung)
        {
            // The out values must be assigned before the try block, so every return path,
            // including the catch, leaves them defined. The result is 0 with an empty message.
            beitrag = 0.00m;
            meldung = string.Empty;

            // This returns true whenever no exception occurs, even when nothing was found and the
            // premium stays 0. Only exceptions return false, with their message.
            try
            {
                beitrag = 0.00m;
                if (vorNebenversicherung != null)
                {
                    // Only the first sales product and its first product are read. Later entries
                    // are ignored.
                    BT_Verkaufsprodukt beitragVorNebenVersicherung = vorNebenversicherung.Verkaufsprodukt.FirstOrDefault();
                    if (beitragVorNebenVersicherung != null)
                    {
                        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt = beitragVorNebenVersicherung.Produkt.FirstOrDefault();
                        if (produkt != null)
                        {
                            // The premium is read in the product's own payment mode, not converted
                            // to a month or year. An empty premium list gives 0 through
                            // FirstOrDefault, which fails the positive check.
                            decimal beitragProdukt = produkt.GetBeitrag(produkt.GetZahlweise(), BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                            if (beitragProdukt > 0)
                            {
                                // If the product is not a life product, the premium stays 0 even
                                // when it is positive.
                                BT_Produkt lebenProdukt = produkt as BT_Produkt;
                                if (lebenProdukt != null)
                                {
                                    // The first element not marked as main insurance is taken as
                                    // the rider to subtract. Only that single rider is subtracted,
                                    // not the sum of all riders.
                                    BT_Elementarprodukt zvs = lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault(_lep => _lep.IstHauptversicherung == false);
                                    if (zvs != null)
                                    {
                                        var beitragZvs = zvs.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                                        if (beitragZvs != null && beitragZvs.Count > 0)
                                        {
                                            decimal zvsBeitrag = beitragZvs[0];

                                            // For example, product premium 100.00 and rider
                                            // premium 15.00 give 85.00. If the rider premium is
                                            // 120.00, the difference is negative and the premium
                                            // stays 0. A rider without premium entries also leaves
                                            // 0.
                                            decimal beitragOhneZvs = beitragProdukt - zvsBeitrag;

                                            if (beitragOhneZvs >= 0)
                                            {
                                                beitrag = beitragOhneZvs;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without any rider, the full product premium is returned.
                                        beitrag = beitragProdukt;
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                meldung = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Extrahiert von einer übergebenen Vor-/Nebenversicherung
        /// den Beitrag des ersten Produkts, umgerechnet auf einen Monat.
        /// </summary>
        public bool TryBestandsaktionenHoleVorvertragsbeitragMonatlich(BT_VorNebenVersicherung _vorNebenversicherung, out decimal _monatsbeitrag, out string _meldung)
        {
            // Unlike the gross-premium method, every missing input returns false with its own
            // message. Only a found product with a convertible payment mode returns true.
            _monatsbeitrag = 0.00m;
            _meldung = string.Empty;

            try
            {
                if (_vorNebenversicherung != null)
                {
                    BT_Verkaufsprodukt beitragVorNebenVersicherung = _vorNebenversicherung.Verkaufsprodukt.FirstOrDefault();
                    if (beitragVorNebenVersicherung != null)
                    {
                        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt = beitragVorNebenVersicherung.Produkt.FirstOrDefault();
                        if (produkt != null)
                        {
                            // The premium is read in the product's payment mode. Each case below
                            // divides by the number of months in that period.
                            decimal beitragProdukt = produkt.GetBeitrag(produkt.GetZahlweise(), BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();

                            decimal beitrag = 0.00m;
                            switch (produkt.GetZahlweise())
                            {
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    if (beitragProdukt > 0)
                                    {
                                        // Math.Round with two digits uses banker's rounding by
                                        // default, where a value exactly halfway rounds to the
                                        // even digit. For example, 100.01 per half-year gives
                                        // 100.01 / 6 = 16.668333… and becomes 16.67.
                                        beitrag = Math.Round(beitragProdukt / 6, 2);
                                    }
                                    break;

                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    if (beitragProdukt > 0)
                                    {
                                        // For example, 90.00 per quarter gives 30.00 per month.
                                        beitrag = Math.Round(beitragProdukt / 3, 2);
                                    }
                                    break;

                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    if (beitragProdukt > 0)
                                    {
                                        // For example, 100.00 per year gives 8.333… per month,
                                        // rounded to 8.33.
                                        beitrag = Math.Round(beitragProdukt / 12, 2);
                                    }
                                    break;

                                // In every listed mode, a premium of zero or less leaves the
                                // monthly value at 0 and the method still returns true.
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    if (beitragProdukt > 0)
                                    {
                                        beitrag = beitragProdukt;
                                    }
                                    break;

                                // Any mode without a case, such as single payment, has no monthly
                                // equivalent here. The method returns false, and the monthly
                                // premium stays 0.
                                default:
                                    {
                                        _meldung = "Diese Zahlweise ist nicht umrechenbar";
                                        return false;
                                    }
                            }

                            _monatsbeitrag = beitrag;

                            return true;
                        }
                        else
                        {
                            // This branch runs when the first sales product has no product.
                            _meldung = "beitragVorNebenVersicherung nicht verfügbar";
                            return false;
                        }
                    }
                    else
                    {
                        _meldung = "VerkaufsProdukt ist null";
                        return false;
                    }
                }
                else
                {
                    _meldung = "vorNebenversicherung ist null";
                    return false;
                }
            }
            catch (Exception e)
            {
                _meldung = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Endalter setzen, egal bei Sofort- oder Spätbeginn
        /// </summary>
        /// <param name="_lebenProdukt">LebenProdukt, in dem das Endalter der HV gesetzt wird</param>
        /// <param name="_endalter">Endalter der hauptversicherten Person</param>
        public void AktualisiereEndalterDerHV(int? _endalter, BT_Produkt _lebenProdukt)
        {
            // A missing product or main insurance makes this a no-op, and in that case the end age
            // is not stored either.
            if (_lebenProdukt == null)
            {
                return;
            }

            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptversicherung == null)
            {
                return;
            }

            // The end age is stored first, because both following paths work out duration or
            // expiry from the stored value.
            BT_VersichertBisAlterHV.SetWert(_lebenProdukt, _endalter);

            // Immediate-start insurances update their duration through AktualisiereDauer with null
            // arguments and return. The end-age-based duration and expiry steps below are skipped
            // for them.
            if (hauptversicherung.IstSofortbeginnend())
            {
                AktualisiereDauer(null, null, _lebenProdukt);
                return;
            }

            // For deferred starts the order matters. The duration comes from the end age, and the
            // expiry date is then calculated from that new duration and the partner list.
            DauerAusEndalterSetzen(_lebenProdukt);
            // Ablaufdatum abhängig von der Dauer setzen
            AblaufAusDauerSetzen(_lebenProdukt, PartnerListe);
        }

        /// <summary>
        /// Setzt das Endalter einer BUZ-Rente des Lebenprodukts, sofern die BUZ gefunden wird
        /// </summary>
        public void SetBuzEndalterRente(int? _wert, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // A null list or an empty list of matching annuity elements makes this a no-op.
            // Otherwise only the first match is updated, even when several elements have the given
            // characteristics.
            var rentARZ = _produkt.RentenElementarProdukt(_auspraegung, _person);

            if (rentARZ == null)
            {
                return;
            }

            var buz = rentARZ.FirstOrDefault();

            if (buz == null)
            {
                return;
            }

            AktualisiereEndalterFuerElementarprodukt(_wert, _produkt, buz);
        }

        /// <summary>
        /// Setzt das Endalter einer BUZ-Beitragsbefreiung des Lebenprodukts, sofern die BUZ gefunden wird
        /// </summary>
        public void SetBuzEndalterBeitragsbefreiung(int? _wert, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // The lookup works like the BUZ annuity setter but searches premium-waiver elements.
            // Only the first match gets the new end age.
            var buBef = _produkt.BeitragsbefreiungElementarProdukt(_auspraegung, _person);

            if (buBef == null)
            {
                return;
            }

            var buz = buBef.FirstOrDefault();

            if (buz == null)
            {
                return;
            }

            AktualisiereEndalterFuerElementarprodukt(_wert, _produkt, buz);
        }

        /// <summary>
        /// Setzt das Endalter einer SHB-Beitragsbefreiung des Lebenprodukts, sofern die SHB gefunden wird
        /// </summary>
        public void SetSHBEndalterBeitragsbefreiung(int? _wert, BT_Produkt _produkt, BT_Person _person)
        {
            // The premium-waiver search is limited to the DreadDisease_DD characteristic. Only the
            // first element found is updated, and a null or empty result leaves everything
            // unchanged.
            var buBef = _produkt.BeitragsbefreiungElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD }, _person);

            if (buBef == null)
            {
                return;
            }

            var shb = buBef.FirstOrDefault();

            if (shb == null)
            {
                return;
            }

            AktualisiereEndalterFuerElementarprodukt(_wert, _produkt, shb);
        }

        /// <summary>
        /// Setzt das Endalter einer UBUZ-Rente des Lebenprodukts, sofern die UBUZ gefunden wird
        /// </summary>
        public void SetUBuzEndalterRente(int? _wert, BT_Produkt _produkt, BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung buBef = null;
            // The annuity lookup for the UnfallBU_UBU characteristic runs twice, first to check
            // for null and then to take the first element. An empty result leaves buBef null,
            // which ends the method.
            if (_produkt.RentenElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU }, _person) != null)
            {
                buBef = _produkt.RentenElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU }, _person).FirstOrDefault();
            }

            if (buBef == null)
            {
                return;
            }

            AktualisiereEndalterFuerElementarprodukt(_wert, _produkt, buBef);
        }

        /// <summary>
        /// Setzt das Endalter einer UBUZ-Beitragsbefreiung des Lebenprodukts, sofern die UBUZ gefunden wird
        /// </summary>
        public void SetUBuzEndalterBeitragsbefreiung(int? _wert, BT_Produkt _produkt, BT_Person _person)
        {
            // Only premium-waiver elements with the UnfallBU_UBU characteristic are searched, and
            // only the first one found gets the end age.
            var buBef = _produkt.BeitragsbefreiungElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU }, _person);

            if (buBef == null)
            {
                return;
            }

            var ubuz = buBef.FirstOrDefault();

            if (ubuz == null)
            {
                return;
            }

            AktualisiereEndalterFuerElementarprodukt(_wert, _produkt, ubuz);
        }

        #endregion
	}
}
