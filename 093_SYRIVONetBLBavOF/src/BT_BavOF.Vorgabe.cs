/*
 * Builds the entry fields for the BAV rating form: occupation and occupational group, the employee
 * tariff flag, the insured-until age, the contribution target type and value, the mixed-financing
 * employee fields and the policy start date. Each method creates or fetches a field descriptor and
 * adjusts its choice list, bounds, default, flags and messages. These adjustments depend on the
 * product type, the current user's rights and mode flags such as IstAnalyseRechner or
 * IstSerienangebotBAV. The method then attaches the field to a passed group or expander with
 * AddTo, mostly wiring GetWertVersicherungsschutz and SetWertVersicherungsschutz as read and write
 * delegates. AddVorgabe is the longest chain: it adds the type field, creates the value field,
 * applies limits, standard value and multiplication amount, and attaches the value field last, so
 * later steps see the Max and Min set by earlier ones.
 */
#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

#endregion //Using-Direktiven

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Klasse für die fachlichen Anwendungsfälle bei der Oberflächenerweiterung für BAV-Produkte.
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region eigene Methoden

        /// <summary>
        /// Berufsstand-Feld in den Tarifierungs-Controller.
        /// </summary>
        protected void AddBerufsstandEfi(BT_ErfassungsfeldInfo expander)
        {
            //Feldauswahl mit Vorbelegung: Hat der Kunde einen Beruf übergeben?
            BT_ErfassungsfeldInfo<string> efiBerufsstand = BT_BasisEfiFactory.BerufsstandEFI;
            // The field is marked as required before its choice list is chosen, in every product
            // case.
            efiBerufsstand.PflichtFeld = true;

            //Sonderbehandlung für Pensionszusage, da nicht alle Berufsstände unterstützt werden
            BT_Produkt bavProdukt = BavProdukt();
            // Pension commitments and their outsourcing share the reduced choice list; a null
            // product, like every other product, gets the general BAV list.
            if (bavProdukt != null && (bavProdukt.IstPensionszusage() || bavProdukt.IstAuslagerungPensionszusage()))
            {
                efiBerufsstand.AuswahlListe = BT_BerufsstandInfo.ListePensionszusage();
            }
            else
            {
                efiBerufsstand.AuswahlListe = BT_BerufsstandInfo.ListeBav();
            }

            // In the analysis calculator the field is read-only but is still attached below with
            // its default.
            if (IstAnalyseRechner)
            {
                efiBerufsstand.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            }

            // The Angestellter key is passed as the default value between the getter and setter
            // delegates.
            efiBerufsstand.AddTo(expander, GetWertVersicherungsschutz, BT_BerufsstandInfo.Angestellter.Schluessel, SetWertVersicherungsschutz);
        }

        /// <summary>
        /// The direct occupational-group input is considered only for serial BAV offers whose user
        /// may enter groups directly. hatBgScoring is set to false only when that input field is
        /// added; otherwise it keeps the caller's value.
        /// </summary>
        private void AddBerufsgruppenEfis(BT_ErfassungsfeldInfo gruppe, ref bool hatBgScoring)
        {
            bool erstellung = false;
            if (IstSerienangebotBAV && BT_ErmittlungsartBerufsgruppeInfo.IstDirekterfassungErlaubt(AktuellerBenutzer))
            {
                // Users with the extended-limits right get a selectable determination method, and
                // the group input follows only if the selected value equals the BerufeDB key.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    BT_ErfassungsfeldInfo<string> ermittlungsart = BT_LebenEfiFactory.ErmittlungsartBerufsgruppe();
                    ermittlungsart.AddTo(gruppe, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                    erstellung = ermittlungsart.WertText() == BT_ErmittlungsartBerufsgruppeInfo.BerufeDB.Schluessel;
                }
                else
                {
                    // Without that right no selector is shown; BerufeDB is written into the
                    // product and insured person as the determination method, and the group input
                    // is always added.
                    BT_ErmittlungsartBerufsgruppeInfo.FuelleBipro(this.BavProdukt(), this.VersichertePerson,
                        BT_ErmittlungsartBerufsgruppeInfo.BerufeDB);
                    erstellung = true;
                }
            }
            if (erstellung)
            {
                // The group input is attached with a getter only, without a set delegate.
                BT_LebenEfiFactory.EingabeBerufsgruppe().AddTo(gruppe, GetWertVersicherungsschutz);
                hatBgScoring = false;
            }
        }

        /// <summary>
        /// Berufsgruppenfeld in den Tarifierungs-Controller.
        /// </summary>
        protected BT_ErfassungsfeldInfo<string> AddBerufEfi(BT_ErfassungsfeldInfo expander, BT_Person person)
        {
            BT_ErfassungsfeldInfo<string> efiBeruf = BT_BasisEfiFactory.BerufEFI;
            efiBeruf.UpdateNoetig = true;

            //Feldauswahl mit Vorbelegung: Hat die zu versichernde Person einen Beruf übergeben?
            efiBeruf.AddTo(expander, person, GetWertPersonObj);
            // The occupation directory is added to the same expander directly after the occupation
            // field.
            BT_BasisOF.BerufeverzeichnisHinzufügen(expander);
            // The person's occupation is checked, and any resulting message is attached to the
            // field. The field is returned so the caller can keep adjusting it.
            IBT_Meldung berufsfehler = BT_LebenBerufe.PruefeBeruf(person);
            if (berufsfehler != null)
            {
                efiBeruf.AddMeldung(berufsfehler);
            }
            return efiBeruf;
        }

        /// <summary>
        /// Both preconditions are checked before any field work: a null product throws
        /// ArgumentNullException, and a product without main insurance throws ArgumentException.
        /// </summary>
        internal void AddEfiMitarbeiterTarif(BT_Produkt produkt, BT_ErfassungsfeldInfo expander)
        {
            if (produkt == null)
            {
                throw new ArgumentNullException("produkt", "interner Fehler: BavOf.AddEfiMitarbeiter(..) benötigt gültiges BiPRO-Leben-Produkt");
            }
            BT_Elementarprodukt alleinversicherung = produkt.GetHauptVersicherung();
            if (alleinversicherung == null)
            {
                throw new ArgumentException("interner Fehler: BavOf.AddEfiMitarbeiter(..) benötigt BiPRO-Leben-Produkt mit HV", "produkt");
            }

            BT_ErfassungsfeldInfo<bool?> mitarbeitertarif = BT_BavEFIs.MitarbeiterTarif(produkt, AktuellerBenutzer);

            // When the factory yields no field for this product and user, the choice is stored as
            // false and nothing is attached.
            if (mitarbeitertarif == null)
            {
                SetMitarbeitertarifGewaehlt(produkt, false);
                return;
            }

            // Only products with the employee-tariff attribute and single payment (Einmalig_6) get
            // a read-only field with the choice reset to false. Every other case gets an editable
            // field.
            if (alleinversicherung.Produktattribut.Contains(BT_ST_Produktattribut.AA_Mitarbeitertarif_im_BAV))
            {
                if (produkt.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    //Mitarbeitertarif bei EZ-Produkten nicht anbieten
                    SetMitarbeitertarifGewaehlt(produkt, false);
                    mitarbeitertarif.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }
            // The field is attached with false as its default value.
            mitarbeitertarif.AddTo(expander, GetWertVersicherungsschutz, false, SetWertVersicherungsschutz);
        }

        internal BT_ErfassungsfeldInfo<int?> GetEfiEndalter(BT_Produkt produkt)
        {
            // The generic insured-until age field is the starting point; when it is null, the
            // method returns null without further checks.
            BT_ErfassungsfeldInfo<int?> endalterFeld = BLLebenOF.GetVersichertBisAlterEfi(produkt, null, AktuellerBenutzer);

            if (endalterFeld != null)
            {
                BT_Elementarprodukt vhp = produkt.GetHauptVersicherung();
                int? maxEndterminBu = null;  // wird nur belegt, wenn es sich um einen BU-Tarif handelt

                // Only a main insurance of type BT_ArbeitskraftAbsicherung narrows the range. Max
                // becomes the smaller of the existing maximum and the BU maximum end age, and Min
                // becomes at least 62. Example: a field range of 60 to 67 with a BU maximum of 65
                // becomes 62 to 65.
                if ((vhp != null) && (vhp is BT_ArbeitskraftAbsicherung))
                {
                    maxEndterminBu
                        = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe,
                                                       GetModul(TAA)).MaxBuzEndalter(VersichertePerson);
                    if (endalterFeld.Max != null)
                    {
                        endalterFeld.Max = Math.Min(endalterFeld.Max.Value, maxEndterminBu.Value);
                    }
                    else
                    {
                        endalterFeld.Max = maxEndterminBu;
                    }
                    if (endalterFeld.Min != null)
                    {
                        endalterFeld.Min = Math.Max(endalterFeld.Min.Value, 62);
                    }
                    else
                    {
                        endalterFeld.Min = 62;
                    }
                }

                // sinnvolle Fehlermeldung (Prüfung ist nur im Tarif nicht aber im Detailrechner enthalten; wenn GmbH Geschäftsführer)
                if (endalterFeld.Min > endalterFeld.Max)
                {
                    // The block runs only when both bounds are set and Min exceeds Max, because a
                    // nullable comparison with null is false. Example: Min 62 and BU maximum 55
                    // select the dedicated 55 message. Otherwise the text uses the minimum
                    // duration of the main insurance, plus the BU maximum when one was computed.
                    string meldung;
                    if (maxEndterminBu == 55)
                    {
                        meldung = Resource.FehlerBuEndalter55;
                    }
                    else
                    {
                        BT_VersicherungsdauerHV dauer =
                            new BT_VersicherungsdauerHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe,
                                                        GetModul(TAA));
                        if (maxEndterminBu != null)
                        {
                            meldung = String.Format(Resource.FehlerDauerEndalterBu, dauer.MinWert, maxEndterminBu.Value);
                        }
                        else
                        {
                            meldung = String.Format(Resource.FehlerDauerEndalter, dauer.MinWert);
                        }
                    }
                    // The range conflict is reported as a system-error message on the field, not
                    // as a hint.
                    endalterFeld.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Systemfehler, null, meldung));
                }

                // dem Anwender Besonderheiten bei Unterstützungskasse mitteilen
                BT_Person person = VersichertePerson;
                // For support-fund products whose insured person is a controlling managing
                // director, a hint is added independently of the range checks.
                if ((person != null) && (produkt.IstUnterstuetzungskasse() && person.IstBeherrschenderGgf()))
                {
                    endalterFeld.AddHinweis(Resource.HinweisUkBeherrschendRentenbeginnalter);
                }
                return endalterFeld;
            }

            return null;
        }

        /// <summary>
        /// Fügt eine Vorgabeart und einen Vorgabewert hinzu, die auf der Basis der Beitragssumme berechnet werden.
        /// </summary>
        /// <param name="produkt">Das BiPRO-Produkt aus der BAV-Anwendung</param>
        /// <param name="gruppeEfi">doppelt gekapselte EFI-Gruppe</param>
        /// <param name="kompaktRechner">Nutzt die BAV-Anwendung den Kompakt- oder den Detailrechner</param>
        private void AddVorgabe(BT_Produkt produkt, BT_ErfassungsfeldInfo gruppeEfi, bool kompaktRechner)
        {
            // A null product returns without adding any field.
            if (produkt == null)
            {
                //Vorgabebeitrag nur im Leben anbieten
                return;
            }

            List<BT_AuswahlEintrag<string>> vorgabeArtenListe;
            // Serial offers take a list that also depends on IstAuslagerung. An empty list from
            // either source means neither the type nor the value field is added.
            if (IstSerienangebotBAV)
            {
                vorgabeArtenListe = BT_VorgabeArtInfo.ListeSerienangebot(produkt, IstAuslagerung);
            }
            else
            {
                vorgabeArtenListe = BT_VorgabeArtInfo.ListeBav(produkt);
            }

            if (vorgabeArtenListe.Any())
            {
                BT_ErfassungsfeldInfo<string> efiVorgabeArt = BT_BavEFIs.VorgabeArt(vorgabeArtenListe);
                // The type field is attached at once with its preset. The value field is created
                // with limits from the tariff boundaries and attached only at the end, after all
                // adjustments.
                AddEfiMitVorbelegung(efiVorgabeArt, gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                BT_ErfassungsfeldInfo<decimal?> efiVorgabeWert
                    = BT_BavEFIs.VorgabewertMitGrenzen(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

                bool vorgabewertNurAnzeigen = false;
                // In analysis mode, when analysis is allowed for the product, the type field
                // becomes read-only. The value field's read-only wish is only passed on and is
                // applied inside SetzeBegrenzungNach363Vorgabe.
                if (IstAnalyseRechner)
                {
                    if (BavAnalyseErlaubt(produkt))
                    {
                        efiVorgabeArt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        vorgabewertNurAnzeigen = true;
                    }
                }

                // For the compact calculator the type field is removed from the group again and
                // the value field is relabelled.
                if (kompaktRechner)
                {
                    BearbeiteVorgabeEfisKompaktrechner(produkt, gruppeEfi, efiVorgabeArt, efiVorgabeWert);
                }

                // Limits are set before the standard value because SetzeStandardwertVorgabe clamps
                // against Max and Min.
                SetzeBegrenzungNach363Vorgabe(produkt, efiVorgabeWert, vorgabewertNurAnzeigen);

                // The standard value and the multiplication amount apply only when IstProduktBl is
                // set. For multiplication products Max is overwritten again and Wert is set
                // directly.
                if (IstProduktBl)
                {
                    SetzeStandardwertVorgabe(produkt, efiVorgabeWert);
                    if(produkt.IstVervielfaeltigung())
                    {
                        SetzeVervielfaeltigungVorgabe(produkt, efiVorgabeWert);
                    }
                }

                // Ein klassischer Missbrauch von EFI-Events (AddToMitSetMethode(GetWertVersicherungsschutz, SetWertVorgabeWert))
                // Pro EFI wird ein Event-Handler aufgerufen. Welcher ist egal. Hier wird im ersten Delegate nur der Rückgabewert
                // übernommen. SetWertVorgabeWert wird quasi zufällig aufgerufen und alle Abhängigkeiten darin werden nicht
                // wahrgenommen (DVG-Ebene!). Der Set-Wert wird bewusst nicht benutzt (nebenläufig von a nach b und von c nach a setzen?)
                efiVorgabeWert.AddToMitSetMethode(gruppeEfi, GetWertVersicherungsschutz, SetWertVorgabeWert);
            }
        }

        /// <summary>
        /// Bearbeiten des EFIs für die Vorgabeart (Leerfeld, anderer Text) und der EFIs für den Vorgabewert (Textfelder, Entfernen des EFIs für die Vorgabeart).
        /// </summary>
        /// <param name="produkt">Produktinformationen.</param>
        /// <param name="gruppeEfi">Gruppe der Vorgabe-EFIs.</param>
        /// <param name="efiVorgabeArt">EFI für die Vorgabeart.</param>
        /// <param name="efiVorgabeWert">EFI für den Vorgabewert.</param>
        private void BearbeiteVorgabeEfisKompaktrechner(BT_Produkt produkt, BT_ErfassungsfeldInfo gruppeEfi, BT_ErfassungsfeldInfo<string> efiVorgabeArt, BT_ErfassungsfeldInfo<decimal?> efiVorgabeWert)
        {
            // Removing efiVorgabeArt from KindInfos undoes its attachment in AddVorgabe, so the
            // compact calculator shows only the value field. The value field is also set not to
            // require updates.
            BT_VorgabeArtInfo vorgabeArtInfo = BT_VorgabeArtInfo.Create(produkt);
            gruppeEfi.KindInfos.Remove(efiVorgabeArt);
            efiVorgabeWert.UpdateNoetig = false;

            // gar keine Vorgabewertart gefunden: z.B. RQ ohne Garantie
            if (vorgabeArtInfo != null)
            {
                // Bruttoversicherung
                if (vorgabeArtInfo.Text.Contains("beitrag"))
                {
                    // When the type text contains "beitrag", the label is the type text followed
                    // by the payment-mode text. Any other type uses the text alone, and a missing
                    // type info leaves the label unchanged.
                    string zahlweise = BT_EnumToString.Zahlweise(produkt.GewuenschteZahlungsweise);
                    efiVorgabeWert.AnzeigeText = String.Format("{0} {1}", vorgabeArtInfo.Text, zahlweise);
                    return;
                }
                efiVorgabeWert.AnzeigeText = vorgabeArtInfo.Text;
            }
        }

        /// <summary>
        /// Prüfen der Vorgabe-Begrenzungen und der evtl. damit verbundenen Hinweise (Detailrechner), wenn SV-Begrenzungen des §3er 63 überschritten wurden.
        /// </summary>
        /// <param name="produkt">Produktinformationen.</param>
        /// <param name="efiVorgabeWert">EFI für den Vorgabewert.</param>
        /// <param name="vorgabewertNurAnzeigen">Vorgabewert nur anzeigen (schreibgeschützt)</param>
        private void SetzeBegrenzungNach363Vorgabe(BT_Produkt produkt, BT_ErfassungsfeldInfo<decimal?> efiVorgabeWert, bool vorgabewertNurAnzeigen)
        {
            // This upper limit applies to users with the extended-limits right.
            int intMax = 99999999;

            // Only the first target calculation is considered. If there is none, or its type is
            // not a contribution, no limits, texts or flags are set here.
            BT_VorgabeBerechnung vb = produkt.VorgabeBerechnung.FirstOrDefault();

            BT_Elementarprodukt vhp = produkt.GetHauptVersicherung();

            if (vb != null && vb.IstVorgabeArtInBeitrag())
            {
                bool pruefen = true;

                // Support funds, pension funds, pension commitments, and direct insurance with
                // multiplication or liquidation are excluded from the check.
                if (produkt.IstUnterstuetzungskasse() || produkt.IstPensionsfonds() || produkt.IstPensionszusage() ||
                    (produkt.IstDirektversicherung() &&
                     (produkt.IstVervielfaeltigung() || produkt.IstLiquidationsversicherung())))
                {
                    pruefen = false;
                }

                if (pruefen)
                {
                    // A missing payment mode is passed on as Undefiniert for the limit
                    // calculation.
                    BT_ST_Zahlungsweise zahlweise = produkt.GetZahlweise() ?? BT_ST_Zahlungsweise.Undefiniert;

                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        efiVorgabeWert.Max = intMax;
                    }
                    else
                    {
                        // Without the right, Max is four percent of the contribution ceiling for
                        // the payment mode plus the special contribution for the same mode.
                        efiVorgabeWert.Max = BerechneVierProzentBBG(zahlweise) +
                                             BT_Steuergroessen.GetSonderbeitrag(zahlweise);
                    }
                    // The error text is built from whichever Max was just set.
                    efiVorgabeWert.MaxFehlerText = "Der Wert darf " + efiVorgabeWert.Max + " € nicht übersteigen";

                    //Maximalwert für § 40b-Beitrag kann nur geprüft werden, wenn Beitrag vorhanden ist
                    decimal? vorgabeWert = BT_Vorgabewert.GetVorgabeWert(produkt, false);
                    // The hint is added only for the gross-contribution type when the current
                    // value exceeds four percent of the ceiling for the main insurance's payment
                    // mode. In that branch the read-only flag from analysis mode is not applied.
                    if (this.VorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel &&
                        vorgabeWert != null && vhp.GewuenschteZahlungsweise != null &&
                        vorgabeWert > BerechneVierProzentBBG(vhp.GewuenschteZahlungsweise.Value))
                    {
                        efiVorgabeWert.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                            BT_ST_Meldung.Fehler_Allgemein,
                            "Der steuerfeie (jedoch ggf. sozialversicherungspflichtige) Aufstockungsbetrag von 1.800 EUR p.a. kann nur genutzt werden, solange keine Beiträge für eine Versorgung nach § 40b EStG pauschal versteuert werden."));
                    }
                    else if (vorgabewertNurAnzeigen)
                    {
                        efiVorgabeWert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }
            }
        }

        /// <summary>
        /// Setzt den Standardwert für den Vorgabewert.
        /// </summary>
        /// <param name="produkt">Produktinformationen.</param>
        /// <param name="efiVorgabeWert">EFI für den Vorgabewert.</param>
        private void SetzeStandardwertVorgabe(BT_Produkt produkt, BT_ErfassungsfeldInfo<decimal?> efiVorgabeWert)
        {
            BT_Elementarprodukt vhp = produkt.GetHauptVersicherung();

            //Versicherungsschutz-Voreinstellungen haben Vorrang
            string voreinstellungenZahlweise = null;
            // Presets from the insurance-protection defaults win only if their payment mode string
            // equals the main insurance's payment mode. In that case the preset value for the
            // field's key becomes the standard, without clamping to Max or Min.
            if (VoreinstellungsInfos != null)
            {
                voreinstellungenZahlweise = VoreinstellungsInfos.GetWertAusVersicherungsschutz<string>("Zahlweise");
            }

            string vorgabenZahlweise = null;
            if (vhp != null && vhp.GewuenschteZahlungsweise != null)
            {
                vorgabenZahlweise = vhp.GewuenschteZahlungsweise.Value.ToString();
            }

            if (!string.IsNullOrWhiteSpace(voreinstellungenZahlweise)
                    && vorgabenZahlweise == voreinstellungenZahlweise)
            {
                efiVorgabeWert.StandardWert = VoreinstellungsInfos.GetWertAusVersicherungsschutz<decimal?>(efiVorgabeWert.Schluessel);
                return;
            }

            //Vorbelegung haben WE-Daten Vorrang (aus WE-Kunde ermittelt)
            decimal? vorbelegung = BT_Vorgabewert.GetVorgabeWert(produkt, true);
            if (vorbelegung != null)
            {
                if (vorbelegung > efiVorgabeWert.Max)
                {
                    efiVorgabeWert.StandardWert = efiVorgabeWert.Max;
                    return;
                }
                if (vorbelegung < efiVorgabeWert.Min)
                {
                    efiVorgabeWert.StandardWert = efiVorgabeWert.Min;
                    return;
                }
            }
            else
            {
                efiVorgabeWert.StandardWert = null;
            }
        }

        private void SetzeVervielfaeltigungVorgabe(BT_Produkt produkt, BT_ErfassungsfeldInfo<decimal?> efiVorgabeWert)
        {
            // The value is the lesser of the severance payment and the maximum multiplication
            // amount, except that a zero payment takes the maximum. Example: maximum 8000 with
            // payment 10000 gives 8000, payment 5000 gives 5000, and payment 0 gives 8000.
            BT_Person person = VersichertePerson;
            decimal wert = 0;
            decimal abfindungsbetrag = person.GetAbfindung();
            decimal vervbetrBBGRente = BT_BAV.BerechneMaxVervielfaeltigungsBetrag(produkt, person);

            if (abfindungsbetrag > vervbetrBBGRente || abfindungsbetrag == 0m)
            {
                wert = vervbetrBBGRente;
            }
            else if (abfindungsbetrag <= vervbetrBBGRente)
            {
                wert = abfindungsbetrag;
            }

            efiVorgabeWert.Wert = wert;

            // When both texts apply, the text for a zero maximum replaces the missing-payment text
            // because it is assigned later.
            if (abfindungsbetrag <= 0m && wert == 0m)
            {
                efiVorgabeWert.MaxFehlerText = Resource.FehlerAbfindungsbetragFehlt;
            }
            if (vervbetrBBGRente == 0)
            {
                efiVorgabeWert.MaxFehlerText = Resource.FehlerBerechnungVervielfaeltigung;
            }

            BT_VorgabeArtInfo vorgabeArtInfo = BT_VorgabeArtInfo.Create(produkt);
            // If the product's type is the maximum multiplication amount, the computed value is
            // also the maximum. The field is then read-only and its value is written back
            // immediately. Otherwise Max is the full multiplication amount, so the user may enter
            // up to it.
            if (vorgabeArtInfo != null && vorgabeArtInfo.Schluessel
                == BT_VorgabeArtInfo.MaxVervielfaeltigunsbetrag.Schluessel)
            {
                efiVorgabeWert.Max = wert;
                efiVorgabeWert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                SetWertVersicherungsschutz(efiVorgabeWert);
            }
            else
            {
                efiVorgabeWert.Max = vervbetrBBGRente;
            }
        }

        private void AddVorgabeNpkMitarbeiter(BT_ErfassungsfeldInfo gruppeEfi)
        {
            // Salary conversion gets only a plain gross-contribution field. Mixed financing gets
            // salary, conversion percentage, employer target type and employer percentage. Any
            // other product gets no field.
            BT_Produkt bav = BavProdukt();
            if (bav.IstEntgeltumwandlungBav())
            {
                new BT_ErfassungsfeldInfo<decimal?>("Bruttobeitrag", "Bruttobeitrag").AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                return;
            }

            if (bav.IstMischfinanzierteBav())
            {
                //Monatsgehalt
                BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("Bruttomonatsgehalt", "Versorgungsfähiges Bruttomonatsgehalt").AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                //Umwandlungsprozentsatz
                List<BT_AuswahlEintrag<string>> auswahlListe = BT_UmwandlungsprozentsatzInfo.Liste();
                BT_ErfassungsfeldInfo<string> efiUmwandlungsprozentsatz = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("Umwandlungsprozentsatz", "Umwandlungsprozentsatz", auswahlListe);
                // The conversion percentage defaults to the first entry of its choice list.
                efiUmwandlungsprozentsatz.StandardWert = auswahlListe.First().Schluessel;
                efiUmwandlungsprozentsatz.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                List<BT_AuswahlEintrag<string>> agVorgabeArtenListe = BT_AgBeitragInfo.ListeProdukt(bav, false);
                BT_ErfassungsfeldInfo<string> efiAg = BT_ErfassungsfeldFabrik.InfoComboBox("AnalyseNeuAGVorgabeArt", "Vorgabe Arbeitgeber-Beitrag", agVorgabeArtenListe);
                // The employer target type is displayed read-only; its choices come from the
                // product.
                efiAg.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                efiAg.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                //Vorschlagswert wg. DVG-Ebene (redundante Infos) holen
                BT_UmwandlungsprozentsatzInfo umwandlung = BT_UmwandlungsprozentsatzInfo.Create(bav);
                BT_ErfassungsfeldInfo<decimal?> efiUmwandlungsprozentwert
                    = BT_ErfassungsfeldFabrik.InfoDecimal("ArbeitgeberProzentsatz", "Arbeitgeber-Beitrag in Prozent vom AN-Beitrag ggfs. inkl. VWL");
                efiUmwandlungsprozentwert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                // The read-only employer percentage is prefilled from the product's conversion
                // info and written to the store before attaching. Without that info it stays
                // empty.
                if (umwandlung != null)
                {
                    efiUmwandlungsprozentwert.Wert = umwandlung.Prozentwert;
                    SetWertVersicherungsschutz(efiUmwandlungsprozentwert);
                }
                efiUmwandlungsprozentwert.AddTo(gruppeEfi, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
            }
        }

        private void AddEfiLvBeginn(BT_Produkt produkt, BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo<DateTime?> efi = BLLebenOF.GetVersicherungsbeginnEFI(produkt);
            // The preset start date comes from the main insurance and is one month later for
            // pension-fund employees. A preset earlier than the field minimum is replaced by that
            // minimum before attaching.
            DateTime vorbelegung = GetVorbelegungVersicherungsbeginn(produkt.GetHauptVersicherung());
            if (produkt.IstPensionskasseMitarbeiter())
            {
                vorbelegung = vorbelegung.AddMonths(1);
            }

            if (efi.Min != null && vorbelegung < efi.Min)
            {
                vorbelegung = efi.Min.Value;
            }

            efi.AddTo(gruppe, GetWertVersicherungsschutz, vorbelegung, SetWertVersicherungsschutz, false);
        }

        #endregion //BL-Methoden
    }
}
