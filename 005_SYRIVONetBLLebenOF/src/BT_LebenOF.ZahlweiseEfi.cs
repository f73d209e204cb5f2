using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Timers;
using System.Xml.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Sach;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Systemklasse des Rechnersystems SYRIVO.Leben. Erweiterung der Systemklasse auf Systeme mit Dialog.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fügt der Input-Grupp _gruppe eine Meldung mit der Meldung aus dem entsprechenden NBL-Modul hinzu, sofern eine relevante Info vorhanden ist.
        /// </summary>
        /// <param name="_gruppe"></param>
        public void MeldungZuGesellschaftEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // Without a group nothing is added; the notice is attached only to a unique
            // "Gesellschaft" descendant of the group.
            if (_gruppe != null)
            {
                BT_ErfassungsfeldInfo gesellschaftEfi = _gruppe.SucheEindeutigenNachkommen("Gesellschaft");
                if (gesellschaftEfi != null)
                {
                    IBT_Meldung meldung = PruefeAufNblHinweis(_lebenProdukt);
                    // A BLF notice already present on the field is identified by its key, the
                    // enum's numeric form ("F" format), so repeated calls do not add the same kind
                    // of notice twice.
                    BT_ErfassungsfeldInfo vorhandeneMeldungFehler = gesellschaftEfi.KindInfos.Find(
                                                                               x => x.Schluessel.Equals(
                                                                                    Enum.Format(typeof(BT_ST_Meldungsart), BT_ST_Meldungsart.BLF, "F")));
                    if (meldung != null && vorhandeneMeldungFehler == null)
                    {
                        gesellschaftEfi.AddMeldung(meldung);
                    }
                }
            }
        }

        /// <summary>
        /// Fügt der Input-Gruppe _gruppe das Eingabefeld für die flexible Abrufphase hinzu, sofern diese für das Produkt erlaubt ist.
        /// </summary>
        /// <param name="_gruppe"></param>
        public void FlexibleAbrufphaseEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // With no product there is nothing to add; haupt is used unchecked below, so the
            // product is expected to have a main insurance.
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt haupt = _lebenProdukt.GetHauptVersicherung();
            BT_Person vp = haupt.GetVersichertePerson(PartnerListe);

            // Fall: KIS-23357 Flexible Abrufphase soll nicht bei JuniorSchutzBrief abgefragt werden.
            // Fall: App-25493 die Flexible Abrufphase nicht bei BasisRentePflege abfragen. 
            if (BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_lebenProdukt, vp, AktuellerBenutzer))
            {
                // The field works on nullable int; StandardWert 0 means no flexible drawdown
                // phase.
                BT_ErfassungsfeldInfo<int?> flexAbruftphaseEfi =
                new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "Abrufphase",
                    AnzeigeText = "Flexible Abrufphase",
                    Einheit = "Jahren",
                    AuswahlListe = BT_FlexibleAbrufphase.Liste(_lebenProdukt, vp),
                    PflichtFeld = false, /* muss false sein, sonst geht Eingabe zurück in InternerInhalt */
                    UpdateNoetig = true,
                    StandardWert = 0,
                    Min = 0,
                    Max = 99
                };

                int maximaleAbrufphase = BT_FlexibleAbrufphase.MaxFlexAbrufphase(_lebenProdukt, vp);
                int anzahlMoeglich = flexAbruftphaseEfi.AuswahlListe.Count();

                // The list is compared against one entry per 5 years up to the maximum, so with a
                // maximum of 20 the notice appears when fewer than 4 choices remain; integer
                // division means a maximum below 5 never triggers it.
                if (anzahlMoeglich < (maximaleAbrufphase / 5))
                {
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.BLF, null, "Die Auswahlliste wurde aufgrund tariflicher Begrenzungen (Laufzeit, Todesfallstufe) eingeschränkt.");
                    flexAbruftphaseEfi.AddMeldung(meldung);
                }

                // An empty list would leave the field without any selectable value, so 0 years is
                // offered as the only choice, matching StandardWert and Min.
                if (anzahlMoeglich == 0)
                {
                    flexAbruftphaseEfi.AuswahlListe.Add(new BT_AuswahlEintrag<int?>(0, 0.ToString()));
                }

                // Setzt den Voreinstellungswert als StandardWert ein, falls vorhanden
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(flexAbruftphaseEfi, _voreinstellungen);

                bool sbFamilienschutzErlaubt = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz);

                // The single & still evaluates both operands, but both are plain bool values here,
                // so the result equals &&. The 5-year default overrides a value taken from the
                // presets just above.
                if (haupt.IstJuniorSchutzBriefEinVersorger() & sbFamilienschutzErlaubt && flexAbruftphaseEfi.AuswahlListe.Count > 0)
                {
                    //Falls für die Auswahl verfügbar,  wird 5 Jahre als standard voreinstellung nur bei JuniorSchutzBrief gesetzt
                    if (flexAbruftphaseEfi.AuswahlListe.Any(_x => _x.Schluessel == 5))
                        flexAbruftphaseEfi.StandardWert = 5;
                }

                // In preset mode the field is still added, but with UpdateNoetig false so the
                // entered value does not flow back into the product.
                if (IstVoreinstellungBl)
                {
                    // Wert eine Voreinstellung, darf nicht zum Lebensprodukt hinzugefügt werden
                    flexAbruftphaseEfi.UpdateNoetig = false;
                }

                flexAbruftphaseEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            else
            {
                // Der Aufruf der Funktion wird zusätzlich benötigt, um die Werte für die Ansparphase auf null zu setzen.
                BT_FlexibleAbrufphase.FuelleBiPro(null, haupt);
            }
        }

        /// <summary>
        /// Fügt der Gruppe das Eingabefeld für die Zahlweise hinzu
        /// </summary>
        /// <param name="_gruppe">Die Grupp, der das Input hinzugefügt wird</param>
        /// <param name="_lebenProdukt">LebenProdukt</param>
        /// <param name="_voreinstellungEfiListe">Voreinstellungen für den Standardwert</param>
        protected void ZahlweiseEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungEfiListe = null)
        {
            // Payment frequency is never offered as a preset field; in preset mode the method
            // returns before touching the product.
            if (IstVoreinstellungBl)
            {
                return;
            }

            BT_ErfassungsfeldInfo<string> zahlweiseEfi = BT_LebenEfiFactory.ZahlweiseEfi;

            //Einzelne Produkte finden (die darunter hängen)
            BT_Elementarprodukt vpHaupt = _lebenProdukt.GetHauptVersicherung();
            // Without a main insurance there is nothing to attach the payment frequency to.
            if (vpHaupt == null)
            {
                return;
            }

            // The base list already reflects tariff limits, user rights and partners; the steps
            // below only narrow it or fix the default.
            BT_Zahlweise _zahlweise = new BT_Zahlweise(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul());

            zahlweiseEfi.AuswahlListe = _zahlweise.Liste;

            // Private pensions take their own path and always return inside this block, so the
            // later default rules (single premium, preset values, flags) never apply to them.
            if (vpHaupt.IstPrivateRente())
            {
                // An immediate annuity allows monthly payment only, so the list is replaced
                // instead of filtered.
                if (vpHaupt.IstSofortbeginnendeRente())
                {
                    zahlweiseEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                                                    {
                                                        new BT_AuswahlEintrag<string>
                                                            (BT_ST_Zahlungsweise.Monatlich_8.ToString(), BT_EnumToString.Zahlweise(BT_ST_Zahlungsweise.Monatlich_8))
                                                    };
                    // Schluessel of the sole entry is used here, as in the other branches, as the
                    // default.
                    zahlweiseEfi.StandardWert = zahlweiseEfi.AuswahlListe.FirstOrDefault().Schluessel;
                }
                else
                {
                    // With a premium deposit, conventional tariffs lose monthly, single,
                    // half-yearly and yearly payment; what remains is whatever else the base list
                    // held.
                    if (_lebenProdukt.HatBeitragsdepot())
                    {
                        if (vpHaupt.IstKonventionell())
                        {
                            zahlweiseEfi.AuswahlListe.RemoveAll(
                                _eintrag => _eintrag.Schluessel == BT_ST_Zahlungsweise.Monatlich_8.ToString()
                                                || _eintrag.Schluessel == BT_ST_Zahlungsweise.Einmalig_6.ToString()
                                                || _eintrag.Schluessel == BT_ST_Zahlungsweise.Halbjaehrlich_2.ToString()
                                                || _eintrag.Schluessel == BT_ST_Zahlungsweise.Jaehrlich_1.ToString());
                        }
                    }

                    // Bugfix 23.05.2013 (Eingabe Zahlweise Einzalung): Wenn Einmalbeitrag in Auswahl Liste ist und es handelt sich 
                    // nicht um eine Rente mit Sonderregeln, so Einmalbeitrag auf default setzen
                    if (zahlweiseEfi.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_ST_Zahlungsweise.Einmalig_6.ToString()))
                    {
                        zahlweiseEfi.StandardWert = BT_ST_Zahlungsweise.Einmalig_6.ToString();
                    }
                    else
                        zahlweiseEfi.StandardWert = zahlweiseEfi.AuswahlListe != null && zahlweiseEfi.AuswahlListe.Count > 0 ? zahlweiseEfi.AuswahlListe.FirstOrDefault().Schluessel : null;
                }

                // Guards the Remove calls below against a list the base class left null.
                if (zahlweiseEfi.AuswahlListe == null)
                {
                    zahlweiseEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>>();
                }

                // Tariff level 100 is exempt from removing monthly payment.
                if (vpHaupt.IstKonzeptTarif() && vpHaupt.HatTodesfallleistungVariabel() && vpHaupt.HatRentengarantiezeit() && vpHaupt.Tarifstufe != 100)
                {
                    // Wenn zusätzlich Todesfallleistung variabel und Rentengarantiezeit für Konzepttarif gilt, dann keine monatliche Zahlung, außer für Todesfallstufe fest
                    BT_AuswahlEintrag<string> monatlich = zahlweiseEfi.AuswahlListe.FirstOrDefault(
                        _eintrag => _eintrag.Schluessel == BT_ST_Zahlungsweise.Monatlich_8.ToString());
                    if (monatlich != null)
                    {
                        zahlweiseEfi.AuswahlListe.Remove(monatlich);
                    }
                }

                // Monthly payment is removed only if the user has neither right and the main
                // insurance is a conventional deferred annuity with survivor pension on variant
                // K3.
                if (!IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeitertarifeErlaubt) && vpHaupt.IstKonventionell()
                    && !vpHaupt.IstSofortbeginnendeRente() && vpHaupt.HatHinterbliebenenrente()
                    && vpHaupt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3
                    && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AlleEinmalbeitraegeErlaubt))
                {
                    BT_AuswahlEintrag<string> monatlich = zahlweiseEfi.AuswahlListe.FirstOrDefault(
                        _eintrag => _eintrag.Schluessel == BT_ST_Zahlungsweise.Monatlich_8.ToString());
                    if (monatlich != null)
                    {
                        zahlweiseEfi.AuswahlListe.Remove(monatlich);
                    }
                }

                // A non-empty list is added as is and processing ends here.
                if (zahlweiseEfi.AuswahlListe.Count > 0)
                {
                    zahlweiseEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                    // Bi-Pro-Datensatz beendet nach Kernversicherung
                    return;

                }

                // Always true at this point, since the non-empty case returned above.
                if (zahlweiseEfi.AuswahlListe.Count == 0)
                {
                    // An empty list falls back to monthly as the only choice, and both main
                    // insurance and product are set to monthly before the field is added, so the
                    // product never stays without a payment frequency.
                    zahlweiseEfi.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                    {
                        new BT_AuswahlEintrag<string>
                            (BT_ST_Zahlungsweise.Monatlich_8.ToString(), BT_EnumToString.Zahlweise(BT_ST_Zahlungsweise.Monatlich_8))
                    };
                }

                vpHaupt.SetGewuenschteZahlungsweise(zahlweiseEfi.AuswahlListe.FirstOrDefault().Schluessel);
                vpHaupt.SetZahlweise(BT_ST_Zahlungsweise.Monatlich_8);

                _lebenProdukt.SetGewuenschteZahlungsweise(zahlweiseEfi.AuswahlListe.FirstOrDefault().Schluessel);
                _lebenProdukt.SetZahlweise(BT_ST_Zahlungsweise.Monatlich_8);

                zahlweiseEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                // Bi-Pro-Datensatz beendet nach Kernversicherung
                return;
            }

            // Outside private pensions, a single premium in the list becomes the default before
            // presets are applied, so a preset value can still override it.
            if (zahlweiseEfi.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_ST_Zahlungsweise.Einmalig_6.ToString()))
            {
                zahlweiseEfi.StandardWert = BT_ST_Zahlungsweise.Einmalig_6.ToString();
            }

            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(zahlweiseEfi, _voreinstellungEfiListe);

            // Applied after the presets, so for basic pensions in the compact calculator single
            // premium always wins over any preset.
            if (vpHaupt.IstBasisRente() && TAA.IstKompaktRechner())
            {
                zahlweiseEfi.StandardWert = BT_ST_Zahlungsweise.Einmalig_6.ToString();
            }

            if (_lebenProdukt.IstHauptversicherungBieneMaja() && vpHaupt.IstKonventionelleRenteEinmalbeitrag() && !vpHaupt.IstDaxRente())
            {
                // Hat die Hauptversicherung das Kennzeichen BieneMaja, so wird hier das Kennzeichen DirektzahlerStart gesetzt.
                zahlweiseEfi.Kennzeichen = BT_Kennzeichen.Aktualisiert;
            }

            // An allowance pension on the offset model gets the same DirekzahlerStart flag; this
            // assignment replaces, not adds, any flag set just before.
            BT_ZulagenRente vZulagenRente = _lebenProdukt.GetZulagenRenteHV();
            if (vZulagenRente != null)
            {
                if (vZulagenRente.IstVerrechnungsmodell())
                {
                    zahlweiseEfi.Kennzeichen = BT_Kennzeichen.Aktualisiert;
                }
            }

            // Unreachable as shown, since preset mode returned at the start of the method.
            if (IstVoreinstellungBl && !vpHaupt.IstBestattungsvorsorge())
            {
                zahlweiseEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            }

            // An empty list here clears the product's payment frequency using the last sales
            // product and turns the field display-only, so no value can be written back.
            if (zahlweiseEfi.AuswahlListe.Count() == 0)
            {
                //Falls trotzdem eine Liste leer ist, einfach auf default Wert setzen. Ist zum Testen für Phasenverschiebungstag Invest, nach dem die Inputs bereits geholt worden sind. Ablauf in diesem Fall ist unsauber
                BT_ZahlweiseInfo.FuelleBipro(null, ref _lebenProdukt,
                    TAA.Verkaufsprodukt.Last());
                zahlweiseEfi.Wert = null;
                zahlweiseEfi.StandardWert = null;
                zahlweiseEfi.AddNurAnzeigeUndKeinSetter();
            }

            zahlweiseEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }
    }
}
