/*
 * Describes access to an accident insurance product: its underlying object and its package, plus
 * two flags on the form of invalidity cover and pension. It also offers existence checks for
 * individual benefits and services, the sums insured for those benefits and the insured person's
 * age. Existence checks return plain booleans, while the sums and the age are nullable, so a
 * missing amount can be told apart from zero.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall
{
  public interface IBiPROZugriffUnfall : IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    BT_SUHVersicherung UnfallVersicherung { get; }

    /// <summary>
    /// Returns the extended package enumeration, unlike the basic package type used by the motor
    /// product access.
    /// </summary>
    BT_EnumPaketErweitert GetPaket();

    bool IstFAInvaliditätsschutz();

    bool IstFARente();
    
    bool ExistiertInvaliditätsleistung();

    bool ExistiertRente();

    bool ExistiertTodesfallleistung();

    bool ExistiertÜbergangsleistung();

    bool ExistiertUnfallTagegeld();

    bool ExistiertKrankenhaustagegeld();

    bool ExistiertKosmetischeOperationen();

    bool ExistiertAktivSchadenhilfe();

    bool ExistiertKinderInvaliditätsschutzBeiKrankheit();

    bool ExistiertRehaPlus();
    
    bool ExistiertSofortServiceUnfall();

    bool ExistiertFamilienSchutzbrief();

    bool ExistiertKomplettSchutz();

    decimal? GetInvaliditätsleistungVersicherungssumme();

    decimal? GetTodesfallleistungVersicherungssumme();

    decimal? GetÜbergangsleistungVersicherungssumme();

    decimal? GeTagegeldVersicherungssumme();

    decimal? GetTagegeldVersicherungssumme();

    decimal? GetKrankenhaustagegeldVersicherungssumme();

    decimal? GetKosmetischeOperationenVersicherungssumme();

    decimal? GetAktivSchadenhilfeVersicherungssumme();

    decimal? GetKinderInvaliditätsschutzBeiKrankheitVersicherungssumme();

    decimal? GetRenteVersicherungssumme();

    int? GetAlterDerVersichertenPerson();
  }
}
