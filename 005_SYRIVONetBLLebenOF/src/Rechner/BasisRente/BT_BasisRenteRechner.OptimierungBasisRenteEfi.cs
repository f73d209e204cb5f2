/*
 * Builds the optional input fields of the basic-pension calculator and attaches each one to a
 * field group through AddToMitRefLebenProdukt, using the shared getWertVersicherungsschutzObj and
 * setWertInVersicherungsschutz delegates. The three field builders return without adding anything
 * when the product or its main insurance is missing, and some cases write values straight into the
 * product instead of offering a field. The constructor switches the module name, enables tax
 * analysis and presets the optimisation to the tax-financed default. RechnerFuerVoreinstellungen
 * lazily creates a second calculator flagged as the presets instance, which itself skips the
 * optimisation field.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    /// <summary>
    /// Basis-Rentenrechner, Offlineversion
    /// </summary>
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// Berechnung der Ergänzungsfelder
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void OptimierungBasisRenteEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            // The presets calculator, whose flag is set in RechnerFuerVoreinstellungen, never gets
            // the optimisation field.
            if (IstVoreinstellungBl)
                return;

            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
                return;

            // With existing-contract action data no field is offered; the optimisation is written
            // directly as the Individuell key taken from BT_OptimierungZulagenRenteInfo, and the
            // method ends.
            if (BestandsaktionDaten != null)
            {
                BT_OptimierungBasisRenteInfo.FuelleBipro(BT_OptimierungZulagenRenteInfo.Individuell.Schluessel, hv);
                return;
            }

            // Without an insured person the field is left out, because the eligibility checks
            // below all read from this person.
            BT_Person vn = hv.GetVersichertePerson(PartnerListe);

            if (vn == null)
                return;

            // The combo box starts with the full option list and the tax-financed default as its
            // standard value; the filters below may remove that option afterwards.
            BT_ErfassungsfeldInfo<string> optimierungBasisRenteEfi = BT_ErfassungsfeldFabrik.InfoComboBox("OptimierungBasisRente",
                "Optimierung",
                BT_OptimierungBasisRenteInfo.Liste());
            optimierungBasisRenteEfi.StandardWert = BT_OptimierungBasisRenteInfo.SteuerfinanzierteVorgabe.Schluessel;
            optimierungBasisRenteEfi.UpdateNoetig = true;


            BT_BerufsstandInfo voreinstellungBerufsstand = BT_BerufsstandInfo.Create(vn);

            // True when the person's annual gross income is exactly zero.
            bool renteriesterKeinBrutto = ((vn.GetBruttoAnno() == 0) ? true : false);

            bool istBeitragsdepot = _lebenProdukt.HatBeitragsdepot();

            // Any payment mode other than monthly, including an unset one, counts as special; for
            // example, annual payment gives true and removes the tax-financed option.
            bool istSonder = ((hv.GewuenschteZahlungsweise == null) || hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8) ? true : false;

            // The profession must be known; then either of the two self-employed keys or an
            // employed person qualifies, so IstAngestellt only matters when a profession could be
            // created.
            bool istSelbststaendigerGrvPflichtigVersorgungswerkOderAngestellter =
                (voreinstellungBerufsstand != null &&
                 (BT_BerufsstandInfo.SelbststaendigerGrvPflichtig.Schluessel == voreinstellungBerufsstand.Schluessel ||
                  BT_BerufsstandInfo.SelbststaendigerVersorgungswerk.Schluessel == voreinstellungBerufsstand.Schluessel ||
                   vn.IstAngestellt()));

            // Any single condition removes the tax-financed option. For example, with the tax view
            // wanted, monthly payment, a gross of 40000, no premium deposit and an employed
            // person, every condition is false and the option stays.
            if (!IstSteuerlicheBetrachtungGewuenscht || renteriesterKeinBrutto || istBeitragsdepot || istSonder ||
                !istSelbststaendigerGrvPflichtigVersorgungswerkOderAngestellter)
                optimierungBasisRenteEfi.AuswahlListe.RemoveAll(
                    _eintrag => _eintrag.Schluessel == BT_OptimierungBasisRenteInfo.SteuerfinanzierteVorgabe.Schluessel);

            // A user tariff flag removes the same option; RemoveAll does nothing if the entry was
            // already removed above.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBasisRenteSteuerfinanziert))
                optimierungBasisRenteEfi.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_OptimierungBasisRenteInfo.SteuerfinanzierteVorgabe.Schluessel);

            // BuT000021912
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(optimierungBasisRenteEfi, VoreinstellungenEfiListe);

            // The product is passed by ref, so the caller sees the product as it stands after the
            // field is added.
            optimierungBasisRenteEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        /// <summary>
        /// Ergänzungsfelder rentenbeginn, versichertBisAlter, Dauer, bzd, aber keine Restlaufzeit
        /// </summary>
        /// <param name="_gruppe"></param>
        private void RentenbeginnVersichertBisAlterDauerUndBzdEfisHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
                return;

            BT_Person vn = hv.GetVersichertePerson(PartnerListe);
            
            // auf dauer geht 
            if (BT_EndalterDauerHV.EndalterDauerErlaubt(hv))
            {
                // rentenbeginn
                BT_ErfassungsfeldInfo<string> efiRentenbeginn = GetRentenbeginnEfi(_lebenProdukt, VoreinstellungenEfiListe);
                if (efiRentenbeginn != null)
                    efiRentenbeginn.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                // versichertBisAlter
                BT_ErfassungsfeldInfo<int?> efiVersichertBisAlter = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe);
                if (efiVersichertBisAlter != null)
                    efiVersichertBisAlter.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                // dauer
                BT_ErfassungsfeldInfo<int?> dauerEfi = GetDauerEfi(_lebenProdukt);
                if (dauerEfi != null)
                    dauerEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                // bzd
                BT_ErfassungsfeldInfo<int?> efiBeitragszahlungsdauer = GetBeitragszahlungsdauerEfi(_lebenProdukt);
                if (efiBeitragszahlungsdauer != null)
                {
                    // The premium payment duration is capped at the main insurance duration and
                    // defaults to it; a 30-year duration gives a maximum and default of 30.
                    efiBeitragszahlungsdauer.UpdateNoetig = true;
                    efiBeitragszahlungsdauer.Max = hv.DauerInJahren();
                    efiBeitragszahlungsdauer.StandardWert = efiBeitragszahlungsdauer.Max;
                    efiBeitragszahlungsdauer.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }
            else
            {
                // Without editable end age or duration, the pension start is fixed to the
                // full-year key, and end age, duration and premium payment duration are then
                // recomputed in that order.
                BT_RentenbeginnInfo.FuelleBipro(BT_RentenbeginnInfo.Ganzjaehrig.Schluessel,
                    _lebenProdukt,
                    vn,
                    BT_LebenBasis.AktualisiereAblauf,
                    AktualisiereEndalterDerHV,
                    AktualisiereEndalterFuerElementarprodukt);
                AktualisiereEndalterDerHV(null, _lebenProdukt);
                AktualisiereDauer(null, null, _lebenProdukt);
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, null, null);
            }
        }

        /// <summary>
        /// Todesfallschutz im Alter
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_voreinstellungenEfiListe"></param>
        private void TodesfallschutzBasisRenteEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
        {
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
                return;

            // For a double-invest immediate pension the death cover is fixed to NurRgz and no
            // field is offered.
            if (hv.IstDoppelInvestSofortRente())
            {
                TodesfallschutzBasisRente = BT_TodesfallschutzBasisRente.NurRgz.Schluessel;
                return;
            }

            var vn = hv.GetVersichertePerson(PartnerListe);

            // The shared factory field gets a fresh option list built from this product and the
            // current user before its default is filled from the presets.
            var todesfallschutzBasisRenteEfi = BT_LebenEfiFactory.TodesfallschutzBasisRenteEfi;
            todesfallschutzBasisRenteEfi.AuswahlListe =
                BT_TodesfallschutzBasisRente.Liste(_lebenProdukt, AktuellerBenutzer).ToList();
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(todesfallschutzBasisRenteEfi, _voreinstellungenEfiListe);

            todesfallschutzBasisRenteEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }

        #region Konstruktoren

        /// <summary>
        /// Erstellt ein neues Objekt der Klasse BT_BasisRenteRechner
        /// </summary>
        /// <param name="_taa">Der Datencontainer von BiPro</param>
        public BT_BasisRenteRechner(BT_TAA _taa) : base(_taa)
        {
            // Must be read before the module name is overwritten on the next line; it decides
            // whether the default optimisation is preset.
            bool startenhinweisdialog = (_taa.Modulname == Modul.VersorgungsanalyseLeben_WarteschlangeKUMigration.ToString());

            _taa.Modulname = Modul.LV_BasisRente.ToString();
            Log4BT.Applikation = _taa.Modulname;

            // A basic-pension calculation always includes the tax analysis.
            AnalyseDaten.SteuerlicheAnalyse = true;

            // Voreinstellung setzen
            if (!startenhinweisdialog)
                BT_OptimierungBasisRenteInfo.FuelleBipro(BT_OptimierungBasisRenteInfo.SteuerfinanzierteVorgabe.Schluessel, LebenElementarProduktHV);
        }

        #endregion

        /// <summary>
        /// Zeiger auf das Voreinstellungsobjekt
        /// </summary>
        public BT_BasisRenteRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // The presets calculator is created once per instance and marked as presets, so
                // its own optimisation field builder returns at once; it is preset to the
                // individual optimisation.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateBasisRente();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                    // Voreinstellung setzen
                    BT_OptimierungBasisRenteInfo.FuelleBipro(BT_OptimierungBasisRenteInfo.IndividuelleVorgabe.Schluessel, m_rechnerFuerVoreinstellungen.LebenElementarProduktHV);
                }

                // The current user is copied on every access, so the presets calculator follows
                // changes of AktuellerBenutzer made after creation.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;

            }
        }
    }
}
