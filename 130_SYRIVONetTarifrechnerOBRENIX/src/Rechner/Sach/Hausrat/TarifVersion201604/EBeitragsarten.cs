/*
 * Premium kinds of this household contents tariff version, valued by position from 0
 * (Versicherungssumme) to 14 (RollstuhlGesamt); the four Fahrraddiebstahl kinds take 7 to 10.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    internal enum EBeitragsarten
    {
        Versicherungssumme = 0,
        VierGefahrenOhneWertsachenUndOhneSelbstbehalt,
        VierGefahrenSelbstbehalt,
        EndschädigungWertsachenEinbruchmeldeanlage,
        ElementarSchutz,
        ÜberspannungOhneSelbstbehalt,
        ÜberspannungSelbstbehalt,
        FahrraddiebstahlTarifbeitrag,
        FahrraddiebstahlOhneSelbstbehalt,
        FahrraddiebstahlMitSelbstbehalt,
        FahrraddiebstahlSelbstbehalt,
        ElektronikSchutz,
        SachenInBankschließfachGesamt,
        SachenImSportvereinGesamt,
        RollstuhlGesamt
    }
}
