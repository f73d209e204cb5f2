/*
 * Builds the input-field trees for a health-insurance consultation sheet from the current contract
 * data. For one person, GetBeratungErfassungsfelder first derives a display label from that
 * person's role or name, then builds a field group keyed by the person's PartnerID and hangs a
 * heading entry on its last child list. GetProduktmerkmaleErfassungsfelder builds a separate group
 * of product-feature checkboxes, each preset by whether the person's product contains certain
 * tariffs. Both rely on state shared with the rest of the partial class: VN, getPartner(),
 * getMinderjAnwaerter(), Daten and HoleKrankenProdukt.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Roles are tested by object identity and in a fixed order: VN, partner, minor candidate,
        /// then children of VN. A person who is both VN and partner is therefore labelled as VN.
        /// The role label is only the fallback: when NamensString(false) is non-empty, the result
        /// is a space plus the name, and the role text is discarded.
        /// </summary>
        private string GetBezeichnungPersonFuerBeratungsbogen(BT_Person _person, int? _kindZaehler)
        {
            string persString, persStringTeil;

            // ReferenceEquals matches only the same instance, so an equal copy of VN falls through
            // to the later checks.
            if (ReferenceEquals(_person, VN))
            {
                persStringTeil = "   Versicherungsnehmer";
            }
            else if (ReferenceEquals(_person, getPartner()))
            {
                persStringTeil = "   Partner";
            }
            else if (ReferenceEquals(_person, getMinderjAnwaerter()))
            {
                persStringTeil = "   minderjähriger Anwärter ";

                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    persStringTeil += "   Geb.: " + _person.Geburtsdatum_DateTime.Value.ToShortDateString();
                }
            }
            else if (Daten.GetKinderZuPerson(VN.PartnerID).Contains(_person))
            {
                // A null counter counts as 1. For example, _kindZaehler 3 gives "   3. Kind ", and
                // a child with no counter gives "   1. Kind ". The birth date is appended only
                // when one is set.
                persStringTeil = "   " + (_kindZaehler ?? 1) + ". Kind ";

                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    persStringTeil += "    Geb.: " + _person.Geburtsdatum_DateTime.Value.ToShortDateString();
                }
            }
            else
            {
                // Reached when the person matches no role, including a child of someone other than
                // VN.
                persStringTeil = " Versicherungsnehmer nicht erkannt";
            }

            // The name is fetched twice, once to test it and once to build the result.
            if (!string.IsNullOrEmpty(_person.NamensString(false)))
            {
                persString = " " + _person.NamensString(false);
            }
            else
            {
                persString = persStringTeil;
            }
            return persString;
        }

        /// <summary>
        /// Returns a group whose caption embeds the person label. It also holds a heading entry
        /// carrying the same label as its Wert.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetBeratungErfassungsfelder(BT_Person _pers, int? _zaehler)
        {

            string persString = GetBezeichnungPersonFuerBeratungsbogen(_pers, _zaehler);

            BT_ErfassungsfeldInfo<string> eindeutiger = BT_ErfassungsfeldFabrik.InfoString("GruppeAnalyseEintrag", "Beratungsergebnis" + persString);
            // Appending the PartnerID with hyphens removed makes the Schluessel differ per person.
            // For example, "AB-12-3" appends "AB123".
            eindeutiger.Schluessel += _pers.PartnerID.Replace("-", "");
            // The PartnerID is also stored unchanged as a data pair, so the person can be
            // identified without parsing the Schluessel.
            eindeutiger.DatenPaare.Add(new BT_AuswahlEintrag<string>(BT_DatenPaarEnum.PartnerID.ToString(), _pers.PartnerID));

            BT_ErfassungsfeldInfo<string> menue = BT_ErfassungsfeldFabrik.InfoString("GruppeAnalyseEintrag", persString);
            menue.Wert = persString;
            menue.Kennzeichen = BT_Kennzeichen.Ueberschrift;

            // Must run before the next line, which appends to the last entry of KindInfos. With an
            // empty KindInfos, LINQ's Last would throw.
            AddBeratungsbogenErfassungsfelder(eindeutiger, _pers);

            eindeutiger.KindInfos.Last().Add(menue);

            return eindeutiger;
        }

        /// <summary>
        /// Returns the group of recommended product features; for full cover it stays empty.
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GetProduktmerkmaleErfassungsfelder(string _persid)
        {
            // Created before any check, so an ineligible case still returns a titled but empty
            // group.
            BT_ErfassungsfeldInfo produktmerkmalErf = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProduktmerkmale", "Produktmerkmale (unsere Empfehlung)");

            // Versicherungsart is nullable; a missing value also yields the empty group.
            BT_ST_KVVersicherungart? kvart = HoleKrankenProdukt(_persid, null).Versicherungsart;

            // Features are offered only for a known kind other than Vollversicherung.
            if (kvart.HasValue && kvart.Value != BT_ST_KVVersicherungart.Vollversicherung)
            {
                // Whenever this block runs, every one of the eight features below is added in a
                // fixed order. Each is added in both branches, with only the preset value
                // differing. Callers can rely on the count and order, but not on which boxes are
                // ticked.
                BT_KrankenProdukt kvProdukt = HoleKrankenProdukt(_persid, null);

                //Risiko
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.H2_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.H_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I1_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I1T_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I2_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I2T_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I3_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.I3T_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.NIT_Ergänzungsversicherung) != null
                        )
                {
                    // Preset to true when the product holds any of the listed supplementary
                    // tariffs. The OR stops at the first tariff found.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungRisiko", "• dass Krankheit nicht zum finanziellen Risiko wird", true));
                }
                else
                {
                    // Same key and label as the true case. Changing one without the other would
                    // produce two different fields for one feature.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungRisiko", "• dass Krankheit nicht zum finanziellen Risiko wird", false));
                }


                //Zahnersatz
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.IZ_Ergänzungsversicherung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.DIZ_Ergänzungsversicherung) != null
                )
                {
                    // Either of the two dental tariffs ticks this box.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungZahnersatz", "• dass Zahnersatz bezahlbar bleibt", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungZahnersatz", "• dass Zahnersatz bezahlbar bleibt", false));
                }

                //Vorsorge
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.VG_Ergänzungsversicherung) != null)
                {
                    // Depends on a single tariff only.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungVorsorge", "• dass individuelle Vorsorge keine Frage des Alters ist", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungVorsorge", "• dass individuelle Vorsorge keine Frage des Alters ist", false));
                }

                //Krankenhaus
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.EZ_EINZELZIMMER) != null || kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.CH50_Ergänzungsversicherung) != null)
                {
                    // Either the single-room tariff or the CH50 tariff ticks the hospital feature.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungKrankenhaus", "• im Krankenhaus besser abgesichert zu sein", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungKrankenhaus", "• im Krankenhaus besser abgesichert zu sein", false));
                }

                //Unfall
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.UV_Ergänzungsversicherung) != null)
                {
                    // The accident feature is tied to the UV tariff alone, independent of the
                    // hospital tariffs above.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungUnfall", "• bei einem Unfall im Krankenhaus besser abgesichert zu sein", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungUnfall", "• bei einem Unfall im Krankenhaus besser abgesichert zu sein", false));
                }

                //KHTGAufstockung
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KHT_KrankenhaustagegeldErgänzung) != null)
                {
                    // Depends only on the KHT supplement tariff.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungKrankenhaustagegeld", "• Krankenhaustagegeld zu erhalten", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungKrankenhaustagegeld", "• Krankenhaustagegeld zu erhalten", false));
                }

                //Pflege
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.P1_PflegeErgänzung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.P1T_PflegeErgänzung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.P2_PflegeErgänzung) != null ||
                    kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.P2T_PflegeErgänzung) != null
                )
                {
                    // Any of the four care tariffs, including their T variants, ticks this box.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", false));
                }

                // volle Optionsrechte
                if (kvProdukt.HoleTarif(BT_Tarif.KV_TARIFE.O_Optionsrecht) != null)
                {
                    // The last entry, ticked only when the option-right tariff is present.
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungOptionsrecht", "• Optionsrecht auf eine Vollversicherung", true));
                }
                else
                {
                    produktmerkmalErf.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungOptionsrecht", "• Optionsrecht auf eine Vollversicherung", false));
                }
            }

            // Holds either no entries or exactly eight, depending on the Versicherungsart check.
            return produktmerkmalErf;
        }
    }
}
