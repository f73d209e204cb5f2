/*
 * Builds the entry-field trees for the RentenKompass form: one child block per child, and a
 * product section holding the provision wish, insurance cover, surplus groups and a button row.
 * Each field reads its value from a getter or from the shared ZulagenRechner. If a field has no
 * stored value, it falls back to its StandardWert and that default is written back through
 * ZulagenRechner. Hints and errors are attached to the fields as BT_Meldung objects. Before any
 * groups are built, GetProduktErfassungsfelder runs a full provision calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_VersorgungsrechnerBase = SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse;

namespace SYRIVO.Net.BL.RentenKompassOF
{
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        /// <summary>
        /// Returns the children group with one sub-group per child, built in index order from 0 up
        /// to AnzahlKinder - 1. For AnzahlKinder = 2 it produces two headers, for indices 0 and 1.
        /// With zero children only the empty group is returned.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeKinder(BT_Person kunde)
        {
            // Runs before the loop, so the calculator knows the child count before the per-index
            // calls below query or store values for child i.
            ZulagenRechner.SetAnzahlKinderFuerZulagenRechner(AnzahlKinder);

            var gruppeKinder = BT_LebenEfiFactory.GruppeKinderEFI;
            for (int i = 0; i < AnzahlKinder; i++)
            {
                var gruppeKind = BT_LebenEfiFactory.GruppeKindAlsUeberschriftEFI(i);
                gruppeKinder.Add(gruppeKind);

                var kindGebDat = GetKindGebDat(i);
                var geburtsdatumEfi = BT_BasisEfiFactory.GeburtsdatumEFI;
                if (kindGebDat != null)
                {
                    geburtsdatumEfi.Wert = kindGebDat;
                    // The age is computed from today's date. For example, a child aged 27 against
                    // a limit of 25 gets a hint only. The date is still kept, and no error is
                    // raised.
                    var aktuellesAlterKind = BT_AllgemeineFunktionen.Lebensalter((DateTime)kindGebDat);
                    if (aktuellesAlterKind > BT_Steuergroessen.MaxKindAlter())
                    {
                        geburtsdatumEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                            BT_ST_Meldung.E_Plausibilitaet, string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisMaxAlterKind, aktuellesAlterKind,
                            BT_Steuergroessen.MaxKindAlter())));
                    }
                }
                // The birth-date field is added even when no date is known, so every child block
                // has the same layout.
                gruppeKind.Add(geburtsdatumEfi);

                var KinderzulageBisAlterEFI = BT_LebenEfiFactory.KinderzulageBisAlterEFI;
                // A null result means no age limit is stored for this child. In that case the
                // field's default is shown and also written back into ZulagenDaten, so calculator
                // and form agree.
                var kindFoerdHoechstAlter = ZulagenRechner.GetKindFoerdHoechstAlter(i);
                if (kindFoerdHoechstAlter != null)
                {
                    KinderzulageBisAlterEFI.Wert = kindFoerdHoechstAlter;
                }
                else
                {
                    KinderzulageBisAlterEFI.Wert = KinderzulageBisAlterEFI.StandardWert;
                    ZulagenRechner.SetWertFuerKindEinEfi(KinderzulageBisAlterEFI, i, ZulagenDaten);
                }
                gruppeKind.Add(KinderzulageBisAlterEFI);

                // Only compared when both values exist. A child already older than the subsidy age
                // limit gets a plausibility hint on the age-limit field.
                if (kindGebDat != null && kindFoerdHoechstAlter != null)
                {
                    var aktuellesAlterKind = BT_AllgemeineFunktionen.Lebensalter((DateTime)kindGebDat);
                    if ((aktuellesAlterKind > kindFoerdHoechstAlter))
                    {
                        KinderzulageBisAlterEFI.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                            BT_ST_Meldung.E_Plausibilitaet, string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisKindGebDatGroesserFoerderung, aktuellesAlterKind,
                            kindFoerdHoechstAlter)));
                    }
                }

                // The assignment field is always created and defaulted, even for customers who
                // will not see it. This way the default is still stored through
                // SetWertFuerKindEinEfi.
                var kindZuordnungEfi = BT_LebenOF.GetKinderZuordnungEfi(kunde);
                kindZuordnungEfi.AnzeigeText = "Zuordnung der Kinderzulage";
                var kindZuordnung = GetKindZuordnung(ZulagenRechner, i);
                if (kindZuordnung != null)
                {
                    kindZuordnungEfi.Wert = kindZuordnung;
                }
                else
                {
                    kindZuordnungEfi.Wert = kindZuordnungEfi.StandardWert;
                    ZulagenRechner.SetWertFuerKindEinEfi(kindZuordnungEfi, i, ZulagenDaten);
                }

                // Assignment of the child allowance is only a choice for married customers or
                // those in a registered partnership. For anyone else, the field stays hidden and
                // the calculator assigns the child to the customer directly.
                if (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    gruppeKind.Add(kindZuordnungEfi);
                }
                else
                {
                    ZulagenRechner.SetKindZuordnung(kunde, i);
                }
            }

            return gruppeKinder;
        }

        /// <summary>
        /// Erstellt und liefert eine Liste von Erfassungsfeldern,
        /// die vom RentenKompass gefuellt werden.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen)
        {
            // All three products are fetched up front because each product group needs every one
            // of them.
            BT_Produkt privatProdukt = GetPrivatProdukt();
            BT_Produkt zulagenProdukt = GetZulagenProdukt();
            BT_Produkt basisProdukt = GetBasisProdukt();

            List<BT_ErfassungsfeldInfo> list = new List<BT_ErfassungsfeldInfo>();
            // Every group is nested under this single expander heading, so the returned list
            // always holds exactly one top-level entry.
            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(this.Daten), false);
            list.Add(gruppeVersicherungsschutz);
            BT_VersorgungsrechnerBase vb = new BT_Versorgungsanalyse(Daten);
            // The provision analysis is calculated before the groups are built. The groups created
            // afterwards therefore read already recalculated values.
            vb.BerechneVersorgung(null, true);

            gruppeVersicherungsschutz.Add(GetGruppeVersorgungswunsch(privatProdukt, basisProdukt, zulagenProdukt));
            gruppeVersicherungsschutz.Add(GetGruppeVersicherungsschutz(privatProdukt, basisProdukt, zulagenProdukt));
            gruppeVersicherungsschutz.Add(GetGruppeUeberschuss(privatProdukt, basisProdukt, zulagenProdukt));

            BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(this.AktuellerBenutzer, true);
            gruppeVersicherungsschutz.Add(buttonZeile);

            BT_ErfassungsfeldInfo debugButtons = BlLebenOF.GetDebugButtonsFuerAngebotPlusReiter();
            // Debug buttons only exist in some setups. When present, they get a fixed key that
            // sets them apart from the normal button row.
            if (!ReferenceEquals(debugButtons, null))
            {
                debugButtons.Schluessel = "GruppeButtonZeileDebug";
                gruppeVersicherungsschutz.Add(debugButtons);
            }
            return list;
        }

        /// <summary>
        /// Builds the provision-wish group: risk profile, optimisation target, target value and the
        /// product checkboxes. All of these read and write through
        /// GetWertVersorgungswunsch/SetWertVersorgungswunsch or the product-selection accessors.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeVersorgungswunsch(BT_Produkt privatProdukt, BT_Produkt basisProdukt, BT_Produkt zulagenProdukt)
        {
            BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("GruppeVersorgungswunsch", "Versorgungswunsch");

            var vorgabeArtVersorg = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "Risikoprofil",
                AnzeigeText = "Risikoprofil",
                StandardWert = BT_AnlegerprofilInfo.Renditeorientiert.Schluessel,
                PflichtFeld = false,
                UpdateNoetig = true,
            };
            var anlegerprofil = BT_AnlegerprofilInfo.Liste(false);
            // If a fund-linked-only pension tariff is available, the security-oriented profile is
            // removed from the choices. The default, yield-oriented, stays valid either way.
            if (IstTarifVorhanden(BT_Tarifezugriff.L_RenteNurFondsgebunden))
            {
                anlegerprofil.RemoveAll(delegate(BT_AuswahlEintrag<string> x) { return (x.Schluessel == BT_AnlegerprofilInfo.Sicherheitsorientiert.Schluessel); });
            }
            vorgabeArtVersorg.AuswahlListe = anlegerprofil;
            vorgabeArtVersorg.AddTo(gruppe, GetWertVersorgungswunsch, SetWertVersorgungswunsch);

            var vorgabeArt = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "VorgabeArt",
                AnzeigeText = "Optimierung nach",
                AuswahlListe = BT_VorgabeArtInfo.ListeRentenkompass().ToList(),
                PflichtFeld = false,
                UpdateNoetig = true,
                StandardWert = BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel,
            };
            vorgabeArt.AddTo(gruppe, GetWertVersorgungswunsch, SetWertVersorgungswunsch);

            var vorgabewert = BT_LebenEfiFactory.VorgabewertEfi(privatProdukt);
            // The target value's format depends on the selected optimisation target. For a total
            // monthly pension, "#,##0" shows 1234.5 as 1,235 (grouping per culture), and the value
            // is marked for indexation.
            if (vorgabeArt.Wert == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel)
            {
                vorgabewert.AnzeigeFormat = "#,##0";
                vorgabewert.AddKennzeichen(BT_Kennzeichen.Indexierung);
            }
            vorgabewert.AddTo(gruppe, GetWertVersorgungswunsch, SetWertVersorgungswunsch);

            // A target value of zero cannot be calculated. An error message is attached instead of
            // blocking the entry.
            if (vorgabewert.Wert == 0)
            {
                string meldungstext = "Bei diesen Angaben kann keine Berechnung durchgeführt werden.";
                vorgabewert.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                         default(BT_ST_Meldung), meldungstext));

            }

            // A horizontal checkbox group marked as required. A checkbox is added only for each
            // product type that the current tariffs can calculate, so the group may end up with
            // fewer than three boxes.
            var gruppeProduktauswahl = new BT_ErfassungsfeldInfo<bool?>("GruppeProduktauswahl", "Angebot gewünscht für");
            gruppeProduktauswahl.Typ = BT_Typ.GruppeCheckBoxHorizontal;
            gruppeProduktauswahl.PflichtFeld = true;
            gruppeProduktauswahl.AddTo(gruppe, GetWertProduktauswahl);
            if (KannPrivatRenteRechnen)
            {
                BT_ErfassungsfeldFabrik.InfoBool("AuswahlPrivat", "PrivatRente").AddTo(gruppeProduktauswahl, GetWertProduktauswahl, SetWertProduktauswahl);
            }
            if (KannBasisRenteRechnen)
            {
                BT_ErfassungsfeldFabrik.InfoBool("AuswahlBasis", "BasisRente").AddTo(gruppeProduktauswahl, GetWertProduktauswahl, SetWertProduktauswahl);
            }
            if (KannZulagenRenteRechnen)
            {
                BT_ErfassungsfeldFabrik.InfoBool("AuswahlZulage", "ZulagenRente").AddTo(gruppeProduktauswahl, GetWertProduktauswahl, SetWertProduktauswahl);
            }

            // Checks whether any product has a gross-premium entry in its history, meaning a
            // previous calculation produced results for it.
            bool privatVorhanden = privatProdukt.Verlauf.Any(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            bool basisVorhanden = basisProdukt.Verlauf.Any(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            bool zulagenVorhanden = zulagenProdukt.Verlauf.Any(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            // If none of the three has such an entry, product selection is disabled and the user's
            // selection flag is reset. That flag stays false until some calculation has produced a
            // premium.
            if (!(privatVorhanden || basisVorhanden || zulagenVorhanden))
            {
                gruppeProduktauswahl.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                HatBenutzerProduktGewaehlt = false;
            }
            return gruppe;
        }
    }
}
