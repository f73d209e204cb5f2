/*
 * Builds the print building blocks for the persons on a health insurance application, together
 * with their tariff, contribution, application-question and check-result blocks.
 * SchreibeAntragstellerDaten walks the health products, gathers each section's blocks in its own
 * local list and appends them to m_variantenListe in a fixed order, returning only the signature
 * blocks. For each insured person it calls ErzeugePrüfergebnisseVersichertePerson, which groups
 * surcharges, exclusions, information and unrestricted tariffs under a person header. Both methods
 * share the werteListe field (SchreibeAntragstellerDaten), the m_variantenListe, druckInf and
 * _prüfergebnisse fields, and each block's group flags decide how blocks are chained when printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// Schreibt die Antragsteller- bzw. Mitversicherten-Daten.
        /// Ist der VN zugleich VP, werden dessen Daten als erstes geschrieben.
        /// </summary>
        /// <param name="VNistVP">OUT, ob der VN zugleich versicherte Person ist</param>
        /// <returns>Unterschriftsbausteine der weiteren versicherten Personen</returns>
        private IEnumerable<BT_DruckInfo> SchreibeAntragstellerDaten(out bool VNistVP)
        {
            // VNistVP is set to true only when some product's first insured person carries VN_ID;
            // it also decides below whether the VN's data must be added separately.
            VNistVP = false;
            // Each section collects its blocks in its own list, so the output order at the end is
            // fixed: person data, then tariff and contribution blocks, then answers to application
            // questions, whatever order the loop fills them in.
            var meldeDaten = new List<BT_DruckInfo>();
            var durchschrift = new List<BT_DruckInfo>();
            var antwortAntragsfragen = new List<BT_DruckInfo>();
            var unterschriften = new List<BT_DruckInfo>();

            var prodBaust = Verkaufsprodukt;

            // variante stays empty unless a signature block is built.
            string variante = string.Empty;
            // Without a sales product no person is processed; only the VN fallback further down
            // can still produce person data.
            if (prodBaust != null) {
                var beginnVert = prodBaust.Beginn_DateTime;
                // i only counts products whose insured person resolves to a BT_Person, so skipped
                // products leave no gap in the person numbers.
                Int32 i = 0;
                var aktion = IstAktionTG6();

                // werteListe is replaced with a new list before each block, never cleared, because
                // every block keeps a reference to the list it was given.
                werteListe = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(prodBaust.GetZahlweise())??string.Empty)
                };
                // The heading is chosen once from IstAktionTG6 and passed to every person's tariff
                // block builder.
                BT_DruckInfo beitragUeberschrift = aktion ? new BT_DruckInfo("BT008T004", this.werteListe) { VariantenNrInReport = 84 } : new BT_DruckInfo("BT008T001", this.werteListe) { VariantenNrInReport = 81 };

                // Summe aller Beiträge pro VS
                werteListe = new List<BT_DruckVarWert>();
                werteListe.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(prodBaust.GetZahlweise()) ?? string.Empty));
                werteListe.Add(new BT_DruckVarWert("Gesamt", prodBaust.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00")));
                // Block ID and variant number depend on _istAuslandsreise. The block closes its
                // group and is appended after all tariff blocks.
                BT_DruckInfoGruppen beitragsInfo = new BT_DruckInfoGruppen(_istAuslandsreise ? "BT011T001" : "BT011T000", this.werteListe) { VariantenNrInReport = _istAuslandsreise ? 111 : 110, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.Ueberschrift };
                
                if (!_istAuslandsreise)
                {
                    // Anteile Übertragungswert wg. Übertragung von anderem Versicherer
                    var übertragungswert = new BT_DruckInfoErweitert("InfoÜbertragungswert")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.AlsGruppeFassen
                    };
                    if (!HatÜbertragungswerte() && !HatNettotarife() && !IstBeihilfeversicherung() && !HatTarifeMitAngepasstenBeitrag() && !HatTarifPflegepflichtMitBeitragsanpassung())
                    {
                        // keine der Angaben zutreffend: Gruppe komplett löschen
                        übertragungswert.DeleteObj = true;
                    }
                    else
                    {
                        if (!HatTarifPflegepflichtMitBeitragsanpassung())
                        {
                            übertragungswert.AddDeleteZeile(4, 1);
                        }
                        else
                        {
                            // werteListe still refers to the list given to beitragsInfo, so the
                            // Stichtag value goes into the contribution total block. "d. MMMM
                            // yyyy" with de-DE prints the day, the German month name and a
                            // four-digit year.
                            werteListe.Add(new BT_DruckVarWert("Stichtag", StichtagPflegepflicht.ToString("d. MMMM yyyy", System.Globalization.CultureInfo.GetCultureInfo("de-DE"))));
                        }

                        if (!HatTarifeMitAngepasstenBeitrag())
                        {
                            übertragungswert.AddDeleteZeile(3, 1);
                        }

                        if (!IstBeihilfeversicherung())
                        {
                            übertragungswert.AddDeleteZeile(2, 1);
                        }

                        if (!HatÜbertragungswerte())
                        {
                            übertragungswert.AddDeleteZeile(1, 1);
                        }

                        if (!HatNettotarife())
                        {
                            übertragungswert.AddDeleteZeile(0, 1);
                        }
                    }
                    // In every non-travel case the group is attached, and DeleteObj marks it for
                    // removal rather than leaving it out.
                    beitragsInfo.AddGruppeelemente(übertragungswert);
                }

                // Only products with at least one BT_VersichertePerson and at least one BT_Tarif
                // are used, and of several insured persons only the first is taken.
                foreach (var kp in KrankenProdukte.Where(kp =>
                    kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() &&
                    kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
                {
                    var vp = kp.VersichertePerson.OfType<BT_VersichertePerson>().First();
                    // A partner that is not a BT_Person produces nothing for this product and does
                    // not advance i.
                    var person = HolePartner(vp.PartnerID) as BT_Person;
                    if (person != null)
                    {
                        ++i;
                        var partnernummertext = i.ToString();
                        if (vp.PartnerID == VN_ID)
                        {
                            VNistVP = true;
                            // The VN's data goes to the front so it comes before the other
                            // persons, but its number still follows loop order. Example: child
                            // product first, VN product second gives the VN first, numbered 2.
                            meldeDaten.InsertRange(0, this.ErzeugePersonendaten(person, partnernummertext, kp, true));
                        }
                        else
                        {
                            meldeDaten.AddRange(this.ErzeugePersonendaten(person, partnernummertext, kp, false));
                        }
                        // If both name parts are missing this yields a single space, which
                        // IsNullOrWhiteSpace catches so the customer designation is used instead.
                        var nameMitVorname = $"{person.Vorname ?? string.Empty} {person.Name ?? string.Empty}";
                        if (string.IsNullOrWhiteSpace(nameMitVorname))
                        {
                            nameMitVorname = GetKundenbezeichnung(person, true, _fuerDruckausgabe: true);
                        }
                        // Tarifdaten des VP anhängen
                        durchschrift.AddRange(ErzeugeVersichertePersonTarifdaten(beitragUeberschrift, kp, person, i, partnernummertext, nameMitVorname));

                        // Antragsfragen nur, wenn keine Auslandsreise
                        if (kp.IstAuslandsreise() == false)
                        {
                            // The start date of the sales product is passed along to the question
                            // builder.
                            antwortAntragsfragen.AddRange(ErzeugeAntragsfragenVersichertePerson(kp, person, partnernummertext, nameMitVorname, beginnVert));
                        }

                        if (PrüfergebnisseJeVpJn == true)
                        {
                            // Check results go to the shared _prüfergebnisse list, not to this
                            // method's output lists.
                            _prüfergebnisse.AddRange(ErzeugePrüfergebnisseVersichertePerson(person, partnernummertext, nameMitVorname));
                        }

                        // A signature block is built only for persons other than the VN whose
                        // legal representative is not the VN. If VersicherungsNehmer is null,
                        // every non-VN person gets one.
                        if ((VersicherungsNehmer == null)
                            || !VersicherungsNehmer.IstGesetzlicherVertreterVon(person.PartnerID))
                        {
                            if (vp.PartnerID != VN_ID)
                            {
                                werteListe = new List<BT_DruckVarWert>();
                                variante = "BT023T000";
                                werteListe.Add(new BT_DruckVarWert("Nr", partnernummertext));
                                // The field name carries i, so each person's signature field is
                                // unique within the document.
                                werteListe.Add(new BT_DruckVarWert("Unterschrift_VP")
                                {
                                    FeldName = $"{variante}Unterschrift_VP{i}",
                                    FeldQuickInfo = $"Volljährige {i}. versicherte Person {person.NamensString(false)} bzw. gesetzlicher Vertreter (Vor- und Familienname)"
                                });
                                unterschriften.Add(new BT_DruckInfo(variante, this.werteListe) { VariantenNrInReport = 230, Abstand = BT_BausteinAbstand.Ueberschrift });
                            }
                        }
                    }
                }
                if (durchschrift.Count > 0)
                {
                    // The last tariff block must not close the group, because beitragsInfo
                    // appended after it carries LetzterBausteinInGruppe.
                    durchschrift.Last().LetzterBausteinInGruppe = false;
                }
                durchschrift.Add(beitragsInfo);
            }
            if (!VNistVP)
            {
                // Reached when the VN is not an insured person or there is no sales product. The
                // VN's data is labelled "VN", has no product and goes to the front.
                var vn = VN as BT_Person;
                if (vn != null)
                {
                    meldeDaten.InsertRange(0, this.ErzeugePersonendaten(vn, "VN", null, false));
                    // Selbstständige ohne GRV/Versorgungswerk: Zusatzangaben
                    if (vn.IstSelbststaendigOhneGrvVersorgungswerk())
                    {
                        // The extra data for self-employed persons goes before all answers to
                        // application questions.
                        antwortAntragsfragen.InsertRange(0, ErzeugeSelbststaendigenDaten(vn, "VN", "Antragsteller/Anmeldender", true));
                    }
                }
            }
            if (meldeDaten.Count > 0)
            {
                // The header block opens the group, so the first person block loses its
                // group-start flag and is attached to the header instead. druckInf is a shared
                // field.
                druckInf = new BT_DruckInfo("BT006T000") { VariantenNrInReport = 60, Abstand = BT_BausteinAbstand.Zeile, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true };
                m_variantenListe.Add(druckInf);
                meldeDaten.First().ErsterBausteinInGruppe = false;
                meldeDaten.First().AnGruppeAnhaengen = true;
                m_variantenListe.AddRange(meldeDaten);
            }
            if (durchschrift.Count > 0)
            {
                m_variantenListe.AddRange(durchschrift);
            }
            if (antwortAntragsfragen.Count > 0)
            {
                m_variantenListe.AddRange(antwortAntragsfragen);
            }
            // The signatures are not added to m_variantenListe; they are returned for the caller
            // to place.
            return unterschriften;
        }

        /// <summary>
        /// Builds up to four sections (C surcharge, D exclusion, E information, F without
        /// restriction), each opening its own group. If any block exists, a person header is put in
        /// front. An empty list comes back when no section applies.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePrüfergebnisseVersichertePerson(BT_Person person, string vpNrText, string nameVp)
        {
            BT_DruckInfo druckInfo;
            List<BT_DruckVarWert> werteliste;
            List<BT_DruckInfo> ergebnisse = new List<BT_DruckInfo>();
            // The fallback here asks GetKundenbezeichnung with false, unlike the true used by the
            // caller.
            var namePers = !string.IsNullOrWhiteSpace(nameVp) ? nameVp : GetKundenbezeichnung(person, false, _fuerDruckausgabe: true);

            // C Prüfung Zuschlag
            if (Beitragszuschlag(person, true))
            {
                // A section is written only if the check reports something and the list is
                // non-empty.
                var tarifZuschlagsliste = ListeZuschlaege(person, true);
                if (tarifZuschlagsliste.Any())
                {
                    werteliste = new List<BT_DruckVarWert>();
                    werteliste.Add(new BT_DruckVarWert("Name", namePers));
                    werteliste.Add(new BT_DruckVarWert("Datum", person.Geburtsdatum_Datum ?? string.Empty));
                    werteliste.Add(new BT_DruckVarWert("erkrankungsliste", ErkrankungenMitZuschlaegen(person, true) ?? string.Empty));
                    ergebnisse.Add(new BT_DruckInfo("BT094T000", werteliste)
                    {
                        VariantenNrInReport = 940,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                    // kopf is captured by the lambda. The first row is attached to the section
                    // block and closes the group, then kopf is created. Every later row gets that
                    // same kopf as table head. AddRange enumerates at once, so rows keep the
                    // list's order. Example: three surcharges give row 1 without a head and rows 2
                    // and 3 sharing kopf.
                    BT_DruckInfo kopf = null;
                    ergebnisse.AddRange(tarifZuschlagsliste.Select(d =>
                    {
                        werteliste = new List<BT_DruckVarWert>();
                        werteliste.Add(new BT_DruckVarWert("tarife", d.Key ?? string.Empty));
                        // ToStringN2 formats the surcharge value, and null falls back to empty
                        // text.
                        werteliste.Add(new BT_DruckVarWert("zuschlag", ToStringN2(d.Value, true) ?? string.Empty));

                        var baustein = new BT_DruckInfo("BT095T000", werteliste)
                        {
                            VariantenNrInReport = 950,
                            Abstand = BT_BausteinAbstand.Ueberschrift
                        };
                        if (kopf != null)
                        {
                            baustein.TabellenKopf = kopf;
                        }
                        else
                        {
                            baustein.AnGruppeAnhaengen = true;
                            baustein.LetzterBausteinInGruppe = true;
                            kopf = new BT_DruckInfo("BT094T001") { VariantenNrInReport = 941 };
                        }
                        return baustein;
                    }));
                }
            }
            // D Prüfung Ausschluss
            if (Leistungsausschluss(person, true))
            {
                var tarifausschlussliste = ListeLeistungsausschluesse(person, true);
                if (tarifausschlussliste.Any())
                {
                    werteliste = new List<BT_DruckVarWert>();
                    werteliste.Add(new BT_DruckVarWert("Name", namePers));
                    werteliste.Add(new BT_DruckVarWert("Datum", person.Geburtsdatum_Datum ?? string.Empty));
                    ergebnisse.Add(new BT_DruckInfo("BT092T000", werteliste)
                    {
                        VariantenNrInReport = 920,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    });
                    BT_DruckInfo kopf = null;
                    ergebnisse.AddRange(tarifausschlussliste.Select(d =>
                    {
                        werteliste = new List<BT_DruckVarWert>();
                        // Here the pair is read the other way round from the surcharges: Value
                        // fills "tarife" and Key fills the exclusion text.
                        werteliste.Add(new BT_DruckVarWert("tarife", d.Value ?? string.Empty));
                        werteliste.Add(new BT_DruckVarWert("ausschlusstext", d.Key ?? string.Empty));

                        var baustein = new BT_DruckInfo("BT093T000", werteliste)
                        {
                            VariantenNrInReport = 930,
                            Abstand = BT_BausteinAbstand.Ueberschrift
                        };
                        if (kopf != null)
                        {
                            baustein.TabellenKopf = kopf;
                        }
                        else
                        {
                            baustein.AnGruppeAnhaengen = true;
                            baustein.LetzterBausteinInGruppe = true;
                            kopf = new BT_DruckInfo("BT092T001") { VariantenNrInReport = 921 };
                        }
                        return baustein;
                    }));
                }
            }
            // E Prüfung Informationen
            if (Informationen(person, true))
            {
                BT_DruckInfo baustein = new BT_DruckInfo("BT096T000") { VariantenNrInReport = 960, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.KeinAbstand };
                ergebnisse.Add(baustein);
                // Optional lines follow the header in the order forms, care and cost plan, attest.
                // Each is added only when its text is not blank.
                var formularliste = Formulare(person, true);
                if (!string.IsNullOrWhiteSpace(formularliste))
                {
                    werteliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Formularliste", formularliste) };
                    baustein = new BT_DruckInfo("BT097T000", werteliste) { VariantenNrInReport = 970, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.Ueberschrift };
                    ergebnisse.Add(baustein);
                }

                var heilUndKostenplanliste = HeilUndKostenplan(person, true);
                if (!string.IsNullOrWhiteSpace(heilUndKostenplanliste))
                {
                    werteliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("HeilUndKostenplan", heilUndKostenplanliste) };
                    baustein = new BT_DruckInfo("BT097T002", werteliste) { VariantenNrInReport = 972, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.Ueberschrift };
                    ergebnisse.Add(baustein);
                }

                var attestliste = Attest(person, true);
                if (!string.IsNullOrWhiteSpace(attestliste))
                {
                    werteliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Attest", attestliste) };
                    baustein = new BT_DruckInfo("BT097T001", werteliste) { VariantenNrInReport = 971, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.Ueberschrift };
                    ergebnisse.Add(baustein);
                }
                // baustein refers to the last block added; if none of the three lines exist, this
                // is the header itself, which then closes its own group.
                baustein.LetzterBausteinInGruppe = true;
            }
            // F Prüfung Ohne Einschränkung
            if (OhneEinschraenkung(person, true))
            {
                // A null result counts as empty, and blank tariff names are dropped before joining
                // and counting.
                var tarife = TarifeOhneEinschraenkung(person, true) ?? new List<string>();
                var tarifeNeu = tarife.Where(t => !string.IsNullOrWhiteSpace(t));
                werteliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Tarife", Util.WerteMitKommaGetrennt(tarifeNeu)) };
                // Zero or one tariff selects BT098T001, two or more selects BT098T000.
                var baustein = tarifeNeu.Count() <= 1 ? new BT_DruckInfo("BT098T001", werteliste) { VariantenNrInReport = 981 } : new BT_DruckInfo("BT098T000", werteliste) { VariantenNrInReport = 980 };
                baustein.Abstand = BT_BausteinAbstand.KeinAbstand;
                baustein.ErsterBausteinInGruppe = true;
                baustein.AnGruppeAnhaengen = true;
                baustein.LetzterBausteinInGruppe = true;
                ergebnisse.Add(baustein);
            }
            if (ergebnisse.Any())
            {
                // The first section block stops opening a group because the person header inserted
                // before it takes that role. Example: only section F present gives header, then
                // the F block.
                ergebnisse.First().ErsterBausteinInGruppe = false;
                // The header uses nameVp as passed, while the section blocks use namePers with its
                // fallback.
                werteliste = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };
                druckInfo = new BT_DruckInfo("BT091T000", werteliste)
                {
                    VariantenNrInReport = 910,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Zeile
                };
                ergebnisse.Insert(0, druckInfo);
            }
            return ergebnisse;
        }
    }
}
