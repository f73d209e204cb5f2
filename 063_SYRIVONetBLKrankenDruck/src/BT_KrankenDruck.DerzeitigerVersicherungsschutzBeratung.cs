/*
 * Builds the print blocks for one insured person's current-coverage section of a health-insurance
 * consultation printout, covering statutory cover, sick-day allowance, private supplementary cover
 * and, for some product types, private full and compulsory care cover. Each block pairs a template
 * key with a list of named values. Every field name ends in the person's number text, so several
 * people can share one report. Yes/no answers are carried as int? with 1 for yes, 0 for no and
 * null for unanswered. Text fields are blanked with an empty string when the matching answer is
 * no. The instance fields werteListe and varWert serve as scratch state, and werteListe is
 * replaced before each block except the fallback sick-day block.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Basis;


using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Kranken;

using SYRIVO.Net.DM.Bipro.Partner;
using PartnerDM = SYRIVO.Net.DM.Zendelio.Partner;



using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;


using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.BL.KrankenBasis;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Ableitung für die Erstellung von Druckvorlagen für den Krankenmodulwraper
    /// </summary>
    /// <remarks>
    /// Ableitungen für die Druckvorlagenerstellung von Verbundapplikationen müssen aus diesem Projekt
    /// abgeleitet werden.
    /// </remarks>
    /// <date>07.11.13</date>
    public partial class BT_KrankenDruck: KrankenBasis.BT_KrankenBasis
    {
        /// <summary>
        /// Returns three or four blocks in a fixed order: statutory (BT080), sick-day allowance
        /// (BT081), private supplementary (BT082) and, only for full, Beihilfe or care products,
        /// private full and care cover (BT083). The product decides which template variant is used,
        /// and the person supplies the values. vpNrText suffixes every field name, so "2" gives
        /// "BB_GesetzlichJN_2".
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVPDerzeitigerVersicherungsschutzBeratung(BT_KrankenProdukt krankenProdukt, BT_Person person, string nameVP, string vpNrText)
        {
            List<BT_DruckInfo> retList = new List<BT_DruckInfo>();
            // werteListe is an instance field, so this list is also handed to the BT081B001
            // fallback below unless the self-employed branch replaces it first.
            werteListe = new List<BT_DruckVarWert>() {
                new BT_DruckVarWert("Nr", vpNrText)
                , new BT_DruckVarWert("Name", nameVP)
            };

            // A null result from IstGesetzlichKrankenVersichert leaves the checkbox unanswered
            // rather than printing it as no.
            int? gesetzlichJN = null;
            if (person.IstGesetzlichKrankenVersichert() != null)
                gesetzlichJN = person.IstGesetzlichKrankenVersichert() == true ? 1 : 0;
            varWert = new BT_DruckVarWert("GesetzlichJN", gesetzlichJN)
            {
                Checkbox = true,
                FeldName = string.Format("BB_GesetzlichJN_{0}", vpNrText)
            };
            werteListe.Add(varWert);

            int? gesetzlichFamilieJN = null; //0 = NEIN, 1 = JA, 2 = Nicht beantwortet, null noValue
            // Family cover is only read when statutory cover is yes, which requires
            // GesetzlicheKrankenversicherung to be present. If statutory cover is yes but the
            // family flag is unset, the value stays null. If statutory cover is no, the value is
            // forced to 0 so the family box prints as no.
            if (gesetzlichJN == 1 && person.GesetzlicheKrankenversicherung.Familienversichert != null)
                gesetzlichFamilieJN = person.GesetzlicheKrankenversicherung.Familienversichert == true ? 1 : 0;
            else if (gesetzlichJN == 0)
                gesetzlichFamilieJN = 0;
            varWert = new BT_DruckVarWert("GesetzlichFamilieJN", gesetzlichFamilieJN)
            {
                Checkbox = true,
                FeldName = string.Format("BB_GesetzlichFamilieJN_{0}", vpNrText)
            };
            werteListe.Add(varWert);

            // There are three outcomes. Statutory no gives an empty string, statutory yes with a
            // non-blank name gives that name, and anything else, including an unanswered statutory
            // question, gives null.
            varWert = new BT_DruckVarWert("GesetzlichName", gesetzlichJN == 0 ? string.Empty : ((gesetzlichJN == 1 && !String.IsNullOrWhiteSpace(person.GesetzlicheKrankenversicherung.ZalrorixName)) ? person.GesetzlicheKrankenversicherung.ZalrorixName : null))
            {
                FeldBreite = 1190,
                FeldName = string.Format("BB_GesetzlichName_{0}", vpNrText)
            };
            werteListe.Add(varWert);

            // The contribution rate is blanked both for non-statutory persons and for
            // family-insured ones, since they have no own rate. Otherwise a rate of 14.6 prints as
            // "14.60", always with two decimals and with the current culture's separators.
            varWert = new BT_DruckVarWert("GesetzlichBeitragSatz", (gesetzlichFamilieJN == 1 || gesetzlichJN == 0) ? String.Empty : ((gesetzlichJN == 1 && person.GesetzlicheKrankenversicherung.Beitragssatz != null) ? person.GesetzlicheKrankenversicherung.Beitragssatz.Value.ToString("#,##0.00")  : null))            
            {
              FeldBreite = 1190,
              FeldName = string.Format("BB_GesetzlichBeitragSatz_{0}", vpNrText)
            };
            werteListe.Add(varWert);

            // Uses the same empty, value or null pattern as the statutory name, taking the start
            // date text as stored.
            varWert = new BT_DruckVarWert("GesetzlichSeit", gesetzlichJN == 0 ? string.Empty : ((gesetzlichJN == 1 && !String.IsNullOrWhiteSpace(person.GesetzlicheKrankenversicherung.VersichertSeit_Datum)) ? person.GesetzlicheKrankenversicherung.VersichertSeit_Datum : null))
            {
                FeldBreite = 1190,
                FeldName = string.Format("BB_GesetzlichSeit_{0}", vpNrText)
            };
            werteListe.Add(varWert);

            // The fund-change question is added only for products that are neither full nor
            // long-term care insurance. It needs a statutory answer, yes or no, and reads
            // GesetzlicheKrankenversicherung in both cases.
            if (krankenProdukt.IstVollversicherung() == false && krankenProdukt.IstPflegeversicherung() == false)//GesetzlichWechselJN auf neuem Baustein
            {
                int? wechselZalrorixJA = null;
                if(gesetzlichJN != null && person.GesetzlicheKrankenversicherung.KrankenkassenwechselAngesprochen != null)
                    wechselZalrorixJA = person.GesetzlicheKrankenversicherung.KrankenkassenwechselAngesprochen == true ? 1 : 0;
                varWert = new BT_DruckVarWert("GesetzlichWechselJN", wechselZalrorixJA)
                {
                    Checkbox = true,
                    FeldName = string.Format("BB_GesetzlichWechselJN_{0}", vpNrText)
                };
                werteListe.Add(varWert);
            }

            // Full and care products use template variant 801 and all others use 800. Both open
            // the block group that the BT081 block closes.
            if (krankenProdukt.IstVollversicherung() || krankenProdukt.IstPflegeversicherung())//neuer Baustein für Vollversicherung und Pflegeversicherung
            {
                retList.Add(new BT_DruckInfo("BT080B001", werteListe) { VariantenNrInReport = 801, Abstand = BT_BausteinAbstand.enuAbstand2mm, ErsterBausteinInGruppe=true, AnGruppeAnhaengen = true });
            }
            else
            {
                retList.Add(new BT_DruckInfo("BT080B000", werteListe) { VariantenNrInReport = 800, Abstand = BT_BausteinAbstand.enuAbstand2mm, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }


            // Self-employed persons without statutory pension or professional pension fund get the
            // sick-day allowance fields, except on care products.
            if (person.IstSelbststaendigOhneGrvVersorgungswerk() && !krankenProdukt.IstPflegeversicherung())
            {
                werteListe = new List<BT_DruckVarWert>();
                
                
                // List.Find returns the first entry whose ArtID is the sick-day allowance, or null
                // when none matches. A missing private insurance also yields null.
                var krankentagegeld = person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.Find(v => v != null && v.ArtID != null && v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld) : null; 


                // The weekly allowance field is always printed with a null value.
                varWert = new BT_DruckVarWert("GesetzlichTagegeldWoche", null)
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_GesetzlichTagegeldWoche_{0}", vpNrText)
                };
                werteListe.Add(varWert);

                // N0 formats the daily rate as whole units with group separators, so 85.4 prints
                // as "85" and 1500 prints as "1,500" under an English culture.
                varWert = new BT_DruckVarWert("GesetzlichTagessatz", krankentagegeld != null && krankentagegeld.Wert != null ? krankentagegeld.Wert.Value.ToString("N0") : null)
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_GesetzlichTagessatz_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                retList.Add(new BT_DruckInfo("BT081B000", werteListe) { VariantenNrInReport = 810, Abstand = BT_BausteinAbstand.enuAbstand1mm, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }
            else
            {
                // The fallback variant 811 closes the group using the value list that still holds
                // the statutory values, because werteListe was not replaced on this path.
                retList.Add(new BT_DruckInfo("BT081B001", werteListe) { VariantenNrInReport = 811, Abstand = BT_BausteinAbstand.enuAbstand1mm, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true });
            }

            werteListe = new List<BT_DruckVarWert>();

            int? privatZusatzJN = null; //0 = NEIN, 1 = JA, 2 = Nicht beantwortet, null noValue
            // Only whether Versichert is answered is checked, not its value. The box is then 1
            // when Vollversicherung is false and 0 when it is true or null, so an existing full
            // insurance prints the supplementary box as no.
            if (person.PrivateKrankenversicherung != null && person.PrivateKrankenversicherung.Versichert != null)
                privatZusatzJN = person.PrivateKrankenversicherung.Vollversicherung == false ? 1 : 0;
        	varWert = new BT_DruckVarWert("PrivatZusatzJN", privatZusatzJN)
            {
                Checkbox = true,
                FeldName = string.Format("BB_PrivatZusatzJN_{0}", vpNrText)
            };
            werteListe.Add(varWert);
            // Uses the same empty, name or null pattern as the statutory name. PkvName and Tarife
            // are also read by the full-cover block below.
            varWert = new BT_DruckVarWert("PrivatZusatzName", privatZusatzJN == 0 ? string.Empty : ((privatZusatzJN == 1 && !String.IsNullOrWhiteSpace(person.PrivateKrankenversicherung.PkvName)) ? person.PrivateKrankenversicherung.PkvName : null))
            {
                FeldBreite = 1190,
                FeldName = string.Format("BB_PrivatZusatzName_{0}", vpNrText)
            };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("PrivatZusatzTarife", privatZusatzJN == 0 ? string.Empty : ((privatZusatzJN == 1 && !String.IsNullOrWhiteSpace(person.PrivateKrankenversicherung.Tarife)) ? person.PrivateKrankenversicherung.Tarife : null))
            {
                FeldBreite = 1190,
                FeldName = string.Format("BB_PrivatZusatzTarife_{0}", vpNrText)
            };
            werteListe.Add(varWert);
            // The supplementary block is always added and carries no group flags.
            retList.Add(new BT_DruckInfo("BT082B000", werteListe) { VariantenNrInReport = 820, Abstand = BT_BausteinAbstand.enuAbstand1mm});
            
            // Full, Beihilfe and care products additionally get the private full and compulsory
            // care block.
            if (krankenProdukt.IstVollversicherung() || krankenProdukt.IstBeihilfe() || krankenProdukt.IstPflegeversicherung())
            {
                werteListe = new List<BT_DruckVarWert>();

                int? privatVollJN = null; //0 = NEIN, 1 = JA, 2 = Nicht beantwortet, null noValue
                // Mirrors privatZusatzJN. Vollversicherung true gives 1, and false or null gives
                // 0, so for an answered private insurance exactly one of the two boxes is checked.
                if (person.PrivateKrankenversicherung != null && person.PrivateKrankenversicherung.Versichert != null)
                    privatVollJN =  person.PrivateKrankenversicherung.Vollversicherung == true ? 1 : 0;
                varWert = new BT_DruckVarWert("PrivatVollJN", privatVollJN)
                {
                    Checkbox = true,
                    FeldName = string.Format("BB_PrivatVollJN_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("PrivatVollName", privatVollJN == 0 ? string.Empty : ((privatVollJN == 1 && !String.IsNullOrWhiteSpace(person.PrivateKrankenversicherung.PkvName)) ? person.PrivateKrankenversicherung.PkvName : null))
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_PrivatVollName_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("PrivatVollTarife", privatVollJN == 0 ? string.Empty : ((privatVollJN == 1 && !String.IsNullOrWhiteSpace(person.PrivateKrankenversicherung.Tarife)) ? person.PrivateKrankenversicherung.Tarife : null))
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_PrivatVollTarife_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("PrivatVollSeit", privatVollJN == 0 ? string.Empty : ((privatVollJN == 1 && !String.IsNullOrWhiteSpace(person.PrivateKrankenversicherung.VersichertSeit_Datum)) ? person.PrivateKrankenversicherung.VersichertSeit_Datum : null))
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_PrivatVollSeit_{0}", vpNrText)
                };
                werteListe.Add(varWert);

                int? privatePflegepflichtJN = null; //0 = NEIN, 1 = JA, 2 = Nicht beantwortet, null noValue
                // Compulsory care cover is 1 only when Versichert is true. False gives 0, and a
                // missing record or unanswered question gives null.
                if (person.PrivatePflegepflichtversicherung != null && person.PrivatePflegepflichtversicherung.Versichert != null)
                    privatePflegepflichtJN = person.PrivatePflegepflichtversicherung.Versichert == true ? 1 : 0;
                varWert = new BT_DruckVarWert("PrivatPflegepflichtJN", privatePflegepflichtJN)
                {
                    Checkbox = true,
                    FeldName = string.Format("BB_PrivatPflegepflichtJN_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("PrivatPflegepflichtName", privatePflegepflichtJN == 0 ? string.Empty : ((privatePflegepflichtJN == 1 && !String.IsNullOrWhiteSpace(person.PrivatePflegepflichtversicherung.VersichertBei)) ? person.PrivatePflegepflichtversicherung.VersichertBei : null))
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_PrivatPflegepflichtName_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("PrivatPflegepflichtSeit", privatePflegepflichtJN == 0 ? string.Empty : ((privatePflegepflichtJN == 1 && !String.IsNullOrWhiteSpace(person.PrivatePflegepflichtversicherung.VersichertSeit_Datum)) ? person.PrivatePflegepflichtversicherung.VersichertSeit_Datum : null))
                {
                    FeldBreite = 1190,
                    FeldName = string.Format("BB_PrivatPflegepflichtSeit_{0}", vpNrText)
                };
                werteListe.Add(varWert);

                // When care cover is yes, the flag is 1 for the exemption setting
                // enuSTLeistungspflichtPrivateKV, 0 for any other setting and null when unset.
                // When care cover is no or unanswered, the flag copies that 0 or null.
                int? pflegepflichtFreiJN = null;
                if (privatePflegepflichtJN == 1)
                {
                    if (person.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung != null)
                        pflegepflichtFreiJN = person.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung == PartnerDM.BT_ST_BeitragsfreiheitPflegeversicherung.enuSTLeistungspflichtPrivateKV ? 1 : 0;
                }
                else
                    pflegepflichtFreiJN = privatePflegepflichtJN;

                varWert = new BT_DruckVarWert("PrivatPflegepflichtFreiJN", pflegepflichtFreiJN)
                {
                    Checkbox = true,
                    FeldName = string.Format("BB_PrivatPflegepflichtFreiJN_{0}", vpNrText)
                };
                werteListe.Add(varWert);
                // KeineKVJN takes the same value as PrivatPflegepflichtFreiJN, so both boxes
                // always print alike.
                varWert = new BT_DruckVarWert("KeineKVJN", pflegepflichtFreiJN)
                {
                    Checkbox = true,
                    FeldName = string.Format("BB_KeineKVJN_{0}", vpNrText)
                };
                werteListe.Add(varWert);

                // Care is checked before Beihilfe, so a product that is both uses variant 832. The
                // remaining case is full insurance, which uses 830.
                if (krankenProdukt.IstPflegeversicherung())
                {
                    retList.Add(new BT_DruckInfo("BT083B002", werteListe) { VariantenNrInReport = 832, Abstand = BT_BausteinAbstand.enuAbstand1mm });
                }
                else if (krankenProdukt.IstBeihilfe())
                {
                    retList.Add(new BT_DruckInfo("BT083B001", werteListe) { VariantenNrInReport = 831, Abstand = BT_BausteinAbstand.enuAbstand1mm });
                }
                else
                {
                    retList.Add(new BT_DruckInfo("BT083B000", werteListe) { VariantenNrInReport = 830, Abstand = BT_BausteinAbstand.enuAbstand1mm });
                }
            }

            return retList;
        }
    }
}
