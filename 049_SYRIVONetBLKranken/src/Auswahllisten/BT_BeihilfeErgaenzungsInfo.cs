using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Liefert die Information zu den BeihilfeKV-Produkten - ob BE, BAE oder Kein
    /// </summary>
    public class BT_BeihilfeErgaenzungsInfo : BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>
    {
        #region static BT_BeihilfeErgaenzungsInfo ErgaenzungBE

        /// <summary>
        /// Gibt die Information für den BE-Beihilfeergänzungstarif zurück
        /// </summary>
        public static BT_BeihilfeErgaenzungsInfo ErgaenzungBE
        {
            get
            {
                // A fresh object with a one-element tariff list is built on each access; Liste
                // compares by the first tariff, not by reference.
                return new BT_BeihilfeErgaenzungsInfo
                    {
                        Tarife = (new List<BT_Tarif.KV_TARIFE> {BT_Tarif.KV_TARIFE.BE}),
                        Text = "Beihilfeergänzungstarif (BE)"
                    };
            }
        }

        #endregion static BT_BeihilfeErgaenzungsInfo ErgaenzungBE

        #region static BT_BeihilfeErgaenzungsInfo ErgaenzungBAE

        /// <summary>
        /// Gibt die Information für den BAE-Beihilfeergänzungstarif zurück
        /// </summary>
        public static BT_BeihilfeErgaenzungsInfo ErgaenzungBAE
        {
            get
            {
                return new BT_BeihilfeErgaenzungsInfo
                    {
                        Tarife = (new List<BT_Tarif.KV_TARIFE> {BT_Tarif.KV_TARIFE.BAE}),
                        Text = "Beihilfeergänzungstarif (BAE)"
                    };
            }
        }

        #endregion static BT_BeihilfeErgaenzungsInfo ErgaenzungBAE

        #region static BT_BeihilfeErgaenzungsInfo Kein

        /// <summary>
        /// BT_BeihilfeErgaenzungsInfo für 'Nicht absichern' Auswahl.
        /// </summary>
        public static BT_BeihilfeErgaenzungsInfo Kein
        {
            get
            {
                // The empty tariff list makes FirstOrDefault return the enum default, so the null
                // entry only matches a permitted tariff equal to that default.
                return new BT_BeihilfeErgaenzungsInfo
                    {
                        Tarife = (new List<BT_Tarif.KV_TARIFE>()),
                        Text = "<nicht absichern>",
                        IstNulleintrag = true
                    };
            }
        }

        #endregion static BT_BeihilfeErgaenzungsInfo Kein

        #region static IEnumerable<BT_BeihilfeErgaenzungsInfo> Alle()

        /// <summary>
        /// Gibt alle in den Bipro-Satzarten verwendeten Beihilfe-KV-Tarife als BT_BeihilfeErgaenzungsInfo zurück.
        /// </summary>
        /// <returns>Aufzählung BT_BeihilfeErgaenzungsInfos</returns>
        public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>> Alle()
        {
            yield return ErgaenzungBE;
            yield return ErgaenzungBAE;
            yield return Kein;
        }

        #endregion static IEnumerable<BT_BeihilfeErgaenzungsInfo> Alle()

        #region static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>> AlleFuerAnwartschaft()

        /// <summary>
        /// Gibt alle in den Bipro-Satzarten verwendeten Beihilfe-KV-Tarife für Anwärter als BT_BeihilfeErgaenzungsInfo zurück.
        /// </summary>
        /// <returns>Aufzählung BT_BeihilfeErgaenzungsInfos</returns>
        public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>> AlleFuerAnwartschaft()
        {
            // Only BE is offered to candidates; BAE is left out here.
            yield return ErgaenzungBE;
            yield return Kein;
        }

        #endregion static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>> AlleFuerAnwartschaft()

        #region ### Listen ###

        #region static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _beihilfeberechtigtePerson, BT_Person _person, BT_KrankenProdukt _produkt, List<BT_Person> _personenListe, bool? _verbeamtungVorStichtag, int _einkommensGrenzePartner)

        /// <summary>
        /// Erstellt eine Auswahlliste mit den positiven und negativen Werten für Beihilfe-Ergänzungsinformationen.
        /// Wenn in der Datenbank keine Daten vorhanden sind, wurden in metLiza KV-Produkte durch gelebte Praxis erstellt, die nicht plausibel sind.
        /// Deshalb wird hier zusätzlich geprüft, ob die Bipro-Satzart-Daten gültig sind.
        /// </summary>
        /// <param name="_beihilfeberechtigtePerson">Person des Beihilfeberechtigten</param>
        /// <param name="_person">Person für die der Tarif ist</param>
        /// <param name="_produkt">Produkt in dem ergänzt werden soll</param>
        /// <param name="_personenListe">Personenliste im Angebot</param>
        /// <param name="_verbeamtungVorStichtag">verbeamtungVorStichtag</param>
        /// <param name="_einkommensGrenzePartner">Einkommensgrenze</param>
        /// <returns>fertige Liste aller Beihilfe-Ergänzungstarife</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _beihilfeberechtigtePerson, BT_Person _person, BT_KrankenProdukt _produkt, List<BT_Person> _personenListe, bool? _verbeamtungVorStichtag, int _einkommensGrenzePartner)
        {
            // At most one permitted supplementary tariff comes back; null means none may be
            // offered.
            var _bipro = BT_BeihilfeTarife.GetErlaubtenErgaenzungsTarif(_beihilfeberechtigtePerson, _person, _produkt, _personenListe, _verbeamtungVorStichtag, _einkommensGrenzePartner);

            if (_bipro != null)
            {
                foreach (var _tarif in BT_BeihilfeErgaenzungsInfo.Alle())
                {
                    // Each info holds a single tariff, so comparing the first element is enough to
                    // find the matching entry.
                    if (_tarif.Tarife.FirstOrDefault() == _bipro)
                    {
                        yield return new BT_AuswahlEintrag<string>(_tarif.Identifizierer, _tarif.AuswahlEintrag().Wert);
                    }
                }
            }

            // "<nicht absichern>" is always appended last, so the list is never empty even when no
            // tariff is permitted.
            yield return new BT_AuswahlEintrag<string>(Kein.Identifizierer, Kein.AuswahlEintrag().Wert);
        }

        #endregion static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _beihilfeberechtigtePerson, BT_Person _person, BT_KrankenProdukt _produkt, List<BT_Person> _personenListe, bool? _verbeamtungVorStichtag, int _einkommensGrenzePartner)

        #endregion ### Listen ###
    }
}
