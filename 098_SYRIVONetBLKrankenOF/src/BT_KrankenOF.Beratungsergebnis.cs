/*
 * Builds the "Beratungsergebnis" group of entry fields for one partner and, as a side effect,
 * fills in any missing data those fields read from. It first makes sure the partner has analysis
 * partner data, that the business process holds a BT_Beratung, and that this consultation has a
 * BT_Empfehlung for the partner. It then adds fields in a fixed order: the chosen coverage text, a
 * reason text, and a series of yes/no reasons. Each yes/no reason is preset from whether matching
 * tariffs exist in the health product and is then overwritten by a stored consent, if there is
 * one. The group ends with the calculation-not-wanted flag and the reason for a deviating
 * coverage.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Partner;


namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Businesslogische Ausprägung für Kranken.
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Ermittlung der zu erfassenden Felder Beratungsergebnis
        /// </summary>
        /// <param name="_persid">Auf Details wird die Id zu dieser Rolle geholt</param>
        protected virtual BT_ErfassungsfeldInfo GetBeratungsergebnisErfassungsfelder(String _persid)
        {
            // Parent group that collects every field added below; it is returned unchanged at the
            // end.
            BT_ErfassungsfeldInfo infBeratungsergebnis = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBeratungsergebnis", "Beratungsergebnis");
            // If the partner is not a BT_Person, person is null, and both the analysis-data setup
            // and the calculation-not-wanted field are skipped.
            var person = this.HolePartner(_persid) as BT_Person;

            #region ggf. Analysepartnerdaten anlegen
            // Analysis data is created only when missing, so calling this method again does not
            // add a second entry.
            if ( person != null && person.GetAnalysePartnerDaten() == null )
            {
                BT_List<BT_ZusaetzlichePartnerdaten> zusaetzlichePartnerdaten;
                zusaetzlichePartnerdaten = person.ZusaetzlichePartnerdaten;

                // A new analysis record gets one desired-care entry of the ambulant type as its
                // default.
                var analysePartnerDaten = new BT_AnalysePartnerDaten();
                var gewuenschteVersorgung = analysePartnerDaten.GewuenschteVersorgung;
                var gewuenschteVersorgungStation = new BT_GewuenschterVersorgungsbaustein();
                gewuenschteVersorgungStation.ArtID = BT_ST_Versorgungsart.GewuenschteArtAmbulant;
                gewuenschteVersorgung.Add(gewuenschteVersorgungStation);

                // Added to the person's list so the new record stays with the partner instead of
                // living only in this method.
                zusaetzlichePartnerdaten.Add(analysePartnerDaten);
            }
            #endregion

            BT_KrankenProdukt krankenProdukt;
            krankenProdukt = this.HoleKrankenProdukt(_persid, null);

            #region Zusätzlichen Geschäftsvorgangsdaten anlegen
            // Guarantees at least one consultation record, so the LastOrDefault below always finds
            // one.
            if ( this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0 )
            {
                this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());
            }
            #endregion

            BT_Beratung beratung;
            // If several consultation records exist, the last one receives the recommendation and
            // reasons.
            beratung = this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();

            // An empty list is created so the lookup and Add below can run on a record that has
            // none yet.
            if ( beratung.Empfehlung == null )
            {
                beratung.Empfehlung = new BT_List<BT_Empfehlung>();
            }

            BT_Empfehlung empfehlungKunde;
            // Recommendations are matched to the partner by comparing EmpfehlungFuer.PartnerID
            // with _persid.
            empfehlungKunde = beratung.Empfehlung.FirstOrDefault(_emp => _emp.EmpfehlungFuer.PartnerID == _persid);

            if ( empfehlungKunde == null )
            {
                // With no recommendation for this partner, one is created and attached to the
                // consultation, so every reason read below comes from this shared object.
                empfehlungKunde = new BT_Empfehlung(true);
                empfehlungKunde.EmpfehlungFuer = new BT_EmpfehlungFuer(true) { PartnerID = _persid };
                beratung.Empfehlung.Add(empfehlungKunde);
            }

            // The displayed value is the recommendation text from EmpfehlungsText for this
            // partner.
            infBeratungsergebnis.Add(new BT_ErfassungsfeldInfo<String>{ Schluessel = "BeratungEmpfohleneAbsicherung", 
                AnzeigeText = "Gewählte Absicherung", 
                Uid = "GewaehlteAbsicherung",
                Kennzeichen = BT_Kennzeichen.PKZ_4_Sonderfall, 
                Wert = this.EmpfehlungsText(_persid, 
                true) } );

            BT_ErfassungsfeldInfo<String> inf;
            inf = BT_ErfassungsfeldFabrik.InfoString("BeratungEmpfohleneAbsicherungBegruendung", "Begründung für empfohlene Absicherung");
            // The reason text is prefilled from the first pro reason of type BeratungProkreuzung;
            // without such a reason the field keeps the factory default.
            if ( empfehlungKunde.Grund.OfType<BT_GrundPro>().Any(_gr => _gr.ArtID == BT_ST_GrundPro.BeratungProkreuzung) == true )
            {
                inf.Wert = empfehlungKunde.Grund.OfType<BT_GrundPro>().First(_gr => _gr.ArtID == BT_ST_GrundPro.BeratungProkreuzung).Beschreibung;
            }
            infBeratungsergebnis.Add(inf);

            // The field is preset to true if the product contains either foreign-stay tariff and
            // to false otherwise; both branches use the same key and label.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BSV_AUSLAND_S) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.BSV_AUSLAND_G) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungAusland", 
                    "Absicherung bei Krankheit für private Auslandsaufenthalte", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungAusland", 
                    "Absicherung bei Krankheit für private Auslandsaufenthalte", false));
            }

            #region Beratung Auslandsaufenthalt
            BT_GrundPro grundPro;
            // A stored pro reason of type BeratungPrivaterAuslandsaufenthalt overrides the
            // tariff-based preset with its recorded consent.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungPrivaterAuslandsaufenthalt);

            if ( grundPro != null )
            {
                // Relies on the field just added being the last child; adding another field
                // between the Add and this lookup would send the stored consent to the wrong
                // field. If the last child is not a nullable-bool field, nothing is set.
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Same scheme for the hospital tariffs: either tariff presets the field to true.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KV_BV) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KV_BV_BAYERN) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungKrankenhausPro",
                    "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft)", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungKrankenhausPro", 
                    "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft)", false));
            }

            #region Beratung Pro Krankenhaus
            // A stored BeratungProKrankenhaus reason replaces the preset with its consent value.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungProKrankenhaus);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Preset to true only when the supplementary tariff for the statutory gap is in the
            // product.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KG_GZ_ZUSATZ) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungLuecke", 
                    "Ergänzung der Leistung zur ZALRORIX", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungLuecke", 
                    "Ergänzung der Leistung zur ZALRORIX", false));
            }

            #region Beratung Pro Gesuetzliche Luecke
            // A stored BeratungProGesetzlicheLuecke reason overrides the preset.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungProGesetzlicheLuecke);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Preset to true only when the option-right tariff is in the product.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.OPTIONSRECHT_BERUFSFREMDE) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungOptionsrecht", 
                    "Sicherung des derzeitigen Gesundheitszustands für eine zukünftige private Vollversicherung", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungOptionsrecht", 
                    "Sicherung des derzeitigen Gesundheitszustands für eine zukünftige private Vollversicherung", false));
            }

            #region Beratung Optionsrecht berufsfremde
            // The stored reason is looked up with type BeratungOptionsrechtBTF and overrides the
            // preset.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungOptionsrechtBTF);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Any one of the four care tariffs sets the preset to true.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KD_G) != null || 
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KD_S) != null || 
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KD_1_G) != null || 
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KD_1_S) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungPflege",
                    "Zusätzliche Leistungen im Pflegefall", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungPflege", 
                    "Zusätzliche Leistungen im Pflegefall", false));
            }

            #region Beratung Pro Pflege
            // A stored BeratungProPflege reason overrides the preset.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungProPflege);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Any one of the ten daily-allowance tariffs is enough; for example, a product holding
            // only KT_SF_S still presets the field to true.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_30_G) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_30_S) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_FREI_G) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_FREI_S) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_G) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_AU_S) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_UV_G) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_UV_S) != null ||
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_SF_G) != null || 
                 krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_SF_S) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungRisikoPro",
                    "Tagegeld bei längerer Arbeitsunfähigkeit erhalten", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungRisikoPro",
                    "Tagegeld bei längerer Arbeitsunfähigkeit erhalten", false));
            }

            #region Beratung Pro Risiko
            // A stored BeratungProRisiko reason overrides the preset.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungProRisiko);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // Preset to true only when the accident hospital tariff is in the product.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.UNFALL_KRANKENHAUS) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungUnfall",
                    "Bessere Versorgung im Krankenhaus bei Unfall (Chefarzt und 2-Bett-Zimmer)", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungUnfall",
                    "Bessere Versorgung im Krankenhaus bei Unfall (Chefarzt und 2-Bett-Zimmer)", false));
            }

            #region Beratung Pro Unfall
            // A stored BeratungProUnfall reason overrides the preset.
            grundPro = empfehlungKunde.Grund.OfType<BT_GrundPro>().FirstOrDefault(_g => _g.ArtID == BT_ST_GrundPro.BeratungProUnfall);

            if ( grundPro != null )
            {
                var grundProErfassungsfeld = infBeratungsergebnis.KindInfos.Last() as BT_ErfassungsfeldInfo<Nullable<Boolean>>;

                if ( grundProErfassungsfeld != null )
                    grundProErfassungsfeld.Wert = grundPro.Zustimmung;
            } 
            #endregion

            // No stored-reason lookup follows this field, so its value comes only from whether the
            // tariff exists.
            if ( krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KT_G) != null )
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungKrankenhaustagegeld", 
                    "Um Krankenhaustagegeld zu erhalten", true));
            }
            else
            {
                infBeratungsergebnis.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungBegruendungKrankenhaustagegeld", 
                    "Um Krankenhaustagegeld zu erhalten", false));
            }

            #region Berechnung nicht gewünscht
            // Flag recording that calculating the individual coverage gap was not wanted.
            var infBerechnungNichtGewuenscht = BT_ErfassungsfeldFabrik.InfoBool("BerechnungVersorgungsluecke",
                "Die Berechnung der individuellen Versorgungslücke war ausdrücklich nicht gewünscht");
            // The flag is only added when the partner is a BT_Person, so for other partners the
            // group has one child fewer.
            if ( person != null )
            {
                // An unset stored value is shown as true; for example, an analysis record whose
                // BerechnungNichtGewuenscht is still null shows the box as checked.
                infBerechnungNichtGewuenscht.Wert = person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht ?? true;
                infBeratungsergebnis.Add(infBerechnungNichtGewuenscht);
            } 
            #endregion

            BT_ErfassungsfeldInfo<String> infAbweichendeAbsicherung;
            infAbweichendeAbsicherung = BT_ErfassungsfeldFabrik.InfoString("BeratungAbweichendeAbsicherungBegruendung", "Begründung für die abweichende Absicherung");
            // The text is prefilled from the first contra reason of type Abweichung; otherwise the
            // field keeps the factory default.
            if ( empfehlungKunde.Grund.OfType<BT_GrundContra>().Any(_gr => _gr.ArtID == BT_ST_GrundContra.Abweichung) == true )
            {
                infAbweichendeAbsicherung.Wert = empfehlungKunde.Grund.OfType<BT_GrundContra>().First(_gr => _gr.ArtID == BT_ST_GrundContra.Abweichung).Beschreibung;
            }
            infBeratungsergebnis.Add(infAbweichendeAbsicherung);

            // The group holds every field in the order added; for a BT_Person that is eleven
            // children.
            return infBeratungsergebnis;
        }
    }
}
