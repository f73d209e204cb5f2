/*
 * Builds the input-field tree for the pension needs assessment and ranks the three pension
 * calculators (private, subsidised, basic) for display. GetBedarfErfassungsfelder is the entry
 * point: it may first run the civil-servant BrainForce calculation, then nests the needs group
 * from GetGruppeBedarfsermittlung, which in turn nests the existing-provision group from
 * GetGruppeVorhandeneVersorgung. Each input field is wired to
 * GetWertBedarfsermittlung/SetWertBedarfsermittlung or GetWertVorhandeneVersorgung, so values flow
 * through those accessors. SortiereProdukte scores each calculator by the kind of target the
 * customer entered and hands the scores to InsertRechner, which builds an ordered list by
 * insertion.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.IO;


namespace SYRIVO.Net.BL.RentenKompassOF
{
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        /// <summary>
        /// Falls back to "Rente" when none of the three product checks match; the checks run in
        /// order private, subsidised, basic, so the first match wins.
        /// </summary>
        private string GetProduktName(BT_Produkt _produkt)
        {
            string sProduktArt = "Rente";
            if (_produkt.IstPrivateRente())
            {
                sProduktArt = "PrivatRente";
            }
            else if (_produkt.IstZulagenRente())
            {
                sProduktArt = "ZulagenRente";
            }
            else if (_produkt.IstBasisRente())
            {
                sProduktArt = "BasisRente";
            }

            return sProduktArt;
        }

        /// <summary>
        /// Each type check runs independently, so a calculator matching more than one type ends
        /// with the text of the last matching check. An unknown calculator type leaves the string
        /// empty and is reported as "&lt;fehler&gt;".
        /// </summary>
        private string GetMoeglicheKapitalauszahlung(BT_LebenOF _rechner)
        {
            string sMoeglich = "";

            if (_rechner is BT_PrivateRenteRechner)
            {
                sMoeglich = "bis 100 %";
            }

            if (_rechner is BT_BasisRenteRechner)
            {
                sMoeglich = "nein";
            }
            if (_rechner is BT_ZulagenRenteRechner)
            {
                sMoeglich = "bis 30 %";
            }

            // Turns the empty string, meaning no known calculator type matched, into a visible
            // marker instead of an empty cell.
            if (sMoeglich.Equals(""))
            {
                sMoeglich = "<fehler>";
            }

            return sMoeglich;
        }

        /// <summary>
        /// Returns the three calculators paired with their score, best first. The score's meaning
        /// depends on the target type of the private calculator, which is taken to stand for all
        /// three. A pension target compares contributions, where lower is better, so the list is
        /// ascending. A contribution target compares net pensions, where higher is better, so the
        /// list is descending.
        /// </summary>
        private List<Tuple<BT_LebenOF, decimal?>> SortiereProdukte()
        {
            List<Tuple<BT_LebenOF, decimal?>> sortierteListe = new List<Tuple<BT_LebenOF, decimal?>>();

            // If VorgabeArt matches neither branch below, all three scores stay 0 and the order
            // stays ascending. InsertRechner then keeps the insertion order private, basic,
            // subsidised, apart from forced values.
            bool hochwertigWirdBevorzugt = true;
            decimal? potenzialPrivat = 0m;
            decimal? potenzialBasis = 0m;
            decimal? potenzialZulage = 0m;

            if (PrivatRechner.VorgabeArt == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel)
            {
                hochwertigWirdBevorzugt = true;
                // Hat der Kunde eine Rente vorgegeben, dann wird der dafür nötige
                // Beitrag nach Steuerersparnis verglichen.
                potenzialPrivat = GetDurchschnittsbeitragNachSteuerersparnis(AnalyseDaten, GetPrivatProdukt());
                potenzialBasis = GetDurchschnittsbeitragNachSteuerersparnis(AnalyseDaten, GetBasisProdukt());
                potenzialZulage = GetDurchschnittsbeitragNachSteuerersparnis(AnalyseDaten, GetZulagenProdukt());
            }
            else if (PrivatRechner.VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel) 
            {
                // Contribution target, so a higher net pension ranks first and the list is built
                // in descending order.
                hochwertigWirdBevorzugt = false;
                // Hat der Kunde einen Beitrag vorgegeben, dann wird die damit
                // erreichbare Nettorente verglichen.
                potenzialPrivat = GetNettoRente(GetPrivatProdukt());
                potenzialBasis = GetNettoRente(GetBasisProdukt());
                potenzialZulage = GetNettoRente(GetZulagenProdukt());
            }

            // auf Produktzeile gedrückt
            if (HatBenutzerProduktGewaehlt)
            {
                // das gewählte Produkt erhält den bestmöglichen Wert und setzt sich beim Sortieren durch
                decimal hoch = hochwertigWirdBevorzugt ? decimal.MinValue : decimal.MaxValue;
                // The forced value is decimal.MinValue for ascending and decimal.MaxValue for
                // descending lists, so the clicked product sorts to the front. An unknown
                // Produktauswahl text forces nothing.
                switch (Produktauswahl)
                {
                    case "AuswahlPrivat":
                        potenzialPrivat = hoch;
                        break;
                    case "AuswahlBasis":
                        potenzialBasis = hoch;
                        break;
                    case "AuswahlZulage":
                        potenzialZulage = hoch;
                        break;
                }
            }

            // Produkte die nicht gerechnet werden können auf das schlechteste bewerten
            decimal schlecht = hochwertigWirdBevorzugt ? decimal.MaxValue : decimal.MinValue;
            // These checks run after the user's choice, so a product that cannot be calculated
            // ends last even if the user clicked it.
            if (!KannPrivatRenteRechnen)
            {
                potenzialPrivat = schlecht;
            }
            if (!KannBasisRenteRechnen)
            {
                potenzialBasis = schlecht;
            }
            if (!KannZulagenRenteRechnen)
            {
                potenzialZulage = schlecht;
            }

            // The insertion order matters for ties: InsertRechner compares strictly, so equal
            // scores keep this order of private, basic, subsidised.
            InsertRechner(sortierteListe, PrivatRechner, potenzialPrivat, hochwertigWirdBevorzugt);
            InsertRechner(sortierteListe, BasisRechner, potenzialBasis, hochwertigWirdBevorzugt);
            InsertRechner(sortierteListe, ZulagenRechner, potenzialZulage, hochwertigWirdBevorzugt);

            return sortierteListe;
        }

        /// <summary>
        /// Inserts the calculator before the first entry it beats, so the list stays sorted after
        /// every call. A calculator with error messages is appended with the worst value for the
        /// direction instead. Later calculators with a better score can still be inserted ahead of
        /// it.
        /// </summary>
        private void InsertRechner(List<Tuple<BT_LebenOF, decimal?>> _liste, BT_LebenOF _rechner, decimal? _betrag, bool _aufsteigend)
        {
            // falls irgendein Fehler bei dem Rechner vorliegt,
            // dieses Produkt mit dem schlechtesten Wert ans Ende setzen.
            if (_rechner.FehlerMeldungen.Count() > 0)
            {
                // bei aufsteigender Sortierung ist der höchste Wert der schlechteste.
                decimal d = _aufsteigend ? decimal.MaxValue : decimal.MinValue;

                _liste.Add(new Tuple<BT_LebenOF, decimal?>(_rechner, d));
                return;
            }

            // Index of the current element, kept by hand because foreach gives no position. The
            // list is changed inside the loop, but the method returns right after, so the
            // enumeration never continues.
            int i = 0;
            Tuple<BT_LebenOF, decimal?> eintrag = new Tuple<BT_LebenOF, decimal?>(_rechner, _betrag);

            // Example, ascending: the list holds (P,100); inserting B with 80 gives 80 < 100, so
            // it goes to index 0, giving [(B,80),(P,100)]. Inserting Z with 90 fails against 80,
            // then beats 100 at index 1. A null score never compares true and is appended.
            foreach (Tuple<BT_LebenOF, decimal?> tupel in _liste)
            {
                if (!_aufsteigend)
                {
                    if (_betrag > tupel.Item2)
                    {
                        _liste.Insert(i, eintrag);
                        return;
                    }
                }
                if (_aufsteigend)
                {
                    if (_betrag < tupel.Item2)
                    {
                        _liste.Insert(i, eintrag);
                        return;
                    }
                }
                i++;
            }
            // Reached when no existing entry is worse, including an empty list and equal or null
            // scores.
            _liste.Add(eintrag);
        }

        /// <summary>
        /// Returns a single top-level entry, the module header; the needs group and the optional
        /// debug buttons are nested inside it.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetBedarfErfassungsfelder()
        {
            BT_Person kunde = KundeAlsPerson;

            // Bedarfsrechnung für Beamte oder Zugriff auf die Datenbank für Beamte.
            IBT_Meldung meldung = null;
            // For civil servants whose data require it, the BrainForce calculation runs first. Its
            // message, if any, is later shown on the first field of the needs group.
            if (BT_BeamtenPruefung.MussBrainForceRechnen(kunde, AnalysePartnerDatenKunde))
            {
                BT_BrainForceRechner rechnerBedarf = new BT_BrainForceRechner(this.Daten);

                meldung = rechnerBedarf.RufeBrainForceAuf(kunde, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }

            List<BT_ErfassungsfeldInfo> liste = new List<BT_ErfassungsfeldInfo>();

            //+-"Modul Rentenkompass"
            BT_ErfassungsfeldInfo modulInfo = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
            liste.Add(modulInfo);
            
            //+-Gruppe("Bedarfsermittlung")
            BT_ErfassungsfeldInfo gruppeBedarfsermittlung = GetGruppeBedarfsermittlung(kunde);
            // The message is attached only when the group exists and has at least one child field;
            // otherwise it is dropped.
            if (meldung != null
                && gruppeBedarfsermittlung != null
                && gruppeBedarfsermittlung.KindInfos.Any())
            {
                gruppeBedarfsermittlung.KindInfos.FirstOrDefault().AddMeldung(meldung);
            }
            // The debug buttons are added after the needs group, so they appear after all input
            // fields.
            modulInfo.Add(gruppeBedarfsermittlung);

            //  Debug-Buttons fast am Schluss
            BT_ErfassungsfeldInfo débugButtonsInfo = BlLebenOF.GetDebugButtonsFuerEinstellungenAngebotPlus();
            if(débugButtonsInfo != null)
            {
                modulInfo.Add(débugButtonsInfo);
            }

            return liste;
        }


        /// <summary>
        /// Builds three sections in this order: monthly income (gross, net entry mode, net), the
        /// pension wish (insured-until age and desired net pension), and the existing statutory or
        /// civil-servant provision. The existing-provision group and a button row follow. Several
        /// fields are marked BeratungAufZeileReduzieren depending on whether the customer is a
        /// civil servant and on the chosen entry modes.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeBedarfsermittlung(BT_Person kunde)
        {
            bool kundeIstBeamter = kunde.IstBeamter();

            BT_ErfassungsfeldInfo info = new BT_ErfassungsfeldInfo("GruppeBedarfsermittlung", "Bedarfsermittlung");
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeEinkommensdaten", "Monatliches Einkommen").AddTo(info);

            // Without income tax data, the tax year is null and the gross amount is requested for
            // a null year.
            int? steuerJahr = (kunde.Einkommenssteuer == null) ? null : kunde.Einkommenssteuer.SteuerJahr;
            decimal? brutto = this.KundeAlsPerson.GetBruttoMtlOhneVwl(steuerJahr) ?? (this.KundeAlsPerson.GetBruttoMtlOhneVwl(steuerJahr));

            BT_ErfassungsfeldInfo<decimal?> bruttoInfo = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = "EinkommenBruttoMonat",
                AnzeigeText = "Vor Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true,
                Min = 1m,
                StandardWert = brutto,
            };
            // For civil servants the gross income row gets the reduce-row marker.
            if (kundeIstBeamter)
            {
                bruttoInfo.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            }
            bruttoInfo.AddTo(info, GetWertBedarfsermittlung, SetWertBedarfsermittlung);

            BT_ErfassungsfeldInfo<string> nettoeinkommensEinkommenVorgabeArt = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "NettoeinkommenVorgabeArt",
                AnzeigeText = "Vorgabeart Nettoeinkommen",
                AuswahlListe = BT_NaeherungErfassungInfo.Liste(),
                StandardWert = BT_ST_NaeherungErfassung.Naeherungsrechnung.ToString(),
                PflichtFeld = true,
                UpdateNoetig = true,
            };
            nettoeinkommensEinkommenVorgabeArt.AddTo(info, GetWertBedarfsermittlung, nettoeinkommensEinkommenVorgabeArt.StandardWert, SetWertBedarfsermittlung);

            BT_ErfassungsfeldInfo<decimal?> nettoInfo = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = "EinkommenNettoMonat",
                AnzeigeText = "Nach Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true,
                Min = 1m,
            };
            // When net income is to be approximated, the net row is reduced, since it is not
            // entered directly.
            if (kunde.GetNettoVorgabeArt() == BT_ST_NaeherungErfassung.Naeherungsrechnung)
            {
                nettoInfo.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            }
            nettoInfo.AddTo(info, GetWertBedarfsermittlung, SetWertBedarfsermittlung);



            //Fett("monatlicher Versorgungswunsch")
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftVersorgungswunsch", "Monatlicher Versorgungswunsch").AddTo(info);

            // Die Produkte haben immer denselben Schlüssel für die 'Versichert bis Lebensalter' also Produkt muss nicht von den einzelnen Rechnern geholt werden
            BT_Produkt temp = this.LebenProdukt;
            if (temp == null)
            {
                temp = new BT_Produkt();
                BT_Rente produkt = new BT_Rente() { IstHauptversicherung = true, VersichertePerson = new BT_VersichertePerson() { PartnerID = kunde.PartnerID } };
                temp.Elementarprodukt.Add(produkt);
            }

            BT_ErfassungsfeldInfo<int?> versichertBisAlterInfo = BlLebenOF.GetVersichertBisAlterEfi(temp, null, AktuellerBenutzer);
            if (versichertBisAlterInfo != null)
            {
                BT_VersichertBisAlterHV versichertBisAlterHV = new BT_VersichertBisAlterHV(temp, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, this.GetModul(TAA));
                versichertBisAlterInfo.AnzeigeText = versichertBisAlterHV.GetGuiText(IstRentenkompass);

                // The saved preset is used first; 67 applies only when no preset exists.
                versichertBisAlterInfo.StandardWert = GetWertVoreinstellung<int?>(versichertBisAlterInfo.Schluessel) ?? 67;//67 ist der Standard
                // A desired retirement age from the analysis overrides the preset, but only when
                // coming from the analysis and the age is set.
                if (kommeAusAnalyse && AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null)
                {
                    versichertBisAlterInfo.StandardWert = AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter;
                }
                // The upper limit is 75 for everyone, unless the civil-servant block below
                // replaces the limits with the BrainForce ages.
                versichertBisAlterInfo.Max = 75;

                // For civil servants with salary data, the allowed range becomes the lowest to
                // highest retirement age from the BrainForce results.
                if (kundeIstBeamter && kunde.Berufstaetigkeit != null && kunde.Berufstaetigkeit.Besoldungsdaten != null)
                {
                    // MinAlter darin ist der Renteneintritt bei Pensionierung
                    versichertBisAlterInfo.Min = kunde.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Min(x => x.AlterJahre);

                    // MaxAlter ist möglicherweise geringer, als bis ins höchste Lebensalter versichert werden möchte.
                    versichertBisAlterInfo.Max = kunde.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Max(x => x.AlterJahre);

                    // StandardWert 'versichert bis Lebensalter' darf höchstens so hoch sein wie 'Pensionierungszeitpunkt'

                    int alterZieldaten = versichertBisAlterInfo.StandardWert ?? 0;
                    // Clamps the default to the new maximum. Example: default 67, BrainForce ages
                    // 62 to 65, so Max is 65 and 67 > 65 sets the default to 65. A missing default
                    // counts as 0 and is never clamped.
                    int? alterBrainForce = versichertBisAlterInfo.Max;
                    if (alterZieldaten > alterBrainForce)
                    {
                        versichertBisAlterInfo.StandardWert = versichertBisAlterInfo.Max;
                    }
                }

                versichertBisAlterInfo.AddTo(info, GetWertBedarfsermittlung, SetWertBedarfsermittlung);
            }

            BT_ErfassungsfeldInfo<decimal?> versorgungswunschInfo = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = "VersorgungswunschGesamt",
                AnzeigeText = "Nach Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = false,
                Min = +1m,
            };
            // The desired net pension defaults to the customer's current monthly net income; zero
            // or missing income leaves it without a default.
            decimal versorgungswunsch = kunde.GetNettoMtl() ?? 0m;
            if (versorgungswunsch > 0m)
            {
                versorgungswunschInfo.StandardWert = versorgungswunsch;
            }
            versorgungswunschInfo.AddTo(info, GetWertBedarfsermittlung, versorgungswunschInfo.StandardWert, SetWertBedarfsermittlung);



            //bestehende Versorgung
            string titel = kundeIstBeamter ? "Beamtenversorgung" : "Gesetzliche Rentenversicherung";
            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftGrv", titel).AddTo(info);

            // Civil servants get their own list of entry modes; everyone else uses the general
            // approximation list.
            BT_ErfassungsfeldInfo<string> infoGrvVorgabeArt = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "VorgabeArtGrv",
                AnzeigeText = "Vorgabe",
                AuswahlListe = kundeIstBeamter ? BT_NaeherungErfassungInfo.ListeRentenkompassBeamter() : BT_NaeherungErfassungInfo.Liste(),
                StandardWert = BT_NaeherungErfassungInfo.Naeherungsrechnung.Schluessel,
                PflichtFeld = false,
                UpdateNoetig = true,
            };
            infoGrvVorgabeArt.AddTo(info, GetWertBedarfsermittlung, SetWertBedarfsermittlung);

            BT_ErfassungsfeldInfo<decimal?> grvInfo = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = "GesetzlicheRenteInEur",
                AnzeigeText = kundeIstBeamter ? "Monatliche Brutto-Pension" : "Monatliche Brutto-Rente",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true,
            };
            // This field is added with a getter only, so no setter is passed for it here.
            grvInfo.AddTo(info, GetWertBedarfsermittlung);
            // Reads the entry mode as it stands after that field was added. Any mode other than
            // approximation makes the pension amount optional and reduces its row.
            if (infoGrvVorgabeArt.Wert != BT_ST_NaeherungErfassung.Naeherungsrechnung.ToString())
            {
                grvInfo.PflichtFeld = false;
                grvInfo.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
            }

            // The existing-provision group is nested inside the needs group, after the statutory
            // pension fields and before the button row.
            info.Add(GetGruppeVorhandeneVersorgung(kunde));

            BT_ErfassungsfeldInfo buttonInfo = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            info.Add(buttonInfo);

            return info;
        }

        /// <summary>
        /// Lists existing monthly provision as sub-headings followed by amount fields, all with
        /// whole-euro format and read through GetWertVorhandeneVersorgung. No setter is passed for
        /// these fields here.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeVorhandeneVersorgung(BT_Person kunde)
        {
            BT_ErfassungsfeldInfo info = new BT_ErfassungsfeldInfo("GruppeVorhandeneVersorgung", "Bestehende Versorgung mtl. in EUR");

            // Company pension fields appear only for customers who are not civil servants: six
            // types under one heading.
            if (!kunde.IstBeamter())
            {
                BT_ErfassungsfeldInfo fett01 = new BT_ErfassungsfeldInfo()
                {
                    Schluessel = "VorsorgeBav",
                    AnzeigeText = "Betriebliche Vorsorge",
                    Kennzeichen = BT_Kennzeichen.BeratungAufZeileReduzieren
                };
                fett01.AddTo(info);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgeDv40b = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeDv40b", "Direktversicherung nach § 40 b");
                vorsorgeDv40b.AnzeigeFormat = "#,##0";
                vorsorgeDv40b.AddTo(info, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgeDv3 = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeDv3", "Direktversicherung nach § 3 Nr. 63");
                vorsorgeDv3.AnzeigeFormat = "#,##0";
                vorsorgeDv3.AddTo(info, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgePf = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePf", "Pensionsfonds");
                vorsorgePf.AnzeigeFormat = "#,##0";
                vorsorgePf.AddTo(info, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgePk = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePk", "Pensionskasse");
                vorsorgePk.AnzeigeFormat = "#,##0";
                vorsorgePk.AddTo(info, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgeUk = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeUk", "Unterstützungskasse");
                vorsorgeUk.AnzeigeFormat = "#,##0";
                vorsorgeUk.AddTo(info, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<Decimal?> vorsorgePz = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePz", "Pensionszusage");
                vorsorgePz.AnzeigeFormat = "#,##0";
                vorsorgePz.AddTo(info, GetWertVorhandeneVersorgung);
            }

            // Private provision and further income are shown to every customer.
            BT_ErfassungsfeldInfo fett02 = new BT_ErfassungsfeldInfo()
            {
                Schluessel = "VorsorgePrv",
                AnzeigeText = "Private Rentenversicherung",
                Kennzeichen = BT_Kennzeichen.BeratungAufZeileReduzieren
            };
            fett02.AddTo(info);

            BT_ErfassungsfeldInfo<Decimal?> vorsorgePrivat = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePrivat", "Private Versicherungen");
            vorsorgePrivat.AnzeigeFormat = "#,##0";
            vorsorgePrivat.AddTo(info, GetWertVorhandeneVersorgung);

            BT_ErfassungsfeldInfo<Decimal?> vorsorgeZulage = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeZulage", "Zulagenrenten");
            vorsorgeZulage.AnzeigeFormat = "#,##0";
            vorsorgeZulage.AddTo(info, GetWertVorhandeneVersorgung);

            BT_ErfassungsfeldInfo<Decimal?> vorsorgeBasis = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeBasis", "Basisrenten");
            vorsorgeBasis.AnzeigeFormat = "#,##0";
            vorsorgeBasis.AddTo(info, GetWertVorhandeneVersorgung);


            BT_ErfassungsfeldInfo fett03 = new BT_ErfassungsfeldInfo()
            {
                Schluessel = "VorsorgeWeitere",
                AnzeigeText = "Weitere Einkünfte oder Bezüge",
                Kennzeichen = BT_Kennzeichen.BeratungAufZeileReduzieren
            };
            fett03.AddTo(info);

            BT_ErfassungsfeldInfo<Decimal?> vorsorgeWeitereEinkuenfte = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeWeitereEinkuenfte", "Mieteinnahmen o.a.");
            vorsorgeWeitereEinkuenfte.AnzeigeFormat = "#,##0";
            vorsorgeWeitereEinkuenfte.AddTo(info, GetWertVorhandeneVersorgung);

            // Only salaried employees in the public sector get the supplementary public-service
            // pension field, and its row is reduced.
            if (kunde.Berufstaetigkeit != null 
                && kunde.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23)
            {
                BT_ErfassungsfeldInfo<Decimal?> vorsorgeZusatzversorgungOeD = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeZusatzversorgungOeD", "Zusatzversorgung öffentlicher Dienst");
                vorsorgeZusatzversorgungOeD.AnzeigeFormat = "#,##0";
                vorsorgeZusatzversorgungOeD.AddKennzeichen(BT_Kennzeichen.BeratungAufZeileReduzieren);
                vorsorgeZusatzversorgungOeD.AddTo(info, GetWertVorhandeneVersorgung);
            }

            // The closing note gives the rule of thumb for entering capital insurance as a monthly
            // pension: 10,000 EUR counts as about 40 EUR per month.
            BT_ErfassungsfeldInfo hinweis = new BT_ErfassungsfeldInfo("HinweisKapitalAlsRente", "Hinweis: Kapitalversicherungen können als Rente näherungsweise wie folgt angegeben werden: 10.000 EUR entsprechen ca. 40 EUR monatliche Rente");
            hinweis.AddTo(info);
            return info;
        }
    }
}
