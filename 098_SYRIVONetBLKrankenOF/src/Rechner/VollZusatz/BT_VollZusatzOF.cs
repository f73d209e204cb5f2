/*
 * Supplies the entry fields and preset values for a health insurance calculator page that covers
 * full and supplementary insurance. GetPersonenErfassungsfelder assembles the person groups in a
 * fixed order. GetKindErfassungsfelder extends the base child fields with name, occupation and job
 * position fields, prefilled from the person. Preset lookups pass through
 * GetWertVoreinstellungProduktObj, which discards anything that is not a health product, and then
 * into GetWertVoreinstellungProdukt. That method picks the preset group matching the product's
 * label and reads the tariff value for the requested field key; where the preset group shows the
 * field but no tariff is set, it substitutes an explicit "no" value for null.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
		#region Protected Felder

	    protected BT_ErfassungsfeldInfo m_voreinstellungen;

	    #endregion

	    private string _VollZusatzModulName;

        /// <summary>
        /// Builds the person groups in display order: customer, partner, children, debug buttons.
        /// The customer group is always added and each later group only when its condition holds,
        /// so the list has one to four entries.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder()
        {
            var efis = new List<BT_ErfassungsfeldInfo>();
			
			// Kunde
            var gruppeKunde = GetGruppeKunde(true, true, true, PflegedatenErwachsene);
	        efis.Add(gruppeKunde);
			
			// Partner
			if (KrankenProdukt(getPartner()) != null)
			{
				// Reached only when KrankenProdukt returns a product for the partner, so a partner
				// without a health product gets no field group at all.
				var gruppePartner = GetGruppePartner(true, PflegedatenErwachsene, true);
				efis.Add(gruppePartner);
			}

			// Kinder
			if(AnzahlKinder > 0)
			{
				// Added only when AnzahlKinder is positive; zero or a negative count skips the
				// children group.
				var gruppeKind = GetGruppeKinder(PflegedatenJugendliche);
				efis.Add(gruppeKind);
			}

			// Debug-Buttons
			var gruppeDebugButtons = GetDebugButtonsFuerProduktseite();
			// GetDebugButtonsFuerProduktseite can return null, and a null entry must not end up in
			// the returned list.
			if(gruppeDebugButtons != null)
			{
				efis.Add(gruppeDebugButtons);
			}

			return efis;
		}

        public override BT_ErfassungsfeldInfo GetKindErfassungsfelder(BT_Partner pk, int idx)
        {
			// The cast yields null when pk is not a BT_Person, and the person-specific fields
			// below then fall back to null or defaults. The surname is read from pk itself, so it
			// is still filled for any non-null partner.
			var partner = pk as BT_Person;
			
			// Kind-Erfassungsfelder holen
			var efi = base.GetKindErfassungsfelder(pk, idx);

			// VornameKind
			var vornameKind = new BT_ErfassungsfeldInfo<string>("VornameKind", "Vorname") 
								{
									Wert = ((partner == null) ? null : partner.Vorname),
									Uid =  "VornameKind",
								};
			// Inserting at index 0 and then at index 1 places first name and surname ahead of
			// every field the base method produced. The second insert relies on the first having
			// already run.
			efi.KindInfos.Insert(0, vornameKind);

			// NameKind
			var nameKind = new BT_ErfassungsfeldInfo<string>("NameKind", "Name") 
								{
									Wert = ((pk == null) ? null : pk.Name),
									Uid = "Name",
								};
			// The Uid here is "Name" while the key is "NameKind", so code that looks this field up
			// must use the identifier matching its lookup.
			efi.KindInfos.Insert(1, nameKind);

			// BerufKind
			var berufKind = BT_ErfassungsfeldFabrik.InfoString("BerufKind", "Beruf");
            // Without occupation data the field shows "ohne Beruf"; when occupation data exists,
            // its Beruf value is taken as is.
            berufKind.Wert = (partner == null || partner.Berufstaetigkeit == null) ? "ohne Beruf" : partner.Berufstaetigkeit.Beruf;
			efi.KindInfos.Add(berufKind);

			// StellungBerufKind
			var stellungBerufKind = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("StellungBerufKind", "berufliche Stellung", BT_BerufsstandInfo.StellungenKV);
			// A required combo box limited to the StellungenKV choices. When occupation or
			// position data is missing, the value is the member name of UnbeschaeftigerNicht_14;
			// otherwise it is the position's ToString, so the value is held as a string either
			// way.
			stellungBerufKind.Wert = (partner == null || partner.Berufstaetigkeit == null || partner.Berufstaetigkeit.StellungImBeruf == null ? SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.ToString() : partner.Berufstaetigkeit.StellungImBeruf.ToString());
			efi.KindInfos.Add(stellungBerufKind);

			return efi;
		}

        /// <summary>
        /// Untyped entry point. Anything that is not a BT_KrankenProdukt, null included, returns
        /// null without looking at the field at all.
        /// </summary>
        public object GetWertVoreinstellungProduktObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produkt)
        {
            var produkt = _produkt as BT_KrankenProdukt;
            if (produkt == null)
            {
                return null;
            }

            return GetWertVoreinstellungProdukt(_erfassungsfeldInfo, produkt);
        }

        /// <summary>
        /// Returns the preset for one entry field, selected by its key, from the tariffs held by
        /// the product. Return types differ by key: a tariff string or "Kein" for tariff choices, a
        /// bool or null for yes/no fields, and the allowance value or 0 for care allowances.
        /// Unknown keys give null. _produkt must not be null, because its Bezeichnung is read
        /// straight away.
        /// </summary>
        protected object GetWertVoreinstellungProdukt(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_KrankenProdukt _produkt)
        {
            var schluessel = _erfassungsfeldInfo.Schluessel;

	        BT_ErfassungsfeldInfo info = null;
	        // Selects the preset group by product label. The three adult labels share
	        // GruppeErwachsene and Jugendliche maps to GruppeJugendlicheKinder. Any other label
	        // leaves info null, which turns off every "no" substitution below; Find also returns
	        // null when no group has the key.
	        switch (_produkt.Bezeichnung)
	        {
                case "Erwachsene":
                case "ErwachseneArbeitnehmer":
                case "ErwachseneSelbstständige":
		            info = VoreinstellungenEfiListe.Find(_efi => _efi.Schluessel == "GruppeErwachsene");
			        break;

		        case "Jugendliche":
			        info = VoreinstellungenEfiListe.Find(_efi => _efi.Schluessel == "GruppeJugendlicheKinder");
			        break;
		    }

			// Each case first reads the product's current value. When info is set and the relevant
			// subgroup contains this field, a missing value becomes an explicit no ("Kein", false
			// or 0), so the field counts as set, as the inline comments require because of
			// recursion.
			switch(schluessel)
			{
				case "VollversicherungTarif":
					return BT_InfoTarifBasis<BT_VollInfo>.GetWert(_produkt, BT_VollInfo.Alle());

				case "AmbulantTarif":
					// Unlike the other cases, both null and an empty string trigger the "Kein"
					// substitution here. Only the GruppeZusatzversicherung subgroup is checked,
					// whatever the product label.
					var ambulantEinstellung = BT_InfoTarifBasis<BT_AmbulantInfo>.GetWert(_produkt, BT_AmbulantInfo.AlleNeuen());
					if(info != null)
					{
						var gruppeZv = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeZusatzversicherung");
						if(gruppeZv != null && gruppeZv.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "AmbulantTarif") != null && string.IsNullOrEmpty(ambulantEinstellung))
						{
							return "Kein";
						}
					}
					return ambulantEinstellung;

				case "AuslandsreiseversicherungJN":
		            var asrvEinstellung = BT_InfoTarifBasis<BT_AuslandsreiseInfo>.GetWert(_produkt, BT_AuslandsreiseInfo.Alle());
					if (info != null)
					{
						// Only the employee and self-employed labels map to a full-cover subgroup.
						// For plain Erwachsene or Jugendliche the subgroup stays null, and the
						// substitution is skipped.
						BT_ErfassungsfeldInfo gruppeVollversicherung = null;
						if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
						{
							gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungAN");
						}
						else if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
						{
							gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungST");
						}
						// einstellung als existent (ungleich null) setzen, wegen rekursion muss die einstellung als NEIN gewertet werden
						if (gruppeVollversicherung != null && gruppeVollversicherung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "AuslandsreiseversicherungJN") != null && asrvEinstellung == null)
						{
							return false;
						}
					}
					// Compares against the tariff's enum name. A value of vAdExOVK gives true; any
					// other value, null included, gives false.
					if (asrvEinstellung == BT_Tarif.KV_TARIFE.vAdExOVK.ToString())
					{
						return true;
					}
					return false;

				case "PflegepflichtversicherungVoreinstellungJN":
		            var pflegepflichtversicherungEinstellung = BT_InfoTarifBasis<BT_PflegePflichtVInfo>.GetWert(_produkt, BT_PflegePflichtVInfo.Alle());
		            if (info != null)
		            {
			            BT_ErfassungsfeldInfo gruppeVollversicherung = null;
		                if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
		                {
		                    gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungAN");
		                }
		                else if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
		                {
		                    gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungST");
		                }
			            // einstellung als existent (ungleich null) setzen, wegen rekursion muss die einstellung als NEIN gewertet werden
		                if (gruppeVollversicherung != null && gruppeVollversicherung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "PflegepflichtversicherungVoreinstellungJN") != null && pflegepflichtversicherungEinstellung == null)
		                {
			                return false;
		                }
		            }
		            // Unlike the neighbouring yes/no fields, a non-matching value here returns
		            // null rather than false. Only MTARIFPFE or the substitution yields a concrete
		            // bool.
		            if (pflegepflichtversicherungEinstellung == BT_Tarif.KV_TARIFE.MTARIFPFE.ToString())
		            {
			            return true;
		            }
		            return null;

		        case "BeitragsentlastungJN":
		            var beitragsentlastungEinstellung = BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.GetWert(_produkt, BT_BeitragsentlastungInfo.Alle());
		            if (info != null)
		            {
		                BT_ErfassungsfeldInfo gruppeVollversicherung = null;
                        if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
		                {
		                    gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungAN");
		                }
		                else if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
		                {
		                    gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungST");
		                }
		                // einstellung als existent (ungleich null) setzen, wegen rekursion muss die einstellung als NEIN gewertet werden
		                if (gruppeVollversicherung != null && gruppeVollversicherung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "BeitragsentlastungJN") != null && beitragsentlastungEinstellung == null)
		                {
		                    // Example: for ErwachseneArbeitnehmer with no relief tariff set, info
		                    // is GruppeErwachsene. If its GruppeVollversicherungAN subgroup holds
		                    // a BeitragsentlastungJN field, the result is false; a value equal to
		                    // the name of MTARIFPHO instead gives true.
		                    return false;
		                }
		            }
		            if (beitragsentlastungEinstellung == BT_Tarif.KV_TARIFE.MTARIFPHO.ToString())
		            {
		                return true;
		            }
		            return false;

				// Both keys share one lookup. Employees and self-employed read from the full-cover
				// list AlleVoll; every other label, plain Erwachsene included, reads from Alle.
				case "StationaerTarifVoll":
				case "StationaerTarif":
                    string sta_V_Info;
                    if (_produkt.Bezeichnung == "ErwachseneSelbstständige" || _produkt.Bezeichnung == "ErwachseneArbeitnehmer")
                    {
                        sta_V_Info = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt, BT_StationaerInfo.AlleVoll());
                    }
                    else
                    {
                        sta_V_Info = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt, BT_StationaerInfo.Alle());
                    }
                    if (info != null)
                    {
                        BT_ErfassungsfeldInfo gruppeVollversicherung = null;
                        if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
                        {
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungAN");
                        }
                        else if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
                        {
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungST");
                        }
                        else
                        {
                            // Labels without a full-cover subgroup fall back to the supplementary
                            // subgroup. Here the substitution can therefore apply to every label
                            // that has a preset group.
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeZusatzversicherung");
                        }
                        // einstellung als existent (ungleich null) setzen, wegen rekursion muss die einstellung als NEIN gewertet werden
                        if (gruppeVollversicherung != null && gruppeVollversicherung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "StationaerTarif" || _efi.Schluessel == "StationaerTarifVoll") != null && sta_V_Info == null)
                        {
                            // The subgroup may hold the field under either key, so a match on
                            // either name is enough to turn a missing tariff into "Kein".
                            return "Kein";
                        }
                    }
					return sta_V_Info;

				// Follows the inpatient case exactly: the same list choice, the same subgroup
				// choice, and "Kein" for a missing dental tariff.
				case "ZahnTarifVoll":
				case "ZahnTarif":
                    string zh_V_Info;
                    if (_produkt.Bezeichnung == "ErwachseneSelbstständige" || _produkt.Bezeichnung == "ErwachseneArbeitnehmer")
                    {
                        zh_V_Info = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt, BT_ZahnInfo.AlleVoll());
                    }
                    else
                    {
                        zh_V_Info = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(_produkt, BT_ZahnInfo.Alle());
                    }
                    if (info != null)
                    {
                        BT_ErfassungsfeldInfo gruppeVollversicherung = null;
                        if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
                        {
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungAN");
                        }
                        else if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
                        {
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeVollversicherungST");
                        }
                        else
                        {
                            gruppeVollversicherung = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeZusatzversicherung");
                        }
                        // einstellung als existent (ungleich null) setzen, wegen rekursion muss die einstellung als NEIN gewertet werden
                        if (gruppeVollversicherung != null && gruppeVollversicherung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "ZahnTarif" || _efi.Schluessel == "ZahnTarifVoll") != null && zh_V_Info == null)
                        {
                            return "Kein";
                        }
                    }
					return zh_V_Info;

				case "VoreinstellungPflegeTagegeldPTFWert1":
                    var ptf1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTFALT);
                    // A null allowance becomes 0 only if the care subgroup contains the PTF
                    // heading field; otherwise the raw value is returned, null included.
                    if (info != null && ptf1 == null)
                    {
                        var efiPflege = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppePflegeversicherung");
                        if (efiPflege != null && efiPflege.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "TextPTFUeberschrift") != null)
                        {
                            return 0;
                        }
                    }
					return ptf1;
				
                case "VoreinstellungPflegeTagegeldPTFWert2":
                    var ptf2 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTFNEU);
                    // Same rule as the first PTF value, applied to tariff PTFNEU.
                    if (info != null && ptf2 == null)
                    {
                        var efiPflege = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppePflegeversicherung");
                        if (efiPflege != null && efiPflege.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "TextPTFUeberschrift") != null)
                        {
                            return 0;
                        }
                    }
					return ptf2;

				case "VoreinstellungPflegeTagegeldPTFWert3":
                    var ptf3 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3);
                    // Same rule as the first PTF value, applied to tariff PTF3.
                    if (info != null && ptf3 == null)
                    {
                        var efiPflege = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppePflegeversicherung");
                        if (efiPflege != null && efiPflege.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "TextPTFUeberschrift") != null)
                        {
                            return 0;
                        }
                    }
					return ptf3;
				
                case "VoreinstellungPflegeTagegeldPTS":
                    var pts = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTSALT);
                    // This case checks the PTS heading field instead of the PTF heading before
                    // returning 0 for a missing allowance.
                    if (info != null && pts == null)
                    {
                        var efiPflege = info.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppePflegeversicherung");
                        if (efiPflege != null && efiPflege.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "TextPTSUeberschrift") != null)
                        {
                            return 0;
                        }    
                    }
                    return pts;
			}
			
			// Wenn nichts gefunden wird, wird null zurückgegeben
			return null;
		}
    }
}
