/*
 * Carries the sales application's setters that write form input into the life-insurance data
 * model: survivor cover on a pension product, the daily sickness-benefit tariff after a change of
 * job status, children and their birth dates, statutory pension obligation, subsidy eligibility,
 * tax and income fields, and statutory and private health-insurance contributions. Most setters
 * take a person or product and create missing sub-objects (occupation, statutory health insurance,
 * income entry) on first write. Some also add or remove entries in the shared PartnerListe. The
 * private health contribution setters act only for the customer or the spouse/partner, through
 * their analysis partner data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
	/// <summary>
	/// Verkaufsanwendung 
	/// </summary>
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
        public void SetHinterbliebenschutz(BT_Elementarprodukt _hv, bool? _hinterbliebenenSchutzSetzen, bool _produktAttributeLoeschen = true)
        {
            // Survivor cover is only handled for BT_Rente products; any other elementary product
            // leaves the method without changes.
            BT_Rente rente = _hv as BT_Rente;
            if (rente != null)
            {
                BT_Person mitVersPerson = _hv.GetMitVersichertePerson(PartnerListe);
                // A null flag means "no decision" and changes nothing; only explicit true or false
                // take effect.
                if (_hinterbliebenenSchutzSetzen == true)
                {
                    if (mitVersPerson == null)
                    {
                        // Without an existing co-insured person, a placeholder person with a fresh
                        // GUID is created and linked to the pension by that PartnerID, so later
                        // input has a partner to write into.
                        mitVersPerson = new BT_Person() {PartnerID = Guid.NewGuid().ToString()};

                        PartnerListe.Add(mitVersPerson);

                        rente.MitversichertePerson = new BT_MitversichertePerson() { PartnerID = mitVersPerson.PartnerID };
                    }

                    rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung(true);

                    // Survivor cover is set together with a call to SetPflegeOption with null.
                    SetPflegeOption(rente, null);

                    // By default, switching survivor cover on discards all previously chosen
                    // product attributes of the pension.
                    if (_produktAttributeLoeschen)
                    {
                        rente.Produktattribut.Clear();
                        rente.WeiteresProduktAttribut.Clear();
                    }
                }
                else if (_hinterbliebenenSchutzSetzen == false)
                {
                    if (mitVersPerson != null)
                    {
                        // Switching off removes the co-insured person from the partner list and
                        // unlinks it both from the class-level MitVersichertePerson and from the
                        // pension itself.
                        PartnerListe.Remove(mitVersPerson);
                        MitVersichertePerson = null;
                        rente.MitversichertePerson = null;
                    }
                    rente.Hinterbliebenenversorgung = null;

                    // The attribute for continued pension payment on care dependency is dropped
                    // together with survivor cover; the other attributes stay.
                    if (_hv.Produktattribut.Contains(BT_ST_Produktattribut.WENN_VERUNFALLTE_PERSON_PFLEGEBEDUERTFTIG_WIRD_SO_WIRD_KOSTENLOS_DIE_RENTE_WEITERGEZAHLT_ABCORE))
                    {
                        _hv.Produktattribut.Remove(BT_ST_Produktattribut.WENN_VERUNFALLTE_PERSON_PFLEGEBEDUERTFTIG_WIRD_SO_WIRD_KOSTENLOS_DIE_RENTE_WEITERGEZAHLT_ABCORE);
                    }
                }
            }
        }
        #region KrankheitstagegeldOption

        /// <summary>
        /// Funktion, die nach Änderung der Stellung im Beruf das Krankentagegeld mit angepasst
        /// Es wird der Versicherungsnehmer berücksichtigt
        /// </summary>
        /// <param name="_person">Diese Person bezieht sich die Stellung im Beruf</param>
        /// <param name="_stellungimberuf">Die Stellung im Beruf</param>
        private void KrankTagegeldNachAendernStellungImBerufAendern(BT_Person _person, string _stellungimberuf)
        {
            //Es wird die Option Krankentagegeld berücksichtigt
            //Wenn der Kunde nicht Selbstständig war und nun Selbstständig wird oder umgekehrt
            //Dann muss ein anderer Tarif drinstehen
            if ((!_person.IstSelbststaendig() &&
                 (_stellungimberuf == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() ||
                  _stellungimberuf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.ToString() ||
                  _stellungimberuf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54.Wert.ToString())) ||
                (_person.IstSelbststaendig() &&
                 _stellungimberuf != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() &&
                 _stellungimberuf != BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.ToString() &&
                 _stellungimberuf != BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54.Wert.ToString()))
            {
                // Reached only when the new job status crosses the self-employed boundary: a
                // non-self-employed person gets one of codes 04, 53 or 54, or a self-employed
                // person gets any other code. Without a health product nothing changes.
                if (TAA.HatKrankenVersicherung())
                {
                    // Only a tariff whose ID equals the TG6 tariff ID from BT_ZVS_TG6 is switched;
                    // other tariffs in the health product are left alone.
                    var tarif = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(ep => ep.TarifID == BT_ZVS_TG6.GetTG6TarifID());

                    if (tarif != null)
                    {
                        // The new tariff ID depends on what _person.IstSelbststaendig() returns at
                        // this point, picking TG6S for true and TG6 for false.
                        tarif.TarifID = _person.IstSelbststaendig()
                                            ? BT_Tarif.KV_TARIFE.TG6S.ToString()
                                            : BT_Tarif.KV_TARIFE.TG6.ToString();

                        // The short description is only rewritten when one is already filled in;
                        // an empty description stays empty.
                        if(!string.IsNullOrEmpty(TAA.GetKrankenProdukt().Kurzbeschreibung))
                            TAA.GetKrankenProdukt().Kurzbeschreibung = _person.IstSelbststaendig()
                                                                                         ? "Arbeitnehmer ab der 7. Woche"
                                                                                         : "Selbständige ab der 7. Woche";
                    }
                }
            }
        }

        #endregion

        /// <summary>
		/// Legt das Geburtsdatum an der Stelle im Zulagenformular fest
		/// </summary>
		public virtual void SetKindGebDat(DateTime? _gebDat, int _anStelle)
		{
			// A null date or a position at or beyond the current child count is ignored.
			if (_gebDat.HasValue && _anStelle < AnzahlKinder)
			{
				// The children are taken into an array so that _anStelle can be mapped to a
				// PartnerID; the second enumeration then finds the matching child object to
				// update.
				BT_Person[] kinder = Daten.GetKinderZuPerson(Kunde.PartnerID).ToArray();

				foreach (BT_Person kind in Daten.GetKinderZuPerson(Kunde.PartnerID))
				{
					if (kind.PartnerID == kinder[_anStelle].PartnerID)
					{
						kind.Geburtsdatum_DateTime = _gebDat;
					}
				}
			}
		}

		protected virtual void SetWertFuerKind(BT_ErfassungsfeldInfo _erfassungInfo, int _anStelle)
		{
			// Setters are skipped entirely when the field info is flagged as not to call them.
			if (_erfassungInfo == null) return;
			if (_erfassungInfo.IstSetterNichtAufrufen()) return;

			foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
			{
				// Only the "GebDat" sub-field is evaluated; any other sub-field of the child entry
				// is ignored, as is an empty date.
				if (efi.Schluessel == "GebDat")
				{
					DateTime? wert = efi.WertDatum();
					if (wert != null)
					{
						SetKindGebDat(wert, _anStelle);
					}
				}
			}
		}

		/// <summary>
		/// Legt die Anzahl der Kinder der Zulagenanalyse fest
		/// </summary>
		/// <param name="_anzahlNeu">Anzahl der Kinder, die in die Tarifierung einzubeziehen sind</param>
		public void SetAnzahlKinder(int? _anzahlNeu)
		{
            // A negative count is rejected. A null count passes this check, but the comparisons
            // below are then false, so nothing is added or removed.
            if (_anzahlNeu < 0) return;

			int? anzahlAlt = AnzahlKinder;

			if (_anzahlNeu != anzahlAlt)
			{
				if (_anzahlNeu > anzahlAlt)
				{
                    // Each new child gets a Kind_03 relationship pointing to the customer, which
                    // is how children are found again for the customer.
                    var beziehung = new BT_Partnerbeziehung { Art = BT_EnumPartnerbeziehungBasis.Kind_03, PartnerID = Kunde.PartnerID };

                    // A missing old count counts as zero. Example: old 1, new 3 runs i = 1 and 2,
                    // adding two children.
                    for (var i = anzahlAlt ?? 0; i < _anzahlNeu; i++)
					{
                        var kind = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                        kind.Partnerbeziehung.Add(beziehung);

                        PartnerListe.Add(kind);
					}
				}
				else if (_anzahlNeu < anzahlAlt)
				{
                    // Children are removed from the highest position down. Example: old 3, new 1
                    // removes GetKind(2), then GetKind(1).
                    for (var i = anzahlAlt ?? 0; i > _anzahlNeu; i--)
					{
						PartnerListe.Remove(GetKind(i - 1));
					}
				}
			}
		}
        public void SetGesetzlRentenVers(string _grvPflicht, BT_Person _person)
        {
            if(_person!=null)
            {
                // The occupation object is created on demand so the flag below always has a
                // target.
                if(_person.Berufstaetigkeit == null)
                {
                    _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                }
                // The value is matched by prefix into three states: "GRV…" means not exempt,
                // "KeineGRV…" means exempt, and anything else clears the flag to unknown.
                // "KeineGRV" does not start with "GRV", so the two prefixes cannot overlap.
                if (_grvPflicht.StartsWith("GRV"))
                {
                    _person.Berufstaetigkeit.SozVersBefreit = false;
                }
                else if (_grvPflicht.StartsWith("KeineGRV"))
                {
                    _person.Berufstaetigkeit.SozVersBefreit = true;
                }
                else
                {
                    _person.Berufstaetigkeit.SozVersBefreit = null;
                }
            }
        }

        public void SetPartnerUnmittelbarFoerderberechtigt(bool? _gewuenscht)
        {
            // Only a subsidised pension with existing subsidy data takes the value; for any other
            // main product the call has no effect.
            var rente = LebenElementarProduktHV as BT_ZulagenRente;

            if (rente != null && rente.ZulagenDaten != null)
            {
                rente.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = _gewuenscht;
            }
        }
        /// <summary>
        /// Setzt die Werte in das DM
        /// </summary>
        public virtual void SetWertFuerPersonFuerSteuerdaten(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Nothing is written without field info or a person, or when the field info is flagged
            // as not to call setters.
            if (_erfassungInfo == null) return;
            if (_person == null) return;
            if (_erfassungInfo.IstSetterNichtAufrufen()) return;

            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    // These keys are grouping nodes. Their children are flattened one level and
                    // handed to setWertPerson one by one, while any other key is passed on
                    // directly.
                    case "GruppeSteuerdaten":
                    case "SteuerdatenKunde":
                    case "SteuerdatenEhegatte":
                    case "Vorsorgeaufwendungen":
                    case "Einkommensdaten":
                        {
                            foreach (BT_ErfassungsfeldInfo efiKind in efi.KindInfos)
                            {
                                setWertPerson(efiKind, _person);
                            } break;
                        }
                    default:
                        {
                            setWertPerson(efi, _person);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Setzt den Monatlichen Zusatzbeitrag für die gesetzliche Krankenvers.
        /// </summary>
        public void SetZusatzBeitragZalrorixMonat(decimal? _zusatzbeitrag, BT_Person _person)
        {
            // The statutory health-insurance object is created on first write, so the monthly
            // additional contribution and the contribution rate can be set in any order.
            if (_person.GesetzlicheKrankenversicherung == null)
            {
                _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
            }
            _person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = _zusatzbeitrag;
        }
        /// <summary>
        /// Setzt den Wert für den Krankenkasse Beitragssatz
        /// </summary>
        public void SetBeitragsSatzZalrorix(decimal? _beitragsSatz, BT_Person _person)
        {
            if (_person.GesetzlicheKrankenversicherung == null)
            {
                _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
            }
            _person.GesetzlicheKrankenversicherung.Beitragssatz = _beitragsSatz;
        }
        /// <summary>
        /// Setzt den PkvBeitrag im Monat in unsere DM
        /// </summary>
        public void SetBeitragPkvPflegeMonat(decimal? _beitragPkvPflege, BT_Person _person)
        {
            // Only the customer and the spouse/partner are handled, matched by PartnerID; for any
            // other person the value is dropped.
            if (_person.PartnerID == Kunde.PartnerID)
            {
                #region Krankenversicherung und Pflegepflicht

                if (AnalysePartnerDatenKunde != null)
                {
                    // If private full health contracts already exist, the monthly contribution
                    // goes into the first one.
                    if (AnalysePartnerDatenKunde.BestehendePrivateKrankenVollVertraege().Any())
                    {
                        AnalysePartnerDatenKunde.BestehendePrivateKrankenVollVertraege().FirstOrDefault().MonatsbeitragKV = _beitragPkvPflege;
                    }
                    else
                    {
                        // With no contract and a non-null amount, a contract is created with the
                        // amount in the first position and zeros in the others. A null amount
                        // never creates a contract.
                        if (_beitragPkvPflege != null)
                        {
                            AnalysePartnerDatenKunde.SetPrivateKrankenVollVersicherung((decimal)_beitragPkvPflege, 0.0M, 0.0M);
                        }
                    }
                }

                #endregion
            }
            else if (_person.PartnerID == EhegatteBzwLebenspartner.PartnerID)
            {
                #region Krankenversicherung und Pflegepflicht

                // Same handling as for the customer, applied to the spouse/partner's analysis
                // data.
                if (AnalysePartnerDatenLebensEhepartner != null)
                {
                    if (AnalysePartnerDatenLebensEhepartner.BestehendePrivateKrankenVollVertraege().Any())
                    {
                        AnalysePartnerDatenLebensEhepartner.BestehendePrivateKrankenVollVertraege().FirstOrDefault()
                            .MonatsbeitragKV = _beitragPkvPflege;
                    }
                    else
                    {
                        if (_beitragPkvPflege != null)
                        {
                            AnalysePartnerDatenLebensEhepartner.SetPrivateKrankenVollVersicherung((decimal)_beitragPkvPflege,0.0M,0.0M);
                        }
                    }
                }

                #endregion
            }
        }
        /// <summary>
        /// Setzt den PkvBeitrag im Monat in unsere DM
        /// </summary>
        public void SetBeitragPkvPflegeMonatBeguenstigt(decimal? _beitragPkvPflegeBeguenstigt, BT_Person _person)
        {
            if (_person.PartnerID == Kunde.PartnerID)
            {
                #region Krankenversicherung und Pflegepflicht

                if (AnalysePartnerDatenKunde != null)
                {
                    if (AnalysePartnerDatenKunde.BestehendePrivateKrankenVollVertraege().Any())
                    {
                        // Here the value is the basic (privileged) contribution and goes into
                        // MonatsBasisBeitragKV of the first existing contract.
                        AnalysePartnerDatenKunde.BestehendePrivateKrankenVollVertraege().FirstOrDefault().MonatsBasisBeitragKV = _beitragPkvPflegeBeguenstigt;
                    }
                    else
                    {
                        if (_beitragPkvPflegeBeguenstigt != null)
                        {
                            // A new contract receives the value in the third position, with the
                            // first two set to zero. Example: 250.00 gives (0, 0, 250.00).
                            AnalysePartnerDatenKunde.SetPrivateKrankenVollVersicherung(0.0M, 0.0M, (decimal)_beitragPkvPflegeBeguenstigt);
                        }
                    }
                }

                #endregion
            }
            else if (_person.PartnerID == EhegatteBzwLebenspartner.PartnerID)
            {
                #region Krankenversicherung und Pflegepflicht

                if (AnalysePartnerDatenLebensEhepartner != null)
                {
                    if (AnalysePartnerDatenLebensEhepartner.BestehendePrivateKrankenVollVertraege().Any())
                    {
                        AnalysePartnerDatenLebensEhepartner.BestehendePrivateKrankenVollVertraege().FirstOrDefault()
                            .MonatsBasisBeitragKV = _beitragPkvPflegeBeguenstigt;
                    }
                    else
                    {
                        if (_beitragPkvPflegeBeguenstigt != null)
                        {
                            // Same as the customer branch, applied to the spouse/partner's
                            // analysis data.
                            AnalysePartnerDatenLebensEhepartner.SetPrivateKrankenVollVersicherung(0.0M, 0.0M, (decimal)_beitragPkvPflegeBeguenstigt);
                        }
                    }
                }

                #endregion
            }
        }
        /// <summary>
        /// Wird verwendet, um die Berechnungsart festzulegen
        /// </summary>
        public void SetNettoBerechnungsArt(string _nettoBerechnungsArt, BT_Person _person)
        {
            // An income entry is created when none exists, so there is always an entry to write
            // the calculation method into.
            if (_person.Einkommen.Count < 1)
            {
                _person.Einkommen.Add(new BT_Einkommen());
            }
            // Only an exact, case-sensitive enum member name is accepted. Numeric strings or
            // unknown names leave the method unchanged, and the value is written to the last
            // income entry.
            if(Enum.GetNames(typeof(BT_ST_NaeherungErfassung)).Contains(_nettoBerechnungsArt))
            {
                _person.Einkommen.Last().NettoBerechnungsArt = (BT_ST_NaeherungErfassung)Enum.Parse(typeof(BT_ST_NaeherungErfassung),_nettoBerechnungsArt);
            }
        }
	}
}
