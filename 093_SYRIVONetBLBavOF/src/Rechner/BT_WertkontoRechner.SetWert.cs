/*
 * Copies the values of the entry form onto the value-account calculator's model: the insured
 * person, the product from BavProdukt(), the contribution building blocks in
 * Wertkonto.Ansparbaustein and the planned withdrawals in Wertkonto.GeplanteEntnahme. SetWert
 * walks the entries in list order and picks a branch by each entry's key. Most branches edit those
 * shared lists and dates in place, so order matters. A yes/no toggle creates or removes an entry
 * that a later amount, age or date field then fills in. A changed birth date or end rule also
 * recomputes the exit, product-end and withdrawal dates that depend on it. Group keys are passed
 * to dedicated helpers, to the base class, or back into SetWert for their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;
using BT_BAVProdukt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        /// <summary>
        /// Each entry is applied in the order of the list, so an entry sees every change made by
        /// earlier entries in the same call and in earlier calls.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> efis)
        {
            foreach (BT_ErfassungsfeldInfo efi in efis)
            {
                // Keys are compared exactly and case-sensitively. Keys starting with "verlaufsEfi"
                // are matched by prefix in the default branch, and any other unknown key is
                // treated as a group whose children are processed recursively.
                switch (efi.Schluessel)
                {
                    // Erfassung               
                    case "GruppeAnalyse":
                        // The analysis group is handed over whole, while the program-settings
                        // group below is applied child by child; the group entry itself carries no
                        // value there.
                        SetWertAnalyse(efi);
                        break;

                    case "GruppeProgrammeinstellungen":
                        efi.KindInfos.ForEach(x => SetWertProgrammeinstellungen(x));
                        break;


                    #region "Personendaten Versicherter"
                    case "Vorname":
                    case "Nachname":
                    case "GeschlechtVp":
                        // First name, last name and sex need nothing more than writing onto
                        // VersichertePerson. The birth date uses the same handler but is wrapped
                        // in a recalculation of dependent dates.
                        SetWertPersonObj(efi, VersichertePerson);
                        break;
                    case "GebDatVp":
                        {
                            // Both withdrawal entries are looked up before the birth date changes,
                            // because their start dates are carried over as ages and then turned
                            // back into dates.
                            BT_GeplanteEntnahme vorzeitigErfassen = this.Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                            BT_GeplanteEntnahme einmaligErfassen = this.Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);

                            // Stays null when neither withdrawal has a period, and then no
                            // withdrawal date is touched at the end.
                            int? AlterBeiVorverlegung = null;
                            // Age at the employment exit date. It is measured only after the new
                            // birth date has been written.
                            int? AlterBeiStilllegung = null;

                            BT_Person VersichertePerson1 = VersichertePerson;

                            // Only the main insurance's VorgabeRentenbeginn decides below how the
                            // exit date follows the new birth date.
                            BT_BAVProdukt produkt = BavProdukt();
                            BT_Elementarprodukt produktHaupt = produkt.GetHauptVersicherung();

                            // Early retirement takes precedence over a one-off withdrawal. Only
                            // one of them supplies the age that is carried over to the new birth
                            // date; it is taken from the old birth date.
                            if (vorzeitigErfassen != null && vorzeitigErfassen.Zeitraum != null)
                            {
                                AlterBeiVorverlegung = this.AlterBeiDatum(vorzeitigErfassen.Zeitraum.Von_DateTime);
                            }
                            else if (einmaligErfassen != null && einmaligErfassen.Zeitraum != null)
                            {
                                AlterBeiVorverlegung = this.AlterBeiDatum(einmaligErfassen.Zeitraum.Von_DateTime);
                            }

                            // The birth date is written next. Every AlterBeiDatum and
                            // DatumBeiAlter call below works from this new value.
                            SetWertPersonObj(efi, VersichertePerson);

                            // For any start rule other than the statutory one, the exit date is
                            // first reset to Rentenbeginn before its age is taken. A missing
                            // employment record is created so that the assignment has an object to
                            // write to.
                            if (produktHaupt.VorgabeRentenbeginn != BT_ST_VorgabeRentenbeginn.GesetzlicherRentenbeginn)
                            {
                                if (VersichertePerson1.Berufstaetigkeit == null)
                                {
                                    VersichertePerson1.Berufstaetigkeit = new BT_Berufstaetigkeit();
                                }
                                VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime = Rentenbeginn;
                            }

                            // Under the statutory rule with no employment record or no exit date,
                            // AlterBeiStilllegung stays null, and the exit date and product end
                            // are left as they were.
                            if (VersichertePerson1.Berufstaetigkeit != null)
                            {
                                if (VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime != null)
                                {
                                    AlterBeiStilllegung = AlterBeiDatum(VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime.Value);
                                }
                            }

                            if (AlterBeiStilllegung != null)
                            {
                                // VonBeginn sets the exit date to Rentenbeginn again.
                                // vollendetesLebensjahr moves it to the date at which the new
                                // birth date reaches the same age. Any other rule keeps the exit
                                // date set above. In every case the product end follows the exit
                                // date.
                                if (produktHaupt.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.VonBeginn)
                                {
                                    VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime = Rentenbeginn;
                                }
                                else if (produktHaupt.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr)
                                {
                                    VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime = this.DatumBeiAlter(AlterBeiStilllegung.Value);
                                }

                                produkt.Ablauf_DateTime = VersichertePerson1.Berufstaetigkeit.Betriebsaustritt_DateTime;
                            }

                            if (AlterBeiVorverlegung != null)
                            {

                                // The carried-over age is turned back into a date under the new
                                // birth date. The .Value calls below expect DatumBeiAlter to
                                // return a date here.
                                DateTime? entnahmedatum = this.DatumBeiAlter(AlterBeiVorverlegung.Value);

                                // The entry to update is chosen by presence, not by which period
                                // supplied the age. Early retirement runs from the new start to
                                // the product end, and the one-off withdrawal becomes a single
                                // day, with Von equal to Bis.
                                if (vorzeitigErfassen != null)
                                {
                                    vorzeitigErfassen.Zeitraum = new BT_Zeitraum()
                                                {
                                                    Von_DateTime = entnahmedatum.Value,
                                                    Bis_DateTime = produkt.Ablauf_DateTime
                                                };
                                }
                                else if (einmaligErfassen != null)
                                {
                                    einmaligErfassen.Zeitraum = new BT_Zeitraum()
                                             {
                                                 Von_DateTime = entnahmedatum.Value,
                                                 Bis_DateTime = entnahmedatum.Value
                                             };
                                }
                            }
                        }
                        break;
                    #endregion

                    #region "Angaben"
                    case "Finanzierungsform":
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // The nullable enum is copied before SetWertZusage runs, so after the
                            // call this local holds the previous form and produkt.BAV holds the
                            // new one. For example, a switch from Mischfinanziert to
                            // Entgeldumwandlung removes the employer payments.
                            BT_ST_Finanzierungsform? finanzierungsformNeu = produkt.BAV.Finanzierungsform;
                            this.SetWertZusage(efi); //Da neue Zusagearten auch auf das Entgeltmodell Einfluss haben
                            if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                            {
                                if (finanzierungsformNeu == BT_ST_Finanzierungsform.Mischfinanziert)
                                {
                                    // Only employer-labelled BT_Einzahlung entries are dropped
                                    // when coming from mixed funding; the employee share stays as
                                    // it was.
                                    Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                                }
                                else
                                {
                                    // Coming from any form other than mixed funding, every
                                    // building block is relabelled as an employee contribution.
                                    // Amounts and payment modes are unchanged.
                                    Wertkonto.Ansparbaustein.ForEach(x => x.Beitrag.ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                                }
                            }
                            else
                                if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                                {
                                    if (finanzierungsformNeu == BT_ST_Finanzierungsform.Mischfinanziert)
                                    {
                                        // This removal is not limited to BT_Einzahlung, so
                                        // employee-labelled building blocks of any type are
                                        // dropped.
                                        Wertkonto.Ansparbaustein.RemoveAll(x => x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                                    }
                                    else
                                    {
                                        // Coming from any form other than mixed funding, every
                                        // building block becomes an employer contribution. If the
                                        // new form is neither of the two checked here, the lists
                                        // stay untouched.
                                        Wertkonto.Ansparbaustein.ForEach(x => x.Beitrag.ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                                    }
                                }
                        }
                        break;
                    case "vertragsbeginn":
                        // Only the product start changes here. Recurring entries created later
                        // copy it, and the single premium refreshes its start whenever its amount
                        // is set, but other existing entries keep their start dates.
                        BavProdukt().Beginn_DateTime = efi.WertDatum();
                        break;
                    case "ZahlweiseMonatlichJaNein":
                        // WertBool() returning null counts as "no", the same as false.
                        if (efi.WertBool() == true)
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // Any recurring entry of the current Beitragsart is replaced, so at
                            // most one such entry exists after the add. Single premiums and
                            // entries of other kinds are kept. The new entry has no amount yet;
                            // ZahlweiseMonatlich fills it.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x.Beitrag != null && !istEinmalbeitrag(x.Beitrag) && x.Beitrag.ArtID == Beitragsart);
                            Wertkonto.Ansparbaustein.Add(new BT_Einzahlung
                            {
                                Beitrag = new BT_Beitrag
                                {
                                    Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                                    Beginn_DateTime = produkt.Beginn_DateTime,
                                    Ablauf_DateTime = Beitragszahlungsende,
                                    ArtID = Beitragsart
                                }
                            });

                            // The product's own payment mode is kept in step with the new entry
                            // through SetZahlweise.
                            BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Monatlich_8);
                        }
                        else
                        {
                            // Only monthly entries of the current kind are removed. The cast
                            // cannot fail, because && evaluates the is-test first.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && ((BT_Einzahlung)x).Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && x.Beitrag.ArtID == Beitragsart);
                            // With a single premium left, the product falls back to yearly and
                            // every remaining building block takes the current Beitragsart. ToList
                            // is needed because ForEach exists on List<T>, not on the IEnumerable
                            // that Select returns.
                            if (HatEinmalbeitrag)
                            {
                                BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(BavProdukt(), BT_ST_Zahlungsweise.Jaehrlich_1);
                                Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList().ForEach(x => x.ArtID = Beitragsart);
                            }
                        }
                        break;
                    case "ZahlweiseViertelJaNein":
                        if (efi.WertBool() == true)
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // Same replacement as in the monthly case, but with the quarterly
                            // mode.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x.Beitrag != null && !istEinmalbeitrag(x.Beitrag) && x.Beitrag.ArtID == Beitragsart);
                            Wertkonto.Ansparbaustein.Add(new BT_Einzahlung
                            {
                                Beitrag = new BT_Beitrag
                                {
                                    Zahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4,
                                    Beginn_DateTime = produkt.Beginn_DateTime,
                                    Ablauf_DateTime = Beitragszahlungsende,
                                    ArtID = Beitragsart
                                }
                            });

                            BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Vierteljaehrlich_4);
                            // Choosing a quarterly mode also turns off the single-premium input
                            // flag.
                            Einmalbeitragseingabe = false;
                        }
                        else
                        {
                            // Removes only quarterly entries of the current kind; the fallback
                            // below matches the monthly case.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && ((BT_Einzahlung)x).Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && x.Beitrag.ArtID == Beitragsart);
                            if (HatEinmalbeitrag)
                            {
                                BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(BavProdukt(), BT_ST_Zahlungsweise.Jaehrlich_1);
                                Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList().ForEach(x => x.ArtID = Beitragsart);
                            }
                        }
                        break;
                    case "ZahlweiseHalbJaNein":
                        if (efi.WertBool() == true)
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // Same replacement again, this time with the half-yearly mode.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x.Beitrag != null && !istEinmalbeitrag(x.Beitrag) && x.Beitrag.ArtID == Beitragsart);
                            Wertkonto.Ansparbaustein.Add(new BT_Einzahlung
                            {
                                Beitrag = new BT_Beitrag
                                {
                                    Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2,
                                    Beginn_DateTime = produkt.Beginn_DateTime,
                                    Ablauf_DateTime = Beitragszahlungsende,
                                    ArtID = Beitragsart
                                }
                            });

                            BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Halbjaehrlich_2);
                            // As in the quarterly case, the single-premium input flag is turned
                            // off.
                            Einmalbeitragseingabe = false;
                        }
                        else
                        {
                            // Removes only half-yearly entries of the current kind; the fallback
                            // below matches the monthly case.
                            Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && ((BT_Einzahlung)x).Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 && x.Beitrag.ArtID == Beitragsart);
                            if (HatEinmalbeitrag)
                            {
                                BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(BavProdukt(), BT_ST_Zahlungsweise.Jaehrlich_1);
                                Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList().ForEach(x => x.ArtID = Beitragsart);
                            }

                        }
                        break;
                    case "ZahlweiseJaehrlichJaNein":
                        if (efi.WertBool() == true)
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // Unlike the other modes, this removes every non-single entry
                            // regardless of ArtID, employer contributions included, before the
                            // yearly entry is added.
                            Wertkonto.Ansparbaustein.RemoveAll(x => !istEinmalbeitrag(x.Beitrag));
                            Wertkonto.Ansparbaustein.Add(new BT_Einzahlung
                            {
                                Beitrag = new BT_Beitrag
                                {
                                    Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1,
                                    Beginn_DateTime = produkt.Beginn_DateTime,
                                    Ablauf_DateTime = Beitragszahlungsende,
                                    ArtID = Beitragsart
                                }
                            });
                            BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Jaehrlich_1);

                            // Every contribution held directly on the product is also set to
                            // yearly, not only the product mode set by SetZahlweise.
                            produkt.Beitrag.ForEach(x => x.Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1);
                        }
                        else
                        {
                            // Switching yearly off removes recurring entries of the current kind.
                            // Any remaining Zuzahlung entries are then relabelled as Beitragsart;
                            // for example, a top-up entry becomes the regular single premium of
                            // that kind.
                            Wertkonto.Ansparbaustein.RemoveAll(x => !istEinmalbeitrag(x.Beitrag) && x.Beitrag.ArtID == Beitragsart);
                            Wertkonto.Ansparbaustein.Where(x => x.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung).Select(x => x.Beitrag).ToList().ForEach(x => x.ArtID = Beitragsart);
                        }
                        break;
                    case "ZahlweiseEinmaligJaNein":
                        if (efi.WertBool() == true)
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            // Removes non-employer entries that are single premiums, quarterly or
                            // half-yearly. Monthly and yearly entries and all employer entries
                            // stay. ZahlweiseEinmalig creates a new single premium once an amount
                            // arrives.
                            Wertkonto.Ansparbaustein.RemoveAll(x => (x.Beitrag != null
                                && x.Beitrag.ArtID != BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                && (istEinmalbeitrag(x.Beitrag) || x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 || x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)));
                            Einmalbeitragseingabe = true;
                            // If only a single premium is allowed, the product mode becomes
                            // single. Otherwise it becomes yearly when every remaining entry is a
                            // single premium (All is true on an empty list), and it is left
                            // unchanged when recurring entries remain.
                            if (NurEinmalbeitragMoeglich)
                            {
                                BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Einmalig_6);
                            }
                            else
                                if (Wertkonto.Ansparbaustein.All(x => istEinmalbeitrag(x.Beitrag)))
                                {
                                    BT_ZahlweiseFinanzierungsartInfo.SetZahlweise(produkt, BT_ST_Zahlungsweise.Jaehrlich_1);
                                }
                        }
                        else
                        {
                            // Switching off removes single premiums of the current kind together
                            // with Zuzahlung entries; single premiums of other kinds remain.
                            Wertkonto.Ansparbaustein.RemoveAll(x => (istEinmalbeitrag(x.Beitrag)
                                && (x.Beitrag.ArtID == Beitragsart || x.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung)));
                            Einmalbeitragseingabe = false;
                        }
                        // In both branches, every employer contribution is set to single payment
                        // afterwards.
                        Wertkonto.Ansparbaustein.Where(x => x.Beitrag != null && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag).Select(x => x.Beitrag).ToList().
                            ForEach(x => x.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6);
                        break;
                    #endregion

                    #region "Beiträge"
                    case "ZahlweiseMonatlich":
                        {
                            // The amount lands only on an existing monthly entry of the current
                            // kind. If the toggle has not created one, earlier in this list or in
                            // an earlier call, the value is dropped without notice.
                            BT_Ansparbaustein monatlichErfassen = Wertkonto.Ansparbaustein.FirstOrDefault(x => x is BT_Einzahlung && x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && x.Beitrag.ArtID == Beitragsart);
                            if (monatlichErfassen != null)
                            {
                                monatlichErfassen.Beitrag.Betrag = efi.WertDezimal();
                            }
                        }
                        break;
                    case "ZahlweiseViertel":
                        {
                            // Same lookup for the quarterly entry; a missing entry means the
                            // amount is dropped.
                            BT_Ansparbaustein vierteljaehrlichErfassen = Wertkonto.Ansparbaustein.FirstOrDefault(x => x is BT_Einzahlung && x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && x.Beitrag.ArtID == Beitragsart);
                            if (vierteljaehrlichErfassen != null)
                            {
                                vierteljaehrlichErfassen.Beitrag.Betrag = efi.WertDezimal();
                            }
                        }
                        break;
                    case "ZahlweiseHalb":
                        {
                            // Same lookup for the half-yearly entry; a missing entry means the
                            // amount is dropped.
                            BT_Ansparbaustein halbjaehrlichErfassen = Wertkonto.Ansparbaustein.FirstOrDefault(x => x is BT_Einzahlung && x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 && x.Beitrag.ArtID == Beitragsart);
                            if (halbjaehrlichErfassen != null)
                            {
                                halbjaehrlichErfassen.Beitrag.Betrag = efi.WertDezimal();
                            }
                        }
                        break;
                    case "ZahlweiseJaehrlich":
                        {
                            // The yearly amount goes through the Jahresbeitrag property instead of
                            // a search here; a null result drops the value.
                            BT_Ansparbaustein jaehrlichErfassen = Jahresbeitrag;
                            if (jaehrlichErfassen != null)
                            {
                                jaehrlichErfassen.Beitrag.Betrag = efi.WertDezimal();
                            }
                        }
                        break;
                    case "ZahlweiseEinmalig":
                        {
                            decimal? decBetrag1 = efi.WertDezimal();
                            // An empty amount removes every single-premium payment, of any
                            // contribution kind. A value either updates the existing one or
                            // creates one.
                            if (decBetrag1 != null)
                            {
                                BT_Ansparbaustein einmaligErfassen = Einmalbeitrag;
                                if (einmaligErfassen == null)
                                {
                                    // The assignment expression yields the new object, so the
                                    // local and the list refer to the same entry that is filled in
                                    // below.
                                    Wertkonto.Ansparbaustein.Add(einmaligErfassen = new BT_Einzahlung()
                                                       { Beitrag = erzeugeEinmalbeitrag() }
                                    );
                                }
                                einmaligErfassen.Beitrag.Betrag = efi.WertDezimal();
                                // The start is refreshed on every amount so that it follows a
                                // changed contract start. The end is set only while empty, so an
                                // end already stored is kept.
                                einmaligErfassen.Beitrag.Beginn_DateTime = BavProdukt().Beginn_DateTime;
                                if (einmaligErfassen.Beitrag.Ablauf_DateTime == null)
                                {
                                    einmaligErfassen.Beitrag.Ablauf_DateTime = Beitragszahlungsende;
                                }
                            }
                            else
                            {
                                Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && istEinmalbeitrag(x.Beitrag));
                            }
                        }
                        break;

                    case "ueberstundenJaehrlich":
                        // The second argument is false for the yearly keys and true for the
                        // one-off keys; urlaubstage follows the same pattern.
                        SetUeberstunden(efi.WertDezimal(), false);
                        break;
                    case "urlaubstageJaehrlich":
                        SetUrlaub(efi.WertDezimal(), false);
                        break;
                    case "ueberstundenEinmalig":
                        SetUeberstunden(efi.WertDezimal(), true);
                        break;
                    case "urlaubstageEinmalig":
                        SetUrlaub(efi.WertDezimal(), true);
                        break;


                    #endregion

                    #region "Vorberechnung"
                    case "aktGehalt":
                        {
                            // Without an income object the salary value is dropped; the growth and
                            // hours fields behave the same way.
                            BT_Einkommen einkommen = Einkommen;
                            if (einkommen != null)
                            {
                                einkommen.Bruttomonatseinkommen = efi.WertDezimal();
                            }
                        }
                        break;
                    case "gehaltsentwicklung":
                        {
                            BT_Einkommen einkommen = Einkommen;
                            if (einkommen != null)
                            {
                                einkommen.Gehaltsentwicklung = efi.WertDezimal();
                            }
                        }
                        break;
                    case "arbeitszeit":
                        {
                            BT_Einkommen einkommen = Einkommen;
                            if (einkommen != null)
                            {
                                einkommen.Wochenstunden = efi.WertDezimal();
                            }
                            // This runs after the hours are stored, whether or not an income
                            // object exists.
                            UeberstundenUrlaubWertAktualisieren();
                        }
                        break;
                    case "AnalyseKVArt":
                    case "AnalyseKrankenKasse":
                    case "ZalrorixZusatzBeitragListe":
                        // The three health-insurance fields share one handler that receives the
                        // entry unchanged.
                        SetWertAnalyseEinkommen(efi);
                        break;
                    #endregion

                    #region "Tarif"
                    case "tarif":
                        {
                            string tarifSchluessel = efi.WertText();
                            // The tariff is first written onto the product, with null as the third
                            // argument, and then AnpassungenAnTarif gets the same key. It
                            // therefore works on a product that already carries the new tariff.
                            BT_TarifAuspraegungInfo.FuelleBipro(tarifSchluessel, BavProdukt(), null);
                            AnpassungenAnTarif(tarifSchluessel);
                        }
                        break;
                    case "tarifstufe":
                        BT_TarifstufeInfo.FuelleBipro(efi.WertText(), BavProdukt());
                        break;
                    case "berechnungsvariante":
                        {
                            BT_BAVProdukt produkt = BavProdukt();
                            if (efi.WertText() == BT_VorgabeArtInfo.Ansparen.Schluessel)
                            {
                                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.Ansparen, produkt);
                                BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                                // Switching to saving clears the early-retirement period only when
                                // both a period and a percentage are set. The percentage itself is
                                // kept.
                                if (geplanteEntnahme != null && geplanteEntnahme.Zeitraum != null && geplanteEntnahme.Prozent != null)
                                {
                                    geplanteEntnahme.Zeitraum = null;
                                }
                            }
                            else if (efi.WertText() == BT_VorgabeArtInfo.Entnahme.Schluessel)
                            {
                                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.Entnahme, produkt);
                                // Switching to withdrawal drops every holiday and overtime
                                // building block, whatever its payment mode.
                                Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Urlaub || x is BT_Ueberstunden);
                            }
                            else
                            {
                                // Any other key passes a null typed as BT_VorgabeArtInfo.
                                BT_VorgabeArtInfo.FuelleBipro((BT_VorgabeArtInfo)null, produkt);
                            }
                        }
                        break;
                    case "arbeitgeberBeitrag":
                        EinzahlungArbeitgeber = efi.WertDezimal();
                        break;
                    case "abgekBZDJaNein":
                        // A null toggle counts as "no", and switching off also clears the stored
                        // duration.
                        BeitragszahldauerGewuenscht = efi.WertBool() == true;
                        if (!BeitragszahldauerGewuenscht)
                        {
                            Beitragszahldauer = null;
                        }
                        break;
                    case "abgekBZDJahre":
                        {
                            // Years and months are separate fields, and each entry keeps the other
                            // part. For example, 5 years 6 months followed by a years entry of 8
                            // gives 8 years 6 months. A new object is assigned through the
                            // property rather than editing the old one.
                            BT_Dauer bisherigeDauer = Beitragszahldauer;
                            BT_Dauer dauer = new BT_Dauer() { LaufzeitJahre = efi.WertZahl() };
                            if (bisherigeDauer != null)
                            {
                                dauer.LaufzeitMonate = bisherigeDauer.LaufzeitMonate;
                            }
                            Beitragszahldauer = dauer;
                        }
                        break;
                    case "abgekBZDMonate":
                        {
                            BT_Dauer bisherigeDauer = Beitragszahldauer;
                            // Mirror of the years case: the months change, and the years come from
                            // the previous duration when there is one.
                            BT_Dauer dauer = new BT_Dauer() { LaufzeitMonate = efi.WertZahl() };
                            if (bisherigeDauer != null)
                            {
                                dauer.LaufzeitJahre = bisherigeDauer.LaufzeitJahre;
                            }
                            Beitragszahldauer = dauer;
                        }
                        break;
                    #endregion

                    #region "Entnahmewerte"
                    case "vorzRuheEntnahme":
                        {
                            // The percentage is stored only when vorzRuheJaNein has already
                            // created the entry.
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                            if (geplanteEntnahme != null)
                            {
                                geplanteEntnahme.Prozent = efi.WertZahl();
                            }
                        }
                        break;

                    case "vorzRuheAlter":
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                            if (geplanteEntnahme != null)
                            {
                                int? alter = efi.WertZahl();
                                if (alter != null)
                                {
                                    // Under VonBeginn the period ends at Rentenbeginn; otherwise
                                    // it ends at the employment exit date, which needs
                                    // Berufstaetigkeit to be set.
                                    if (BavProdukt().GetHauptVersicherung().VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.VonBeginn)
                                    {
                                        geplanteEntnahme.Zeitraum = new BT_Zeitraum()
                                        {
                                            Von_DateTime = DatumBeiAlter(alter.Value),
                                            Bis_DateTime = Rentenbeginn
                                        };
                                    }
                                    else
                                    {
                                        geplanteEntnahme.Zeitraum = new BT_Zeitraum()
                                        {
                                            Von_DateTime = DatumBeiAlter(alter.Value),
                                            Bis_DateTime = VersichertePerson.Berufstaetigkeit.Betriebsaustritt_DateTime
                                        };
                                    }
                                
                                
                                    BT_BAVProdukt produkt = BavProdukt();
                                    // A start before the product start is clamped to it. For
                                    // example, a start of 2024-07-01 with the product beginning
                                    // 2025-01-01 becomes 2025-01-01.
                                    if (BT_DMErweiterungen.liegtZeitlichVor(geplanteEntnahme.Zeitraum.Von_DateTime, produkt.Beginn_DateTime) == true)
                                    {
                                        geplanteEntnahme.Zeitraum.Von_DateTime = produkt.Beginn_DateTime;
                                    }
                                }
                            }
                        }
                        break;
                    case "vorzRuheAuswahl":
                        // The selected kind of early retirement is written straight onto the
                        // Wertkonto.
                        BT_VorzeitigerRuhestandArtInfo.FuelleBipro(efi.WertText(), this.Wertkonto);
                        break;
                    case "einmaligeEntnahmeAlter":
                        {
                            BT_GeplanteEntnahme einmaligeEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                            if (einmaligeEntnahme != null)
                            {
                                int? vollendetesLebensjahr = efi.WertZahl();
                                if (vollendetesLebensjahr != null)
                                {
                                    // The one-off withdrawal is a single day. If DatumBeiAlter
                                    // gives no date, the existing period stays unchanged.
                                    DateTime? dt = DatumBeiAlter(vollendetesLebensjahr.Value);
                                    if (dt != null)
                                    {
                                        einmaligeEntnahme.Zeitraum = new BT_Zeitraum()
                                                    { 
                                                      Von_DateTime = dt.Value,
                                                      Bis_DateTime = dt.Value };
                                    }
                                }
                            }
                        }
                        break;
                    case "vorzRuheJaNein":
                        // Early retirement and the one-off withdrawal exclude each other: enabling
                        // one adds it if it is missing and removes the other. This keeps the
                        // birth-date handling from finding both.
                        if (efi.WertBool() == true)
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                            if (geplanteEntnahme == null)
                            {
                                Wertkonto.GeplanteEntnahme.Add(new BT_GeplanteEntnahme()
                                {
                                    ArtID = BT_ST_EntnahmeArt.VorzeitigerRuhestand
                                });
                            }
                            Wertkonto.GeplanteEntnahme.RemoveAll(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                        }
                        else
                        {
                            Wertkonto.GeplanteEntnahme.RemoveAll(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                        }
                        break;
                    case "stoerfallJaNein":
                        // Mirror of the early-retirement toggle, with the two kinds swapped.
                        if (efi.WertBool() == true)
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                            if (geplanteEntnahme == null)
                            {
                                Wertkonto.GeplanteEntnahme.Add(new BT_GeplanteEntnahme()
                                {
                                    ArtID = BT_ST_EntnahmeArt.Stoerfall
                                });
                            }
                            Wertkonto.GeplanteEntnahme.RemoveAll(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                        }
                        else
                        {
                            Wertkonto.GeplanteEntnahme.RemoveAll(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                        }
                        break;
                    case "stoerfallKapital":
                        {
                            BT_GeplanteEntnahme einmaligeEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                            if (einmaligeEntnahme != null)
                            {
                                // The capital amount goes only to an existing one-off withdrawal;
                                // without one it is dropped.
                                einmaligeEntnahme.Betrag = efi.WertDezimal();
                            }
                        }
                        break;
                    case "sabbaticalJaNein":
                        // The work-free period is independent of the two exclusive withdrawals and
                        // is only added or removed.
                        if (efi.WertBool() == true)
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                            if (geplanteEntnahme == null)
                            {
                                Wertkonto.GeplanteEntnahme.Add(new BT_GeplanteEntnahme()
                                {
                                    ArtID = BT_ST_EntnahmeArt.ArbeitsfreieZeit
                                });
                            }
                        }
                        else
                        {
                            Wertkonto.GeplanteEntnahme.RemoveAll(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                        }
                        break;
                    case "arbfreieZeitVon":
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                            if (geplanteEntnahme != null)
                            {
                                // The period is created on first use, so the start and end fields
                                // can arrive in either order, and each sets only its own bound.
                                if (geplanteEntnahme.Zeitraum == null)
                                {
                                    geplanteEntnahme.Zeitraum = new BT_Zeitraum();
                                }
                                geplanteEntnahme.Zeitraum.Von_DateTime = efi.WertDatum();
                            }
                        }
                        break;
                    case "arbfreieZeitBis":
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                            if (geplanteEntnahme != null)
                            {
                                if (geplanteEntnahme.Zeitraum == null)
                                {
                                    geplanteEntnahme.Zeitraum = new BT_Zeitraum();
                                }
                                geplanteEntnahme.Zeitraum.Bis_DateTime = efi.WertDatum();
                            }
                        }
                        break;
                    case "arbfreieZeitEntnahme":
                        {
                            BT_GeplanteEntnahme geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                            if (geplanteEntnahme != null)
                            {
                                // The percentage applies only to an existing work-free-period
                                // entry.
                                geplanteEntnahme.Prozent = efi.WertZahl();
                            }
                        }
                        break;

                    case "endeAktivesArbeitsverhaeltnis":
                        {
                            string endekey = efi.WertText();
                            // An unknown key is ignored entirely: the rule and the dates stay
                            // unchanged.
                            BT_RentenbeginnInfo ende = BT_RentenbeginnInfo.Alle().FirstOrDefault(x => x.Schluessel == endekey);
                            if (ende != null)
                            {
                                // The rule is stored on the main insurance before any dates
                                // change; the birth-date branch reads it later.
                                BT_RentenbeginnInfo.FuelleBipro(ende.Schluessel, BavProdukt().GetHauptVersicherung());
                                BT_Person person = VersichertePerson;

                                BT_BAVProdukt produkt = BavProdukt();

                                if (person.Berufstaetigkeit == null)
                                {
                                    person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                                }
                                if (ende.Schluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
                                {
                                    // The chained assignment runs right to left, so the exit date
                                    // and the product end both get Rentenbeginn.
                                    produkt.Ablauf_DateTime = person.Berufstaetigkeit.Betriebsaustritt_DateTime = Rentenbeginn;
                                }
                                else if (ende.Schluessel == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel)
                                {
                                    // The age is measured at the current exit date, then rebuilt
                                    // from the birth date and moved to the next first of the
                                    // month. For example, born 1965-03-15 at age 63 gives
                                    // 2028-03-15, which becomes 2028-04-01, while born 1965-03-01
                                    // stays 2028-03-01. For other rules only the stored rule
                                    // changes.
                                    int? alter = AlterBeiDatum(person.Berufstaetigkeit.Betriebsaustritt_DateTime);
                                    if (alter != null)
                                    {
                                        DateTime? geb = person.Geburtsdatum_DateTime;
                                        if (geb != null)
                                        {
                                            // AddYears turns 29 February into 28 February in a
                                            // non-leap year; the day check then moves that date to
                                            // 1 March.
                                            DateTime vollendet = person.Geburtsdatum_DateTime.Value.AddYears(alter.Value);
                                            if (vollendet.Day > 1)
                                            {
                                                vollendet = new DateTime(vollendet.Year, vollendet.Month, 1);
                                                vollendet = vollendet.AddMonths(1);
                                            }
                                            produkt.Ablauf_DateTime = person.Berufstaetigkeit.Betriebsaustritt_DateTime = vollendet;
                                        }

                                    }
                                }
                            }
                        }
                        break;
                    case "wertkontoBisAlter":
                        {
                            BT_Person person = VersichertePerson;
                            BT_BAVProdukt produkt = BavProdukt();

                            int? alter = efi.WertZahl();
                            if (alter != null)
                            {
                                if (person.Berufstaetigkeit == null)
                                {
                                    person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                                }
                                // Both the product end and the exit date take the date at which
                                // the chosen age is reached; an empty age changes nothing.
                                produkt.Ablauf_DateTime = person.Berufstaetigkeit.Betriebsaustritt_DateTime = DatumBeiAlter(alter.Value);
                            }
                        }
                        break;
                    #endregion

                    #region "Steuerung"
                    case "Beratung":
                        // Only the children of the consulting entry are passed on.
                        SetwertBeratungsbogen(efi.KindInfos);
                        break;

                    case "Angebot":
                    case "Ausgabe":
                        SetWertAngebot(efi);
                        // After the offer or output values are applied, BereinigeAntragsFragen
                        // runs on the resulting state.
                        this.BereinigeAntragsFragen();
                        break;

                    case "Antrag":
                        SetWertAntrag(efi);
                        break;

                    case "Abschluss":
                        // The closing entry skips this switch and is handled by the base class,
                        // wrapped in a one-element list.
                        base.SetWert(new List<BT_ErfassungsfeldInfo> { efi });
                        break;
                    case "GruppeButtonZeile":
                        // The flag is true only when a child keyed "ButtonBerechnen" is present,
                        // and RechnenVermeiden is reset each time the button row arrives.
                        this.BerechnenGedrueckt = efi.KindInfos.Any(x => x.Schluessel == "ButtonBerechnen");
                        this.RechnenVermeiden = false;
                        
                        break;
                    #endregion

                    default:
                        if (efi.Schluessel.StartsWith("verlaufsEfi"))
                        {
                            // The rest of the key after the prefix picks the action.
                            // "verlaufsEfiJaNein" switches the list on or off, "verlaufsEfiNeu"
                            // appends, and "verlaufsEfi2" changes or removes index 2.
                            string verlaufSchluessel = efi.Schluessel.Substring("verlaufsEfi".Length);
                            if (verlaufSchluessel == "JaNein")
                            {
                                if (efi.WertBool() == true)
                                {
                                    // Switching on always starts a new empty list, so earlier
                                    // entries are discarded.
                                    debugVerlaeufe = new List<int>();
                                }
                                else
                                {
                                    debugVerlaeufe = null;
                                }
                            }
                            else if (verlaufSchluessel == "hvVerlaeufeAusblenden")
                            {
                                // For all three hide flags, a null value counts as false.
                                this.hvVerlaeufeAusblenden = efi.WertBool() == true;
                            }
                            else if (verlaufSchluessel == "prod2VerlaeufeAusblenden")
                            {
                                this.prod2VerlaeufeAusblenden = efi.WertBool() == true;
                            }
                            else if (verlaufSchluessel == "hv2VerlaeufeAusblenden")
                            {
                                this.hv2VerlaeufeAusblenden = efi.WertBool() == true;
                            }
                            else
                            {
                                int? verlaufWert = efi.WertZahl();
                                if (verlaufSchluessel == "Neu")
                                {
                                    if (verlaufWert != null)
                                    {
                                        debugVerlaeufe.Add(verlaufWert.Value);
                                    }
                                }
                                else
                                {
                                    int index;
                                    // A suffix that is not a number is ignored.
                                    if (int.TryParse(verlaufSchluessel, out index))
                                    {
                                        if (verlaufWert != null)
                                        {
                                            // A value overwrites that position. An empty value
                                            // removes it, and the later items move down by one, so
                                            // later indices in the same pass point at the shifted
                                            // positions.
                                            debugVerlaeufe[index] = verlaufWert.Value;
                                        }
                                        else
                                        {
                                            debugVerlaeufe.RemoveAt(index);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other key is treated as a group, and its children go through the
                            // same rules.
                            SetWert(efi.KindInfos);
                        }
                        break;
                }
            }
        }
    }
}
