/*
 * Builds and checks input fields for the application form. KVPruefung limits a person's birth date
 * for glasses insurance, checks the health-insurance profession against known names and product
 * rules, and fills that field from the general profession when it is empty. Other helpers build
 * group headings and role labels, clear mandatory flags in a field tree, add the
 * desired-undertaker address group, pick industry selection lists, and read display values for
 * group-contract and account-holder fields. They share the instance state Antrag, TAA, Daten,
 * PartnerListe and istkrank. KVPruefung needs the expander's child fields ("Geburtsdatum",
 * "KvBeruf") to be built already, because it only finds them by key.
 */
namespace SYRIVO.Net.BL.AntragOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
    using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;

    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Suche;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        #region Private Methods

        /// <summary>
        /// Works only on the expander's existing child fields, found by Schluessel, and reports
        /// problems as messages on those fields instead of throwing. It does nothing unless
        /// istkrank is set and a person is given.
        /// </summary>
        private void KVPruefung(BT_ErfassungsfeldInfo _expander, BT_Person _person)
        {
            if (!istkrank)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            // Pruefung auf BrilleVersicherung
            if (Antrag.IstBrilleVersicherung())
            {
                // The as-cast yields null if the child is missing or is not a nullable-DateTime
                // field, and then the birth-date limit is skipped without notice.
                BT_ErfassungsfeldInfo<Nullable<DateTime>> geburtsdatum = _expander.KindInfos.FirstOrDefault(k => k.Schluessel == "Geburtsdatum") as BT_ErfassungsfeldInfo<Nullable<DateTime>>;

                if (geburtsdatum != null)
                {
                    // Standartmaessig pruefen nach KVusatzHEV (= fuer Brillenversicherung)
                    int eintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.KVUsatzHEV);
                    // The reference date is the start of the first health product when it has one,
                    // otherwise the first day of the next month. If the maximum entry age is 30,
                    // Min becomes exactly 30 years before that date, so anyone born earlier gets
                    // the error text formatted with 30.
                    BT_KrankenProdukt produkt = Antrag.GetKrankenProdukte().FirstOrDefault();
                    DateTime beginn = produkt != null && produkt.Beginn_DateTime.HasValue ? produkt.Beginn_DateTime.Value : BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    geburtsdatum.Min = beginn.AddYears(-eintrittsalter);
                    geburtsdatum.MinFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerEintrittsalterZuHoch, eintrittsalter);
                }
            }

            // Es wird sichergestellt, dass nur Berufsbezeichnungen eingegeben werden duerfen, die für die Raten geeignet sind
            BT_ErfassungsfeldInfo<String> kvberuf = _expander.KindInfos.FirstOrDefault(k => k.Schluessel == "KvBeruf") as BT_ErfassungsfeldInfo<String>;

            // Every later step, including the automatic fill-in, runs only when the expander has a
            // string field keyed "KvBeruf".
            if (kvberuf != null)
            {
                // prüfe, ob der Eintrag im Feld gueltig ist
                String eingabe = _person.GetKVBeruf();

                // An empty profession is not an error here. Only a non-empty entry that is missing
                // from the list of health-insurance profession names gets the "not found" message.
                if (!String.IsNullOrEmpty(eingabe))
                {
                    // Contains matches whole entries only, so a partial or differently written
                    // name counts as not found.
                    if (!BT_BerufeSucheKV.KrankenBerufsbezeichnungen().Contains(eingabe))
                    {
                        // Dieser Fehler wird angezeigt, wenn die eingegebene Berufsbezeichnung nicht gefunden wird
                        kvberuf.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerBerufeSuche, SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerBerufNichtGefunden));
                        
                        // Kennzeichen loeschen, damit das Feld editierbar ist
                        kvberuf.Kennzeichen = null;
                        // und mitloggen
                        Log4BT.Fehler(BT_LogBereich.WPF, "Fehler Berufesuche auf " + Environment.MachineName + " in Modul " + TAA.Modulname + ": " + SYRIVO.Net.BL.Basis.Properties.Resource.FehlerBerufNichtGefunden + ";  Eingegeben wurde: " + eingabe);
                    }
                }

                // Prüfen ob der KV Beruf für die jeweilige Versicherungssparte zugelassen ist
                BT_Kranken kranken = new BT_Kranken(Daten);
                // Takes the first health product that lists this person as an insured person, and
                // checks the profession rules against that product alone.
                BT_KrankenProdukt produkt = TAA.GetKrankenProdukte().FirstOrDefault(kp => kp.VersichertePerson.Any(vp => vp.PartnerID == _person.PartnerID));

                if (produkt != null && kranken.PruefeBerufkriterien(produkt, false) == false)
                {                    
                    // Only the first error-type message from the check is copied onto the field.
                    // Warnings and any further errors are not shown there.
                    kvberuf.AddMeldung(kranken.Meldungen.FirstOrDefault(m => m.ArtID == BT_ST_Meldungsart.Fehler));
                }

                // The care-insurance check runs only when both the health-insurance profession and
                // the professional status are filled. Each care product that fails its profession
                // criteria adds the first error message to the field, so two failing care products
                // give two messages.
                List<BT_KrankenProdukt> produkte = TAA.GetKrankenProdukte();

                if (!String.IsNullOrEmpty(_person.GetKVBeruf()) && !String.IsNullOrEmpty(_person.GetBerufsstand()) && produkte.Any(_produkt => _produkt.IstPflegeversicherung()))
                {
                    foreach (BT_KrankenProdukt pflegeprodukt in produkte.Where(_produkt => _produkt.IstPflegeversicherung()))
                    {
                        if (kranken.PruefeBerufkriterien(pflegeprodukt, false) == false)
                        {
                            if (kranken.Meldungen.Any(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler))
                            {
                                kvberuf.AddMeldung(kranken.Meldungen.First(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler));
                            }
                        }
                    }
                }

                // The fill-in runs only while the field has no value, so a value the user entered
                // is never overwritten. Each early return leaves the field empty.
                if (kvberuf.Wert == null)
                {
                    string beruf = _person.GetBeruf();

                    if (String.IsNullOrEmpty(beruf))
                    {
                        return;
                    }

                    // The search uses the general profession text without an index. A null result
                    // or no hits ends the method without changes.
                    IEnumerable<BT_Suchergebniselement> suchergebnis = BT_BerufeSucheKV.GetKrankenBerufOhneIndex(beruf);

                    if (suchergebnis == null)
                    {
                        return;
                    }

                    List<BT_Suchergebniselement> treffer = suchergebnis.ToList();

                    if ((treffer == null) || (!treffer.Any()))
                    {
                        if ((treffer == null) || (!treffer.Any()))
                        {
                            return;
                        }
                    }

                    // The first hit is taken as it stands, with no further ranking. It is written
                    // to the person as profession and profession key, and to the field, so model
                    // and form agree.
                    String gefundenerBeruf = treffer.First().Treffer;
                    _person.SetKVBeruf(gefundenerBeruf);
                    _person.SetKVBerufsschluessel(BT_Berufkriterien.GetBerufsschluessel(gefundenerBeruf));
                    kvberuf.Wert = gefundenerBeruf;
                }
            }
        }

        /// <summary>
        /// Returns the PartnerID of the support-fund policyholder. It is a legal entity, always an
        /// association, with a fixed business address and a fixed long name. An existing partner
        /// whose Name equals the new object's Name is reused, so repeated calls do not add
        /// duplicates.
        /// </summary>
        private String ErzeugeVersicherungsnehmerfuerUKasse()
        {
            BT_JuristischePerson ukasse = new BT_JuristischePerson() { Rechtsform = BT_ST_Rechtsform.EV_10 }; // Rechtsform der Ukasse ist immer Verein
            ukasse.Anschrift = new BT_List<BT_Partneranschrift>() { new BT_Partneranschrift() { Adresstyp = BT_ST_Adresstyp.geschaeftlich, Strasse = "Musterstraße",Hausnummer = "1", Postleitzahl ="12345", Ort ="Musterstadt", Land = BT_ST_Laenderkennzeichen.Deutschland_D, Landname ="Deutschland" } }; 
            ukasse.SetNameLang("Beispiel Unterstuetzungseinrichtung");

            // Partner mit diesem Namen in der PartnerListe suchen
            BT_JuristischePerson vorhandene = PartnerListe.FirstOrDefault(x => x.Name == ukasse.Name) as BT_JuristischePerson;

            if (vorhandene == null)
            {
                // The ID is assigned before the partner is added to the list, so the ID returned
                // below is always set.
                Daten.SetzeGueltigeID(ukasse);
                PartnerListe.Add(ukasse);
                return ukasse.PartnerID;
            }
            else
            {
                // A reused partner that has no ID yet gets one here, so callers never receive an
                // empty PartnerID.
                if (String.IsNullOrEmpty(vorhandene.PartnerID))
                {
                    Daten.SetzeGueltigeID(vorhandene);
                }

                return vorhandene.PartnerID;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a heading from the role label and the name in brackets, for example
        /// "Antragsteller " + "(" + name + ")". It returns null when the application or the partner
        /// is missing.
        /// </summary>
        private static string GetUeberschrift(BT_TAA _taa, BT_Partner _partner, int _nummerfuerVP, bool _istKundenrechner = false)
        {
            if (_taa != null && _partner != null)
            {
                BT_Person _person = _partner as BT_Person;
                // For a person with neither first name nor surname the result is a single space.
                // The whitespace check below catches this, and then only the role label is
                // returned.
                String name = _person != null ? _person.Vorname + " " + _person.Name : _partner.Name;
                string partnerart = GetPartnerArt(_taa, _partner, _nummerfuerVP, _istKundenrechner);

                if (String.IsNullOrEmpty(name) || String.IsNullOrWhiteSpace(name))
                {
                    return partnerart;
                }

                return partnerart + "(" + name + ")";
            }

            return null;
        }

        /// <summary>
        /// Walks the whole child tree depth-first and clears every mandatory flag below the
        /// expander. The expander's own flag is left unchanged.
        /// </summary>
        private static void SetPflichtfelderInKinderInfo(BT_ErfassungsfeldInfo _expander)
        {
            foreach (BT_ErfassungsfeldInfo kind in _expander.KindInfos)
            {
                if (kind.PflichtFeld == true)
                {
                    kind.PflichtFeld = false;
                }

                if (kind.KindInfos.Count > 0)
                {
                    SetPflichtfelderInKinderInfo(kind);
                }
            }
        }

        /// <summary>
        /// Partnerart anhand der Versicherung beschreiben
        /// </summary>
        /// <param name="_taa">der aktuelle Antrag</param>
        /// <param name="_partner">der zu analysierende Partner</param>
        /// <param name="_nummerfuerVP">die Nummer des gerade erfassten Partners</param>
        public static string GetPartnerArt(BT_TAA _taa, BT_Partner _partner, int _nummerfuerVP, bool _kundenrechner = false)
        {
            String strOut;

            // The application counts as health-only when it has health products and no life
            // products. This choice decides between the health wording and the life wording below.
            bool nurKvAbschluss = _taa.HatKranken() && !_taa.HatLeben();

            if (_taa.Versicherungsnehmer.PartnerID == _partner.PartnerID)
            {
                // The policyholder is "Antragsteller " on a health-only application, or
                // "Versicherungsnehmer " when it is used for the customer calculator. With life
                // products present the label is "Kunde ".
                strOut = nurKvAbschluss ? (_kundenrechner ? "Versicherungsnehmer " : "Antragsteller ") : "Kunde ";
            }
            else // nicht der Versicherungsnehmer
            {
                if (nurKvAbschluss)
                {
                    if (_kundenrechner)
                    {
                        // For any other partner the number is part of the label, for example 2
                        // gives "2. zu versichernde Person " in the customer calculator and
                        // "Person 2 " otherwise.
                        strOut = _nummerfuerVP + ". zu versichernde Person ";
                    }
                    else
                    {
                        strOut = "Person " + _nummerfuerVP + " ";
                    }
                }
                else
                {
                    strOut = _nummerfuerVP + ". versicherte Person ";

                    // Every main life product is checked, and each match overwrites strOut. If
                    // several main products match, the last one decides the label.
                    foreach (BT_Elementarprodukt epl in _taa.GetLebenElementarProdukte().Where(_ep => _ep.IstHauptversicherung == true))
                    {
                        if (epl.HatHinterbliebenenrente() && epl.IstBasisRente())
                        {
                            strOut = "mitversicherte Person ";
                        }
                        else if (epl.IstBieneMaja())
                        {
                            // In this branch the partner is cast to BT_Person, so it must be a
                            // natural person here, otherwise the cast throws. A child gets
                            // "versichertes Kind ", anyone else "mitversicherter Versorger ".
                            strOut = ((BT_Person)_partner).IstKind(_taa as BT_Antrag) ? "versichertes Kind " : "mitversicherter Versorger ";
                        }
                      
                    }
                }
            }

            return strOut;
        }

        /// <summary>
        /// Adds the undertaker group only when the application names a desired undertaker.
        /// Otherwise the parent stays unchanged.
        /// </summary>
        public void GetGewuenschterBestatterErfassungsfeldInfo(BT_ErfassungsfeldInfo _eltern, bool _pruefen)
        {
            BT_Partner gwunschbestatter = getGewuenschterBestatter();

            if (gwunschbestatter != null)
            {
                BT_ErfassungsfeldInfo wunschbestatter = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftWunschbestatter", "Bestattungsunternehmen");
                // The shared address builder adds salutation and contact-person fields as well.
                // The three removals below take those out again, so they must stay after this
                // call.
                AllgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(gwunschbestatter, wunschbestatter, true, false, _pruefen, false);
                wunschbestatter.KindInfos.Remove(wunschbestatter.KindInfos.FirstOrDefault(k => k.Schluessel == "Anrede"));
                wunschbestatter.KindInfos.Remove(wunschbestatter.KindInfos.FirstOrDefault(k => k.Schluessel == "ArbeitgeberAnsprechpartner"));
                wunschbestatter.KindInfos.Remove(wunschbestatter.KindInfos.FirstOrDefault(k => k.Schluessel == "FunktionDesAnsprechpartners"));
                // Both the new group and the parent are marked as Information.
                wunschbestatter.AddKennzeichen(BT_Kennzeichen.Information);

                _eltern.Add(wunschbestatter);
                _eltern.AddKennzeichen(BT_Kennzeichen.Information);
            }
        }

        private BT_Partner getGewuenschterBestatter()
        {
            if (Antrag != null)
            {
                // Only the first burial data entry among the additional application data is used.
                // Its Wunschbestatter reference is turned into a partner through
                // Antrag.GetPartner.
                BT_AntragBestattung bestattung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_AntragBestattung>().FirstOrDefault();
                
                if (bestattung != null)
                {
                    return Antrag.GetPartner(bestattung.Wunschbestatter);
                }
            }

            return null;
        }

        /// <summary>
        /// Each industry top category maps to the selection list whose name carries its two-digit
        /// prefix, for example the 0300 category maps to Branchen03xx. Any other value returns
        /// null.
        /// </summary>
        private List<BT_AuswahlEintrag<string>> getAuswahllistBranche(BT_STE_BerufsBrancheBasis _BrancheOberbegriff)
        {
            switch (_BrancheOberbegriff)
            {
                case BT_STE_BerufsBrancheBasis.AgrarRohstoffgewinnung_0100:
                    return BT_Auswahllisten.Branchen01xx;
                case BT_STE_BerufsBrancheBasis.NaturstoffeChemieKonsumgueterproduktion_0200:
                    return BT_Auswahllisten.Branchen02xx;
                case BT_STE_BerufsBrancheBasis.MetallMaschinenbau_0300:
                    return BT_Auswahllisten.Branchen03xx;
                case BT_STE_BerufsBrancheBasis.HandelAuchKFZ_0400:
                    return BT_Auswahllisten.Branchen04xx;
                case BT_STE_BerufsBrancheBasis.BauHandwerkKFZ_0500:
                    return BT_Auswahllisten.Branchen05xx;
                case BT_STE_BerufsBrancheBasis.FreieBerufe_0600:
                    return BT_Auswahllisten.Branchen06xx;
                case BT_STE_BerufsBrancheBasis.BankKreditgewerbeUnd_0700:
                    return BT_Auswahllisten.Branchen07xx;
                case BT_STE_BerufsBrancheBasis.VersicherungsgewerbeUnd_0800:
                    return BT_Auswahllisten.Branchen08xx;
                case BT_STE_BerufsBrancheBasis.Gastgewerbe_0900:
                    return BT_Auswahllisten.Branchen09xx;
                case BT_STE_BerufsBrancheBasis.ITTelekommunikation_1000:
                    return BT_Auswahllisten.Branchen10xx;
                case BT_STE_BerufsBrancheBasis.VerkehrTransportTouristik_1100:
                    return BT_Auswahllisten.Branchen11xx;
                case BT_STE_BerufsBrancheBasis.MedienKulturSport_1200:
                    return BT_Auswahllisten.Branchen12xx;
                case BT_STE_BerufsBrancheBasis.GesundheitBildungSozialwesen_1300:
                    return BT_Auswahllisten.Branchen13xx;
                case BT_STE_BerufsBrancheBasis.OeffentlSektorOrganisationen_1400:
                    return BT_Auswahllisten.Branchen14xx;
                case BT_STE_BerufsBrancheBasis.SonstigeDienstleistungen_1500:
                    return BT_Auswahllisten.Branchen15xx;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the display value of a group-contract field for the given partner. It returns
        /// null for a missing field, a non-partner object, or a key it does not handle.
        /// </summary>
        public object GetWertGvPartner(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _gvPartner)
        {
            if (_erfassungsfeldInfo == null || _gvPartner == null || !(_gvPartner is BT_Partner))
            {
                return null;
            }

            BT_Partner partner = _gvPartner as BT_Partner;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "Gruppenvertragspartner":
                    if (partner.Gruppenvertragspartner != null && partner.Gruppenvertragspartner.ID != null)
                    {
                        // When the stored ID is the "other" group-contract partner, the free-text
                        // name is shown instead of the enum name.
                        if ((BT_STE_GruppenvertragspartnerErweitert)partner.Gruppenvertragspartner.ID.Wert == BT_STE_GruppenvertragspartnerErweitert.SonstigerGruppenvertragspartner)
                        {
                            return partner.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner;
                        }

                        return partner.Gruppenvertragspartner.ID.Wert.ToString();
                    }
                    else
                    {
                        // With no ID, a name is derived using whether the first life product is of
                        // the Nbl kind. It is returned only if it matches a key in the field's
                        // selection list, otherwise the fixed "Individueller Vertragspartner" is
                        // returned. With no group-contract data at all, the case breaks and the
                        // method returns null.
                        List<BT_AuswahlEintrag<string>> auswahlList = _erfassungsfeldInfo.GetAuswahlListe<string>();

                        if (partner.Gruppenvertragspartner != null)
                        {
                            string gvpartnername = partner.GetLebenGruppenvertragsPartnerName(TAA.GetErstesLebenProdultVonTAA().IstNbl());

                            if (auswahlList.Any(e => e.Schluessel == gvpartnername))
                            {
                                return gvpartnername;
                            }

                            return "Individueller Vertragspartner";
                        }
                    }

                    break;
                case "VertragspartnerSonstige":
                    return partner.Name;
                case "Gruppenvertragsnummer":
                case "SonstigeGruppenvertragsnummer":
                // Any exception while reading the number, for example when there is no
                // group-contract data, is swallowed and the method returns null.
                try
                {
                    return partner.Gruppenvertragspartner.Gruppenvertragsnummer;
            }
                catch { }
                    break;
                case "GruppenvertragMitgliedsnummer":
                try
                {
                    return partner.Gruppenvertragspartner.Mitgliedsnummer;
                }
                catch { }
                    break;
                case "GruppenvertragspartnerBeziehung":
                    return partner.Gruppenvertragspartner.Mitgliedsstatus.ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns the account-holder text only for the "Kontoinhaber" key. For a person it is
        /// "Vorname Name", or the one part that is filled. For a legal entity it is its Name.
        /// </summary>
        private static object GetWertKontoinhaber(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Partner _partner)
        {
            if (_erfassungsfeldInfo == null)
            {
                return null;
            }

            if (_partner == null)
            {
                return null;
            }

            if (_erfassungsfeldInfo.Schluessel == "Kontoinhaber")
            {
                if (_partner is BT_Person)
                {
                    BT_Person person = _partner as BT_Person;
                    // A person with neither name part, a partner of any other type, or any other
                    // key falls through to null.
                    if (!String.IsNullOrEmpty(person.Name) && !String.IsNullOrEmpty(person.Vorname))
                    {
                        return person.Vorname + " " + person.Name;
                    }
                    else if (!String.IsNullOrEmpty(person.Name))
                    {
                        return person.Name;
                    }
                    else if (!String.IsNullOrEmpty(person.Vorname))
                    {
                        return person.Vorname;
                    }
                }
                else if (_partner is BT_JuristischePerson)
                {
                    return _partner.Name;
                }
            }

            return null;
        }

        #endregion
    }
}
