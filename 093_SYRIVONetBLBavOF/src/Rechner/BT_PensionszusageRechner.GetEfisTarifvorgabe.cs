/*
 * Builds the "Tarifvorgabe" group of input fields for a company pension commitment and, while
 * doing so, corrects values on the BAV product and its main insurance line. The tariff generation
 * is corrected first. The group is built only when the product has a Zusage and no
 * TarifOptimierung; otherwise the method returns null. Fields are appended to one parent group in
 * a fixed sequence, most of them wired to the shared GetWertEfiTarifvorgabe/SetWertEfiTarifvorgabe
 * pair, while some BLLebenOF helpers attach their own fields directly. Which fields appear, and
 * whether they are editable, depends on the Entgeltumwandlung flag (bolz), the insured person's
 * retiree status, the spouse and the type of the main line. Several steps write to the product as
 * side effects (Produktattribut, Beginn, Zusagedatum, Rentenbeginn, Dauer, Garantiezeit), so
 * calling this method changes product state.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Efi für Tarifvorgabe
        /// </summary>
        /// <returns>Erfassungsfeld</returns>
        private BT_ErfassungsfeldInfo GetEfisTarifvorgabe()
        {
            var bavProdukt = BavProdukt();
            // Produkt setzen
            var tariflinie = bavProdukt.GetHauptVersicherung();
            // Falls die Tarifversion falsch ist, wird diese auf die aktuelle gesetzt.
            if (tariflinie.Tarifgeneration != BT_LebenBasis.AktuelleTarifgeneration)
            {
                // The main line is changed in place before the Zusage check, so the product keeps
                // the corrected generation even when the method later returns null.
                tariflinie.Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;
            }
            // bolz is read once here and steers the read-only flags and branches further down; it
            // is not re-read after fields are added.
            var bolz = bavProdukt.HatBolz();

            var VersPerson = VersichertePerson;

            // Both conditions must hold; a missing Zusage or an existing TarifOptimierung skips
            // the whole group and leads to the null return at the end.
            if (bavProdukt.BAV.Zusage != null && bavProdukt.BAV.Zusage.TarifOptimierung == null)
            {
                // Parent node that every field and condition below is attached to; it is the
                // method's return value.
                var tarifvorgabe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarifvorgabe", "Tarifvorgabe");

                

                // Gesellschaft -------------------------------------
                var efiGesellschaft = BT_BavEFIs.Gesellschaft(bavProdukt, VersichertePerson, AktuellerBenutzer, IstProduktBl, false);
                // Each factory below may return null when the field does not apply; a null field
                // is simply not added.
                if (efiGesellschaft != null)
                {
                    efiGesellschaft.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);

                    //TK-995: Wurde NBL vorausgewählt und das Attribut "ProduktopmtimeirungbIstNBL" ist nicht vorhanden, so soll dies hinzugefügt werden.
                    if (efiGesellschaft.Wert == BT_GesellschaftInfo.NBL.Schluessel && !tariflinie.Produktattribut.Contains(BT_ST_Produktattribut.OptimierungsberechnungNBL))
                    {
                        // When the selected company is NBL, OptimierungsberechnungNBL is added to
                        // the main line; the Contains check keeps the attribute from being added
                        // twice.
                        tariflinie.Produktattribut.Add(BT_ST_Produktattribut.OptimierungsberechnungNBL);
                    }
                }



                //Rentenerhöhungsoption (TK-799)
                var efiRentenerhoehungsoption = BT_BavEFIs.Rentenerhoehungsoption(bavProdukt, AktuellerBenutzer);
                if (efiRentenerhoehungsoption != null)
                {
                    efiRentenerhoehungsoption.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Tarifart -----------------------------------------
                var efiTarifart = GetEfiTarifart(bavProdukt, VersPerson);
                if (efiTarifart != null)
                {
                    efiTarifart.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                    // The main line is fetched again so that all later checks work on the object
                    // the product currently holds as main insurance, in case handling the Tarifart
                    // replaced it.
                    tariflinie = bavProdukt.GetHauptVersicherung();
                }

                // && binds tighter than ||, so ehe is true when the line is not a Vorteilsrente
                // and either there is a Leistungszusage with Witwenversorgung, or bolz is set and
                // a spouse exists. Example: no Leistungszusage, bolz true, spouse present gives
                // true. A Vorteilsrente always gives false.
                var ehe = !tariflinie.IstVorteilsRente()
                    && (bavProdukt.HatLeistungszusage() && HatWitwenversorgung() || bolz && EhegatteBzwLebenspartner != null);
                // ist Rentner?
                var auspraegungListe = VersPerson.HatStatusRentner()
                    ? BT_TarifAuspraegungInfo.ListePzSofortbeginnend(bavProdukt, VersPerson, AktuellerBenutzer, ehe)
                    : BT_TarifAuspraegungInfo.ListePensionszusage(bavProdukt, AktuellerBenutzer, VersPerson, ehe);
                // The list depends on retiree status: retirees get the immediately starting
                // variants, everyone else the pension commitment variants; ehe is passed to both.
                var efiTarifauspraegung = BT_BavEFIs.Tarifauspraegung(auspraegungListe);
                // No default is set on an empty list, but the field is still added below.
                if (efiTarifauspraegung.AuswahlListe.Count > 0)
                {
                    if (ehe)
                    {
                        // Each key is turned back into a TarifAuspraegungInfo to read its product
                        // attributes; null entries and null keys are skipped. The first match
                        // becomes the default, replacing any preset default.
                        var standard = efiTarifauspraegung.AuswahlListe
                            .FirstOrDefault(
                                x => x != null && x.Schluessel != null &&
                                     BT_TarifAuspraegungInfo.Create(x.Schluessel)
                                         .ProduktAttribute.Contains(BT_ST_Produktattribut.Witwen_Waisenversorgung));
                        if (standard != null)
                            efiTarifauspraegung.StandardWert = standard.Schluessel;
                    }
                    // Fallback: if no default exists yet (ehe false, or no variant with
                    // Witwen_Waisenversorgung), the first list entry is used.
                    if (efiTarifauspraegung.StandardWert == null)
                        efiTarifauspraegung.StandardWert = efiTarifauspraegung.AuswahlListe.First().Schluessel;
                }
                efiTarifauspraegung.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                // Garantierte Erlebensfallleistung ---------
                BLLebenOF.VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(tarifvorgabe, bavProdukt);
                // Beitragsgarantie ---------------------------
                BLLebenOF.BeitragsgarantieStufeEfiHinzufuegen(tarifvorgabe, bavProdukt);

                // ArbeitskraftAbsicherung is checked first, so it gets Berufsstand, Beruf and the
                // scoring questions. Only other lines classed as risk or term life get Beruf plus
                // the nicotine question. All remaining lines get none of these.
                if (tariflinie is BT_ArbeitskraftAbsicherung)
                {
                    AddBerufsstandEfi(tarifvorgabe);
                    AddBerufEfi(tarifvorgabe, VersPerson);
                    // Weitere Berufsgruppenfragen
                    BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(tarifvorgabe, tariflinie, VersPerson, false, true);
                }
                else if (tariflinie.IstRisikoOderTodesfallversicherung())
                {
                    AddBerufEfi(tarifvorgabe, VersPerson);
                    BLLebenOF.NikotinkonsumFrageHinzufuegen(tarifvorgabe, VersPerson);
                }
                var efiTarifstufe = GetEfiTarifstufe(bavProdukt, VersPerson, null);
                if (efiTarifstufe != null)
                {
                    efiTarifstufe.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                if (RentensteigerungErlaubt(bavProdukt))
                {
                    BT_LebenEfiFactory.RentensteigerungEfi.AddTo(tarifvorgabe,
                        GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                else
                {
                    // Without the Rentensteigerung field, the main line is updated through
                    // FuelleBiPro with null instead.
                    BT_RentensteigerungInfo.FuelleBiPro(null, tariflinie);
                }
                // VsBeginn ---------------------------------
                var efiVsbeginn = BLLebenOF.GetVersicherungsbeginnEFI(bavProdukt);
                // This AddTo overload takes the default value explicitly plus a trailing false,
                // unlike the three-argument calls used for most fields.
                efiVsbeginn.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe,
                    efiVsbeginn.StandardWert, SetWertEfiTarifvorgabe, false);
                // A main line without its own Beginn takes the product Beginn.
                if (tariflinie.Beginn == null)
                {
                    tariflinie.Beginn = bavProdukt.Beginn;
                }

                if (bolz)
                {
                    // Gap between the product start and the Zusagedatum, read only through its
                    // year and month parts.
                    var diffVsbeginweZusagedatum =
                        BT_DMErweiterungen.Differenz(bavProdukt.Beginn_DateTime, bavProdukt.BAV.Zusagedatum_DateTime);
                    // Nothing changes when the gap has neither a positive year nor a positive
                    // month part, or when the user holds the extended-limits right. Otherwise the
                    // Zusagedatum is overwritten.
                    if (!(diffVsbeginweZusagedatum.LaufzeitJahre > 0 || diffVsbeginweZusagedatum.LaufzeitMonate > 0) ||
                        AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        // nichts zu tun
                    }
                    else
                    {
                        // Beginn_DateTime must have a value in this branch, because .Value is
                        // read. The new Zusagedatum is the 15th of the month before the start; for
                        // a start in January, AddMonths(-1) also moves the year back, giving the
                        // 15th of December of the previous year.
                        var monatAlt = bavProdukt.Beginn_DateTime.Value.AddMonths(-1);
                        bavProdukt.BAV.Zusagedatum_DateTime = new DateTime(monatAlt.Year, monatAlt.Month, 15);
                        // The hint is attached to the Versicherungsbeginn field so the user sees
                        // why the Zusagedatum changed.
                        efiVsbeginn.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Hinweis, null, "Zusagedatum wurde angepasst"));
                    }
                }
                // Only an explicit true enables the Rentenbeginn choice.
                bool gebrochenesVersicherungsjahrErlaubt = new BT_GebrochenesVersicherungsjahr(bavProdukt, TarifBegrenzungen,
                    AktuellerBenutzer, PartnerListe, GetModul(TAA)
                    ).Erlaubt == true;

                if (gebrochenesVersicherungsjahrErlaubt)
                {

                    BT_LebenEfiFactory.RentenbeginnEfi.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe,SetWertEfiTarifvorgabe);
                }
                else
                {
                    // When a broken insurance year is not allowed, the Rentenbeginn is forced to
                    // whole-year without showing a field.
                    SetzeRentenbeginn(BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, bavProdukt, VersPerson);

                }


                // Endalter
                if (!VersPerson.HatStatusRentner())
                {
                    var efiEndalter = GetEfiEndalter(bavProdukt);
                    if (efiEndalter != null)
                    {
                        // If the main line's Rentenbeginn cannot be determined (null), the
                        // Endalter field stays editable.
                        var efiEndalterBAV = BT_RentenbeginnInfo.Create(tariflinie);
                        if (efiEndalterBAV != null &&
                            efiEndalterBAV.Schluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
                        {
                            // Bei einem gesetzlichen Rentenbeginn muss das Endalter abgeleitet werden.
                            efiEndalter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        efiEndalter.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe, false);
                    }


                    // Dauer prüfen
                    if (bavProdukt.Dauer == null)
                    {
                        // These run in this order: Dauer is filled first, then the Ablauf, then
                        // the end date of each Elementarprodukt.
                        DauerAusEndalterSetzen(bavProdukt);
                        BT_LebenBasis.AblaufAusDauerSetzen(bavProdukt, PartnerListe);
                        foreach (var elementarprodukt in bavProdukt.Elementarprodukt)
                        {
                            elementarprodukt.AblaufDatumAktualisieren();
                        }
                    }
                }
                // VorgabeArt ---------------------------------
                var efiVorgabeArt = BT_BavEFIs.VorgabeArt(BT_VorgabeArtInfo.ListeBav(bavProdukt));
                // BruttoBeitrag is the default Vorgabeart. Under bolz the field is shown
                // read-only.
                efiVorgabeArt.StandardWert = BT_VorgabeArtInfo.BruttoBeitrag.Schluessel;
                // Phase ist die Entgeltumwandlung gewählt, so darf dieses nicht mehr änderbar sein.
                if (bolz)
                    efiVorgabeArt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                efiVorgabeArt.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                // Vorgabewert---------------------------------
                var efiVorgabewert = BT_BavEFIs.Vorgabewert();
                // The Vorgabewert defaults to 100 and is also read-only under bolz.
                efiVorgabewert.StandardWert = 100;
                if (bolz)
                    efiVorgabewert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                efiVorgabewert.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                // Hinterbliebenenvorgabe ----------------------
                if (EhegatteBzwLebenspartner != null)
                {
                    // Survivor fields appear only when a spouse exists and the main line is a
                    // Rente carrying Witwen_Waisenversorgung.
                    if (tariflinie is BT_Rente && tariflinie.Produktattribut.Contains(BT_ST_Produktattribut.Witwen_Waisenversorgung))
                    {
                        var hinterbliebenenVorgabeArt =
                            BT_BavEFIs.HinterbliebenenVorgabeArt(BT_HinterbliebenenVorgabeInfo.Liste(bavProdukt));
                        hinterbliebenenVorgabeArt.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);

                        // The amount field starts with the Euro caption and no limits. The
                        // condition and the check below switch it to percent.
                        var efiHinterbliebenenRenteWert = new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "HinterbliebenenRenteWert",
                            AnzeigeText = "in Euro",
                            PflichtFeld = true
                        };
                        efiHinterbliebenenRenteWert.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);

                        // Min-Max Werte:
                        var min = 1;
                        var max = 100;

                        // Bei Auswahl Prozent Wert, sonst alles für Euro rücksetzen.
                        var generator = BT_BedingungFabrik.CreateAnzeigeText(
                            hinterbliebenenVorgabeArt.Schluessel,
                            BT_Vergleich.Gleich,
                            BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel,
                            efiHinterbliebenenRenteWert.Schluessel,
                            "in Prozent", "in Euro");
                        generator.AnweisungenTrue.AddRange(
                            BT_AnweisungFabrik.SetBegrenzungen(efiHinterbliebenenRenteWert.Schluessel, min, max));
                        generator.AnweisungenFalse.AddRange(
                            BT_AnweisungFabrik.SetBegrenzungen(efiHinterbliebenenRenteWert.Schluessel, null, null));

                        tarifvorgabe.AddBedingung(generator);

                        // The rule only reacts to later changes, so the current value is applied
                        // here once so the field opens in the matching state.
                        if (hinterbliebenenVorgabeArt.Wert ==
                            BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel)
                        {
                            efiHinterbliebenenRenteWert.AnzeigeText = "in Prozent";
                            efiHinterbliebenenRenteWert.Min = min;
                            efiHinterbliebenenRenteWert.Max = max;
                        }
                    }
                }
                // BeitragszahlungsdauerJahresweise ---------------------------------
                var kannBeitragszahlungsdauerGewaehltWerden = true;
                // Wert der EFI Dauer wird in am EFI geändert. (Dauer).
                // Änderung beim Maxwert!
                //Beitragszahlungsdauer darf nicht bei Rentenbeginn vorhanden sein!
                var bzd = new BT_BeitragszahlungsdauerHV(bavProdukt, TarifBegrenzungen,
                    AktuellerBenutzer, PartnerListe, GetModul(TAA));
                // BT_BeitragszahlungsdauerHV decides whether a premium payment duration may be
                // chosen, and supplies its limits.
                if (!bzd.IstErlaubt())
                    kannBeitragszahlungsdauerGewaehltWerden = false;

                if (kannBeitragszahlungsdauerGewaehltWerden)
                {
                    var min = bzd.MinWert;
                    var max = bzd.MaxWert;

                    // The yes/no field receives the flag, which is always true inside this branch.
                    var beitragszahlungsdauerGewaehlt = GetEfiBeitragszahlungsdauerJaNein(bavProdukt, kannBeitragszahlungsdauerGewaehltWerden);
                    if (beitragszahlungsdauerGewaehlt != null)
                    {
                        beitragszahlungsdauerGewaehlt.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                    }

                    // Falls keine Unterstützungskasse:

                    if (!bavProdukt.IstUnterstuetzungskasse())
                    {
                        // bzdGewaehlt stays false when the yes/no field is missing or its value is
                        // null. Note that max is passed before min to GetEfiBeitragszahlungsdauer.
                        var bzdGewaehlt = false;
                        if (beitragszahlungsdauerGewaehlt != null)
                            bzdGewaehlt = beitragszahlungsdauerGewaehlt.Wert ?? false;
                        var efiBeitragszahlungsdauer = GetEfiBeitragszahlungsdauer(bavProdukt, bzdGewaehlt, max, min);
                        if (efiBeitragszahlungsdauer != null)
                        {
                            efiBeitragszahlungsdauer.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                        }
                    }
                }
                else
                {
                    // alle Beitragszahldauern rücksetzen, falls diese nicht gewählt werden kann. 
                    if (tariflinie.Dauer != null)
                    {
                        // When no choice is possible, the premium payment duration is set to the
                        // main line's own Dauer in years and months. It is skipped when the main
                        // line has no Dauer.
                        SetBeitragDauer(tariflinie.Dauer.LaufzeitJahre, tariflinie.Dauer.LaufzeitMonate, bavProdukt);
                    }
                }
                BT_ErfassungsfeldInfo<string> efiZahlweise;
                // The Zahlweise has three cases. Retirees get only Einmalig as a list and default.
                // Under bolz the standard list is shown read-only, because the Versorgungszusage
                // tab sets it. Otherwise BT_Zahlweise supplies the list.
                if (VersPerson.HatStatusRentner())
                {
                    efiZahlweise = BT_BavEFIs.Zahlweise(
                        new List<BT_AuswahlEintrag<string>> {BT_ZahlweiseInfo.Einmalig.AuswahlEintrag()});
                    efiZahlweise.StandardWert = BT_ZahlweiseInfo.Einmalig.Schluessel;
                }
                else if (bolz)
                {
                    // Die Zahlweise wird durch die Entgelumwandlung gegeben.
                    efiZahlweise = BT_BavEFIs.Zahlweise(BT_ZahlweiseInfo.ListeStandard());
                    efiZahlweise.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    efiZahlweise.AddHinweis($"Die Zahlweise wurde im Reiter Versorgungszusage festgelegt.");
                }
                else
                {
                    efiZahlweise = BT_BavEFIs.Zahlweise(null);
                    // This calculator takes its limits, user, partners and module (GetModul(null))
                    // from BLLebenOF, unlike the other calculators in this method, which use this
                    // class's members and GetModul(TAA).
                    var zahlweise = new BT_Zahlweise(bavProdukt, BLLebenOF.TarifBegrenzungen,
                        BLLebenOF.AktuellerBenutzer, BLLebenOF.PartnerListe, BLLebenOF.GetModul(null));
                    efiZahlweise.AuswahlListe = zahlweise.Liste;
                    // An empty list leaves the field without a default.
                    if (efiZahlweise.AuswahlListe.Any())
                    {
                        efiZahlweise.StandardWert = efiZahlweise.AuswahlListe.First().Schluessel;
                    }
                }

                // Teildeckungsfall
                // Rentenende, Rentenendphase
                if (tariflinie is BT_ArbeitskraftAbsicherung &&
                    tariflinie.Produktattribut.Contains(BT_ST_Produktattribut.Teildeckungsfall))
                {
                    // A partial-coverage ArbeitskraftAbsicherung cannot be paid as a single
                    // premium, so Einmalig is removed from whatever list was chosen above.
                    efiZahlweise.AuswahlListe.RemoveAll(
                        x => x.Schluessel == BT_ZahlweiseInfo.Einmalig.Schluessel);
                }
                if (bolz)
                {
                    // Under bolz no setter is passed, so the field cannot write back, matching its
                    // read-only flag.
                    efiZahlweise.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe);
                }
                else
                {
                    efiZahlweise.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Rentengarantiezeit
                if (tariflinie is BT_Rente)
                {
                    // Rentengarantiezeit applies only to a Rente line. The field defaults to 10,
                    // with min and max from BT_RentengarantiezeitHV.
                    if (tariflinie.HatRentengarantiezeit())
                    {
                        var efiRentengarantiezeit = BT_BavEFIs.Rentengarantiezeit();
                        efiRentengarantiezeit.StandardWert = 10;
                        var rechner = new BT_RentengarantiezeitHV(bavProdukt, TarifBegrenzungen,
                            AktuellerBenutzer, PartnerListe, GetModul(TAA));
                        efiRentengarantiezeit.Min = rechner.MinWert;
                        efiRentengarantiezeit.Max = rechner.MaxWert;
                        efiRentengarantiezeit.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe,
                            SetWertEfiTarifvorgabe);
                    }
                    else
                    {
                        // Produkt.Garantiezeit kann nicht gelöscht werden, durch die Validierung $V.BIP.modelbuilder.rentengarantiezeit.null gibt es aber ein Bereinigung.
                        ((BT_Rente)tariflinie).Garantiezeit = null;
                    }
                }
                // Index
                var efiIndex = BLLebenOF.GetIndexEfi(bavProdukt, null);
                if (efiIndex != null)
                {
                    efiIndex.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Indexpartizipation
                var efiIndexbeteiligung = BLLebenOF.GetIndexbeteiligungEfi(bavProdukt, null);
                if (efiIndexbeteiligung != null)
                {
                    // The caption from the factory is replaced with "Indexpartizipation".
                    efiIndexbeteiligung.AnzeigeText = "Indexpartizipation";
                    efiIndexbeteiligung.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Anlage der Berechnungsgroessen
                var efiAnlageDerUeberschuesse = BLLebenOF.GetAnlageDerUeberschuesseEfi(bavProdukt, null);
                if (efiAnlageDerUeberschuesse != null)
                {
                    efiAnlageDerUeberschuesse.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Fonds
                BT_FondsInfo fondsInfo = null;
                // fondsInfo stays null unless investment is allowed for the main line. The
                // fund-related helpers below then receive null.
                if (tariflinie.IstInvestmentAnlageErlaubt())
                {
                    fondsInfo = new BT_FondsInfo(bavProdukt, AktuellerBenutzer);
                }
                // Portfolioart
                var efiPortfolioart = BLLebenOF.GetPortfolioartEfi(bavProdukt, fondsInfo, null);
                if (efiPortfolioart != null) efiPortfolioart.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                // Investmentanlage
                var efiInvestmentanlage = BLLebenOF.GetInvestmentanlageEfi(bavProdukt, fondsInfo, null, false);
                if (efiInvestmentanlage != null)
                {
                    efiInvestmentanlage.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }

                // einzelnes Depot oder einzelnes Pad
                BLLebenOF.FuegeEinzelfondsdepotFilterOderPadFilterHinzu(bavProdukt, null, false, tarifvorgabe, fondsInfo);

                // Wertsicherung
                var efiWertsicherung = BLLebenOF.GetWertsicherungEfi(bavProdukt, null);
                if (efiWertsicherung != null)
                {
                    efiWertsicherung.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Garantiefond
                var efiGarantiefonds = BLLebenOF.GetGarantiefondsEfi(bavProdukt, AktuellerBenutzer);
                if (efiGarantiefonds != null)
                {
                    efiGarantiefonds.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Ablaufmanagement
                var efiAblaufmanagement = BLLebenOF.GetAblaufmanagementEfi(bavProdukt, fondsInfo);
                if (efiAblaufmanagement != null)
                {
                    efiAblaufmanagement.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Wertsteigerung
                var efiWertsteigerung = BLLebenOF.GetWertsteigerungEfi(bavProdukt, null);
                if (efiWertsteigerung != null)
                {
                    efiWertsteigerung.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // BU
                if (tariflinie is BT_ArbeitskraftAbsicherung)
                {
                    // BU conditions are added only for an ArbeitskraftAbsicherung main line.
                    BLLebenOF.BuBedingungenEfiHinzufuegen(tarifvorgabe, bavProdukt, VersPerson,
                        tariflinie as BT_ArbeitskraftAbsicherung);
                }
                // Rentenbezug
                var efiRentenbezug = BLLebenOF.GetRentenbezugEfi(bavProdukt, null, false, false);
                if (efiRentenbezug != null)
                {
                    // The null-conditional chain makes a missing insured person or a missing
                    // Berufstaetigkeit count as not freelance.
                    if (VersichertePerson?.Berufstaetigkeit?.StellungImBetrieb == BT_ST_StellungImBetrieb.Freiberufler)
                    {
                        // Freelancers default to DynamischeBonusrente, but only when that option
                        // is actually in the list; otherwise the factory's default stays.
                        if (efiRentenbezug.AuswahlListe.Any(x =>
                            x.Schluessel == BT_UeberschussInfo.DynamischeBonusrente.Schluessel))
                        {
                            efiRentenbezug.StandardWert = BT_UeberschussInfo.DynamischeBonusrente.Schluessel;
                        }
                    }

                    efiRentenbezug.AddTo(tarifvorgabe, GetWertEfiTarifvorgabe, SetWertEfiTarifvorgabe);
                }
                // Anzeige der EFIs für Rentendynamik
                AddDynamikEfis(tarifvorgabe);

                // Returns the filled group. The product changes made above are already in effect.
                return tarifvorgabe;
            }

            return null;
        }
    }
}
