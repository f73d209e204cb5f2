/*
 * Factor kinds for this household contents tariff version, valued 0 to 27 by position. Four hazard
 * rate factors and general rating factors come first, followed by groups for the VierGefahren
 * variants, Überspannung, ElementarSchutz and Fahrraddiebstahl.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    internal enum EFaktoren
    {
        TarifBeitragssatzFeuer = 0,
        TarifBeitragssatzEinbruchDiebstahl,
        TarifBeitragssatzLeitungswasser,
        TarifBeitragssatzSturm,
        Tarifzone,
        Nutzungsart,
        Selbstbehalt,
        Niveau,
        WerterhöhungEinbruchmeldeanlage,
        VierGefahren,
        VierGefahrenOhneWertsachenUndOhneSelbstbehalt,
        VierGefahrenMitWertsachenUndOhneSelbstbehalt,
        VierGefahrenMitWertsachenUndMitSelbstbehalt,
        VierGefahrenNurWertsachen,
        VierGefahrenNurSelbstbehalt,
        /// <summary>
        /// The Überspannung factors occupy 15 to 21, and Fahrraddiebstahl occupies 25 to 27.
        /// </summary>
        ÜberspannungOhneSelbstbehalt,
        ÜberspannungMitSelbstbehalt,
        ÜberspannungNurSelbstbehalt,
        ÜberspannungGrundbeitrag,
        ÜberspannungTarifzone,
        ÜberspannungEntschädigungsgrenze,
        ÜberspannungSelbstbehalt,
        ElementarSchutzGrundbeitrag,
        ElementarSchutzNiveau,
        ElementarSchutzBeitragssatz,
        FahrraddiebstahlTarifzone,
        FahrraddiebstahlEntschädigungsgrenze,
        FahrraddiebstahlSelbstbehalt
    }
}
