/*
 * Maps an entry-field key onto a value read from a health-insurance product, so that the entry
 * fields can be filled. GetWertProdukt switches on the key of the field info. For most keys it
 * reads tariffs, daily rates, contributions or waiting-period statuses from the product, with Info
 * helper classes choosing which tariff of a list is set. Many tariff keys also look at the
 * product's insured person: whether that person was already on the product, or had the tariff set
 * explicitly, chooses between an explicit answer such as "Kein", false or 0 and null. Keys that
 * break, and unknown keys, end at one shared null return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Oberflächensteuerung für Berechnung der Krankenkomponente
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Alle Eigenschaften die die Oberfläche sich abfragt
        /// <summary>
        /// Holt einen Wert vom Produkt zu einem Schlüssel
        /// </summary>
        /// <remarks>
        /// Nutzt immer die Person am Expander zur Ermittlung des Produktes
        /// </remarks>
        /// <param name="_erfassungInfo">Information über das Erfassungsfeld</param>
        /// <param name="_produkt">Versicherungsvorschlag, in welchem abgefragt werden soll</param>
        /// <returns></returns>
        public virtual object GetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
        {
            // The key selects the case below, and a key that matches no case reaches default and
            // returns null. _erfassungInfo is dereferenced without a check, so a null argument
            // throws a NullReferenceException here.
            String schluessel = _erfassungInfo.Schluessel;
            // The person is resolved once, from the product through PartnerListe, and many cases
            // share it. Without a product it is null, and every check that needs the person is
            // skipped, so a non-null person also implies a non-null _produkt.
            BT_Person personAmExpander = (_produkt != null) ? _produkt.GetVersichertePerson(PartnerListe) : null;




            // Each case either returns directly or breaks. A break leads to the final null return,
            // so for those keys null means no explicit value, while a returned false, 0 or "Kein"
            // is an explicit answer.
            switch (schluessel)
            {
                case "VersicherungGewuenscht":
                    {
                        // This key is answered per person. The person is taken from the expander
                        // field info rather than from the product, and the value comes from
                        // GetWertPerson, so _produkt plays no part.
                        BT_Person kinderPerson = HolePersonZuExpander(_erfassungInfo);
                        if (kinderPerson == null)
                        {
                            return null;
                        }
                        else
                        {
                            return GetWertPerson(_erfassungInfo, kinderPerson);
                        }
                    }
                case "VersBeginn":
                    {
                        // A sale product in TAA takes precedence: the begin date of its first
                        // entry is returned even when _produkt is null. The product's own begin
                        // date applies only when TAA holds no list or an empty one.
                        if (TAA.Verkaufsprodukt != null)
                        {
                            BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
                            if (verkaufsprodukt != null)
                            {
                                return verkaufsprodukt.Beginn_DateTime;
                            }
                        }
                        return (_produkt != null) ? _produkt.Beginn_DateTime : null;
                    }
                case "Vertragsstatus":
                case "VertragsstatusMitTechnischeDaten":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // Create reads the contract status from the product. When it yields
                        // nothing, only the MitTechnischeDaten variant tries a second source.
                        object _wertAusRisikoDaten = BT_VertragsstatusInfo.Create(_produkt);
                        if (_wertAusRisikoDaten == null)
                        {
                            if (schluessel == "VertragsstatusMitTechnischeDaten")
                            {
                                // The fallback is the company designation stored in the technical
                                // data. A null or empty string there still ends in null.
                                string _wertAusTechnischeDaten = TechnischeDaten.GetWertZuSchluessel(BT_TechnischeDatenEnum.Gesellschaftsbezeichnung.ToString());
                                if (!String.IsNullOrEmpty(_wertAusTechnischeDaten))
                                {
                                    return _wertAusTechnischeDaten;
                                }
                            }
                            return null;
                        }
                        else
                        {
                            // A status that is found is returned as its string form in both
                            // variants, so the technical data are read only when Create gives no
                            // status.
                            return _wertAusRisikoDaten.ToString();
                        }
                    }
                case "Versicherungsart":
                    {
                        // _produkt is passed to Create without a null check here. The key of the
                        // selection entry is returned, or null when Create gives no entry.
                        BT_AuswahlEintrag<String> auswahl = BT_VersicherungsartInfo.Create(_produkt);
                        if (auswahl == null)
                        {
                            return null;
                        }
                        return auswahl.Schluessel;
                    }
                case "Auslandsreiseversicherung":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The nullable enum is returned by its name. A null value breaks out to
                        // the final null return.
                        BT_ST_KVEinzelFamilie? auslandsreise = BT_AuslandsreiseversicherungInfo.Create(_produkt);
                        if (auslandsreise != null)
                            return auslandsreise.ToString();
                        break;
                    }
                case "Zahlweise":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The desired payment mode of this product is returned as text. When none
                        // is set, the case ends in null.
                        if (_produkt.GewuenschteZahlungsweise != null)
                            return _produkt.GewuenschteZahlungsweise.ToString();
                        break;
                    }
                case "ZahlweiseInVerkaufsprodukt":
                    {
                        // Unlike Zahlweise, this reads the class's own Verkaufsprodukt property
                        // and ignores _produkt.
                        if (Verkaufsprodukt == null)
                        {
                            return null;
                        }
                        if (Verkaufsprodukt.GewuenschteZahlungsweise != null)
                            return Verkaufsprodukt.GewuenschteZahlungsweise.ToString();
                        break;
                    }
                case "GruppenvertragBei":
                    {
                        // The result comes from the customer through
                        // BT_GruppenvertragspartnerInfo.Create, with false as the second argument,
                        // and is returned unchanged whatever the product is.
                        return BT_GruppenvertragspartnerInfo.Create(getKunde(), false);
                    }
                case "AmbulantTarif":
                    {
                        // The ambulatory tariff is picked from the list of new tariffs. Here null
                        // and an empty string both count as unset, while the stationary and dental
                        // cases test for null only.
                        String tarifW = BT_InfoTarifBasis<BT_AmbulantInfo>.GetWert(_produkt, BT_AmbulantInfo.AlleNeuen());
                        if (String.IsNullOrEmpty(tarifW) && personAmExpander != null)
                        {
                            // A person who was already on the product gets the literal "Kein"
                            // instead of an empty value. A new person keeps the null or empty
                            // value from GetWert.
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return "Kein";
                            }
                        }
                        return tarifW;
                    }
                case "StationaerTarifVoll":
                case "StationaerTarif":
                    {
                        String tarifW = null;
                        // The insurance type picks the tariff list: full-cover tariffs for full
                        // cover, all tariffs for supplementary cover. Any other type, or no type,
                        // leaves the value null.
                        if (_produkt != null && _produkt.Versicherungsart != null && _produkt.Versicherungsart == BT_ST_KVVersicherungart.Vollversicherung)
                        {
                            tarifW = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt,
                                BT_StationaerInfo.AlleVoll());
                        }
                        else if (_produkt != null && _produkt.Versicherungsart != null && _produkt.Versicherungsart == BT_ST_KVVersicherungart.Zusatzversicherung)
                        {
                            tarifW = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt,
                                BT_StationaerInfo.Alle());
                        }

                        // Only null triggers the "Kein" check, so an empty string from GetWert is
                        // passed on as it is. Example: a Vollversicherung product without a
                        // stationary tariff gives "Kein" for a person already on it, and null for
                        // a new person.
                        if (tarifW == null && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return "Kein";
                            }
                        }

                        return tarifW;
                    }
                case "ZahnTarifBeihilfe":
                case "ZahnTarifVoll":
                case "ZahnTarif":
                    {

                        String tarifW = null;
                        // The insurance type picks the list: full-cover tariffs for full cover,
                        // all tariffs for supplementary cover, and the Beihilfe list for Beihilfe.
                        // The three keys are not told apart, and any other type leaves tarifW
                        // null.
                        if (_produkt != null && _produkt.Versicherungsart != null)
                        {
                            switch (_produkt.Versicherungsart)
                            {
                                case BT_ST_KVVersicherungart.Vollversicherung:
                                    tarifW = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt,
                                        BT_ZahnInfo.AlleVoll());
                                    break;
                                case BT_ST_KVVersicherungart.Zusatzversicherung:
                                    tarifW = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt,
                                        BT_ZahnInfo.Alle());
                                    break;
                                case BT_ST_KVVersicherungart.Beihilfe:
                                    tarifW = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt,
                                        BT_ZahnInfo.ListeBeihilfe());
                                    break;
                            }
                        }

                        if (tarifW == null && personAmExpander != null)
                        {
                            // Dental also yields "Kein" when the "Zahn" tariff was set explicitly
                            // for the person, even if that person is new to the product.
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID)
                                || GetTarifGesetztFuerPerson("Zahn", personAmExpander))
                            {
                                return "Kein";
                            }
                        }
                        return tarifW;
                    }
                case "TagegeldTaTarif":
                    {
                        // The employee daily-allowance tariff is read straight from the product
                        // with no person check. GetWert receives _produkt even when it is null.
                        return (BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(_produkt,
                            BT_TagegeldArbeiterInfo.Alle()));
                    }
                case "TagegeldTaSatz":
                    {
                        // This returns the daily rate, not the tariff name, from the same tariff
                        // list as TagegeldTaTarif.
                        return (BT_TagegeldArbeiterInfo.GetTagegeld(_produkt,
                            BT_TagegeldArbeiterInfo.Alle()));
                    }
                case "TagegeldTs1Tarif":
                    {
                        // The two self-employed allowance slots are ordered by value: Ts1 holds
                        // the smaller tariff and Ts2 the larger one.
                        return (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_produkt));
                    }
                case "TagegeldTs2Tarif":
                    {

                        // With no larger tariff, a person already on the product gets "Kein".
                        if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt) == null && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return "Kein";
                            }
                        }

                        // The second "Kein" path also holds for new persons, but only for products
                        // whose designation is exactly Erwachsene or ErwachseneSelbstständige. Any
                        // other product returns the null larger value. GetGroesserenWert is
                        // evaluated up to three times in this case.
                        if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt) == null && _produkt != null)
                        {
                            if (_produkt.Bezeichnung == "Erwachsene" || _produkt.Bezeichnung  == "ErwachseneSelbstständige")
                            {
                                return "Kein";
                            }
                        }

                        // The larger tariff name is returned here; it is null when none is set and
                        // neither "Kein" path applied.
                        return BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt);
                    }
                case "TagegeldTs1Satz":
                    {
                        // The smaller self-employed daily rate is returned as it is, null
                        // included.
                        return (BT_TagegeldSelbststInfo.HoleTagegeldKleineren(_produkt));
                    }
                case "TagegeldTs2Satz":
                    {

                        // Returning 0 takes all of these: no larger rate, a person on the expander
                        // who was already on the product, no larger tariff, and the designation
                        // test below. Otherwise the larger rate is returned, which may be null.
                        if (BT_TagegeldSelbststInfo.HoleTagegeldGroesseren(_produkt) == null && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID)
                                && BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt) == null)
                            {
                                if (_produkt.Bezeichnung != "ErwachseneSelbstständige" 
                                    || _produkt.Bezeichnung != "Erwachsene"
                                    || _produkt.Bezeichnung.Contains("Nulleintrag"))
                                {
                                    return 0;
                                }
                            }
                        }

                        return BT_TagegeldSelbststInfo.HoleTagegeldGroesseren(_produkt);
                    }
                case "ZusatzOptVoll":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // For a person already on the product, or with OPT set explicitly, the
                        // actual flag is returned, so false stays false. For anyone else only true
                        // is returned, and false breaks to null. Example: OPT missing for a new
                        // person with no explicit setting gives null; the same product for a
                        // person already on it gives false.
                        bool wert = _produkt.HatTarif(KV_TARIFE.OPT);
                        if (personAmExpander != null
                            && (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID) ||
                                GetTarifGesetztFuerPerson(KV_TARIFE.OPT, personAmExpander)))
                        {
                            return wert;
                        }

                        if (wert)
                            return true;
                        break;
                    }
                case "PflegeVersicherungAbschliessenJN":
                    {
                        // When the key itself was set as a tariff for the person, the product's
                        // care wish is returned. _produkt.ID is safe to read there because the
                        // person exists only when a product was given.
                        if (personAmExpander != null
                            && GetTarifGesetztFuerPerson(schluessel, personAmExpander))
                        {
                            return (PflegeabsicherungGewuenschtFuerProdukt(_produkt.ID));
                        }
                        // 26.10.2015: TFS12171 (Bertragsübersichtsänderung zur Pflege)
                        // BU-Comfort/Beihilfe
                        if (_produkt != null && _produkt.IstBeihilfe())
                        {
                            return PflegeabsicherungGewuenschtFuerProdukt(_produkt.ID);
                        }
                        return null;
                    }
                case "PflegeTagessatzFest":
                    // m_pflegeVorgabe is turned into text on each call and does not depend on the
                    // product.
                    return (m_pflegeVorgabe).ToString();
                case "AmbulantePflegeGewuenscht":
                    // The class property is returned unchanged, independent of _produkt and the
                    // person.
                    return (AmbulantePflegeGewuenscht);
                case "FoerderPflege":
                    {
                        // The subsidised care tariff NPV is reported by its enum name when the
                        // product holds it.
                        if (_produkt != null && _produkt.HoleTarif(KV_TARIFE.NPV) != null)
                        {
                            return (KV_TARIFE.NPV).ToString();
                        }
                        // Without NPV, -1 is cast to KV_TARIFE and turned into text. The Zusatz
                        // cases below return the same expression when none of their tariffs is
                        // found.
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "TarifNPVJN":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The flag is returned as it is, false included, when any of four
                        // conditions holds: NPV set explicitly for the person, the person already
                        // on the product, an Erwachsene or Jugendliche product, or a Nahtlos,
                        // Integral or Prämienbonus variant. If none holds, even a true flag is not
                        // returned and the case breaks to null.
                        bool wert = _produkt.HatTarif(KV_TARIFE.NPV);
                        if (personAmExpander != null
                            && GetTarifGesetztFuerPerson(KV_TARIFE.NPV, personAmExpander))
                        {
                            return wert;
                        }
                        if (personAmExpander != null
                            && WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                        {
                            return wert;
                        }
                        if (_produkt.Bezeichnung == "Erwachsene" ||
                            _produkt.Bezeichnung == "Jugendliche")
                        {
                            return wert;
                        }
                        if (_produkt.Produktvariante == BT_KompassVarianteEnum.Nahtlos.ToString() ||
                            _produkt.Produktvariante == BT_KompassVarianteEnum.Integral.ToString() ||
                            _produkt.Produktvariante == BT_KompassVarianteEnum.Prämienbonus.ToString())
                        {
                            return wert;
                        }
                        break;
                    }
                case "PflegeTagegeldNPVWert":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }

                        // A missing NPV daily rate becomes 0 only when NPV was set explicitly for
                        // the person. Otherwise the nullable rate is returned, null included.
                        int? wert = _produkt.HoleTagegeld(KV_TARIFE.NPV);
                        if (wert == null && personAmExpander != null
                            && GetTarifGesetztFuerPerson(KV_TARIFE.NPV, personAmExpander))
                        {
                            return 0;
                        }
                        return wert;
                    }
                case "PtfJNCheckBox":
                    {
                        // This delegates with the person alone; the product is not passed.
                        return GetPtfJN(personAmExpander);
                    }
                case "PflegeGesamtbeitragPTF":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // Only the first contribution of kind Wunschbeitrag counts. A missing one,
                        // or one without an amount, gives null.
                        BT_Beitrag beitrag = _produkt.Beitrag.FirstOrDefault(_beitrag =>
                            _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                        if (beitrag != null && beitrag.Betrag != null)
                        {
                            return beitrag.Betrag;
                        }
                        return null;
                    }
                case "PflegeGesamtTagessatzPTF":
                    {
                        // Only the first entry of the sum-or-benefit list is read, and it is
                        // converted with Convert.ToInt32. A null or empty list gives null instead
                        // of an index error.
                        if (_produkt == null || _produkt.VersicherungssummeOderLeistung == null
                            || _produkt.VersicherungssummeOderLeistung.Count == 0)
                        {
                            return null;
                        }
                        return Convert.ToInt32(_produkt.VersicherungssummeOderLeistung[0].Wert);
                    }
                case "PflegeVorgabe":
                    {
                        if (_produkt == null || _produkt.VorgabeArt == null)
                        {
                            return null;
                        }
                        // Only the Tagessaetze kind maps to "Tagessatz". Every other kind that is
                        // set maps to "Beitrag", and an unset kind gives null.
                        if (_produkt.VorgabeArt == BT_EnumVorgabeBerechnungErweitert.Tagessaetze)
                        {
                            return "Tagessatz";
                        }
                        return "Beitrag";
                    }
                case "PflegeTagegeldPTFWert1":
                case "PflegeTagegeldPTFWert1A":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // BerechneTagessatzPTF computes the PTF1 daily rate on the product, and
                        // the plain key and the A key share this result.
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF1));
                    }
                case "AktionenPflegeTagegeldPTFWert1":
                    {
                        // The Aktionen keys differ from their plain counterparts only when no
                        // product is given: they return 0 instead of null. Whatever
                        // BerechneTagessatzPTF returns is passed on unchanged.
                        if (_produkt == null) return 0;
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF1));
                    }
                case "PflegeTagegeldPTFWert2":
                case "PflegeTagegeldPTFWert2A":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF2));
                    }
                case "AktionenPflegeTagegeldPTFWert2":
                    {
                        if (_produkt == null) return 0;
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF2));
                    }
                case "PflegeTagegeldPTFWert3":
                case "PflegeTagegeldPTFWert3A":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF3));
                    }
                case "AktionenPflegeTagegeldPTFWert3":
                    {
                        if (_produkt == null) return 0;
                        return
                            (_produkt.BerechneTagessatzPTF(KV_TARIFE.PTF3));
                    }
                case "SchiebereglerPTFWert1":
                    {
                        // The slider values come from GetWertPTF1 to GetWertPTF3, which receive
                        // the product even when it is null.
                        return GetWertPTF1(_produkt);
                    }
                case "SchiebereglerPTFWert2":
                    {
                        return GetWertPTF2(_produkt);
                    }
                case "SchiebereglerPTFWert3":
                    {
                        return GetWertPTF3(_produkt);
                    }
                case "PflegeTagegeldPTSWert":
                case "PflegeTagegeldPTSWertA":
                    {
                        // The PTS value comes from GetWertPTS. The Aktionen key below replaces a
                        // null result with a boxed 0.
                        return GetWertPTS(_produkt);
                    }
                case "AktionenPflegeTagegeldPTSWert":
                    {
                        return GetWertPTS(_produkt) ?? 0;
                    }
                case "PflegeTagegeldPTWert":
                    {
                        // The PT value is delegated in the same way, without a replacement for
                        // null.
                        return GetWertPT(_produkt);
                    }
                case "KrankenhausTagesatzKinder":
                case "KrankenhausTagesatz":
                case "KrankenhausTagegeldWert":
                case "KrankenhausTagegeldWert2":
                    {
                        // All four keys read the same KHT daily rate. A missing product gives
                        // a null int rather than 0.
                        return _produkt != null
                            ? _produkt.HoleTagegeld(KV_TARIFE.KHT)
                            : null;
                    }
                case "AktionenKrankenhausTagegeldWert":
                    {
                        if (_produkt == null) return 0;
                        // Both a missing product and a missing KHT rate become 0, unlike the four
                        // plain Krankenhaus keys above.
                        return _produkt.HoleTagegeld(KV_TARIFE.KHT) ?? 0;
                    }
                case "TagegeldTaAktiv":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // This follows the ZusatzOptVoll scheme, but only earlier presence on the
                        // product counts. Such a person gets the actual flag; everyone else gets
                        // true or null.
                        bool wert = _produkt.HatTA();
                        if (personAmExpander != null
                            && WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                        {
                            return wert;
                        }
                        if (wert)
                            return true;
                        break;
                    }
                case "VoreinstellungenTagegeldTaAktiv":
                    {
                        // The preset value for the employee allowance is delegated with the
                        // product alone.
                        return (GetVoreinstellungenTagegeldTAAktiv(_produkt));
                    }
                case "KrankenTagegeldSelbststaendigeJN":
                    {
                        // Either the TS or the TF allowance counts. Without a product the flag is
                        // false, and because no person exists either, the case ends in null.
                        bool wert = (_produkt != null) && (_produkt.HatTS() || _produkt.HatTF());
                        if (personAmExpander != null
                            && WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                        {
                            return wert;
                        }
                        if (wert)
                            return true; 
                        break;
                    }
                case "VoreinstellungenKrankenTagegeldSelbststaendigeJN":
                    {

                        // The preset value for the self-employed allowance is delegated with the
                        // product alone.
                        return GetVoreinstellungenKrankenTagegeldSelbststaendigeJN(_produkt);
                    }
                case "KrankenhaustagegeldJN":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // KHT follows the OPT scheme: the actual flag for a person already on the
                        // product or with KHT set explicitly, otherwise true or null.
                        bool wert = _produkt.HatTarif(KV_TARIFE.KHT);
                        if (personAmExpander != null && (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID) || 
                                                         GetTarifGesetztFuerPerson(KV_TARIFE.KHT, personAmExpander)))
                        {
                            return wert;
                        }

                        if (wert)
                            return true; 
                        break;
                    }
                case "KrankenhaustagegeldKinderJN":
                case "VoreinstellungenKrankenhaustagegeldJN":
                    {
                        // This checks HatKHT, and returns a plain bool: false,
                        // never null.
                        return (_produkt != null && _produkt.HatKHT());
                    }
                case "FreiberuflerTarifeVerwenden":
                    {
                        // The class-wide FreiberuflerTarife flag is returned only for a person
                        // already on the product, and the product itself is not read. In every
                        // other situation the result is null.
                        if (personAmExpander != null
                            && WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                        {
                            return FreiberuflerTarife;
                        }
                        break;
                    }
                case "VoreinstellungFreiberuflerTarifeVerwenden":
                    {
                        // The preset freelancer flag comes from the class and ignores both product
                        // and person.
                        return (VoreinstellungFreiberuflerTarife);
                    }
                case "GruppeAmbulant":
                case "GruppeStationaer":
                case "GruppeZahnZusatz":
                case "TagegeldTs1Aktiv":
                case "TagegeldTs2Aktiv":
                case "TagegeldAuswahlTf":
                case "GruppeTagegeldKht":
                case "GruppeTagegeldKht2":
                case "GruppePflegeTagegeld":
                case "GruppeTagegeldTa":
                    // Each of these ten group and activity keys returns true, whatever the product
                    // and the person.
                    return (true);
                case "Rabattstufe":
                    {
                        // The status object is cast to the calculation basis. Group insurance
                        // distinguishes company health insurance, Einzel_0 means single insurance,
                        // and every other basis gives null.
                        object vertragsstatus = BT_VertragsstatusInfo.Create(_produkt);
                        // Create is called with the product as it is. The unboxing casts below
                        // need its result to be a boxed BT_ST_Berechnungsgrundlage; any other type
                        // throws an InvalidCastException.
                        if (vertragsstatus != null)
                        {
                            if (((BT_ST_Berechnungsgrundlage)vertragsstatus) == BT_ST_Berechnungsgrundlage.Gruppe_1)
                            {
                                // For group contracts, the class flag
                                // BetrieblicheKrankenversicherung chooses between the two group
                                // labels.
                                if (BetrieblicheKrankenversicherung)
                                {
                                    return "betriebliche Krankenversicherung";
                                }
                                return "Gruppenversicherung";
                            }
                            if (((BT_ST_Berechnungsgrundlage)vertragsstatus) == BT_ST_Berechnungsgrundlage.Einzel_0)
                            {
                                return "Einzelversicherung";
                            }
                        }
                        return null;
                    }
                case "ZusatzStationaer":
                    {
                        if (_produkt != null)
                        {
                            // Tariffs are tested in the order SG1, SG2, SZU, SG2A, and the first
                            // one present is returned by name.
                            if (_produkt.HoleTarif(KV_TARIFE.SG1) != null)
                            {
                                return (KV_TARIFE.SG1).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.SG2) != null)
                            {
                                return (KV_TARIFE.SG2).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.SZU) != null)
                            {
                                return (KV_TARIFE.SZU).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.SG2A) != null)
                            {
                                return (KV_TARIFE.SG2A).ToString();
                            }
                            else if (_produkt.StationaerAusVoreinstellungen == false)
                            {
                                return ((KV_TARIFE)(-1)).ToString();
                            }
                            
                            return ((KV_TARIFE)(-1)).ToString();
                            }
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "ZusatzErgaenzung":
                    {
                        if (_produkt != null)
                        {
                            // Combinations are checked before single tariffs. Otherwise a product
                            // with INFORM and SUH would show only INFORM.
                            if (_produkt.HoleTarif(KV_TARIFE.INFORM) != null
                                && _produkt.HoleTarif(KV_TARIFE.SUH) != null)
                            {
                                // The pair is joined with a semicolon, for example "INFORM;SUH". A
                                // product with INFORM and AMED but no SUH fails both pair tests
                                // and reaches the single INFORM branch.
                                return (KV_TARIFE.INFORM).ToString()
                                    + ";" + (KV_TARIFE.SUH).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.SUH) != null
                                && _produkt.HoleTarif(KV_TARIFE.AMED) != null)
                            {
                                return (KV_TARIFE.SUH).ToString()
                                    + ";" + (KV_TARIFE.AMED).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.INFORM) != null)
                            {
                                return (KV_TARIFE.INFORM).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.SUH) != null)
                            {
                                return (KV_TARIFE.SUH).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.AMED) != null)
                            {
                                return (KV_TARIFE.AMED).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.PEG) != null)
                            {
                                return (KV_TARIFE.PEG).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.FTBKV) != null)
                            {
                                return (KV_TARIFE.FTBKV).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.KOMP) != null)
                            {
                                return (KV_TARIFE.KOMP).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.KOMPZ) != null)
                            {
                                return (KV_TARIFE.KOMPZ).ToString();
                            }
                            else if (_produkt.HoleTarif(KV_TARIFE.CARE) != null)
                            {
                                return (KV_TARIFE.CARE).ToString();
                            }
                            else if (_produkt.ErgaenzungAusVoreinstellungen == false)
                            {
                                return ((KV_TARIFE)(-1)).ToString();
                            }
                            // Whether ErgaenzungAusVoreinstellungen is false or not, a product
                            // without any of these tariffs gives the same -1 text.
                            return ((KV_TARIFE)(-1)).ToString();
                        }
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "ZusatzVorsorge":
                    {
                        if (_produkt != null)
                        {
                            // VORS takes precedence over VSOptiMedPlus when both are
                            // present.
                            if (_produkt.HoleTarif(KV_TARIFE.VORS) != null)
                            {
                                return (KV_TARIFE.VORS).ToString();
                            }
                            if (_produkt.HoleTarif(KV_TARIFE.VSOptiMedPlus) != null)
                            {
                                return (KV_TARIFE.VSOptiMedPlus).ToString();
                            }
                            // With neither VORS nor VSOptiMedPlus present, the -1 text results
                            // independent of VorsorgeAusVoreinstellungen.
                            if (_produkt.VorsorgeAusVoreinstellungen == false)
                            {
                                return ((KV_TARIFE)(-1)).ToString();
                            }
                            return ((KV_TARIFE)(-1)).ToString();
                        }
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "ZusatzZahn":
                    {
                        if (_produkt != null)
                        {
                            // Dental add-ons are tested in the order ZEP80, ZR, ZE30, ZE40, ZE50.
                            if (_produkt.HoleTarif(KV_TARIFE.ZEP80) != null)
                            {
                                return (KV_TARIFE.ZEP80).ToString();
                            }
                            if (_produkt.HoleTarif(KV_TARIFE.ZR) != null)
                            {
                                return (KV_TARIFE.ZR).ToString();
                            }
                            if (_produkt.HoleTarif(KV_TARIFE.ZE30) != null)
                            {
                                return (KV_TARIFE.ZE30).ToString();
                            }
                            if (_produkt.HoleTarif(KV_TARIFE.ZE40) != null)
                            {
                                return (KV_TARIFE.ZE40).ToString();
                            }
                            if (_produkt.HoleTarif(KV_TARIFE.ZE50) != null)
                            {
                                return (KV_TARIFE.ZE50).ToString();
                            }
                            // Beschluss vom 02.07.2013: Anlage von beliebigen BC-Sparten ist nun nicht mehr möglich (vgl. TFS 8583)
                            if (!WarSchonAufProdukt && IstZentraleAktion 
                                && !Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer))
                            {
                                return null;
                            }

                            if (_produkt.ZahnzusatzAusVoreinstellungen == false)
                            {
                                return ((KV_TARIFE)(-1)).ToString();
                            }
                            return ((KV_TARIFE)(-1)).ToString();
                        }
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "ZusatzZahnErgaenzung":
                    {
                        if (_produkt != null)
                        {
                            // Only ZV counts here. When it is missing, the same null rule as for
                            // ZusatzZahn applies before the no-tariff text.
                            if (_produkt.HoleTarif(KV_TARIFE.ZV) != null)
                            {
                                return (KV_TARIFE.ZV).ToString();
                            }
                            // Beschluss vom 02.07.2013: Anlage von beliebigen BC-Sparten ist nun nicht mehr möglich (vgl. TFS 8583)
                            if (!WarSchonAufProdukt && IstZentraleAktion
                                && !Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer))
                            {
                                return null;
                            }

                            if (_produkt.ZahnergaenzungAusVoreinstellungen == false)
                            {
                                return ((KV_TARIFE)(-1)).ToString();
                            }
                            return ((KV_TARIFE)(-1)).ToString();
                        }
                        return ((KV_TARIFE)(-1)).ToString();
                    }
                case "KrankenTagegeldWert6":
                    {
                        // A missing product and a missing TA6 rate both give 0, so this key does
                        // not return null.
                        return _produkt != null 
                            ? _produkt.HoleTagegeld(KV_TARIFE.TA6) ?? 0
                            : 0;
                    }
                case "KrankenFuerLebenTagegeldWert6":
                    {
                        if (_produkt == null) return 0;

                        // Only a TG6 rate of exactly 15 is passed on; any other rate, or none,
                        // gives null, while a missing product gives 0. HoleTagegeld is called a
                        // second time to produce the result.
                        int? wert = _produkt.HoleTagegeld(KV_TARIFE.TG6);
                        if (wert != 15)
                        {
                            return null;
                        }
                        return _produkt.HoleTagegeld(KV_TARIFE.TG6);
                    }
                case "Variante1":
                case "RadioButton1":
                    // The radio pairs compare the class's KompassVariante with three different
                    // enum names, so at most one of the three keys is true for a given variant
                    // text.
                    return (KompassVariante == BT_KompassVarianteEnum.Nahtlos.ToString());
                case "Variante2":
                case "RadioButton2":
                    return (KompassVariante == BT_KompassVarianteEnum.Integral.ToString());
                case "Variante3":
                case "RadioButton3":
                    return (KompassVariante == BT_KompassVarianteEnum.Prämienbonus.ToString());
                case "BeihilfeTarif":
                    {
                        // The main Beihilfe tariff is returned with no person check, so it has no
                        // "Kein" state.
                        return (BT_InfoTarifBasis<BT_BeihilfeInfo>.GetWert(_produkt,
                            BT_BeihilfeInfo.Alle()));
                    }
                case "BeihilfeStationaer":
                    {
                        // The stationary and supplementary Beihilfe tariffs follow the "Kein" rule
                        // for a person already on the product.
                        String tarifW =
                            BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.GetWert(
                                _produkt, BT_BeihilfeStationaerInfo.Alle());
                        if (tarifW == null && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return "Kein";
                            }
                        }
                        return tarifW;
                    }
                case "BeihilfeErgaenzung":
                    {
                        String tarifW = BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.GetWert(
                            _produkt, BT_BeihilfeErgaenzungsInfo.Alle());
                        if (tarifW == null && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return "Kein";
                            }
                        }
                        return tarifW;
                    }
                case "VollversicherungTarif":
                    {
                        return BT_InfoTarifBasis<BT_VollInfo>.GetWert(_produkt, BT_VollInfo.Alle());
                    }
                case "RisikozuschlaegeGrund":
                    {
                        if (_produkt == null) return string.Empty;
                        // The first tariff with a non-empty surcharge reason supplies the text,
                        // and OfType skips the product's other elements. A product without any
                        // reason, or no product, gives an empty string rather than null.
                        BT_Tarif tarif =
                            _produkt.Elementarprodukt.OfType<BT_Tarif>()
                                .FirstOrDefault(_tarif => !String.IsNullOrEmpty(_tarif.GetRisikozuschlagGrund()));
                        if (tarif == null) return string.Empty;
                        return tarif.GetRisikozuschlagGrund();
                    }
                case "AuslandsreiseversicherungJN":
                    {
                        String tarifW = BT_InfoTarifBasis<BT_AuslandsreiseInfo>.GetWert(_produkt,
                            BT_AuslandsreiseInfo.Alle());
                        // There are three states: true when the travel tariff is set, false when
                        // it is not and the person was already on the product, and null otherwise.
                        if (tarifW == KV_TARIFE.Auslandsreise.ToString())
                        {
                            return true;
                        }
                        if (tarifW != KV_TARIFE.Auslandsreise.ToString() && personAmExpander != null)
                        {
                            if (WarSchonAufProduktFuerPerson(personAmExpander.PartnerID))
                            {
                                return false;
                            }
                        }
                        return null;
                    }
                case "PflegePflichtVersicherungAuswahl":
                    {
                        return (GetPflegePflichtVersicherungAuswahl(personAmExpander, _produkt));
                    }
                case "BeihilfePflegePflichtVersicherungAuswahl":
                    {
                        return (GetBeihilfePflegePflichtVersicherungAuswahl(personAmExpander, _produkt));
                    }
                case "BeitragsentlastungJN":
                    {
                        String tarifW = BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.GetWert(_produkt,
                            BT_BeitragsentlastungInfo.Alle());
                        // These are also three states, but false here needs BET to have been set
                        // explicitly for the person; earlier presence on the product does not
                        // count.
                        if (tarifW == KV_TARIFE.BET.ToString())
                            return true;

                        if (tarifW != KV_TARIFE.BET.ToString() && personAmExpander != null 
                            && GetTarifGesetztFuerPerson(KV_TARIFE.BET, personAmExpander))
                        {
                            return false;
                        }
                        return null;
                    }
                case "BeitragsentlastungBeihilfe":
                    {
                        String tarifW = BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.GetWert(_produkt,
                            BT_BeitragsentlastungInfo.Alle());
                        // The Beihilfe variant has no null state: any result other than BET, null
                        // included, gives false.
                        if (tarifW == KV_TARIFE.BET.ToString())
                            return true;

                        return false;
                    }
                case "BeitragsentlastungsArt":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The text of the relief kind is read from the BET tariff. A missing
                        // product, tariff or kind gives null.
                        BT_Tarif tarif = _produkt.HoleTarif(KV_TARIFE.BET);
                        if (tarif != null)
                        {
                            BT_BeitragsentlastungArtInfo artInfo = BT_BeitragsentlastungArtInfo.Create(tarif);
                            if (artInfo != null)
                        {
                                return (artInfo.Text);
                            }
                        }
                        return null;
                    }
                case "BeitragsentlastungsBetrag":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        BT_Tarif tarif = _produkt.HoleTarif(KV_TARIFE.BET);
                        if (tarif == null)
                        {
                            return null;
                        }
                        BT_BeitragsentlastungArtInfo artInfo = BT_BeitragsentlastungArtInfo.Create(tarif);
                        if (artInfo == null)
                        {
                            return null;
                        }
                        // The amount depends on the relief kind. Relief in old age takes the
                        // monthly relief from the tariff's sums, and a desired contribution takes
                        // the tariff's Wunschbeitrag amount, both converted with Convert.ToInt32.
                        // Any other kind, or a missing entry, gives null.
                        if (artInfo.SchluesselWert == BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
                        {
                            BT_VersicherungssummeOderLeistung vsol = tarif.VersicherungssummeOderLeistung.FirstOrDefault(
                                _vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
                            if (vsol != null)
                            {
                                return Convert.ToInt32(vsol.Wert);
                            }
                        }
                        else if (artInfo.SchluesselWert == BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
                        {
                            BT_Beitrag beitrag = tarif.Beitrag.FirstOrDefault(
                                _beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                            if (beitrag != null)
                            {
                                return Convert.ToInt32(beitrag.Betrag);
                            }
                        }
                        return null;
                    }
                case "AuswahlAnwartschaft":
                    {
                        // Create is called twice with the same product: a null first result gives
                        // null, otherwise the Text of the second result is returned.
                        if (BT_AnwartschaftInfo.Create(_produkt) == null)
                        {
                            return null;
                        }
                        return (BT_AnwartschaftInfo.Create(_produkt)).Text;
                    }
                case "VollTarifAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The waiting-period status is read from the one full-cover tariff named
                        // by GetWert, with HoleTarif given that name as a string.
                        string tarif = BT_InfoTarifBasis<BT_VollInfo>.GetWert(_produkt, BT_VollInfo.Alle());
                        if (tarif != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarif));
                        }
                        break;
                    }
                case "StationaerTarifAnwartschaft2":
                case "StationaerTarifAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // Both stationary keys use only the full-cover list, so a product with
                        // only a supplementary stationary tariff breaks to null.
                        string tarif = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt, 
                            BT_StationaerInfo.AlleVoll());
                        if (tarif != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarif));
                        }
                        break;
                    }
                case "ZahnTarifAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // This key uses the full-cover dental list, whereas
                        // ZahnTarifAnwartschaftBeihilfe below uses the list of all dental tariffs.
                        string tarif = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt, BT_ZahnInfo.AlleVoll());
                        if (tarif != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarif));
                        }
                        break;
                    }
                case "BeihilfeTarifAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        string tarif = BT_InfoTarifBasis<BT_BeihilfeInfo>.GetWert(_produkt, BT_BeihilfeInfo.Alle());
                        if (tarif != null)
                        {
                            // The right side joins two enum names with no separator, since string
                            // plus enum appends the member name: "BeihilfeplusBD" followed by
                            // "BeihilfeplusAD". Any other GetWert result is looked up as a single
                            // tariff by that name.
                            if (tarif != KV_TARIFE.BeihilfeplusBD.ToString() +
                                         KV_TARIFE.BeihilfeplusAD)
                            {
                                return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarif));
                            }
                            BT_Tarif tarif1 = _produkt.HoleTarif(KV_TARIFE.BeihilfeplusBD);
                            BT_Tarif tarif2 = _produkt.HoleTarif(KV_TARIFE.BeihilfeplusAD);
                            // For the pair, a status is returned only when both tariffs exist and
                            // their two Create results compare equal with ==; otherwise the case
                            // gives null.
                            if (tarif2 != null && tarif1 != null &&
                                BT_AnwartschaftInfo.Create(tarif2) == BT_AnwartschaftInfo.Create(tarif1))
                            {
                                return BT_AnwartschaftInfo.Create(tarif1);
                            }
                        }
                        return null;
                    }
                case "BeihilfeStationaerAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        string tarif = BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.GetWert(_produkt, BT_BeihilfeStationaerInfo.Alle());
                        if (tarif != null)
                        {
                            // This uses the same pair logic as BeihilfeTarifAnwartschaft, with the
                            // BStatusM1plusBD and BStatusMplusBD tariffs in place of the
                            // Beihilfeplus pair.
                            if (tarif != KV_TARIFE.BStatusM1plusBD.ToString() +
                                         KV_TARIFE.BStatusMplusBD)
                            {
                                return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarif));
                            }
                            else
                            {
                                BT_Tarif tarif1 = _produkt.HoleTarif(KV_TARIFE.BStatusM1plusBD);
                                BT_Tarif tarif2 = _produkt.HoleTarif(KV_TARIFE.BStatusMplusBD);
                                if (tarif2 != null && tarif1 != null &&
                                    BT_AnwartschaftInfo.Create(tarif2) == BT_AnwartschaftInfo.Create(tarif1))
                                {
                                    return BT_AnwartschaftInfo.Create(tarif1);
                                }
                            }
                        }
                        return null;
                    }
                case "BeihilfeErgaenzungAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        String tarifW = BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.GetWert(_produkt,
                            BT_BeihilfeErgaenzungsInfo.Alle());
                        if (tarifW != null)
                        {
                            // The status comes from the supplementary Beihilfe tariff named by
                            // GetWert; no such tariff breaks to null.
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarifW));
                        }
                        break;
                    }
                case "ZahnTarifAnwartschaftBeihilfe":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // All dental tariffs count here, supplementary ones included, unlike the
                        // full-cover list in ZahnTarifAnwartschaft.
                        String tarifW = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt, BT_ZahnInfo.Alle());
                        if (tarifW != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarifW));
                        }
                        break;
                    }
                case "KrankenhaustagegeldAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The KHT tariff is read directly by its enum key, not through an Info
                        // list.
                        BT_Tarif tarif = _produkt.HoleTarif(KV_TARIFE.KHT);
                        if (tarif != null)
                        {
                            return BT_AnwartschaftInfo.Create(tarif); 
                        }
                        break;
                    }
                case "KrankentagegeldAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // The employee allowance tariff is checked first, then the smaller
                        // self-employed tariff, then the larger one. The first tariff found
                        // decides, so with both TA and TS present the TA status is returned.
                        String tarifWA = BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.GetWert(_produkt,
                            BT_TagegeldArbeiterInfo.Alle());
                        if (tarifWA != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarifWA));
                        }

                        String tarifWSK = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_produkt);
                        String tarifWSG = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt);
                        if (tarifWSK != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarifWSK));
                        }
                        if (tarifWSG != null)
                        {
                            return BT_AnwartschaftInfo.Create(_produkt.HoleTarif(tarifWSG));
                        }
                        break;
                    }
                case "PflegetagegeldAnwartschaft":
                    {
                        if (_produkt == null)
                        {
                            return null;
                        }
                        // PTF1, PTF2 and PTF3 are checked before PTS. The first one present decides
                        // the waiting-period status.
                        List<KV_TARIFE> tarife = new List<KV_TARIFE>();
                        tarife.Add(KV_TARIFE.PTF1);
                        tarife.Add(KV_TARIFE.PTF2);
                        tarife.Add(KV_TARIFE.PTF3);
                        tarife.Add(KV_TARIFE.PTS);

                        foreach (KV_TARIFE tarifKey in tarife)
                        {
                            BT_Tarif tarif = _produkt.HoleTarif(tarifKey);
                            if (tarif != null)
                            {
                                return BT_AnwartschaftInfo.Create(tarif);
                            }
                        }
                        // A product with none of the four care tariffs reaches the final null
                        // return.
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // This is the shared result for every case that breaks and for keys that match no
            // case.
            return (null);
        }
        #endregion
    }
}
