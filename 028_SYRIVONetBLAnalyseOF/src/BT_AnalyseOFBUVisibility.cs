/*
 * Builds the entry-field trees for the livelihood-security tab of an analysis and hands the
 * entered values back to the contract setters. It covers work-capacity (BU) contracts, care
 * insurance and survivor risk insurance. Each expander method fetches and sorts its contracts,
 * builds one group per contract (or a single placeholder group when there are none), gives only
 * the last group a "Weiteren Vertrag?" field, and opens that last group. Group builders attach
 * factory fields that share one BT_Analyseparameter (person plus contract) and read their values
 * through getter callbacks such as GetWertExistenzsicherheit; the short-check mode shows fewer
 * fields. SetTabExistenzsicherheit walks the tab's child groups and dispatches each one by its
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Builds the group for one BU contract, or a placeholder group holding only the "contract
        /// present" field when vertrag is null. The group key carries buVertragIdx, so index 2
        /// gives "BedarfGrpBU2". In short-check mode it adds only the company, policy number and
        /// end fields. The full mode also adds the payout mode, start date, benefit, premium,
        /// payment frequency and note fields, plus the dread-disease fields where they apply. With
        /// pruefen set, an end date earlier than the start attaches an info message to the end
        /// field.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeArbeitskraftabsicherung(BT_BestehenderVertrag vertrag, int buVertragIdx, bool istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            // The person and contract go into one parameter object, and every field added below
            // receives it, so all getters read from the same pair.
            var person = GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter bip = new BT_Analyseparameter { Person = person, Vertrag = vertrag };
            BT_ErfassungsfeldInfo efiGrp = new BT_ErfassungsfeldInfo( String.Format ( "BedarfGrpBU{0}", buVertragIdx ));

            // The title comes from the contract cast to BT_BuVertrag, so a null contract also
            // passes null here.
            efiGrp.AnzeigeText = GetTextArtDerVersicherung(vertrag as BT_BuVertrag);
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrp, bip, GetWertBestehenderVertragObj);
            }
            else
            {
                // The insured person's name is added to the title only when a real contract
                // exists.
                efiGrp.AnzeigeText += " " + GetAnzeigenameDerPerson(person);
                // Only groups for real contracts get the AlsSchalter flag; the placeholder group
                // does not.
                efiGrp.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

                // This field is the only one in the group that also gets the setter
                // SetWertBestehenderVertragObj, so edits to the BU type are written back to the
                // contract.
                BT_AnalyseEfiFactory.VertragBuArt().AddTo(efiGrp, bip, GetWertExistenzsicherheit, SetWertBestehenderVertragObj, false);

                CreateEfiVersichertePerson(KundeAlsPerson, false, true).AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                if (istSchnellCheck == true)
                {
                    AddEfiAbfrageEvradorUndGesellschaft(efiGrp, bip);
                    BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    // The update flag and the label "Ablauf" are set on the factory's end field
                    // before AddTo, so the field is added with these settings.
                    BT_AnalyseEfiFactory.VertragBuEnde.UpdateNoetig = true;
                    BT_AnalyseEfiFactory.VertragBuEnde.AnzeigeText = "Ablauf";
                    BT_AnalyseEfiFactory.VertragBuEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBuAuszahlungsweise(vertrag).AddTo(efiGrp, bip, GetWertExistenzsicherheit, SetWertBestehenderVertragObj, false);
                    AddEfiAbfrageEvradorUndGesellschaft(efiGrp, bip);
                    BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.VertragBuEnde.UpdateNoetig = true;
                    BT_AnalyseEfiFactory.VertragBuEnde.AnzeigeText = "Ablauf";
                    BT_AnalyseEfiFactory.VertragBuEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.VertragBuWert(vertrag).AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    // The dread-disease add-on field is offered only if some benefit is of the BU,
                    // AU or EU type. Its benefit field appears only if, in addition, some benefit
                    // is itself of the DreadDisease type.
                    if (vertrag.Leistung.Any(x => (x.BuArtID == BT_ST_BuArtID.Berufsunfaehigkeit || x.BuArtID == BT_ST_BuArtID.Arbeitsunfaehigkeit || x.BuArtID == BT_ST_BuArtID.Erwerbsunfaehigkeit)))
                    {
                        BT_AnalyseEfiFactory.DreadDiseaseZusatzbaustein.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                        if (vertrag.Leistung.Any(x => x.ArtID == BT_ST_Versorgungsart.DreadDisease))
                        {
                            BT_AnalyseEfiFactory.DreadDiseassZusatzbausteinLeistung.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                        }
                    }
                    BT_AnalyseEfiFactory.Beitrag.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Notiz.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
                // A follow-up field is added in both modes, after all mode-specific fields.
                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                // Only the group the expander marks as last, or the placeholder, offers "Weiteren
                // Vertrag?".
                if (istLetzterVertrag == true)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }

                // Convert.ToDateTime turns a missing date into DateTime.MinValue, so a missing
                // start never triggers the message. A missing end is skipped. The check also runs
                // in the short form, even though that form has no start
                // field.
                if (pruefen == true && vertrag.GetLeistungTermin(BT_ST_Versorgungsart.Berufsunfaehigkeit) != null &&
                    DateTime.Compare(Convert.ToDateTime(vertrag.Beginn_DateTime), Convert.ToDateTime(vertrag.GetLeistungTermin(BT_ST_Versorgungsart.Berufsunfaehigkeit))) > 0)
                {
                    
                    //Ablaufdatum vor Beginndatum -> Meldung
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.AnalyseUnsinnigeDaten,
                        "Das Ablaufdatum muss nach dem Beginn liegen.");
                    // The message goes to the child whose key is VtrgBUEnde; FirstOrDefault
                    // returns null if no child carries that key.
                    efiGrp.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgBUEnde").AddMeldung(meldung);
                }
            }
            return efiGrp;
        }

        /// <summary>
        /// Creates the care-insurance expander with one group per care contract. The groups are
        /// sorted by CompareNummerImVersicherungscheck, and the last one in that order gets the
        /// "add another" field. With no contracts, a single null-contract group stands in and is
        /// itself treated as the last.
        /// </summary>
        private BT_ErfassungsfeldInfo GetExpanderPflegeversicherung(bool pruefen, bool istSchnellCheck)
        {
            BT_ErfassungsfeldInfo expander = new BT_ErfassungsfeldInfo("GrpPflegeversicherung", "Pflegeversicherung");

            List<BT_PkvVertrag> pflegeVertrag = GetAllePflegeVertraege();

            // Sorting happens before the last contract is taken, so "last" means last in display
            // order rather than last as fetched.
            pflegeVertrag.Sort(CompareNummerImVersicherungscheck);

            BT_BestehenderVertrag letzterVertrag = pflegeVertrag.LastOrDefault();
            if (pflegeVertrag.Count == 0)
            {
                expander.Add(GetGruppePflegeversicherung(null, true, pruefen, istSchnellCheck));
            }
            else
            {
                foreach (BT_PkvVertrag vertrag in pflegeVertrag)
                {
                    Boolean istLetzterVertrag = false;
                    // A contract is marked last when it equals the last element of the sorted list
                    // under ==. With two contracts, only the second in sorted order is marked.
                    if (letzterVertrag != null && vertrag == letzterVertrag) istLetzterVertrag = true;

                    expander.Add(GetGruppePflegeversicherung(vertrag, istLetzterVertrag, pruefen, istSchnellCheck));
                }
            }
            // Each branch adds at least one group, so the last child passed here is never null. It
            // is either the final contract group or the placeholder.
            ExpanderAufklappen(expander.KindInfos.LastOrDefault(), expander.Schluessel);  
            return expander;
        }

        /// <summary>
        /// Builds one care-insurance group. When vertrag is null, it holds just the "contract
        /// present" field. In short-check mode it shows the end date only. In full mode it shows
        /// the dates, benefits, premium and note, and checks the dates when pruefen is set.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppePflegeversicherung(BT_PkvVertrag vertrag, Boolean istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            var person = GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter bip = new BT_Analyseparameter { Person = person, Vertrag = vertrag };
            BT_ErfassungsfeldInfo efiGrp = new BT_ErfassungsfeldInfo();


            // The numbered key and the title with the person's name need the contract, its number
            // and the person. If any of these is missing, the group falls back to suffix 0, the
            // same key the empty placeholder uses.
            if (vertrag != null && vertrag.NummerImVersicherungscheck != null && person != null)
            {
                efiGrp.Schluessel = "GrpPflegeversicherung" + vertrag.NummerImVersicherungscheck;
                efiGrp.AnzeigeText = "Pflegeversicherung " + GetAnzeigenameDerPerson(person);
            }
            else
            {
                efiGrp.Schluessel = "GrpPflegeversicherung0";
                efiGrp.AnzeigeText = "Pflegeversicherung";
            }

            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrp, bip, GetWertBestehenderVertragObj);
            }
            else
            {
                efiGrp.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

                // The insured-person field reads through GetWertZukunft and then loses its Enabled
                // flag, so it is shown but cannot be edited.
                BT_ErfassungsfeldInfo<string> versichertePerson = CreateEfiVersichertePerson(KundeAlsPerson, false, true);
                versichertePerson.AddTo(efiGrp, bip, GetWertZukunft);
                versichertePerson.RemoveKennzeichen(BT_Kennzeichen.Enabled);
                AddEfiAbfrageEvradorUndGesellschaft(efiGrp, bip);
                BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                if (istSchnellCheck == true)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    // The end field is kept in a local variable so the date check below can attach
                    // its message to exactly this field.
                    BT_ErfassungsfeldInfo<DateTime?> vertragEnde = BT_AnalyseEfiFactory.VertragEnde;
                    vertragEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.PflegeMonatRente().AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Pflegetagegeld().AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.PflegeBahr.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Notiz.AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                    // The date check runs only in full mode. In short-check mode no start field
                    // exists, so no message is raised there.
                    if (pruefen == true && IstAblaufdatumVorBeginndatum(vertrag))
                    {
                        //Ablaufdatum vor Beginndatum -> Meldung
                        IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.AnalyseUnsinnigeDaten,
                            "Das Ablaufdatum muss nach dem Beginn liegen.");
                        vertragEnde.AddMeldung(meldung);
                    }
                }
                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                if (istLetzterVertrag == true)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
            }
            return efiGrp;
        }

        /// <summary>
        /// Creates the survivor-protection expander the same way as the care expander: sorted risk
        /// contracts, one group each, or a single placeholder when the list is empty. The last
        /// group is marked, and it is the one that gets opened.
        /// </summary>
        private BT_ErfassungsfeldInfo GetExpanderRisikoversicherung(bool pruefen, bool istSchnellCheck)
        {
            BT_ErfassungsfeldInfo expanderRisikoversicherung = new BT_ErfassungsfeldInfo("GrpRisikoversicherung", "Schutz für Hinterbliebene");

            List<BT_RisikoVertrag> rvs = GetAlleRisikovertraege();

            rvs.Sort(CompareNummerImVersicherungscheck);

            BT_BestehenderVertrag letzterRvVertrag = rvs.LastOrDefault();
            if (rvs.Count == 0)
            {
                expanderRisikoversicherung.Add(GetGruppeRisikoversicherung(null, true, pruefen, istSchnellCheck));
            }
            else
            {
                foreach (BT_RisikoVertrag vertrag in rvs)
                {
                    Boolean istLetzterVertrag = false;
                    // As with care contracts, only the last contract in sorted order receives the
                    // "Weiteren Vertrag?" field.
                    if (letzterRvVertrag != null && vertrag == letzterRvVertrag) istLetzterVertrag = true;

                    expanderRisikoversicherung.Add(GetGruppeRisikoversicherung(vertrag, istLetzterVertrag, pruefen, istSchnellCheck));
                }
            }
            ExpanderAufklappen(expanderRisikoversicherung.KindInfos.LastOrDefault(), expanderRisikoversicherung.Schluessel);  
            return expanderRisikoversicherung;
        }

        /// <summary>
        /// Builds one risk-insurance group. Its title combines the insurance-type text with the
        /// person's name when the contract, number and person are all present; otherwise it shows
        /// the generic title with key suffix 0. The full mode adds the start date, sum-insured type
        /// and benefit fields. Like the care group, the date check runs only in full mode.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeRisikoversicherung(BT_RisikoVertrag vertrag, Boolean istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            var person = GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter bip = new BT_Analyseparameter { Person = person, Vertrag = vertrag };
            BT_ErfassungsfeldInfo efiGrp = new BT_ErfassungsfeldInfo();


            if (vertrag != null && vertrag.NummerImVersicherungscheck != null && person != null)
            {
                efiGrp.Schluessel = "GrpRisikoversicherung" + vertrag.NummerImVersicherungscheck;
                efiGrp.AnzeigeText = GetTextArtDerVersicherung(vertrag) + " " + GetAnzeigenameDerPerson(person);
            }
            else
            {
                efiGrp.Schluessel = "GrpRisikoversicherung" + "0"; ;
                efiGrp.AnzeigeText = "Risikolebensversicherung";
            }

            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrp, bip, GetWertBestehenderVertragObj);
            }
            else
            {
                efiGrp.AddKennzeichen(BT_Kennzeichen.AlsSchalter);

                // The risk type is the one field here written back through
                // SetWertBestehenderVertragObj.
                BT_AnalyseEfiFactory.RisikoArt().AddTo(efiGrp, bip, GetWertExistenzsicherheit, SetWertBestehenderVertragObj, false);

                // The insured person is shown read-only: it is added first, and the Enabled flag
                // is removed afterwards.
                BT_ErfassungsfeldInfo<string> versichertePerson = CreateEfiVersichertePerson(KundeAlsPerson, false, true);
                versichertePerson.AddTo(efiGrp, bip, GetWertZukunft);
                versichertePerson.RemoveKennzeichen(BT_Kennzeichen.Enabled);
                AddEfiAbfrageEvradorUndGesellschaft(efiGrp, bip);
                BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                if (istSchnellCheck == true)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    // The end field is kept in a local variable so a failed date check can attach
                    // its info message to it.
                    BT_ErfassungsfeldInfo<DateTime?> vertragEnde = BT_AnalyseEfiFactory.VertragEnde;
                    vertragEnde.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.RisikoVorgabeArt.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.RisikoLeistung.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Beitrag.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                    BT_AnalyseEfiFactory.Notiz.AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                    if (pruefen == true && IstAblaufdatumVorBeginndatum(vertrag))
                    {
                        //Ablaufdatum vor Beginndatum -> Meldung
                        IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.AnalyseUnsinnigeDaten,
                            "Das Ablaufdatum muss nach dem Beginn liegen.");
                        vertragEnde.AddMeldung(meldung);
                    }
                }
                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(efiGrp, bip, GetWertExistenzsicherheit);

                if (istLetzterVertrag == true)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrp, bip, GetWertExistenzsicherheit);
                }
            }
            return efiGrp;
        }

        /// <summary>
        /// Getter callback shared by the fields of this tab. It expects bipro to be a
        /// BT_Analyseparameter; with any other object the as cast yields null and reading Person
        /// would throw.
        /// </summary>
        private object GetWertExistenzsicherheit(BT_ErfassungsfeldInfo efi, object bipro)
        {
            var bip = bipro as BT_Analyseparameter;
            var person = bip.Person;
            switch (efi.Schluessel)
            {
                // The "add another", "contract present" and old-age provision flags always start
                // as false, so their switches begin unticked.
                case "WeitereEingabe":
                case "VertragVorhanden":
                case "VorsorgeImAlter":
                    return false;

                    // Personen
                case "VersichertePerson":
                    // Here the helper is called with the person, whereas the group builders call
                    // it with the contract.
                    return GetVersichertePersonVersicherungscheck(person);
                default:
                    // Every other key is read from the existing contract through the shared
                    // contract getter.
                    return GetWertBestehenderVertragObj(efi, bip);
            }
        }


        /// <summary>
        /// Writes the entered values of the tab back by handing each child group to the setter for
        /// its section. Keys are matched exactly, and children whose key matches no case are
        /// skipped. In the button row, the "more entries" button triggers SetWertWeitereEingaben
        /// with the whole row rather than the button. The BU-Kompass switch button only sets
        /// ModulWechselButtonBuKompassGedrueckt to true; nothing in this method sets it back to
        /// false.
        /// </summary>
        public void SetTabExistenzsicherheit(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo tmp in expander.KindInfos)
            {
                switch (tmp.Schluessel)
                {
                    case "GrpHaftpflicht":
                        SetWertKompositVertraege(tmp, BT_GruppeRisikoSparte.Haftpflicht);
                        break;
                    case "GrpKrankentagegeld":
                        SetWertEfiKrankentagegeld(tmp);
                        break;
                    case "BedarfGrpBU":
                        SetWertBuVertraege(tmp);
                        break;
                    // This exact key matches the care expander built above, whose children are the
                    // numbered per-contract groups.
                    case "GrpPflegeversicherung":
                        SetWertPflegeversicherung(tmp);
                        break;
                    case "GrpRisikoversicherung":
                        SetWertRisikoversicherung(tmp);
                        break;
                    case "GruppeButtonZeile":
                        foreach (BT_ErfassungsfeldInfo button in tmp.KindInfos)
                        {
                            if (button.Schluessel == "ButtonWeitereEingaben")
                            {
                                // The row tmp is passed, not the button, together with the
                                // Existenzsicherheit analysis type.
                                SetWertWeitereEingaben(tmp, BT_ST_TeilanalyseArt.Existenzsicherheit);
                            }
                            else if (button.Schluessel == "ButtonModulBUKompassWechsel")
                            {
                                ModulWechselButtonBuKompassGedrueckt = true;
                            }
                        }
                        
                        break;
                }
            }
        }
    }
}
