/*
 * Copies form field values, identified by their Schluessel key, into a child's person data, the
 * child's tax-child record and the pension allowance data of an application.
 * SetWertKindzulagendaten sends the seven child-benefit keys to SetWertSteuerlichesKind and hands
 * every other key to BT_BasisOF.SetWertPerson. Dates and the benefit number are written straight
 * onto the tax child. The entitled person and the family benefits office are separate partners in
 * the BT_TAA, which are created, renamed or deleted and then linked by PartnerID. Each setter
 * returns early on null arguments, on a null field value, or when IstSetterNichtAufrufen reports
 * that the setter must not run.
 */
using SYRIVO.Net.DM;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BL.AntragLeben.BT_BLAntragLeben, Basis.IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Entry point for child fields. Only the seven listed keys touch the tax child; all
        /// remaining keys are treated as ordinary person fields of the child. _taa is only passed
        /// through here, for partner lookups and partner creation further down.
        /// </summary>
        public void SetWertKindzulagendaten(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _kind, BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_kind == null)
                return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                return;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "KindergeldanspruchszeitVon":
                case "KindergeldanspruchszeitBis":
                case "Kindergeldberechtigter":
                case "Kindergeldnummer":
                case "zustaendigeFamilienkasse":
                case "FamiliennamedesKindergeldberechtigters":
                case "VornamedesKindergeldberechtigters":
                    // A null tax child from GetSteuerlichesKind is caught by the guard at the
                    // start of SetWertSteuerlichesKind, so nothing is written.
                    SetWertSteuerlichesKind(_erfassungsfeldInfo, GetSteuerlichesKind(_kind), _taa);
                    break;
                default:
                    // No BT_TAA is handed on, so person fields of the child are set without access
                    // to the other partners.
                    BT_BasisOF.SetWertPerson(_erfassungsfeldInfo, _kind, null);
                    break;
            }
        }

        private static void SetWertSteuerlichesKind(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_SteuerlichesKind _stkind, BT_TAA _taa)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_stkind == null)
                return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                return;

            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "KindergeldanspruchszeitVon":
                    // A null date leaves the stored value unchanged, so this setter never clears
                    // the start of the entitlement period; the end date below works the same way.
                    var dtKWBVon = _erfassungsfeldInfo.WertDatum();
                    if (dtKWBVon != null)
                        _stkind.KindergeldVon_DateTime = dtKWBVon;
                    break;
                case "KindergeldanspruchszeitBis":
                    var dtKWBBis = _erfassungsfeldInfo.WertDatum();
                    if (dtKWBBis != null)
                        _stkind.KindergeldBis_DateTime = dtKWBBis;
                    break;
                case "Kindergeldberechtigter":
                    // The entitled person is not a field of the tax child but a partner linked
                    // through Zuordnung, so the linking logic is shared with the object-based
                    // entry point.
                    SetWertKindergeldberechtigter(_erfassungsfeldInfo, _taa, _stkind);
                    break;
                case "Kindergeldnummer":
                    var kindergeldNr = _erfassungsfeldInfo.WertText();
                    if (kindergeldNr != null)
                        _stkind.Kindergeldnummer = kindergeldNr;
                    break;
                case "zustaendigeFamilienkasse":
                    SetWertZustaendigeFamilienkasse(_erfassungsfeldInfo, _taa, _stkind);
                    break;
                case "FamiliennamedesKindergeldberechtigters":
                    var fam = _erfassungsfeldInfo.WertText();
                    // The surname goes onto the partner that Zuordnung points to, not onto the tax
                    // child. With no Zuordnung, or a partner that is not a BT_Person, the value is
                    // dropped. When Zuordnung holds the policyholder's PartnerID (the
                    // "Zulagenberechtigter" choice), the policyholder is renamed.
                    if (fam != null && _stkind.Zuordnung != null)
                    {
                        var pgzn = _taa.GetPartner(_stkind.Zuordnung.PartnerID) as BT_Person;
                        if (pgzn != null)
                        {
                            pgzn.Name = fam;
                        }
                    }
                    break;
                case "VornamedesKindergeldberechtigters":
                    var vorn = _erfassungsfeldInfo.WertText();
                    if (vorn != null && _stkind.Zuordnung != null)
                    {
                        var kgbe = _taa.GetPartner(_stkind.Zuordnung.PartnerID) as BT_Person;
                        if (kgbe != null)
                            kgbe.Vorname = vorn;
                    }
                    break;
            }
        }

        /// <summary>
        /// Untyped wrapper: any object that is not a BT_ZulagenRente is ignored without error.
        /// </summary>
        public static void SetWertZulagenrenteObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _zulagen)
        {
            if (_erfassungsfeldInfo == null)
                return;
            var zulagen = _zulagen as BT_ZulagenRente;
            if (zulagen == null)
                return;
            SetWertZulagenrente(_erfassungsfeldInfo, zulagen);

        }
        public static void SetWertZulagenrente(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_ZulagenRente _zulagenrente)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_zulagenrente == null)
                return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                return;

            // Dauerantraggewuenscht is the only key this setter handles; every other key falls
            // through without effect.
            if (_erfassungsfeldInfo.Schluessel == "Dauerantraggewuenscht")
            {
                var zd = _zulagenrente.ZulagenDaten;
                if (zd != null)
                {
                    var wert = _erfassungsfeldInfo.WertBool();
                    // WertBool yields a nullable value, and null keeps the current flag.
                    if (wert != null) zd.DauerantragGewuenscht = wert;
                }
            }
        }

        /// <summary>
        /// The office is stored as a partner referenced by PartnerID. The first entry creates a
        /// juristic person and links it; a later edit renames that same partner instead of adding
        /// another.
        /// </summary>
        public static void SetWertZustaendigeFamilienkasse(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa, BT_SteuerlichesKind _stkind)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_stkind == null)
                return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                return;


            var fkn = _erfassungsfeldInfo.WertText();
            if (fkn == null)
                return;

            if (_stkind.ZustaendigeFamilienkasse != null)
            {
                // A reference whose partner can no longer be found in _taa falls through to
                // creation below, and the old reference is replaced.
                var lp = _taa.GetPartner(_stkind.ZustaendigeFamilienkasse.PartnerID);
                if (lp != null)
                {
                    lp.Name = fkn;
                    return;
                }
            }
            var lpz = _taa.ErstelleNeueJuristischePerson();
            lpz.Name = fkn;
            if (lpz != null) _stkind.ZustaendigeFamilienkasse = new BT_ZustaendigeFamilienkasse() { PartnerID = lpz.PartnerID };


        }

        /// <summary>
        /// Object-based variant that gets the tax child from the person itself and uses the
        /// instance's TAA instead of a passed one.
        /// </summary>
        public void SetWertKindergeldberechtigterObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _partner)
        {
            if (_erfassungsfeldInfo == null)
                return;
            var partner = _partner as BT_Person;
            if (partner == null)
                return;
            var kind = partner.GetSteuerlichesKind();
            if (kind == null)
                return;
            if (TAA == null)
                return;
            SetWertKindergeldberechtigter(_erfassungsfeldInfo, TAA, kind);
        }

        public static void SetWertKindergeldberechtigter(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_TAA _taa, BT_SteuerlichesKind _stkind)
        {
            // _stkind.Zuordnung == null wenn Kind, das vorher die Vtn als Kigeldberechtigter hatte gelöscht wird und 
            // dafür das Kind ausgewählt wird

            // dasselbe kann auch beim Löschen vorkommen, wenn vorher der Kindergeldberechtigte die Vtn ist

            string kindergeldberechtigterText = _erfassungsfeldInfo.WertText();
            if (kindergeldberechtigterText == null)
                return;

            // "Zulagenberechtigter" ties the entitled person to the policyholder. Any other text
            // creates a new person unless the child already has a separate one.
            if (kindergeldberechtigterText == "Zulagenberechtigter")
            {
                // When the child currently points to a separate person, that partner is deleted
                // before the link is moved, so no unlinked partner remains. When it already points
                // to the policyholder, nothing is deleted.
                if (_stkind.Zuordnung != null && _stkind.Zuordnung.PartnerID != _taa.Versicherungsnehmer.PartnerID)
                {
                    _taa.LoeschePartner(_stkind.Zuordnung.PartnerID);
                }
                else if (_stkind.Zuordnung == null)
                {
                    _stkind.Zuordnung = new BT_SteuerlicheZuordnungKind();
                }

                // Zuordnung is non-null on every path that reaches this line, whether it existed
                // already or was just created.
                _stkind.Zuordnung.PartnerID = _taa.Versicherungsnehmer.PartnerID;
            }
            else // eigene Person erstellen
            {
                // An existing separate partner is kept, so picking a non-policyholder value again
                // does not pile up new persons. A link to the policyholder, or to a partner
                // missing from _taa, leads to a new person.
                if (_stkind.Zuordnung != null && _stkind.Zuordnung.PartnerID != _taa.Versicherungsnehmer.PartnerID
                    && _taa.GetPartner(_stkind.Zuordnung.PartnerID) != null)
                    return;

                // wir wissen leider nicht, welche Art es ist, die ausgewählt wurde; also erstmal eine Person anlegen
                var partner = _taa.NeuePersonErstellenUndHinzufuegen();

                // The whole Zuordnung object is replaced. When switching away from the
                // policyholder, the policyholder partner itself is left untouched.
                _stkind.Zuordnung = new BT_SteuerlicheZuordnungKind {PartnerID = partner.PartnerID};
            }
        }

        /// <summary>
        /// Runs only when the checkbox value is exactly false; a null WertBool does not match, so
        /// an unanswered field deletes nothing.
        /// </summary>
        public static void LoeschAuslaendischesEinkommen(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _person)
        {
            if (_erfassungsfeldInfo == null)
                return;

            if (_person == null)
                return;

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungsfeldInfo))
                return;


            if (_erfassungsfeldInfo.WertBool() == false)
            {
                BT_VorjahresGehalt vjg = GetVorjahresGehalt(_erfassungsfeldInfo.Schluessel, _person);

                if (vjg != null)
                {
                    // The found entry is removed from the VorjahresGehalt list of the first
                    // Einkommen that holds any foreign previous-year salary.
                    _person.Einkommen.FirstOrDefault(e => e.VorjahresGehalt.Any(
                        vg => vg.ArtID == BT_ST_GehaltArt.Auslaendisch)).VorjahresGehalt.Remove(vjg);
                }
            }
        }
    }
}
