/*
 * Builds the input-field groups for the full and supplementary health insurance calculator: the
 * contract-status and group-contract fields, plus one coverage group each for the customer, the
 * partner and every child. Each GetVersicherungsschutz method first builds a heading group through
 * its GetGruppe...Efi helper. It then reads the insurance type stored on the person's health
 * product and adds full-cover, waiting-period, tariff, switch and manual surcharge fields under
 * that group to match the type. The current user's rights and whether TAA reports an AngebotPlus
 * offer also decide which fields appear. Group keys and VP numbers depend on which persons already
 * hold a health product when the group is built.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.BL.Kranken.Auswahllisten;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
    using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
    using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle;

    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    using SYRIVO.Net.Global.Version;

    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// Adds the contract-status field to the group and, depending on the status then stored on
        /// the product, a "group contract with" selection. It starts by running FuelleBipro for the
        /// matching persons. The status default comes from user rights when a user is logged in, or
        /// from the presets otherwise. The setter and getter passed to AddTo bind both fields to
        /// the product, and the status is read back from the product right after it is added.
        /// </summary>
        internal protected override void AddRabattstufeEfis(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, List<BT_ErfassungsfeldInfo> voreinstellungen = null, bool istBeihilfe = false, bool istVollZusatzKompakt = false)
        {
            // Stays empty unless a preset is read below, so a user-based default is kept unless a
            // non-blank preset overrides it.
            string wert = string.Empty;

            var kunde = this.getKunde();

            // Selects every person whose Vernetzungskennungen list is empty or holds an entry that
            // IstGewuenschtenVertriebsweg accepts; persons with only non-matching entries are
            // skipped.
            foreach (var personKind in this.PartnerListe.OfType<BT_Person>().Where(p => (p.Vernetzungskennungen.Find(p.IstGewuenschtenVertriebsweg) != null) || (p.Vernetzungskennungen.Count == 0)))
            {
                // The value is created from the customer, not from the loop person, so every
                // selected person is filled with the same customer-based value.
                string gruppe2 = SYRIVO.Net.BL.KrankenBasis.Auswahllisten.BT_GruppenvertragspartnerInfo.Create(kunde, false);
                SYRIVO.Net.BL.KrankenBasis.Auswahllisten.BT_GruppenvertragspartnerInfo.FuelleBipro(personKind, gruppe2);
            }

            // Vertragsstatus
            var efi = BT_KrankenEfiFactory.VertragsstatusEfi;

            // The compact variant only changes the field key; the choice list and defaults below
            // are built the same way.
            if (istVollZusatzKompakt)
            {
                efi.Schluessel = "VertragsstatusMitTechnischeDaten";
            }

            // Rights are applied in sequence, so later checks override defaults set by earlier
            // ones.
            if (this.AktuellerBenutzer != null)
            {
                if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_MitarbeiterTarife))
                {
                    efi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Mitarbeiterversicherung.ToString(), "Mitarbeiterversicherung"));
                }

                // The GoP option needs both the net-tariff right and the KVZweigNetto module; the
                // right alone adds nothing.
                if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_NettotarifeErlaubt) && this.getVollZusatzModul() == Modul.KVZweigNetto) 
                {
                    efi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_WeitereBerechnungsgrundlage.GoP.ToString(), "GoP-Tarife - Gruppentarife ohne Provision"));
                }

                if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS))
                {
                    // A user with only the KV_BKKGS right ends up with the Einheitenbank default.
                    efi.StandardWert = BT_ST_Berechnungsgrundlage.Einheitenbank.ToString();
                }

                // Runs after the KV_BKKGS check. A user holding both rights first gets
                // Einheitenbank as the default, then loses that list entry and gets Gruppenvertrag
                // as the default instead.
                if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
                {
                    //Einheitenbank auswahl löschen
                    efi.AuswahlListe.RemoveAll(eintrag => eintrag.Schluessel == BT_ST_Berechnungsgrundlage.Einheitenbank.ToString());
                    
                    //Standardwert auf Kollektivversicherung
                    efi.StandardWert = BT_ST_Berechnungsgrundlage.Gruppenvertrag.ToString();
                }
            }
            else
            {
                // Presets are consulted only when no user is logged in and the presets are not
                // being edited themselves (IstVoreinstellungBl false); a missing "Vertragsstatus"
                // entry leaves wert null.
                if (!IstVoreinstellungBl && voreinstellungen != null)
                {
                    var efi2 = voreinstellungen.Find(_efi => _efi.Schluessel == "Vertragsstatus");
                    wert = efi2 != null ? efi2.WertText() : null;
                }
            }

            // A non-blank preset replaces any default set above; null, empty or whitespace-only
            // values keep the factory default.
            if (!string.IsNullOrWhiteSpace(wert))
            {
                efi.StandardWert = wert;
            }

            // The status field is hidden only outside AngebotPlus and only in the KV_VollZusatz
            // module; in every other case it stays visible.
            if (!this.TAA.IstAngebotPlus())
            {
                if (this.Daten.Modulname == Modul.KV_VollZusatz.ToString())
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
            }

            efi.AddTo(gruppe, produkt, this.GetWertProduktObj, this.SetWertProduktObj);

            // Reads the status that AddTo has just bound, so the branch below follows the value
            // now stored on the product.
            var vertragsstatus = BT_VertragsstatusInfo.Create(produkt);

            // No stored status is treated like Einheitenbank, so a fresh product always gets the
            // group-contract partner selection.
            if (vertragsstatus == null || (BT_ST_Berechnungsgrundlage)vertragsstatus == BT_ST_Berechnungsgrundlage.Einheitenbank)
            {
                // Gruppenvertrag
                efi = BT_KrankenEfiFactory.GruppenvertragBeiEfi;
                efi.UpdateNoetig = true;

                // Users with the KV_BKKGS right choose from the ListeGildemeister partner list;
                // everyone else gets the general list.
                if (this.AktuellerBenutzer != null && this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS))
                {
                    efi.AuswahlListe = SYRIVO.Net.BL.KrankenBasis.Auswahllisten.BT_GruppenvertragspartnerInfo.ListeGildemeister().ToList();
                }
                else
                {
                    efi.AuswahlListe = SYRIVO.Net.BL.KrankenBasis.Auswahllisten.BT_GruppenvertragspartnerInfo.Liste().ToList();
                }

                // The preset lookup does not depend on a logged-in user, unlike the status preset
                // above; without an entry, null is passed and no preset value is applied.
                var tempVoreinstellung = voreinstellungen != null ? voreinstellungen.Find(_efi => _efi.Schluessel == "GruppenvertragBei") : null;
                wert = tempVoreinstellung != null ? tempVoreinstellung.WertText() : null;
                efi.AddTo(gruppe, produkt, this.GetWertProduktObj, wert, this.SetWertProduktObj);
            }
            else
            {
                // For any other status, a group-contract field is added only for net-tariff users
                // whose product is marked GoP, and that field is hidden; otherwise no
                // group-contract field exists.
                if (this.AktuellerBenutzer != null && this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_NettotarifeErlaubt))
                {
                    if (produkt.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.GoP)
                    {
                        efi = BT_KrankenEfiFactory.GruppenvertragBeiEfi;
                        efi.UpdateNoetig = true;
                        efi.AuswahlListe = SYRIVO.Net.BL.KrankenBasis.Auswahllisten.BT_GruppenvertragspartnerInfo.ListeGopTarife().ToList();
                        efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        efi.AddTo(gruppe, produkt, this.GetWertProduktObj, wert, this.SetWertProduktObj);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the customer's coverage group, or null when there is no customer, the birth date
        /// or gender is missing, or private health cover (KrankenPKV) is not wanted. The insurance
        /// type on the customer's product decides which sub-fields are added.
        /// OptionVollversicherung returns right after the type-independent fields and skips risk
        /// surcharges.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetVersicherungsschutzKunde(BT_KrankenProdukt produkt, string anzeigeText = "Vollversicherung")
        {
            var kunde = this.getKunde();

            if (kunde == null)
            {
                return null;
            }

            if (kunde.Geburtsdatum_DateTime.HasValue)
            {
                if (kunde.Geschlecht.HasValue)
                {
                    if (kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                    {
                        if (produkt == null)
                        {
                            // A null argument falls back to the customer's stored product, which
                            // may itself be null.
                            produkt = this.HoleKrankenProdukt(kunde);
                        }

                        // Age is the Lebensalter at product start; without a product or start date
                        // it is 0. For example, a customer aged 42 at product start gives 42, and
                        // the switch check below compares that age with
                        // MinAlterWechselPKVZuEvrador.
                        var alter = kunde.Geburtsdatum_DateTime.HasValue && produkt != null && produkt.Beginn_DateTime.HasValue ?
                                        BT_AllgemeineFunktionen.Lebensalter(kunde.Geburtsdatum_DateTime.Value, produkt.Beginn_DateTime.Value) : 0;

                        // Zuerst Gruppe Kunde
                        var efiAnzeige = this.GetGruppeKundeEfi(kunde);

                        // The false flag is passed here and for nothing else in the customer path;
                        // when the result is null, the two-argument overload is tried later, but
                        // only if an insurance type exists.
                        var berufkriterienKunde = this.GetBerufkriterien(this.Daten, kunde, false);

                        // Only when the occupation criteria come from NormRisk is general
                        // insurability computed and stored under the customer's PartnerID,
                        // together with the istannahmeGeschaeftig flag it returns.
                        if (BT_Berufkriterien.HoleBerufskriterienAusNormRisk(kunde))
                        {
                            bool istannahmeGeschaeftig;
                            this.SetPersonAllgemeinVersicherbar(kunde.PartnerID, this.PersonAllgemeinVersicherbar(kunde, out istannahmeGeschaeftig), istannahmeGeschaeftig);
                        }

                        // For the customer the insurance-type selector appears only in
                        // AngebotPlus, whereas the partner and child groups always get it.
                        if (this.TAA.IstAngebotPlus())
                        {
                            this.AddArtVersicherungEfi(efiAnzeige, kunde, berufkriterienKunde, anzeigeText);
                        }

                        // The type is read from the stored product, not from the produkt argument,
                        // so a product passed in by the caller does not affect this choice.
                        var versicherungsartKunde = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(kunde));

                        if (versicherungsartKunde != null)
                        {
                            if (berufkriterienKunde == null)
                            {
                                berufkriterienKunde = this.GetBerufkriterien(this.Daten, kunde);
                            }

                            if (versicherungsartKunde == BT_VersicherungsartInfo.OptionVollversicherung)
                            {
                                return efiAnzeige;
                            }
                            else if (versicherungsartKunde == BT_VersicherungsartInfo.Vollversicherung)
                            {
                                this.AddVollversicherungsErfassungsfelder(efiAnzeige, kunde, berufkriterienKunde);

                                this.AddAnwartschaftErfassungsfelder(efiAnzeige, kunde);

                                // Switch fields need both the minimum age and a product with no
                                // Kurzbeschreibung or one equal to the no-waiting-period value.
                                // Outside AngebotPlus nothing happens here, and the transfer
                                // values are not cleared either.
                                if (alter >= BT_KrankenBegrenzungen.MinAlterWechselPKVZuEvrador
                                    && (produkt.Kurzbeschreibung == null || produkt.Kurzbeschreibung == BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString()))
                                {
                                    if (this.TAA.IstAngebotPlus())
                                    {
                                        AddWechselKrankenVEfis(efiAnzeige, kunde, produkt);
                                    }
                                }
                                else
                                {
                                    // When the switch case does not apply, stored transfer values
                                    // on every BT_Partnerdaten entry are reset to null.
                                    if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                                    {
                                        foreach (var efiTemp in kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                                        {
                                            efiTemp.Uebertragungswerte = null;
                                        }
                                    }
                                }
                            }
                            else if (versicherungsartKunde == BT_VersicherungsartInfo.Zusatzversicherung)
                            {
                                this.AddTarifErfassungsfelder(efiAnzeige, kunde, berufkriterienKunde);
                            }

                            // Manual risk surcharges are offered for all types except
                            // supplementary cover; supplementary cover gets them only with the
                            // KV_ZuschlagZusatzErlaubt right.
                            if (this.TAA.IstAngebotPlus())
                            {
                                if (versicherungsartKunde != BT_VersicherungsartInfo.Zusatzversicherung ||
                                    (this.AktuellerBenutzer != null && this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt)))
                                {
                                    // Manuelle Risikozuschläge
                                    AddManuelleRisikozuschlaegeEfis(efiAnzeige, produkt);
                                }
                            }
                        }

                        // Also reached when the product has no insurance type; the group then
                        // holds only the fields added before the type check.
                        return efiAnzeige;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the customer heading group. The key ends in "A" when the partner has no health
        /// product and there are no children, meaning a single person. The name check at the end
        /// overrides any label set before it.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeKundeEfi(BT_Person kunde)
        {
            var efi = BT_KrankenEfiFactory.GruppeKundeEfi;

            // In the single-person case the label is only set for the stand-alone module;
            // elsewhere the factory's default text stays.
            if (this.HoleKrankenProdukt(this.getPartner()) == null && this.AnzahlKinder == 0)
            {
                // Einzelperson
                if (this.Daten.Modulname == Modul.KVModulStandAlone.ToString())
                {
					efi.AnzeigeText = "Kunde";
                }

                efi.Schluessel = "GruppeTarifKundeA";
            }
            else
            {
                // With a partner product or children, the label becomes "Kunde VP1, " plus the
                // birth date, because the customer always counts as the first insured person.
                efi.AnzeigeText = "Kunde";
                efi.Schluessel = "GruppeTarifKunde";
                efi.AnzeigeText += " VP1, " + kunde.Geburtsdatum_Datum;
            }

            // When both names are present, the label is replaced entirely, e.g. "Kunde: Anna
            // Beispiel", and any VP suffix is dropped.
            if (!string.IsNullOrEmpty(kunde.Vorname) && !string.IsNullOrEmpty(kunde.Name))
            {
                efi.AnzeigeText = string.Format("Kunde: {0} {1}", kunde.Vorname, kunde.Name);
            }

            return efi;
        }

        /// <summary>
        /// Partner counterpart of the customer method with the same null rules and type branches.
        /// The differences: the insurance-type selector is always added, occupation criteria use
        /// the true flag, insurability is not computed, and an existing product without a start
        /// date raises an internal error.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetVersicherungsschutzPartner(string anzeigeText = "Vollversicherung")
        {
            var partner = this.getPartner();
            if (partner != null)
            {
                if (partner.Geburtsdatum_DateTime.HasValue)
                {
                    if (partner.Geschlecht.HasValue)
                    {
                        if (partner.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                        {
                            var produkt = this.HoleKrankenProdukt(partner);

                            if (!partner.Geburtsdatum_DateTime.HasValue)
                            {
                                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.LD_INTERN_FEHLER, BT_ST_Meldung.FehlerBearbeitung, "Fehler in GetGruppePartner: Geburtsdatum fehlt."));
                            }

                            // A missing product is allowed; only an existing product needs a start date.
                            if (produkt != null && !produkt.Beginn_DateTime.HasValue)
                            {
                                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.LD_INTERN_FEHLER, BT_ST_Meldung.FehlerBearbeitung, "Fehler in GetGruppePartner: Beginn im Produkt fehlt."));
                            }

                            // With no product the age is 0; otherwise the start date is known to
                            // exist because of the check above.
                            var alter = produkt != null ? BT_AllgemeineFunktionen.Lebensalter(partner.Geburtsdatum_DateTime.Value, produkt.Beginn_DateTime.Value) : 0;

                            var efiAnzeige = this.GetGruppePartnerEfi(partner);

                            var berufkriterienPartner = this.GetBerufkriterien(this.Daten, partner, true);

                            this.AddArtVersicherungEfi(efiAnzeige, partner, berufkriterienPartner, anzeigeText);

                            var versicherungsartPartner = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(partner));

                            if (versicherungsartPartner != null)
                            {
                                if (berufkriterienPartner == null)
                                {
                                    berufkriterienPartner = this.GetBerufkriterien(this.Daten, partner);
                                }

                                if (versicherungsartPartner == BT_VersicherungsartInfo.OptionVollversicherung)
                                {
                                    return efiAnzeige;
                                }
                                else if (versicherungsartPartner == BT_VersicherungsartInfo.Vollversicherung)
                                {
                                    this.AddVollversicherungsErfassungsfelder(efiAnzeige, partner, berufkriterienPartner);

                                    this.AddAnwartschaftErfassungsfelder(efiAnzeige, partner);

                                    // Same switch rule as for the customer. If the condition
                                    // fails, every BT_Partnerdaten entry of the partner has its
                                    // transfer values cleared.
                                    if (alter >= BT_KrankenBegrenzungen.MinAlterWechselPKVZuEvrador
                                        && (produkt.Kurzbeschreibung == null || produkt.Kurzbeschreibung == BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString()))
                                    {
                                        if (this.TAA.IstAngebotPlus())
                                        {
                                            AddWechselKrankenVEfis(efiAnzeige, partner, produkt);
                                        }
                                    }
                                    else
                                    {
                                        if (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                                        {
                                            foreach (var efiTemp in partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                                            {
                                                efiTemp.Uebertragungswerte = null;
                                            }
                                        }
                                    }
                                }
                                else if (versicherungsartPartner == BT_VersicherungsartInfo.Zusatzversicherung)
                                {
                                    this.AddTarifErfassungsfelder(efiAnzeige, partner, berufkriterienPartner);
                                }

                                // Surcharge rule matches the customer: always except supplementary
                                // cover, which needs KV_ZuschlagZusatzErlaubt.
                                if (this.TAA.IstAngebotPlus())
                                {
                                    if (versicherungsartPartner != BT_VersicherungsartInfo.Zusatzversicherung || (this.AktuellerBenutzer != null && this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt)))
                                    {
                                        // Manuelle Risikozuschläge
                                        AddManuelleRisikozuschlaegeEfis(efiAnzeige, produkt);
                                    }
                                }
                            }

                            return efiAnzeige;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the partner heading group. It appends a VP number and birth date to the factory
        /// label, sets the single-person key when the customer has no product and there are no
        /// children, and finally replaces the label with the names if both are present.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppePartnerEfi(BT_Person partner)
        {
            var efi = BT_KrankenEfiFactory.GruppePartnerEfi;

            var kunde = this.getKunde();
            // The partner is VP2 only if the customer has a product, a birth date and wants
            // KrankenPKV; every other case numbers the partner VP1.
            if (this.KrankenProdukt(kunde) != null)
            {
                if (kunde.Geburtsdatum_DateTime.HasValue)
                {
                    if (kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                    {
                        efi.AnzeigeText += " VP2, " + partner.Geburtsdatum_Datum;
                    }
                    else
                    {
                        efi.AnzeigeText += " VP1, " + partner.Geburtsdatum_Datum;
                    }
                }
                else
                {
                    efi.AnzeigeText += " VP1, " + partner.Geburtsdatum_Datum;
                }
            }
            else
            {
                efi.AnzeigeText += " VP1, " + partner.Geburtsdatum_Datum;
            }

            // The single-person key also adds SetterNichtAufrufen, so the group's setter is not
            // called for a lone partner.
            if (this.HoleKrankenProdukt(this.getKunde()) == null && this.AnzahlKinder == 0)
            {
                // Einzelperson
                efi.Schluessel = "GruppeTarifPartnerA";
                efi.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
            }
            else
            {
                efi.Schluessel = "GruppeTarifPartner";
            }

            if (!string.IsNullOrEmpty(partner.Vorname) && !string.IsNullOrEmpty(partner.Name))
            {
                efi.AnzeigeText = string.Format("Partner: {0} {1}", partner.Vorname, partner.Name);
            }

            return efi;
        }

        /// <summary>
        /// Returns the coverage group for the child at position idx, or null for a null child,
        /// missing gender, missing birth date or no KrankenPKV wish. A missing product is created
        /// before the fields are added.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetVersicherungsschutzKinder(BT_Person personKind, int idx, string anzeigeText = "Vollversicherung")
        {
            if (personKind == null)
            {
                return null;
            }

            // The heading group is built before the checks, and building it can already create the
            // child's product.
            var gruppe = this.GetGruppeKinderEfi(personKind, idx);

            if (personKind.Geschlecht.HasValue)
            {
                if (personKind.Geburtsdatum_DateTime.HasValue)
                {
                    if (personKind.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                    {
                        var produkt = this.HoleKrankenProdukt(personKind);
                        if (produkt == null)
                        {
                            // Creation does not return the product, so it is fetched again
                            // afterwards.
                            this.ErzeugeKrankenProduktFuerPerson(personKind);

                            // Neu laden:
                            produkt = this.HoleKrankenProdukt(personKind);
                        }

                        var berufkriterien = this.GetBerufkriterien(this.Daten, personKind, true);

                        this.AddArtVersicherungEfi(gruppe, personKind, berufkriterien, anzeigeText);

                        var versicherungsartPartner = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(personKind));

                        if (versicherungsartPartner != null)
                        {
                            if (berufkriterien == null)
                            {
                                berufkriterien = this.GetBerufkriterien(this.Daten, personKind);
                            }

                            if (versicherungsartPartner == BT_VersicherungsartInfo.OptionVollversicherung)
                            {
                                return gruppe;
                            }
                            else if (versicherungsartPartner == BT_VersicherungsartInfo.Vollversicherung)
                            {
                                this.AddVollversicherungsErfassungsfelder(gruppe, personKind, berufkriterien);

                                this.AddAnwartschaftErfassungsfelder(gruppe, personKind);
                            }

                            // A separate if rather than else-if, but the types exclude each other,
                            // so only one branch adds fields.
                            if (versicherungsartPartner == BT_VersicherungsartInfo.Zusatzversicherung)
                            {
                                this.AddTarifErfassungsfelder(gruppe, personKind, berufkriterien);
                            }
                        }

                        // Sits outside the type check. When the product has no insurance type,
                        // that null type differs from Zusatzversicherung, so surcharges are still
                        // added in AngebotPlus.
                        if (this.TAA.IstAngebotPlus())
                        {
                            if (versicherungsartPartner != BT_VersicherungsartInfo.Zusatzversicherung || (this.AktuellerBenutzer != null && this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt)))
                            {
                                // Manuelle Risikozuschläge
                                AddManuelleRisikozuschlaegeEfis(gruppe, produkt);
                            }
                        }

                        return gruppe;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the child heading group. Key, PartnerID data pair and label are set only when the
        /// child has a birth date and wants KrankenPKV; otherwise the factory group is returned
        /// unchanged. A missing product is created first.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeKinderEfi(BT_Person personKind, int idx)
        {
            var gruppe = BT_KrankenEfiFactory.GruppeKinderEfi;

            if (personKind.Geburtsdatum_DateTime.HasValue)
            {
                if (personKind.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                {
                    if (this.HoleKrankenProdukt(personKind) == null)
                    {
                        this.ErzeugeKrankenProduktFuerPerson(personKind);

                        // Neu laden:
                        this.HoleKrankenProdukt(personKind);
                    }

                    // A single person means neither customer nor partner has a health product and
                    // this is the only child; the key then gets the "A" suffix and the setter is
                    // suppressed.
                    if (this.HoleKrankenProdukt(this.getKunde()) == null && this.HoleKrankenProdukt(this.getPartner()) == null && this.AnzahlKinder == 1)
                    {
                        // Einzelperson
                        gruppe.Schluessel = "kind" + idx + "A";

                        gruppe.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
                    }
                    else
                    {
                        gruppe.Schluessel = "kind" + idx;
                    }

                    gruppe.AddDatenPaar(BT_DatenPaarEnum.PartnerID.ToString(), personKind.PartnerID);

                    gruppe.AnzeigeText = string.Format("{0}. Kind", idx);

                    // Counts the insured adults ahead of the children, 0 to 2. Each adult counts
                    // only with a health product for TAA, a birth date and the KrankenPKV wish.
                    int startVp = 0;
                    var kunde = this.getKunde();
                    if (kunde != null && kunde.HatKrankenProdukt(this.TAA))
                    {
                        if (kunde.Geburtsdatum_DateTime.HasValue)
                        {
                            if (kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                            {
                                startVp++;
                            }
                        }
                    }

                    var partner = this.getPartner();
                    if (partner != null && partner.HatKrankenProdukt(this.TAA))
                    {
                        if (partner.Geburtsdatum_DateTime.HasValue)
                        {
                            if (partner.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KrankenPKV))
                            {
                                startVp++;
                            }
                        }
                    }

                    // VP number is idx plus the adults counted. With both adults counted, child 1
                    // shows "1. Kind VP3, " plus its birth date; with none, it shows VP1.
                    gruppe.AnzeigeText += string.Format(" VP{0}, {1}", idx + startVp, personKind.Geburtsdatum_Datum);
                }
            }

            return gruppe;
        }
    }
}
