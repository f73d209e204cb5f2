/*
 * Builds the "Versicherungsschutz" input group for the pension comparison, which covers the
 * private, subsidy and basic pension products side by side. The single method takes the investor
 * risk profile, creates one field per option, and adds each field to the group with the shared
 * GetWertVersicherungsschutz and SetWertVersicherungsschutz accessors. It also sets the
 * KannPrivatRenteRechnen, KannZulagenRenteRechnen and KannBasisRenteRechnen flags. Where an option
 * is not offered, it clears the related values in HvPrivat. Fields that come from the three
 * calculators are renamed, filtered or merged before they are added, so that keys from different
 * products do not collide.
 */
using System;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.RentenKompass;

using SYRIVO.Net.BL.LebenOF;


using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.RentenKompassOF
{
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        /// <summary>
        /// Returns one parent field whose children are the insurance-cover inputs. The three
        /// products are changed along the way: company data, the dynamik flag, and possibly the
        /// private and basic references, which DynamikEfisHinzufuegen receives by ref.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(BT_Produkt privatProdukt, BT_Produkt basisProdukt, BT_Produkt zulagenProdukt)
        {

            // Vorbereitung Risikoprofil
            BT_ST_Risikoprofil? anlegerprofil = null;
            // The risk profile stays null if no profile info can be built for the customer. A null
            // profile is then passed on to the product-line lists, the default selection and the
            // NBL lock below.
            var infoAnlegerprofil = BT_AnlegerprofilInfo.Create(this.AnalysePartnerDatenKunde, false);
            if (infoAnlegerprofil != null)
            {
                anlegerprofil = infoAnlegerprofil.Anlegerprofil;
            }

            // This is the group container; every AddTo call below adds a child to it.
            var efi = new BT_ErfassungsfeldInfo("GruppeVersicherungsschutz", "Versicherungsschutz");

            //NLV (in der Gesellschaftsliste PRITANIX) ist standardgesellschaft und darf nicht ausgegraut werden => wird vor allem für FakeBeratung gebraucht
            if (BT_GesellschaftInfo.Create(privatProdukt) == null)
            {
                // Only the private product keeps a company it already has. The basic and subsidy
                // products are set to PRITANIX on every call.
                BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, privatProdukt);
            }
            // The basic and subsidy products are filled the same way, with no check for an
            // existing company.
            BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, basisProdukt);
            BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, zulagenProdukt);

            // The start date field is taken from the private product. If the factory returns null,
            // the null-conditional call adds no field.
            BlLebenOF.GetVersicherungsbeginnEFI(privatProdukt)?.AddTo(efi, GetWertVersicherungsschutz, SetWertVersicherungsschutz, true);

            // Versicherungsbeginn ZulagenRente
            if (this.IstRechtVorhanden(BT_Rechtezugriff.Zulagenrente_erlaubt))
            {
                // The subsidy start date field is only built when the user has the right for it.
                var efiVersicherungsbeginnZulage = BlLebenOF.GetVersicherungsbeginnEFI(zulagenProdukt);
                if (efiVersicherungsbeginnZulage != null)
                {
                    // A new text and key let this field sit next to the private start date field
                    // in the same group, without a key clash.
                    efiVersicherungsbeginnZulage.AnzeigeText = "Versicherungsbeginn ZulagenRente";
                    efiVersicherungsbeginnZulage.Schluessel = "VersicherungsbeginnRentenkompassZulagenRente";
                    efiVersicherungsbeginnZulage.AddTo(efi, GetWertVersicherungsschutz, SetWertVersicherungsschutz, true);
                }
            }

            // Zahlweise
            var cZahlweise = BT_LebenEfiFactory.ZahlweiseEfi;
            // Only payment modes with running contributions can be chosen, and monthly is the
            // default.
            cZahlweise.AuswahlListe = BT_ZahlweiseInfo.ListeLaufenderBeitrag();
            cZahlweise.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
            cZahlweise.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);

            // Pflegeoption
            var cPflegeoption = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "Pflegeoption",
                AnzeigeText = "Pflegeoption",
                PflichtFeld = true,
                UpdateNoetig = true
            };
            // This is a required nullable yes/no field. UpdateNoetig is set, as on the
            // product-line fields.
            cPflegeoption.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);

            // The choices depend on the product, the risk profile, the presets, the current user
            // and the insured person. ToList turns the result into a list, so Count and RemoveAll
            // work on it.
            var cProduktliniePrivat = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ProduktliniePrivat",
                AnzeigeText = "Produktlinie PrivatRente",
                AuswahlListe = BT_ProduktlinieInfo.ListeKompass(privatProdukt, anlegerprofil, Voreinstellungsdaten, this.AktuellerBenutzer, this.VersichertePerson).ToList(),
                PflichtFeld = false,
                UpdateNoetig = true,
            };
            // An empty list means no private tariff fits. The field is hidden, a notice is added,
            // and the private calculation is switched off.
            if (cProduktliniePrivat.AuswahlListe.Count == 0)
            {
                cProduktliniePrivat.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                BT_DMSchnittstelleErweiterungen.AddHinweis(cProduktliniePrivat, "Zur aktuellen Konstellation gibt es keinen Tarif in der PrivatRente.");
                this.KannPrivatRenteRechnen = false;
            }
            else
            {
                this.KannPrivatRenteRechnen = true;
            }
            // The default is set whether or not the list is empty, so a hidden field still carries
            // a value.
            cProduktliniePrivat.StandardWert = BT_ProduktlinieInfo.StandardauswahlAbhaengigVonRisikoprofil(privatProdukt, anlegerprofil);
            cProduktliniePrivat.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);

            // These are the guaranteed-benefit and guarantee-step fields for the private product.
            // The same two calls are made for the basic product further down.
            BlLebenOF.VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(efi, privatProdukt, this.VoreinstellungenEfiListe);
            BlLebenOF.BeitragsgarantieStufeEfiHinzufuegen(efi, privatProdukt, this.VoreinstellungenEfiListe);

            // PrivatRechner
            BT_ErfassungsfeldInfo<string> cTodesfallschutzPrivat = null;
            // Death cover is only offered when the private product allows it. Its default is
            // premium refund plus guaranteed pension period.
            if (this.TodesfallschutzErlaubt(privatProdukt))
            {
                cTodesfallschutzPrivat = BT_LebenEfiFactory.TodesfallschutzEfi(privatProdukt, false, null, null, this.AktuellerBenutzer);
                cTodesfallschutzPrivat.Schluessel = "TodesfallschutzPrivat";
                cTodesfallschutzPrivat.StandardWert = BT_TodesfallschutzInfo.BeitragsrueckgewaehrUndRentengarantiezeit.Schluessel;
                cTodesfallschutzPrivat.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                // This adds a condition built from the key of this field, a not-equal comparison
                // with its current value, and the target "Rentengarantiezeit". The flags used are:
                // hidden, no setter, not required.
                BT_DMSchnittstelleErweiterungen.AddBedingung(efi, BT_BedingungFabrik.AddKennzeichen(cTodesfallschutzPrivat.Schluessel, BT_Vergleich.Ungleich, cTodesfallschutzPrivat.Wert, "Rentengarantiezeit", BT_Kennzeichen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld));
            }

            if (this.TodesfallleistungErlaubt(privatProdukt))
            {
                BT_LebenEfiFactory.TodesfallLeistungEfi(privatProdukt).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
            }
            else
            {
                // When no death benefit is offered, HvPrivat is filled with null, so no death
                // benefit value is left behind for a field that is not shown.
                BT_TodesfallLeistungInfo.FuelleBipro(null, this.HvPrivat);
            }

            // This object is built from the private product. It decides between two options: a
            // free death benefit amount, and a death sum chosen as a step.
            var stufeHoeheTodesfallsummeAuswahl = new BT_StufeHV(privatProdukt);

            if (stufeHoeheTodesfallsummeAuswahl.HoeheTodesfallleistungErlaubt())
            {
                BT_LebenEfiFactory.HoeheTodesfallLeistungEfi(privatProdukt, this.AktuellerBenutzer, null).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
            }
            else
            {
                // The amount is only cleared when the step option is also not allowed. If one of
                // the two is offered, HvPrivat keeps its value.
                if (stufeHoeheTodesfallsummeAuswahl.StufeTodesfallsummeErlaubt() == false)
                {
                    BT_HoeheTodesfallLeistungInfo.FuelleBipro(null, this.HvPrivat);
                }
            }

            if (stufeHoeheTodesfallsummeAuswahl.StufeTodesfallsummeErlaubt())
            {
                var cTodesfallsummeStufe = BT_LebenEfiFactory.StufeTodesfallSummeEfi(privatProdukt);
                // This AddTo overload also takes the field's own default value, between the getter
                // and the setter.
                cTodesfallsummeStufe.AddTo(efi, this.GetWertVersicherungsschutz, cTodesfallsummeStufe.StandardWert, this.SetWertVersicherungsschutz, true);
            }
            else
            {
                // This mirrors the check above. When neither option is allowed, the clear call
                // runs in both branches.
                if (stufeHoeheTodesfallsummeAuswahl.HoeheTodesfallleistungErlaubt() == false)
                {
                    BT_HoeheTodesfallLeistungInfo.FuelleBipro(null, this.HvPrivat);
                }
            }

            // Gesellschaft
            BlLebenOF.GesellschaftEfiHinzufuegen(efi, privatProdukt, this.VoreinstellungenEfiListe);

            // Sperren NBL bei Rendite / Sicherheitsorientiert
            SperreAuswahlNBLBeiRenditeUndSicherheitsorientiert(efi, anlegerprofil, privatProdukt);

            // A nonzero value sends the subsidy product line into the hidden branch below. It is
            // set to 1 here.
            int zulagenRenteGesperrt = 1;

            var cProduktlinieVergleich = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ProduktlinieZulage",
                AnzeigeText = "Produktlinie ZulagenRente",
                AuswahlListe = BT_ProduktlinieInfo.ListeKompass(zulagenProdukt, anlegerprofil, Voreinstellungsdaten, this.AktuellerBenutzer, this.VersichertePerson).ToList(),
                PflichtFeld = false,
                UpdateNoetig = true
            };
            // In this branch the field is hidden, the notice "no tariffs available" is added, and
            // the subsidy calculation flag is set to false. The flag is not recalculated from the
            // list.
            if (zulagenRenteGesperrt != 0)
            {
                cProduktlinieVergleich.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                BT_DMSchnittstelleErweiterungen.AddHinweis(cProduktlinieVergleich, "Derzeit stehen keine Tarife in der ZulagenRente zur Verfügung.");
                this.KannZulagenRenteRechnen = false;
            }
            else if (!this.HatAktuellGerechnet)
            {
                if (cProduktlinieVergleich.AuswahlListe.Count == 0)
                {
                    cProduktlinieVergleich.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    BT_DMSchnittstelleErweiterungen.AddHinweis(cProduktlinieVergleich, "Zur aktuellen Konstellation gibt es keinen Tarif in der ZulagenRente.");
                    this.KannZulagenRenteRechnen = false;
                }
                else
                {
                    this.KannZulagenRenteRechnen = true;
                }
            }
            // As with the private line, the default is set even when the field is hidden.
            cProduktlinieVergleich.StandardWert = BT_ProduktlinieInfo.StandardauswahlAbhaengigVonRisikoprofil(zulagenProdukt, anlegerprofil);
            cProduktlinieVergleich.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);


            // The basic pension line follows the same pattern as the private one: its list depends
            // on the product, profile, presets, user and insured person.
            var cProduktlinieBasis = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ProduktlinieBasis",
                AnzeigeText = "Produktlinie BasisRente",
                AuswahlListe = BT_ProduktlinieInfo.ListeKompass(basisProdukt, anlegerprofil, Voreinstellungsdaten, this.AktuellerBenutzer, this.VersichertePerson).ToList(),
                PflichtFeld = false,
                UpdateNoetig = true
            };
            // An empty list hides the field, adds a notice, and turns off KannBasisRenteRechnen. A
            // non-empty list turns it on.
            if (cProduktlinieBasis.AuswahlListe.Count == 0)
            {
                cProduktlinieBasis.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                BT_DMSchnittstelleErweiterungen.AddHinweis(cProduktlinieBasis, "Zur aktuellen Konstellation gibt es keinen Tarif in der BasisRente.");

                this.KannBasisRenteRechnen = false;
            }
            else
            {
                this.KannBasisRenteRechnen = true;
            }
            cProduktlinieBasis.StandardWert = BT_ProduktlinieInfo.StandardauswahlAbhaengigVonRisikoprofil(basisProdukt, anlegerprofil);
            cProduktlinieBasis.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);

            BlLebenOF.VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(efi, basisProdukt, this.VoreinstellungenEfiListe);
            BlLebenOF.BeitragsgarantieStufeEfiHinzufuegen(efi, basisProdukt, this.VoreinstellungenEfiListe);

            // BasisRechner
            // Todesfallschutzoption von der BasisProduktlinie abhaengig
            if (this.TodesfallschutzErlaubt(basisProdukt))
            {
                // The choices for basic death cover depend on the basic product and the current
                // user.
                var cTodesfallschutzBasisRente = BT_LebenEfiFactory.TodesfallschutzBasisRenteEfi;
                cTodesfallschutzBasisRente.AuswahlListe = BT_TodesfallschutzBasisRente.Liste(basisProdukt, this.AktuellerBenutzer).ToList();
                cTodesfallschutzBasisRente.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                // This condition has the same form as the private one: a value other than the
                // current one hides the "Rentengarantiezeit" field and removes its setter and its
                // required flag.
                BT_DMSchnittstelleErweiterungen.AddBedingung(efi, BT_BedingungFabrik.AddKennzeichen(cTodesfallschutzBasisRente.Schluessel, BT_Vergleich.Ungleich, cTodesfallschutzBasisRente.Wert, "Rentengarantiezeit", BT_Kennzeichen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld));
            }

            // Each calculator supplies its own guaranteed-period field. A null result means that
            // product offers no guaranteed period.
            var efiRentengarantiezeitPrivat = PrivatRechner.GetRentengarantiezeitEfi(privatProdukt, null);
            var efiRentengarantiezeitZulagen = ZulagenRechner.GetRentengarantiezeitEfi(zulagenProdukt, null);
            var efiRentengarantiezeitBasis = BasisRechner.GetRentengarantiezeitEfi(basisProdukt, null);

            // Ermittlung Maxima (nicht vorliegende Ergebnisse wie Privat bei RuerupRente, werden aussortiert)
            int?[] maxliste = new int?[3];
            if (efiRentengarantiezeitPrivat != null)
            {
                // A slot stays null when its product has no field. A slot also stays null when the
                // field's Max is null.
                maxliste[0] = efiRentengarantiezeitPrivat.Max;
            }
            if (efiRentengarantiezeitZulagen != null)
            {
                maxliste[1] = efiRentengarantiezeitZulagen.Max;
            }
            if (efiRentengarantiezeitBasis != null)
            {
                maxliste[2] = efiRentengarantiezeitBasis.Max;
            }

            // Minimum über alle vorliegenden Produkte
            var efiRentengarantiezeit = BT_LebenEfiFactory.RentengarantiezeitEfi;
            // The default value comes from the presets, looked up by the field's own key.
            efiRentengarantiezeit.StandardWert = GetWertVoreinstellung<int?>(efiRentengarantiezeit.Schluessel);
            // The upper limit is the smallest maximum among the products. For example, private 20,
            // subsidy null and basic 10 give Max 10. If all slots are null, the Max from the
            // factory stays.
            if (maxliste.Any(x => x.HasValue))
            {
                // Where filters out nulls, and Min then picks the lowest remaining value.
                efiRentengarantiezeit.Max = maxliste.Where(x => x.HasValue).Min();
            }

            // EFI einbauen
            efiRentengarantiezeit.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);

            // EFI unsichtbar machen, wenn eines der Produkte keine Rentengarantiezeit liefert
            if (efiRentengarantiezeitPrivat == null || efiRentengarantiezeitZulagen == null || efiRentengarantiezeitBasis == null)
            {
                // After the field has been added, it is set to 0 and hidden if even one product
                // has no guaranteed period. In the example above, subsidy null leads to this.
                efiRentengarantiezeit.StandardWert = 0;
                efiRentengarantiezeit.Wert = 0;
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(efiRentengarantiezeit);
            }

            // Dynamikübersteuerungen
            zulagenProdukt.DynamikAusVoreinstellungen = privatProdukt.DynamikAusVoreinstellungen;
            // All three products now share the private product's dynamik preset, before any
            // dynamik fields are built.
            basisProdukt.DynamikAusVoreinstellungen = privatProdukt.DynamikAusVoreinstellungen;

            // Private
            var dynamikEfiKindInfos = new BT_ErfassungsfeldInfo();
            // The dynamik fields are first collected in a separate container instead of the group,
            // so they can be renamed and filtered before they are added.
            PrivatRechner.DynamikEfisHinzufuegen(dynamikEfiKindInfos, ref privatProdukt, null, false);
            // DynamikEndalter Spezialbehandlung
            var dynamikEndalterPrivat = dynamikEfiKindInfos.KindInfos.FirstOrDefault((efi1) => efi1.Schluessel == "DynamikEndAlter") as BT_ErfassungsfeldInfo<int?>;
            if (dynamikEndalterPrivat != null)
            {
                dynamikEndalterPrivat.AnzeigeText = "Dynamik zur PrivatRente bis zum Alter";
                dynamikEndalterPrivat.Schluessel = "DynamikEndalterKompassPrivat";								// Anderer Schluessel

                // If the end-age range is empty, for example Max 60 and Min 65, no dynamik end age
                // can be chosen. The lifted comparison is also false when either bound is null.
                if (dynamikEndalterPrivat.Max < dynamikEndalterPrivat.Min && dynamikEndalterPrivat.Max.HasValue && dynamikEndalterPrivat.Min.HasValue)
                {
                    /* Wenn Max < Min, bleibt nur die Auswahl 'keine Dynamik' stehen. */

                    var dynamik = dynamikEfiKindInfos.KindInfos.FirstOrDefault((efi1) => efi1.Schluessel == "Dynamik") as BT_ErfassungsfeldInfo<string>;

                    if (dynamik != null)
                    {
                        // Every option except "no dynamik" is removed from the choice list, and
                        // the field is then added to the group.
                        dynamik.AuswahlListe.RemoveAll(x => x.Schluessel != BT_DynamikAuswahl.KeineDynamik.Schluessel);
                        dynamik.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                    }
                }
                else
                {
                    // Dynamik
                    if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        // With inflation view turned on, percentage dynamik is the only choice
                        // left, and the percent field is made visible.
                        var dynamikAuswahl = dynamikEfiKindInfos.KindInfos.FirstOrDefault((efi1) => efi1.Schluessel == "Dynamik") as BT_ErfassungsfeldInfo<string>;
                        dynamikAuswahl.AuswahlListe.RemoveAll(x => x.Schluessel != BT_DynamikAuswahl.Prozent.Schluessel);

                        // Dynamik
                        var cDynamik2 = dynamikEfiKindInfos.KindInfos.FirstOrDefault(cEfi => cEfi.Schluessel == "DynamikProzent") as BT_ErfassungsfeldInfo<int?>;
                        if (cDynamik2 != null)
                        {
                            cDynamik2.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }

                        // The first dynamik entry of HvPrivat is used. If there is none, one is
                        // created and added.
                        var dynamik = this.HvPrivat.Dynamik.FirstOrDefault();
                        if (dynamik == null)
                        {
                            dynamik = new BT_Dynamik();
                            this.HvPrivat.Dynamik.Add(dynamik);
                        }

                        // Extrapolation is turned off when the private product has a gross-premium
                        // calculation preset in product context. Otherwise it is turned on.
                        if (privatProdukt.VorgabeBerechnung.Any(x => x.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag && x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Produkt))
                        {
                            dynamik.Hochrechnung = false;
                        }
                        else
                        {
                            dynamik.Hochrechnung = true;
                        }

                        // With inflation view, none of the dynamik child fields stays required.
                        foreach (var efi1 in dynamikEfiKindInfos.KindInfos)
                        {
                            efi1.RemoveKennzeichen(BT_Kennzeichen.Pflichtfeld);
                            efi1.RemoveKennzeichen(BT_Kennzeichen.Pflichtfeld);
                        }
                    }
                }
            }

            // AddTo is generic, so each child is cast to its concrete value type: string, int?,
            // decimal? or DateTime?.
            foreach (var efi1 in dynamikEfiKindInfos.KindInfos)
            {
                if (efi1 is BT_ErfassungsfeldInfo<string>)
                {
                    ((efi1 as BT_ErfassungsfeldInfo<string>)).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                }
                else if (efi1 is BT_ErfassungsfeldInfo<int?>)
                {
                    ((efi1 as BT_ErfassungsfeldInfo<int?>)).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                }
                else if (efi1 is BT_ErfassungsfeldInfo<decimal?>)
                {
                    ((efi1 as BT_ErfassungsfeldInfo<decimal?>)).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                }
                else if (efi1 is BT_ErfassungsfeldInfo<DateTime?>)
                {
                    ((efi1 as BT_ErfassungsfeldInfo<DateTime?>)).AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
                }
                else
                {
                    // Any other field type ends the whole group build with an exception.
                    throw new Exception("Hier fehlt noch was.");
                }
            }

            // The conditions that the calculator attached to the temporary container are copied
            // over, so they apply inside this group.
            foreach (var xx in dynamikEfiKindInfos.Bedingungen)
            {
                efi.Bedingungen.Add(xx);
            }

            // Basis
            var dynamikEfiKindInfosBasis = new BT_ErfassungsfeldInfo();
            // From the basic calculator's dynamik fields, only the end-age field is used. Its
            // other fields and conditions are not added to the group.
            BasisRechner.DynamikEfisHinzufuegen(dynamikEfiKindInfosBasis, ref basisProdukt, null, false);
            // DynamikEndalter Spezialbehandlung
            var dynamikEndalterBasis = dynamikEfiKindInfosBasis.KindInfos.FirstOrDefault((efi1) => efi1.Schluessel == "DynamikEndAlter") as BT_ErfassungsfeldInfo<int?>;
            if (dynamikEndalterBasis != null)
            {
                dynamikEndalterBasis.AnzeigeText = "Dynamik zur BasisRente bis zum Alter";
                // The new key keeps this field apart from the private end-age field, which is
                // renamed "DynamikEndalterKompassPrivat".
                dynamikEndalterBasis.Schluessel = "DynamikEndalterKompassBasis";								// Anderer Schluessel

                dynamikEndalterBasis.AddTo(efi, this.GetWertVersicherungsschutz, this.SetWertVersicherungsschutz, true);
            }

            // The group is returned with all children added, and the calculation flags have been
            // set along the way.
            return efi;
        }
    }
}
