/*
 * Models one BiPRO health-insurance tariff: serialized fields such as AnwartschaftID, Prozentstufe
 * and the validated TarifID, further values kept in a BT_TarifErweiterung reached through the
 * inherited Erweiterung, and many queries over them. Every Ist… test ends in comparing TarifID
 * with a KV_TARIFE member's name, and the group tests OR those results together, so the enum's
 * names are the IDs the code recognises. The remaining helpers scan the inherited Beitrag,
 * Kondition and VersicherungssummeOderLeistung lists for premiums, surcharges and daily
 * allowances, mostly taking the first match in list order. The Karenzzeit helpers convert between
 * weeks and the extension's day count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
    /// <summary>
    /// 1.5.16 Tarif
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlType(TypeName = "Tarif", Namespace = "http://www.bipro.net/namespace/kranken")]
    public class BT_Tarif : BT_Elementarprodukt // 1.5.16
    {
        #region Bipro

        #region ElementEntities
        /// <summary>
        /// Backing fields for the serialized properties further down; XML and data-contract output
        /// comes from those properties' attributes, and only the TarifID setter checks a value
        /// before storing it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<BT_ST_Anwartschaft> m_AnwartschaftID;
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<BT_ST_Berechnungsgrundlage> m_Berechnungsgrundlage;
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<bool> m_Einzeltarif;
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<int> m_Prozentstufe;
        /// <summary>
        /// Written only through the TarifID setter in this class, so a stored value is null, equal
        /// to the value it replaced, or one that passed BT_ST_KVTarifID.IsValid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private string m_TarifID;
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<BT_ST_Wartezeiterlass> m_Wartezeiterlass;
        #endregion //ElementEntities

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Tarif()
        {
        }

        /// <summary>
        /// Konstruktor mit optionaler Initialisierung
        /// </summary>
        /// <param name="_initFlag">True wenn initialisiert werden soll.</param>
        public BT_Tarif(bool _initFlag) : base(_initFlag)
        {
            // Defaults are applied only after the base constructor has run with the same flag; the
            // parameterless constructor applies none, so all of this class's fields start out
            // null.
            if (_initFlag)
                Initialize();
        }

        #endregion //Konstruktoren

        #region Initialisierung

        /// <summary>
        /// Defaulteinstellung bei Neu
        /// </summary>
        public override void Initialize()
        {
            // New tariffs start as not a single tariff and at percentage level 1; both go through
            // plain setters that store the value without checks.
            Einzeltarif = false;
            Prozentstufe = 1;

            // Goes through the TarifID setter, so the placeholder must pass
            // BT_ST_KVTarifID.IsValid unless TarifID already holds "Test"; a failed check throws
            // out of Initialize and so out of the constructor taking true. "Test" is no KV_TARIFE
            // name, so every Ist method returns false until a real ID is set.
            TarifID = "Test";
        }

        #region Hilfsmethoden

        /// <summary>
        /// Ist tarif BET.
        /// </summary>
        /// <returns>True wenn BET.</returns>
        public bool IstBET()
        {
            // Enum ToString yields the member name, and == on strings is ordinal and
            // case-sensitive, so only the exact text "BET" matches; "bet", "BET " or a null
            // TarifID give false. BT_Basistarif_BET and similar longer names are different members
            // and do not match either.
            return TarifID == KV_TARIFE.BET.ToString();
        }

        /// <summary>
        /// Ist tarif OPT.
        /// </summary>
        /// <returns>True wenn OPT.</returns>
        public bool IstOPT()
        {
            // Compares with the same text as TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG, since
            // KV_TARIFE.OPT renders as "OPT"; Opt1, O_Optionsrecht and Optionstarif are other
            // members and give false here.
            return TarifID == KV_TARIFE.OPT.ToString();
        }

        /// <summary>
        /// Ist tarif SZU.
        /// </summary>
        /// <returns>True wenn SZU.</returns>
        public bool IstSZU()
        {
            // SZUUV is a separate enum member, so a TarifID of "SZUUV" does not count as SZU here.
            return TarifID == KV_TARIFE.SZU.ToString();
        }

        /// <summary>
        /// Ist tarif SUH.
        /// </summary>
        /// <returns>True wenn SUH.</returns>
        public bool IstSUH()
        {
            // Whole-string comparison only: "SUHINFORM" counts neither as SUH here nor as INFORM
            // in IstinForm.
            return TarifID == KV_TARIFE.SUH.ToString();
        }

        /// <summary>
        /// Ist tarif AMED.
        /// </summary>
        /// <returns>True wenn AMED.</returns>
        public bool IstAMed()
        {
            // The family member AMEDF has its own test in IstAMEDF; "AMEDF" gives false here, as
            // do AmbulantMed and similar names.
            return TarifID == KV_TARIFE.AMED.ToString();
        }

        /// <summary>
        /// Ist tarif INFORM.
        /// </summary>
        /// <returns>True wenn INFORM.</returns>
        public bool IstinForm()
        {
            // INFORM is written in capitals in the enum and the comparison is case-sensitive, so
            // "InForm" or "inform" give false.
            return TarifID == KV_TARIFE.INFORM.ToString();
        }

        /// <summary>
        /// Ist tarif VORS.
        /// </summary>
        /// <returns>True wenn VORS.</returns>
        public bool IstVORS()
        {
            // VORSF, Vorsorge and Vorsorgezusatz_2014_48 are different names and are not counted
            // as VORS.
            return TarifID == KV_TARIFE.VORS.ToString();
        }

        /// <summary>
        /// Ist tarif TF.
        /// </summary>
        /// <returns>True wenn TF.</returns>
        public bool IstTF()
        {
            // Only the two numbered variants count: the plain members TF, TF2, TFA and TFS, and
            // the names ending in _Leistungspaket, give false, which also keeps them out of
            // IstTagegeld and IstKrankentagegeld.
            return IstTF3() || IstTF6();
        }

        /// <summary>
        /// Ist tarif TF3.
        /// </summary>
        /// <returns>True wenn TF3.</returns>
        public bool IstTF3()
        {
            return TarifID == KV_TARIFE.TF3.ToString();
        }

        /// <summary>
        /// Ist tarif TF6.
        /// </summary>
        /// <returns>True wenn TF6.</returns>
        public bool IstTF6()
        {
            return TarifID == KV_TARIFE.TF6.ToString();
        }

        /// <summary>
        /// Ist tarif TS.
        /// </summary>
        /// <returns>True wenn TS.</returns>
        public bool IstTS()
        {
            // TS2, TS3, TS4 and TS6 only; TS, TS1, TS5 and TS6U are enum members that do not
            // match, and GetKarenzzeitAusTarifID relies on exactly this set when it reads the
            // number after "TS".
            return IstTS2() || IstTS3() || IstTS4() || IstTS6();
        }

        /// <summary>
        /// Ist tarif TS2.
        /// </summary>
        /// <returns>True wenn TS2.</returns>
        public bool IstTS2()
        {
            return TarifID == KV_TARIFE.TS2.ToString();
        }

        /// <summary>
        /// Ist tarif TS3.
        /// </summary>
        /// <returns>True wenn TS3.</returns>
        public bool IstTS3()
        {
            return TarifID == KV_TARIFE.TS3.ToString();
        }

        /// <summary>
        /// Ist tarif TS4.
        /// </summary>
        /// <returns>True wenn TS4.</returns>
        public bool IstTS4()
        {
            return TarifID == KV_TARIFE.TS4.ToString();
        }

        /// <summary>
        /// Ist tarif TS6.
        /// </summary>
        /// <returns>True wenn TS6.</returns>
        public bool IstTS6()
        {
            return TarifID == KV_TARIFE.TS6.ToString();
        }

        /// <summary>
        /// Ist tarif TA.
        /// </summary>
        /// <returns>True wenn TA.</returns>
        public bool IstTA()
        {
            // Covers TA6, TA13, TA26 and TA52; "TA6E", "TA6U", "TA" or "TA724" give false because
            // each check compares the whole string.
            return IstTA6() || IstTA13() || IstTA26() || IstTA52();
        }

        /// <summary>
        /// Ist tarif TA6.
        /// </summary>
        /// <returns>True wenn TA6.</returns>
        public bool IstTA6()
        {
            // TAR_TA6 and TA_6_C differ from "TA6" and do not match.
            return TarifID == KV_TARIFE.TA6.ToString();
        }

        /// <summary>
        /// Ist tarif TA13.
        /// </summary>
        /// <returns>True wenn TA13.</returns>
        public bool IstTA13()
        {
            return TarifID == KV_TARIFE.TA13.ToString();
        }

        /// <summary>
        /// Ist tarif TA26.
        /// </summary>
        /// <returns>True wenn TA26.</returns>
        public bool IstTA26()
        {
            return TarifID == KV_TARIFE.TA26.ToString();
        }

        /// <summary>
        /// Ist tarif TA52.
        /// </summary>
        /// <returns>True wenn TA52.</returns>
        public bool IstTA52()
        {
            return TarifID == KV_TARIFE.TA52.ToString();
        }

        /// <summary>
        /// Ist valides Tagegeld.
        /// </summary>
        /// <returns>True wenn tagegeld.</returns>
        /// <remarks>TA, TS, TF, TG6, KHT, NPV, PTF, PTS</remarks>
        public bool IstTagegeld()
        {
            // Evaluated left to right with short-circuit, so the first true test ends the check;
            // for example "TA13" is settled by IstTA, "PTF2" only by IstPTF, while "S1" runs
            // through all eight tests and yields false.
            if (IstTA() || IstTG6() || IstTS() || IstTF() || IstKHT() || IstNPV() || IstPTF() || IstPTS())
                return true;

            return false;
        }


        /// <summary>
        /// Ist valides Krankentagegeld (AN).
        /// </summary>
        /// <returns>True wenn KrankentagegeldArbeitnehmer.</returns>
        /// <remarks>TA</remarks>
        public bool IstKrankentagegeldArbeitnehmer()
        {
            // Same set as IstTA; TS, TF and TG6 IDs are left out here although IstKrankentagegeld
            // includes them.
            return IstTA();
        }


        /// <summary>
        /// Ist valides Krankentagegeld (AN & SE).
        /// </summary>
        /// <returns>True wenn Krankentagegeld.</returns>
        /// <remarks>TA, TS, TF, TG6</remarks>
        public bool IstKrankentagegeld()
        {
            // A subset of IstTagegeld: KHT, NPV, PTF and PTS IDs pass IstTagegeld but fail this
            // test.
            if (IstTA() || IstTS() || IstTF() || IstTG6())
                return true;

            return false;
        }

        /// <summary>
        /// Ist tarif PTS.
        /// </summary>
        /// <returns>True wenn PTS.</returns>
        public bool IstPTS()
        {
            // PTSALT, PTSW, TAR_PTS and PFLEGE_PTS are separate members; only the exact text "PTS"
            // matches.
            return TarifID == KV_TARIFE.PTS.ToString();
        }

        /// <summary>
        /// Ist tarif PTF1.
        /// </summary>
        /// <returns>True wenn PTF1.</returns>
        public bool IstPTF1()
        {
            return TarifID == KV_TARIFE.PTF1.ToString();
        }

        /// <summary>
        /// Ist tarif PTF2.
        /// </summary>
        /// <returns>True wenn PTF2.</returns>
        public bool IstPTF2()
        {
            return TarifID == KV_TARIFE.PTF2.ToString();
        }

        /// <summary>
        /// Ist tarif PTF3.
        /// </summary>
        /// <returns>True wenn PTF3.</returns>
        public bool IstPTF3()
        {
            return TarifID == KV_TARIFE.PTF3.ToString();
        }


        /// <summary>
        /// Ist tarif PTF.
        /// </summary>
        /// <returns>True wenn PTF.</returns>
        public bool IstPTF()
        {
            // Built from the three numbered members only; the enum also has a plain PTF member and
            // names such as PTFA25 or PTF_15, and a TarifID equal to any of them gives false here
            // and in IstPflegeTarif.
            return IstPTF1() || IstPTF2() || IstPTF3();
        }

        /// <summary>
        /// Ist tarif NPV.
        /// </summary>
        /// <returns>True wenn NPV.</returns>
        public bool IstNPV()
        {
            // NPV_VN and PFLEGE_NPV are other members and do not match.
            return TarifID == KV_TARIFE.NPV.ToString();
        }

        /// <summary>
        /// Ist tarif Pflegetarif.
        /// </summary>
        /// <returns>True wenn PTS, PTF, NPV.</returns>
        public bool IstPflegeTarif()
        {
            // PVN and PVB IDs, which have their own tests, are not part of this group.
            return IstPTS() || IstPTF() || IstNPV();
        }

        /// <summary>
        /// Ist tarif PVN.
        /// </summary>
        /// <returns>True wenn PVN.</returns>
        public bool IstPVN()
        {
            // BT_PVN and BT_Basistarif_PVN are other members and do not match.
            return TarifID == KV_TARIFE.PVN.ToString();
        }

        /// <summary>
        /// Ist tarif PVB.
        /// </summary>
        /// <returns>True wenn PVB.</returns>
        public bool IstPVB()
        {
            // Counted by IstBeihilfeTarif; BT_PVB is a different name and is not.
            return TarifID == KV_TARIFE.PVB.ToString();
        }

        /// <summary>
        /// Ist Tarif AKE.
        /// </summary>
        /// <returns>True wenn AKE.</returns>
        public bool IstAKE()
        {
            // KFV_H013_V84__AKE_ contains the letters AKE but is a different member and does not
            // match.
            return TarifID == KV_TARIFE.AKE.ToString();
        }

        /// <summary>
        /// Ist Tarif AKF.
        /// </summary>
        /// <returns>True wenn AKF.</returns>
        public bool IstAKF()
        {
            return TarifID == KV_TARIFE.AKF.ToString();
        }

        /// <summary>
        /// Ist currentTarif ein Auslandsreisetarif.
        /// </summary>
        /// <returns>Ist tarif AKE, AKF.</returns>
        public bool IstAuslandsreise()
        {
            // Only AKE and AKF; members such as Auslandsreise, Auslandsreise_KV and AUSLAND_1 are
            // not counted.
            return IstAKE() || IstAKF();
        }

        /// <summary>
        /// Ist Tarif TOP3.
        /// </summary>
        /// <returns>True wenn TOP3.</returns>
        public bool IstTOP3()
        {
            // TOP3PLUS has its own test; "TOP3PLUS" gives false here because the whole string is
            // compared.
            return TarifID == KV_TARIFE.TOP3.ToString();
        }

        /// <summary>
        /// Ist Tarif TOP3PLUS.
        /// </summary>
        /// <returns>True wenn TOP3PLUS.</returns>
        public bool IstTOP3PLUS()
        {
            return TarifID == KV_TARIFE.TOP3PLUS.ToString();
        }

        /// <summary>
        /// Ist Tarif TOP6.
        /// </summary>
        /// <returns>True wenn TOP6.</returns>
        public bool IstTOP6()
        {
            return TarifID == KV_TARIFE.TOP6.ToString();
        }

        /// <summary>
        /// Ist Tarif TOP6PLUS.
        /// </summary>
        /// <returns>True wenn TOP6PLUS.</returns>
        public bool IstTOP6PLUS()
        {
            return TarifID == KV_TARIFE.TOP6PLUS.ToString();
        }

        /// <summary>
        /// Ist Tarif TOP.
        /// </summary>
        /// <returns>True wenn TOP.</returns>
        public bool IstTOPTarif()
        {
            // TOP12_Comfort and TOP12_Standard are other members and are not part of this group.
            return IstTOP3() || IstTOP3PLUS() || IstTOP6() || IstTOP6PLUS();
        }

        /// <summary>
        /// Ist Tarif HAT6.
        /// </summary>
        /// <returns>True wenn HAT6.</returns>
        public bool IstHAT6()
        {
            // Counted as a full-insurance tariff by IstVollversicherungsTarif but not by
            // IstTOPTarif.
            return TarifID == KV_TARIFE.HAT6.ToString();
        }

        /// <summary>
        /// Ist Tarif Volleversicherungstarif.
        /// </summary>
        /// <returns>True wenn TOPTarif, HAT6.</returns>
        public bool IstVollversicherungsTarif()
        {
            // Repeats the four TOP tests inline rather than calling IstTOPTarif, then adds HAT6; a
            // change to the TOP group has to be made in both places to keep them equal.
            return IstTOP3() || IstTOP3PLUS() || IstTOP6() || IstTOP6PLUS() || IstHAT6();
        }

        #region Normaltarife
        /// <summary>
        /// Ist Tarif BK20.
        /// </summary>
        public bool IstBK20()
        {
            // The BK group spans twelve IDs: BK20, BK21 and the steps 30 to 50, each of those also
            // with an H suffix.
            return TarifID == KV_TARIFE.BK20.ToString();
        }

        /// <summary>
        /// Ist Tarif BK21.
        /// </summary>
        public bool IstBK21()
        {
            return TarifID == KV_TARIFE.BK21.ToString();
        }

        /// <summary>
        /// Ist Tarif BK30.
        /// </summary>
        public bool IstBK30()
        {
            return TarifID == KV_TARIFE.BK30.ToString();
        }

        /// <summary>
        /// Ist Tarif BK35.
        /// </summary>
        public bool IstBK35()
        {
            return TarifID == KV_TARIFE.BK35.ToString();
        }

        /// <summary>
        /// Ist Tarif BK40.
        /// </summary>
        public bool IstBK40()
        {
            return TarifID == KV_TARIFE.BK40.ToString();
        }

        /// <summary>
        /// Ist Tarif BK45.
        /// </summary>
        public bool IstBK45()
        {
            return TarifID == KV_TARIFE.BK45.ToString();
        }

        /// <summary>
        /// Ist Tarif BK50.
        /// </summary>
        public bool IstBK50()
        {
            return TarifID == KV_TARIFE.BK50.ToString();
        }

        /// <summary>
        /// Ist Tarif BK30H.
        /// </summary>
        public bool IstBK30H()
        {
            return TarifID == KV_TARIFE.BK30H.ToString();
        }

        /// <summary>
        /// Ist Tarif BK35H.
        /// </summary>
        public bool IstBK35H()
        {
            return TarifID == KV_TARIFE.BK35H.ToString();
        }

        /// <summary>
        /// Ist Tarif BK40H.
        /// </summary>
        public bool IstBK40H()
        {
            return TarifID == KV_TARIFE.BK40H.ToString();
        }

        /// <summary>
        /// Ist Tarif BK45H.
        /// </summary>
        public bool IstBK45H()
        {
            return TarifID == KV_TARIFE.BK45H.ToString();
        }

        /// <summary>
        /// Ist Tarif BK50H.
        /// </summary>
        public bool IstBK50H()
        {
            return TarifID == KV_TARIFE.BK50H.ToString();
        }

        /// <summary>
        /// Ist BK-Tarif.
        /// </summary>
        /// <returns>True wenn BK-Tarif.</returns>
        public bool IstBKTarif()
        {
            // True for any of the twelve BK IDs; IstBeihilfeTarif lists the same twelve checks
            // again inline instead of calling this method.
            return IstBK20() || IstBK21() || IstBK30() || IstBK35() || IstBK40() || IstBK45() || IstBK50() ||
                   IstBK30H() || IstBK35H() || IstBK40H() || IstBK45H() || IstBK50H();
        }
        #endregion Normaltarife

        #region Anwartschaftstarife
        /// <summary>
        /// Ist Tarif BAK00.
        /// </summary>
        public bool IstBAK00()
        {
            // BAK00 takes the place of BK21 in the BAK set; the plain member BAK is matched by no
            // BAK test.
            return TarifID == KV_TARIFE.BAK00.ToString();
        }
        /// <summary>
        /// Ist Tarif BAK20.
        /// </summary>
        public bool IstBAK20()
        {
            return TarifID == KV_TARIFE.BAK20.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK30.
        /// </summary>
        public bool IstBAK30()
        {
            return TarifID == KV_TARIFE.BAK30.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK35.
        /// </summary>
        public bool IstBAK35()
        {
            return TarifID == KV_TARIFE.BAK35.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK40.
        /// </summary>
        public bool IstBAK40()
        {
            return TarifID == KV_TARIFE.BAK40.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK45.
        /// </summary>
        public bool IstBAK45()
        {
            return TarifID == KV_TARIFE.BAK45.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK50.
        /// </summary>
        public bool IstBAK50()
        {
            return TarifID == KV_TARIFE.BAK50.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK30H.
        /// </summary>
        public bool IstBAK30H()
        {
            return TarifID == KV_TARIFE.BAK30H.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK35H.
        /// </summary>
        public bool IstBAK35H()
        {
            return TarifID == KV_TARIFE.BAK35H.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK40H.
        /// </summary>
        public bool IstBAK40H()
        {
            return TarifID == KV_TARIFE.BAK40H.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK45H.
        /// </summary>
        public bool IstBAK45H()
        {
            return TarifID == KV_TARIFE.BAK45H.ToString();
        }

        /// <summary>
        /// Ist Tarif BAK50H.
        /// </summary>
        public bool IstBAK50H()
        {
            return TarifID == KV_TARIFE.BAK50H.ToString();
        }

        /// <summary>
        /// Ist BAK-Tarif.
        /// </summary>
        /// <returns>True wenn BAK-Tarif.</returns>
        public bool IstBAKTarif()
        {
            // Twelve IDs: BAK00, BAK20 and the steps 30 to 50 with and without H.
            return IstBAK00() || IstBAK20() || IstBAK30() || IstBAK35() || IstBAK40() || IstBAK45() || IstBAK50() ||
                   IstBAK30H() || IstBAK35H() || IstBAK40H() || IstBAK45H() || IstBAK50H();
        }
        #endregion Anwartschaftstarife

        #region Basistarife
        /// <summary>
        /// Ist Tarif BS215.
        /// </summary>
        public bool IstBS215()
        {
            // BS IDs are 215, 220, 221, 225, 230, 235 and 250; BS221 has no BAS counterpart, and
            // BAS200 has no BS counterpart.
            return TarifID == KV_TARIFE.BS215.ToString();
        }

        /// <summary>
        /// Ist Tarif BS220.
        /// </summary>
        public bool IstBS220()
        {
            return TarifID == KV_TARIFE.BS220.ToString();
        }

        /// <summary>
        /// Ist Tarif BS221.
        /// </summary>
        public bool IstBS221()
        {
            return TarifID == KV_TARIFE.BS221.ToString();
        }

        /// <summary>
        /// Ist Tarif BS225.
        /// </summary>
        public bool IstBS225()
        {
            return TarifID == KV_TARIFE.BS225.ToString();
        }

        /// <summary>
        /// Ist Tarif BS230.
        /// </summary>
        public bool IstBS230()
        {
            return TarifID == KV_TARIFE.BS230.ToString();
        }

        /// <summary>
        /// Ist Tarif BS235.
        /// </summary>
        public bool IstBS235()
        {
            return TarifID == KV_TARIFE.BS235.ToString();
        }

        /// <summary>
        /// Ist Tarif BS250.
        /// </summary>
        public bool IstBS250()
        {
            return TarifID == KV_TARIFE.BS250.ToString();
        }

        /// <summary>
        /// Ist BS-Tarif.
        /// </summary>
        /// <returns>True wenn BS-Tarif.</returns>
        public bool IstBSTarif()
        {
            // Seven exact matches; names such as BSSV or BSV_AUSLAND_G start with BS but are not
            // BS tariffs here.
            return IstBS215() || IstBS220() || IstBS221() || IstBS225() || IstBS230() || IstBS235() || IstBS250();
        }
        #endregion Basistarife

        #region Basisanwartschaftstarife
        /// <summary>
        /// Ist Tarif BAS200.
        /// </summary>
        public bool IstBAS200()
        {
            return TarifID == KV_TARIFE.BAS200.ToString();
        }
        /// <summary>
        /// Ist Tarif BAS215.
        /// </summary>
        public bool IstBAS215()
        {
            return TarifID == KV_TARIFE.BAS215.ToString();
        }

        /// <summary>
        /// Ist Tarif BAS220.
        /// </summary>
        public bool IstBAS220()
        {
            return TarifID == KV_TARIFE.BAS220.ToString();
        }

        /// <summary>
        /// Ist Tarif BAS225.
        /// </summary>
        public bool IstBAS225()
        {
            return TarifID == KV_TARIFE.BAS225.ToString();
        }

        /// <summary>
        /// Ist Tarif BAS230.
        /// </summary>
        public bool IstBAS230()
        {
            return TarifID == KV_TARIFE.BAS230.ToString();
        }

        /// <summary>
        /// Ist Tarif BAS235.
        /// </summary>
        public bool IstBAS235()
        {
            return TarifID == KV_TARIFE.BAS235.ToString();
        }

        /// <summary>
        /// Ist Tarif BAS250.
        /// </summary>
        public bool IstBAS250()
        {
            return TarifID == KV_TARIFE.BAS250.ToString();
        }

        /// <summary>
        /// Ist BAS-Tarif.
        /// </summary>
        /// <returns>True wenn BAS-Tarif.</returns>
        public bool IstBASTarif()
        {
            // Seven exact matches; because the prefixes BAS and BS differ, no TarifID can pass
            // both this test and IstBSTarif.
            return IstBAS200() || IstBAS215() || IstBAS220() || IstBAS225() || IstBAS230() || IstBAS235() || IstBAS250();
        }
        #endregion Basisanwartschaftstarife

        #region Beihilfetarife
        /// <summary>
        /// Ist Tarif BE.
        /// </summary>
        public bool IstBE()
        {
            // BEIHILFE_50 and the other longer names beginning with BE are not equal to "BE", so
            // they give false.
            return TarifID == KV_TARIFE.BE.ToString();
        }

        /// <summary>
        /// Ist Tarif BAE.
        /// </summary>
        public bool IstBAE()
        {
            // BAESt8H is a different member and does not match.
            return TarifID == KV_TARIFE.BAE.ToString();
        }

        /// <summary>
        /// Ist Beihilfe-Tarif.
        /// </summary>
        /// <returns>
        ///     BK:             (20,21,30,35,40,45,50,30H,35H,40H,45H,50H)
        ///     BAK:            (00,20,30,35,40,45,50,30H,35H,40H,45H,50H)
        ///     BASIS:          (215,220,221,225,230,235,250)
        ///     BASIS ANWART:   (200,215,220,225,230,235,250)
        ///     BE, BAE,
        ///     PVB,
        /// </returns>
        public bool IstBeihilfeTarif()
        {
            // Equivalent to IstBKTarif || IstBAKTarif || IstBSTarif || IstBASTarif || IstBE ||
            // IstBAE || IstPVB, written out as 41 separate comparisons; adding an ID to one of
            // those groups does not add it here unless it is also added to this list.
            return IstBK20() || IstBK21() || IstBK30() || IstBK35() || IstBK40() || IstBK45() || IstBK50() ||
                   IstBK30H() || IstBK35H() || IstBK40H() || IstBK45H() || IstBK50H() ||
                   IstBAK00() || IstBAK20() || IstBAK30() || IstBAK35() || IstBAK40() || IstBAK45() || IstBAK50() ||
                   IstBAK30H() || IstBAK35H() || IstBAK40H() || IstBAK45H() || IstBAK50H() ||
                   IstBE() || IstBAE() || IstPVB() ||
                   IstBS215() || IstBS220() || IstBS221() || IstBS225() || IstBS230() || IstBS235() || IstBS250() ||
                   IstBAS200() || IstBAS215() || IstBAS220() || IstBAS225() || IstBAS230() || IstBAS235() || IstBAS250();
        }
        #endregion Beihilfetarife 

        #region Stationäre Tarife
        /// <summary>
        /// Ist Tarif PEG.
        /// </summary>
        public bool IstPEG()
        {
            // PEG is not part of IstStationaererTarif; PEGP is a separate member and does not
            // match.
            return TarifID == KV_TARIFE.PEG.ToString();
        }

        /// <summary>
        /// Ist Tarif S1.
        /// </summary>
        public bool IstS1()
        {
            return TarifID == KV_TARIFE.S1.ToString();
        }

        /// <summary>
        /// Ist Tarif S2.
        /// </summary>
        public bool IstS2()
        {
            return TarifID == KV_TARIFE.S2.ToString();
        }

        /// <summary>
        /// Ist Tarif SG1.
        /// </summary>
        public bool IstSG1()
        {
            return TarifID == KV_TARIFE.SG1.ToString();
        }

        /// <summary>
        /// Ist Tarif SG2.
        /// </summary>
        public bool IstSG2()
        {
            return TarifID == KV_TARIFE.SG2.ToString();
        }

        /// <summary>
        /// Ist Tarif SG2A.
        /// </summary>
        public bool IstSG2A()
        {
            // SG2A has its own test but is left out of IstStationaererTarif, which checks SG2
            // only.
            return TarifID == KV_TARIFE.SG2A.ToString();
        }

        /// <summary>
        /// Ist Tarif stationär.
        /// </summary>
        /// <returns>True wenn stationärer Tarif.</returns>
        public bool IstStationaererTarif()
        {
            // Four IDs: S1, S2, SG1, SG2; "S1MFV", "SG1PA", "SG2A" and "PEG" all give false.
            return IstS1() || IstS2() || IstSG1() || IstSG2();
        }
        #endregion Stationare Tarife

        #region Zahntarife
        /// <summary>
        /// Ist ZahnTarif ZZ20.
        /// </summary>
        public bool IstZZ20()
        {
            return TarifID == KV_TARIFE.ZZ20.ToString();
        }

        /// <summary>
        /// Ist ZahnErwTarif ZEP80.
        /// </summary>
        public bool IstZEP80()
        {
            // E_ZEP_80 is a different member from ZEP80 and does not match.
            return TarifID == KV_TARIFE.ZEP80.ToString();
        }

        /// <summary>
        /// Ist ZahnErwTarif ZV.
        /// </summary>
        public bool IstZV()
        {
            return TarifID == KV_TARIFE.ZV.ToString();
        }

        /// <summary>
        /// Ist ZahnErwTarif ZR.
        /// </summary>
        public bool IstZR()
        {
            return TarifID == KV_TARIFE.ZR.ToString();
        }

        /// <summary>
        /// Ist ZahnTarif.
        /// </summary>
        /// <returns>True wenn ZahnTarif.</returns>
        public bool IstZahnTarif()
        {
            // ZZ20, ZEP80, ZV and ZR only; the ZE30/40/50 IDs have their own test in IstZE and are
            // not included, nor is the family surcharge ZAHNF.
            return IstZZ20() || IstZEP80() || IstZV() || IstZR();
        }
        #endregion Zahntarife

        #region Sonstige Ergänzungstarife
        /// <summary>
        /// Ist ErgzTarif KHT.
        /// </summary>
        public bool IstKHT()
        {
            // Counted by IstTagegeld but not by IstKrankentagegeld;
            // KHT_KrankenhaustagegeldErgänzung and TAR_KHT do not match.
            return TarifID == KV_TARIFE.KHT.ToString();
        }

        /// <summary>
        /// Ist ErgzTarif TG6.
        /// </summary>
        public bool IstTG6()
        {
            // Counted in both IstTagegeld and IstKrankentagegeld, and GetKarenzzeitAusTarifID
            // reads its number after "TG"; TG6S is a separate member.
            return TarifID == KV_TARIFE.TG6.ToString();
        }

        /// <summary>
        /// Ist ErgzTarif FIT.
        /// </summary>
        public bool IstFit()
        {
            // The enum member is FIT in capitals, so "Fit" or "fit" give false.
            return TarifID == KV_TARIFE.FIT.ToString();
        }

        /// <summary>
        /// Ist Tarif KOMP.
        /// </summary>
        public bool IstKomp()
        {
            // KOMPZ and the long names containing KOMP are not equal to "KOMP" and are not
            // matched.
            return TarifID == KV_TARIFE.KOMP.ToString();
        }

        /// <summary>
        /// Ist Tarif KOMPZ.
        /// </summary>
        public bool IstKompz()
        {
            return TarifID == KV_TARIFE.KOMPZ.ToString();
        }

        /// <summary>
        /// Ist Tarif CARE.
        /// </summary>
        public bool IstCare()
        {
            // Only "CARE"; the Complete_Care_Plus names do not match.
            return TarifID == KV_TARIFE.CARE.ToString();
        }

        /// <summary>
        /// Ist Tarif ZE30, ZE40 oder ZE50
        /// </summary>
        public bool IstZE()
        {
            // Three whole-string checks joined with OR; E_ZE_30, E_ZE_40 and E_ZE_50 carry another
            // prefix and return false.
            return TarifID == KV_TARIFE.ZE30.ToString() || TarifID == KV_TARIFE.ZE40.ToString() || TarifID == KV_TARIFE.ZE50.ToString();
        }

        /// <summary>
        /// Ist Tarif FTBKV.
        /// </summary>
        public bool IstFTBKV()
        {
            // FTB and FTN are separate members and do not match.
            return TarifID == KV_TARIFE.FTBKV.ToString();
        }

        /// <summary>
        /// Ist Tarif BV.
        /// </summary>
        public bool IstBV()
        {
            // KV_BV and KV_BV_BAYERN are separate members and do not match.
            return TarifID == KV_TARIFE.BV.ToString();
        }
        #endregion Sonstige Ergänzungstarife

        #region Familienzuschlage
        /// <summary>
        /// Ist Tarif AUGEF.
        /// </summary>
        public bool IstAUGEF()
        {
            return TarifID == KV_TARIFE.AUGEF.ToString();
        }

        /// <summary>
        /// Ist Tarif AMEDF.
        /// </summary>
        public bool IstAMEDF()
        {
            // Independent of IstAMed: an "AMEDF" tariff is false there and true here.
            return TarifID == KV_TARIFE.AMEDF.ToString();
        }

        /// <summary>
        /// Ist Tarif VORSF.
        /// </summary>
        public bool IstVORSF()
        {
            return TarifID == KV_TARIFE.VORSF.ToString();
        }

        /// <summary>
        /// Ist Tarif ZAHNF.
        /// </summary>
        public bool IstZAHNF()
        {
            // Not part of IstZahnTarif, which covers the dental tariffs without this family
            // member.
            return TarifID == KV_TARIFE.ZAHNF.ToString();
        }
        #endregion Familienzuschlage

        /// <summary>
        /// Hat der Tarif eine Anwartschaft.
        /// </summary>
        /// <returns>True if yes.</returns>
        public bool HatAnwartschaft()
        {
            // The lifted != on a nullable enum treats null as different from KeineAnwartschaft_0,
            // so it is the HasValue check that makes a null AnwartschaftID return false; only a
            // set value other than KeineAnwartschaft_0 gives true.
            return AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0 &&
                   AnwartschaftID.HasValue;
        }

        /// <summary>
        /// Hat der Tarif einen Risikozuschlag.
        /// </summary>
        /// <returns>Risikozuschlag vorhanden.</returns>
        public bool HatRisikozuschlag()
        {
            // A null Kondition list counts as no surcharge; otherwise any entry of category
            // Zuschlag and kind RisikoZuAbschlag is enough, whatever its Wert or unit, even a null
            // or zero Wert.
            if (Kondition == null)
                return false;

            // Teste auf Zuschlag|RisikoZuAbschlag vorhanden
            return Kondition.Any((BT_Kondition _kondition) =>
                            _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                            _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
        }

        /// <summary>
        /// Liefert Karenzzeit aus Tarif ID.
        /// </summary>
        /// <returns>Karenzzeit als int oder 0.</returns>
        public int GetKarenzzeitAusTarifID()
        {
            // Stays empty when the ID belongs to none of the TS, TF, TA or TG6 tests, which makes
            // the method return 0.
            string s = string.Empty;
            // Each group matches its own exact IDs, so at most one branch applies. Example: "TS6"
            // loses "TS" and leaves "6"; "TA26" leaves "26"; "TG6" leaves "6", each parsed into
            // the number of weeks.
            if (IstTS())
            {
                // Replace removes every occurrence of the prefix, not just the leading one; for
                // the four TS IDs this leaves only the digits.
                s = TarifID.Replace("TS", string.Empty);
            }
            else if (IstTF())
            {
                s = TarifID.Replace("TF", string.Empty);
            }
            else if (IstTA())
            {
                s = TarifID.Replace("TA", string.Empty);
            }
            else if (IstTG6())
            {
                s = TarifID.Replace("TG", string.Empty);
            }

            if (string.IsNullOrEmpty(s))
                return 0;

            int i;
            // A leftover that is not a number also yields 0, so 0 stands both for no encoded
            // waiting period and for an unreadable one.
            if (!int.TryParse(s, out i))
                return 0;

            return i;
        }

        /// <summary>
        /// Setzt die Karenzzeit in Wochen.
        /// </summary>
        /// <param name="_wochen">Wochenzahl.</param>
        public void SetKarenzzeit(int _wochen)
        {
            // Karenzzeit lives in the tariff extension, so this read may create the extension; a
            // missing BT_Dauer is created so the day count has somewhere to go.
            if (Karenzzeit == null)
                Karenzzeit = new BT_Dauer();

            // Stored as days: 6 weeks become 42. Only LaufzeitTage is written here.
            Karenzzeit.LaufzeitTage = _wochen * 7;
        }

        /// <summary>
        /// Lade die Karenzzeit in Wochen.
        /// </summary>
        /// <returns>Wochen.</returns>
        public int GetKarenzzeit()
        {
            // A missing duration or a missing day count both read as 0 weeks.
            if (Karenzzeit == null || !Karenzzeit.LaufzeitTage.HasValue)
                return 0;

            // Integer division drops any remainder: 42 days give 6 weeks and 45 days also give 6,
            // so only multiples of 7 survive a round trip through SetKarenzzeit and GetKarenzzeit
            // unchanged.
            return Karenzzeit.LaufzeitTage.Value / 7;
        }

        /// <summary>
        /// Berechnet den Beitrag inkl. Zuschlag.
        /// </summary>
        /// <param name="_zw">Zahlungsweise.</param>
        /// <returns>Betrag.</returns>
        public decimal BruttobeitragMitZuschlag(BT_ST_Zahlungsweise _zw)
        {
            // Ergänze im Tarif alle evtl. vorhanden Zuschläge!
            IEnumerable<BT_Beitrag> beitr = Beitrag.Where(
                (_beitr) => _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && 
                            _beitr.Zahlungsweise == _zw && _beitr.Betrag.HasValue);

            // Where is lazy, so Beitrag is scanned once for the count and again for the sum;
            // entries with a null Betrag are already filtered out, so with no match the result is
            // zero. Example: two matching entries of 120.50 and 15.00 sum to 135.50. Beitrag must
            // not be null, since Where throws on a null source.
            if (beitr.Count((_beitr) => _beitr.Betrag.HasValue) > 0)
                return beitr.Sum(_beitr => _beitr.Betrag.Value);

            return decimal.Zero;
        }

        /// <summary>
        /// Holt den Beitrag ohne Gesetzlichen.
        /// </summary>
        /// <returns>Betrag.</returns>
        public decimal BeitragOhneZuschlag(BT_ST_Zahlungsweise _zahlungsweise)
        {
            // Ergänze im Tarif alle evtl. vorhanden Zuschläge!
            IEnumerable<BT_Beitrag> beitr = Beitrag.Where(
                (_beitr) => _beitr.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 &&
                            _beitr.Zahlungsweise == _zahlungsweise && _beitr.Betrag.HasValue);

            // Same pattern for entries of kind TarifbeitragOhneGesetzlichen_04: all matching
            // amounts for the given Zahlungsweise are added, unlike Tarifbeitrag further down,
            // which takes only the first such entry of any Zahlungsweise.
            if (beitr.Count((_beitr) => _beitr.Betrag.HasValue) > 0)
                return beitr.Sum(_beitr => _beitr.Betrag.Value);

            return decimal.Zero;
        }

        /// <summary>
        /// Berechnet den Beitrag inkl. Zuschlag bei monatlicher Zahlweise.
        /// </summary>
        /// <returns>Betrag.</returns>
        public decimal BruttobeitragBeiMonatlicherZahlweise()
        {
            // Fixes the payment mode to Monatlich_8; entries stored for any other payment mode
            // contribute nothing.
            return BruttobeitragMitZuschlag(BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// Holt den Beitrag ohne Gesetzlichen bei monatlicher Zahlweise.
        /// </summary>
        /// <returns>Betrag.</returns>
        public decimal BeitragOhneZuschlagBeiMonatlicherZahlweise()
        {
            // Same as BeitragOhneZuschlag with the payment mode fixed to Monatlich_8.
            return BeitragOhneZuschlag(BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// Liefert den Tarifierungsbeitrag gemäß gewuenschter Zahlweise hier min Spanne.
        /// </summary>
        /// <returns>Betrag.</returns>
        public decimal GetBeitragGemaessZahlungsweise()
        {
            // Suche nach der zu Kunde passenden Zahlungsweise
            BT_Beitrag beitr = Beitrag.FirstOrDefault((_beitrag) => _beitrag.Zahlungsweise == GewuenschteZahlungsweise);

            // The search ignores ArtID, so the first entry in list order for
            // GewuenschteZahlungsweise wins, whatever kind of premium it is; no match and a null
            // Betrag both give zero.
            if ((beitr == null) || (!beitr.Betrag.HasValue))
                return decimal.Zero;

            return beitr.Betrag.Value;
        }

        /// <summary>
        /// Liefert den Tarifierungsbeitrag gemäß gewuenschter Zahlweise hier min Spanne wählbar.
        /// </summary>
        /// <returns>Betrag.</returns>
        public decimal GetBeitragGemaessZahlungsweise(BT_EnumBeitragErweitert _typ)
        {
            // Suche nach der zu Kunde passenden Zahlungsweise
            BT_Beitrag beitr = Beitrag.FirstOrDefault((_beitrag) =>
                                                      _beitrag.Zahlungsweise == GewuenschteZahlungsweise &&
                                                      _beitrag.ArtID == _typ);

            // Narrowed to one kind through _typ compared with ArtID; if several entries share kind
            // and payment mode, the first in list order is used.
            if ((beitr == null) || (!beitr.Betrag.HasValue))
                return decimal.Zero;

            return beitr.Betrag.Value;
        }

        /// <summary>
        /// Liefert das Tagegeld. Dies kann Krankenhaustagegeld, Krankentagegeld oder Pflegetagegeld sein.
        /// </summary>
        /// <returns>Tagegeld.</returns>
        public int? HoleTagegeld()
        {
            // A missing list returns 0, but a list with no qualifying entry returns null further
            // down, so callers see different results for these two cases.
            if (VersicherungssummeOderLeistung == null)
                return 0;

            // Only the three daily-allowance kinds are looked at, in list order; the first one
            // that passes the checks below decides the result.
            foreach (BT_VersicherungssummeOderLeistung vl in VersicherungssummeOderLeistung
                .Where(_vl => _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld ||
                _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld ||
                _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld))
            {
                // Entries paid out monthly are left to HoleTagegeldMonatlich; here only a euro
                // amount in currency units with another payout mode counts, and the first such
                // Wert is returned as an int.
                if (vl.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR &&
                    vl.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 &&
                    vl.Auszahlungsweise != BT_ST_Zahlungsweise.Monatlich_8 &&
                    vl.Wert != null)
                    return Convert.ToInt32(vl.Wert);
            }

            // No entry qualified: null, as opposed to the 0 returned for a missing list.
            return null;
        }

        /// <summary>
        /// Liefert das Tagegeld. Dies kann Krankenhaustagegeld, Krankentagegeld oder Pflegetagegeld sein.
        /// </summary>
        /// <returns>Tagegeld.</returns>
        public int? HoleTagegeldMonatlich()
        {
            // Same 0-versus-null split as HoleTagegeld.
            if (VersicherungssummeOderLeistung == null)
                return 0;

            foreach (BT_VersicherungssummeOderLeistung vl in VersicherungssummeOderLeistung
                .Where(_vl => _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld ||
                _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld ||
                _vl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld))
            {
                // Mirror image of HoleTagegeld: only entries with Auszahlungsweise Monatlich_8
                // count, so a tariff holding both a daily and a monthly value answers the two
                // methods with different figures.
                if (vl.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR &&
                    vl.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && 
                    vl.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 &&
                    vl.Wert != null)
                    return Convert.ToInt32(vl.Wert);
            }

            return null;
        }


        /// <summary>
        /// Liefert die monatliche finanzielle Entlastung.
        /// </summary>
        /// <returns>Geldsumme.</returns>
        public int? HoleMonatlicheEntlastung()
        {
            // As in the Tagegeld methods, a missing list gives 0 and a list without a match gives
            // null.
            if (VersicherungssummeOderLeistung == null)
                return 0;

            // Filtered on the extended kind MonatlicheEntlastung alone; unlike the Tagegeld
            // methods, currency, unit and payout mode are not checked, so the first entry with any
            // Wert is returned.
            foreach (BT_VersicherungssummeOderLeistung vl in VersicherungssummeOderLeistung
                .Where(_vl => _vl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung))
            {
                if (vl.Wert != null)
                    return Convert.ToInt32(vl.Wert);
            }

            return null;
        }

        /// <summary>
        /// Liefert den Tarifbeitrag.
        /// </summary>
        /// <returns>Tarifbeitrag.</returns>
        public decimal? Tarifbeitrag()
        {
            // Takes the first TarifbeitragOhneGesetzlichen_04 entry with an amount, regardless of
            // Zahlungsweise, so list order decides which payment mode's figure is returned;
            // Beitrag must not be null.
            foreach (BT_Beitrag beitrag in Beitrag.Where(_b => _b.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04))
            {
                if (beitrag.Betrag != null)
                    return beitrag.Betrag.Value;
            }

            // null rather than zero when no such amount exists; GetMonatlichenRisikozuschlagEuro
            // turns that into 0.
            return null;
        }

        /// <summary>
        /// Liefert die Höhe des gesetzlichen Zuschlags in Prozent.
        /// </summary>
        /// <returns>Zuschlagshoehe.</returns>
        public decimal GesetzlZuschlag()
        {
            // foreach on a null Kondition list throws, unlike HatRisikozuschlag, which checks for
            // null first; the first statutory surcharge entry with a Wert wins, and its value is
            // returned as stored without reading its unit.
            foreach (BT_Kondition kondition in Kondition)
            {
                if (kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                    kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag &&
                    kondition.Wert != null)
                {
                    return kondition.Wert.Value;
                }
            }

            // No statutory surcharge found gives 0.0m, the same result as a surcharge stored as
            // zero.
            return 0.0m;
        }

        /// <summary>
        /// Liefert den Grund bzw. den ENUM-wert der Kondition.
        /// </summary>
        /// <returns>Grund/ENUM-Wert.</returns>
        public string GesetzlZuschlagGrund()
        {
            // Matches on a non-null Grund rather than on Wert, so with several statutory entries
            // the reason may come from a different entry than the value GesetzlZuschlag returns.
            foreach (BT_Kondition kondition in Kondition)
            {
                if (kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                    kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag &&
                    kondition.Grund != null)
                {
                    return kondition.Grund;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Setzt die Berechnugsgrundlage!
        /// </summary>
        /// <param name="_berechnungsgrundlage"> Die  Berechnungsgrundlage welche gesetzt werden soll </param>
        public void SetzeBerechnungsgrundlage(Object _berechnungsgrundlage)
        {
            // null is ignored, so this call never clears either basis.
            if (_berechnungsgrundlage == null)
                return;

            // Exact type test on the boxed value: a BT_ST_Berechnungsgrundlage lands in the
            // serialized property and a BT_ST_WeitereBerechnungsgrundlage in the extension; any
            // other type, such as an int holding the same number, is ignored without error.
            if (_berechnungsgrundlage.GetType() == typeof(BT_ST_Berechnungsgrundlage))
            {
                Berechnungsgrundlage = (BT_ST_Berechnungsgrundlage)_berechnungsgrundlage;
            }
            if (_berechnungsgrundlage.GetType() == typeof(BT_ST_WeitereBerechnungsgrundlage))
            {
                // Writes through TarifErweiterung, which can create the extension or throw when
                // Erweiterung holds a type that cannot be turned into a BT_TarifErweiterung.
                WeitereBerechnungsgrundlage = (BT_ST_WeitereBerechnungsgrundlage)_berechnungsgrundlage;
            }
        }
        #region Risikozuschlag
        /// <summary>
        /// Liefert den möglichen Umstellungsrabatt (Beitragsvorteil)!
        /// </summary>
        /// <returns>Beitragsvorteil bzw. 0 wenn keiner vorhanden</returns>
        public decimal UmstellRabatt()
        {
            // Null entries and entries lacking category, kind or value are skipped before the
            // test, so gaps inside the list do not throw here; the list itself must not be null.
            foreach (BT_Kondition kondition in Kondition.Where(_k => _k != null && _k.KategorieID != null &&
                                                                     _k.ArtID != null && _k.Wert != null))
            {
                if (kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag &&
                    kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil)
                {

                    // The first Abschlag/Beitragsvorteil entry in list order wins, and its value
                    // is returned as stored, whatever unit it carries.
                    return kondition.Wert.Value;

                }
            }

            return 0.0m;
        }

        /// <summary>
        /// Liefert den möglichen Risikozuschlag!
        /// </summary>
        /// <returns>
        /// Risikozuschlag bzw. 0 wenn kein Risikozuschlag vorhanden
        /// </returns>
        public decimal RisikoZuschlag()
        {
            // Same filtering as UmstellRabatt; the first Zuschlag/RisikoZuAbschlag entry with a
            // value is returned raw, so it may be a percentage or a euro amount, depending on a
            // Werteinheit that is not read here.
            foreach (BT_Kondition kondition in Kondition.Where(k => k != null && k.KategorieID != null && 
                                                                    k.ArtID != null && k.Wert != null))
            {
                if (kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                    kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                {
                    return kondition.Wert.Value;
                }
            }

            // 0.0m stands for no usable risk surcharge entry.
            return 0.0m;
        }

        /// <summary>
        /// Liefert den Grund des Risikozuschlags!
        /// </summary>
        /// <returns>Leerstring falls kein Risikozuschlag oder der Grund</returns>
        public string GetRisikozuschlagGrund()
        {
            // A null list yields an empty string, as does a list without a match.
            if (Kondition == null)
                return string.Empty;

            // Unlike RisikoZuschlag, entries are not filtered for missing values, so the first
            // matching entry is used even if its Wert is null.
            BT_Kondition kondition = Kondition.FirstOrDefault(_kondition =>
                                                            _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                                            _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);

            if (kondition == null)
                return string.Empty;

            // Grund is returned as stored, so the result can be null when the matching entry
            // carries no reason, despite the empty-string fallbacks above.
            return kondition.Grund;
        }

        /// <summary>
        /// Liefert den Risikozuschlag in Prozent!
        /// </summary>
        /// <returns>null bei fehlenden Konditionen</returns>
        public decimal? GetRisikozuschlagProzent()
        {
            // null here means the list is missing; further down it means no percentage entry
            // exists.
            if (Kondition == null)
                return null;

            // Suche passende Konditionen
            BT_Kondition kondition = Kondition.FirstOrDefault(_kondition =>
                    _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                    _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                    _kondition.Werteinheit == BT_ST_Werteinheit.Prozent_10);

            if (kondition == null)
                return null;

            // The Wert of the matching entry is passed through and may itself be null; euro-unit
            // surcharge entries are not considered, GetRisikozuschlagEuro handles those.
            return kondition.Wert;
        }

        /// <summary>
        /// Liefert den Risikozuschlag in Euro!
        /// </summary>
        /// <returns>null falls kein Risikozuschlag</returns>
        public decimal? GetRisikozuschlagEuro()
        {
            // Resolution order: a euro-unit surcharge entry is returned directly; failing that, a
            // percentage entry is converted against the premium for GewuenschteZahlungsweise; with
            // neither, the result is null.
            if (Kondition == null)
                return null;

            // Suche passende Konditionen
            BT_Kondition kondition = Kondition.FirstOrDefault(_kondition =>
                    _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                    _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                    _kondition.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 &&
                    _kondition.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR);

            if (kondition != null)
            {
                // Returned as stored, possibly null, with no fallback to a percentage entry in
                // that case.
                return kondition.Wert;
            }
            else
            {
                // keine Euro-Kondition gefunden, suche auf Prozent
                BT_Kondition kondition2 = Kondition.FirstOrDefault(_kondition =>
                        _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                        _kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _kondition.Werteinheit == BT_ST_Werteinheit.Prozent_10);
                decimal? umwandlungsKondition;
                // A percentage entry without a value is treated like no entry at all.
                if (kondition2 != null && kondition2.Wert != null)
                    umwandlungsKondition = kondition2.Wert;
                else
                    return null;

                // The two branches read the same premium differently: for monthly payment it is
                // the base the percentage applies to; for any other payment mode it is taken as
                // already containing the surcharge.
                if (GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    // Example: monthly premium 200.00 and 10 % give 200.00 × 10 / 100 = 20.00. The
                    // premium is the first entry for the desired payment mode of any kind, and 0
                    // when there is none, which makes the result 0.
                    return GetBeitragGemaessZahlungsweise() * umwandlungsKondition.Value / 100;
                }
                else
                {
                    // Der Beitrag enthält den Risikozuschlag bereits
                    decimal jahresbeitrag = GetBeitragGemaessZahlungsweise();

                    // Risikozuschlag = Beitrag - Beitrag / (1 + Prozent / 100)
                    decimal aufsatz = 1.0m;
                    // Percent as a fraction, for example 10 becomes 0.10, so the divisor below is
                    // 1.10.
                    decimal aufsatzProzent = ((umwandlungsKondition ?? 0) / 100);

                    decimal? divisor = aufsatz + aufsatzProzent;

                    // Example: 1100.00 / 1.10 = 1000.00, the premium without surcharge. A
                    // percentage of -100 makes the divisor zero, and decimal division then throws
                    // DivideByZeroException.
                    decimal? risikoBasis = jahresbeitrag / divisor;

                    // Jetzt ist der relevante Beitrag nur der ohne RisikoZuAbschlag der aber kein Beitrag ist. an dieser Stelle kommt die Algebra zu hilfe
                    decimal? risikoMonatlich = jahresbeitrag - risikoBasis;
                    // The surcharge share of the premium: 1100.00 − 1000.00 = 100.00.
                    return risikoMonatlich;
                }
            }
        }

        /// <summary>
        /// Liefert den monatllichen Risikozuschlag in Euro!
        /// </summary>
        public decimal? GetMonatlichenRisikozuschlagEuro()
        {
            // A missing list or percentage entry counts as 0 %, so the method returns 0 rather
            // than null in that case; euro-unit surcharge entries are not considered.
            decimal risikoPro = GetRisikozuschlagProzent() ?? 0.0m;

            // The first TarifbeitragOhneGesetzlichen_04 amount of any payment mode, or 0 if none;
            // it is not restricted to monthly entries.
            decimal tarif = Tarifbeitrag() ?? 0.0m;

            // Example: tariff premium 250.00 and 8 % give 250.00 × 8 / 100 = 20.00.
            Decimal RisikoZuschlagEuro = (tarif * risikoPro) / 100.0m;

            return RisikoZuschlagEuro;
        }

        #endregion Risikozuschlag

        #endregion //Hilfsmethoden

        #endregion //Initialisierung

        /// <summary>
        /// Beantragte Anwartschaft: 1=Keine Anwartschaft, 2=Staatlicher Basistarif, 3=Anwartschaft
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "AnwartschaftID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
        public System.Nullable<BT_ST_Anwartschaft> AnwartschaftID
        {
            // Read by HatAnwartschaft, where null is treated the same as KeineAnwartschaft_0.
            get
            {
                return this.m_AnwartschaftID;
            }
            set
            {
                this.m_AnwartschaftID = value;
            }
        }

        /// <summary>
        /// Berechnungsgrundlage jeder KV-Tarif-ID:
        /// Stufen, Alter
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "Berechnungsgrundlage", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
        public System.Nullable<BT_ST_Berechnungsgrundlage> Berechnungsgrundlage
        {
            // Set directly or through SetzeBerechnungsgrundlage when that receives a
            // BT_ST_Berechnungsgrundlage.
            get
            {
                return this.m_Berechnungsgrundlage;
            }
            set
            {
                this.m_Berechnungsgrundlage = value;
            }
        }

        /// <summary>
        /// Einzeltarif vorhanden
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "Einzeltarif", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
        public System.Nullable<bool> Einzeltarif
        {
            // Initialize sets false for new tariffs; the parameterless constructor leaves it null.
            get
            {
                return this.m_Einzeltarif;
            }
            set
            {
                this.m_Einzeltarif = value;
            }
        }

        /// <summary>
        /// KV-Tarif-Prozentstufe
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "Prozentstufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
        public System.Nullable<int> Prozentstufe
        {
            // Initialize starts new tariffs at 1; this setter enforces no range.
            get
            {
                return this.m_Prozentstufe;
            }
            set
            {
                this.m_Prozentstufe = value;
            }
        }

        /// <summary>
        /// Tarif ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "TarifID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
        [BT_Valid(MaxLaenge = "30")]
        public string TarifID
        {
            get
            {
                return this.m_TarifID;
            }
            // Validation is skipped when the value is unchanged or null, so null can always be
            // stored and re-assigning the current ID never throws; any other new value must pass
            // BT_ST_KVTarifID.IsValid.
            set
            {
                BT_Exception e=null;
                if (!(this.m_TarifID == value) && (value != null) && (!BT_ST_KVTarifID.IsValid(value, out e)))
                {
                    // Thrown before the assignment, so a rejected ID leaves the previous TarifID
                    // in place.
                    throw e;
                }
                this.m_TarifID = value;
            }
        }

        /// <summary>
        /// Wartezeiterlass
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "Wartezeiterlass", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
        public System.Nullable<BT_ST_Wartezeiterlass> Wartezeiterlass
        {
            get
            {
                return this.m_Wartezeiterlass;
            }
            set
            {
                this.m_Wartezeiterlass = value;
            }
        }

        /// <summary>
        /// Risiko des Tarifs (Bezug der Tarifergebnisse der Antragsprüfung, siehe BT_PruefergebnisJeTarif.Risiko)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElement(ElementName = "Risiko", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
        public string Risiko { get; set; }

        #endregion // Bipro


        #region (TarifErweiterung)

        /// <summary>
        /// Gibt die Erweiterung zurück
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private BT_TarifErweiterung TarifErweiterung
        {
            // Every extension-backed property, getters included, passes through here, so merely
            // reading one on a tariff without Erweiterung creates an empty BT_TarifErweiterung and
            // stores it on the object.
            get
            {
                if (Erweiterung == null)
                {
                    Erweiterung = new BT_TarifErweiterung();
                }

                // An extension of another type is not used as it is: the as cast yields null, and
                // the base class's ErweiterungUmwandeln is asked for a BT_TarifErweiterung
                // instead.
                BT_TarifErweiterung unterproduktErweiterung = Erweiterung as BT_TarifErweiterung;
                if (unterproduktErweiterung == null)
                {
                    unterproduktErweiterung = ErweiterungUmwandeln<BT_TarifErweiterung>();
                }
                
                // Still no fitting extension: fail with a BT_Exception of kind Fehler whose
                // message, built from the FalscheErweiterung resource, names the type actually
                // present.
                if (unterproduktErweiterung == null)
                {
                    string message = string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, message));
                }

                return unterproduktErweiterung;
            }
        }

        /// <summary>
        /// Weitere Berechnungsgrundlage
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BT_ST_WeitereBerechnungsgrundlage? WeitereBerechnungsgrundlage
        {
            // Excluded from the Tarif element by XmlIgnore; the value lives in the extension
            // object, and SetzeBerechnungsgrundlage writes here when given a
            // BT_ST_WeitereBerechnungsgrundlage.
            get { return TarifErweiterung.WeitereBerechnungsgrundlage;}
            set { TarifErweiterung.WeitereBerechnungsgrundlage = value; }
        }

        /// <summary>
        /// Erstattungsprozentsatz AMBULANT
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int? ErstattungsprozentsatzAmbulant
        {
            // Backed by the extension like the other properties in this region; no range check on
            // the percentage.
            get { return TarifErweiterung.ErstattungsprozentsatzAmbulant; }
            set { TarifErweiterung.ErstattungsprozentsatzAmbulant = value; }
        }

        /// <summary>
        /// Erstattungsprozentsatz STATIONÄR
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int? ErstattungsprozentsatzStationaer
        {
            // Same pattern as the ambulant rate, kept as a separate value in the extension.
            get { return TarifErweiterung.ErstattungsprozentsatzStationaer; }
            set { TarifErweiterung.ErstattungsprozentsatzStationaer = value; }
        }

        /// <summary>
        /// Finanzierungsangaben
        /// </summary>
        [BT_Valid(MinLaenge = "1")]
        [System.Xml.Serialization.XmlIgnore()]
        public string FinanzierungID
        {
            // The setter passes any value, including null, to the extension without checking it.
            get { return TarifErweiterung.FinanzierungID; }
            set { TarifErweiterung.FinanzierungID = value; }
        }

        /// <summary>
        /// Karenzzeit
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BT_Dauer Karenzzeit
        {
            // Used by SetKarenzzeit and GetKarenzzeit, which treat LaufzeitTage as the waiting
            // period in days.
            get { return TarifErweiterung.Karenzzeit; }
            set { TarifErweiterung.Karenzzeit = value; }
        }

        /// <summary>
        /// Gibt eine Liste der Beiträge nach Altersgruppe zurück.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BT_List<BT_BeitragNachAltersgruppe> BeitragNachAltersgruppe
        {
            get { return TarifErweiterung.BeitragNachAltersgruppe; }
            set { TarifErweiterung.BeitragNachAltersgruppe = value; }
        }
        #endregion //(TarifErweiterung)

        /// <summary>
        /// Tariff ID of the option on a full health insurance (KV_TARIFE.OPT).
        /// </summary>
        public const string TARIF_ID_OPTION_AUF_VOLLVERSICHERUNG = "OPT";

        #region KV_TARIFE

        /// <summary>
        /// Bekannte KV-Tarife
        /// </summary>
        public enum KV_TARIFE : int
        {
            /// <summary>
            /// -1 keeps NIX apart from the explicit run 0 to 95 below; no Ist method compares
            /// against it.
            /// </summary>
            NIX = -1,
            /// <summary>
            /// Each member's name is the exact text the Ist methods compare with TarifID, so
            /// renaming a member changes which IDs those methods recognise.
            /// </summary>
            AKE = 0,
            AKF = 1,
            AMED = 2,
            BAE = 3,
            BAK00 = 4,
            BAK20 = 5,
            BAK30 = 6,
            BAK35 = 7,
            BAK40 = 8,
            BAK45 = 9,
            BAK50 = 10,
            BAK30H = 11,
            BAK35H = 12,
            BAK40H = 13,
            BAK45H = 14,
            BAK50H = 15,
            BAS200 = 16,
            BAS215 = 17,
            BAS220 = 18,
            BAS225 = 19,
            BAS230 = 20,
            BAS235 = 21,
            BAS250 = 22,
            BE = 23,
            BET = 24,
            BK20 = 25,
            BK21 = 26,
            BK30 = 27,
            BK35 = 28,
            BK40 = 29,
            BK45 = 30,
            BK50 = 31,
            BK30H = 32,
            BK35H = 33,
            BK40H = 34,
            BK45H = 35,
            BK50H = 36,
            BS215 = 37,
            BS220 = 38,
            BS221 = 39,
            BS225 = 40,
            BS230 = 41,
            BS235 = 42,
            BS250 = 43,
            BV = 44,
            FIT = 45,
            CARE = 46,
            HAT6 = 47,
            FTBKV = 48,
            INFORM = 49,
            KHT = 50,
            KOMP = 51,
            KOMPZ = 52,
            TG6 = 53,
            NPV = 54,
            OPT = 55,
            PEG = 56,
            PTF1 = 57,
            PTF2 = 58,
            PTF3 = 59,
            PTS = 60,
            PVB = 61,
            PVN = 62,
            S1 = 63,
            S2 = 64,
            SG1 = 65,
            /// <summary>
            /// The values 66 and 67 are written out, so SG2A before SG2 here does not depend on
            /// line order.
            /// </summary>
            SG2A = 66,
            SG2 = 67,
            SUH = 68,
            SZU = 69,
            TA13 = 70,
            TA26 = 71,
            TA52 = 72,
            TA6 = 73,
            TF3 = 74,
            TF6 = 75,
            TOP3 = 76,
            TOP3PLUS = 77,
            TOP6 = 78,
            TOP6PLUS = 79,
            TS2 = 80,
            TS3 = 81,
            TS4 = 82,
            TS6 = 83,
            VORS = 84,
            ZE30 = 85,
            ZE40 = 86,
            ZE50 = 87,
            ZEP80 = 88,
            ZR = 89,
            ZV = 90,
            ZZ20 = 91,
            AUGEF = 92,
            AMEDF = 93,
            VORSF = 94,
            /// <summary>
            /// Last explicitly numbered member.
            /// </summary>
            ZAHNF = 95,
            /// <summary>
            /// From here on values are implicit, one more than the member before: TA6E is 96, AT
            /// 97, and so on, so inserting or removing a line anywhere below shifts the value of
            /// every member after it.
            /// </summary>
            TA6E,
            AT,
            BT,
            Baustein,
            INP_Attraktiv,
            KT,
            KVT_54,
            KVT_57_1,
            KVT_58_1,
            KVT_59_1,
            KVT_60,
            KV_NT,
            NURSTGZ,
            Produktkomponente_000_ohne_Tarif,
            Produktkomponente_001_Medinetz_PremiumZahntarif_zahntarif,
            Produktkomponente_001_Tarifumstellung,
            Produktkomponente_003,
            Produktkomponente_012_Medinetz_Premium_ZT_KOMP2000V_Z,
            Produktkomponente_013_Medinetz_Premium_ZT_KOMP3000V_Z,
            Produktkomponente_014_Medinetz_Premium_Spezial_01_ZT_KOMP2000P_Z,
            Produktkomponente_015_Medinetz_Premium_Spezial_02_ZT_KOMP3000P_Z,
            Produktkomponente_016_Medinetz_PremiumZahntarif_06_P_zahn6,
            Produktkomponente_017_Medinetz_PremiumZahntarif_07_V_zahn7,
            Produktkomponente_018_Medinetz_PremiumZahntarif_08_P_zahn8,
            Produktkomponente_019_Medinetz_PremiumZahntarif_09_V_zahn9,
            Produktkomponente_020_Medinetz_PremiumZahntarif_10_P_zahn10,
            Produktkomponente_021_Medinetz_PremiumZahntarif_11_V_zahn11,
            Produktkomponente_022_Medinetz_PremiumZahntarif_03_V_zahn3,
            Produktkomponente_023,
            Produktkomponente_023_Medinetz_PremiumZahntarif_04_P_zahn4,
            Produktkomponente_024_Medinetz_PremiumZahntarif_05_V_zahn5,
            Produktkomponente_030_Medinetz_Premium_ZT_KOMP500V_Z,
            Produktkomponente_031_Medinetz_Premium_ZT_KOMP1000V_Z,
            Produktkomponente_032_Medinetz_Premium_Spezial_01_ZT_KOMP500P_Z,
            Produktkomponente_033_Medinetz_Premium_Spezial_02_ZT_KOMP1000P_Z,
            Produktkomponente_034_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_STZ_KINDER1,
            Produktkomponente_035_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_01_STZ_KINDER1P,
            Produktkomponente_036_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_02_STZ_KINDER1PP,
            Produktkomponente_037_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_03_STZ_KINDER1PZ,
            Produktkomponente_038_Medinetz_Premium_STZ_fuer_Kinder_ab_13_Jahre_Spezial_04_STZ_KINDER1PPZ,
            Produktkomponente_039_Medinetz_PremiumZahntarif_12_V_zahn12_kombi_zzbes,
            Produktkomponente_040_Medinetz_PremiumZahntarif_13_P_zahn13_kombi_zzbes,
            Produktkomponente_041_Medinetz_PremiumZahntarif_14_V_zahn14_kombi_zzbes,
            Produktkomponente_042_MedinetzPremium_234_ZT_ZBR2_Z,
            Produktkomponente_042_Medinetz_PremiumZahntarif_15_P_zahn15_kombi_zzbes,
            Produktkomponente_043_MedinetzPremium_68_Zahntarif_04_ZBR2_Vers,
            Produktkomponente_044_MedinetzPremium_69_Pflegebausteinpaket_PZT35_Vers,
            Produktkomponente_045_MedinetzPremium_10_ZT17_ZT,
            Produktkomponente_046_MedinetzPremium_11_ZT18_V_ZT_Normal,
            Produktkomponente_047_MedinetzPremium_13_ZT16_F_ZT_Normal,
            Produktkomponente_048_MedinetzPremium_211_ZT_ZBR1_Z,
            Produktkomponente_049_MedinetzPremium_44_Zahntarif_01_ZBR4_Z,
            Produktkomponente_050_MedinetzPremium_213_ZT_ZBR5_Z,
            Produktkomponente_051_MedinetzPremium_214_ZT_ZBR7_Z,
            Produktkomponente_052_MedinetzPremium_215_ZT_ZBR8_Z,
            Produktkomponente_053_MedinetzPremium_216_ZT_ZBR9_Z,
            Produktkomponente_053_MedinetzPremium__044_Pflegebausteinpaket_PZT45,
            Produktkomponente_054_MedinetzPremium_111_ZT_COMFORT60_V_ZT_ZAHN5V,
            Produktkomponente_055_MedinetzPremium_112_ZT_COMFORT80_F_ZT_ZAHN7P,
            Produktkomponente_056_MedinetzPremium_113_ZT_COMFORT80_V_ZT_ZAHN7V,
            Produktkomponente_057_MedinetzPremium_110_ZT_COMFORT60_F_ZT_ZAHN5P,
            Produktkomponente_058_MedinetzPremium_114_ZT_COMFORT100_F_ZT_ZAHN9P,
            Produktkomponente_059_MedinetzPremium_115_ZT_COMFORT100_V_ZT_ZAHN9V,
            Produktkomponente_060_MedinetzPremium_116_ZT_COMFORT120_F_ZT_ZAHN10P,
            Produktkomponente_061_MedinetzPremium_117_ZT_COMFORT120_F_ZT_ZAHN10V,
            Produktkomponente_062_MedinetzPremium_9_ZT19_ZT_Kompakt,
            Produktkomponente_063_MedinetzPremium_14_ZT22_F_ZT_Kompakt,
            Produktkomponente_063_MedinetzPremium_44_Zahntarif_08_ZBR10_Z,
            Produktkomponente_064_MedinetzPremium_192_ZT_ZKLBTZ4_Z_24Prozentnachlass,
            Produktkomponente_064_MedinetzPremium_212_ZT_ZBR3_Z,
            Produktkomponente_065_MedinetzPremium_193_ZT_ZKLBTZZ2_Z_24Prozentnachlass,
            Produktkomponente_065_MedinetzPremium_44_Zahntarif_02_ZBR6_Z,
            Produktkomponente_066_MedinetzPremium_194_ZT_ZKLBZT12_Z_24Prozentnachlass,
            Produktkomponente_066_MedinetzPremium_56_Zahntarif_09_ZBR11_Z,
            Produktkomponente_067_MedinetzPremium_67_ZahntarifPrunusPLUS_1_ZPRU12_Z,
            Produktkomponente_068_MedinetzPremium_152_ZT_ZKLBTZ3_Z,
            Produktkomponente_068_MedinetzPremium_232_ZT_ZKLBT_Z_24Prozentnachlass,
            Produktkomponente_069_MedinetzPremium_153_ZT_ZKLBT_Z,
            Produktkomponente_070_MedinetzPremium_154_ZT_ZKLBTZ4_Z,
            Produktkomponente_071_MedinetzPremium_155_ZT_ZKLBTZZ2_Z,
            Produktkomponente_072_MedinetzPremium_172_ZT_ZKLBZT12_Z,
            Produktkomponente_073_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1_Z,
            Produktkomponente_074_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1P_Z,
            Produktkomponente_075_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PP_Z,
            Produktkomponente_076_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PZ_Z,
            Produktkomponente_077_Medinetz_StZ_fuer_Kinder_ab_13_Jahre_Kunden24Prozent_STZ_KINDER1PPZ_Z,
            Produktkomponente_079_Medinetz_Premium_Kunden24Prozent_ZT_KOMP500PL_Z,
            Produktkomponente_080_Medinetz_Premium_Kunden24Prozent_ZT_KOMP2000PL_Z,
            Produktkomponente_081_Medinetz_PremiumZahntarif_96_Kunden24Prozent_ZT_ZAHN6PL_Z,
            Produktkomponente_082,
            Produktkomponente_082_Medinetz_PremiumZahntarif_97_Kunden24Prozent_ZT_ZAHN8PL_Z,
            Produktkomponente_083_Medinetz_PremiumZahntarif_98_Kunden24Prozent_ZT_ZAHN10PL_Z,
            Produktkomponente_084_Medinetz_PremiumZahntarif_99_Kunden24Prozent_ZT_ZAHN11PL_Z,
            Produktkomponente_087,
            Produktkomponente_088_Medinetz_Premium_ZT_KOMP500V_Z_24Prozentnachlass,
            Produktkomponente_089_Medinetz_Premium_ZT_KOMP1000V_Z_24Prozentnachlass,
            Produktkomponente_090_Medinetz_Premium_Spezial_01_ZT_KOMP500P_Z_24Prozentnachlass,
            Produktkomponente_092_Medinetz_Premium_ZT_KOMP2000V_Z_24Prozentnachlass,
            Produktkomponente_093_Medinetz_Premium_ZT_KOMP3000V_Z_24Prozentnachlass,
            Produktkomponente_094_Medinetz_Premium_Spezial_01_ZT_KOMP2000P_Z_24Prozentnachlass,
            Produktkomponente_91_Medinetz_Premium_Spezial_02_ZT_KOMP1000P_Z_24Prozentnachlass,
            Produktkomponente_95_Medinetz_Premium_Spezial_02_ZT_KOMP3000P_Z_24Prozentnachlass,
            TAGFELX,
            TECHNIKKT,
            UNBZ,
            TA6U,
            TS6U,
            AERST,
            Anspruchsl_Basis2009,
            Anspruchsl_Basis2011,
            Anspruchslohn,
            Anspruchslos_P,
            Anspruchslos_T,
            Anspruchsvoll_M,
            Auslandsreise,
            Auslandsreise_KV,
            BEI_KRANKENVOLL,
            BiSexMRE,
            Bisex01_Stamm,
            Bisex02_Stamm,
            Bonus03_Stamm,
            Bonus04_Stamm,
            BonusFix,
            BonusMyFlexNPVZ690,
            BonusMyFlexNPv,
            BonusMyFlexNPvn,
            BonusMyFlexNPvz,
            BonusMyFlexNoFrei,
            BonusMyFlexPrimaDirekt,
            BonusPlan,
            Cityplus,
            Constantin,
            DPV,
            Excellenz_Medi,
            FSB,
            FSN,
            FTB,
            FTN,
            GesundheitsCheck,
            Gesundheitsvorsorge,
            HB,
            HB_NPV,
            Hospital,
            K055_PPV,
            KH_Bonusversicherung,
            KH_BonusversicherungPlus,
            KSK,
            KVL,
            KV_NPV_MUNUC_SS,
            MedConcept,
            MediTOP,
            NVG,
            OthmarschenPrestige_L,
            OthmarschenPrestige_M,
            Othmarschen_L,
            Othmarschen_M,
            PFL,
            PFLEGE_NPV,
            PFLEGE_PTF3,
            PFLEGE_PTF6,
            PFLEGE_PTF9,
            PFLEGE_PTS,
            PVT_Anwartschaftsversicherung,
            PWP,
            PWP2010,
            PWT,
            PWT2010,
            Perfekt_Comfort,
            Perfekt_Plus,
            Perfekt_Premium,
            Pflegekostenversicherung_PKV_ST_PG45,
            Pflegepflichtversicherung,
            Pflegetagegeldversicherung_PTV_SE_PG1,
            Pflegetagegeldversicherung_PTV_SE_PG2,
            Pflegetagegeldversicherung_PTV_SE_PG3,
            Pflegezusatzversicherung_PZV_Basis,
            RTM,
            RTM2010,
            RTM2011,
            RTU,
            RTU2010,
            RTU2011,
            RTW,
            RTW2010,
            Reiseversicherung,
            SM,
            Spar_BonusOthmarschenP,
            Spar_BonusOthmarschenT,
            Stationäre_Krankheitenzusatzversicherung_KK_WahlA,
            Stationäre_Krankheitenzusatzversicherung_KK_WahlA_ZweiBett,
            Stationäre_Krankheitenzusatzversicherung_KK_WahlA_ZweiBett_Privat,
            Stationäre_Krankheitenzusatzversicherung_KK_ZweiBett_Privat,
            TARIFGARANT,
            TKB,
            TKH,
            TKK,
            TKT,
            TK_EU,
            TK_EU_2011,
            TK_WELT,
            TK_WELT_2011,
            TOP12_Comfort,
            TOP12_Standard,
            TRT,
            TRZ,
            TVK,
            TVKP,
            TVR,
            TVRP,
            TVT,
            TVTP,
            TheraMed104,
            WB,
            WB_NPV,
            Zahlenbaustein_K_GP_S,
            Zahlenbaustein_K_G_S,
            Zahlenbaustein_K_P_S,
            ambulante_Zahnzusatzversicherung_KK_gut,
            ambulante_Zahnzusatzversicherung_KK_gut_,
            ambulante_Zahnzusatzversicherung_KK_plus,
            ambulante_Zahnzusatzversicherung_KK_vollpro,
            ambulante_Zusatzversicherung_KK_AU,
            ambulante_Zusatzversicherung_KK_AU_plus,
            AKPI,
            ALLGEMEINE_TEILTAGSATZ,
            AR,
            AR_HA,
            AXABEIHG13A1NRW,
            AXABEIHG13A2NRW,
            AXABEIHG13A3NRW,
            AXABEIHG13NRW,
            AZVtoPlus,
            AZVwPlus,
            Ableben,
            AmbV,
            BEIHILFE_50,
            BEIHILFE_50_BAS_S,
            BEIHILFE_50_BAS_SpEZ,
            BEIHILFE_50_BAS_SpVE,
            BEIHILFE_50_BAS_V,
            BEIHILFE_50_PV,
            BEIHILFE_50_PV_TL75,
            BEIHILFE_50_PV_ZA,
            BEIHILFE_50_R150,
            BEIHILFE_50_TL80,
            BEIHILFE_50_VRA100_N,
            BEIHILFE_50_VTL75,
            BEIHILFE_50_VTL75_PV_ZA,
            BEIHILFE_50_VTL75_VRA100_N,
            BEIHILFE_50_VTP10_EK1,
            BEIHILFE_50_VTP11_EK1_PV_ZA,
            BEIHILFE_50_VTP11_EK3,
            BEIHILFE_50_VTP12_EK3,
            BEIHILFE_50_VTP9_EK1,
            BIG13,
            BIG13A1,
            BIG13A2,
            BIG13A3,
            BIGL,
            BIGLE,
            BIGLGH,
            BIGLH,
            BIGLK,
            BIGLK3,
            BIGLK4,
            BIGLKE,
            BIGLM,
            BIGLU,
            BIHI2K,
            BIHI2KS,
            BIHI500,
            BIHI500S,
            BIHIG,
            BIHIG500,
            BIHIG500S,
            BIHIGE,
            BIHILF,
            BIHILFS,
            BIHISAN,
            BIHOL,
            BIHOLT,
            BSSV,
            BZL13,
            BZL26,
            BZL52,
            BZL6,
            BZL6FuerBU,
            Basic,
            Basic_Minus,
            Basic_PLUS,
            Basic_PLUS_Select,
            Basis_Kompletschutz_mit_Werkstaettenbindung,
            Basis_Komplettschutz,
            Beitragsentlastung,
            Bonus,
            Bonus3Selbstbeteiligung,
            Bonus3SelbstbeteiligungPlus,
            Bonus3SelbstbeteiligungPraxisvermittlung,
            Bonus3SelbstbeteiligungPraxisvermittlungPlus,
            Bonus5Selbstbeteiligung,
            Bonus5SelbstbeteiligungPlus,
            Bonus5SelbstbeteiligungPraxisvermittlung,
            Bonus5SelbstbeteiligungPraxisvermittlungPlus,
            Bonus7Selbstbeteiligung,
            Bonus7SelbstbeteiligungPlus,
            Bonus7SelbstbeteiligungPraxisvermittlung,
            Bonus7SelbstbeteiligungPraxisvermittlungPlus,
            Compact100,
            DENTALEKU90HVZ,
            DKV2510,
            DKV2510A,
            DKVBEIHILFE_GPK,
            DKVIGD,
            DKVIGDE_22,
            DKVIGDE_52,
            DKVIGDG,
            DKVIGDK,
            DKVIGDKS,
            DKVIGDP,
            DKVIGDS,
            DKVPFZBTO,
            DKVPFZE,
            DKVPFZPV,
            DKV_BEIHILFE_FOP_GLPLUS,
            DKV_BEIHILFE_GD2,
            DKV_BEIHILFE_GD3,
            DKV_BEIHILFE_GD4,
            DKV_BEIHILFE_GD5,
            DKV_BEIHILFE_GD6,
            DKV_BEIHILFE_GE1,
            DKV_BEIHILFE_GE2,
            DKV_BEIHILFE_GE3,
            DKV_BEIHILFE_GES1,
            DKV_BEIHILFE_GES2,
            DKV_BEIHILFE_GES3,
            DKV_BEIHILFE_GP1,
            DKV_BEIHILFE_GP2,
            DKV_BEIHILFE_GP3,
            DKV_BEIHILFE_GP4,
            DKV_BEIHILFE_GP5,
            DKV_BEIHILFE_GP6,
            DKV_BEIHILFE_GP7,
            DKV_BEIHILFE_GP8,
            DKV_BEIHILFE_OP_GLPLUS,
            Dual_Schutz,
            ERROR,
            EZA,
            EZZ,
            Einfach,
            Flexi_Mal,
            GEWINNABSCHLAGSVERZICHT,
            GZMS80CP,
            GZMS80CU,
            GZMS80U,
            GZSEHHILFEZ,
            GZZAHNERSATZ,
            GZZAHNERSATZPRO,
            GrundPlus,
            GrundPlus100,
            HV,
            HVerstattung,
            KGT140A100,
            KGT140A25,
            KGT140A50,
            KGT150A100,
            KGT150A50,
            KIND,
            KIND_BASIS,
            KIND_BASIS_EB,
            KIND_BASIS_PREMIUM,
            KIND_EB,
            KIND_NEU,
            KIND_NEU_EB,
            KIND_NEU_EW,
            KIND_PLUS,
            KIUC,
            KIUCP,
            KIUCPZ,
            KIUGRPCP,
            KIUQP,
            KIUQPI,
            KONZEPTIONSGEBÜHR,
            KRANKENTAGEGELD_GEWERBEVERSICHERUNG,
            KRANKENVORSORGEPROGRAMM,
            KRP,
            KT150,
            KT160,
            KT170,
            KT180,
            KTV,
            KUF,
            KUG,
            KVK,
            KVT,
            KV_Basis,
            KlinikTarifAmbulant,
            KlinikTarifKlinik,
            Kurz,
            LV,
            Life_Selection,
            MediOptimKV,
            MediOptimKVLGAONL,
            MediOptimKVPremiumLGAONL,
            MediOptimMaxKVLGAONL,
            MediOptimSTKVLGAONL,
            MediOptimSTxKVLGAONL,
            PFLEGEGELD_NPT,
            PFLEGEGELD_NPVT,
            PFLEGEGELD_PT,
            PFLEGE_TAGEGELD,
            PFLEGE_TAGEGELD_STUFE1,
            PGVB_25,
            PGVN_25,
            PI_BEIHILFE_50_BAS_S,
            PI_BEIHILFE_50_BAS_SpEZ,
            PI_BEIHILFE_50_BAS_SpVE,
            PI_BEIHILFE_50_BAS_V,
            PI_BEIHILFE_50_PV,
            PI_BEIHILFE_50_PV_TL75,
            PI_BEIHILFE_50_PV_ZA,
            PI_BEIHILFE_50_R100,
            PI_BEIHILFE_50_R150,
            PI_BEIHILFE_50_VTL75_PV_ZA,
            PI_BEIHILFE_50_VTP9_EK1,
            PI_VTL75_BEIHILFE_50,
            PI_VTL75_BEIHILFE_50_VRA100_N,
            PI_ZE_BEIHILFE_50,
            PI_ZE_BEIHILFE_50_VRA100_N,
            PI_ZE_BEIHILFE_50_VTL75,
            PJE,
            PJU,
            PK7,
            PKVKIUA,
            PKVKIUN,
            PN,
            PP2,
            PP3,
            PP4,
            PPV_62,
            /// <summary>
            /// Distinct from PTF1, PTF2 and PTF3; IstPTF does not recognise this name.
            /// </summary>
            PTF,
            PV169,
            PV170,
            PWW,
            Premium_Flexi_ERGAENZUNG,
            Premium_Plus,
            Premium_Premium,
            PrivatePflegeZusatz,
            Prozentual,
            REKUZ70,
            REKUZ90,
            S1MFV,
            S2MFV,
            SBKat,
            SG1PA,
            SMA2,
            SMA2Z,
            STAMS,
            STAMSZ,
            STATIONAERE_KRANKENHAUSZUSATZVERSICHERUNG_KRANKENHAUSTAGEGELD,
            STGZPFLEGEPFLICHTKIND,
            STGZPFLEGEPFLICHTKINDZ,
            SZPF90CN,
            SZPF90N,
            SZUUV,
            Service_Plus,
            Service_Premium,
            Service_Schutz_ERGAENZUNG,
            StatV,
            Super_Flexi_ERGAENZUNG,
            T200a25,
            T200a30,
            T210a25,
            T210a30,
            T60START,
            /// <summary>
            /// The plain TA, TF and TS members here are not matched by IstTA, IstTF or IstTS, which
            /// test numbered IDs only.
            /// </summary>
            TA,
            TA1,
            TA2,
            TA3,
            TF,
            TF2,
            TFA,
            TFS,
            TKL_EW,
            TS,
            TS1,
            TS5,
            TZPF90,
            TZPF90C,
            TZ_EBEW,
            TZ_EW,
            Top_Select,
            UKMediOptimKV,
            UKMediOptimKVLGAONL,
            VOL,
            WACHENSATZ,
            WMF,
            XFBTENPLUS,
            XFBTN,
            XFBTN_k,
            XFZP,
            Zahn_Plus,
            Zahn_Premium,
            _77,
            _79,
            mammo_Almero,
            KVUsatzHEV,
            MV,
            M100,
            M50,
            BisMSOP,
            AMB_JVK,
            ENT_GS,
            KVB,
            KVZ,
            KVV,
            AKFW_AupZ_TagesfreistellungAMS,
            TG6S,
            Kranken65,
            KrankenLatD,
            SmartCompact,
            SmartMedDirekt,
            BAESt8H,
            BAK,
            BASt1E,
            BASt2E,
            ASM,
            AUSLAND_1,
            AZV,
            AZV2000Plus,
            Alterszuschlag_149,
            AmbOpt,
            AmbulantMed,
            AmbulantMedNeu,
            AmbulantPlus,
            Anwaerter,
            Anwaerter_3,
            Ausbildung,
            AuslandsreisekrankenversicherungErwachsene,
            AuslandsreisekrankenversicherungKinder,
            BCD2F,
            BCD2I,
            BCD2K,
            BCD2R,
            BP2,
            BP3,
            BP4,
            BP5,
            BSV_AUSLAND_G,
            BSV_AUSLAND_S,
            BStatusM1plusBD,
            BStatusMplusBD,
            BTAG,
            BT_Basistarif,
            BT_Basistarif1_1000,
            BT_Basistarif2_50_040_20,
            BT_Basistarif2_50_040_20_25,
            BT_Basistarif2_50_040_20_30,
            BT_Basistarif2_Beihilfe_ErgaenzungsTarif_EB2,
            BT_Basistarif2_Hausarztmodell,
            BT_Basistarif_25_050_25,
            BT_Basistarif_2_5PLUS,
            BT_Basistarif_30_060_15_5,
            BT_Basistarif_30_060_30,
            BT_Basistarif_35_070_20,
            BT_Basistarif_35_070_35,
            BT_Basistarif_40_080_40,
            BT_Basistarif_45_090_45,
            BT_Basistarif_50_020_15,
            BT_Basistarif_72_81_88,
            BT_Basistarif_BET,
            BT_Basistarif_BET2plus,
            BT_Basistarif_BET30,
            BT_Basistarif_BET30_Beihilfe,
            BT_Basistarif_BET_Beihilfe,
            BT_Basistarif_BET_R83_BZR83,
            BT_Basistarif_BZ,
            BT_Basistarif_BZ2,
            BT_Basistarif_BZ2_25,
            BT_Basistarif_BZ2_50,
            BT_Basistarif_Beihilfe_ErgaenzungsTarif_EBZ,
            BT_Basistarif_PVN,
            BT_Basistarif_R30,
            BT_Basistarif_R31_BZR31,
            BT_Basistarif_R31_BZR31_Beihilfe,
            BT_Basistarif_R31_BZR31_R30,
            BT_Basistarif_R31_BZR31_R30_Beihilfe,
            BT_Basistarif_R38_BZR38,
            BT_Basistarif_R38_BZR38_R37,
            BT_Basistarif_R72_BZ72,
            BT_Basistarif_R75_BZ75,
            BT_Basistarif_R75_BZ75_R74,
            BT_Basistarif_R82_BZR82,
            BT_Basistarif_R82_BZR82_R81,
            BT_Basistarif_R84_BZR84,
            BT_Basistarif_R85_BZR85,
            BT_Basistarif_R85_BZR85_R84,
            BT_Basistarif_R88_BZR88,
            BT_Basistarif_R88_BZR88_R87,
            BT_Basistarif_R89_BZR89,
            BT_Basistarif_R89_BZR89_R88,
            BT_Basisterif_Beihilfe_BasisBET_R84_BZR84,
            BT_Beihilfe_ZAus2_AnschlussTarif_BZ2,
            BT_Beihilfe__AnschlussTarif_BST,
            BT_PVA,
            BT_PVB,
            BT_PVG,
            BT_PVN,
            BT_PVT,
            BT_Plus,
            BT_St,
            BTarifSDBiN,
            BTarifSDNeu,
            Basistarif,
            Basistarif_Ex_PKV_MB,
            Basistarif_Ex_PKV_SB,
            Basistarif_Ex_ZALRORIX,
            Beihilfe,
            BeihilfeBest,
            BeihilfeKlinik,
            Beihilfe_43,
            BeihilfeplusAD,
            BeihilfeplusBD,
            Beihilfetarif,
            BeihilfetarifNBO,
            CH50_Ergänzungsversicherung,
            CalneDexKrankenzusatz,
            CalneDexRechenbarBeihilfe,
            Complete_Care_Plus_VMTAN_MBL,
            Complete_Care_Plus_VMTSL_MBL,
            DIZ_Ergänzungsversicherung,
            EBUN_BASE,
            EBUN_PLUS,
            EBUN_PREMIUM,
            EG,
            EGEN,
            EGUT,
            EKZ,
            EKZplus,
            EM,
            EZ_EINZELZIMMER,
            E_A,
            E_FB,
            E_ZEP_80,
            E_ZE_30,
            E_ZE_40,
            E_ZE_50,
            Ergaenzung_Pflege_Etwas_mehr_Kasse_174,
            Ergaenzungsversicherung_Absicherungswunsch_53,
            Familienbeihilfetarif,
            Firmenbeihilfetarif,
            GBAmbulant,
            GNOGO,
            GPZB,
            GPZB_100,
            GPZB_120,
            GPZB_140,
            GPZB_160,
            GUT,
            Gesundheitsvorsorge2012,
            H2_Ergänzungsversicherung,
            H_Ergänzungsversicherung,
            HofpfZusatz,
            I1T_Ergänzungsversicherung,
            I1_Ergänzungsversicherung,
            I2T_Ergänzungsversicherung,
            I2_Ergänzungsversicherung,
            I3T_Ergänzungsversicherung,
            I3_Ergänzungsversicherung,
            IZ_Ergänzungsversicherung,
            I_Ergänzungsversicherung,
            KA_TARIF_KH_NPV,
            KA_TARIF_KS_NPV,
            KBN_AMBULANT,
            KBN_STATIONAR,
            KB_KOMPAKT,
            KB_KOMPAKT_DUO,
            KB_KOMPAKT_LEISTUNG,
            KB_KOMPLETTSCHUTZ,
            KB_KOMPLETTSCHUTZ_KI,
            KB_TZN,
            KB_TZN_DUO,
            KB_TZN_LEISTUNG,
            KD_1_G,
            KD_1_S,
            KD_G,
            KD_S,
            KEINE,
            KFV_H013_V84__AKE_,
            KFV_H013_V84__AKFG_,
            KG_GZ_ZUSATZ,
            KHT_KrankenhaustagegeldErgänzung,
            KHT_SEK_Wahlarzt_ZALRORIX_Beihilfe,
            KH_Tagegeld,
            KH_Unfallkostentarif,
            KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif,
            KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif_MB,
            KH_Zusatztarif_fuer_41b_BBG_im_Standardtarif_SB,
            KH_Zusatztarif_fuer_Beamtenanwaerter_oder_41b_BBG,
            KINDERKRANKENHAUSTAGEGELD,
            KP_TARIF_PVN100,
            KP_TARIF_PZN90,
            KRANKENTAGEGELD_1_25_TAG_51w,
            KRANKENTAGEGELD_51s,
            KTK,
            KTKA,
            KTKP,
            KTP,
            KTPA,
            KTPP,
            KTT33,
            KTT34,
            KTT38,
            KTT39,
            KTT40,
            KTT41,
            KT_AU_30_G,
            KT_AU_30_S,
            KT_AU_FREI_G,
            KT_AU_FREI_S,
            KT_AU_G,
            KT_AU_S,
            KT_G,
            KT_SF_G,
            KT_SF_S,
            KT_UV_G,
            KT_UV_S,
            KVABUHE100,
            KVABUKIE100,
            KVABUKIZ1,
            KVSBUKE100E2,
            KVSBUKIE100,
            KVZ6,
            KVZ7,
            KVZUKE,
            KV_Arbeitnehmer_TA,
            KV_Arbeitnehmer_TA1,
            KV_Arbeitnehmer_TA2,
            KV_Arbeitnehmer_TN,
            KV_Arbeitnehmer_TN1,
            KV_Arbeitnehmer_TN2,
            KV_BRILLENVERSICHERUNG,
            KV_BV,
            KV_BV_BAYERN,
            KV_KTG_fuer_Arbeiter,
            KV_KTG_fuer_Arbeiter_ArztStudent_ANV,
            KV_KTG_fuer_Arbeiter_Ohne_7III_ESTG,
            KV_KTG_fuer_Arbeiter_Ohne_ANUG,
            KV_Krankentagegeld,
            KV_Krankentagegeld_FuerLeben,
            KV_NUR_STATIONAER_88,
            Kein_Tarif,
            Komfort_CareEssence_46,
            Komfort_KomfortZahn_68,
            Komfort_Komfort_49,
            Komfort_Prestige_CareEssencelive_51,
            Komfort_Prestige_KrankenhausInternistCare_52,
            Komfort_Special_2,
            Krankenhaus_Tagegeld_67,
            Krankenhaus_Tagegeld_Leistungsstufe_69,
            Krankenhaustagegeld,
            Krankenhaustagegeld_65,
            Krankentagegeld_0,
            Krankentagegeld_1_TA,
            Krankentagegeld_1_TAU,
            Krankentagegeld_59,
            L123,
            L124,
            L810,
            L811,
            L930,
            L933,
            LTA100,
            LTV_Zahnreihen_2_3,
            Leer,
            Lueckenlosigkeit_von_Ansprueche,
            MRT15_100_20,
            MRT20_200_20,
            MRT25_200_20,
            MRT30_200_20,
            MRT35_200_20,
            MTARIFPFE,
            MTARIFPHO,
            MUT,
            MedVorsorgePlus,
            NEGATIVER_PRAEMIENBAUSTEIN_TARIF,
            NIT_Ergänzungsversicherung,
            NNPAM,
            NNPZD,
            NNV,
            NONE,
            NPVT_NPVS_POF_PF_100_65,
            NPVT_NPVS_POF_PF_100_70_MU7,
            NPVT_NPVS_POP_PP_100_65,
            NPVT_NPVS_POP_PP_100_70_MU7,
            NPV_VN,
            NotfallK,
            NotfallPlus,
            Notlagentarif,
            Nursegeld,
            OPTIONSRECHT_BERUFSFREMDE,
            O_Optionsrecht,
            Opt1,
            OptiMedVoll,
            Optionstarif,
            P1T_PflegeErgänzung,
            P1_PflegeErgänzung,
            P2T_PflegeErgänzung,
            P2_PflegeErgänzung,
            PB,
            PEGP,
            PFLEGEPFLICHT_WEGEN_SONST,
            PFLEGETAGEGELD_1_15_SEHR_HOHE_PFLEGE,
            PFLEGETAGEGELD_1_50_VOLL_STATIONAER,
            PFLEGETAGEGELD_PSG2,
            PFLPlusSummen,
            PFTAG,
            PGE_KIND,
            PGE_PF,
            PKT_100,
            PKT_200,
            PKV_TAGEGELD13,
            PKV_TAGEGELD26,
            PKV_TAGEGELD52,
            PKV_TAGEGELD6,
            PQPTK100,
            PQPTK300,
            PT,
            PTFA100,
            PTFA25,
            PTFA75,
            PTFALT,
            PTFNEU,
            PTF_15,
            PTF_2_V,
            PTF_3_Z,
            PTF_54,
            PTF_54_PFLEGE_KUS,
            PTF_S_Z,
            PTSALT,
            PTSW,
            PTV,
            PV_TARIF_PVN_100,
            PV_VZ,
            PZB,
            PZF,
            PflegeErgaenzungStaffel501,
            PflegePTF1,
            PflegePTF2,
            PflegeTagegeldPTFWert1,
            PflegeTagegeldPTFWert2,
            PflegeTagegeldPTFWert3,
            PflegeTagegeld_1,
            PflegeTagegeld_2,
            PflegeTagegeld_3,
            PflegeTagegeld_Beamte,
            Pflege_Tagegeld_108_1_PTF_173,
            Pflege_Tagegeld_108_PTS_172,
            Pflege_Tagegeld_2012_54,
            PflegekostenZusatzversicherung,
            PflegekostenzusatzversicherungP,
            Pflegepflegerente,
            PflegetagegeldKlasse3,
            PflegetagegeldKlasse4,
            PflegetagegeldKlasse5,
            PflegetagegeldKlasse6,
            PflegetagegeldMittelNeu,
            PflegetagegeldSchwachNeu,
            PflegetagegeldStarkNeu,
            Pflegeversicherung,
            PflegjalveNexPlus,
            PflichtpVs,
            Prestige_56,
            Rehatagegeld_Selbst,
            SGUT,
            SLB,
            SP,
            SPORTLER_OF,
            STKTZ,
            STSKB1,
            STTZ,
            ST_PLAN,
            SUHINFORM,
            S_A,
            S_S,
            StVSA,
            StVSABiN,
            StatMedMittelNeu,
            StatMedNeu,
            StatMedUniNeu,
            StationaerPlus,
            StationaerPlusNotfallPlus,
            StationaerPlusNotfallService,
            StationaerPremium,
            Stationaer_Privatpatient,
            TA724,
            TAA,
            TAA_1_500_ARBR,
            TAA_510_1000,
            TAA_520_30000_ARBR,
            TAA_ARTG,
            TAD,
            TAG,
            TAGEGELD_NACH_KH_TA_13,
            TAGEGELD_NACH_KH_TA_26,
            TAGEGELD_NACH_KH_TA_52,
            TAGEGELD_NACH_KH_TA_6,
            TAGESGELDKH,
            TAM,
            TAN,
            TAP,
            TAR,
            TARIF_49,
            TARIF_50,
            TARIF_56,
            TARIF_73,
            TARIF_90,
            TAR_060,
            TAR_KHT,
            TAR_OE,
            TAR_PTF,
            TAR_PTS,
            TAR_TA6,
            TAR_ZP80,
            TA_6_C,
            TFA_500_ARBR,
            TFA_510_1000,
            TFA_ARTG,
            TFS_Leistungspaket,
            TF_Leistungspaket,
            TPF1,
            TPF2,
            TPF3,
            TPS1,
            TSA_1_500_ARBR,
            TSA_510_1000,
            TSA_ARTG,
            TS_Leistungspaket,
            TZP,
            TZP80,
            TZR80,
            Tagegeld_Arbeiter_1_tgb,
            Tagegeld_Selbst,
            Tagegeld_Selbst_1_tgb_L,
            Tagegeld_Selbst_1_tgb_M,
            Tagegeld_Selbst_1_tgb_S,
            Tagegeld_Selbst_S_L_XXL,
            TarifBeitraege_AE_Basis,
            Tarif_1100_SN_1200_NB,
            Tarif_1400,
            Tarif_mit_Anspruch_ausschl_Notlagentarif,
            UNFALL_KRANKENHAUS,
            UV_Ergänzungsversicherung,
            /// <summary>
            /// A different name from UNDEFINED at the end: the two differ in case, and this one
            /// sits inside the implicit run.
            /// </summary>
            Undefiniert,
            VB,
            VG_Ergänzungsversicherung,
            Vorsorge,
            VSOptiMedPlus,
            Vollversicherung,
            Vorsorgezusatz_2014_48,
            WDA,
            WDB,
            WDC,
            ZAHNEZA,
            ZAHNEZR,
            ZAP_PLAN,
            ZBK,
            ZBK_AMBULANT,
            ZBK_INTENSIV,
            ZBK_STATIONAER,
            ZEP,
            ZK,
            ZNP90,
            ZVBEZ,
            Z_PLAN,
            Zahnprophylaxe,
            Zahntarif_Beihilfe_Kinder_bis_100_Euro_00_Eigenanteil,
            Zahntarife_Beihilfe,
            Zahnzusatz,
            Zu_Anwartschaftsversicherung,
            ZusatzZahn,
            ZusatzZahnPro,
            ZusatzZahnZV,
            ZusatzZahnplus,
            Zusatztarif_fuer_Krankenversicherung_im_Standardtarif,
            Zusatztarif_fuer_Krankenversicherung_im_Standardtarif_MB,
            Zusatztarif_fuer_Krankenversicherung_im_Standardtarif_SB,
            Zusatztarif_fuer_PKV_Versicherte_im_Notlagentarif,
            Zusatztarif_fuer_PKV__Versicherte_im_Notlagentarif_MB,
            Zusatztarif_fuer_PKV__Versicherte_im_Notlagentarif_SB,
            _2MRT15,
            _3MRT20,
            _4MRT25,
            _5MRT30,
            _6MRT35,
            c_Anwaertertarif,
            c_Beihilfetarif,
            unbekannt,
            vAdExOVK,
            NPL,
            // Appended for the dental supplement of the health web service (127).
            KV_ZE_P80_PROF,
            /// <summary>
            /// KV_ZEP50 and KV_ZV are separate names from ZEP80 and ZV, so IstZEP80, IstZV and
            /// IstZahnTarif do not count them.
            /// </summary>
            KV_ZEP50,
            KV_ZV,
            ASZ,
            ALT,
            /// <summary>
            /// Unrelated to TG6: IstTG6 compares with "TG6" only, so "TGT" matches none of the
            /// Tagegeld tests.
            /// </summary>
            TGT,
            // Last of all: KV_TarifID maps a position in the list of all other members to the
            // member of that value, so the values run without gaps and no real member follows UNDEFINED.
            UNDEFINED,
        }

        #endregion //KV_TARIFE

    }
}
