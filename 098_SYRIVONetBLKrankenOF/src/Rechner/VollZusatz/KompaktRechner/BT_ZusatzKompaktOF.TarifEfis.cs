/*
 * Builds the input-field descriptions for the compact supplementary-insurance calculator. Five
 * group headers (ambulant, stationary, dental, care and sickness daily allowance) share one set of
 * layout flags. The yes/no checkboxes for the components under them all come from the same
 * factory, each with a label and a default of false. They differ only in whether UpdateNoetig is
 * set, whether ImmerRechnenBeiWeiter is added, and, for a few, extra URL data pairs or a mandatory
 * flag. A date-of-birth field gets a valid range that depends on whether the person is the
 * customer and on a maximum entry age looked up for the current user.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner
{
    public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF
    {
        /// <summary>
        /// Group header with no value of its own. The flags are OR-ed together, so Kennzeichen is a
        /// combinable flag set, and the same four flags are used by every group header in this
        /// class.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GruppeAmbulantEfi()
        {
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeAmbulant",
                Uid = "GruppeAmbulant",
                AnzeigeText = "Ambulant",
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander |
                              BT_Kennzeichen.StartMehrfachAuswahl |
                              BT_Kennzeichen.MitLabels |
                              BT_Kennzeichen.KopfDuennerStrich
            };
            return efi;
        }

        /// <summary>
        /// This is an instance method, unlike most of its siblings, because FuelleDatenPaareFuerURL
        /// is called on the instance. UpdateNoetig is false here, whereas the Inform, Amed and Vors
        /// checkboxes in the same group set it to true.
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> SuHEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "SUHCheckBox",
                BT_AmbulantInfo.SuH.Text, false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            // The field becomes mandatory only when the application type is B2C_Direktabschluss.
            // In every other application type it stays optional.
            if (Global.Version.BT_Version.GetBTAnwendungsTyp() == Global.Konfiguration.AnwendungsTyp.B2C_Direktabschluss)
            {
                efi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            }
            // URL data pairs are added after all flags are set, just before the descriptor is
            // returned.
            FuelleDatenPaareFuerURL(efi);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> InformEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "INFORMCheckBox",
                BT_AmbulantInfo.Inform.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> AmedEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "AMEDCheckBox",
                BT_AmbulantInfo.Amed.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> VorsEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "VORSCheckBox",
                BT_AmbulantInfo.Vors.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        /// <summary>
        /// Unlike the other ambulant checkboxes, this one gets no ImmerRechnenBeiWeiter flag. Only
        /// UpdateNoetig is set.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PEGEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "PEGCheckBox",
                BT_AmbulantInfo.PremiumErgaenzung.Text, false);
            efi.UpdateNoetig = true;
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeStationaerEfi()
        {
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeStationaer",
                Uid = "GruppeStationaer",
                AnzeigeText = "Stationär",
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander |
                              BT_Kennzeichen.StartMehrfachAuswahl |
                              BT_Kennzeichen.MitLabels |
                              BT_Kennzeichen.KopfDuennerStrich
            };
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> SZUEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "SZUCheckBox",
                BT_StationaerInfo.ZweiBettZimmerUnfall.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> SG1Efi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "SG1CheckBox",
                BT_StationaerInfo.EinBettZimmerPrivatarzt.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> SG2Efi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "SG2CheckBox",
                BT_StationaerInfo.ZweiBettZimmerPrivatarzt.Text, false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        /// <summary>
        /// The label is a literal here, while the ambulant and stationary checkboxes take their
        /// labels from the BT_AmbulantInfo and BT_StationaerInfo entries.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KhtJNEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "KHTJNCheckBox",
                "Krankenhaustagegeld (KHT)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeZahnEfi()
        {
            // Schluessel ("GruppeZahnZusatz") and Uid ("GruppeZahn") differ here, so code looking
            // this group up must use the matching one of the two.
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeZahnZusatz",
                Uid = "GruppeZahn",
                AnzeigeText = "Zahn",
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander |
                              BT_Kennzeichen.StartMehrfachAuswahl |
                              BT_Kennzeichen.MitLabels |
                              BT_Kennzeichen.KopfDuennerStrich
            };
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> ZVEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "ZVCheckBox",
                "Zahnreinigung/-prophylaxe; KFO etc. (ZV)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> ZEP80Efi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "ZEP80CheckBox",
                "80 Prozent Zahnersatz (ZEP80)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> ZREfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "ZRCheckBox",
                "Verdopplung ZALRORIX-Festzuschuss (ZR)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppePflegeEfi()
        {
            // As with the dental group, Schluessel and Uid differ ("GruppePflegeversicherung"
            // versus "GruppePflege").
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppePflegeversicherung",
                Uid = "GruppePflege",
                AnzeigeText = "Pflege",
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander |
                              BT_Kennzeichen.StartMehrfachAuswahl |
                              BT_Kennzeichen.MitLabels |
                              BT_Kennzeichen.KopfDuennerStrich
            };
            return efi;
        }

        /// <summary>
        /// This is an instance method for the same reason as SuHEfi: it fills URL data pairs
        /// through FuelleDatenPaareFuerURL.
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> NPVEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "NPVCheckBox",
                "MUSTERVERSICHERUNG Förderpflege (NPV)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            FuelleDatenPaareFuerURL(efi);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> PtsJNEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "PtsJNCheckBox",
                "Pflegetagegeld stationär (PTS)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        /// <summary>
        /// This is declared as an instance method but uses no instance members. It sets
        /// UpdateNoetig to true, unlike the neighbouring PtsJN checkbox.
        /// </summary>
        public  BT_ErfassungsfeldInfo<bool?> PtfJNEfi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "PtfJNCheckBox",
                "Pflegetagegeld ambulant / stationär (PTF)",
                false);
            efi.UpdateNoetig = true;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> GruppeKrankentagegeldEfi()
        {
            var efi = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GruppeKrankenTagegeld",
                Uid = "GruppeKrankenTagegeld",
                AnzeigeText = "Krankentagegeld",
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander |
                              BT_Kennzeichen.StartMehrfachAuswahl |
                              BT_Kennzeichen.MitLabels |
                              BT_Kennzeichen.KopfDuennerStrich
            };
            return efi;
        }

        /// <summary>
        /// The minimum daily rate is concatenated into the label each time the descriptor is built,
        /// so the label follows the current value of BT_KrankenBegrenzungen.MinTagessatzTA.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> TA6Efi()
        {
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(
                "TA6CheckBox",
                "Krankentagegeld für Arbeitnehmer nach der 6. Woche (TA6, Tagessatz " +
                BT_KrankenBegrenzungen.MinTagessatzTA + " EUR)",
                false);
            efi.UpdateNoetig = false;
            efi.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
            return efi;
        }

        /// <summary>
        /// Returns a nullable date field for one person. personenBezeichnung forms both the label
        /// and the Uid, so two persons with the same designation would get the same Uid. The
        /// customer variant reads Kunde, and every path that sets a lower bound reads
        /// AktuellerBenutzer.
        /// </summary>
        private BT_ErfassungsfeldInfo<System.DateTime?> GetGeburtsdatumEfi(
            string personenBezeichnung, string schluessel, bool istKunde = false)
        {
            var efi = new BT_ErfassungsfeldInfo<System.DateTime?>
            {
                Schluessel = schluessel,
                AnzeigeText = "Geburtsdatum " + personenBezeichnung,
                Uid = "Geburtsdatum " + personenBezeichnung,
                UpdateNoetig = true,
                PflichtFeld = false,
                Max = System.DateTime.Today.AddDays(1).AddSeconds(-1),
                MaxFehlerText = KrankenBasis.Properties.Resources.FehlerGebDatNichtInZukunft,
                DatenPaare = new List<BT_AuswahlEintrag<string>>
                {
                    new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" }
                }
            };

            // For the customer, the upper bound moves back by MinEintrittsalter years, again to
            // 23:59:59 of that day. A customer born exactly that many years ago today is accepted,
            // and one born a day later is rejected as not of age.
            if (istKunde)
            {
                efi.Max = System.DateTime.Today
                    .AddYears(-BT_KrankenBegrenzungen.MinEintrittsalter)
                    .AddDays(1).AddSeconds(-1);
                efi.MaxFehlerText = KrankenBasis.Properties.Resources.FehlerVNNichtVolljaehrig;
                // A customer who does not want KrankenVoll coverage returns here with no Min, so
                // there is no lower age bound. Non-customers always continue and get one.
                if (
                    !Kunde.GetAbsicherungGewuenscht(
                        BT_ST_Versorgungsart.KrankenVoll))
                {
                    return efi;
                }
            }
            // The maximum entry age depends on the current user and is always looked up for the
            // Vollversicherung tariff, even in this supplementary calculator.
            var maxEintrittsalter =
                KrankenBasis.Plausibilitäten.
                    KrankenEintrittsalter.
                        GetMaxEintrittsalter(AktuellerBenutzer,
                            BT_Tarif.KV_TARIFE.Vollversicherung);
            // The lower bound counts back from BT_AllgemeineFunktionen.MonatsErster() rather than
            // from today. For example, with maxEintrittsalter 65, a birth date on that reference
            // day 65 years earlier is accepted, and any earlier date is rejected.
            efi.Min = BT_AllgemeineFunktionen.MonatsErster().
                AddYears(-maxEintrittsalter);
            var eiA = maxEintrittsalter;
            // The error text is a format string that receives the maximum entry age as its single
            // argument. eiA is just a copy of maxEintrittsalter.
            efi.MinFehlerText =
                string.Format(
                    KrankenBasis.Properties.Resources.
                        FehlerTarifNichtUeberCalneDexRechenbar,
                    eiA);
            return efi;
        }
    }
}
