/*
 * Supplies a Biene-Maja calculator with its preset calculators, its preset lists and the
 * input-field infos (EFIs) for its input screen. Each preset calculator is created on first access
 * and kept in a field. On every access it is given this calculator's current user, so rights
 * checks inside it match the caller. Each EFI builder looks at the product's main insurance. It
 * either returns a field whose default may be replaced by a value from the given preset list, or
 * returns null; some builders also clear matching product data or delete a product position when
 * they return null. The desired-provision choice field is added to a group and bound to the
 * product by reference through two accessor members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis.Plausibilitäten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    /// <summary>
    /// Klasse für Biene-Maja-Rechner
    /// </summary>
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        /// <summary>
        /// Standardkonstruktor - BT_Antrag - OF
        /// </summary>
        public BT_BieneMajaRechner(Net.DM.Bipro.Tarifierung.BT_TAA _taa)
            : base(_taa)
        {
            // The module name is written to the TAA first because the next line reads it from
            // there to name the logging application; calculators built inside this class, such as
            // the school-disability preset, set both again.
            _taa.Modulname = Global.Version.Modul.LV_BieneMaja.ToString();
            Global.Logging.Log4BT.Applikation = _taa.Modulname;
        }

        /// <summary>
        /// Wird bei Bedarf erzeugt
        /// und dem Bestand-OF proagiert
        /// </summary>
        public BT_BieneMajaRechner RechnerFuerVoreinstellungenVermoegensaufbau
        {
            get
            {
                // Created only on first access and reused afterwards, so any state set on the
                // preset calculator stays between accesses.
                if (m_rechnerFuerVoreinstellungenVermoegensaufbau == null)
                {
                    // Uses the same factory method as RechnerFuerVoreinstellungen, but the two
                    // properties hold separate instances and never share state.
                    m_rechnerFuerVoreinstellungenVermoegensaufbau = BT_LebenFactory.CreateBieneMajaRechnerRente();
                    // Marks the new instance as a preset calculator; this flag is set only when
                    // the instance is created.
                    m_rechnerFuerVoreinstellungenVermoegensaufbau.IstVoreinstellungBl = true;
                }
                //Aktuelle Benutzerinformation ggf. aktualisieren
                m_rechnerFuerVoreinstellungenVermoegensaufbau.AktuellerBenutzer = this.AktuellerBenutzer;
                // The user was copied just before this, on every access, so a reused instance
                // never keeps an earlier user.
                return m_rechnerFuerVoreinstellungenVermoegensaufbau;
            }
        }

        /// <summary>
        /// Wird bei Bedarf erzeugt
        /// und dem Bestand-OF proagiert
        /// </summary>
        public BT_BieneMajaRechner RechnerFuerVoreinstellungenSchulunfaehigkeit
        {
            get
            {
                if (m_rechnerFuerVoreinstellungenSchulunfaehigkeit == null)
                {
                    // Unlike the other two presets, this one is built from an application
                    // initialised with two nulls and the standard labour-force protection product,
                    // then wrapped in this class's constructor.
                    m_rechnerFuerVoreinstellungenSchulunfaehigkeit = new BT_BieneMajaRechner(
                            BT_LebenFactory.InitBieneMajaAntrag(
                                    null,
                                    null,
                                    BT_LebenFactory.StandardBieneMajaArbeitskraftabsicherung()));
                    // Marks the instance as a preset calculator, as the other two preset
                    // properties do.
                    m_rechnerFuerVoreinstellungenSchulunfaehigkeit.IstVoreinstellungBl = true;
                }
                //Aktuelle Benutzerinformation ggf. aktualisieren
                m_rechnerFuerVoreinstellungenSchulunfaehigkeit.AktuellerBenutzer = this.AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungenSchulunfaehigkeit;
            }
        }

        /// <summary>
        /// Wird bei Bedarf erzeugt
        /// und dem Bestand-OF proagiert
        /// </summary>
        public BT_BieneMajaRechner RechnerFuerVoreinstellungen
        {
            get
            {
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    // A third instance from the same factory, independent of the asset-building
                    // preset.
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateBieneMajaRechnerRente();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }
                //Aktuelle Benutzerinformation ggf. aktualisieren
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = this.AktuellerBenutzer;
                // Returned with the current user copied in, as in the other preset properties.
                return m_rechnerFuerVoreinstellungen;
            }
        }

        /// <summary>
        /// Voreinstellungsliste
        /// </summary>
        public List<BT_ErfassungsfeldInfo> VoreinstellungListeVermoegensaufbau
        {
            get
            {
                // Lazily creates an empty list, so callers never receive null from the getter.
                if (m_voreinstellungListeVermoegensaufbau == null)
                {
                    m_voreinstellungListeVermoegensaufbau = new DM.Basis.BT_List<BT_ErfassungsfeldInfo>();
                }
                return m_voreinstellungListeVermoegensaufbau;
            }
            set
            {
                // Setting null is accepted; the next get then replaces it with a new empty list,
                // so earlier entries are gone.
                m_voreinstellungListeVermoegensaufbau = value;
            }
        }

        /// <summary>
        /// Voreinstellungsliste
        /// </summary>
        public List<BT_ErfassungsfeldInfo> VoreinstellungListeSchulunfaehigkeit
        {
            get
            {
                // Same lazy rule as the asset-building list: a null field becomes a new empty list
                // on the next get.
                if (m_voreinstellungListeSchulunfaehigkeit == null)
                {
                    m_voreinstellungListeSchulunfaehigkeit = new DM.Basis.BT_List<BT_ErfassungsfeldInfo>();
                }
                return m_voreinstellungListeSchulunfaehigkeit;
            }
            set
            {
                m_voreinstellungListeSchulunfaehigkeit = value;
            }
        }

        /// <summary>
        /// Fügt die Vorsorge - Auswahlliste für Biene-Maja hinzu.
        /// </summary>
        private void GewuenschtjalveNexEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            // Without a product or a main insurance no field is added to the group.
            if (_lebenProdukt == null) return;
            if (_lebenProdukt.GetHauptVersicherung() == null) return;

            // The default starts as null and is filled only by the rights checks below.
            BT_ErfassungsfeldInfo<string> _efi = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "GewuenschtjalveNex",
                AnzeigeText = "Gewünschte Vorsorge",
                PflichtFeld = false,
                UpdateNoetig = true,
                StandardWert = null
            };
            BT_AuswahlEintrag<string> voreinstellungVermoegensaufbau = new BT_AuswahlEintrag<string>("Vermoegensaufbau", "Vermögensaufbau");
            BT_AuswahlEintrag<string> voreinstellungSchulunfaehigkeit = new BT_AuswahlEintrag<string>("reine Schul-/Berufsunfaehigkeitsabsicherung", "reine Schul-/Berufsunfähigkeitsabsicherung");
            // The rights here are exclusions: holding L_KeinVermoegensaufbauBieneMaja removes the
            // asset-building option.
            if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinVermoegensaufbauBieneMaja)) 
            {
                _efi.AuswahlListe.Add(voreinstellungVermoegensaufbau);
                _efi.StandardWert = voreinstellungVermoegensaufbau.Schluessel;
            }

            // Asset building wins the default when both options are allowed. Example: a user
            // holding only the asset-building exclusion gets one entry, and the school-disability
            // key becomes the default. A user holding both exclusions gets an empty list with a
            // null default.
            if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinSchulunfaehigkeitBieneMaja))
            {
                _efi.AuswahlListe.Add(voreinstellungSchulunfaehigkeit);
                if (_efi.StandardWert == null)
                {
                    _efi.StandardWert = voreinstellungSchulunfaehigkeit.Schluessel;
                }
            }

            // Adds the field to the group and passes the product by reference, together with the
            // two members that read and write the field's value in the product's insurance cover.
            _efi.AddToMitRefLebenProdukt(_gruppe,
                                         ref _lebenProdukt,
                                         getWertVersicherungsschutzObj,
                                         setWertInVersicherungsschutz);
        }

        private BT_ErfassungsfeldInfo<bool?> GetVersorgerMitversichernEfi(ref BT_Produkt _lebenProdukt,
                                                        List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // The product is passed by reference because SetzeVersorgerMitversichernJn below
            // changes it.
            if (_lebenProdukt == null) return null;
            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVers == null) return null;
            // For a labour-force protection main insurance, null is returned without resetting the
            // provider flag, unlike the non-Biene-Maja branch further down.
            if (_hauptVers is BT_ArbeitskraftAbsicherung) return null;
            if (_hauptVers.IstBieneMaja())
            {
                BT_ErfassungsfeldInfo<bool?> _efi = new BT_ErfassungsfeldInfo<bool?>()
                {
                    Schluessel = "VersorgerMitversichern",
                    AnzeigeText = "Versorger mitversichern",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = false
                };
                // A preset value may replace the default of false here, but the rights check below
                // runs afterwards and can still force the value to true.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                
                if (this.AktuellerBenutzer != null)
                {
                    bool istBieneMajaVersorgerMitversichernErforderlich = false;
                    if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BieneMajaVersorgerMitversichernErforderlich))
                    {
                        istBieneMajaVersorgerMitversichernErforderlich = true;
                    }

                    // When the right requires the provider to be insured, the product flag is set
                    // to true, the default becomes true and the field is display-only, so the user
                    // cannot turn it off.
                    if (istBieneMajaVersorgerMitversichernErforderlich)
                    {
                        SetzeVersorgerMitversichernJn(true, ref _lebenProdukt);
                        _efi.StandardWert = true;
                        _efi.AddKennzeichen(DM.Schnittstelle.BT_Kennzeichen.NurAnzeige);
                    }
                }

                return _efi;
            }
            else
            {
                // Any other main insurance clears the provider flag by setting it to null, and no
                // field is returned.
                SetzeVersorgerMitversichernJn(null, ref _lebenProdukt);
                return null;
            }
        }

        /// <summary>
        /// Erstellt aufgrund des Geschäftsvorgangs die Schnittstelle 2.0 EFI für das Ende der
        /// Versorgungsphase des Kindes. D.h. die Personen-Gruppe des Vertrages wird durchlaufen und
        /// für jede Person die Parameter für eine Einstellung des Endes der Versorgungsphase im Geschäfts-
        /// vorgang geprüft. Liefert eine Person korrekte Daten, werden alle anderen Personen ignoriert.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt-Objekt in dem das Element in der Personengruppe gesucht wird</param>
        /// <param name="_voreinstellungen">Voreinstellungsliste bezogen auf Vermögenaufbau oder Schulunfaehigkeittung</param>
        /// <returns>EFI für das Ende der Versorgungsphase des Kindes</returns>
        private BT_ErfassungsfeldInfo<int?> GetVersorgungsphaseBisAlterEfi(BT_Produkt _lebenProdukt,
                                                        List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null) return null;
            // BT_UebergangsalterKind decides from the product, tariff limits, user, partners and
            // module whether the field is allowed, and it supplies the field's bounds.
            BT_UebergangsalterKind _uebergangsalter = new BT_UebergangsalterKind(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, this.GetModul(TAA));
            if (_uebergangsalter.IstUebergangsalterKindErlaubt())
            {
                // Min and Max come from the check object, while the label and default come from
                // static members of its class.
                BT_ErfassungsfeldInfo<int?> _efi = new BT_ErfassungsfeldInfo<int?>()
                {
                    Schluessel = "VersorgungsphaseBisAlter",
                    PflichtFeld = true,
                    AnzeigeText = BT_UebergangsalterKind.Feldtext,
                    Min = _uebergangsalter.MinWert,
                    Max = _uebergangsalter.MaxWert,
                    StandardWert = BT_UebergangsalterKind.Standardwert(),
                    UpdateNoetig = true
                };
                // A preset value, if one is present, replaces the static default.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                return _efi;
            }
            else
            {
                // When the transition age is not allowed, any value already stored in the product
                // is cleared, so a stale age does not remain.
                _lebenProdukt.SetUebergangsalterKind(null);
                return null;
            }
        } 

        /// <summary>
        /// Liefert das Erfassungsfeldinfo zur Anlage der Überschüsse für in ein Biene-Maja-Produkt integrierte BU-Rente Kind.
        /// </summary>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungen</param>
        /// <returns>Erfassungsfeld</returns>
        private BT_ErfassungsfeldInfo<string> GetAnlageDerUeberschuesseKindBuzRente(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null) return null;
            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();
            // Only a junior protection letter without a provider gets this field; every other case
            // returns null without changing the product.
            if (_hauptVers != null && _hauptVers.IstJuniorSchutzBriefOhneVersorger())
            {
                // The field is built by the EFI factory for the current user and then only gets
                // its default from the presets.
                BT_ErfassungsfeldInfo<string> _efi = BT_LebenEfiFactory.AnlageDerUeberschuesseKindBuzRente(AktuellerBenutzer);
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                return _efi;
            }

            return null;
        }

        /// <summary>
        /// Erstellt für das Biene-Maja-Produkt mit BU die Voreinstellung für die BU-Ausprägung
        /// mit der BU-Zusatzausprägung.
        /// </summary>
        /// <returns>Erfassungsfeld BU-Ausprägung mit Zusatz</returns>
        private BT_ErfassungsfeldInfo<string> GetBuAuspraegungVersorgerEFI(BT_Produkt _lebenProdukt,
                                                List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null) return null;

            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVers == null) return null;

            // Both conditions are needed: a junior protection letter with one provider and a
            // premium waiver for the insured person.
            if (_hauptVers.IstJuniorSchutzBriefEinVersorger() &&
                _lebenProdukt.GetBeitragsbefreiung(VersichertePerson) != null)
            {
                List<BT_AuswahlEintrag<string>> _auswahlListeAuspraegung = new List<BT_AuswahlEintrag<string>>();
                // Without a current user no comfort entry is added, so the list then holds only
                // the Standard entry.
                if (this.AktuellerBenutzer != null)
                {
                    // Both comfort labels use the same KomfortBU key, so the right changes only
                    // the label shown, not the stored value.
                    if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    {
                        _auswahlListeAuspraegung.Add(
                            new BT_AuswahlEintrag<string>(
                                DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU.Wert.ToString(), "Business-Plus"));
                    }
                    else
                    {
                        _auswahlListeAuspraegung.Add(
                            new BT_AuswahlEintrag<string>(
                                DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU.Wert.ToString(), "Comfort"));
                    }
                }
                _auswahlListeAuspraegung.Add(
                    new BT_AuswahlEintrag<string>(
                        DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU.Wert.ToString(), "Standard"));
                // The default is the KomfortBU key, which a preset value can still replace below.
                BT_ErfassungsfeldInfo<string> _efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "BuVersorger",
                    AnzeigeText = "BU-Ausprägung für Versorger",
                    AuswahlListe = _auswahlListeAuspraegung,
                    PflichtFeld = true,
                    StandardWert = DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU.Wert.ToString()
                };
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                return _efi;
            }

            return null;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für die Anlage der Ueberschuesse des mitversicherten Versorgers bei Biene-Maja im Produkt Juniorschutzbriefe.
        /// 
        /// Die Überschußanlage bei BU-Kind hängt ausschließlich vom BU-Vertrag ab. (BL.Leben.BT_UeberschussInfo)
        /// </summary>
        private BT_ErfassungsfeldInfo<string> GetAnlageUeberschuesseBuVersorgerEFI(BT_Produkt _lebenProdukt,
                                                List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null) return null;

            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVers == null) return null;

            // Uses the same condition as the BU-variant field, so the two provider fields appear
            // together or not at all.
            if (_hauptVers.IstJuniorSchutzBriefEinVersorger() &&
                _lebenProdukt.GetBeitragsbefreiung(VersichertePerson) != null)
            {
                // ToList puts the supplied entries into a new list for this field.
                List<BT_AuswahlEintrag<string>> _auswahlListe = BT_UeberschussInfo.UeberschussListeVorRentenbeginnBieneMajaVersorger().ToList();
                BT_ErfassungsfeldInfo<string> _efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "AnlageDerUeberschuesseMitversicherterVersorger",
                    AnzeigeText = "Anlage der Überschüsse Mitversicherter Versorger",
                    AuswahlListe = _auswahlListe,
                    PflichtFeld = true,
                    StandardWert = BT_UeberschussInfo.Beitragsabzug.Text
                };
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                return _efi;
            }

            return null;
        }

        /// <summary>
        /// Liefert den EFI der BieneMaja UnfallSchutz KOMPAKT.
        /// </summary>
        /// <param name="_lebenProdukt">Leben-Produkt</param>
        /// <param name="_voreinstellungen">Voreinstellungsliste</param>
        /// <returns>EFI der BieneMaja UnfallSchutz KOMPAKT</returns>
        private BT_ErfassungsfeldInfo<bool?> GetBieneMajaUnfallSchutzKompaktEfi(BT_Produkt _lebenProdukt,
                                                        List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            if (_lebenProdukt == null) return null;
            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVers == null) return null;
            // Needs a Biene-Maja main insurance and no tariff that excludes the accident
            // combination; otherwise the else branch deletes any existing accident position and
            // returns null.
            if (_hauptVers.IstBieneMaja() && !IstTarifVorhanden(BT_Tarifezugriff.L_KeineUnfallKombi))
            {
                // The field comes from a factory property, and only its default is set here from
                // the presets.
                BT_ErfassungsfeldInfo<bool?> _efi = BT_LebenEfiFactory.BieneMajaUnfallSchutzKompaktEfi;
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                
                return _efi;
            }
            else
            {
                //Löscht ggfs. eine vorhande Produktposition wegen abzuwählendem EFI
                LoescheBieneMajaUnfallSchutzKompakt();
                return null;
            }
        }

        /// <summary>
        /// Liefert den EFI der Biene-Maja-KrankenZusatzversicherung.
        /// KV-PobPLUS - BMZ KV - Allgemein hinterlegt.
        /// <para>Besonderheit Kranken-Tarife anderer GPLs: Für die Tarifierung des Produkts Biene-Maja werden intern die Grundtarife aus
        /// anderen Produktlinien auf Basis der versichertet Person 'zusammengerechnet' - z.B. PlusIkNG2. Die entsprechende Produktinformation
        /// wird als Liste eingelesen.</para>
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <param name="_voreinstellungen">EFI-Liste der Voreinstellungen</param>
        /// <returns>EFI der Biene-Maja-KrankenZusatzversicherung</returns>
        private BT_ErfassungsfeldInfo<bool?> GetBieneMajaKrankenZusatzversicherungEfi(BT_Produkt _lebenProdukt,
                                                        List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // The first two exits return null without deleting any health position.
            if (_lebenProdukt == null) return null;
            BT_Elementarprodukt _hauptVers = _lebenProdukt.GetHauptVersicherung();

            if (_hauptVers == null) return null;
            // With the tariff that excludes the health combination, null is returned early and,
            // like the other exit paths, an existing health position is deleted here.
            if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineKVKombiPEGSG1))
            {
                //Löscht ggfs. eine vorhande Produktposition wegen abzuwählendem EFI
                LoescheBieneMajaKrankenZusatzversicherung();
                return null;
            }
            if (_hauptVers.IstBieneMaja())
            {
                // The field comes from the EFI factory, and its default is then taken from the
                // presets.
                BT_ErfassungsfeldInfo<bool?> _efi = BT_LebenEfiFactory.BieneMajaKrankenZusatzversicherungEfi;
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(_efi, _voreinstellungen);
                
                // When the product has no start date, the first day of the next month is used for
                // the date checks below.
                DateTime _produktBeginn = _lebenProdukt.Beginn_DateTime.HasValue ?
                                                   _lebenProdukt.Beginn_DateTime.Value :
                                                   BT_AllgemeineFunktionen.NaechsterMonatsErster();
                // Example: if the start falls before the earliest allowed health start, an info
                // message with that date in short date form is added. The field is made
                // display-only and any health position is deleted.
                if (_produktBeginn < BT_Begrenzungen.MinVersicherungsBeginnKVAllgemein())
                {
                    _efi.AddMeldung(Global.Meldung.BT_MeldungsFactory.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Info, Global.Meldung.BT_ST_Meldung.st000004,
                                   String.Format(
                                        Net.BL.LebenBasis.Properties.Resources.HinweisKVRueckdatierung,
                                        BT_Begrenzungen.MinVersicherungsBeginnKVAllgemein().ToShortDateString())));
                    _efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    //Löscht ggfs. eine vorhande Produktposition wegen abzuwählendem EFI
                    LoescheBieneMajaKrankenZusatzversicherung();
                }
                // Checked on its own and not as an else branch, so a start outside both limits
                // would get both messages.
                if (_produktBeginn > BT_Begrenzungen.MaxVersicherungsBeginnKVAllgemein())
                {
                    _efi.AddMeldung(Global.Meldung.BT_MeldungsFactory.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Info, Global.Meldung.BT_ST_Meldung.st000004,
                                   String.Format(
                                        Net.BL.LebenBasis.Properties.Resources.HinweisKVVordatierung, 
                                        BT_Begrenzungen.MaxVersicherungsBeginnKVAllgemein().ToShortDateString())));
                    _efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    //Löscht ggfs. eine vorhande Produktposition wegen abzuwählendem EFI
                    LoescheBieneMajaKrankenZusatzversicherung();
                }

                // The field is returned even when it was made display-only and the position
                // deleted, so the message can still be shown.
                return _efi;
            }
            else
            {
                //Löscht ggfs. eine vorhande Produktposition wegen abzuwählendem EFI
                LoescheBieneMajaKrankenZusatzversicherung();
                // Any main insurance that is not Biene-Maja gets no field, and any existing health
                // position is deleted.
                return null;
            }
        }
    }
}
