/*
 * Builds the on-screen product details and the print, VVG and tax-preparation steps for a
 * subsidised pension contract that may have a linked partner contract in `BLPartnerVertrag`.
 * `ExpanderProduktdetails` assembles a titled group of display rows from shared building blocks
 * and, for the hv's `IstNR` case, adds the rows from `ErzeugeNRAusgabe`. The print overrides
 * either hand the whole job to the partner contract or to the base class, depending on the tab or
 * flag. Otherwise they print the customer part and the partner part to two sibling files named
 * `_Kunde` and `_Ehegatte`, then merge or move them into the target path. Messages from each side
 * are prefixed with "Kunde: " or "Ehegatte: ". After each partner print, the partner's `TAA` is
 * written into slot 0 of this contract's `WeitereTAAs`. `AktionenVorRechnung` fills in tax and
 * child defaults for this contract and then runs the same preparation on the partner contract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        #region Ausgabe

        #region Produktdetails

        /// <summary>
        /// Returns null when there is no product or no main insurance, so callers get no group at
        /// all rather than an empty one. The title and the name and tariff rows depend on which
        /// side of a couple this instance is. The rows shared by all cases are then appended in a
        /// fixed order, which is the display order.
        /// </summary>
        public override BT_ExpanderObjekt ExpanderProduktdetails(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return null;
            }

            #region Expander Deklaration

            // The group starts with the generic title; it keeps it when neither couple condition
            // below holds, and in that case no name or tariff rows are added.
            var produktKomponente = new BT_ExpanderObjekt();

            produktKomponente.AnzeigeText = "Produktdetails";

            #endregion Expander Deklaration

            // The customer's own contract, when a partner contract exists alongside it, gets the
            // "Kunde" title and the name and tariff rows.
            if (!IstPartnerBl && VertragFuerPartnerVorhanden)
            {
                produktKomponente.AnzeigeText = "Produktdetails Kunde";


                BT_AusgabeObjekt zeileTarifbezeichnungName = BausteinUeberschriftWerbename(_lebenProdukt, true);
                if (zeileTarifbezeichnungName != null)
                {
                    produktKomponente.KindAusgabeObjekte.Add(zeileTarifbezeichnungName);
                }

                BT_AusgabeObjekt bausteinUeberschriftWerbename = BausteinZusatzZumWerbenamen(_lebenProdukt);
                if (bausteinUeberschriftWerbename != null)
                {
                    produktKomponente.KindAusgabeObjekte.Add(bausteinUeberschriftWerbename);
                }

                //Tarifbezeichnung
                BausteinTarifbezeichnung(produktKomponente.KindAusgabeObjekte, _lebenProdukt, null, false);

                BausteinVornameNachnameVN(produktKomponente.KindAusgabeObjekte, false);

                // A blank row separates the name block from the data rows that follow.
                produktKomponente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
            else if (IstPartnerBl && !VertragFuerPartnerVorhanden)
            {
                produktKomponente.AnzeigeText = "Produktdetails Ehegatte";
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    produktKomponente.AnzeigeText = "Produktdetails Lebenspartner";
                }

                // BausteinUeberschriftWerbename
                BT_AusgabeObjekt zeileTarifbezeichnungName = BausteinUeberschriftWerbename(_lebenProdukt, true);
                if (zeileTarifbezeichnungName != null)
                {
                    produktKomponente.KindAusgabeObjekte.Add(zeileTarifbezeichnungName);
                }

                BT_AusgabeObjekt bausteinUeberschriftWerbename = BausteinZusatzZumWerbenamen(_lebenProdukt);
                if (bausteinUeberschriftWerbename != null)
                {
                    produktKomponente.KindAusgabeObjekte.Add(bausteinUeberschriftWerbename);
                }

                //Tarifbezeichnung
                BausteinTarifbezeichnung(produktKomponente.KindAusgabeObjekte, _lebenProdukt, null, false);

                BausteinVornameNachnameVN(produktKomponente.KindAusgabeObjekte, false);

                produktKomponente.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }

            BausteinBerufsgruppe(produktKomponente.KindAusgabeObjekte, _lebenProdukt);

            BausteinDatenBeginn(produktKomponente.KindAusgabeObjekte, _lebenProdukt);            

            // The detail rows for the `IstNR` case are built from the instance's `LebenProdukt`,
            // not from the `_lebenProdukt` argument.
            if (hv.IstNR())
            {
                produktKomponente.KindAusgabeObjekte.AddRange(ErzeugeNRAusgabe());
            }

            if (_lebenProdukt.HatZuzahlungen())
            {
                produktKomponente.KindAusgabeObjekte.AddRange(ErzeugeZuzahlungenAusgabe(_lebenProdukt));
            }

            // BUZ/BUZoU
            if (hv.IstZulagenRente())
            {
                // The rows from `BausteinZulagenRenteRR` are added only when the main insurance is
                // a subsidised pension and the product carries either BUZ variant.
                if (_lebenProdukt.HatBuzC() || _lebenProdukt.HatBuz())
                {
                    BausteinZulagenRenteRR(produktKomponente.KindAusgabeObjekte);
                }
            }

            // `FirstOrDefault` passes null when the product has no additional insurance.
            BausteinUeberschussverwendung(produktKomponente.KindAusgabeObjekte, _lebenProdukt, _lebenProdukt.GetZusatzVersicherungen().FirstOrDefault());

            // Wertsteigerung
            BausteinAngenommeneWertsteigerung(produktKomponente.KindAusgabeObjekte, hv, 1);

            BausteinHinweise(produktKomponente.KindAusgabeObjekte, _lebenProdukt);

            return produktKomponente;
        }

        /// <summary>
        /// Builds a flat list of rows in display order: annual pension, gross and net premium for
        /// the chosen payment mode, dynamic increase, an optional tax warning, then the "bei
        /// Erleben" pension block, ending with the pension increase rows.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNRAusgabe()
        {
            var ausgabeListe = new List<BT_AusgabeObjekt>();

            BT_Produkt lebenProdukt = LebenProdukt;

            var hv = lebenProdukt.GetZulagenRenteHV();

            BausteinJahresrente(ausgabeListe, hv);

            // The label carries the payment mode text, so the premium row reads, for example,
            // "Beitrag" followed by that mode.
            var sBeitrag = string.Format("Beitrag {0}", BT_EnumToString.Zahlweise(hv.GewuenschteZahlungsweise));
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(sBeitrag, BeitragBruttoGemaessZahlweise(lebenProdukt, 0), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));

            BausteinBeitragNettoGemaessZahlweise(ausgabeListe, lebenProdukt);
            BausteinZVSBeitrag(ausgabeListe);


            BausteinDynamik(ausgabeListe, hv, string.Empty, true);

            // The tax warning is considered only when the end age is at most 60 and the pension is
            // not an immediate annuity.
            if (lebenProdukt.GetEndalterHV() <= 60 && !hv.IstSofortbeginnendeRente())
            {
                // For example, entry age 35 plus a duration of 24 years gives 59, which is within
                // the limit, so the two warning lines are shown. A duration of 25 gives 60 and no
                // warning. A missing duration counts as 0.
                const int PU_BEI_NR_60 = 59;
                if (EintrittsalterVp(lebenProdukt) + (hv.DauerInJahren() ?? 0) <= PU_BEI_NR_60)
                {
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Volle Besteuerung, da der Kunde zum Vertragsende"));
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("noch nicht das 60. Lebensjahr vollendet hat!"));
                }
            }

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));

            // Subsidised pensions outside the offsetting model show the guaranteed pension during
            // payout; every other case uses the guaranteed monthly pension for the contract
            // duration.
            if (hv.IstZulagenRente() && !hv.IstVerrechnungsmodell())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Rente monatlich", GarantierteRenteImRentenbezug(lebenProdukt, 0), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
            }
            else
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Rente monatlich", GarantierteRenteMtl(lebenProdukt, hv.DauerInJahren() ?? 0), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));

            }

            var sText = "+ Rente aus Überschuss";
            // With an invest bonus, the surplus label gains the assumed growth rate in percent and
            // a superscript 1 as a footnote marker.
            if (hv.HatInvestBonus())
            {
                sText += string.Format(" bei {0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")", BT_WertsteigerungInfo.Wertsteigerung(hv));
            }

            var sRente = RenteMtlAusGesamtenUeberschuessen(lebenProdukt);
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(sText, sRente, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));

            BausteinRenteAusBewertungsreserven(ausgabeListe, RenteMtlAusBewertungsreserven(lebenProdukt));


            // The total row uses the full duration; a missing duration is treated as 0. Only its
            // label depends on the same condition as the guaranteed pension row.
            var dauer = hv.DauerInJahren() ?? 0;
            string sZusatz = GesamteRenteMtlMitBwr(lebenProdukt, dauer);
            if (hv.IstZulagenRente() && !hv.IstVerrechnungsmodell())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Ges. mtl. Rente inkl. Zulagen", sZusatz, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
            }
            else
            {
                var serviceText = GetGesamteRenteText(hv);
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(serviceText, sZusatz, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
            }

            BausteinRentensteigerung(hv, ausgabeListe);

            return ausgabeListe;
        }

        #endregion Produktdetails

        #endregion Ausgabe

        #region Angebot

        /// <summary>
        /// Only for the "AngebotAngebotPlus" tab with a partner contract: the output scope is set
        /// on the partner's data from the preset default, and the partner's print request is
        /// reorganised before the base print runs. The base result is returned unchanged.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPDF, string _tabSchluessel, Action _sortiereIndividuelleAuswahl)
        {
            if (_tabSchluessel == "AngebotAngebotPlus" && BLPartnerVertrag != null)
            {
                var efi = BLPartnerVertrag.GetUmfangAusgabeEfi(BLPartnerVertrag.LebenProdukt, VoreinstellungenEfiListe, _tabSchluessel);

                // Without a matching preset entry the partner keeps its current output scope, but
                // the reorganisation below still runs.
                if (efi != null)
                {
                    BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(efi.StandardWert, BLPartnerVertrag.Daten);
                }

                BLPartnerVertrag.ReorganisiereDruckAnfrageFuerAngebot();
            }

            var result = base.ErzeugeDruckausgabe(_zielPDF, _tabSchluessel, _sortiereIndividuelleAuswahl);
            return result;
        }

        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdf, string _tabSchluessel = null)
        {
            // Application and contract-closing tabs are printed for one side only: the partner's
            // contract when the spouse button was pressed, otherwise this contract through the
            // base class.
            if ((_tabSchluessel == "Antrag") || (_tabSchluessel == "Abschluss"))
            {
                return DruckZentatorButtonFuerEhegatteGedrueckt ? ErzeugeDruckausgabeFuerEhegatte(_zielPdf, _tabSchluessel) : base.ErzeugeDruckausgabe(_zielPdf, _tabSchluessel);
            }

            // With a partner contract the customer part goes to a sibling file. For example,
            // "C:\out\Angebot.pdf" becomes "C:\out\Angebot_Kunde.pdf", and the partner part
            // "C:\out\Angebot_Ehegatte.pdf". `GetDirectoryName` is null for a root or null path,
            // in which case the bare file name is used.
            string directoryName = Path.GetDirectoryName(_zielPdf);
            string kundenPfad = _zielPdf;
            if (VertragFuerPartnerVorhanden)
            {
                kundenPfad = Path.GetFileNameWithoutExtension(_zielPdf) + "_Kunde.pdf";
                if (directoryName != null)
                {
                    kundenPfad = Path.Combine(directoryName, kundenPfad);
                }
            }

            IEnumerable<BT_ErfassungsfeldInfo> _kundeFehlerListe = base.ErzeugeDruckausgabe(kundenPfad, _tabSchluessel);
            // A single contract prints straight to the target path, so its result is returned as
            // is.
            if (VertragFuerPartnerVorhanden == false)
            {
                return _kundeFehlerListe;
            }

            if (BLPartnerVertrag != null)
            {
                BLPartnerVertrag.ReorganisiereDruckAnfrageFuerAngebot();
            }

            // If `BLPartnerVertrag` is null at this point, this empty list is what the method
            // returns, even though the customer file was printed.
            var antwortListe = new List<BT_ErfassungsfeldInfo>(); //Antwortliste
            string ehegattenPfad = Path.GetFileNameWithoutExtension(_zielPdf) + "_Ehegatte.pdf";
            if (directoryName != null)
            {
                ehegattenPfad = Path.Combine(directoryName, ehegattenPfad);
            }

            if (BLPartnerVertrag != null)
            {
                IEnumerable<BT_ErfassungsfeldInfo> _ehegatteFehlerListe = BLPartnerVertrag.ErzeugeDruckausgabe(ehegattenPfad, _tabSchluessel);

                // A list that contains any "Fehler" entry counts as failed. A null list
                // counts as success. Merging needs both sides to have succeeded and both files to
                // exist. Any() over an empty list is false, so an empty list also counts as
                // success.
                if ((_kundeFehlerListe == null || !_kundeFehlerListe.Any(_f => _f.Schluessel == "Fehler"))
                    && (_ehegatteFehlerListe == null || !_ehegatteFehlerListe.Any(_f => _f.Schluessel == "Fehler")))
                {
                    // Merging happens only if both intermediate files really exist on disk. Then
                    // the target receives the customer pages followed by the partner pages, and
                    // the serialized application is embedded as a CalneDex attachment.
                    if (File.Exists(kundenPfad) && File.Exists(ehegattenPfad))
                    //Pfade zusammenführen, falls beide Verträge ohne Meldung erstellt wurden
                    {
                        var _pfade = new[]
                                         {
                                             kundenPfad,
                                             ehegattenPfad
                                         };

                        // Both the key and the ini argument of the merge are this contract's
                        // `PdfSchluessel1`.
                        string sKey = Daten.PdfSchluessel1;
                        string sIni = Daten.PdfSchluessel1;

                        PdfHelfer.ZusammenführenVonPdfs(_zielPdf, _pfade, sKey, sIni);

                        string _calneDexDatei = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(GetModul(TAA));
                        PdfHelfer.EmbeddedCalneDexDateiHinzufuegen(_zielPdf, ToByteArray(this.Antrag), _calneDexDatei);
                    }
                }
                else if (_kundeFehlerListe == null)
                {
                    File.Move(kundenPfad, _zielPdf);
                }
                else if (_ehegatteFehlerListe == null)
                {
                    File.Move(ehegattenPfad, _zielPdf);
                }

                // Entries are renamed in place, so the objects returned by the customer print now
                // carry the "Kunde: " prefix.
                if (_kundeFehlerListe != null)
                {
                    foreach (var item in _kundeFehlerListe)
                    {
                        item.AnzeigeText = "Kunde: " + item.AnzeigeText;
                    }

                    antwortListe.AddRange(_kundeFehlerListe);
                }

                if (_ehegatteFehlerListe != null) //Ehegattenfehlerliste zufügen
                {
                    foreach (var item in _ehegatteFehlerListe)
                    {
                        item.AnzeigeText = "Ehegatte: " + item.AnzeigeText;
                    }

                    antwortListe.AddRange(_ehegatteFehlerListe);
                }

                //TAA von BLPartner zu BL hinzufügen -> FürDRVAR                
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;
            }

            // Holds the prefixed customer entries followed by the prefixed partner entries. Before
            // returning, the partner's `TAA` has been placed in slot 0 of `WeitereTAAs`, replacing
            // any earlier value there.
            return antwortListe;
        }

        /// <summary>
        /// Prints only the partner contract to the given path, after reorganising its print request
        /// for contract closing. It then copies the partner's `TAA` into slot 0 of `WeitereTAAs`
        /// and returns the partner's list. Without a partner contract it returns null and prints
        /// nothing.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabeFuerEhegatte(string _zielPdf, string _tabSchluessel = null)
        {
            if (BLPartnerVertrag != null)
            {
                BLPartnerVertrag.ReorganisiereDruckAnfrageFuerAbschluss();
                IEnumerable<BT_ErfassungsfeldInfo> ehegattenFehlerListe = BLPartnerVertrag.ErzeugeDruckausgabe(_zielPdf, _tabSchluessel);

                //TAA von BLPartner zu BL hinzufügen -> FürDRVAR
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;

                return ehegattenFehlerListe;
            }
            return null;
        }

        /// <summary>
        /// The spouse button decides whether this print is done by the partner contract or by the
        /// base class for this contract.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPDF)
        {
            return DruckZentatorButtonFuerEhegatteGedrueckt ? ErzeugeZentatorDruckausgabeFuerEhegatte(_zielPDF) : base.ErzeugeZentatorDruckausgabe(_zielPDF);
        }

        /// <summary>
        /// Returns null without a partner contract. Otherwise it prints the partner's result to
        /// `_zielPDF` and copies the partner's `TAA` into slot 0 of `WeitereTAAs`.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabeFuerEhegatte(string _zielPDF)
        {
            if (BLPartnerVertrag != null)
            {
                IEnumerable<BT_ErfassungsfeldInfo> ehegattenFehlerListe = BLPartnerVertrag.ErzeugeZentatorDruckausgabe(_zielPDF);

                //TAA von BLPartner zu BL hinzufügen -> FürDRVAR
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;

                return ehegattenFehlerListe;
            }
            return null;
        }

        #endregion Angebot

        #region Antrag

        /// <summary>
        /// Copies the PDF key and the email addresses of the policyholder and the customer from
        /// this contract to the partner contract. The later merge passes only this contract's key,
        /// and the partner's document is then printed with that same key. Emails are copied only
        /// where the partner has the matching person.
        /// </summary>
        private void DatenFuerVVGDruckUebernehmen()
        {
            BLPartnerVertrag.Daten.PdfSchluessel1 = Daten.PdfSchluessel1;

            if (BLPartnerVertrag.VersicherungsNehmer != null)
            {
                BLPartnerVertrag.VersicherungsNehmer.SetEMail(VersicherungsNehmer.EMail());
            }

            if (BLPartnerVertrag.Kunde != null)
            {
                BLPartnerVertrag.Kunde.SetEMail(Kunde.EMail());
            }
        }

        #endregion Antrag

        /// <summary>
        /// An application print goes to one side only, chosen by the spouse button. Any other VVG
        /// print splits into `_Kunde` and `_Ehegatte` files the same way as the offer print, using
        /// error-type messages instead of "Fehler" entries.
        /// </summary>
        public override IEnumerable<IBT_Meldung> ErzeugeVvgDruckausgabeMitMeldungen(string _zielPdf, bool _isAntrag, string _button = null)
        {
            if (_isAntrag)
            {
                return DruckZentatorButtonFuerEhegatteGedrueckt ? ErzeugeVvgDruckausgabeFuerEhegatte(_zielPdf, _isAntrag, _button) : base.ErzeugeVvgDruckausgabeMitMeldungen(_zielPdf, _isAntrag, _button);
            }

            string directoryName = Path.GetDirectoryName(_zielPdf);
            string kundenPfad = _zielPdf;
            if (VertragFuerPartnerVorhanden)
            {
                kundenPfad = Path.GetFileNameWithoutExtension(_zielPdf) + "_Kunde.pdf";
                if (directoryName != null)
                {
                    kundenPfad = Path.Combine(directoryName, kundenPfad);
                }
            }

            IEnumerable<IBT_Meldung> _kundeMeldungen = base.ErzeugeVvgDruckausgabeMitMeldungen(kundenPfad, _isAntrag, _button);
            // A single contract prints straight to the target path, so its messages are returned
            // as is.
            if (VertragFuerPartnerVorhanden == false)
            {
                return _kundeMeldungen;
            }

            // The form of delivery chosen on this application, if any, is copied to the partner's
            // application before the partner is printed.
            BT_FormDerAushaendigung _fAushaendigung = BT_FormDerAushaendigung.Create(Antrag);
            if (_fAushaendigung != null)
            {
                BT_FormDerAushaendigung.SetFormDerAushaendigung(_fAushaendigung.Schluessel, BLPartnerVertrag.Antrag);
            }

            // Must run before the partner print below so that the partner's document uses the same
            // key and emails.
            DatenFuerVVGDruckUebernehmen();

            var antwortListe = new List<IBT_Meldung>(); //Antwortliste
            string ehegattenPfad = Path.GetFileNameWithoutExtension(_zielPdf) + "_Ehegatte.pdf";
            if (directoryName != null)
            {
                ehegattenPfad = Path.Combine(directoryName, ehegattenPfad);
            }

            if (BLPartnerVertrag != null)
            {
                IEnumerable<IBT_Meldung> _ehegatteMeldungen = BLPartnerVertrag.ErzeugeVvgDruckausgabeMitMeldungen(ehegattenPfad, _isAntrag, _button);
                // The two flags are crossed: `kundePdfOk` is true when the partner's messages
                // contain an error, and `ehegattePdfOk` is true when the customer's do.
                bool kundePdfOk = _ehegatteMeldungen.Any(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler);
                bool ehegattePdfOk = _kundeMeldungen.Any(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler);

                // Traced: customer without error and partner with error moves the customer file to
                // the target. The reverse moves the partner file. Neither with error merges both
                // files. When both have errors, nothing is moved.
                if (ehegattePdfOk == false && kundePdfOk == true)
                {
                    File.Move(kundenPfad, _zielPdf);
                }
                else if (ehegattePdfOk == true && kundePdfOk == false)
                {
                    File.Move(ehegattenPfad, _zielPdf);
                }
                else if (ehegattePdfOk == false && kundePdfOk == false)
                {
                    // In the error-free case only the merge is done; no CalneDex attachment is
                    // embedded here.
                    if (File.Exists(kundenPfad) && File.Exists(ehegattenPfad))
                    //Pfade zusammenführen, falls beide Verträge ohne Meldung erstellt wurden
                    {
                        var _pfade = new[]
                                         {
                                             kundenPfad,
                                             ehegattenPfad
                                         };

                        string sKey = Daten.PdfSchluessel1;
                        string sIni = Daten.PdfSchluessel1;

                        PdfHelfer.ZusammenführenVonPdfs(_zielPdf, _pfade, sKey, sIni);
                    }
                }

                // Messages are renamed in place with their side prefix, customer first, then
                // partner. Before returning, the partner's `TAA` is copied into slot 0 of
                // `WeitereTAAs`.
                if (_kundeMeldungen != null)
                {
                    foreach (IBT_Meldung item in _kundeMeldungen)
                    {
                        item.Text = "Kunde: " + item.Text;
                    }

                    antwortListe.AddRange(_kundeMeldungen);
                }

                if (_ehegatteMeldungen != null) //Ehegattenmeldungen zufügen
                {
                    foreach (IBT_Meldung item in _ehegatteMeldungen)
                    {
                        item.Text = "Ehegatte: " + item.Text;
                    }

                    antwortListe.AddRange(_ehegatteMeldungen);
                }

                //TAA von BLPartner zu BL hinzufügen -> FürDRVAR                
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;
            }

            return antwortListe;
        }

        /// <summary>
        /// Delegates the whole VVG print to the partner contract and copies the partner's `TAA`
        /// into slot 0 of `WeitereTAAs`. Returns null when no partner contract exists.
        /// </summary>
        public IEnumerable<IBT_Meldung> ErzeugeVvgDruckausgabeFuerEhegatte(string _zielPDF, bool _isAntrag, string _button = null)
        {
            if (BLPartnerVertrag != null)
            {
                IEnumerable<IBT_Meldung> ehegattenMeldungen = BLPartnerVertrag.ErzeugeVvgDruckausgabeMitMeldungen(_zielPDF, _isAntrag, _button);

                //TAA von BLPartner zu BL hinzufügen -> FürDRVAR
                TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;

                return ehegattenMeldungen;
            }
            return null;
        }

        #region CalneDexDatei

        /// <summary>
        /// Derived from `ZielPdfDateiname`, so it follows whichever of that property's cases
        /// applies.
        /// </summary>
        public override string CalneDexDateiname
        {
            get { return ZielPdfDateiname.DateinameFuerBTnetdateiAnpassen(); }
        }

        #endregion CalneDexDatei

        #region Pdf Dateinamennamdbehandlung

        /// <summary>
        /// The file name depends on the couple state and the pressed buttons, checked in this
        /// order: no partner contract, spouse button with a partner present, customer button, and
        /// otherwise a combined name. The combined name is built from the
        /// "ZulagenRente_KundeUndEhegatte_" prefix with date and GUID.
        /// </summary>
        public override string ZielPdfDateiname
        {
            get
            {
                //normaler Kunde mit Einzel-BL
                if (!VertragFuerPartnerVorhanden)
                {
                    return base.ZielPdfDateiname;
                }

                //Kunde hat mehrere BLe und möchte Pdf für Eheleute erstellen
                if (DruckZentatorButtonFuerEhegatteGedrueckt && BLPartnerVertrag != null)
                {
                    // If the spouse button is pressed but `BLPartnerVertrag` is null, this check
                    // fails and the customer-button check decides instead.
                    return BLPartnerVertrag.ZielPdfDateiname;
                }

                //DruckZentatorButtonFuerKundeGedrueckt == true
                if (DruckZentatorButtonFuerKundeGedrueckt)
                {
                    return base.ZielPdfDateiname;
                }

                //DruckZentatorButtonFuerKundeGedrueckt == false && DruckZentatorButtonFuerEhegatteGedrueckt == false
                return BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname("ZulagenRente_KundeUndEhegatte_");
            }
        }

        #endregion Pdf Dateinamennamdbehandlung

        #region Steuer

        /// <summary>
        /// The tax year is the calendar year of the product start. For example, a start on 1 July
        /// 2015 gives 2015, while no start date passes null. It is used to prefill the customer's
        /// tax data.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            DateTime? beginn = LebenProdukt.Beginn_DateTime;
            int? steuerjahr = null;
            if (beginn.HasValue)
            {
                steuerjahr = beginn.Value.Year;
            }
            BT_ZulagenRechner.VorbelegungFuerSteuer(steuerjahr, KundeZulagenRente);

            // Children without a maximum subsidy age get the default. Existing values are left
            // unchanged.
            foreach (BT_Kind _kind in ZulagenDaten.Kinder)
            {
                if (_kind.Foerderungshoechstalter == null)
                {
                    _kind.Foerderungshoechstalter = BT_ZulagenGroessen.DefaultKindFoerderHoechstAlter();
                }
            }

            // The base preparation runs after these defaults are set, so it sees the filled-in
            // values.
            base.AktionenVorRechnung();

            // The partner contract gets the same preparation, including its own tax prefill and
            // child defaults, after this contract.
            if (BLPartnerVertrag != null)
            {
                BLPartnerVertrag.AktionenVorRechnung();
            }
        }

        #endregion Steuer
    }
}
