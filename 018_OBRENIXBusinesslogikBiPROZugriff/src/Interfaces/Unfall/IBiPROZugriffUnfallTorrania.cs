/*
 * Extends accident access with the insured person, occupational status, scope of cover,
 * beneficiary and index settings, dynamic adjustments and a psychological illness answer. The
 * scope getter returns the basic coverage enumeration, but its setter takes the extended one, so
 * the getter and setter work with different enumeration types.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall
{
  public interface IBiPROZugriffUnfallTorrania : IBiPROZugriffUnfall, IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein 
  {
    IBiPROZugriffVersichertePerson GetVersichertePerson();

    /// <summary>
    /// Takes two decimal shares in a single call, one for physically active work and one for
    /// non-physical work.
    /// </summary>
    void SetBeruflicherStatus(decimal koerperlichTaetig, decimal nichtKoerperlichTaetig);

    BT_EnumDeckungBasis GetVersicherungsumfang();

    void SetVersicherungsumfang(BT_EnumDeckungErweitert umfang);

    BT_ST_Bezugsrecht? GetIndexBerechtigter();

    void SetIndexBerechtigter(BT_ST_Bezugsrecht? bezugsberechtigter);

    BT_ST_BezugsrechtBav? GetBezugsrechtBav();

    void SetBezugsrechtBav(BT_ST_BezugsrechtBav? bezugsrechtBav);

    string GetIndividualabgzug();

    void SetIndividualabgzug(string individualabzug);

    void AddDynamik(IBiPROZugriffDynamik dynamikZugriff);

    void LöscheDynamik(IBiPROZugriffDynamik dynamikZugriff);

    /// <summary>
    /// Psychological illness can be added as a sales product or set as a nullable flag, where null
    /// leaves the answer open.
    /// </summary>
    void AddPsychischeErkrankung(IBiPROZugriffVerkaufsprodukt vpZugriff);

    bool? GetPsychischeErkrankung();

    void SetPsychischeErkrankung(bool? psychischErkrankt);
  }
}
