/*
 * Copies a health insurance application onto the flat string fields of a BT_Antragsdaten record
 * for the host. The source is the class's shared state: Antrag, TechnischeDaten, PartnerListe,
 * KennzeichenKombiAntrag and AntragErweiterung. Enums, nullable flags, dates and amounts become
 * short codes or fixed-format strings. The method only reads that state and writes into the passed
 * record, and it returns at once when the record is null. Later checks of TechnischeDaten keys
 * (Telefonverkauf, VerkaeuferPersonalnummer, ZentatorBkv, ZentatorBkvSyvizo) overwrite values set
 * earlier, so the order of the steps decides which value the host receives.
 */
namespace SYRIVO.Net.BL.KrankenToHost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Basis;
    using BL.KrankenBasis;
    using BL.KrankenBasis.Auswahllisten;
    using BL.Kranken;
    using BL.AntragKranken;
    using DM.Zendelio.Allgemein;
    using DM.Zendelio.Kranken;
    using DM.Zendelio.Partner;
    using DM.Zendelio.Tarifierung;
    using DM.Bipro.Allgemein;
    using DM.Bipro.Datentypen;
    using DM.Bipro.Kranken;
    using DM.Bipro.Partner;
    using DM.Bipro.Tarifierung;

    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        #region antragsdaten befüllen im folgenden Abschnitt

        /// <summary>
        /// Füllt die Antragsdaten für den Host.
        /// </summary>
        /// <param name="_antragsdaten"></param>
        private void FuelleAntragsdaten(BT_Antragsdaten _antragsdaten)
        {
            // Holds true throughout and is only used as the value the nullable consent flag is
            // compared against further down.
            bool b = true;
            // A null record means there is nothing to fill, so no field is touched.
            if (_antragsdaten == null)
            {
                return;
            }

            // Kennung is the literal prefix followed by the VU case number. A null case number
            // adds nothing to the string, leaving the bare prefix.
            _antragsdaten.Kennung = "KRANKEN" + Antrag.VorgangsnummerVU;

            // Only the first intermediary is used. When the list is empty, every
            // intermediary-derived field, including the commission levels, keeps its previous
            // value.
            BT_Vermittler vermittler = this.Antrag.Vermittler.FirstOrDefault();

            // Payment types other than the three listed leave Zahlweg unchanged.
            switch (this.Antrag.Zahlungsart)
            {
                case BT_ST_Zahlungsart.Lastschrift_1:
                    _antragsdaten.Zahlweg = "0";
                    break;

                case BT_ST_Zahlungsart.RechnungUeberweisung_2:
                    _antragsdaten.Zahlweg = "1";
                    break;

                case BT_ST_Zahlungsart.Barzahlung:
                    _antragsdaten.Zahlweg = "2";
                    break;
            }

            if (vermittler != null)
            {
                _antragsdaten.Abschlussstelle = vermittler.VermittlernummerVU;
                _antragsdaten.Inkassostelle = vermittler.GetInkassostelle();
                _antragsdaten.Betreuungsstelle = vermittler.GetBetreuungsstelle();
                _antragsdaten.Auswerter = vermittler.GetAuswerter();
                // Verkaeufer starts as the VM number and is replaced further down by a personnel
                // number when the VerkaeuferPersonalnummer key is present.
                _antragsdaten.Verkaeufer = vermittler.VermittlernummerVM;
                _antragsdaten.Erfasser = vermittler.GetErfasser();

                if (vermittler.Niederlassungsdaten != null)
                {
                    BT_Provisionsverteiler provisionsverteiler = vermittler.Niederlassungsdaten.AbweichenderProvisionsverteiler;

                    if (provisionsverteiler != null)
                    {
                        // Starts at 1 so that the first level lands in Provisionsverteiler1. It
                        // counts both the slot to fill and the levels already copied.
                        int anzGefuellteEbenen = 1;

                        // Levels are copied in enumeration order. With three levels, for example,
                        // Provisionsverteiler1 to 3 are set and 4 to 8 keep their previous values.
                        foreach (BT_ProvisionsEbene provisionsebene in provisionsverteiler.ProvisionsEbene)
                        {
                            switch (anzGefuellteEbenen)
                            {
                                case 1:
                                    _antragsdaten.Provisionsverteiler1 = (provisionsebene.Wert).ToString();
                                    break;
                                case 2:
                                    _antragsdaten.Provisionsverteiler2 = (provisionsebene.Wert).ToString();
                                    break;
                                case 3:
                                    _antragsdaten.Provisionsverteiler3 = (provisionsebene.Wert).ToString();
                                    break;
                                case 4:
                                    _antragsdaten.Provisionsverteiler4 = (provisionsebene.Wert).ToString();
                                    break;
                                case 5:
                                    _antragsdaten.Provisionsverteiler5 = (provisionsebene.Wert).ToString();
                                    break;
                                case 6:
                                    _antragsdaten.Provisionsverteiler6 = (provisionsebene.Wert).ToString();
                                    break;
                                case 7:
                                    _antragsdaten.Provisionsverteiler7 = (provisionsebene.Wert).ToString();
                                    break;
                                case 8:
                                    _antragsdaten.Provisionsverteiler8 = (provisionsebene.Wert).ToString();
                                    break;
                            }

                            anzGefuellteEbenen++;

                            // Only eight target fields exist, so the loop stops after the eighth
                            // level and ignores any further ones.
                            if (anzGefuellteEbenen > 8)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // With this key the seller becomes the personnel number of the insured person of the
            // first health product, resolved against Antrag.Partner. The list is indexed directly,
            // so at least one health product must exist whenever the key is set.
            if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaeuferPersonalnummer.ToString()))
            {
                BT_Person verkaeuferPerson = this.Antrag.GetKrankenProdukte()[0].GetVersichertePerson(this.Antrag.Partner);

                if (verkaeuferPerson != null && verkaeuferPerson.Berufstaetigkeit != null)
                {
                    _antragsdaten.Verkaeufer = verkaeuferPerson.Berufstaetigkeit.Personalnummer;
                }
            }

            // In telephone sales the application number is taken from the VM file reference.
            if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
            {
                _antragsdaten.Antragsnummer = this.Antrag.AktenzeichenVM;
            }

            // NKV_VSNR always receives the VU case number, while VSNR is only set when a contract
            // number object is present.
            _antragsdaten.NKV_VSNR = this.Antrag.VorgangsnummerVU;

            if (this.Antrag.Vertragsnummer != null)
            {
                _antragsdaten.VSNR = this.Antrag.Vertragsnummer.Versicherungsscheinnummer;
            }

            _antragsdaten.Vertragsart = "1";

            // The first sales product supplies the preferred total premium. The first health
            // product drives start date, payment frequency, group data and the NPV fallback
            // further down.
            BT_Verkaufsprodukt verkaufsprodukt = this.Antrag.Verkaufsprodukt.FirstOrDefault();
            List<BT_KrankenProdukt> krankenprodukte = this.Antrag.GetKrankenProdukte();
            BT_KrankenProdukt krankenprodukt = this.Antrag.GetKrankenProdukte().FirstOrDefault();

            if (verkaufsprodukt != null)
            {
                // Looks for the monthly premium of the sales product first.
                var beitrag = verkaufsprodukt
                    .Beitrag
                    .FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                decimal? gesamtbeitrag = 0;

                // A positive monthly premium on the sales product is used directly, and otherwise
                // the total is summed over the health products. Without a sales product
                // Gesamtbeitrag is not written at all.
                if ((beitrag != null) && (beitrag.Betrag > 0))
                {
                    _antragsdaten.Gesamtbeitrag = KonvertToString(beitrag.Betrag);
                }
                else if (krankenprodukte != null)
                {
                    gesamtbeitrag = 0;

                    foreach (BT_KrankenProdukt _krankenprodukt in krankenprodukte)
                    {
                        // Travel-abroad products contribute their annual premium and all others
                        // their monthly one. For example, monthly 120.50 plus an annual travel
                        // premium of 15 sums to 135.50.
                        BT_ST_Zahlungsweise zahlweise = (_krankenprodukt.IstAuslandsreise()) ? BT_ST_Zahlungsweise.Jaehrlich_1 : BT_ST_Zahlungsweise.Monatlich_8;

                        // Takes the first premium with the chosen frequency and a positive amount.
                        // A null amount fails the Betrag > 0 test, so a product without a match
                        // adds 0 and the sum never turns null.
                        decimal? monatGesamtbeitrag = _krankenprodukt
                           .Beitrag
                           .FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == zahlweise && _beitrag.Betrag > 0) != null
                               ? _krankenprodukt
                                   .Beitrag
                                   .FirstOrDefault(_beitrag => _beitrag.Zahlungsweise == zahlweise && _beitrag.Betrag > 0).Betrag
                               : 0;

                        gesamtbeitrag = gesamtbeitrag + monatGesamtbeitrag;
                    }

                    // Both branches write the same sum, so a total of 0 is also sent as a
                    // converted string.
                    if (gesamtbeitrag > 0)
                    {
                        _antragsdaten.Gesamtbeitrag = KonvertToString(gesamtbeitrag);
                    }
                    else
                    {
                        _antragsdaten.Gesamtbeitrag = KonvertToString(gesamtbeitrag);
                    }
                }
            }

            // Without any health product this whole block is skipped, including the "0" defaults
            // for the group flags at its end.
            if (krankenprodukt != null)
            {
                // The insured person is resolved against PartnerListe here, not against
                // Antrag.Partner as in the seller lookup above.
                BT_Person vertrPerson = krankenprodukt.GetVersichertePerson(this.PartnerListe);

                if (krankenprodukt.Beginn_DateTime != null)
                {
                    // Formatted as day, month and four-digit year without separators; a missing
                    // start date leaves the field unset.
                    _antragsdaten.Versicherungsbeginn = krankenprodukt.Beginn_DateTime.Value.ToString("ddMMyyyy");
                }

                if (krankenprodukt.GewuenschteZahlungsweise != null)
                {
                    // The code is the numeric suffix of the enum member name. Any other payment
                    // frequency leaves Zahlweise unchanged.
                    switch (krankenprodukt.GewuenschteZahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            _antragsdaten.Zahlweise = "1";
                            break;

                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            _antragsdaten.Zahlweise = "2";
                            break;

                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            _antragsdaten.Zahlweise = "4";
                            break;

                        case BT_ST_Zahlungsweise.Monatlich_8:
                            _antragsdaten.Zahlweise = "8";
                            break;
                    }
                }

                if (krankenprodukt.Berechnungsgrundlage != null && krankenprodukt.Berechnungsgrundlage != null)
                {
                    // Group calculation gives "1", or "0" when the product has NPV. Employee
                    // calculation gives "2", and every other basis gives "0".
                    switch (krankenprodukt.Berechnungsgrundlage)
                    {
                        case BT_ST_Berechnungsgrundlage.Gruppe_1:
                            {
                                if (!krankenprodukt.HatNPV())
                                    _antragsdaten.Gruppenversicherung = "1";
                                else _antragsdaten.Gruppenversicherung = "0";
                                break;
                            }


                        case BT_ST_Berechnungsgrundlage.Mitarbeiter_2:
                            _antragsdaten.Gruppenversicherung = "2";
                            break;
                        default:
                            {
                                _antragsdaten.Gruppenversicherung = "0";
                                break;
                            }
                    }

                }

                // The personnel-number key replaces any group code with "3", even when
                // Berechnungsgrundlage is null and the switch above was skipped.
                if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.VerkaeuferPersonalnummer.ToString()))
                {
                    _antragsdaten.Gruppenversicherung = "3";
                }

                // Group contract data is copied only when the insured person has a group contract
                // partner and the product has no NPV.
                if (vertrPerson != null && vertrPerson.Gruppenvertragspartner != null && !krankenprodukt.HatNPV())
                {
                    _antragsdaten.G_Vertragsnummer = vertrPerson.Gruppenvertragspartner.Gruppenvertragsnummer;
                    _antragsdaten.G_Mitgliedsnummer = vertrPerson.Gruppenvertragspartner.Mitgliedsnummer;

                    _antragsdaten.G_Vertragspartner =
                        BT_GruppenvertragspartnerInfo.Create(vertrPerson, false);

                    // The two flags are set only to "1" here and get their "0" defaults at the end
                    // of this block.
                    if (vertrPerson.Gruppenvertragspartner.Status == BT_ST_GruppenvertragspartnerStatus.Mitarbeiter)
                    {
                        _antragsdaten.G_Mitarbeiter = "1";
                    }

                    if (vertrPerson.Gruppenvertragspartner.Mitgliedsstatus == BT_ST_Mitgliedsstatus.Familienangehoeriger)
                    {
                        _antragsdaten.G_Familieangehoeriger = "1";
                    }
                }

                // Under either Zentator BKV key, the group contract number comes from the first
                // partner in PartnerListe that has a group contract partner. This can replace the
                // insured person's number written above and ignores the NPV check.
                if (this.TechnischeDaten.HatEintragMitSchluessel(
                            BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                    this.TechnischeDaten.HatEintragMitSchluessel(
                             BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()))
                {
                    if (this.PartnerListe.Any(_p => _p.Gruppenvertragspartner != null))
                    {
                        _antragsdaten.G_Vertragsnummer = this.PartnerListe.First(_p => _p.Gruppenvertragspartner != null).Gruppenvertragspartner.Gruppenvertragsnummer;
                    }
                }

                // Flags not set to "1" above default to "0", so whenever a health product exists
                // both fields hold "0" or "1".
                if (String.IsNullOrEmpty(_antragsdaten.G_Mitarbeiter))
                {
                    _antragsdaten.G_Mitarbeiter = "0";
                }

                if (String.IsNullOrEmpty(_antragsdaten.G_Familieangehoeriger))
                {
                    _antragsdaten.G_Familieangehoeriger = "0";
                }
            }

            // The policyholder is looked up by PartnerID in the application's partner list.
            // NKV_Kunde is "J" only when BereitsKunde is exactly true, and both false and null
            // give "N".
            BT_Partner person = this.Antrag.Partnerliste().FirstOrDefault(_person => _person.PartnerID == this.Antrag.Versicherungsnehmer.PartnerID);

            _antragsdaten.NKV_Kunde = person.BereitsKunde == true ? "J" : "N";
            _antragsdaten.Antragsort = this.Antrag.Antragsort;

            if (this.Antrag.Antragsdatum_DateTime != null)
            {
                // Only written when an application date is present.
                _antragsdaten.Antragsdatum = this.Antrag.Antragsdatum_DateTime.Value.ToString("ddMMyyy");
            }

            if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
            {
                // In telephone sales Besonderheiten gets a fixed marker, and otherwise the field
                // is left unchanged.
                _antragsdaten.Besonderheiten = "FAG13";
            }

            // Interim company gives "I". Online and every other model give the same result: "T"
            // when any of the three keys is present, otherwise "A".
            switch (this.Antrag.Abschlussmodell)
            {
                case BT_ST_Abschlussmodell.Onlineabschluss:
                    if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                        this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()) ||
                        this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
                    {
                        _antragsdaten.Antragsform = "T";
                    }
                    else
                    {
                        _antragsdaten.Antragsform = "A";
                    }

                    break;

                case BT_ST_Abschlussmodell.Interimsgesellschaft:
                    _antragsdaten.Antragsform = "I";
                    break;

                default:
                    if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                        this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()) ||
                        this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
                    {
                        _antragsdaten.Antragsform = "T";
                    }
                    else
                    {
                        _antragsdaten.Antragsform = "A";
                    }

                    break;
            }

            if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
            {
                // Telephone sales always yields "N", whatever signature method the application
                // records.
                _antragsdaten.ZentatorKennzeichen = "N";
            }
            else
            {
                // Signature methods or electronic signature types not listed here leave
                // ZentatorKennzeichen unset.
                if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01)
                {
                    if (this.Antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.iLS)
                    {
                        _antragsdaten.ZentatorKennzeichen = "N";
                    }
                    else if (this.Antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.PayPal)
                    {
                        _antragsdaten.ZentatorKennzeichen = "S";
                    }
                }
                else if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Fax)
                {
                    // For fax, a customer calculator takes precedence with "O". Next come the
                    // Zentator BKV keys with "T", and "C" is the fallback.
                    if (this.Antrag.IstKundenrechner())
                    {
                        _antragsdaten.ZentatorKennzeichen = "O";
                    }
                    else if (this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                        this.TechnischeDaten.HatEintragMitSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()))
                    {
                        _antragsdaten.ZentatorKennzeichen = "T";
                    }
                    else
                    {
                        _antragsdaten.ZentatorKennzeichen = "C";
                    }
                }
                else if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Scan)
                {
                    _antragsdaten.ZentatorKennzeichen = "O";
                }
            }

            // Beitragsdifferenz is explicitly emptied on every call.
            _antragsdaten.Beitragsdifferenz = "";

            // "J" when the application is not yet signed, otherwise "N".
            _antragsdaten.UnterschriftFehltNoch = this.Antrag.IstAntragNichtUnterschrieben() ? "J" : "N";

            // These three consent fields give "J" only for an exact true, and both false and null
            // give "U".
            _antragsdaten.TelefonwerbungEinverstanden = this.Antrag.EinwilligungInformationsanfrage == true ? "J" : "U";

            _antragsdaten.WerbungPerTelefon = this.Antrag.TelefonwerbungErwuenscht == true ? "J" : "U";

            _antragsdaten.WerbungPerEMail = this.Antrag.MailwerbungErwuenscht == true ? "J" : "U";

            // The ExSante check is preferred, and the family-doctor anamnesis is only searched
            // when none exists. The chosen check is reused below for the count of on-site risk
            // checks.
            BT_Antragspruefung antragspruefung = BT_BLAntragKranken.SucheAntragspruefung(this.Antrag, BT_ST_ArtAntragspruefung.ExSantePruefung) ?? BT_BLAntragKranken.SucheAntragspruefung(this.Antrag, BT_ST_ArtAntragspruefung.HausaerztlicheAnamnese);

            // Precedence for the manual-check flag: more than one check result gives "V", then
            // supplementary sheets give "G", then free text gives "J". Only after that come the
            // combination and key rules.
            if (antragspruefung != null &&
                antragspruefung.Pruefergebnis != null &&
                antragspruefung.Pruefergebnis.Count > 1)
            {
                _antragsdaten.VertragManuellNachpruefenJN = "V";
            }
            else 
            {
                if (this.Antrag.BeiblaetterVerwendet == true) 
                {
                    _antragsdaten.VertragManuellNachpruefenJN = "G";
                }
                else 
                { 
                if (!String.IsNullOrEmpty(this.Antrag.Freitext))
            {
                _antragsdaten.VertragManuellNachpruefenJN = "J";
            }
            else if (this.KennzeichenKombiAntrag == "U" ||
                    this.Antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.Any(_prod => _prod.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.IstAKE() || tarif.IstAKF()))) ||
                    this.TechnischeDaten.HatEintragMitSchluessel(
                        BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                    this.TechnischeDaten.HatEintragMitSchluessel(
                             BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()) ||
                    this.TechnischeDaten.HatEintragMitSchluessel(
                        BT_KrankenBasis.BT_TechnischeDatenEnum.Telefonverkauf.ToString()))
            {
                // Kombi "U", any AKE or AKF tariff in any sales product, or any of the three keys
                // gives "N" at this point.
                _antragsdaten.VertragManuellNachpruefenJN = "N";
            }
            else if (this.KennzeichenKombiAntrag != "N")
            {
                // Every combination code other than "N", including null or "Y", leads to a manual
                // check.
                _antragsdaten.VertragManuellNachpruefenJN = "J";
            }
            else if (!String.IsNullOrEmpty(this.Antrag.Freitext) || 
                (antragspruefung != null && 
                 antragspruefung.Pruefergebnis != null && 
                 antragspruefung.Pruefergebnis.Count > 0 && 
                 antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.Any(_jeVP => _jeVP.ArtID != BT_ST_ArtPruefergebnis.Normal)))
            {
                // Reached only with Kombi "N" and at most one check result. A first result with
                // any per-person entry whose type is not Normal gives "J".
                _antragsdaten.VertragManuellNachpruefenJN = "J";
            }
            else 
            {
                // No reason for a manual check remained, so the flag is "N".
                _antragsdaten.VertragManuellNachpruefenJN = "N";
            }
                }
            }
            if (this.TechnischeDaten.HatEintragMitSchluessel(
                        BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkv.ToString()) ||
                this.TechnischeDaten.HatEintragMitSchluessel(
                         BT_KrankenBasis.BT_TechnischeDatenEnum.ZentatorBkvSyvizo.ToString()))
            {
                // Under either Zentator BKV key the advice form is "I" whatever BeratungsbogenJN
                // holds. Otherwise true gives "J", and null or false give "N".
                _antragsdaten.Beratungsbogen = "I";
            }
            else
            {
            if (this.Antrag.BeratungsbogenJN == true)
            {
                _antragsdaten.Beratungsbogen = "J";
            }
            else if (this.Antrag.BeratungsbogenJN == null || this.Antrag.BeratungsbogenJN == false)
            {
                _antragsdaten.Beratungsbogen = "N";
            }
            }
            // The combination code "Y" is sent as "M", and any other value, null included, passes
            // through unchanged.
            _antragsdaten.KennzeichenKombi_Antrag = this.KennzeichenKombiAntrag == "Y" ? "M" : this.KennzeichenKombiAntrag;

            // An explicit true gives "J". Null falls back to whether the first health product has
            // NPV, and false gives "N". The product is only dereferenced in the null case.
            if (this.Antrag.EntbindungSchweigepflicht == true || (this.Antrag.EntbindungSchweigepflicht == null && krankenprodukt.HatNPV()))
            {
                _antragsdaten.EntbindungvonderSchweigepflicht = "J";
            }
            else
            {
                _antragsdaten.EntbindungvonderSchweigepflicht = "N";
            }

            if (this.Antrag.DatenschutzerklaerungKenntnisnahme != null)
            {
                // Only handing over and inspection are mapped, and other values leave the field
                // unchanged.
                switch (this.Antrag.DatenschutzerklaerungKenntnisnahme)
                {
                    case BT_ST_DatenschutzerklaerungKenntnisnahme.Aushaendigung:
                        {
                            _antragsdaten.KenntnisnahmeMerkblattzurDatenverarbeitung = "A";
                            break;
                        }
                    case BT_ST_DatenschutzerklaerungKenntnisnahme.Einsicht:
                        {
                            _antragsdaten.KenntnisnahmeMerkblattzurDatenverarbeitung = "E";
                            break;
                        }
                }
            }

            if (this.Antrag.EinwilligungSteuerlicheDatenuebermittlung != null)
            {
                // Compared against b, which is true: true gives "J", false gives "N", and null,
                // handled below, gives a single space.
                if (this.Antrag.EinwilligungSteuerlicheDatenuebermittlung == b)
                {
                    _antragsdaten.EinwilligungzurDatenuebermittlung = "J";
                }
                else 
                {
                    _antragsdaten.EinwilligungzurDatenuebermittlung = "N";
                }
            }
            else
            {
                _antragsdaten.EinwilligungzurDatenuebermittlung = " ";
            }

            // A present count other than 999 is passed through unpadded, so 3 becomes "3" rather
            // than "03". A count of 999, a missing count or no check at all gives "00".
            if ((antragspruefung != null) && (antragspruefung.AnzahlPruefungen != null))
            {
                if ((antragspruefung.AnzahlPruefungen != null) &&
                    (antragspruefung.AnzahlPruefungen != 999))
                {
                    _antragsdaten.AnzahlRisikopruefungenVorOrt =
                        antragspruefung.AnzahlPruefungen.ToString();
                }
                else
                {
                    _antragsdaten.AnzahlRisikopruefungenVorOrt = "00";
                }
            }
            else
            {
                _antragsdaten.AnzahlRisikopruefungenVorOrt = "00";
            }

            // "Not wanted" sets only AVBausgehaendigt to "N". "No information" and null only empty
            // the form field. Every unlisted value gives form "s" with AVB "J".
            switch (this.Antrag.BedingungUebergabeform)
            {
                case BT_ST_BedingungUebergabeform.VomKundenNichtGewuenscht_06:
                    {
                        _antragsdaten.AVBausgehaendigt = "N";
                        break;
                    }
                case BT_ST_BedingungUebergabeform.OriginalDruckstueck_01:
                    {
                        _antragsdaten.FormderMELTENEXAushaendigung = "P";
                        _antragsdaten.AVBausgehaendigt = "J";
                        break;
                    }
                case BT_ST_BedingungUebergabeform.Datentraeger_05:
                    {
                        _antragsdaten.FormderMELTENEXAushaendigung = "D";
                        _antragsdaten.AVBausgehaendigt = "J";
                        break; 
                    }
                case BT_ST_BedingungUebergabeform.Brief:
                    {
                        _antragsdaten.FormderMELTENEXAushaendigung = "E";
                        _antragsdaten.AVBausgehaendigt = "J";
                        break; 
                    }
                case BT_ST_BedingungUebergabeform.KeineAngabe_00:
                case null:
                    {
                        _antragsdaten.FormderMELTENEXAushaendigung = "";
                        break;
                    }
                default:
                    {
                        _antragsdaten.FormderMELTENEXAushaendigung = "s";
                        _antragsdaten.AVBausgehaendigt = "J";
                        break;
                    }
            }

            // The free text for another handover form comes from the application extension, and it
            // is empty when there is none.
            if (this.AntragErweiterung != null)
            {
                _antragsdaten.TextfuerFormderMELTENEXAushaendigung = this.AntragErweiterung.SonstigeUebergabeform;
            }
            else
            {
                _antragsdaten.TextfuerFormderMELTENEXAushaendigung = "";
            }

            // The intermediary's remarks are the same free text that already forced "J" in the
            // manual-check flag above.
            _antragsdaten.TextfuerVermerkedesVermittlers = this.Antrag.Freitext;
        }
        #endregion
    }
}
