/*
 * Builds and configures the calculators for the basis pension and the allowance pension, runs the
 * product-tab calculation and turns the calculators' messages into screen output. RechneTabProdukt
 * drives the flow: when no current result exists it clears Meldungen, applies the preset values,
 * calculates the private, basis and allowance products together, and writes their messages. It
 * then rebuilds all three calculators unless every product failed. Finally the cheapest sorted
 * product is written into the application and the tab output is appended. The shared state is the
 * basisRechner and zulagenRechner fields, the Meldungen list and the desired-contract list in
 * AnalysePartnerDatenKunde.
 */
namespace SYRIVO.Net.BL.RentenKompassOF
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenOF;
    using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
    using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
    using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
    using SYRIVO.Net.BL.RentenKompass;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    using SYRIVO.Net.Global.Version;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        /// <summary>
        /// Chooses among three sources for the basis calculator: the existing application if it is
        /// for a basis pension, otherwise a new BT_Antrag built from the basis sales products,
        /// otherwise a factory default whose parties are set by TauscheVp and whose sales products
        /// are registered as a desired contract. The settings that follow apply to whichever
        /// calculator was built.
        /// </summary>
        private void LegeBasisRechnerAn()
        {
            if (this.IstAntragFuerBasisRente())
            {
                this.basisRechner = new BT_BasisRenteRechner(Antrag);
            }
            else
            {
                BT_Person kunde = this.KundeAlsPerson;
                BT_List<BT_Verkaufsprodukt> verkaufsprodukte = this.GetBasisVerkaufsprodukt();
                if (verkaufsprodukte != null)
                {
                    // The new application gets the module name, the partner list, the sales
                    // products and the customer as policyholder before it is handed to the
                    // calculator.
                    BT_Antrag antrag = new BT_Antrag();
                    antrag.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
                    // The as cast yields null when Partnerliste does not return a
                    // BT_List<BT_Partner>, so Partner is then left empty rather than throwing.
                    antrag.Partner = this.Daten.Partnerliste() as BT_List<BT_Partner>;
                    antrag.Verkaufsprodukt = verkaufsprodukte;
                    antrag.SetVersicherungsNehmer(kunde);

                    this.basisRechner = new BT_BasisRenteRechner(antrag);
                }
                else
                {
                    this.basisRechner = BT_LebenFactory.CreateBasisRente();
                    // Parties are assigned before the factory's sales products are registered, so
                    // the desired contract refers to a fully set-up calculator.
                    this.TauscheVp(this.basisRechner);
                    this.AddVerkaufsprodukt(this.basisRechner.TAA.Verkaufsprodukt);
                }
            }

            this.basisRechner.IstRentenkompass = true;
            this.basisRechner.AktuellerBenutzer = this.AktuellerBenutzer;
            this.basisRechner.Daten.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
            this.basisRechner.Daten.Erweiterung = this.Daten.Erweiterung;
            this.basisRechner.AnalyseDaten = this.AnalyseDaten;

            // Skipped when HvBasis is not a BT_Rente or has no BasisRenteDaten;
            // EntferneSteuerfinanziertInBasisrente sets the same property to null instead.
            var basisrenteDM = this.HvBasis as BT_Rente;
            if (basisrenteDM != null && basisrenteDM.BasisRenteDaten != null)
            {
                basisrenteDM.BasisRenteDaten.Beitragsart = BT_ST_Steuerfinanziert.NichtSteuerfinanziert; //in Datenuebernahme unnötige Eigenschaftsänderung vermeiden
            }
        }

        /// <summary>
        /// Builds the allowance calculator from the existing application when it is for an
        /// allowance pension. Otherwise it always uses the factory with the customer: existing
        /// allowance sales products replace the calculator's own, and if there are none the
        /// factory's products are registered as a desired contract. Only this non-application path
        /// copies the partner list and the children's assignments.
        /// </summary>
        private void LegeZulagenRechnerAn()
        {
            if (this.IstAntragFuerZulagenRente())
            {
                this.zulagenRechner = new BT_ZulagenRenteRechner(Antrag);
            }
            else
            {
                BT_Person kunde = this.KundeAlsPerson;
                BT_List<BT_Verkaufsprodukt> verkaufsprodukte = this.GetZulagenVerkaufsprodukt();
                if (verkaufsprodukte != null)
                {
                    this.zulagenRechner = BT_LebenFactory.CreateZulagenRente(kunde);
                    this.zulagenRechner.TAA.Verkaufsprodukt = verkaufsprodukte;
                }
                else
                {
                    this.zulagenRechner = BT_LebenFactory.CreateZulagenRente(kunde);
                    this.AddVerkaufsprodukt(this.zulagenRechner.TAA.Verkaufsprodukt);
                }
                this.zulagenRechner.TAA.Partner = this.Daten.Partnerliste() as BT_List<BT_Partner>;
                // Each child of the customer becomes a BT_Kind only if it carries a partner
                // assignment; children without one are skipped and the Kinder list is only
                // appended to.
                var personen = this.Daten.GetKinderZuPerson(this.Kunde.PartnerID);
                var zulagenDaten = this.zulagenRechner.ZulagenDaten;
                foreach (var kind in personen)
                {
                    var kindDatenSteuer = kind.GetSteuerlichesKind();
                    if (kindDatenSteuer != null &&
                        kindDatenSteuer.ZuordnungRiester != null &&
                        kindDatenSteuer.ZuordnungRiester.PartnerID != null)
                    {
                        //aus dem Antrag steht die Zuordnung in KindDatenSteuer, im Rechner in Kind
                        zulagenDaten.Kinder.Add(
                            new BT_Kind
                                {
                                    Zuordnung = new BT_KindZuordnung
                                                    {
                                                        PartnerID = kindDatenSteuer.ZuordnungRiester.PartnerID
                                                    }
                                });
                        // The Riester assignment is cleared on the source after being copied, so a
                        // later call for the same child finds it null and falls back to the
                        // general Zuordnung, if that has a PartnerID.
                        kindDatenSteuer.ZuordnungRiester = null;
                    }
                    else if (kindDatenSteuer != null &&
                        kindDatenSteuer.Zuordnung != null &&
                        kindDatenSteuer.Zuordnung.PartnerID != null)
                    {
                        //bei der Datenübernahme wird zwar Rente aber noch nicht Riester angelegt, daher muss die eigentliche Zuordnung auch in den Rechnern stehen
                        zulagenDaten.Kinder.Add(
                            new BT_Kind
                            {
                                Zuordnung = new BT_KindZuordnung
                                {
                                    PartnerID = kindDatenSteuer.Zuordnung.PartnerID
                                }
                            });
                    }
                }
            }

            this.zulagenRechner.IstRentenkompass = true;
            this.zulagenRechner.AktuellerBenutzer = this.AktuellerBenutzer;
            this.zulagenRechner.Daten.Modulname = Modul.LV_KompassAltersvorsorge.ToString();
            this.zulagenRechner.Daten.Erweiterung = this.Daten.Erweiterung;
            this.zulagenRechner.AnalyseDaten = this.AnalyseDaten;
        }

        /// <summary>
        /// Sets the calculator's partner list, makes the customer the insured person of the main
        /// elementary product and sets the customer as policyholder.
        /// </summary>
        private void TauscheVp(BT_LebenOF _rechner)
        {
            BT_Person kunde = this.KundeAlsPerson;

            _rechner.TAA.Partner = this.Daten.Partnerliste() as BT_List<BT_Partner>;
            var elP = _rechner.LebenElementarProduktHV;
            elP.VersichertePerson = new BT_VersichertePerson {PartnerID = kunde.PartnerID}; /*unterstelle, dass immer der Kunde versichert wird*/
            _rechner.TAA.SetVersicherungsNehmer(kunde);
        }

        /// <summary>
        /// Creates the desired-contract list on first use, then appends one entry wrapping the
        /// given sales products; repeated calls add further entries without checking for
        /// duplicates.
        /// </summary>
        private void AddVerkaufsprodukt(BT_List<BT_Verkaufsprodukt> _verkaufsprodukte)
        {
            if (this.AnalysePartnerDatenKunde.GewuenschterVertrag == null)
            {
                this.AnalysePartnerDatenKunde.GewuenschterVertrag = new BT_List<BT_GewuenschterVertrag>();
            }

            this.AnalysePartnerDatenKunde.GewuenschterVertrag.Add(new BT_GewuenschterVertrag
                                                                      {
                                                                          Verkaufprodukt
                                                                              =
                                                                              _verkaufsprodukte
                                                                      });
        }

        /// <summary>
        /// Returns the screen output for the product tab; the second tuple element is always an
        /// empty list.
        /// </summary>
        private Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> RechneTabProdukt()
        {
            var ausgabeListe = new List<BT_AusgabeObjekt>();

            if (!this.HatAktuellGerechnet)
            {
                // Meldungen is emptied first so that SchreibeFehler fills it with this run's error
                // messages only; hints and warnings go to the output alone, so a later call that
                // takes the else branch replays only the errors.
                this.Meldungen.Clear();
                this.BerechneVorgabewerte();

                this.BerechneProdukte(this.PrivatRechner, this.BasisRechner, this.ZulagenRechner);

                this.SchreibeFehler(ausgabeListe);

                if (this.HatFehlerInAllenProdukten())
                {
                    // When all three products failed, the output contains only the messages, the
                    // calculators are not rebuilt and no product is written into the application.
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeListe, new List<BT_ErfassungsfeldInfo>());
                }

                //Am Ende einmal anlegen, dadurch wird das Rechengseperams geändert
                this.LegePrivatRechnerAn();
                this.LegeBasisRechnerAn();
                this.LegeZulagenRechnerAn();
            }
            else
            {
                // With a current result nothing is recalculated; the stored messages are shown
                // again as plain lines, without the bold group headings.
                this.SchreibeAlteFehler(ausgabeListe);
            }
            // Runs in both branches, so the cheapest product is written into the application on
            // every call that does not return early.
            this.BelegeBilligstesProduktVor();
            ausgabeListe.AddRange(this.ErzeugeAusgabeTabProdukt());
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(
                ausgabeListe,
                new List<BT_ErfassungsfeldInfo>());

        }

        /// <summary>
        /// Only two preset kinds of the private calculator trigger extra work; any other kind
        /// leaves all three calculators untouched.
        /// </summary>
        private void BerechneVorgabewerte()
        {
            // Wenn Bruttobeitrag vorgegeben, dann einmal Rechnen und dann den Nettobeitrag setzen
            if (this.PrivatRechner.VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                // A missing net preset is passed as 0.
                this.BelegeBruttobeitrag(this.PrivatRechner, this.BasisRechner, this.ZulagenRechner, this.GetVorgabewertNettobeitrag() ?? 0);
            }
            else if (this.PrivatRechner.VorgabeArt == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel)
            {
                BerechneBruttoRenten(PrivatRechner, BasisRechner, ZulagenRechner);
            }
        }

        /// <summary>
        /// Returns true only when each of the three products has a total-contribution entry and a
        /// matching total-pension course entry. The allowance product is checked for a different
        /// course kind than the other two. Any product lacking either entry makes the result false.
        /// </summary>
        private bool HatNoetigeErgebnisse()
        {
            bool hatSteuerPrivat = false;
            bool hatSteuerBasisrente = false;
            bool hatSteuerZulagenrente = false;

            // Alle Produkte müssen Beitrag und Leistung haben
            BT_Produkt privatProdukt = this.GetPrivatProdukt();
            BT_Produkt basisProdukt = this.GetBasisProdukt();
            BT_Produkt zulagenProdukt = this.GetZulagenProdukt();
            if (privatProdukt.Beitrag.Any(x => x.ArtID == (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)))
            {
                if (privatProdukt.Verlauf.Any(x => x.ArtID == (BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134)))
                {
                    hatSteuerPrivat = true;
                }
            }
            if (basisProdukt.Beitrag.Any(x => x.ArtID == (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)))
            {
                if (basisProdukt.Verlauf.Any(x => x.ArtID == (BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134)))
                {
                    hatSteuerBasisrente = true;
                }
            }
            if (zulagenProdukt.Beitrag.Any(x => x.ArtID == (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)))
            {
                if (zulagenProdukt.Verlauf.Any(x => x.ArtID == (BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135)))
                {
                    hatSteuerZulagenrente = true;
                }
            }
            return hatSteuerPrivat && hatSteuerBasisrente && hatSteuerZulagenrente;
        }

        /// <summary>
        /// Processes the calculators in a fixed order, Privat, Basis, Zulagen, so their message
        /// groups appear in that order; the suffix names the product in the headings.
        /// </summary>
        private void SchreibeFehler(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            this.SchreibeFehler(this.PrivatRechner.Meldungen, _ausgabeListe, "PrivatRente");
            this.SchreibeFehler(this.BasisRechner.Meldungen, _ausgabeListe, "BasisRente");
            this.SchreibeFehler(this.ZulagenRechner.Meldungen, _ausgabeListe, "ZulagenRente");
        }

        /// <summary>
        /// Adds a bold heading at the first message of each kind, then one plain line per message.
        /// Only errors also go to Meldungen, together with their heading as an error message.
        /// Example with suffix BasisRente and messages Fehler A, Hinweis C, Fehler B: output is
        /// bold "Fehler in der BasisRente", A, bold "Hinweis zur BasisRente", C, B; Meldungen gains
        /// the heading, A and B. Null or empty input adds nothing.
        /// </summary>
        private void SchreibeFehler(IEnumerable<IBT_Meldung> _meldungen, List<BT_AusgabeObjekt> _ausgabeListe, string _suffix)
        {
            if (_meldungen != null && _meldungen.Count() > 0)
            {
                bool hatSchwererFehler = false;
                bool hatLeichterFehler = false;
                bool hatWarnung = false;
                foreach (IBT_Meldung meldung in _meldungen)
                {
                    if (meldung.ArtID == BT_ST_Meldungsart.Fehler)
                    {
                        if (!hatSchwererFehler)
                        {
                            hatSchwererFehler = true;
                            string ueberschrift = $"Fehler in der {_suffix}";
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(ueberschrift));
                            this.Meldungen.Add(
                                BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Fehler,
                                    null,
                                    ueberschrift));
                        }

                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                        this.Meldungen.Add(meldung);
                    }
                    else if (meldung.ArtID == BT_ST_Meldungsart.Hinweis)
                    {
                        if (!hatLeichterFehler)
                        {
                            hatLeichterFehler = true;
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftFett($"Hinweis zur {_suffix}"));
                        }
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                    }
                    else
                    {
                        // Any kind other than error or hint is shown under the warning heading.
                        if (!hatWarnung)
                        {
                            hatWarnung = true;
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftFett($"Warnung zur {_suffix}"));
                        }
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                    }
                }
            }
        }

        /// <summary>
        /// Stored headings come out as plain lines like the messages themselves.
        /// </summary>
        private void SchreibeAlteFehler(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            foreach (IBT_Meldung meldung in this.Meldungen)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
            }
        }

        /// <summary>
        /// True only when every calculator reports at least one error; a single product without
        /// errors is enough for RechneTabProdukt to continue.
        /// </summary>
        private bool HatFehlerInAllenProdukten()
        {
            bool hatFehlerPrivat = false, hatFehlerBasisrente = false, hatFehlerZulagenrente = false;

            if (this.PrivatRechner.Meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                hatFehlerPrivat = true;
            }
            if (this.ZulagenRechner.Meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                hatFehlerZulagenrente = true;
            }
            if (this.BasisRechner.Meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
            {
                hatFehlerBasisrente = true;
            }
            return hatFehlerPrivat && hatFehlerBasisrente && hatFehlerZulagenrente;
        }

        /// <summary>
        /// Writes the XML under the temp path with a GUID suffix, for example "Antrag" becomes
        /// "Antrag_&lt;guid&gt;.xml", and returns only the file name, not the full path. Any
        /// exception while writing is rethrown as a BT_Exception whose text combines the
        /// serialization resource message and the original message.
        /// </summary>
        private string SchreibeBiproDatei(string _tempPfad, string _dateiname)
        {
            string dateiname = string.Format("{0}_{1}.xml", _dateiname, Guid.NewGuid());
            string xmlPath = Path.Combine(_tempPfad, dateiname);

            try
            {
                this.XmlSchreiben(xmlPath);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, String.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
            }
            return dateiname;
        }

        /// <summary>
        /// Writes the results of the first entry of the sorted list into the application, creating
        /// the application first if none exists; a null or empty list writes nothing.
        /// </summary>
        private void BelegeBilligstesProduktVor()
        {
            var liste = this.SortiereProdukte();
            if (liste != null && liste.Count > 0)
            {
                if (this.Antrag == null)
                {
                    this.BereiteAntragVor();
                }
                // Gehe auf den niedrigsten Wert und befülle den Antrag.
                this.SchreibeErgebnisseInAntrag(liste[0].Item1);
            }
        }

        /// <summary>
        ///  Bei gewählter Datenübernahme steht in der Bu-Rente das SteuerfinanziertPB  (im VuVa = 2, im Maklerrechner = 1).
        ///  Aus noch ungeklärten Gründen ändert die Datenübernahme den Wert nachträglich auf 1 = nicht steuerfinanziert.
        ///  Dadurch wird bei der Sterbetafelberechnung die falsche Sterbetafel gewählt.
        ///  Um festzustellen, ob die Änderung bereits in der Datenübernahme passiert, wird hier der Wert entfernt.
        ///  Nach dem Objektload ist er meist noch immer nicht vorhanden, wird dann vom Rechner angelegt und dient als Grundlage für die Berechnungen. 
        /// </summary>
        private void EntferneSteuerfinanziertInBasisrente()
        {
            // Any exception while reading HvBasis or clearing the value is swallowed, so this step
            // never fails for its caller.
            try
            {
                var basisrenteDM = this.HvBasis as BT_Rente;
                if (basisrenteDM != null && basisrenteDM.BasisRenteDaten != null)
                {
                    basisrenteDM.BasisRenteDaten.Beitragsart = null;
                }
            }
            catch
            {
            }
        }

        #region IBT_Externedaten
        /// <summary>
        /// The base implementation ignores its input; derived classes may override it.
        /// </summary>
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {

        }
        #endregion
    }
}
