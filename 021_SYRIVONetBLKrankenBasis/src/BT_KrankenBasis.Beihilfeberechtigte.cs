/*
 * Counts the persons who count toward Beihilfe for one household member, reads whether a person
 * was verbeamtet before the cut-off date, and supplies fixed tariff display orders plus a sort
 * over all health products. GetAnzahlBeihilfeberechtigten_ZuPerson picks a branch by which of
 * _knd, _part or _minderjAnwaerter has the target person's PartnerID. It then adds one per counted
 * adult and the children figure from the first BT_Partnerdaten. For a partner who is not Beamter,
 * Anwärter, Polizist or Soldat, the income from getPartner() is checked against a Bundesland
 * limit. Getting that limit calls GetVerbeamtungVorStichtagFuerBeihilfe, which rewrites the
 * partner's Alter before reading the flag.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

#endregion

namespace SYRIVO.Net.BL.KrankenBasis
{
    #region KrankenBasis

    /// <summary>
    ///     Basis für die Krankenberechnung und -verwaltung
    /// </summary>
    public partial class BT_KrankenBasis : BT_Basis
    {
        #region methods

        /// <summary>
        ///     Berechnet die anzahl der Beihilfeberechtigungen zu einer Person
        /// </summary>
        /// <param name="_knd">Kind Infos</param>
        /// <param name="_part">Partner Infos</param>
        /// <param name="_minderjAnwaerter">MinderjAnwaerter Infos</param>
        /// <param name="_pers">Person</param>
        /// <returns>Anzahl Beihilfeberechtigungen</returns>
        public int GetAnzahlBeihilfeberechtigten_ZuPerson(BT_Person _knd, BT_Person _part, BT_Person _minderjAnwaerter,
            BT_Person _pers)
        {
            // The person asked about always counts as one, so the result is at least 1. It is
            // exactly 1 when _knd is null, because every other branch sits inside the null check.
            int intAnzahlBeihilfeberechtigte = 1;
            List<BT_Person> lstPartner = new List<BT_Person>();
            // Collects every BT_Person in PartnerListe that has at least one Partnerbeziehung of
            // Art Kind_03. Only the final else branch uses this list, to decide whether the target
            // person is a child of _knd or _part. Persons whose Partnerbeziehung is null are
            // skipped rather than throwing.
            lstPartner.AddRange(PartnerListe.OfType<BT_Person>().Where(_partner =>
                _partner.Partnerbeziehung != null &&
                _partner.Partnerbeziehung.Any(_partnerBez =>
                    _partnerBez.Art == BT_EnumPartnerbeziehungBasis.Kind_03)));

            // Only the branches below read _pers.PartnerID, so _pers must not be null once _knd is
            // set. When _knd is null the method returns 1 without touching _pers.
            if (_knd != null)
            {
                // This is the branch where _pers is _knd itself. Its own children are counted, and
                // an eligible non-civil-servant partner and that partner's children are added.
                if (_knd.PartnerID == _pers.PartnerID)
                {
                    // The Count() > 0 guard makes the following FirstOrDefault() non-null. Only
                    // the first BT_Partnerdaten entry is read, even if there are several.
                    if (_knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                    {
                        // A null children figure adds nothing because of ?? 0. Example: 2 children
                        // makes the count 1 + 2 = 3.
                        intAnzahlBeihilfeberechtigte +=
                            _knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                .FirstOrDefault()
                                .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                    }

                    // A partner in any of the five civil-servant-like groups is skipped here, so
                    // such a partner adds nothing to _knd's count. A null _part is skipped in the
                    // same way.
                    if (_part != null && !_part.IstBeamter() && !_part.IstAnwaerter() && !_part.IstPolizist() &&
                        !_part.IstSoldatBgsBundespolizist() && !_part.IstSoldat())
                    {
                        // The limit depends on _knd's Bundesland and on whether _part was
                        // verbeamtet before the cut-off date. That lookup also overwrites
                        // _part.Alter as a side effect.
                        int intEinkommensgrenze = GetEinkommensgrenzeBundeslandBeihilfe(_knd.GetBundesland(),
                            GetVerbeamtungVorStichtagFuerBeihilfe(_part));

                        // The income is taken from getPartner(), not from _part, and only the
                        // first Einkommen entry is compared. If there is no income data at all,
                        // the else branch below counts the partner without any limit check.
                        if (getPartner().Einkommen != null && getPartner().Einkommen.Count > 0)
                        {
                            // An income equal to the limit still counts, because only a strictly
                            // greater income excludes the partner. Example: with 2 own children, a
                            // limit of 20000 and an income of 20000, the total becomes 1 + 2 + 1 +
                            // the partner's children.
                            if (!(getPartner().Einkommen[0].Bruttojahreseinkommen > intEinkommensgrenze))
                            {
                                intAnzahlBeihilfeberechtigte++;

                                if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                                {
                                    intAnzahlBeihilfeberechtigte +=
                                        _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                            .FirstOrDefault()
                                            .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                                }
                            }
                        }
                        else
                        {
                            // Missing or empty income data is treated like income within the
                            // limit. The partner and the partner's children are added
                            // unconditionally.
                            intAnzahlBeihilfeberechtigte++;

                            if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                            {
                                intAnzahlBeihilfeberechtigte +=
                                    _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                        .FirstOrDefault()
                                        .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                            }
                        }
                    }
                }
                else if (_part != null && _part.PartnerID == _pers.PartnerID)
                {
                    // This is the branch where _pers is the partner. A civil-servant-like partner
                    // keeps the starting 1 and adds only the partner's own children. No one else
                    // is counted for that partner.
                    if (_part.IstBeamter() || _part.IstAnwaerter() || _part.IstPolizist() ||
                        _part.IstSoldatBgsBundespolizist() || _part.IstSoldat())
                    {
                        // Example: a Beamter partner with 3 children to be considered yields 1 + 3
                        // = 4.
                        if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                        {
                            intAnzahlBeihilfeberechtigte +=
                                _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                    .FirstOrDefault()
                                    .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                        }
                    }
                    else
                    {
                        // The reset to 1 restates the starting value before the non-civil-servant
                        // partner's total is built. That total is the partner, the partner's
                        // children, one for _knd, and _knd's children.
                        intAnzahlBeihilfeberechtigte = 1;

                        if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                        {
                            intAnzahlBeihilfeberechtigte +=
                                _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                    .FirstOrDefault()
                                    .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                        }

                        // This increment counts _knd for a partner who is not a civil servant. No
                        // income check is made in this branch.
                        intAnzahlBeihilfeberechtigte++;

                        // Example: the partner has 1 child and _knd has 2 children, so the total
                        // is 1 + 1 + 1 + 2 = 5.
                        if (_knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                        {
                            intAnzahlBeihilfeberechtigte +=
                                _knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                    .FirstOrDefault()
                                    .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                        }
                    }
                }
                else if (_minderjAnwaerter != null && _minderjAnwaerter.PartnerID == _pers.PartnerID)
                {
                    // The count stays at 1 in this branch whether or not the person is an
                    // Anwärter. No partner or children are added for the minor Anwärter.
                    if (_minderjAnwaerter.IstAnwaerter())
                    {
                        intAnzahlBeihilfeberechtigte = 1;
                    }
                }
                else
                {
                    // This is the fallback for a target person who is none of _knd, _part or
                    // _minderjAnwaerter. It starts again from 1 and first runs the same partner
                    // income check as the _knd branch, but without adding _knd's children.
                    intAnzahlBeihilfeberechtigte = 1;

                    // Same rule as in the _knd branch. Only a non-civil-servant partner can add
                    // one plus their children, and the limit lookup again updates _part.Alter.
                    if (_part != null && !_part.IstBeamter() && !_part.IstAnwaerter() && !_part.IstPolizist() &&
                        !_part.IstSoldatBgsBundespolizist() && !_part.IstSoldat())
                    {
                        int intEinkommensgrenze = GetEinkommensgrenzeBundeslandBeihilfe(_knd.GetBundesland(),
                            GetVerbeamtungVorStichtagFuerBeihilfe(_part));

                        if (getPartner().Einkommen != null && getPartner().Einkommen.Count > 0)
                        {
                            // An income equal to the limit still counts here too. Only a strictly
                            // greater first-entry income leaves the count at 1.
                            if (!(getPartner().Einkommen[0].Bruttojahreseinkommen > intEinkommensgrenze))
                            {
                                intAnzahlBeihilfeberechtigte++;

                                if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                                {
                                    intAnzahlBeihilfeberechtigte +=
                                        _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                            .FirstOrDefault()
                                            .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                                }
                            }
                        }
                        else
                        {
                            // With no income data, the partner and the partner's children are
                            // added without a limit check, as in the _knd branch.
                            intAnzahlBeihilfeberechtigte++;

                            if (_part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                            {
                                intAnzahlBeihilfeberechtigte +=
                                    _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                        .FirstOrDefault()
                                        .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                            }
                        }
                    }

                    // Scans the children found at the start for entries with the target PartnerID.
                    // A match can replace the partner-based total computed above, or add to it. If
                    // no entry matches, the total from the income check is returned unchanged.
                    foreach (BT_Person item in lstPartner)
                    {
                        // Each matching entry is applied in turn. If PartnerListe held the same
                        // person twice, each copy would act again, so the else branch below could
                        // add more than once.
                        if (_pers.PartnerID == item.PartnerID)
                        {
                            // If the target is a child of _knd and _knd has Partnerdaten, the
                            // total becomes 1 plus _knd's children, dropping anything the partner
                            // check added. If _knd has no Partnerdaten, the count is left as it
                            // was.
                            if (_knd != null && item.IstKindZu(_knd.PartnerID))
                            {
                                if (_knd.ZusaetzlichePartnerdaten != null &&
                                    _knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                                {
                                    // Example: _knd has 2 children to be considered, so the
                                    // child's total becomes 1 + 2 = 3, whatever the partner block
                                    // computed.
                                    intAnzahlBeihilfeberechtigte = 1;
                                    intAnzahlBeihilfeberechtigte +=
                                        _knd.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                            .FirstOrDefault()
                                            .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                                }
                            }
                            else if (_part != null && item.IstKindZu(_part.PartnerID))
                            {
                                // Same rule for a child of _part. It is reached only when the
                                // target is not recognised as a child of _knd, so _knd takes
                                // precedence when both relations hold.
                                if (_part != null && _part.ZusaetzlichePartnerdaten != null &&
                                    _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                                {
                                    // Example: _part has 1 child to be considered, so the total
                                    // becomes 1 + 1 = 2.
                                    intAnzahlBeihilfeberechtigte = 1;
                                    intAnzahlBeihilfeberechtigte +=
                                        _part.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
                                            .FirstOrDefault()
                                            .AnzahlBeruecksichtigungsfaehigerKinder ?? 0;
                                }
                            }
                            else
                            {
                                // A Kind_03 person that is a child of neither _knd nor _part adds
                                // one to the current total instead of resetting it.
                                intAnzahlBeihilfeberechtigte++;
                            }
                        }
                    }
                }
            }

            // The result is never below 1, because every branch starts from or resets to 1 and
            // then only adds non-negative-looking counts. Negative children figures in the data
            // would still reduce it.
            return intAnzahlBeihilfeberechtigte;
        }

        /// <summary>
        ///     Ermittelt Wert ob Person vor Stichtag verbeamtet war
        /// </summary>
        /// <param name="_person">Person</param>
        /// <returns>Wert ob Person vor Stichtag verbeamtet war</returns>
        public bool? GetVerbeamtungVorStichtagFuerBeihilfe(BT_Person _person)
        {
            #region Alter der Person zu Beginn der Tarifierung bestimmen

            // With a null _person the age step is skipped, but the eligibility lookup below still
            // runs with null.
            if (_person != null)
            {
                if (_person.Geburtsdatum_DateTime != null)
                {
                    // The starting age is taken at the first day of next month. It is a fallback
                    // for when no health product has a Beginn date.
                    _person.Alter = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value,
                        BT_AllgemeineFunktionen.NaechsterMonatsErster());
                    // Every BT_KrankenProdukt with a Beginn date overwrites Alter, so the last one
                    // enumerated across all Verkaufsprodukte wins. The age is not the youngest or
                    // oldest over all products.
                    foreach (BT_Verkaufsprodukt item in TAA.Verkaufsprodukt)
                    {
                        // The second OfType<BT_KrankenProdukt>() filters an already-typed sequence
                        // again and changes nothing. Products without a Beginn date are left out,
                        // so .Value below cannot fail.
                        foreach (BT_KrankenProdukt produkt in item.Produkt.OfType<BT_KrankenProdukt>().OfType<BT_KrankenProdukt>().Where(p => p.Beginn_DateTime != null))
                        {
                            // This writes to the caller's BT_Person. Calling this method for a
                            // beihilfe check therefore changes the stored age as a side effect.
                            _person.Alter = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, produkt.Beginn_DateTime.Value);
                        }
                    }
                }
            }

            #endregion

            // The person whose Partnerdaten decide the flag comes from
            // GetBeihilfeberechtigtenZuPerson, given the customer, partner and minor Anwärter of
            // this basis. It is not necessarily _person itself.
            BT_Person _getPartner = GetBeihilfeberechtigtenZuPerson(getKunde(), getPartner(), getMinderjAnwaerter(),
                _person);

            if (_getPartner != null)
            {
                // Only the first BT_Partnerdaten entry is consulted, matching how the counting
                // method reads the children figure.
                BT_Partnerdaten item = _getPartner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

                if (item != null)
                {
                    // This may itself be null, so the caller can receive null even when
                    // Partnerdaten exist.
                    return item.VerbeamtungVorStichtag;
                }
            }

            // Null means unknown, for example when no person was found or it has no
            // BT_Partnerdaten. GetEinkommensgrenzeBundeslandBeihilfe receives this null as is.
            return null;
        }

        /// <summary>
        ///     Liste der Tarife im richtigen Aufbau /
        /// </summary>
        /// <param name="_istZusatzKompakt">Zusatzkompakt (K70)</param>
        public static List<BT_Tarif.KV_TARIFE> AnzeigereihenfolgeTarife(bool _istZusatzKompakt)
        {
            // The flag selects between two fixed sequences. Each call builds a new list, so a
            // caller may change the returned list without affecting later calls.
            if (_istZusatzKompakt)
            {
                // This is the shorter order used when Zusatzkompakt is set. It mostly lists dental
                // components first and then a few supplementary tariffs.
                return new List<BT_Tarif.KV_TARIFE>
                {
                    BT_Tarif.KV_TARIFE.Produktkomponente_049_MedinetzPremium_44_Zahntarif_01_ZBR4_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_042_MedinetzPremium_234_ZT_ZBR2_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_068_MedinetzPremium_232_ZT_ZKLBT_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_068_MedinetzPremium_152_ZT_ZKLBTZ3_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_064_MedinetzPremium_212_ZT_ZBR3_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_064_MedinetzPremium_192_ZT_ZKLBTZ4_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_048_MedinetzPremium_211_ZT_ZBR1_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_052_MedinetzPremium_215_ZT_ZBR8_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_069_MedinetzPremium_153_ZT_ZKLBT_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_070_MedinetzPremium_154_ZT_ZKLBTZ4_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_050_MedinetzPremium_213_ZT_ZBR5_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_065_MedinetzPremium_193_ZT_ZKLBTZZ2_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_066_MedinetzPremium_194_ZT_ZKLBZT12_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_043_MedinetzPremium_68_Zahntarif_04_ZBR2_Vers,
                    BT_Tarif.KV_TARIFE.Produktkomponente_055_MedinetzPremium_112_ZT_COMFORT80_F_ZT_ZAHN7P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_073_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_056_MedinetzPremium_113_ZT_COMFORT80_V_ZT_ZAHN7V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_058_MedinetzPremium_114_ZT_COMFORT100_F_ZT_ZAHN9P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_059_MedinetzPremium_115_ZT_COMFORT100_V_ZT_ZAHN9V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_060_MedinetzPremium_116_ZT_COMFORT120_F_ZT_ZAHN10P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_061_MedinetzPremium_117_ZT_COMFORT120_F_ZT_ZAHN10V,
                    BT_Tarif.KV_TARIFE.INFORM,
                    BT_Tarif.KV_TARIFE.AMED,
                    BT_Tarif.KV_TARIFE.SUH,
                    BT_Tarif.KV_TARIFE.VORS,
                    BT_Tarif.KV_TARIFE.PEG,
                    BT_Tarif.KV_TARIFE.ZEP80,
                    BT_Tarif.KV_TARIFE.ZR,
                    BT_Tarif.KV_TARIFE.ZV,
                    BT_Tarif.KV_TARIFE.SG1,
                    BT_Tarif.KV_TARIFE.SG2,
                    BT_Tarif.KV_TARIFE.SZU,
                    BT_Tarif.KV_TARIFE.KHT,
                    BT_Tarif.KV_TARIFE.TA6,
                    BT_Tarif.KV_TARIFE.NPV,
                    BT_Tarif.KV_TARIFE.PTF1,
                    BT_Tarif.KV_TARIFE.PTF2,
                    BT_Tarif.KV_TARIFE.PTF3,
                    BT_Tarif.KV_TARIFE.PTS
                };
            }
            else
            {
                // This is the full display order for all other cases. Several components from the
                // compact list appear here too, but at other positions, so a tariff's position
                // depends on the flag.
                return new List<BT_Tarif.KV_TARIFE>
                {
                    BT_Tarif.KV_TARIFE.Produktkomponente_079_Medinetz_Premium_Kunden24Prozent_ZT_KOMP500PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_030_Medinetz_Premium_ZT_KOMP500V_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_031_Medinetz_Premium_ZT_KOMP1000V_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_032_Medinetz_Premium_Spezial_01_ZT_KOMP500P_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_033_Medinetz_Premium_Spezial_02_ZT_KOMP1000P_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_088_Medinetz_Premium_ZT_KOMP500V_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_089_Medinetz_Premium_ZT_KOMP1000V_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_090_Medinetz_Premium_Spezial_01_ZT_KOMP500P_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_91_Medinetz_Premium_Spezial_02_ZT_KOMP1000P_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_034_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_STZ_KINDER1,
                    BT_Tarif.KV_TARIFE.Produktkomponente_035_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_01_STZ_KINDER1P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_036_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_02_STZ_KINDER1PP,
                    BT_Tarif.KV_TARIFE.Produktkomponente_037_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_03_STZ_KINDER1PZ,
                    BT_Tarif.KV_TARIFE.Produktkomponente_038_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_04_STZ_KINDER1PPZ,
                    BT_Tarif.KV_TARIFE.Produktkomponente_080_Medinetz_Premium_Kunden24Prozent_ZT_KOMP2000PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_012_Medinetz_Premium_ZT_KOMP2000V_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_013_Medinetz_Premium_ZT_KOMP3000V_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_014_Medinetz_Premium_Spezial_01_ZT_KOMP2000P_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_015_Medinetz_Premium_Spezial_02_ZT_KOMP3000P_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_092_Medinetz_Premium_ZT_KOMP2000V_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_093_Medinetz_Premium_ZT_KOMP3000V_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_094_Medinetz_Premium_Spezial_01_ZT_KOMP2000P_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_95_Medinetz_Premium_Spezial_02_ZT_KOMP3000P_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.TOP3,
                    BT_Tarif.KV_TARIFE.TOP3PLUS,
                    BT_Tarif.KV_TARIFE.TOP6,
                    BT_Tarif.KV_TARIFE.TOP6PLUS,
                    BT_Tarif.KV_TARIFE.HAT6,
                    BT_Tarif.KV_TARIFE.TA6,
                    BT_Tarif.KV_TARIFE.TA13,
                    BT_Tarif.KV_TARIFE.TA26,
                    BT_Tarif.KV_TARIFE.TA52,
                    BT_Tarif.KV_TARIFE.TS2,
                    BT_Tarif.KV_TARIFE.TS3,
                    BT_Tarif.KV_TARIFE.TS4,
                    BT_Tarif.KV_TARIFE.TS6,
                    BT_Tarif.KV_TARIFE.TF3,
                    BT_Tarif.KV_TARIFE.TF6,
                    BT_Tarif.KV_TARIFE.ZEP80,
                    BT_Tarif.KV_TARIFE.ZR,
                    BT_Tarif.KV_TARIFE.ZV,
                    BT_Tarif.KV_TARIFE.ZZ20,
                    BT_Tarif.KV_TARIFE.PTF1,
                    BT_Tarif.KV_TARIFE.PTF2,
                    BT_Tarif.KV_TARIFE.PTF3,
                    BT_Tarif.KV_TARIFE.PTS,
                    BT_Tarif.KV_TARIFE.NPV,
                    BT_Tarif.KV_TARIFE.PVN,
                    BT_Tarif.KV_TARIFE.PVB,
                    BT_Tarif.KV_TARIFE.Gesundheitsvorsorge2012,
                    BT_Tarif.KV_TARIFE.NNV,
                    BT_Tarif.KV_TARIFE.OPT,
                    BT_Tarif.KV_TARIFE.BK20,
                    BT_Tarif.KV_TARIFE.BK21,
                    BT_Tarif.KV_TARIFE.BK30,
                    BT_Tarif.KV_TARIFE.BK30H,
                    BT_Tarif.KV_TARIFE.BK35,
                    BT_Tarif.KV_TARIFE.BK35H,
                    BT_Tarif.KV_TARIFE.BK40,
                    BT_Tarif.KV_TARIFE.BK40H,
                    BT_Tarif.KV_TARIFE.BK45,
                    BT_Tarif.KV_TARIFE.BK45H,
                    BT_Tarif.KV_TARIFE.BK50,
                    BT_Tarif.KV_TARIFE.BK50H,
                    BT_Tarif.KV_TARIFE.BAK20,
                    BT_Tarif.KV_TARIFE.BAK30,
                    BT_Tarif.KV_TARIFE.BAK30H,
                    BT_Tarif.KV_TARIFE.BAK35,
                    BT_Tarif.KV_TARIFE.BAK35H,
                    BT_Tarif.KV_TARIFE.BAK40,
                    BT_Tarif.KV_TARIFE.BAK40H,
                    BT_Tarif.KV_TARIFE.BAK45,
                    BT_Tarif.KV_TARIFE.BAK45H,
                    BT_Tarif.KV_TARIFE.BAK50,
                    BT_Tarif.KV_TARIFE.BAK50H,
                    BT_Tarif.KV_TARIFE.BS215,
                    BT_Tarif.KV_TARIFE.BS220,
                    BT_Tarif.KV_TARIFE.BS221,
                    BT_Tarif.KV_TARIFE.BS225,
                    BT_Tarif.KV_TARIFE.BS230,
                    BT_Tarif.KV_TARIFE.BS235,
                    BT_Tarif.KV_TARIFE.BS250,
                    BT_Tarif.KV_TARIFE.BAS200,
                    BT_Tarif.KV_TARIFE.BAS215,
                    BT_Tarif.KV_TARIFE.BAS220,
                    BT_Tarif.KV_TARIFE.BAS225,
                    BT_Tarif.KV_TARIFE.BAS230,
                    BT_Tarif.KV_TARIFE.BAS235,
                    BT_Tarif.KV_TARIFE.BAS250,
                    BT_Tarif.KV_TARIFE.S1,
                    BT_Tarif.KV_TARIFE.S2,
                    BT_Tarif.KV_TARIFE.SG1,
                    BT_Tarif.KV_TARIFE.SG2,
                    BT_Tarif.KV_TARIFE.SZU,
                    BT_Tarif.KV_TARIFE.BE,
                    BT_Tarif.KV_TARIFE.BAE,
                    BT_Tarif.KV_TARIFE.KHT,
                    BT_Tarif.KV_TARIFE.BET,
                    BT_Tarif.KV_TARIFE.INFORM,
                    BT_Tarif.KV_TARIFE.AMED,
                    BT_Tarif.KV_TARIFE.SUH,
                    BT_Tarif.KV_TARIFE.VORS,
                    BT_Tarif.KV_TARIFE.PEG,
                    BT_Tarif.KV_TARIFE.Produktkomponente_001_Medinetz_PremiumZahntarif_zahntarif,
                    BT_Tarif.KV_TARIFE.Produktkomponente_022_Medinetz_PremiumZahntarif_03_V_zahn3,
                    BT_Tarif.KV_TARIFE.Produktkomponente_023_Medinetz_PremiumZahntarif_04_P_zahn4,
                    BT_Tarif.KV_TARIFE.Produktkomponente_024_Medinetz_PremiumZahntarif_05_V_zahn5,
                    BT_Tarif.KV_TARIFE.Produktkomponente_016_Medinetz_PremiumZahntarif_06_P_zahn6,
                    BT_Tarif.KV_TARIFE.Produktkomponente_017_Medinetz_PremiumZahntarif_07_V_zahn7,
                    BT_Tarif.KV_TARIFE.Produktkomponente_018_Medinetz_PremiumZahntarif_08_P_zahn8,
                    BT_Tarif.KV_TARIFE.Produktkomponente_019_Medinetz_PremiumZahntarif_09_V_zahn9,
                    BT_Tarif.KV_TARIFE.Produktkomponente_020_Medinetz_PremiumZahntarif_10_P_zahn10,
                    BT_Tarif.KV_TARIFE.Produktkomponente_021_Medinetz_PremiumZahntarif_11_V_zahn11,
                    BT_Tarif.KV_TARIFE.Produktkomponente_039_Medinetz_PremiumZahntarif_12_V_zahn12_kombi_zzbes,
                    BT_Tarif.KV_TARIFE.Produktkomponente_040_Medinetz_PremiumZahntarif_13_P_zahn13_kombi_zzbes,
                    BT_Tarif.KV_TARIFE.Produktkomponente_041_Medinetz_PremiumZahntarif_14_V_zahn14_kombi_zzbes,
                    BT_Tarif.KV_TARIFE.Produktkomponente_042_Medinetz_PremiumZahntarif_15_P_zahn15_kombi_zzbes,
                    BT_Tarif.KV_TARIFE.Produktkomponente_023,
                    BT_Tarif.KV_TARIFE.Produktkomponente_003,
                    BT_Tarif.KV_TARIFE.Produktkomponente_081_Medinetz_PremiumZahntarif_96_Kunden24Prozent_ZT_ZAHN6PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_082_Medinetz_PremiumZahntarif_97_Kunden24Prozent_ZT_ZAHN8PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_083_Medinetz_PremiumZahntarif_98_Kunden24Prozent_ZT_ZAHN10PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_084_Medinetz_PremiumZahntarif_99_Kunden24Prozent_ZT_ZAHN11PL_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_071_MedinetzPremium_155_ZT_ZKLBTZZ2_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_072_MedinetzPremium_172_ZT_ZKLBZT12_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_051_MedinetzPremium_214_ZT_ZBR7_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_053_MedinetzPremium_216_ZT_ZBR9_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_064_MedinetzPremium_212_ZT_ZBR3_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_048_MedinetzPremium_211_ZT_ZBR1_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_064_MedinetzPremium_192_ZT_ZKLBTZ4_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_052_MedinetzPremium_215_ZT_ZBR8_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_068_MedinetzPremium_232_ZT_ZKLBT_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_049_MedinetzPremium_44_Zahntarif_01_ZBR4_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_042_MedinetzPremium_234_ZT_ZBR2_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_068_MedinetzPremium_152_ZT_ZKLBTZ3_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_065_MedinetzPremium_44_Zahntarif_02_ZBR6_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_065_MedinetzPremium_193_ZT_ZKLBTZZ2_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_066_MedinetzPremium_194_ZT_ZKLBZT12_Z_24Prozentnachlass,
                    BT_Tarif.KV_TARIFE.Produktkomponente_063_MedinetzPremium_44_Zahntarif_08_ZBR10_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_043_MedinetzPremium_68_Zahntarif_04_ZBR2_Vers,
                    BT_Tarif.KV_TARIFE.Produktkomponente_070_MedinetzPremium_154_ZT_ZKLBTZ4_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_050_MedinetzPremium_213_ZT_ZBR5_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_066_MedinetzPremium_56_Zahntarif_09_ZBR11_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_067_MedinetzPremium_67_ZahntarifPrunusPLUS_1_ZPRU12_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_087,
                    BT_Tarif.KV_TARIFE.Produktkomponente_069_MedinetzPremium_153_ZT_ZKLBT_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_073_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_074_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1P_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_075_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PP_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_076_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PZ_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_077_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PPZ_Z,
                    BT_Tarif.KV_TARIFE.Produktkomponente_053_MedinetzPremium__044_Pflegebausteinpaket_PZT45,
                    BT_Tarif.KV_TARIFE.Produktkomponente_045_MedinetzPremium_10_ZT17_ZT,
                    BT_Tarif.KV_TARIFE.Produktkomponente_046_MedinetzPremium_11_ZT18_V_ZT_Normal,
                    BT_Tarif.KV_TARIFE.Produktkomponente_082,
                    BT_Tarif.KV_TARIFE.Produktkomponente_057_MedinetzPremium_110_ZT_COMFORT60_F_ZT_ZAHN5P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_054_MedinetzPremium_111_ZT_COMFORT60_V_ZT_ZAHN5V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_055_MedinetzPremium_112_ZT_COMFORT80_F_ZT_ZAHN7P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_056_MedinetzPremium_113_ZT_COMFORT80_V_ZT_ZAHN7V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_058_MedinetzPremium_114_ZT_COMFORT100_F_ZT_ZAHN9P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_059_MedinetzPremium_115_ZT_COMFORT100_V_ZT_ZAHN9V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_060_MedinetzPremium_116_ZT_COMFORT120_F_ZT_ZAHN10P,
                    BT_Tarif.KV_TARIFE.Produktkomponente_061_MedinetzPremium_117_ZT_COMFORT120_F_ZT_ZAHN10V,
                    BT_Tarif.KV_TARIFE.Produktkomponente_047_MedinetzPremium_13_ZT16_F_ZT_Normal,
                    BT_Tarif.KV_TARIFE.Produktkomponente_000_ohne_Tarif,
                    BT_Tarif.KV_TARIFE.Produktkomponente_001_Tarifumstellung,
                    BT_Tarif.KV_TARIFE.Produktkomponente_044_MedinetzPremium_69_Pflegebausteinpaket_PZT35_Vers,
                    BT_Tarif.KV_TARIFE.Produktkomponente_062_MedinetzPremium_9_ZT19_ZT_Kompakt,
                    BT_Tarif.KV_TARIFE.Produktkomponente_063_MedinetzPremium_14_ZT22_F_ZT_Kompakt
                };
            }
        }

        /// <summary>
        ///     Tarife in richtige Reihenfolge bringen
        /// </summary>
        protected void SortiereTarife()
        {
            // Sorts each health product on its own by delegating to the per-product overload.
            // Products are handled in the order KrankenProdukte enumerates them.
            foreach (BT_KrankenProdukt item in KrankenProdukte)
            {
                SortiereTarife(item);
            }
        }

        #endregion
    }

    #endregion
}
