/*
 * Copies values from input fields (BT_ErfassungsfeldInfo) into the Zulagenrente calculator's
 * product, persons and allowance data, choosing the action by each field's Schluessel.
 * setWertVoreinstellungen handles whole groups. For the preset groups it applies every child field
 * to the separate RechnerFuerVoreinstellungen instance through setWertInVersicherungsschutz,
 * setWertInUeberschussInvest and setWertPerson. It then runs the product-line follow-up.
 * setWertInVersicherungsschutz and setWertPerson handle the keys specific to this calculator and
 * pass all other keys to the base class. ZulagenDaten.Kinder is the shared child list:
 * SetAnzahlKinderFuerZulagenRechner sizes it, and the per-child setters write into it by index, so
 * they only take effect once the list is long enough.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
	/// <summary>
	/// Hier wird der Rechner für die Zulagenrente verwaltet 
	/// BT_ZulagenRenteRechner_Create
	/// </summary>
	public partial class BT_ZulagenRenteRechner
		: BT_LebenOF
	{
        #region SYRIVO.Net.BL.Basis.BT_DMSchnittstelle

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertVoreinstellungen
        /// </summary>
        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Without a field there is nothing to apply.
            if (_erfassungInfo == null)
				return;

			// Only these four group keys are handled; any other group key leaves everything
			// unchanged.
			switch (_erfassungInfo.Schluessel)
			{
                case "GruppeProgrammeinstellungen":
                    // Program settings are applied on this instance itself, not on the preset
                    // calculator.
                    foreach (BT_ErfassungsfeldInfo tmpInfo in _erfassungInfo.KindInfos)
					{
						SetWertProgrammeinstellungen(tmpInfo);
					}
					break;
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                    // The preset list is filled before the IstSetterNichtAufrufen check, so it is
                    // filled even when the setters below are skipped.
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    if (_erfassungInfo.IstSetterNichtAufrufen())
                        return;

                    // Every write in this branch goes to the RechnerFuerVoreinstellungen instance
                    // and its product, not to this calculator's own product.
                    BT_ZulagenRenteRechner tmpRechnerFuerVoreinstellungen = this.RechnerFuerVoreinstellungen;
                    BT_Elementarprodukt tmpElementarprodukt = tmpRechnerFuerVoreinstellungen.LebenElementarProduktHV;
                    // The start date of the main elementary product is reset to the preset start
                    // before any child field is applied.
                    tmpElementarprodukt.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(tmpElementarprodukt);
                    // The product reference is passed by ref to the setters below. If one of them
                    // replaces it, the product-line step after the loop receives the new object.
                    BT_Produkt tmpLebenProdukt = tmpRechnerFuerVoreinstellungen.LebenProdukt;

					foreach (BT_ErfassungsfeldInfo tmpErfassungsfeldInfo in _erfassungInfo.KindInfos)
					{
                        // Every child field is offered to all three setters, in this order, on the
                        // preset calculator.
                        tmpRechnerFuerVoreinstellungen.setWertInVersicherungsschutz(tmpErfassungsfeldInfo, ref tmpLebenProdukt);

                        tmpRechnerFuerVoreinstellungen.setWertInUeberschussInvest(tmpErfassungsfeldInfo,
                                                                                  ref tmpLebenProdukt);

                        // Person fields in the preset group target the preset calculator's insured
                        // person.
                        tmpRechnerFuerVoreinstellungen.setWertPerson(tmpErfassungsfeldInfo, tmpRechnerFuerVoreinstellungen.VersichertePerson);
                    }

					// Sonderbehandlungen, wenn ein bestimmtes Erfassungsfeld enthalten ist, muss nacharbeitung vorgenommen werden
					// Bespiel: bei der Auswahl der Produktlinie, wird z.B. Tariftabellen etc. neu vorbelegt. Hierfür wird ein
					// eigenes Restmengenobjekt benötigt
					BT_ErfassungsfeldInfo tmpProduktlinieEfi = _erfassungInfo.KindInfos.Find(_efi => _efi.Schluessel == "Produktlinie");
					// This step runs only after all child fields are applied, so the product-line
					// follow-up sees the final state of the product.
					if (tmpProduktlinieEfi != null)
					{
                        SonderbehandlungBeiAenderungProduktlinie(tmpProduktlinieEfi, tmpLebenProdukt);
					}
					break;

				case "GruppeVoreinstellungManuellerRisikozuschlag":
					foreach (BT_ErfassungsfeldInfo tmpErfassungsfeldInfo in _erfassungInfo.KindInfos)
					{
						// Manual risk surcharge presets are applied field by field on this
						// instance.
						SetWertVoreinstellungenManuellerRisikozuschlag(tmpErfassungsfeldInfo);
					}
					break;
				case "GruppeAngebotsausgabe":
					// This group has no IstSetterNichtAufrufen check, and it reads product and TAA
					// from the preset calculator.
					VoreinstellungslisteBefuellen(_erfassungInfo);
					BT_ZulagenRenteRechner tmpRechnerF = RechnerFuerVoreinstellungen;
					foreach (BT_ErfassungsfeldInfo tmpErfassungsfeldInfo in _erfassungInfo.KindInfos)
					{
						SetWertFuerAngebotsausgabe(tmpErfassungsfeldInfo, tmpRechnerF.LebenProdukt, tmpRechnerF.TAA);
					}
					break;
			}
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertInVersicherungsschutz
        /// </summary>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo,
                                                          ref BT_Produkt _lebenProdukt)
        {
            // Without a main Zulagenrente in the product, no key is processed at all.
            BT_ZulagenRente tmpZulagenvertrag = _lebenProdukt.GetZulagenRenteHV();
            if (tmpZulagenvertrag == null)
                return;

            // The insured person is looked up in PartnerListe and is only used by the
            // BuzEingeschlossen branch.
            BT_Person tmpVersPerson = tmpZulagenvertrag.GetVersichertePerson(PartnerListe);

            if (_erfassungInfo == null)
                return;

            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            string tmpSchluessel = _erfassungInfo.Schluessel;

            switch (tmpSchluessel)
            {
                // A null text is ignored. Otherwise the contribution mode is stored through
                // SetOptimierungEigenbeitrag on every call.
                case "Optimierung":
                    string tmpOptimVal = _erfassungInfo.WertText();
                    if (tmpOptimVal == null)
                        break;
                    SetOptimierungEigenbeitrag(tmpOptimVal, _lebenProdukt);

                    // The follow-up runs only when the field was actually changed, so re-applying
                    // an unchanged value keeps an existing target value.
                    if (!_erfassungInfo.IstAktualisiert())
                        break;

                    // Example: switching to Nettobeitrag clears the product's target value and
                    // marks the sibling VorgabeWert field as display only.
                    if (tmpOptimVal == BT_ST_Eigenbeitragsart.Nettobeitrag.ToString())
                    {
                        BT_Vorgabewert.SetVorgabeWert(null, _lebenProdukt);
                        BT_ErfassungsfeldInfo tmpEfi = _erfassungInfo.SucheEindeutigeGeschwisterInfo("VorgabeWert");
                        if (tmpEfi == null)
                            break;
                        tmpEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                    break;
                case "Zahlweise":
                    // bei einer Änderung des GewuenschteZahlungsweise muss ein Durchlauf des Produkt SetGewuenschteZahlungsweise ausgelöst werden, damit alle Zahlweise auf den gewünschten Zahlweisen gesetzt werden.
                    string tmpZahlweise = _erfassungInfo.WertText();
                    if (tmpZahlweise == null)
                        break;
                    
                    tmpZulagenvertrag.SetGewuenschteZahlungsweise(tmpZahlweise);
                    _lebenProdukt.SetGewuenschteZahlungsweise(tmpZahlweise);
                    break;
                case "VorgabeArt":
                    // The base class stores the kind. Afterwards the sibling VorgabeWert field is
                    // marked display only whatever kind was chosen, unless no such sibling exists.
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    BT_ErfassungsfeldInfo tmpEfiVorgabewert = _erfassungInfo.SucheEindeutigeGeschwisterInfo("VorgabeWert");
                    if (tmpEfiVorgabewert == null)
                        break;
                    tmpEfiVorgabewert.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    break;
                case "VorgabeWert":
                    // Only positive amounts are stored. For example, 1200 becomes the target
                    // value, while 0, a negative amount or null leave the current target value
                    // unchanged.
                    decimal? tmpValDez = _erfassungInfo.WertDezimal();
                    if (!tmpValDez.HasValue)
                        break;
                    if (tmpValDez > 0)
                    {
                        BT_Vorgabewert.SetVorgabeWert(tmpValDez, _lebenProdukt);
                    }
                    break;
                case "EinfacheGesundheitsfragenMitWartezeit":
                    // The flag is tri-state. If a RiesterBUZ exists, true sets a waiting time of
                    // 3, false sets 0, and null leaves the waiting time as it is.
                    VereinfachteGesundheitsfragenGewuenscht = _erfassungInfo.WertBool();

                    if (RiesterBUZ == null)
                        break;
                    if (VereinfachteGesundheitsfragenGewuenscht == true)
                    {
                        RiesterBUZ.SetWartezeit(3);
                        break;
                    }
                    if (VereinfachteGesundheitsfragenGewuenscht == false)
                    {
                        RiesterBUZ.SetWartezeit(0);
                        break;
                    }
                    break;
                case "AltersvorsorgewirksameLeistungen":
                    // The flag is stored as given, including null.
                    AvwlGewuenscht = _erfassungInfo.WertBool();
                    break;
                case "BuzEingeschlossen":
                    // Null does nothing. True creates the BuzRR for the insured person and passes
                    // the first matching Arbeitskraftabsicherung to SetRiesterBuz; this is null if
                    // none matches. False removes the BUZ and the product's ZVS target
                    // calculations.
                    bool? tmpWertZahl = _erfassungInfo.WertBool();
                    if (!tmpWertZahl.HasValue)
                        break;
                    if (tmpWertZahl == true)
                    {
                        BT_ZVS_BuzRR.ErzeugeBuzRR(_lebenProdukt, tmpVersPerson);
                        BT_ArbeitskraftAbsicherung tmpArbeitskraftAbsicherung =
                            _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, tmpVersPerson).FirstOrDefault();

                        SetRiesterBuz(tmpArbeitskraftAbsicherung);
                        break;
                    }
                    if (tmpWertZahl == false)
                    {
                        BT_ZVS_Buz.LoescheBuz(_lebenProdukt, tmpVersPerson);
                        _lebenProdukt.LoescheVorgabeberechnungenZvs();
                        break;
                    }
                    break;
                default:
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
            }
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertPerson
        /// </summary>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Both a field and a person are required; setters can also be suppressed through the
            // field.
            if (_erfassungInfo == null)
                return;
            if (_person == null)
                return;
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            switch (_erfassungInfo.Schluessel)
            {
                case "Familienstand":
                    // The old status is captured before the base class writes the new one, so that
                    // a change into marriage or partnership can be detected below.
                    BT_ST_Familienstand? tmpFamilienstand = _person.Familienstand;

                    base.setWertPerson(_erfassungInfo, _person);

                    if (_erfassungInfo.IstAktualisiert())
                    {
                        // When the new status is neither married nor registered partnership, the
                        // spouse contract is switched off and both partner eligibility flags are
                        // reset to null.
                        if (_person.Familienstand != BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7 &&
                            _person.Familienstand != BT_ST_Familienstand.Verheiratet_2)
                        {
                            BT_VertragFuerEhegatteOF.SetVertragFuerEhegatte(this, false, _person);
                            ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = null;
                            ZulagenDaten.ZulagePartnerBeruecksichtigen = null;
                        }
                        else if ((tmpFamilienstand != BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7 &&
                                 _person.IstInEingetragenerLebenspartnerschaft())
                                || (tmpFamilienstand != BT_ST_Familienstand.Verheiratet_2 &&
                                    _person.IstVerheiratet()))
                        {
                            if (EhegatteBzwLebenspartner != null)
                            {
                                _person.SetPartnerBeziehungAbhängigVomFamilienstand(EhegatteBzwLebenspartner);

                                // RecreateErfassungsfelder wird später aufgerufen. Hierduch wird ggf. die Gruppenstruktur bestehender Erfassungsfelder (bei Heirat tritt das auf) verändert.
                                // Daraufhin wird Wert u.U. nocheinmal im Setter der KundeBLRZ aufgerufen. Hierduch wird u.U. ein Fehler bei der Angebotserstellung produziert, da der Familienstand in Person neu \
                                // gesetzt wird. (in Angebotsdaten ist er nicht gesetzt)
                                EhegatteBzwLebenspartner.Familienstand = _person.Familienstand; 
                            }
                        }

                        // In the compact calculator with tax consideration, the person's taxable
                        // income is cleared after the status changes.
                        if (TAA.IstKompaktRechner() && IstSteuerlicheBetrachtungGewuenscht)
                        {
                            _person.SetZuVersteuerndesEinkommen(null);
                        }
                    }
                    break;
                case "Berufsstand":
                case "StellungImBerufPartner":
                    // Both keys are stored by the base class first; after a change with tax
                    // consideration, the taxable income is cleared.
                    base.setWertPerson(_erfassungInfo, _person);

                    if (_erfassungInfo.IstAktualisiert())
                    {
                        if (IstSteuerlicheBetrachtungGewuenscht)
                            _person.SetZuVersteuerndesEinkommen(null);
                        if(TAA.IstKompaktRechner() && IstSteuerlicheBetrachtungGewuenscht)
                            _person.SetZuVersteuerndesEinkommen(null);
                    }
                    break;
                case "EinkommenBruttoJahr":
                    // The gross income is copied into ZulagenDaten before the base class handles
                    // it, even when the value did not change.
                    if (ZulagenDaten != null)
                        ZulagenDaten.EinkommenVorjahr = _erfassungInfo.WertDezimal();
                    base.setWertPerson(_erfassungInfo, _person);

                    if (_erfassungInfo.IstAktualisiert())
                    {
                        if (IstSteuerlicheBetrachtungGewuenscht)
                        {
                            _person.SetZuVersteuerndesEinkommen(null);

                            // If the Zulagenrente customer is a different person from the one
                            // edited, that customer's taxable income is cleared as well.
                            BT_Person tmpKundeZulagenRente = KundeZulagenRente;
                            if (tmpKundeZulagenRente != _person && tmpKundeZulagenRente != null)
                            {
                                tmpKundeZulagenRente.SetZuVersteuerndesEinkommen(null);
                            }
                        }
                    }
                    break;
                case "EinkommenBruttoJahrPartner":
                    // The partner's gross income goes into ZulagenDaten first, then the base class
                    // stores it on the person.
                    ZulagenDaten.EinkommenVorjahrPartner = _erfassungInfo.WertDezimal();
                    base.setWertPerson(_erfassungInfo, _person);
                    break;
                case "Steuerberechnung":
                    base.setWertPerson(_erfassungInfo, _person);

                    if (_erfassungInfo.IstAktualisiert())
                    {
                        if (IstSteuerlicheBetrachtungGewuenscht)
                            _person.SetZuVersteuerndesEinkommen(null);
                    }
                    break;
                case "VertragFuerEhegatte":
                    // A null text is ignored; otherwise the text is written through this
                    // calculator for the given person.
                    string tmpSichtbarText = _erfassungInfo.WertText();
                    if (tmpSichtbarText == null)
                        break;
                    BT_VertragFuerEhegatteOF.FuelleBipro(this, tmpSichtbarText, _person);
                    break;
                case "Foerderberechtigung":
                    string tmpFforderberch = _erfassungInfo.WertText();
                    if (tmpFforderberch == null)
                        break;
                    // The spouse eligibility is first written to this calculator's product. When a
                    // partner contract exists, it is read back through Create and used to
                    // configure that contract.
                    BT_EhegatteFoerderungsberechtigt.FuelleBipro(tmpFforderberch, LebenProdukt);

                    if (VertragFuerPartnerVorhanden)
                    {
                        BT_EhegatteFoerderungsberechtigt tmpEhegatteFoerderungsberechtigtVertrag =
                            BT_EhegatteFoerderungsberechtigt.Create(LebenProdukt);
                        if (tmpEhegatteFoerderungsberechtigtVertrag != null)
                        {
                            // Mittelbar marks the partner contract as Partner and, on change,
                            // clears its target value. Unmittelbar marks it as Selbst and, on
                            // change, sets its mode to Bruttobeitrag.
                            if (tmpEhegatteFoerderungsberechtigtVertrag.Text ==
                                BT_EhegatteFoerderungsberechtigt.Mittelbar.Text)
                            {
                                BT_FoerderungsberechtigungInfo.FuelleBipro(BT_FoerderungsberechtigungInfo.Partner.Text,
                                                                           BLPartnerVertrag.LebenProdukt);
                                if (_erfassungInfo.IstAktualisiert())
                                {
                                    BT_Vorgabewert.SetVorgabeWert(null, BLPartnerVertrag.LebenProdukt);
                                }
                            }
                            else if (tmpEhegatteFoerderungsberechtigtVertrag.Text ==
                                     BT_EhegatteFoerderungsberechtigt.Unmittelbar.Text)
                            {
                                BT_FoerderungsberechtigungInfo.FuelleBipro(BT_FoerderungsberechtigungInfo.Selbst.Text,
                                                                           BLPartnerVertrag.LebenProdukt);
                                if (_erfassungInfo.IstAktualisiert())
                                {
                                    BLPartnerVertrag.SetOptimierungEigenbeitrag(BT_ST_Eigenbeitragsart.Bruttobeitrag.ToString(),
                                                                                BLPartnerVertrag.LebenProdukt);
                                }
                            }
                        }
                    }
                    // Whatever eligibility was chosen, the spouse's job position in the partner
                    // contract is reset to an empty string.
                    if (EhegatteZulagenRenteImPartnerVertrag != null)
                    {
                        EhegatteZulagenRenteImPartnerVertrag.SetStellungImBeruf(String.Empty);
                    }
                    break;
                case "AnzahlKinder":
                    // A null count is ignored. Otherwise the base class stores it and the child
                    // list is resized to match.
                    int? tmpKinder = _erfassungInfo.WertZahl();
                    if (!tmpKinder.HasValue)
                        break;
                    base.setWertPerson(_erfassungInfo, _person);

                    SetAnzahlKinderFuerZulagenRechner(tmpKinder);
                    break;
                case "EigenbeitragPartner":
                case "Eigenbeitrag":
                    // Both keys write to this calculator's product. Null is ignored; on change the
                    // mode becomes Nettobeitrag. Then the kind is always set to BruttoBeitrag and
                    // the amount is stored as the target value.
                    decimal? tmpEigeneBeitrag = _erfassungInfo.WertDezimal();
                    if (!tmpEigeneBeitrag.HasValue)
                        break;

                    if (_erfassungInfo.IstAktualisiert())
                        SetOptimierungEigenbeitrag(BT_ST_Eigenbeitragsart.Nettobeitrag.ToString(),
                                                   base.LebenProdukt);

                    BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, LebenProdukt);
                    BT_Vorgabewert.SetVorgabeWert(tmpEigeneBeitrag, LebenProdukt);
                    break;
                default:
                    base.setWertPerson(_erfassungInfo, _person);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertAngebot
        /// </summary>
        public override void SetWertAngebot(BT_ErfassungsfeldInfo _erfassungInfo, BT_TAA _taa)
        {
            if (_erfassungInfo == null)
                return;

            if (_taa == null)
                return;

            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            // Only UmfangAusgabe is handled. It is applied here and then forwarded to the partner
            // contract with that contract's own TAA.
            switch (_erfassungInfo.Schluessel)
            {
                case "UmfangAusgabe":
                    base.SetWertAngebot(_erfassungInfo, _taa);
                    if (BLPartnerVertrag != null)
                        BLPartnerVertrag.SetWertAngebot(_erfassungInfo, BLPartnerVertrag.TAA);
                    break;
            }
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertFuerKind
        /// </summary>
        protected void SetWertFuerKind(BT_ErfassungsfeldInfo _erfassungInfo, int _anStelle, BT_ZulagenDaten _zulagenDaten)
        {
            // Each child field of the group is applied to the child at position _anStelle.
            if (_erfassungInfo == null)
				return;

            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;


            foreach (BT_ErfassungsfeldInfo tmpErfassungsfeldInfo in _erfassungInfo.KindInfos)
			{
				SetWertFuerKindEinEfi(tmpErfassungsfeldInfo, _anStelle, _zulagenDaten);
			}
		}

        /// <summary>
        /// BT_ZulagenRenteRechner_SetWertFuerKindEinEfi
        /// </summary>
        public void SetWertFuerKindEinEfi(BT_ErfassungsfeldInfo _einKindEfi, int _anStelle, BT_ZulagenDaten _zulagenDaten)
		{
			// The two keys are checked independently; any other key is ignored.
			if (_einKindEfi.Schluessel == "KinderzulageBis")
			{
				int? tmpWert = _einKindEfi.WertZahl();
				if (tmpWert.HasValue)
				{
					SetKindFoerdHoechstAlter(tmpWert, _anStelle, _zulagenDaten);
				}
			}
			if (_einKindEfi.Schluessel == "KinderZuordnung")
			{
                string tmpKinderZuordnungSichtbarText = _einKindEfi.WertText();
                if (tmpKinderZuordnungSichtbarText != null)
				{
                    // The text is searched for the names of Kunde and Partner. If it contains
                    // both, the partner assignment runs second and overwrites the customer's
                    // PartnerID, provided the spouse exists.
                    if (tmpKinderZuordnungSichtbarText.Contains(BT_Enumerationen.BT_VP.Kunde.ToString()))
                    {
                        SetKindZuordnung(KundeZulagenRente, _anStelle);
                    }
                    if (tmpKinderZuordnungSichtbarText.Contains(BT_Enumerationen.BT_VP.Partner.ToString()))
                    {
                        SetKindZuordnung(EhegatteZulagenRenteImPartnerVertrag, _anStelle);
                    }
				}
			}
		}

        /// <summary>
        /// BT_ZulagenRenteRechner_SetOptimierungEigenbeitrag
        /// </summary>
        public void SetOptimierungEigenbeitrag(string _eigenBeitr, BT_Produkt _lebenProdukt)
        {
            // The mode is always stored. VorgabeArt is forced to BruttoBeitrag only when
            // IstZulagenSteuerOptimiert is true.
            BT_OptimierungZulagenRenteInfo.FuelleBipro(_eigenBeitr, _lebenProdukt);

            if (IstZulagenSteuerOptimiert)
            {
                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
            }
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetVerrechnungsmodell
        /// </summary>
        public void SetVerrechnungsmodell(bool? _verrechnungsModell)
        {
            // Null is treated as false.
            ZulagenDaten.Verrechnungsmodell = _verrechnungsModell ?? false;
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetAnzahlKinderFuerZulagenRechner
        /// </summary>
        public void SetAnzahlKinderFuerZulagenRechner(int? _anzahlNeu)
		{
			// Null or a count of zero or less empties the list. Otherwise the list grows by
			// appending the customer's children from the old count on, or shrinks from the end.
			if ((_anzahlNeu <= 0) || (!_anzahlNeu.HasValue))
			{
				ZulagenDaten.Kinder.Clear();
				return;
			}
			int? tmpAnzahlAlt = AnzahlKinderInZulagenDaten;
			if (_anzahlNeu != tmpAnzahlAlt)
			{
				if (_anzahlNeu > tmpAnzahlAlt)
				{
					for (int i = tmpAnzahlAlt.Value; i < _anzahlNeu; i++)
					{
                        // Children come from Daten for the customer's PartnerID and are taken by
                        // position. Example: old count 1, new count 3, but the customer has 2
                        // children: only child index 1 is added, so the list ends with 2 entries.
                        BT_Person[] tmpKinder = Daten.GetKinderZuPerson(KundeZulagenRente.PartnerID).ToArray();
						if (i < tmpKinder.Count())
						{
                            BT_Person tmpKind = tmpKinder[i];
							if (tmpKind != null)
								ZulagenDaten.Kinder.Add(new BT_Kind{PartnerID =tmpKind.PartnerID});
						}
					}
				}
				else if (tmpAnzahlAlt > _anzahlNeu)
				{
					// Removing from the end keeps the indices of the remaining children valid.
					// Example: old 3, new 1 removes index 2, then index 1.
					for (int i = tmpAnzahlAlt.Value; i > _anzahlNeu; i--)
					{
						ZulagenDaten.Kinder.RemoveAt(i-1); // Index beginnt bei 0, deshalb -1
					}
				}
			}
		}

        /// <summary>
        /// BT_ZulagenRenteRechner_SetKindFoerdHoechstAlter
        /// </summary>
        public void SetKindFoerdHoechstAlter(int? _wert, int _index, BT_ZulagenDaten _zulagenDaten)
		{
			// Nothing is written when the value or the data is null, the index is not below Count,
			// or the entry is null.
			if ((_wert != null) && (_zulagenDaten != null))
				if (_index < _zulagenDaten.Kinder.Count)
					if (_zulagenDaten.Kinder[_index] != null)
						_zulagenDaten.Kinder[_index].Foerderungshoechstalter = _wert;
		}

        /// <summary>
        /// BT_ZulagenRenteRechner_SetKindZuordnung
        /// </summary>
        public void SetKindZuordnung(BT_Person _person, int _index)
		{
			if ((_person != null) && (ZulagenDaten.Kinder != null))
				if (_index < ZulagenDaten.Kinder.Count)
					if (ZulagenDaten.Kinder[_index] != null)
					{
						// The Zuordnung object is created on first use; later calls only overwrite
						// its PartnerID.
						if (ZulagenDaten.Kinder[_index].Zuordnung == null)
							ZulagenDaten.Kinder[_index].Zuordnung = new BT_KindZuordnung();
						ZulagenDaten.Kinder[_index].Zuordnung.PartnerID = _person.PartnerID;
					}
        }

        /// <summary>
        /// BT_ZulagenRenteRechner_SetVorgabenFuerKompaktrechner
        /// </summary>
        public void SetVorgabenFuerKompaktrechner(BT_Produkt _lebenProdukt)
        {
            // The spouse's gender and status, then the child assignments and field-less setters
            // are applied before the contribution kind is set.
            SetGeschlechtDesEhegattenAnhandKunde();
            SetFamilienstandDesEhegattenLebenspartnerAnhandKunde();
            SetzeKinderzuordnungenFuerRechnerSeite();
            SetterOhneErfassungsfeld();

            // For the compact calculator the product kind is always BruttoBeitrag.
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);

            // With tax consideration, married or partnered customers get SplittingtabelleZvE and
            // single customers get GrundtabelleZvE. Any other status leaves the tax setting
            // unchanged.
            if (IstSteuerlicheBetrachtungGewuenscht && TAA.IstKompaktRechner())
            {
                if (KundeZulagenRente.IstVerheiratet() || KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    BT_SteuerberechnungInfo.Set(BT_SteuerberechnungInfo.SplittingtabelleZvE.Schluessel, KundeZulagenRente,
                                                _lebenProdukt.GetHauptVersicherung());
                }
                else if (KundeZulagenRente.IstLedig())
                {
                    BT_SteuerberechnungInfo.Set(BT_SteuerberechnungInfo.GrundtabelleZvE.Schluessel, KundeZulagenRente,
                                                _lebenProdukt.GetHauptVersicherung());
                }
            }
        }

        /// <summary>
        /// Children default to the customer. They go to the spouse only when a spouse contract
        /// object and a spouse exist, the partner is explicitly not directly eligible (null does
        /// not count), and VertragFuerEhegatte is true. Assignment happens only when IstPartnerBl
        /// is false, and then every child in ZulagenDaten goes to the chosen person.
        /// </summary>
        private void SetzeKinderzuordnungenFuerRechnerSeite()
        {
            BT_Person tmpKinderZuordnungBeiVerrechnung = KundeZulagenRente;
            BT_VertragFuerEhegatte tmpBtVertragFuerEhegatte = BT_VertragFuerEhegatteOF.Create(this);
            if (tmpBtVertragFuerEhegatte != null && EhegatteZulagenRenteImPartnerVertrag != null
                    && IstPartnerUnmittelbarFoerderberechtigt == false)
            {
                if (tmpBtVertragFuerEhegatte.VertragFuerEhegatte == true)
                {
                    tmpKinderZuordnungBeiVerrechnung = EhegatteZulagenRenteImPartnerVertrag;
                }
            }
            if (IstPartnerBl == false)
            {
                for (int i = 0; i < AnzahlKinderInZulagenDaten; i++)
                {
                    SetKindZuordnung(tmpKinderZuordnungBeiVerrechnung, i);
                }
            }
        }
    }
}
