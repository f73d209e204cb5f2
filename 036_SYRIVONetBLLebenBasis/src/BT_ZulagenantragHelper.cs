/*
 * Gathers values for the automatically generated allowance-application document from an
 * application (BT_TAA). The constructor that takes an application reads the policyholder once in
 * Initialisierung. It caches the responsible tax office, five kinds of prior-year income and the
 * policyholder's children, and the properties just return these cached values. The per-child
 * methods look up further partners in the same application, so they rely on that constructor
 * having run. The static methods work directly on an application or provider-change record and
 * keep no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Helferklasse für das automatisch generierte Dokument "Zulagenantrag" (vorher "Riester-/ Wohnungsbauförderung"). 
    /// Diese Klasse bietet Methoden an, die normale Abbildungen von DMs auf Zulagenantrag-Felder noch weiter abstrahieren und zusammengesetzte Werte bilden. 
    /// </summary>
    public class BT_ZulagenantragHelper
    {
        /// <summary>
        /// Application used later to resolve partner references by PartnerID; stays null with the
        /// parameterless constructor.
        /// </summary>
        private BT_TAA m_taa;
        private BT_Partner m_zustaendigesFinanzamt;

        /// <summary>
        /// Each holds the first prior-year income entry of one income kind, or null when the
        /// policyholder has none.
        /// </summary>
        private BT_VorjahresGehalt m_ersatzleistung;
        private BT_VorjahresGehalt m_eurente;
        private BT_VorjahresGehalt m_auslaendischeseinkommen;
        private BT_VorjahresGehalt m_landforstwirtschaft;
        private BT_VorjahresGehalt m_eurentelandwirt;

        private List<BT_Person> m_kinder;

        /// <summary>
        /// Leaves all fields null. ZustaendigesFinanzamt then returns an empty string, Kinder an
        /// empty list, and the per-child lookups null.
        /// </summary>
        public BT_ZulagenantragHelper()
        {
        }

        public BT_ZulagenantragHelper(BT_TAA _taa)
        {
            if (_taa != null)
            {
                Initialisierung(_taa);
            }
            else
            {
                // A missing application is logged and then thrown as a BT_Exception built by the
                // message factory, instead of producing an empty helper.
                var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception, null, "BT_ZulagenantragHelper benötigt BT_Antrag");
                var exc = new BT_Exception(meldung, null);

                Log4BT.Fehler(BT_LogBereich.BL, exc, "BT_ZulagenantragHelper benötigt BT_Antrag");

                throw exc;
            }
        }

        public string ZustaendigesFinanzamt
        {
            get
            {
                // An empty string instead of null lets the form field be filled directly.
                if (m_zustaendigesFinanzamt == null)
                {
                    return "";
                }
                return m_zustaendigesFinanzamt.Name;
            }
        }

        public BT_VorjahresGehalt Ersatzleistung
        {
            get { return m_ersatzleistung; }
        }

        public BT_VorjahresGehalt EuRente
        {
            get { return m_eurente; }
        }

        public BT_VorjahresGehalt AuslaendischesEinkommen
        {
            get { return m_auslaendischeseinkommen; }
        }

        public BT_VorjahresGehalt LandForstwirtschaft
        {
            get { return m_landforstwirtschaft; }
        }

        public BT_VorjahresGehalt EuRenteLandwirt
        {
            get { return m_eurentelandwirt; }
        }

        public List<BT_Person> Kinder
        {
            // When no children were read, each call returns a new empty list, so changes made to
            // it are not kept.
            get { return m_kinder ?? new List<BT_Person>(); }
        }

        private void Initialisierung(BT_TAA _taa)
        {
            m_taa = _taa;
            // Without a policyholder that is a person, nothing is read and all cached fields stay
            // null.
            BT_Person vn = (_taa).GetVersicherungsnehmerAlsPerson();

            if (vn != null)
            {
                if (vn.ZustaendigesFinanzamt != null)
                {
                    // The person holds only a reference to the tax office; the partner itself, and
                    // so its name, is looked up in the application.
                    m_zustaendigesFinanzamt = _taa.GetPartner(vn.ZustaendigesFinanzamt.PartnerID);
                }

                // Each income kind takes two steps: find the first income record that holds a
                // prior-year entry of that kind, then take the first matching entry from it. Later
                // records with the same kind are not considered.
                var ersatzleistungen = vn.Einkommen.Where(e => e.VorjahresGehalt.Any(vg => vg.ArtID == BT_ST_GehaltArt.Ersatzleistung)).FirstOrDefault();

                if (ersatzleistungen != null)
                {
                    m_ersatzleistung = ersatzleistungen.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == BT_ST_GehaltArt.Ersatzleistung);
                }

                var euRente = vn.Einkommen.Where(e => e.VorjahresGehalt.Any(vg => vg.ArtID == BT_ST_GehaltArt.EuRente)).FirstOrDefault();
              
                if (euRente != null)
                {
                    m_eurente = euRente.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == BT_ST_GehaltArt.EuRente);
                }

                var auslaeandischesEinkommen = vn.Einkommen.Where(e => e.VorjahresGehalt.Any(vg => vg.ArtID == BT_ST_GehaltArt.Auslaendisch)).FirstOrDefault();
                
                if (auslaeandischesEinkommen != null)
                {
                    m_auslaendischeseinkommen = auslaeandischesEinkommen.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == BT_ST_GehaltArt.Auslaendisch);
                }

                var landForstwirtschaft = vn.Einkommen.Where(e => e.VorjahresGehalt.Any(vg => vg.ArtID == BT_ST_GehaltArt.LandForstwirtschaft)).FirstOrDefault();
                
                if (landForstwirtschaft != null)
                {
                    m_landforstwirtschaft = landForstwirtschaft.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == BT_ST_GehaltArt.LandForstwirtschaft);
                }

                var euRenteLandwirt = vn.Einkommen.Where(e => e.VorjahresGehalt.Any(vg => vg.ArtID == BT_ST_GehaltArt.EuRenteLandwirt)).FirstOrDefault();
               
                if (euRenteLandwirt != null)
                {
                    m_eurentelandwirt = euRenteLandwirt.VorjahresGehalt.FirstOrDefault(vg => vg.ArtID == BT_ST_GehaltArt.EuRenteLandwirt);
                }

                // Only children that are persons are kept; other partner types returned for the
                // policyholder are dropped.
                m_kinder = (from p in (_taa).GetKinder(vn.PartnerID) where p is BT_Person select (BT_Person)p).ToList();
            }
        }

        public string GetZustaendigeFamilienkasse(BT_Person _kinder)
        {
            // Only the child's first tax-child record is used. _kinder must not be null, because
            // it is read before any check.
            BT_SteuerlichesKind steuerlichesKind = _kinder.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();

            // Returns null when the helper has no application, the child has no tax-child record
            // or no family-benefits office reference, or the referenced partner is not in the
            // application.
            if (m_taa != null && steuerlichesKind != null && steuerlichesKind.ZustaendigeFamilienkasse != null)
            {
                BT_Partner familienkasse = m_taa.GetPartner(steuerlichesKind.ZustaendigeFamilienkasse.PartnerID);
                if (familienkasse != null)
                {
                    return familienkasse.Name;
                }
            }
            return null;
        }

        public BT_Person GetKindergeldBerechtigte(BT_Person _kinder)
        {
            BT_SteuerlichesKind steuerlichesKind = _kinder.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();

            if (m_taa != null && steuerlichesKind != null && steuerlichesKind.Zuordnung != null)
            {
                // The "as" cast yields null when the referenced partner is not a person.
                return m_taa.GetPartner(steuerlichesKind.Zuordnung.PartnerID) as BT_Person;
            }
            return null;
        }

        #region AnbieterWechsel
        /// <summary>
        /// Gibt an, ob im Antrag ein AnbieterWechsel hinterlegt ist.
        /// </summary>
        public static bool HatAnbieterWechsel(BT_Antrag _antrag)
        {
            // True when the application carries at least one provider-change record, whatever its
            // content.
            return _antrag.ZusaetzlicheAntragsdaten.OfType<BT_AnbieterWechsel>().Any();
        }

        /// <summary>
        /// Gibt den Namen des alten Anbieters zurück.
        /// </summary>
        public static string GetNameDesAlternAnbieters(BT_AnbieterWechsel _anbieterwechsel)
        {
            if (_anbieterwechsel.VorNebenVersicherung != null)
            {
                if (_anbieterwechsel.VorNebenVersicherung.Versicherungsunternehmen != null)
                    return _anbieterwechsel.VorNebenVersicherung.Versicherungsunternehmen.Name;
            }
            return null;
        }

        /// <summary>
        /// Gibt die alte Vertragsnummer zurück.
        /// </summary>
        public static string GetAlteVertragsnummer(BT_AnbieterWechsel _anbieterwechsel)
        {
            if (_anbieterwechsel.VorNebenVersicherung != null)
            {
                // Only the first contract number of the previous insurance is considered; the
                // result is null when there is none.
                if (_anbieterwechsel.VorNebenVersicherung.Vertragsnummer.FirstOrDefault() != null)
                    return _anbieterwechsel.VorNebenVersicherung.Vertragsnummer.FirstOrDefault().Versicherungsscheinnummer;
            }
            return null;
        }

        /// <summary>
        /// Gibt an ob eine Kopie des Kündigungsschreibens beigelegt wurde.
        /// </summary>
        public static bool? HatKopieDesKuendigungsschreibens(BT_AnbieterWechsel _anbieterwechsel)
        {
            // Passed through unchanged, so null means the information was not given.
            return _anbieterwechsel.KopieDesKuendigungsschreibens;
        }
        #endregion
    }
}
