/*
 * Builds the input fields for the employee daily sickness benefit (TA) for a health insurance
 * product and adds them to a field group. First it decides from the occupation criteria and the
 * entry age whether TA may be insured at all. If TA is not allowed, it deletes the TA tariffs,
 * adds a display-only switch and stops. If the product holds TA, it also adds a selection of the
 * waiting period and a daily-rate field. The daily-rate field gets its limits and default from the
 * preset product, the occupation criteria, or an income-based assessment value that is rounded up
 * to a multiple of five.
 */
#region # using *.*

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.Global;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF
    {
        #region # protected void AddTAErfassungsfelder
        /// <summary>
        /// Fügt bedingt die TA Felder hinzu.
        /// </summary>
        /// <param name="gruppe">Gruppierungselement</param>
        /// <param name="produkt">Kranken Produktelement</param>
        /// <param name="produktVoreinstellungen">The produkt voreinstellungen.</param>
        /// <param name="berufkriterien">Berufliche Gegebenheiten zur Berechnung der Folgekosten</param>
        /// <param name="istVoreinstellung">optional, ist zwingend wenn es sich um das Voreinstellungsprodukt handelt</param>
        /// <param name="person">optional, unabdingbar wenn das Produkt eine Person als Kunden hat</param>
        protected void AddTAErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, BT_KrankenProdukt produktVoreinstellungen, BT_Berufkriterien berufkriterien, bool istVoreinstellung = false, BT_Person person = null)
        {
            //multiplikation und differenz für bruttogehaltgrenze (entspricht bei grenze 3412,5 multiplikator/dif 30/5)
            int multiplikator = 30;
            int differenz = 5;

            #region #Krankentagegeld_Arbeitnehmer
            // The switch field that turns TA on or off. Its key is replaced for the preset product
            // so that its value is stored under the preset key.
            BT_ErfassungsfeldInfo<bool?> krankentagegeldArbeitnehmerEfi = BT_KrankenEfiFactory.KrankenTagegeldArbeitnehmerEfi;
            krankentagegeldArbeitnehmerEfi.UpdateNoetig = true;
            if (istVoreinstellung)
                krankentagegeldArbeitnehmerEfi.Schluessel = "VoreinstellungenTagegeldTaAktiv";
            // Youth products only get a different label; the rules for allowing TA are the same.
            if (produkt.Bezeichnung != null && produkt.Bezeichnung.Contains("Jugendliche"))
                krankentagegeldArbeitnehmerEfi.AnzeigeText = "Krankentagegeld für Jugendliche - Arbeitnehmer (TA)";
            krankentagegeldArbeitnehmerEfi.UpdateNoetig = true;
            // Without a person the age stays 0, so the age limit below always passes. If
            // Lebensalter returns null, the lifted comparison `lebensalter < maxEintrittsalterTA`
            // is false, and TA is treated as not allowed.
            int? lebensalter = 0;
            if (person != null)
                lebensalter = person.Lebensalter(produkt.Beginn_DateTime);

            // Supplementary insurance loses the preview-without-check marker, so this field is
            // checked even in preview.
            if (produkt.Versicherungsart != null && produkt.Versicherungsart == BT_ST_KVVersicherungart.Zusatzversicherung)
            {
                krankentagegeldArbeitnehmerEfi.RemoveKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
            }

            //Begrenztes Eintrittsalter
            var maxEintrittsalterTA = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BisAlter70Erlaubt) ? 80 : 60;

            //Tagegeld/TA Erlaubtheit bezügl. Beruf und Alter
            if (berufkriterien == null || (berufkriterien.TAVersbar() && lebensalter < maxEintrittsalterTA))
            {
                //TAWert wird gesondert ermittelt
                krankentagegeldArbeitnehmerEfi.StandardWert = GetVoreinstellungenTagegeldTAAktiv(produktVoreinstellungen);

                // When TA is allowed, the switch is bound to the product with the preset value as
                // its default. Execution then continues to the detail fields below.
                krankentagegeldArbeitnehmerEfi.AddTo(gruppe, produkt, GetWertProduktObj,
                                               krankentagegeldArbeitnehmerEfi.StandardWert,
                                               SetWertProduktObj);
            }
            else
            {
                //gelöste TA-Versicherung löschen
                //erzwingt neuberechnung der TAs (relevant wenn zuvor TA reingesetzt wurden)
                produkt.LoescheTA();
                // When TA is not allowed, the switch is forced to false and shown read-only. The
                // TA tariffs were deleted just before, so any previously chosen TA is
                // recalculated.
                krankentagegeldArbeitnehmerEfi.PflichtFeld = false;
                krankentagegeldArbeitnehmerEfi.StandardWert = false;
                krankentagegeldArbeitnehmerEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                // A "tariff not insurable" hint is added only when PruefeEintrittsalter returns
                // false for tariff TA.
                if (
                         (!PruefeEintrittsalter(krankentagegeldArbeitnehmerEfi, produkt, BT_Tarif.KV_TARIFE.TA, String.Empty, "TA")))
                {
                    krankentagegeldArbeitnehmerEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                                                      BT_ST_Meldung.TarifNichtVersbar,
                                                                                                                      String.Format(Resources.HinweisTarifNichtVersbarBeruf, BT_Tarif.KV_TARIFE.TA)));
                }
                krankentagegeldArbeitnehmerEfi.AddTo(gruppe, produkt, GetWertProduktObj,
                                                     krankentagegeldArbeitnehmerEfi.StandardWert,
                                                     SetWertProduktObj);
                // The early return means no waiting-period or daily-rate field is built when TA is
                // not allowed.
                return;
            }

            #endregion

            // The detail fields exist only if the product actually holds a TA tariff. If the
            // switch is on but no TA tariff is present yet, only the switch is shown.
            if (produkt.HatTA())
            {
                #region #Krankentagegeld Arbeitnehmer
                BT_ErfassungsfeldInfo<string> TArbeits = BT_KrankenEfiFactory.KrankenTageWochenTAEfi;
                TArbeits.UpdateNoetig = true;
                // Net-based products (Netto_3) offer the net variants of the waiting periods. All
                // others offer the full list.
                TArbeits.AuswahlListe = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.AuswahlListe(produkt, produkt.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.Netto_3 ? BT_TagegeldArbeiterInfo.AlleNetto() : BT_TagegeldArbeiterInfo.Alle()).ToList();
                // The default is read from the preset product against the full list, whatever list
                // is offered. An empty result becomes null, so the field starts with no selection.
                var wertTagegeldArbeit = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(produktVoreinstellungen, BT_TagegeldArbeiterInfo.Alle());
                TArbeits.StandardWert = string.IsNullOrEmpty(wertTagegeldArbeit) ? null : wertTagegeldArbeit;
                TArbeits.AddTo(gruppe, produkt, GetWertProduktObj,
                               TArbeits.StandardWert,
                               SetWertProduktObj);

                BT_ErfassungsfeldInfo<int?> tagessatzArbeitnehmer = BT_KrankenEfiFactory.TagessatzTagegeldEfi;
                tagessatzArbeitnehmer.UpdateNoetig = true;

                // For the preset product the limits depend only on its name. Example:
                // "ErwachseneArbeitnehmer" allows 0 to 200, "Erwachsene" allows 0 to 50, and a
                // name containing "Jugendliche" allows 0 to 80. Any other name keeps the maximum
                // the field already had. A null name clears both limits.
                if (istVoreinstellung)
                {
                    if (produkt.Bezeichnung != null)
                    {
                        switch (produkt.Bezeichnung)
                        {
                            case "ErwachseneArbeitnehmer":
                                tagessatzArbeitnehmer.Max = 200;
                                break;

                            case "Erwachsene":
                                tagessatzArbeitnehmer.Max = 50;
                                break;

                            default:

                                if (produkt.Bezeichnung.Contains("Jugendliche"))
                                {
                                    tagessatzArbeitnehmer.Max = 80;
                                }
                                break;
                        }
                        tagessatzArbeitnehmer.Min = 0;
                    }
                    else
                    {
                        tagessatzArbeitnehmer.Min = null;
                        tagessatzArbeitnehmer.Max = null;
                    }
                    tagessatzArbeitnehmer.MaxFehlerText = String.Format(Resources.FehlerMaxTagessatz, tagessatzArbeitnehmer.Max);
                }
                else
                {
                    //Tagegeld TA der Bezeichnung entsprechend festlegen
                    string bezeichnungTagegeld =
                        BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(produkt, BT_TagegeldArbeiterInfo.Alle());
                    // Without occupation criteria the limits fall back to 0 and 200. With
                    // criteria, they depend on the chosen waiting period and on whether this is
                    // full insurance.
                    int minTagegeld =
                        berufkriterien != null
                        ? berufkriterien.TAxMindest(bezeichnungTagegeld, produkt.IstVollversicherung())
                        : 0;
                    int maxTagegeld = berufkriterien != null
                                       ? berufkriterien.TAxHoechst(bezeichnungTagegeld, produkt.IstVollversicherung())
                                       : 200;

                    // 20.11.2014: Max-Anpassung - siehe BIPROWEB-16
                    if ((produkt.IstZusatzversicherung() && !produkt.HatSG()))
                    {
                        // Supplementary insurance without SG is capped at 75. Example: an
                        // occupation maximum of 50 stays 50, while 200 or 0 becomes 75.
                        tagessatzArbeitnehmer.Max = ((maxTagegeld > 0) && (maxTagegeld < 75)) ? maxTagegeld : 75;
                        tagessatzArbeitnehmer.MaxFehlerText = String.Format(Resources.FehlerMaxTAUeber75, tagessatzArbeitnehmer.Max);
                    }
                    else
                    {
                        // Otherwise a non-positive occupation maximum means 200.
                        tagessatzArbeitnehmer.Max = (maxTagegeld > 0) ? maxTagegeld : 200;
                        tagessatzArbeitnehmer.MaxFehlerText = String.Format(Resources.FehlerMaxTagessatz, tagessatzArbeitnehmer.Max);
                    }
                    // A non-positive occupation minimum becomes 10.
                    tagessatzArbeitnehmer.Min = ((minTagegeld > 0) ? minTagegeld : 10);
                }
                tagessatzArbeitnehmer.MinFehlerText = String.Format(Resources.FehlerMinTagessatz, tagessatzArbeitnehmer.Min);

                // Feld StandardWert entsprechend der Voreinstellungen setzen
                if (istVoreinstellung)
                {
                    // The preset default is 110 for "ErwachseneArbeitnehmer" and MinTagessatzTA
                    // for every other preset product.
                    tagessatzArbeitnehmer.StandardWert = (produkt.Bezeichnung == "ErwachseneArbeitnehmer") ? 110 : BT_KrankenBegrenzungen.MinTagessatzTA;
                }
                else
                {
                    // Without a person the assessment value is 0. That sends the calculation to
                    // the preset-based branch below.
                    decimal? bemessungswert = person != null
                        ? GetBemessungswertKrankentagegeldBerechnung(produkt)
                        : 0M;

                    // Verändert am 04.06.2012 um die MAX-Anpassugnsbegrenzung der TA aus Einkünften
                    // Abänderung der MAX-Begrenzung vor der StandardWert-Begrenzung, damit die StandardWert-Begrenzung nicht überholt wird (StandardWert größer als die MAX-Begrenzung)
                    // Als Hilfe dient eine temporäre Variable (Bemessungswert statt Standardwert)
                    if (bemessungswert > 0)
                    {
                        #region # tempmerkwert = Math.Round(.....)

                        // A und B = Konstanten - mehr siehe Redmine #44879, #44880
                        bemessungswert = Convert.ToInt32(bemessungswert / multiplikator);
                        // The assessment value divided by 30 is rounded up to the next multiple of
                        // 5. Example: 3412.5 / 30 = 113.75, which Convert.ToInt32 rounds to 114.
                        // The remainder after taking away 5s is 4, which is corrected to 1, giving
                        // 115. A value of 3000 gives 100, with remainder 0, so it stays 100.
                        // Convert.ToInt32 on a decimal rounds halves to even, so 112.5 becomes
                        // 112.
                        var tempMerkWert = Convert.ToInt32(bemessungswert);

                        // A Einkommen
                        while (tempMerkWert >= differenz)
                        {
                            tempMerkWert -= differenz;
                        }

                        // A Korrektur
                        if (tempMerkWert > 0 && differenz >= tempMerkWert)
                        {
                            tempMerkWert = differenz - tempMerkWert;
                        }

                        // A Ergebnis
                        bemessungswert += tempMerkWert;
                        #endregion # tempmerkwert = Math.Round(.....)

                        // The maximum is narrowed to the income-based value only when that value
                        // lies strictly between the current minimum and maximum. This is done
                        // before the default is set, so the default cannot exceed the narrowed
                        // maximum.
                        if (bemessungswert < tagessatzArbeitnehmer.Max
                            && bemessungswert > tagessatzArbeitnehmer.Min)
                        {
                            tagessatzArbeitnehmer.Max =
                                Convert.ToInt32(bemessungswert);
                            tagessatzArbeitnehmer.MaxFehlerText =
                                String.Format(Resources.FehlerMaxTAAusEinkuenfte, Convert.ToInt32(bemessungswert));
                        }

                        // For non-full insurance, an income-based value below MinTagessatzTA is
                        // not used. The default becomes the field minimum, or MinTagessatzTA if
                        // the minimum is 0 or less.
                        if ((bemessungswert < BT_KrankenBegrenzungen.MinTagessatzTA) && !produkt.IstVollversicherung())
                        {
                            tagessatzArbeitnehmer.StandardWert = tagessatzArbeitnehmer.Min > 0
                                                                     ? tagessatzArbeitnehmer.Min
                                                                     : BT_KrankenBegrenzungen.MinTagessatzTA;
                        }
                        else
                        {
                            // Otherwise the default is the income-based value, capped at the
                            // maximum. Example: a value of 115 with a maximum of 75 gives 75.
                            tagessatzArbeitnehmer.StandardWert =
                                ((Convert.ToInt32(bemessungswert) <= tagessatzArbeitnehmer.Max))
                                ? Convert.ToInt32(bemessungswert)
                                : tagessatzArbeitnehmer.Max;

                            if (person != null)
                            {
                                // Voreinstellungen des Tarifes und des Zusatztagegeldes vornehmen
                                if ((
                                        BedarfsgerechteAngaben(person.PartnerID, null)
                                    ) && (tagessatzArbeitnehmer.StandardWert > 0))
                                {
                                    // With needs-based details for the person and a positive
                                    // default, the TA tariff is set on the product with this daily
                                    // rate.
                                    SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.TA,
                                                                     tagessatzArbeitnehmer.StandardWert, 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no usable income value, the default is the preset product's daily
                        // rate, or 15 if it has none.
                        tagessatzArbeitnehmer.StandardWert = BT_TagegeldArbeiterInfo.GetTagegeld(produktVoreinstellungen, BT_TagegeldArbeiterInfo.Alle()) ?? 15;
                        if (person != null)
                        {
                            // Voreinstellungen des Tarifes und des Zusatztagegeldes vornehmen
                            if ((BedarfsgerechteAngaben(person.PartnerID, null)) && (tagessatzArbeitnehmer.StandardWert > 0))
                            {
                                SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.TA, tagessatzArbeitnehmer.StandardWert, 1);
                            }
                        }
                    }
                }

                // Messages are collected for the TA, TAG, TAN and TAR tariffs. Only the first one
                // is attached to the daily-rate field.
                List<IBT_Meldung> tagegeldSatzListe = MeldungenTagegeldSatz(produkt, new List<string>
                                           {
                                               BT_Tarif.KV_TARIFE.TA.ToString(),
                                               BT_Tarif.KV_TARIFE.TAG.ToString(),
                                               BT_Tarif.KV_TARIFE.TAN.ToString(),
                                               BT_Tarif.KV_TARIFE.TAR.ToString()
                                           });

                if (tagegeldSatzListe != null && tagegeldSatzListe.Count > 0)
                {
                    tagessatzArbeitnehmer.AddMeldung(tagegeldSatzListe.FirstOrDefault());
                }

                // Each employee daily-benefit tariff whose rate is too high adds a hint that proof
                // of salary is needed. The limit is above 150 for supplementary insurance and from
                // 25 for full insurance. The check for an existing child with key "Hinweis" keeps
                // it to one hint per field.
                foreach (BT_Tarif tarif in produkt.Elementarprodukt.OfType<BT_Tarif>())
                {
                    switch (produkt.Versicherungsart)
                    {
                        case BT_ST_KVVersicherungart.Zusatzversicherung:
                            if (tarif.IstKrankentagegeldArbeitnehmer() && tarif.HoleTagegeld() > 150)
                            {
                                if (!tagessatzArbeitnehmer.KindInfos.Any(x => x.Schluessel == "Hinweis"))
                                    tagessatzArbeitnehmer.AddHinweis(string.Format(Resources.HinweisTagessatzZuHochGehaltsnachweis, 150, BT_Tarif.KV_TARIFE.TA));
                            }
                            break;
                        case BT_ST_KVVersicherungart.Vollversicherung:
                            if (tarif.IstKrankentagegeldArbeitnehmer() && tarif.HoleTagegeld() >= 25)
                            {
                                if (!tagessatzArbeitnehmer.KindInfos.Any(x => x.Schluessel == "Hinweis"))
                                    tagessatzArbeitnehmer.AddHinweis(string.Format(Resources.HinweisAbTagessatzZuHochGehaltsnachweis, 25, BT_Tarif.KV_TARIFE.TA));
                            }
                            break;
                        default:
                            break;
                    }
                }

                // The daily-rate field is bound to the product last, after its limits, error
                // texts, default and messages have been set.
                tagessatzArbeitnehmer.AddTo(gruppe, produkt, GetWertProduktObj,
                               tagessatzArbeitnehmer.StandardWert,
                               SetWertProduktObj);
                #endregion
            }
        }
        #endregion
    }
}
