/*
 * Builds the input fields a life-insurance entry form shows for the dynamic increase percentage,
 * the dynamic end age, the dynamic duration, the BU product line, the survivors' pension
 * percentage and the care option. Most builders read the product's main insurance and take their
 * limits from a rule object built from the product, TarifBegrenzungen, AktuellerBenutzer,
 * PartnerListe and GetModul(TAA). Defaults, preset values, rights checks and display-only flags
 * are then layered onto the field in a fixed order, with later steps overriding earlier ones.
 * Several builders also write into the product itself, so calling them changes the data as well as
 * describing the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region - VorStellungsberechnungenEFIs - 

        /// <summary>
        /// Builds the dynamic percentage field, starting at 0 to 100 with default 5 before the rule
        /// object narrows the range. A null product throws here, while the other builders return
        /// null or false instead.
        /// </summary>
        protected internal BT_ErfassungsfeldInfo<int?> GetDynamikProzentsatzEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "GetDynamikProzentsatzEfi benötigt gültiges BiPRO-Leben-Produkt");

            BT_ErfassungsfeldInfo<int?> efi = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "DynamikProzent",
                Uid = "dynamikProzent",
                AnzeigeText = "Dynamik",
                Min = 0,
                Max = 100,
                Einheit = "%",
                PflichtFeld = true,
                UpdateNoetig = false,
                StandardWert = 5
            };
            // When the product contains a severe-illness coverage element, the field offers only
            // the fixed choices 3, 4 and 5.
            if (_lebenProdukt.Elementarprodukt.Any(s => s is BT_SchwereErkrankungAbsicherung))
            {
                efi.AuswahlListe.Add(new BT_AuswahlEintrag<int?>(3, "3"));
                efi.AuswahlListe.Add(new BT_AuswahlEintrag<int?>(4, "4"));
                efi.AuswahlListe.Add(new BT_AuswahlEintrag<int?>(5, "5"));
            }

            // The preset is applied before the limits are loaded, so any default set here still
            // passes through the upper clamp below.
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

            BT_DynamikAuswahl auswahlDynamik = BT_DynamikAuswahl.Create(_lebenProdukt);
            // For the employee-insurance dynamic type, the main insurance's percentage is forced
            // to 5 and the field is locked. This happens before the rule object at 62 is built
            // from the already updated product.
            if (auswahlDynamik != null && auswahlDynamik.Schluessel == BT_DynamikAuswahl.Angestelltenversicherung.Schluessel)
            {
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
                BT_DynamikProzentwertHV.SetDynamikProzentsatz(5, hauptVersicherung);
                // Feld nicht mehr änderbar
                efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            }

            // The rule object's MinWert and MaxWert replace the initial 0 and 100.
            BT_DynamikProzentwertHV dynamikProzentwertHV = new BT_DynamikProzentwertHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            efi.Min = dynamikProzentwertHV.MinWert;
            efi.Max = dynamikProzentwertHV.MaxWert;
            // Only the upper bound is enforced on the default. For example, a default of 5 with
            // MaxWert 3 becomes 3, while a default below MinWert is left as it is. If Max is null,
            // the comparison is false and the default stays.
            if (efi.StandardWert > efi.Max)
            {
                efi.StandardWert = efi.Max;
            }

            // The error texts are formatted with the final limits, not with the initial 0 and 100.
            efi.MinFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinDynamikProzent, efi.Min);
            efi.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxDynamikProzent, efi.Max);

            return efi;
        }

        /// <summary>
        /// Aktualisiert und liefert das Eingabefeld zum Dynamik-Endalter.
        /// </summary>
        /// <param name="_lebenProdukt">Vorgangsobjekt, welches weder <c>null</c>, noch ungültig sein darf. <para/>
        /// Falls das Vorgangsobjekt <c>null</c> ist, erfolgt <b>keine</b> Aktualisierung und es wird ebenfalls <c>null</c> geliefert.</param>
        protected internal BT_ErfassungsfeldInfo<int?> GetDynamikEndalterEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // A missing product or main insurance yields null, so callers must handle a null
            // field.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherungsschutz = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherungsschutz == null)
                return null;

            var efi = new BT_ErfassungsfeldInfo<int?>
            {
                AnzeigeText = "Dynamik bis zum Alter",
                Schluessel = "DynamikEndAlter",
                PflichtFeld = true,
                UpdateNoetig = false,
                Uid = "dynamikBisAlter",
                StandardWert = BT_DynamikEndalterHV.GetStandardwertDynamikEndalter(),
            };

            // The combined limits and error texts come from the end-age rule object.
            BT_DynamikEndalterHV dynamikEndalterHV = new BT_DynamikEndalterHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            // A combined maximum, when present, replaces the generic default. For example,
            // MaxWertKombiniert 67 makes 67 the default.
            if (dynamikEndalterHV.MaxWertKombiniert.HasValue)
                efi.StandardWert = dynamikEndalterHV.MaxWertKombiniert;

            efi.Min = dynamikEndalterHV.MinWertKombiniert;
            efi.Max = dynamikEndalterHV.MaxWertKombiniert;
            efi.MinFehlerText = dynamikEndalterHV.MinFehlertextKombiniert;
            efi.MaxFehlerText = dynamikEndalterHV.MaxFehlertextKombiniert;

            BT_DynamikAuswahl dynamikAuswahl = BT_DynamikAuswahl.Create(_lebenProdukt);
            // When any dynamic other than "none" is chosen and the main insurance is a basic
            // pension, the default is pinned to the maximum and preset values are skipped. In
            // preset mode the field gets the check-mode flag. Otherwise it is display-only unless
            // the user has the MusterPIB right.
            if (dynamikAuswahl != null && dynamikAuswahl.Schluessel != BT_DynamikAuswahl.KeineDynamik.Schluessel && hauptVersicherungsschutz.IstBasisRente())
            {
                efi.StandardWert = efi.Max;
                if (IstVoreinstellungBl)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.PruefModus);
                }
                else if (!IstRechtVorhanden(BT_Rechtezugriff.MusterPIB))
                {
                    efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }
            else
            {
                // In every other case a preset value may override the default taken from the
                // combined maximum.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);
            }

            return efi;
        }

        /// <summary>
        /// Builds a duration group field with year and month subfields. Both subfields are bound to
        /// the product through getWertVersicherungsschutzObj, and the group is returned.
        /// </summary>
        protected BT_ErfassungsfeldInfo<int?> GetDynamikDauerEfi(BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo<int?> dynamikDauerEfi = BT_LebenEfiFactory.DynamikDauerEfi;
            BT_ErfassungsfeldInfo<int?> dynamikDauerJahreEfi = BT_LebenEfiFactory.DynamikDauerJahreEfi;
            BT_ErfassungsfeldInfo<int?> dynamikDauerMonateEfi = BT_LebenEfiFactory.DynamikDauerMonateEfi;

            dynamikDauerJahreEfi.AddTo(dynamikDauerEfi, _lebenProdukt, getWertVersicherungsschutzObj);

            dynamikDauerMonateEfi.AddTo(dynamikDauerEfi, _lebenProdukt, getWertVersicherungsschutzObj);

            return dynamikDauerEfi;
        }

        /// <summary>
        /// The product is passed by ref so that FuelleBiPro, in the empty-list case, works on the
        /// caller's reference.
        /// </summary>
        protected BT_ErfassungsfeldInfo<string> GetBUProduktlinieEfi(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten)
        {
            if (_lebenProdukt == null)
                return null;
            var istGrundfaehigkeit = IstGrundfaehigkeit;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return null;
            BT_Person versiPerson = hauptVersicherung.GetVersichertePerson(PartnerListe);

            var efi = new BT_ErfassungsfeldInfo<string> { Schluessel = "BUProduktlinie", AnzeigeText = "Produktlinie", PflichtFeld = false, UpdateNoetig = true };

            // Outside preset mode, and without the right to hide the PDF button, the field is
            // copy-only.
            if (!IstVoreinstellungBl && !IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
                efi.Kennzeichen = BT_Kennzeichen.NurKopierbar;

            List<IBT_Meldung> gesammelteMeldungen = new List<IBT_Meldung>();

            // Both branches offer only the SGU entry for the basic-abilities case. Otherwise the
            // list comes from GetListe, which in preset mode gets no insured person and no
            // serial-offer flag.
            if (IstVoreinstellungBl)
            {
                if (istGrundfaehigkeit)
                {
                    efi.AuswahlListe.Add(BT_BUProduktlinieInfo.SGU);
                }
                else
                {
                efi.AuswahlListe = BT_BUProduktlinieInfo.GetListe(_lebenProdukt, null, AktuellerBenutzer, IstBUkompass, gesammelteMeldungen).ToList();
                }
            }
            else
            {
                if (istGrundfaehigkeit)
                {
                    efi.AuswahlListe.Add(BT_BUProduktlinieInfo.SGU);
                }
                else
                {
                efi.AuswahlListe = BT_BUProduktlinieInfo.GetListe(_lebenProdukt, versiPerson, AktuellerBenutzer, IstBUkompass, gesammelteMeldungen, AufrufAusSerienangebot).ToList();
                }
            }
            // For a civil servant with an SbuP product, an info message about the
            // service-incapacity clause is collected after any messages from GetListe.
            if ((versiPerson != null) && (versiPerson.IstBeamter()) && _lebenProdukt.IstSbuP())
            {
                gesammelteMeldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Info, BT_ST_Meldung.vorbelegung_zusatzvsnehmer, "Wenn Dienstunfähigkeits-Klausel gewünscht, bitte Gesellschaft NBL und Leistungsumfang Comfort wählen"));
            }

            // Only the first collected message reaches the field. If GetListe already produced
            // one, the civil-servant note is not shown.
            if (gesammelteMeldungen.Count > 0)
                efi.AddMeldung(gesammelteMeldungen.FirstOrDefault());
            
            if (efi.AuswahlListe.Count > 0)
            {
                // The default is chosen in stages: first the product's own default, then an
                // override by the risk-tariff right. Only without that right is a preset used, and
                // only if it names an entry in the list.
                efi.StandardWert = BT_BUProduktlinieInfo.GetStandardWert(_lebenProdukt);

                if (IstRechtVorhanden(BT_Rechtezugriff.L_RisikoTarifMitBUundSchnellHilfeRenteVorbelegen))
                {
                    efi.StandardWert = BT_BUProduktlinieInfo.RisikoMitComfortBU(false).Schluessel;
                }
                else if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
                {
                    string voreinstellungProduktlinie = _voreinstellungen.Find(_efi => _efi.Schluessel == efi.Schluessel).WertText();
                    if (voreinstellungProduktlinie != null && efi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungProduktlinie))
                        efi.StandardWert = voreinstellungProduktlinie;
                }

                // If the chosen default is not among the entries, the first entry is used instead.
                // For example, a default "X" that is missing from a list [A, B] becomes A.
                if (efi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == efi.StandardWert) == false)
                {
                    BT_AuswahlEintrag<string> eintrag = efi.AuswahlListe.FirstOrDefault();
                    if (eintrag != null)
                    {
                        efi.StandardWert = eintrag.Schluessel;
                    }
                }
            }

            // Produktlinie wird weggelassen, wenn es keine Auswahlmöglichkeiten gibt
            if (efi.AuswahlListe.Count == 0)
            {
                // With no choices, the product is filled with the null selection, value and
                // default are cleared, and the field becomes display-only with no setter.
                BT_BUProduktlinieInfo.FuelleBiPro(BT_BUProduktlinieInfo.NullAuswahl.Schluessel, ref _lebenProdukt, versiPerson, TAA, AktuellerBenutzer);
                efi.StandardWert = null;
                efi.Wert = null;
                BT_DMSchnittstelleErweiterungen.AddNurAnzeigeUndKeinSetter(efi);
            }

            return efi;
        }

        /// <summary>
        /// Adds the survivors' pension percentage field to the group only if the rule object allows
        /// it. Otherwise it removes the value from the product. A missing product or main insurance
        /// returns without doing either.
        /// </summary>
        public void HinterbliebenenrenteInProzentEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            if (_lebenProdukt.GetHauptVersicherung() == null)
                return;

            BT_HinterbliebenenrenteProzent hinterbliebenenrenteProzent = new BT_HinterbliebenenrenteProzent(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            if (hinterbliebenenrenteProzent.IstHinterbliebenenerenteProzentErlaubt())
            {
                var efi = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "HinterbliebenenRenteProzent",
                    PflichtFeld = true,
                    UpdateNoetig = false,
                    Einheit = "%",
                    AnzeigeText = "Hinterbliebenenrente",
                    Min = hinterbliebenenrenteProzent.MinWert != null ? (decimal?)hinterbliebenenrenteProzent.MinWert.Value : null,
                    Max = hinterbliebenenrenteProzent.MaxWert != null ? (decimal?)hinterbliebenenrenteProzent.MaxWert.Value : null,
                    StandardWert = hinterbliebenenrenteProzent.Standardwert,
                };
                
                // The field is bound to the product through the getter and setter and attached to
                // _gruppe, with the product passed by ref.
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(efi,
                    _gruppe,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }
            else
            {
                BT_HinterbliebenenrenteProzent.Loeschen(_lebenProdukt);
            }
        }


        /// <summary>
        /// Returns true only when the care-option field was added. If the option is not allowed,
        /// the product's care option is set to null and false is returned. A missing product or
        /// main insurance returns false without touching the product.
        /// </summary>
        protected bool PflegeOptionEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            if (_lebenProdukt == null)
                return false;

            BT_Elementarprodukt hauptVersicherungsschutz = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherungsschutz == null)
                return false;


            if (PflegeOptionErlaubt(hauptVersicherungsschutz))
            {
                var efi = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "Pflegeoption",
                    AnzeigeText = "Mit Pflegeoption (VorteilsRente)",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = false,
                };

                // A basic pension defaults to having the care option when the matching right is
                // present.
                if (hauptVersicherungsschutz.IstBasisRente() && IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen))
                {
                    efi.StandardWert = true;
                }

                // The preset is applied after the right-based default and before the risk-class
                // and tariff rules, so those rules can still override it.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efi, _voreinstellungen);

                BT_Versicherungsnehmer versicherungsnehmer = TAA.Versicherungsnehmer;
                // Risk-class restrictions apply only when TAA asks for them and a risk class is
                // selected. For a basic pension, "no decision" forces the option on and any other
                // class forces it off. For a private pension, only "future protection" forces it
                // off. Each forced case locks the field and adds the same hint.
                if (TAA.SollEntsprechendDerRisikoklasseEingeschraenktWerden())
                {
                    BT_ST_Risikoklasse? risikoklasse = versicherungsnehmer.RisikoklasseAusgewaehlt;

                    if (risikoklasse != null)
                    {
                        const string HINWEIS_RISIKOKLASSE = "Aufgrund der Risikoklasse wurde die Tarifauswahl entsprechend angepasst.";
                        if (_lebenProdukt.IstBasisRente())
                        {
                            if (risikoklasse == BT_ST_Risikoklasse.RkKeinentscheidung)
                            {
                                SetPflegeOption(hauptVersicherungsschutz, true);
                                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                                efi.AddHinweis(HINWEIS_RISIKOKLASSE);
                            }
                            else
                            {
                                SetPflegeOption(hauptVersicherungsschutz, false);
                                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                                efi.AddHinweis(HINWEIS_RISIKOKLASSE);
                            }
                        }
                        else if (_lebenProdukt.IstPrivateRente())
                        {
                            if (risikoklasse == BT_ST_Risikoklasse.RkKuenftigerSchutz)
                            {
                                SetPflegeOption(hauptVersicherungsschutz, false);
                                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                                efi.AddHinweis(HINWEIS_RISIKOKLASSE);
                            }
                        }
                    }
                }

                // Private-pension rules run after the risk-class rules and win over them. A tariff
                // limited to VorteilsRenten forces the option on. NBL, checked last, forces it off
                // with its own hint, even if the tariff rule had just set it on.
                if (hauptVersicherungsschutz.IstPrivateRente())
                {
                    if (IstTarifVorhanden(BT_Tarifezugriff.L_PrivatRenteNurVorteilsRenten))
                    {
                        SetPflegeOption(hauptVersicherungsschutz, true);
                        efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }


                    if (_lebenProdukt.IstNbl())
                    {
                        SetPflegeOption(hauptVersicherungsschutz, false);
                        efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        efi.AddHinweis("In der NBL gibt es keinen Tarif mit Pflegeoption (VorteilsRente).");
                    }
                }

                // The field is bound and added with the product passed by ref, after any forced
                // value has already been written.
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(efi, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

                return true;
            }

            SetPflegeOption(hauptVersicherungsschutz, null);
            return false;
        }

        #endregion
    }
}
