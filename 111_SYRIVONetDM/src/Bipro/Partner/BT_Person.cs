/*
 * Adds behaviour to the person: classification queries over occupation, marital status, sex and
 * nationality, income bookkeeping, tax and health-insurance accessors, and partner relationships.
 * Most queries read Berufstaetigkeit, Familienstand or Einkommenssteuer and return false or null
 * when the nested object is absent. Setters create the nested object on demand, often only when a
 * non-null value is written. Income access goes through AbfrageEinkommenObjekte, which picks the
 * entry for a year or the year-less default entry and may merge or relabel current-year entries as
 * a side effect. Analysis data, tax-relevant child data and risk checks live in
 * ZusaetzlichePartnerdaten and are found by their type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    public partial class BT_Person : BT_Partner
    {
        #region public Nullable<DateTime> Betriebsaustritt
        /// <summary>
        /// Reads the leaving date from the occupation extension only when Berufstaetigkeit exists
        /// and its Erweiterung is a BT_BerufstaetigkeitErweiterung. Any other extension type yields
        /// null.
        /// </summary>
        [XmlIgnore]
        public Nullable<DateTime> Betriebsaustritt
        {
            get
            {
                if (this.Berufstaetigkeit != null)
                {
                    if (this.Berufstaetigkeit.Erweiterung is SYRIVO.Net.DM.Zendelio.Partner.BT_BerufstaetigkeitErweiterung)
                    {
                        SYRIVO.Net.DM.Zendelio.Partner.BT_BerufstaetigkeitErweiterung berufstaetigkeitErweiterung = Berufstaetigkeit.Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_BerufstaetigkeitErweiterung;
                        return berufstaetigkeitErweiterung.Betriebsaustritt_DateTime;
                    }
                }
                return null;
            }

            set
            {
                // Only a non-null value creates a missing occupation object and extension; null
                // never builds structure. If Erweiterung already holds another type, it is left
                // alone and the value is dropped, whether setting or clearing.
                if (value.HasValue)
                {
                    if (this.Berufstaetigkeit == null)
                        this.Berufstaetigkeit = new BT_Berufstaetigkeit();
                    if (this.Berufstaetigkeit.Erweiterung == null)
                        this.Berufstaetigkeit.Erweiterung = new BT_BerufstaetigkeitErweiterung();
                }

                if (this.Berufstaetigkeit != null && this.Berufstaetigkeit.Erweiterung is BT_BerufstaetigkeitErweiterung)
                {
                    var berufstaetigkeitErweiterung = this.Berufstaetigkeit.Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_BerufstaetigkeitErweiterung;
                    berufstaetigkeitErweiterung.Betriebsaustritt_DateTime = value;
                }    
            }
        }
        #endregion

        #region IstNichtErwerbstaetig()
        public bool IstNichtErwerbstaetig()
        {
            // True only for the position code UnbeschaeftigerNicht_14. A missing occupation object
            // or position gives false.
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstBeamter()
        /// <summary>
        /// Broad civil-servant test: candidates, civil servants, police officers and the soldier or
        /// federal-police code all count. BeamterAufProbe_60 is not in this list, so
        /// IstBeamterAufProbe can be true while this returns false.
        /// </summary>
        public bool IstBeamter()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && (Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstStellungImBerufBeamter()
        /// <summary>
        /// Only the plain Beamter_03 code counts; candidates, police officers and soldiers give
        /// false here, unlike in IstBeamter.
        /// </summary>
        public bool IstStellungImBerufBeamter()
        {
           
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstOeffentlicherDienst()
        /// <summary>
        /// Public-sector employee code only. IstAngestellt and IstAngestellter also count this
        /// code.
        /// </summary>
        public bool IstOeffentlicherDienst()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstPolizist()
        /// <summary>
        /// Single extended code Polizist_51, which is also one of the four codes in IstBeamter.
        /// </summary>
        public bool IstPolizist()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstAnwaerter()
        /// <summary>
        /// Candidate code Beamtenanwaerter_20 only, also counted by IstBeamter.
        /// </summary>
        public bool IstAnwaerter()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstBeamterAufProbe()
        /// <summary>
        /// Extended code BeamterAufProbe_60, which no other civil-servant check in this class
        /// includes.
        /// </summary>
        public bool IstBeamterAufProbe()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.BeamterAufProbe_60)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstAkademiker()
        /// <summary>
        /// Decided from the position code Akademiker_59, not from the education data in Ausbildung.
        /// </summary>
        public bool IstAkademiker()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Akademiker_59)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSoldatBgsBundespolizist()
        /// <summary>
        /// Extended code SoldatBgsBundespolizist_52, also part of IstBeamter; IstSoldat uses
        /// occupation keys instead.
        /// </summary>
        public bool IstSoldatBgsBundespolizist()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstZeitsoldat()
        /// <summary>
        /// Position-code test; IstZeitsoldatAnalyse checks the free-text occupation instead.
        /// </summary>
        public bool IstZeitsoldat()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Zeitsoldat_58)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstZeitsoldatAnalyse()
        /// <summary>
        /// Looks at the free-text Beruf, not the position code, and needs an exact, case-sensitive
        /// match with "Zeitsoldat".
        /// </summary>
        public bool IstZeitsoldatAnalyse()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.Beruf == "Zeitsoldat")
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSoldat()
        /// <summary>
        /// Decided only by the occupation key: exactly three fixed Berufsschluessel strings count,
        /// compared as exact strings. The position code is not consulted, so a person with
        /// SoldatBgsBundespolizist_52 and another key gives false.
        /// </summary>
        public bool IstSoldat()
        {
            if (Berufstaetigkeit != null
                    && (Berufstaetigkeit.Berufsschluessel == "801160"
                    || Berufstaetigkeit.Berufsschluessel == "801182"
                    || Berufstaetigkeit.Berufsschluessel == "801183"))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstAngestellt()
        /// <summary>
        /// Wider than IstAngestellter: workers and apprentices also count, besides salaried and
        /// public-sector employees.
        /// </summary>
        public bool IstAngestellt()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && (Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Arbeiter_02
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstAngestellter()
        /// <summary>
        /// Only salaried and public-sector employees; workers and apprentices are excluded, unlike
        /// in IstAngestellt.
        /// </summary>
        public bool IstAngestellter()
        {
               return Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && (Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23);
        }
        #endregion

        #region IstAzubi()
        /// <summary>
        /// Two independent sources count: the position code Auszubildender_17 or the status
        /// Berufsstatus.Auszubildender. Either one alone is enough.
        /// </summary>
        public bool IstAzubi()
        {
            if(Berufstaetigkeit == null) return false;

            if (Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Auszubildender_17)
            {
                return true;
            }
            if (Berufstaetigkeit.Berufsstatus != null
                && Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Auszubildender)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSchueler()
        /// <summary>
        /// A pupil if Beruf equals the BT_PersonBeruf.BerufSchueler text or the position is
        /// Schueler_07; either match is enough.
        /// </summary>
        public bool IstSchueler()
        {
            if (Berufstaetigkeit != null
                && (Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufSchueler
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Schueler_07))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstHausfrau()
        /// <summary>
        /// Case-sensitive prefix match, so any Beruf text starting with "Hausfrau" counts, but a
        /// lower-case "hausfrau" does not.
        /// </summary>
        public bool IstHausfrau()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.Beruf != null
                && Berufstaetigkeit.Beruf.StartsWith("Hausfrau"))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstBerufSchueler()
        /// <summary>
        /// Text match only; unlike IstSchueler, the position code is ignored.
        /// </summary>
        public bool IstBerufSchueler()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufSchueler)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstLehramtsStudent()
        /// <summary>
        /// Only the extended code Lehramtsstudent_55, which IstStudent does not include.
        /// </summary>
        public bool IstLehramtsStudent()
        {
            if (this.Berufstaetigkeit != null && this.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstStudent()
        /// <summary>
        /// Three ways count: Beruf equal to BT_PersonBeruf.BerufStudentSchuelerBu, Beruf starting
        /// with that text, or position Student_16.
        /// </summary>
        public bool IstStudent()
        {
            if (Berufstaetigkeit != null
                && (Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufStudentSchuelerBu
                    || Berufstaetigkeit.Beruf != null && Berufstaetigkeit.Beruf.StartsWith(BT_PersonBeruf.BerufStudentSchuelerBu)
                    || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Student_16))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstBerufStudentSchuelerBu()
        /// <summary>
        /// Exact text match only, so a Beruf that merely starts with that text counts for
        /// IstStudent but not here.
        /// </summary>
        public bool IstBerufStudentSchuelerBu()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufStudentSchuelerBu)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSchuelerStudent()
        /// <summary>
        /// Combines the broad checks, so either the text or the position code is enough.
        /// </summary>
        public bool IstSchuelerStudent()
        {
            if (IstSchueler()
            || IstStudent())
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstBerufSchuelerStudentSchuelerBu()
        /// <summary>
        /// Combines the text-only checks, so position codes are ignored.
        /// </summary>
        public bool IstBerufSchuelerStudentSchuelerBu()
        {
            if (IstBerufSchueler()
                || IstBerufStudentSchuelerBu())
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSelbststaendig()
        /// <summary>
        /// Five self-employed codes count: freelancer, freelance contributor, self-employed, and
        /// the two extended codes for self-employed with statutory pension obligation or with a
        /// professional pension scheme.
        /// </summary>
        public bool IstSelbststaendig()
        {
            if (Berufstaetigkeit == null) return false;

            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05
                   || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12
                   || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04
                   || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53
                   || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54;
        }
        #endregion

        #region IstFreiberufler
        /// <summary>
        /// Subset of IstSelbststaendig: only the two freelance codes count.
        /// </summary>
        public bool IstFreiberufler()
        {
            if (Berufstaetigkeit == null) return false;

            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05
                   || Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12;
        }
        #endregion

        #region IstAusgeschiedener()
        /// <summary>
        /// Reads Berufsstatus, not the position code.
        /// </summary>
        public bool IstAusgeschiedener()
        {
            if (Berufstaetigkeit != null)
            {
                if (this.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Ausgeschiedener)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region IstAltersrentner()
        /// <summary>
        /// Reads Berufsstatus, so it can disagree with IstRentner, which reads StellungImBeruf.
        /// </summary>
        public bool IstAltersrentner()
        {
            if (Berufstaetigkeit != null)
            {
                if (this.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Altersrentner)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region IstBeherrschenderGgf()
        /// <summary>
        /// True only for StellungImBetrieb Beherrschend; a null StellungImBetrieb compares unequal
        /// and gives false.
        /// </summary>
        public bool IstBeherrschenderGgf()
        {
            if (Berufstaetigkeit == null)
                return false;
            if (this.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Beherrschend)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
        #endregion

        #region IstBavOrgan()
        /// <summary>
        /// Any of the three values Beherrschend, NichtBeherrschend and NichtBeteiligt counts; only
        /// a missing or other value gives false.
        /// </summary>
        public bool IstBavOrgan()
        {
            if (Berufstaetigkeit == null)
                return false;
            if (this.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Beherrschend
                || this.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeteiligt
                || this.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.NichtBeherrschend)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstSelbststaendigOhneGrvVersorgungswerk()
        /// <summary>
        /// The three basic self-employed codes; both extended codes, 53 and 54, are excluded.
        /// </summary>
        public bool IstSelbststaendigOhneGrvVersorgungswerk()
        {
            if (Berufstaetigkeit == null)
                return false;
            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ||
                   Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12 ||
                   Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04;
        }
        #endregion

        /// <summary>
        /// Differs from IstSelbststaendigOhneGrvVersorgungswerk only by also counting
        /// SelbststaendigVersorgungswerk_54; SelbststaendigGRVPflichtig_53 is excluded from both.
        /// </summary>
        public bool IstSelbststaendigOhneGrv()
        {
            if (Berufstaetigkeit == null)
                return false;
            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ||
                   Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12 ||
                   Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ||
                   Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54;
        }

        #region IstSelbststaendigGrvPflichtig()
        /// <summary>
        /// Only the extended code 53; together with IstSelbststaendigOhneGrv it covers all five
        /// codes of IstSelbststaendig.
        /// </summary>
        public bool IstSelbststaendigGrvPflichtig()
        {
            if (Berufstaetigkeit == null)
                return false;
            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53;
        }
        #endregion

        #region IstSelbststaendigVersorgungswerk()
        public bool IstSelbststaendigVersorgungswerk()
        {
            if (Berufstaetigkeit == null)
                return false;
            return Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54;
        }
        #endregion

        #region IstRentner()
        /// <summary>
        /// Position code RentnerPensionaer_06; HatStatusRentner reads Berufsstatus instead.
        /// </summary>
        public bool IstRentner()
        {
            if (Berufstaetigkeit != null
                && Berufstaetigkeit.StellungImBeruf != null
                && Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IstVerheiratet()
        public bool IstVerheiratet()
        {
            // In this lifted comparison a null Familienstand is just unequal, so each
            // marital-status check returns false when nothing is set.
            if (this.Familienstand == BT_ST_Familienstand.Verheiratet_2)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstVerheiratetInEingetragenerLebenspartnerschaft()
        /// <summary>
        /// True for marriage or registered partnership, the same pair of checks used in
        /// SetPartnerBeziehungAbhängigVomFamilienstand.
        /// </summary>
        public bool IstVerheiratetInEingetragenerLebenspartnerschaft()
        {
            return IstVerheiratet() || IstInEingetragenerLebenspartnerschaft();
        }
        #endregion

        #region IstInEingetragenerLebenspartnerschaft()
        public bool IstInEingetragenerLebenspartnerschaft()
        {
            if (this.Familienstand == BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstLedig()
        public bool IstLedig()
        {
            if (this.Familienstand == BT_ST_Familienstand.Ledig_1)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstVerwitwet()
        public bool IstVerwitwet()
        {
            if (this.Familienstand == BT_ST_Familienstand.Verwitwet_4)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstGeschieden()
        public bool IstGeschieden()
        {
            if (this.Familienstand == BT_ST_Familienstand.Geschieden_3)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstLedigVerwitwetGeschieden()
        /// <summary>
        /// GetrenntLebend_5 and Sonstiges_9 belong to neither group, so such a person is neither in
        /// this set nor in IstVerheiratetInEingetragenerLebenspartnerschaft.
        /// </summary>
        public bool IstLedigVerwitwetGeschieden()
        {
            return IstLedig() || IstVerwitwet() || IstGeschieden();
        }
        #endregion

        #region IstGetrenntLebend()
        public bool IstGetrenntLebend()
        {
            if (this.Familienstand == BT_ST_Familienstand.GetrenntLebend_5)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IstMännlich()
        /// <summary>
        /// Three-valued: null when no sex is stored, otherwise true only for Maennlich_1.
        /// IstWeiblich mirrors this, so both return false for any other stored enum value.
        /// </summary>
        public bool? IstMännlich()
        {
            if (this.Geschlecht != null)
            {
                return this.Geschlecht == BT_ST_Geschlecht.Maennlich_1;
            }
            return null;
        }
        #endregion

        #region IstWeiblich()
        public bool? IstWeiblich()
        {
            if (this.Geschlecht != null)
            {
                return this.Geschlecht == BT_ST_Geschlecht.Weiblich_2;
            }
            return null;
        }
        #endregion

        #region IstGesetzlichKrankenVersichert()
        /// <summary>
        /// Returns the stored flag as it is. Null means either no statutory insurance object or no
        /// flag set, and the caller cannot tell which.
        /// </summary>
        public bool? IstGesetzlichKrankenVersichert()
        {
            if (this.GesetzlicheKrankenversicherung != null
                && this.GesetzlicheKrankenversicherung.GesetzlichVersichert != null)
            {
                return this.GesetzlicheKrankenversicherung.GesetzlichVersichert.Value;
            }

            return null;
        }
        #endregion

        #region IstPrivatKrankenVersichert()
        /// <summary>
        /// Not read from own fields: looks up the analysis data in ZusaetzlichePartnerdaten and
        /// asks them for an existing private full health insurance contract. No analysis data gives
        /// false.
        /// </summary>
        public bool IstPrivatKrankenVersichert()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            return analyseDaten != null && analyseDaten.HatBestehendenPrivateKrankenVollVertrag();
        }
        #endregion

        #region IstMitarbeiter()
        /// <summary>
        /// Null when there is no occupation object, otherwise the VUMitarbeiter flag, which may
        /// itself be null.
        /// </summary>
        public bool? IstMitarbeiter()
        {
            if (this.Berufstaetigkeit == null)
                return null;
            return this.Berufstaetigkeit.VUMitarbeiter;
        }
        #endregion
    
        #region HatPrivatKrankenVersicherung()
        /// <summary>
        /// Checks differently from IstPrivatKrankenVersichert: true as soon as the
        /// existing-contract list holds any BT_PkvVertrag.
        /// </summary>
        public bool HatPrivatKrankenVersicherung()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            return analyseDaten != null && analyseDaten.BestehenderVertrag.OfType<BT_PkvVertrag>().Any();
        }
        #endregion

        #region HatPrivateVorversicherung()
        /// <summary>
        /// Only tests that the extension's private insurance object exists; reading it creates the
        /// person extension if none was there.
        /// </summary>
        public bool HatPrivateVorversicherung()
        {
            return this.PrivateKrankenversicherung != null;
        }
        #endregion

        #region HatFreieHeilfuersorge()
        public bool HatFreieHeilfuersorge()
        {
            // Versichert == true treats null the same as false.
            if (this.FreieHeilfuersorge != null && this.FreieHeilfuersorge.Versichert == true)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region HatPkvOhneBeitrag()
        /// <summary>
        /// Applies only when statutory insurance is explicitly false. Then it is true if no
        /// existing full private contract is found, or if both the base and the regular monthly
        /// premium are zero, negative or unset. Example: base null and monthly 0 both count as 0,
        /// giving true; a monthly premium of 350 gives false. A null GesetzlichVersichert gives
        /// false.
        /// </summary>
        public bool HatPkvOhneBeitrag()
        {
            if (GesetzlicheKrankenversicherung != null
                && GesetzlicheKrankenversicherung.GesetzlichVersichert == false)
            {
                BT_PkvVertrag bestehenderPkvVertrag = KrankenVollVersicherung();
                if (bestehenderPkvVertrag == null)
                    return true;

                if ((bestehenderPkvVertrag.MonatsBasisBeitragKV ?? 0) <= 0 &&
                    (bestehenderPkvVertrag.MonatsbeitragKV ?? 0) <= 0)
                    return true;
            }

            return false;
        }
        #endregion

        #region HatKrankenProdukt(BT_TAA _taa)
        /// <summary>
        /// Looks only at the first sales product of the application. Within it, only health
        /// products whose first insured person carries this PartnerID count, so products further
        /// down or listing this person later are not found; HoleKrankenProduktListe searches more
        /// widely.
        /// </summary>
        public bool HatKrankenProdukt(BT_TAA _taa)
        {
            if (_taa == null || _taa.Verkaufsprodukt == null)
            {
                return false;
            }
            BT_Verkaufsprodukt verkaufsprodukt = _taa.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null || verkaufsprodukt.Produkt == null)
            {
                return false;
            }
            foreach (BT_KrankenProdukt produkt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
            {
                if (produkt.VersichertePerson != null && produkt.VersichertePerson.Count > 0 && produkt.VersichertePerson[0].PartnerID == PartnerID)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region HoleKrankenProduktListe(BT_TAA _taa)
        /// <summary>
        /// Walks every sales product and keeps the health products whose insured person, resolved
        /// against the application's partner list by GetVersichertePerson, has this PartnerID.
        /// Order follows sales products, then products. Returns an empty list, never null, when the
        /// application or its sales-product list is missing.
        /// </summary>
        public IEnumerable<BT_KrankenProdukt> HoleKrankenProduktListe(BT_TAA _taa)
        {
            List<BT_KrankenProdukt> result = new List<BT_KrankenProdukt>();
            
            if (_taa == null || _taa.Verkaufsprodukt == null)
            {
                return result;
            }
            
            foreach (Tarifierung.BT_Verkaufsprodukt verkaufsprodukt in _taa.Verkaufsprodukt)
            {
                result.AddRange(
                    verkaufsprodukt.Produkt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt>()
                    .Where(produkt => produkt.GetVersichertePerson(_taa.Partnerliste()) != null 
                        && produkt.GetVersichertePerson(_taa.Partnerliste()).PartnerID == this.PartnerID)
                );
            }
            
            return result;
        }
        #endregion

        #region HoleKrankenProdukt(BT_TAA _taa)
        /// <summary>
        /// First match of the full list, or null if there is none.
        /// </summary>
        public BT_KrankenProdukt HoleKrankenProdukt(BT_TAA _taa)
        {
            return HoleKrankenProduktListe(_taa).FirstOrDefault();
        }
        #endregion  

        #region HatJahresBruttoeinkommen()
        /// <summary>
        /// True for a positive monthly or yearly gross in any income entry of any year; null
        /// amounts count as 0. HatEinkommen also considers net amounts.
        /// </summary>
        public bool HatJahresBruttoeinkommen()
        {
            return Einkommen.Any(eink =>
                (eink.Bruttomonatseinkommen ?? 0) > 0
                || (eink.Bruttojahreseinkommen ?? 0) > 0
            );
        }
        #endregion

        #region HatTeilzeit()
        /// <summary>
        /// Part-time is assumed as soon as the pay data carry a Teilzeitdaten object; its content
        /// is not inspected.
        /// </summary>
        public bool HatTeilzeit()
        {
            return this.Berufstaetigkeit != null
                && this.Berufstaetigkeit.Besoldungsdaten != null
                && this.Berufstaetigkeit.Besoldungsdaten.Teilzeitdaten != null;
        }
        #endregion

        #region KrankenVollVersicherung()
        /// <summary>
        /// First existing full private health contract from the analysis data, or null when there
        /// are no analysis data or no such contract. HatPkvOhneBeitrag depends on this.
        /// </summary>
        public BT_PkvVertrag KrankenVollVersicherung()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null)
                return analyseDaten.BestehendePrivateKrankenVollVertraege().FirstOrDefault();
            return null;
        }
        #endregion

        #region SetGesetzlichKrankenVersichert(Nullable<bool> _zalrorix)
        public void SetGesetzlichKrankenVersichert(Nullable<bool> _zalrorix)
        {
            // Only true creates the statutory insurance object; false or null is written only to
            // an existing one, and any value other than true also clears Pflichtig.
            if (_zalrorix == true && GesetzlicheKrankenversicherung == null)
                GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();

            if (GesetzlicheKrankenversicherung != null)
            {
                GesetzlicheKrankenversicherung.GesetzlichVersichert = _zalrorix;
                if (_zalrorix != true)
                {
                    GesetzlicheKrankenversicherung.Pflichtig = null;
                }
            }
            if (_zalrorix != true)
                return;

            // With true, existing full private contracts are removed from the analysis data, so
            // the person is not left with both kinds of full coverage. False or null leaves
            // private contracts untouched.
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null)
                analyseDaten.LoescheBestehendenPrivateKrankenVollVertrag();
        }
        #endregion

        #region SetPrivatKrankenVersichert(Nullable<decimal> _mtlKVBeitrag, Nullable<decimal> _mtlPflegeBeitrag, Nullable<decimal> _mtlKvBasisBeitrag)
        public void SetPrivatKrankenVersichert(Nullable<decimal> _mtlKVBeitrag = null, Nullable<decimal> _mtlPflegeBeitrag = null, Nullable<decimal> _mtlKvBasisBeitrag = null)
        {
            // Counterpart of SetGesetzlichKrankenVersichert: makes sure analysis data exist and
            // lets them record the full private coverage with the given premiums, any of which may
            // be null.
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten == null)
            {
                analyseDaten = new BT_AnalysePartnerDaten();
                this.ZusaetzlichePartnerdaten.Add(analyseDaten); // Hierdurch beinhaltet die Parternliste die analyseDaten
            }
            analyseDaten.SetPrivateKrankenVollVersicherung(_mtlKVBeitrag, _mtlPflegeBeitrag, _mtlKvBasisBeitrag);

            // A statutory flag that was set is switched to false, and Pflichtig and both
            // contribution rates are cleared. A statutory object whose flag is null is left
            // unchanged.
            if (this.GesetzlicheKrankenversicherung != null
                && this.GesetzlicheKrankenversicherung.GesetzlichVersichert != null)
            {
                this.GesetzlicheKrankenversicherung.GesetzlichVersichert = false;
                this.GesetzlicheKrankenversicherung.Pflichtig = null;
                this.GesetzlicheKrankenversicherung.Beitragssatz = null;
                this.GesetzlicheKrankenversicherung.BeitragssatzPflege = null;
            }
        }
        #endregion

        #region IstInvalidenversorgungErlaubt()
        /// <summary>
        /// Blocked only when Berufsstatus is invalidity, widow's or old-age pension; a missing
        /// status allows it.
        /// </summary>
        public bool IstInvalidenversorgungErlaubt()
        {
            Nullable<BT_ST_Berufsstatus> berufsstatus = GetBerufsstatus();
            if (berufsstatus == BT_ST_Berufsstatus.Invalidenrentner
                || berufsstatus == BT_ST_Berufsstatus.Witwenrentner
                || berufsstatus == BT_ST_Berufsstatus.Altersrentner)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region IstWitwenversorgungErlaubt()
        /// <summary>
        /// Only widow's pensioners are excluded; a missing status allows it.
        /// </summary>
        public bool IstWitwenversorgungErlaubt()
        {
            Nullable<BT_ST_Berufsstatus> berufsstatus = GetBerufsstatus();
            if (berufsstatus == BT_ST_Berufsstatus.Witwenrentner)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region GetAlterNachHeubeck(DateTime stichtag)
        /// <summary>
        /// Age on the key date shifted forward by six months, which rounds to the nearest whole
        /// year. Example with key date 31 December: born 1 March gives the age on 30 June of the
        /// next year, one more than the plain age; born 1 October gives the same as the plain age.
        /// Returns null without a birth date.
        /// </summary>
        public Nullable<int> GetAlterNachHeubeck(DateTime stichtag)
        {
            if (this.Geburtsdatum_DateTime == null)
            {
                return null;
            }
            else
            {
                // A key date before the birth date throws ArgumentException; the exception names
                // the parameter "bilanztag".
                if (stichtag < this.Geburtsdatum_DateTime)
                {
                    throw new ArgumentException("Der Bilanztag darf nicht vor dem Geburtsdatum liegen.", "bilanztag");
                }
            }
            DateTime bilanztag = stichtag.AddMonths(6);
            return this.Lebensalter(bilanztag);
        }
        #endregion

        #region IstNichtEUAuslaender()
        /// <summary>
        /// A missing nationality gives false here as well, so a person without Staatsangehoerigkeit
        /// is neither EU nor non-EU.
        /// </summary>
        public bool IstNichtEUAuslaender()
        {
            if (this.Staatsangehoerigkeit != null)
                return !this.IstEUAuslaender();
            else
                return false;
        }
        #endregion

        #region IstEUAuslaender()
        /// <summary>
        /// Germany is included, so this tests EU citizenship in general, German nationals included.
        /// The list holds 27 member codes; any other code gives false.
        /// </summary>
        public bool IstEUAuslaender()
        {
            if (this.Staatsangehoerigkeit != null
                && (this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Belgien_B
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Bulgarien_BG
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Daenemark_DK
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Deutschland_D
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Estland_EST
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Finnland_FIN
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Frankreich_F
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Griechenland_GR
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Irland_IRL
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Italien_I
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Kroatien_HR
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Lettland_LV
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Litauen_LT
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Luxemburg_L
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Malta_M
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Niederlande_NL
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Oesterreich_A
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Polen_PL
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Portugal_P
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Rumaenien_RO
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Schweden_S
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Slowakei_SK
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Slowenien_SLO
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Spanien_E
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Tschechien_CZ
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Ungarn_H
                    || this.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.Zypern_CY))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region InNeuemBundesland()
        /// <summary>
        /// Uses the workplace state from Berufstaetigkeit, not the residence address;
        /// IstNeuesBundesland decides which states count.
        /// </summary>
        public bool InNeuemBundesland()
        {
            if (this.Berufstaetigkeit != null)
            {
                if (this.Berufstaetigkeit.Bundesland.HasValue)
                    return IstNeuesBundesland(this.Berufstaetigkeit.Bundesland.Value);
            }
            return false;
        }
        #endregion

        #region GetEinkommenssteuerErweiterung
        /// <summary>
        /// Always returns an extension object. It creates the tax object if missing, and replaces
        /// Erweiterung with a new BT_EinkommenssteuerErweiterung when it is null or of another
        /// type, discarding that other object.
        /// </summary>
        public BT_EinkommenssteuerErweiterung GetEinkommenssteuerErweiterung()
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            if (!(Einkommenssteuer.Erweiterung is BT_EinkommenssteuerErweiterung))
                Einkommenssteuer.Erweiterung = new BT_EinkommenssteuerErweiterung();
            return Einkommenssteuer.Erweiterung as BT_EinkommenssteuerErweiterung;
        }
        #endregion

        #region GetBruttoMtlOhneVwl(int? jahr)
        /// <summary>
        /// Monthly gross of the entry that AbfrageEinkommenObjekte picks for the year, or of the
        /// default entry. The stored value excludes the employer VWL share, which
        /// GetBruttoMtlMitVwl adds on top.
        /// </summary>
        public Nullable<decimal> GetBruttoMtlOhneVwl(int? jahr = null)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
            if (ek != null)
            {
                return ek.Bruttomonatseinkommen;
            }

            return null;
        }
        #endregion

        #region GetBruttoMtlMitVwl(int? jahr)
        /// <summary>
        /// Adds the employer share of VermoegenswirksameLeistung when it is positive. Example: 3000
        /// stored with a share of 40 gives 3040; no VWL object or a share of 0 gives 3000. A stored
        /// gross of null gives null whatever the VWL.
        /// </summary>
        public Nullable<decimal> GetBruttoMtlMitVwl(int? jahr = null)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
            if (ek != null)
            {
                decimal? brutto = ek.Bruttomonatseinkommen;
                if (brutto == null)
                    return null;
                if (ek.VermoegenswirksameLeistung != null &&
                    (ek.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0) > 0)
                {
                    brutto = brutto.GetValueOrDefault() + ek.VermoegenswirksameLeistung.Arbeitgeberanteil.GetValueOrDefault();
                }
                return brutto;
            }

            return null;
        }
        #endregion
        
        #region SetBruttoMtlOhneVwl(decimal? bruttoOhneVwl, int? jahr)
        /// <summary>
        /// Null clears the value on the picked entry but never removes the entry. A value creates
        /// an entry tagged with the given year if none was found.
        /// </summary>
        public void SetBruttoMtlOhneVwl(decimal? bruttoOhneVwl, int? jahr = null)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
            if(bruttoOhneVwl == null)
            {
                if (ek != null)
                {
                    ek.Bruttomonatseinkommen = null;
                }
            }
            else
            {
                if (ek == null)
                {
                    ek = new BT_Einkommen {Jahr = jahr};
                    this.Einkommen.Add(ek);
                }
                ek.Bruttomonatseinkommen = bruttoOhneVwl;
            }
        }
        #endregion
        
        #region SetBruttoMtlMitVwl(decimal? bruttoMitVwl, int? jahr)
        /// <summary>
        /// Inverse of GetBruttoMtlMitVwl: the employer VWL share is subtracted before storing.
        /// </summary>
        public void SetBruttoMtlMitVwl(decimal? bruttoMitVwl, int? jahr = null)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();

            // Only a non-null value creates a missing entry; null with no entry does nothing.
            if (bruttoMitVwl != null && ek == null)
            {
                ek = new BT_Einkommen {Jahr = jahr};
                this.Einkommen.Add(ek);
            }

            if (ek == null)
                return;

            if (bruttoMitVwl == null)
            {
                ek.Bruttomonatseinkommen = null;
                return;
            }
                
            if (ek.VermoegenswirksameLeistung == null
                || (ek.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0) == 0)
            {
                ek.Bruttomonatseinkommen = bruttoMitVwl;
                return;
            }
                
            // Example: input 3040 with a share of 40 stores 3000. A share of 50 with input 30
            // exceeds the input, so the stored gross falls through to null below.
            if (ek.VermoegenswirksameLeistung.Arbeitgeberanteil <= bruttoMitVwl)
            {
                ek.Bruttomonatseinkommen = bruttoMitVwl - ek.VermoegenswirksameLeistung.Arbeitgeberanteil;
                return;
            }

            ek.Bruttomonatseinkommen = null;
        }
        #endregion

        #region GetBruttoAnno(Nullable<int> _jahr)
        /// <summary>
        /// Yearly gross of the entry picked for the year, with fallback to the default entry.
        /// </summary>
        public Nullable<decimal> GetBruttoAnno(Nullable<int> _jahr = null)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, true).FirstOrDefault();
            
            if (ek != null)
            {
                return ek.Bruttojahreseinkommen;
            }

            return null;
        }
        #endregion

        #region GetNettoAnno()
        /// <summary>
        /// Reads the first income entry whatever its year, unlike the gross getters, which go
        /// through AbfrageEinkommenObjekte.
        /// </summary>
        public Nullable<decimal> GetNettoAnno()
        {
            if (this.Einkommen.Any())
            {
                return this.Einkommen.FirstOrDefault().Nettojahreseinkommen;
            }
            return null;
        }
        #endregion         

        #region GetNettoMtl()
        /// <summary>
        /// Also reads the first entry whatever its year.
        /// </summary>
        public Nullable<decimal> GetNettoMtl()
        {
            if (this.Einkommen.Any())
            {
                return this.Einkommen.FirstOrDefault().Nettomonatseinkommen;
            }
            return null;
        }
        #endregion

        #region AbfrageEinkommenObjekte(Nullable<int> jahr, bool defaultVerwenden)
        /// <summary>
        /// Chooses which income entries stand for a year; entries with Jahr null are the default.
        /// With a year, it returns the entries of that year, else the defaults when
        /// defaultVerwenden is set, else an empty sequence. Without a year, it returns the single
        /// entry if there is only one, otherwise the defaults. The results are lazy Where sequences
        /// over Einkommen, and callers mostly take FirstOrDefault.
        /// </summary>
        public IEnumerable<BT_Einkommen> AbfrageEinkommenObjekte(Nullable<int> jahr = null, bool defaultVerwenden = true)
        {
            // The current year counts as "no year" while no entry carries a year at all. Example:
            // a single entry with Jahr null and jahr set to this year falls through to the default
            // branch instead of finding nothing.
            if (jahr == DateTime.Today.Year)
            {
                if (!Einkommen.Any(eink => eink.Jahr != null))
                    jahr = null;
            }
            
            if (jahr != null)
            {
                var passendesEinkommen = Einkommen.Where(eink => eink.Jahr == jahr);
                                                    
                // Without defaultVerwenden, an empty match is returned as it is. This lets the
                // OhneDefault setters create a new year-tagged entry instead of overwriting the
                // default.
                if (passendesEinkommen.Any() || !defaultVerwenden)
                    return passendesEinkommen;

                return Einkommen.Where(eink => eink.Jahr == null);
            }
            // A single entry is returned whatever its Jahr, even when it is tagged with another
            // year.
            if (Einkommen.Count == 1)
                return Einkommen;
           
            IEnumerable<BT_Einkommen> defaultEink = Einkommen.Where(eink => eink.Jahr == null);
            int diesesJahr = DateTime.Today.Year;
            List<BT_Einkommen> diesesJahrEinkommen = Einkommen.Where(eink => eink.Jahr == diesesJahr).ToList();

            // Side effect of a lookup without a year: current-year entries are folded into the
            // default. If a default exists, each current-year entry is removed, and only its
            // yearly gross is carried over, and only into an empty default field; the other
            // amounts of the removed entry are lost. If no default exists, the current-year
            // entries lose their year and become the defaults.
            if (diesesJahrEinkommen.Any())
            {
                if (defaultEink.Any())
                {
                    foreach (BT_Einkommen ek in diesesJahrEinkommen)
                    {
                        // Removing inside the loop works because the loop walks the ToList copy,
                        // not Einkommen. Example: default {Jahr null, gross null} plus {this year,
                        // gross 50000} becomes one entry {Jahr null, gross 50000}.
                        Einkommen.Remove(ek);
                        if (!defaultEink.First().Bruttojahreseinkommen.HasValue)
                        {
                            if (ek.Bruttojahreseinkommen.HasValue)
                            {
                                defaultEink.First().Bruttojahreseinkommen = ek.Bruttojahreseinkommen;
                            }
                        }
                    }
                }
                else
                {
                    foreach (BT_Einkommen ek in diesesJahrEinkommen)
                    {
                        ek.Jahr = null;
                    }
                }
            }

            return Einkommen.Where(eink => eink.Jahr == null);
        }
        #endregion

        #region SetNettoMtl(decimal? _netto)
        public void SetNettoMtl(decimal? _netto)
        {
             // Writes to the first entry whatever its year. Null creates no entry but still clears
             // the value on an existing first entry.
             if(_netto != null && !this.Einkommen.Any())
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            if(this.Einkommen.Any())
            {
                this.Einkommen.FirstOrDefault().Nettomonatseinkommen = _netto;
            }
        }
        #endregion

        #region SummeNettoeinkommen(BT_ST_Zahlungsweise _zw)
        /// <summary>
        /// Sums over all income entries of every year, skipping null amounts: monthly net for
        /// Monatlich_8, yearly net for Jaehrlich_1. Every other payment mode returns 0. Example:
        /// two entries with monthly net 2000 and null give 2000.
        /// </summary>
        public decimal SummeNettoeinkommen(BT_ST_Zahlungsweise _zw)
        {
            decimal wert = 0;
            switch (_zw)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                case BT_ST_Zahlungsweise.Monatlich_8:
                    foreach (BT_Einkommen ek in this.Einkommen)
                    {
                        if (_zw == BT_ST_Zahlungsweise.Monatlich_8
                            && ek.Nettomonatseinkommen != null)
                        {
                            wert += ek.Nettomonatseinkommen.Value;
                        }
                        else if (_zw == BT_ST_Zahlungsweise.Jaehrlich_1
                            && ek.Nettojahreseinkommen != null)
                        {
                            wert += ek.Nettojahreseinkommen.Value;
                        }
                    }
                    return wert;
                default:
                    break;
            }
            return 0;
        }
        #endregion

        #region MonatlicheEinnahmen()
        /// <summary>
        /// Monthly net plus monthly child benefit, summed over all entries; e.g. 2000 net and 250
        /// Kindergeld give 2250.
        /// </summary>
        public decimal MonatlicheEinnahmen()
        {
            decimal wert = 0;
            foreach (BT_Einkommen ek in this.Einkommen)
            {
                if (ek.Nettomonatseinkommen != null)
                {
                    wert += ek.Nettomonatseinkommen.Value;
                }
                if (ek.KindergeldProMonat != null)
                {
                    wert += ek.KindergeldProMonat.Value;
                }
            }
            return wert;
        }
        #endregion

        #region NamensString(bool _mitTitel)
        /// <summary>
        /// Builds "Titel Vorname Name" with first and last name trimmed; the title appears only
        /// when _mitTitel is set and the title is not blank. Namenszusatz3 is appended directly
        /// after the surname with no separator. Example: "Dr.", "V", "N" gives "Dr. V N" followed
        /// by Namenszusatz3. With a first name but no surname, the result ends with a space.
        /// </summary>
        public override string NamensString(bool _mitTitel)
        {
            StringBuilder sb = new StringBuilder();

            // The non-short-circuit & evaluates both operands; for booleans the result equals that
            // of &&.
            if (!string.IsNullOrWhiteSpace(this.Titel) & _mitTitel)
            {
                string titelLocal = this.Titel.Trim();
                sb.Append(titelLocal);
                sb.Append(" ");
            }

            if (!string.IsNullOrEmpty(this.Vorname))
            {
                string vornameLocal = this.Vorname.Trim();
                sb.Append(vornameLocal);
                sb.Append(" ");
            }
           
            if (!string.IsNullOrEmpty(this.Name))
            {
                string nachnameLocal = this.Name.Trim();
                sb.Append(nachnameLocal);
                sb.Append(Namenszusatz3);
            }            
                       
            return sb.ToString();
        }
        #endregion

        #region NamensString(bool _mitTitel, bool _nachnameanfangen)
        /// <summary>
        /// Surname-first form "Titel Name, Vorname". Example: "Dr.", "V", "N" gives "Dr. N", then
        /// Namenszusatz3, then ", V". Without a title and a surname, the result starts with ", ".
        /// </summary>
        public override string NamensString(bool _mitTitel, bool _nachnameanfangen)
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(this.Titel) & _mitTitel)
            {
                string titelLocal = this.Titel.Trim();
                sb.Append(titelLocal);
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(this.Name))
            {
                string nachnameLocal = this.Name.Trim();
                sb.Append(nachnameLocal);
                sb.Append(Namenszusatz3);
            }

            if (!string.IsNullOrEmpty(this.Vorname))
            {
                string vornameLocal = this.Vorname.Trim();
                sb.Append(", ");
                sb.Append(vornameLocal);
            }

            return sb.ToString();
        }
        #endregion

        #region SetGeschlechtUndAnrede(BT_ST_Geschlecht _geschlecht)
        /// <summary>
        /// Sets the enum and passes its name, such as "Maennlich_1", to SetAnrede in the base part.
        /// </summary>
        public void SetGeschlechtUndAnrede(BT_ST_Geschlecht _geschlecht)
        {
            this.Geschlecht = _geschlecht;
            SetAnrede(_geschlecht.ToString());
        }
        #endregion

        #region SetGeschlechtUndAnrede( string _geschlecht )
        /// <summary>
        /// The same text goes to both SetGeschlecht and SetAnrede, so both must be able to read it.
        /// </summary>
        public void SetGeschlechtUndAnrede(string _geschlecht)
        {
            SetGeschlecht(_geschlecht);
            SetAnrede(_geschlecht);
        }
        #endregion    

        #region SetGeschlecht(string _geschlecht)
        /// <summary>
        /// Setzt das Geschlecht der Person auf die Übergebene Bedeutung.
        /// Dabei sind groß- und Kleinschreibung egal, das erste, übergebene 
        /// Zeichen muss einen der Buchstaben m/w (bzw. M/W) enthalten.
        /// </summary>
        /// <param name="_geschlecht">Muss mit m/w (bzw. M/W) beginnen.</param>
        public void SetGeschlecht(string _geschlecht)
        {
            // An exact enum name such as "Weiblich_2" is parsed first; only otherwise does the
            // first character decide. Any text that matches none of the rules leaves the current
            // value unchanged instead of clearing it.
            if (string.IsNullOrEmpty(_geschlecht))
            {
                this.Geschlecht = null;
            }
            else
                if (System.Enum.GetNames(typeof(BT_ST_Geschlecht)).Contains(_geschlecht))
            {
                this.Geschlecht = (BT_ST_Geschlecht)Enum.Parse(typeof(BT_ST_Geschlecht), _geschlecht);
            }
            else if (_geschlecht[0] == 'm' || _geschlecht[0] == 'M')
            {
                this.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            }
            else if (_geschlecht[0] == 'w' || _geschlecht[0] == 'W')
            {
                this.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
            }
        }
        #endregion

        #region SetGeburtsdatum(string _geburtsdatum)
        /// <summary>
        /// Setzt das Geburtsdatum auf den übergebenen Wert.
        /// Es kann sich sowohl um ein Datum im Format jjjj-MM-tt handeln,
        /// oder um das Format tt.MM.jjjj.
        /// </summary>
        /// <param name="_geburtsdatum"></param>
        public void SetGeburtsdatum(string _geburtsdatum)
        {
            // Null or empty clears the date, unlike the Geburtsdatum string property, which
            // ignores null. Parsing uses DateTime.TryParse with the current culture and no format
            // check, so both documented formats work only as far as that culture accepts them. A
            // string that cannot be parsed throws.
            if (string.IsNullOrEmpty(_geburtsdatum))
            {
                this.Geburtsdatum_DateTime = null;
                return;
            }

            DateTime datum;
            if (DateTime.TryParse(_geburtsdatum, out datum))
            {
                this.Geburtsdatum_DateTime = datum;
                return;
            }

            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

        }
        #endregion    

        #region SetBestehenderVertrag(BT_BestehenderVertrag _vertr)
        public void SetBestehenderVertrag(BT_BestehenderVertrag _vertr)
        {
            // Adds the contract to the first BT_AnalysePartnerDaten found; the loop returns after
            // its first pass. If there is none, a new analysis data object is appended and
            // receives the contract. Duplicates are not checked.
            if (this.ZusaetzlichePartnerdaten == null)
                this.ZusaetzlichePartnerdaten = new BT_List<BT_ZusaetzlichePartnerdaten>();
            foreach (BT_AnalysePartnerDaten part in this.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>())
            {
                part.BestehenderVertrag.Add(_vertr);
                return;
            }
            this.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
            (this.ZusaetzlichePartnerdaten.Last<BT_ZusaetzlichePartnerdaten>() as BT_AnalysePartnerDaten).BestehenderVertrag.Add(_vertr);
        }
        #endregion
    
        #region SetFamilienstand(string _familienstand)
        /// <summary>
        /// Setzt den Familienstand auf die übergebene Bedeutung.
        /// </summary>
        /// <param name="_familienstand">muss enthalten:
        /// "ledig
        /// verheiratet, 
        /// geschieden,
        /// verwitwet,
        /// getrennt oder lebend."
        /// Auch möglich sind die entsprechenden BT_EnumNamen
        /// also "Ledig_1" für Ledig etc.
        /// Im Zweifel wird > Sonstiges < gesetzt.
        /// </param>
        public void SetFamilienstand(string _familienstand)
        {
            // Checks run in order: blank gives null, then an exact enum name, then case-sensitive
            // substrings. Order matters: "verheiratet, getrennt lebend" gives Verheiratet_2, and
            // "lebend" alone gives GetrenntLebend_5. "Ledig" with a capital L falls through to
            // Sonstiges_9, and EingetrageneLebensgemeinschaft_7 is reached only through its enum
            // name.
            if (string.IsNullOrWhiteSpace(_familienstand))
            {
                this.Familienstand = null;
            }
            else
                if (System.Enum.GetNames(typeof(BT_ST_Familienstand)).Contains(_familienstand))
            {
                this.Familienstand = (BT_ST_Familienstand)Enum.Parse(typeof(BT_ST_Familienstand), _familienstand);
            }
            else if (_familienstand.Contains("ledig"))
            {
                this.Familienstand = BT_ST_Familienstand.Ledig_1;
            }
            else if (_familienstand.Contains("verheiratet"))
            {
                this.Familienstand = BT_ST_Familienstand.Verheiratet_2;
            }
            else if (_familienstand.Contains("geschieden") || _familienstand.Contains("gesch."))
            {
                this.Familienstand = BT_ST_Familienstand.Geschieden_3;
            }
            else if (_familienstand.Contains("verwitwet") || _familienstand.Contains("verw."))
            {
                this.Familienstand = BT_ST_Familienstand.Verwitwet_4;
            }
            else if (_familienstand.Contains("getrennt") || _familienstand.Contains("lebend"))
            {
                this.Familienstand = BT_ST_Familienstand.GetrenntLebend_5;
            }
            else
            {
                this.Familienstand = BT_ST_Familienstand.Sonstiges_9;
            }
        }
        #endregion

        #region SetVerheiratet(ref BT_Person ehepartner, BT_List<BT_Partner> partnerListe)
        /// <summary>
        /// Links both persons as spouses in both directions and removes a registered-partner link
        /// between the same two, so only one of the two kinds remains. Through the ref parameter, a
        /// null partner is replaced by a newly created person, which the caller then receives.
        /// </summary>
        public void SetVerheiratet(ref BT_Person ehepartner, BT_List<BT_Partner> partnerListe)
        {
            this.SetPartnerBeziehung(ref ehepartner, BT_EnumPartnerbeziehungBasis.Ehepartner_01, partnerListe);
            this.LoeschePartnerBeziehung(ehepartner, BT_EnumPartnerbeziehungBasis.Lebenspartner_02);
        }
        #endregion

        #region SetEingetrageneLebenspartnerschaft(ref BT_Person lebenspartner, BT_List<BT_Partner> partnerListe)
        /// <summary>
        /// Mirror of SetVerheiratet: sets a registered-partner link and removes a spouse link
        /// between the same two persons.
        /// </summary>
        public void SetEingetrageneLebenspartnerschaft(ref BT_Person lebenspartner, BT_List<BT_Partner> partnerListe)
        {
            this.SetPartnerBeziehung(ref lebenspartner, BT_EnumPartnerbeziehungBasis.Lebenspartner_02, partnerListe);
            this.LoeschePartnerBeziehung(lebenspartner, BT_EnumPartnerbeziehungBasis.Ehepartner_01);
        }
        #endregion

        #region SetPartnerBeziehung(ref BT_Person partner, BT_EnumPartnerbeziehungBasis beziehung, BT_List<BT_Partner> partnerListe)
        /// <summary>
        /// Keeps at most one relation of the given kind on each side. Any such relation to a
        /// different partner is removed first, then one to this partner is added if missing, so a
        /// second call creates no duplicate. Both persons are added to partnerListe when their
        /// PartnerID is not yet in it.
        /// </summary>
        private void SetPartnerBeziehung(ref BT_Person partner, BT_EnumPartnerbeziehungBasis beziehung, BT_List<BT_Partner> partnerListe)
        {
            if (partner == null)
            {
                // A missing partner becomes a new person whose PartnerID is a fresh GUID string
                // and who has no other data.
                partner = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
            }
            // Beziehung für den Hauptpartner (this) setzen
            BT_Partnerbeziehung bezThis = new BT_Partnerbeziehung { Art = beziehung, PartnerID = partner.PartnerID };
            // Example: this person has a spouse link to X and is now married to Y. The link to X
            // is dropped here, but X's own link back to this person is not touched.
            Partnerbeziehung.RemoveAll(x => x.Art == bezThis.Art && x.PartnerID != bezThis.PartnerID);
            if (!Partnerbeziehung.Any(x => x.Art == bezThis.Art && x.PartnerID == bezThis.PartnerID))
            {
                // Hauptpartner bekommt Beziehung zum anderen
                Partnerbeziehung.Add(new BT_Partnerbeziehung { Art = beziehung, PartnerID = partner.PartnerID });
            }
            // Beziehung für den anderen Partner (partner) setzen
            BT_Partnerbeziehung bezPartner = new BT_Partnerbeziehung { Art = beziehung, PartnerID = PartnerID };
            partner.Partnerbeziehung.RemoveAll(x => x.Art == bezPartner.Art && x.PartnerID != bezPartner.PartnerID);
            if (!partner.Partnerbeziehung.Any(x => x.Art == bezPartner.Art && x.PartnerID == bezPartner.PartnerID))
            {
                partner.Partnerbeziehung.Add(new BT_Partnerbeziehung { Art = beziehung, PartnerID = PartnerID });
            }

            if (!partnerListe.Any(x => x.PartnerID == PartnerID))
            {
                partnerListe.Add(this);
            }

            // The ID is copied into a local because a ref parameter cannot be captured in a
            // lambda.
            string idDesPartners = partner.PartnerID;
            if (!partnerListe.Any(x => x.PartnerID == idDesPartners))
            {
                partnerListe.Add(partner);
            }
        }
        #endregion

        #region LoeschePartnerBeziehung(BT_Person partner, BT_EnumPartnerbeziehungBasis beziehung)
        private void LoeschePartnerBeziehung(BT_Person partner, BT_EnumPartnerbeziehungBasis beziehung)
        {
            // Removes the given kind of relation between the two persons in both directions;
            // relations to third persons stay.
            if (partner == null)
            {
                return;
            }

            this.Partnerbeziehung.RemoveAll(x => x.Art == beziehung && x.PartnerID == partner.PartnerID);
            partner.Partnerbeziehung.RemoveAll(x => x.Art == beziehung && x.PartnerID == PartnerID);
        }
        #endregion

        #region SetEinkommenBruttoJahr(Nullable<decimal> _einkommen, Nullable<int> _jahr)
        /// <summary>
        /// Default variant: a year without a tagged entry writes to the year-less default entry.
        /// </summary>
        public void SetEinkommenBruttoJahr(Nullable<decimal> _einkommen, Nullable<int> _jahr = null)
        {
            this.SetEinkommenBruttoJahr(_einkommen, _jahr, true);
        }
     #endregion

        #region SetEinkommenBruttoJahrOhneDefault(Nullable<decimal> _einkommen, Nullable<int> _jahr)
        /// <summary>
        /// Variant without default: a year without a tagged entry gets its own new entry instead of
        /// overwriting the default.
        /// </summary>
        public void SetEinkommenBruttoJahrOhneDefault(Nullable<decimal> _einkommen, Nullable<int> _jahr)
        {
            this.SetEinkommenBruttoJahr(_einkommen, _jahr, false);
        }         
        #endregion
          

        #region SetEinkommenBruttoJahr(Nullable<decimal> _einkommen, Nullable<int> _jahr, bool _defaultVerwenden)
        public void SetEinkommenBruttoJahr(Nullable<decimal> _einkommen, Nullable<int> _jahr, bool _defaultVerwenden)
        {
            // A null income clears the value of an existing entry but never creates one.
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, _defaultVerwenden).FirstOrDefault();

            if (ek == null && _einkommen != null)
            {
                ek = new BT_Einkommen { Jahr = _jahr };
                this.Einkommen.Add(ek);
            }
            if (ek != null)
            {
                ek.Bruttojahreseinkommen = _einkommen;
            }
        }
        #endregion

        #region SetAktuellesEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        /// <summary>
        /// The year is taken from the insurance start: a start in year Y stores for Y here, and the
        /// Vorjahr and Vorvorjahr variants below use Y-1 and Y-2. Without a start date nothing is
        /// stored.
        /// </summary>
        public void SetAktuellesEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenBruttoJahrOhneDefault(_einkommen, _versicherungsbeginn.Value.Year);
            }
        }
        #endregion

        #region GetAktuellesEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        /// <summary>
        /// Reads without the default fallback, so a year with no tagged entry usually gives null
        /// even when the default entry holds a value.
        /// </summary>
        public Nullable<decimal> GetAktuellesEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenBruttoJahrOhneDefault(_versicherungsbeginn.Value.Year);
        }
        #endregion      

        #region SetVorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        public void SetVorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenBruttoJahrOhneDefault(_einkommen, _versicherungsbeginn.Value.Year - 1);
            }
        }
        #endregion

        #region GetVorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        public Nullable<decimal> GetVorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenBruttoJahrOhneDefault(_versicherungsbeginn.Value.Year - 1);
        }
        #endregion      

        #region SetVorvorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        public void SetVorvorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenBruttoJahrOhneDefault(_einkommen, _versicherungsbeginn.Value.Year - 2);
            }
        }
        #endregion

        #region GetVorvorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        public Nullable<decimal> GetVorvorjahresEinkommenBruttoJahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenBruttoJahrOhneDefault(_versicherungsbeginn.Value.Year - 2);
        }
        #endregion        

        #region GetEinkommenBruttoJahr(int _jahr)
        public Nullable<decimal> GetEinkommenBruttoJahr(int _jahr)
        {
            return GetEinkommenBruttoJahr(_jahr, true);
        }
        #endregion

        #region GetEinkommenBruttoJahrOhneDefault(int _jahr)
        /// <summary>
        /// No fallback to the year-less entry, except through AbfrageEinkommenObjekte's
        /// current-year rule. For the current year, while no entry carries a year, the default
        /// entry is returned after all.
        /// </summary>
        public Nullable<decimal> GetEinkommenBruttoJahrOhneDefault(int _jahr)
        {
            return GetEinkommenBruttoJahr(_jahr, false);
        }
        #endregion

        #region GetEinkommenBruttoJahr(int _jahr, bool _defaultVerwenden)
        public Nullable<decimal> GetEinkommenBruttoJahr(int _jahr, bool _defaultVerwenden)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, _defaultVerwenden).FirstOrDefault();
            if (ek != null)
            {
                return ek.Bruttojahreseinkommen;
            }

            return null;
        }
        #endregion

        #region GetNettoEinkommenLaufendesJahr(Nullable<DateTime> _versicherungsbeginn)
        /// <summary>
        /// The net getters and setters mirror the gross ones, with the same year offsets from the
        /// insurance start and no default fallback.
        /// </summary>
        public Nullable<decimal> GetNettoEinkommenLaufendesJahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year);
        }
        #endregion

        #region SetAktuellesEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        public void SetAktuellesEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year, _einkommen);
            }
        }
        #endregion

        #region GetNettoEinkommenVorjahr(Nullable<DateTime> _versicherungsbeginn)
        public Nullable<decimal> GetNettoEinkommenVorjahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year - 1);
        }
        #endregion

        #region SetVorjahresEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        public void SetVorjahresEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year - 1, _einkommen);
            }
        }
        #endregion

        #region GetNettoEinkommenVorVorjahr(Nullable<DateTime> _versicherungsbeginn)
        public Nullable<decimal> GetNettoEinkommenVorVorjahr(Nullable<DateTime> _versicherungsbeginn)
        {
            if (_versicherungsbeginn == null)
            {
                return null;
            }
            return GetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year - 2);
        }
        #endregion

        #region SetVorVorjahresEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        public void SetVorVorjahresEinkommenNettoJahr(Nullable<DateTime> _versicherungsbeginn, Nullable<decimal> _einkommen)
        {
            if (_versicherungsbeginn != null)
            {
                SetEinkommenNettoJahrOhneDefault(_versicherungsbeginn.Value.Year - 2, _einkommen);
            }
        }
        #endregion      

        #region SetEinkommenNettoJahr(int _jahr, Nullable<decimal> _einkommen)
        public void SetEinkommenNettoJahr(int _jahr, Nullable<decimal> _einkommen)
        {
            this.SetEinkommenNettoJahr(_jahr, _einkommen, true);
        }
        #endregion
        #region SetEinkommenNettoJahrOhneDefault(int _jahr, Nullable<decimal> _einkommen)
        public void SetEinkommenNettoJahrOhneDefault(int _jahr, Nullable<decimal> _einkommen)
        {
            this.SetEinkommenNettoJahr(_jahr, _einkommen, false);
        }
        #endregion

        #region SetEinkommenNettoJahr(int _jahr, Nullable<decimal> _einkommen, bool _defaultVerwenden)
        public void SetEinkommenNettoJahr(int _jahr, Nullable<decimal> _einkommen, bool _defaultVerwenden)
        {
            // A null value with no matching entry returns early, so nothing is created.
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, _defaultVerwenden).FirstOrDefault();
            if (ek == null)
            {
                if (_einkommen == null)
                    return;
                ek = new BT_Einkommen { Jahr = _jahr };
                this.Einkommen.Add(ek);
            }
            // Caps the value at 9999999999.99, e.g. 12000000000 is stored as 9999999999.99; null
            // passes unchanged because the lifted comparison is false.
            if (_einkommen > 9999999999.99m )
            {
                _einkommen = 9999999999.99m;
            }     
            ek.Nettojahreseinkommen = _einkommen;
            // A stored value marks the entry as Kundeneingabe. Clearing removes that mark only
            // when the monthly net is also empty and the mark was Kundeneingabe, so marks from
            // other sources stay.
            if (ek.Nettojahreseinkommen != null)
            {
                ek.NettoBerechnungsArt = BT_ST_NaeherungErfassung.Kundeneingabe;
            }
            else if (
                ek.Nettojahreseinkommen == null
                && ek.Nettomonatseinkommen == null
                && ek.NettoBerechnungsArt == BT_ST_NaeherungErfassung.Kundeneingabe)
            {
                ek.NettoBerechnungsArt = null;
            }
        }
        #endregion

        #region GetEinkommenNettoJahr(int _jahr)
        public Nullable<decimal> GetEinkommenNettoJahr(int _jahr)
        {
            return GetEinkommenNettoJahr(_jahr, true);
        }
        #endregion
        #region GetEinkommenNettoJahrOhneDefault(int _jahr)
        public Nullable<decimal> GetEinkommenNettoJahrOhneDefault(int _jahr)
        {
            return GetEinkommenNettoJahr(_jahr, false);
        }
        #endregion
        #region GetEinkommenNettoJahr(int _jahr, bool _defaultVerwenden)
        public Nullable<decimal> GetEinkommenNettoJahr(int _jahr, bool _defaultVerwenden)
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, _defaultVerwenden).FirstOrDefault();
            if (ek != null)
            {
                return ek.Nettojahreseinkommen;
            }

            return null;
        }
        #endregion

        #region SetEinkommenBruttoMonat(Nullable<decimal> _einkommen)
        public void SetEinkommenBruttoMonat(Nullable<decimal> _einkommen)
        {
            // Makes sure at least one entry exists, then writes to the default entry chosen by
            // AbfrageEinkommenObjekte(null).
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            var defaultEinkommen = this.AbfrageEinkommenObjekte(null, true).FirstOrDefault();
            if (defaultEinkommen != null)
            {
                defaultEinkommen.Bruttomonatseinkommen = _einkommen;
            }
            else
            {
                // Reached when several entries exist and none has no year or the current year; the
                // last entry then gets the value.
                this.Einkommen.Last().Bruttomonatseinkommen = _einkommen;
            }
        }
        #endregion
        #region SetEinkommenBruttoMonat(Nullable<decimal> _einkommen, Nullable<int> _jahr)
        public void SetEinkommenBruttoMonat(Nullable<decimal> _einkommen, Nullable<int> _jahr)
        {
            // Year-aware variant: a null value creates no entry, and a value creates one tagged
            // with the year if none is found.
            BT_Einkommen ek = AbfrageEinkommenObjekte(_jahr, true).FirstOrDefault();

            if (ek == null && _einkommen != null)
            {
                ek = new BT_Einkommen { Jahr = _jahr };
                this.Einkommen.Add(ek);
            }
            if (ek != null)
            {
                ek.Bruttomonatseinkommen = _einkommen;
            }
        }
        #endregion

        #region SetEinkommenNettoMonat(Nullable<decimal> _einkommen)
        /// <summary>
        /// Writes to the last entry, whereas SetEinkommenNettoJahr(decimal?) and SetAnzahlGehaelter
        /// write to the first. With several entries, these can end up on different entries.
        /// </summary>
        public void SetEinkommenNettoMonat(Nullable<decimal> _einkommen)
        {
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            this.Einkommen.Last().Nettomonatseinkommen = _einkommen;
        }
        #endregion

        #region SetEinkommenNettoJahr(Nullable<decimal> _einkommen)
        public void SetEinkommenNettoJahr(Nullable<decimal> _einkommen)
        {
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            this.Einkommen.First().Nettojahreseinkommen = _einkommen;
        }
        #endregion

        #region SetAnzahlGehaelter(Nullable<decimal> _anzahlGehaelter)
        public void SetAnzahlGehaelter(Nullable<decimal> _anzahlGehaelter)
        {
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            this.Einkommen.First().AnzahlGehaelterProJahr = _anzahlGehaelter;
        }
        #endregion

        #region SetZusatzEinkuenfteJahr(Nullable<decimal> _zusatzEinkuenfteJahr)
        /// <summary>
        /// Writes to the last entry; GetZusatzEinkuenfteJahr reads through AbfrageEinkommenObjekte
        /// and may pick another entry when several exist.
        /// </summary>
        public void SetZusatzEinkuenfteJahr(Nullable<decimal> _zusatzEinkuenfteJahr)
        {
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            this.Einkommen.Last().ZusaetzlicheJaehrlicheEinkuenfte = _zusatzEinkuenfteJahr;
        }
        #endregion


        #region SetAbfindung(Nullable<decimal> _abfindung)
        /// <summary>
        /// Creates an entry even for null and writes to the first entry whatever its year.
        /// </summary>
        public void SetAbfindung(decimal? _abfindung)
        {
            if (this.Einkommen.Count < 1)
            {
                this.Einkommen.Add(new BT_Einkommen());
            }
            this.Einkommen.First().Abfindung = _abfindung;
        }
        #endregion

        #region GetAbfindung()
        /// <summary>
        /// Returns 0 both for no entries and for an unset value, so absence and zero look the same.
        /// </summary>
        public decimal GetAbfindung()
        {
            var erstesEinkommen = this.Einkommen.FirstOrDefault();
            if (erstesEinkommen != null)
            {
                return erstesEinkommen.Abfindung ?? 0;
            }
            return 0;
        }
        #endregion

        #region SetPartnerBeziehungAbhängigVomFamilienstand(BT_Person _personPartner)
        /// <summary>
        /// Only converts existing spouse or partner links between the two persons; it never adds
        /// one. A registered partnership turns both links into Lebenspartner_02 and a marriage
        /// turns them into Ehepartner_01. Any other marital status leaves the links as they are.
        /// </summary>
        public void SetPartnerBeziehungAbhängigVomFamilienstand(BT_Person _personPartner)
        {
            if (_personPartner == null)
            {
                return;
            }

            BT_EnumPartnerbeziehungBasis beziehung = BT_EnumPartnerbeziehungBasis.Ehepartner_01;

            if (this.IstVerheiratet() || this.IstInEingetragenerLebenspartnerschaft())
            {
                if (this.IstInEingetragenerLebenspartnerschaft())
                {
                    beziehung = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
                }
                var bez1 = this.Partnerbeziehung.FirstOrDefault(_bez => _bez.PartnerID == _personPartner.PartnerID
                    && (_bez.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01 || _bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02)
                );
                if (bez1 != null)
                {
                    bez1.Art = beziehung;
                }
                var bez2 = _personPartner.Partnerbeziehung.FirstOrDefault(_bez => _bez.PartnerID == this.PartnerID
                    && (_bez.Art == BT_EnumPartnerbeziehungBasis.Ehepartner_01 || _bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02)
                );
                if (bez2 != null)
                {
                    bez2.Art = beziehung;
                }
            }
        }
        #endregion

        #region GetKirchensteuer()
        /// <summary>
        /// Three outcomes: null when there are no church-tax data or no obligation flag; 0 when the
        /// flag is false, or true with no rate set; otherwise the stored rate.
        /// </summary>
        public Nullable<decimal> GetKirchensteuer()
        {
            if (this.Einkommenssteuer != null
                && this.Einkommenssteuer.Kirchensteuer != null)
            {
                if (this.Einkommenssteuer.Kirchensteuer.Kirchensteuer != null)
                {
                    if (this.Einkommenssteuer.Kirchensteuer.Kirchensteuer.Value)
                    {
                        if (this.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null)
                        {
                            return this.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz;
                        }
                    }
                    return 0;
                }
            }
            return null;
        }
        #endregion

        #region IstKirchensteuerpflichtig()
        /// <summary>
        /// Null when the tax or church-tax object is missing; otherwise the stored flag, which may
        /// itself be null.
        /// </summary>
        public Nullable<bool> IstKirchensteuerpflichtig()
        {
            if (this.Einkommenssteuer != null
                && this.Einkommenssteuer.Kirchensteuer != null)
            {
                return this.Einkommenssteuer.Kirchensteuer.Kirchensteuer;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region GetZalrorixZusatzBeitragProzent()
        /// <summary>
        /// Returns the monthly additional contribution unless its unit is the currency unit. A null
        /// unit also passes, so a value without a unit is returned too.
        /// </summary>
        public Nullable<decimal> GetZalrorixZusatzBeitragProzent()
        {
            if (GesetzlicheKrankenversicherung == null 
                || GesetzlicheKrankenversicherung.ZusatzBeitragEinheit == BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20)
                return null;

            return GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag;
        }
        #endregion

        #region SetKirchensteuerPflicht(Nullable<bool> _kirchensteuerpflichtig)
        /// <summary>
        /// Creates the tax and church-tax objects on demand, even when null is passed.
        /// </summary>
        public void SetKirchensteuerPflicht(Nullable<bool> _kirchensteuerpflichtig)
        {
            if (Einkommenssteuer == null)
            {
                Einkommenssteuer = new BT_Einkommenssteuer();
            }
            if (Einkommenssteuer.Kirchensteuer == null)
            {
                Einkommenssteuer.Kirchensteuer = new BT_Kirchensteuer();
            }

            Einkommenssteuer.Kirchensteuer.Kirchensteuer = _kirchensteuerpflichtig;
        }
        #endregion

        #region SetZalrorixZusatzBeitragProzent(Nullable<decimal> _zusatzBeitragProzentsatz)
        /// <summary>
        /// A value is always stored together with unit Prozent_10, and null clears value and unit
        /// together, which keeps the pair consistent for the getter above.
        /// </summary>
        public void SetZalrorixZusatzBeitragProzent(Nullable<decimal> _zusatzBeitragProzentsatz)
        {
            if (_zusatzBeitragProzentsatz != null 
                && GesetzlicheKrankenversicherung == null)
                GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();

            if (GesetzlicheKrankenversicherung != null)
            {
                if (_zusatzBeitragProzentsatz != null)
                {
                    GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = _zusatzBeitragProzentsatz;
                    GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = BT_ST_Berechnungseinheit.Prozent_10;
                }
                else
                {
                    GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = null;
                    GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = null;
                }
            }
        }
        #endregion

        #region SetKirchensteuersatz(Nullable<decimal> _kirchensteuersatz)
        /// <summary>
        /// Creates the tax and church-tax objects on demand, even when null is passed.
        /// </summary>
        public void SetKirchensteuersatz(Nullable<decimal> _kirchensteuersatz)
        {
            if (Einkommenssteuer == null)
            {
                Einkommenssteuer = new BT_Einkommenssteuer();
            }
            if (Einkommenssteuer.Kirchensteuer == null)
            {
                Einkommenssteuer.Kirchensteuer = new BT_Kirchensteuer();
            }
            Einkommenssteuer.Kirchensteuer.Kirchensteuersatz = _kirchensteuersatz;
        }
        #endregion

        #region SetBeruf(string _beruf)
        /// <summary>
        /// Null or empty clears Beruf without creating objects. A text containing the exact marker
        /// "(mindestens 90% Schreibtischtätigkeit)" also sets the activity split to 90 non-physical
        /// and 10 physical. Other texts leave an existing split untouched.
        /// </summary>
        public void SetBeruf(string _beruf)
        {
            int prozentNichtKoerperlichTaetig = 90;
            int prozentKoerperlichTaetig = 10;

            if (string.IsNullOrEmpty(_beruf))
            {
                if (Berufstaetigkeit == null)
                    return;

                Berufstaetigkeit.Beruf = null;
                return;
            }

            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();

            Berufstaetigkeit.Beruf = _beruf;

            if (_beruf.Contains("(mindestens 90% Schreibtischtätigkeit)"))
            {
                SetNichtKoerperlichTaetig(prozentNichtKoerperlichTaetig);
                SetKoerperlichTaetig(prozentKoerperlichTaetig);
            }
        }
        #endregion      

        #region GetBeruf()
        public string GetBeruf()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.Beruf;
            return null;
        }
        #endregion      

        #region SetKVBeruf(string _beruf)
        /// <summary>
        /// Same as SetBeruf for the health-insurance occupation, but clearing it also clears the
        /// general Beruf through SetBeruf(null). Setting it does not touch Beruf.
        /// </summary>
        public void SetKVBeruf(string _beruf)
        {
            int prozentNichtKoerperlichTaetig = 90;
            int prozentKoerperlichTaetig = 10;

            if (string.IsNullOrEmpty(_beruf))
            {
                if (Berufstaetigkeit == null)
                    return;

                Berufstaetigkeit.KVBeruf = null;

                SetBeruf(null);

                return;
            }

            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();

            Berufstaetigkeit.KVBeruf = _beruf;
            if (_beruf.Contains("(mindestens 90% Schreibtischtätigkeit)"))
            {
                SetNichtKoerperlichTaetig(prozentNichtKoerperlichTaetig);
                SetKoerperlichTaetig(prozentKoerperlichTaetig);
            }
        }
        #endregion      

        #region GetKVBeruf()
        public string GetKVBeruf()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.KVBeruf;
            return null;
        }
        #endregion      

        #region GetBerufsstatus()
        /// <summary>
        /// Null when there is no occupation object; every status-based check below reads through
        /// this.
        /// </summary>
        public Nullable<BT_ST_Berufsstatus> GetBerufsstatus()
        {
            if (this.Berufstaetigkeit != null)
            {
                return this.Berufstaetigkeit.Berufsstatus;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region HatStatusRentner()
        /// <summary>
        /// True for any of the three pension statuses; IstRentner reads the position code instead.
        /// </summary>
        public bool HatStatusRentner()
        {
            Nullable<BT_ST_Berufsstatus> berufsstatus = GetBerufsstatus();
            if (berufsstatus == BT_ST_Berufsstatus.Altersrentner
                || berufsstatus == BT_ST_Berufsstatus.Invalidenrentner
                || berufsstatus == BT_ST_Berufsstatus.Witwenrentner)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IstInvalidenrentner()
        public bool IstInvalidenrentner()
        {
            Nullable<BT_ST_Berufsstatus> berufsstatus = GetBerufsstatus();
            if (berufsstatus == BT_ST_Berufsstatus.Invalidenrentner)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IstWitwenrentner()
        public bool IstWitwenrentner()
        {
            Nullable<BT_ST_Berufsstatus> berufsstatus = GetBerufsstatus();
            if (berufsstatus == BT_ST_Berufsstatus.Witwenrentner)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region SetStellungImBeruf(string _stellungImBeruf)
        /// <summary>
        /// Empty text clears the position without creating objects; otherwise the text is parsed by
        /// BT_Berufstaetigkeit.SetStellungImBeruf.
        /// </summary>
        public void SetStellungImBeruf(string _stellungImBeruf)
        {
            if (string.IsNullOrEmpty(_stellungImBeruf))
            {
                if (Berufstaetigkeit == null)
                    return;
                Berufstaetigkeit.StellungImBeruf = null;
                return;
            }
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();

            Berufstaetigkeit.SetStellungImBeruf(_stellungImBeruf);
        }
        #endregion

        #region SetStellungImBeruf(BT_EnumStellungImBerufBasis _stellungEnum)
        public void SetStellungImBeruf(BT_EnumStellungImBerufBasis _stellungEnum)
        {
            // Null clears only an existing position; it creates no occupation object.
            if (Berufstaetigkeit == null && _stellungEnum != null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();
            if (Berufstaetigkeit != null)
                Berufstaetigkeit.StellungImBeruf = _stellungEnum;
        }
        #endregion

        #region SetBerufsstatus(Nullable<BT_ST_Berufsstatus> _berufsstatus)
        public void SetBerufsstatus(Nullable<BT_ST_Berufsstatus> _berufsstatus)
        {
            // Null clears only an existing status; it creates no occupation object.
            if (Berufstaetigkeit == null && _berufsstatus != null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();
            if (Berufstaetigkeit != null)
                Berufstaetigkeit.Berufsstatus = _berufsstatus;
        }                   
        #endregion      

        #region GetBerufsstand()
        /// <summary>
        /// Returns the position's Wert converted to text, or null when the occupation or position
        /// is missing.
        /// </summary>
        public string GetBerufsstand()
        {
            if (this.Berufstaetigkeit != null)
            {
                if (this.Berufstaetigkeit.StellungImBeruf != null)
                {
                    return this.Berufstaetigkeit.StellungImBeruf.Wert.ToString();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion      

        #region SetBerufsschluessel(string _berufsSchluessel)
        public void SetBerufsschluessel(string _berufsSchluessel)
        {
            // Creates the occupation object even when null is passed.
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();

            Berufstaetigkeit.Berufsschluessel = _berufsSchluessel;
        }
        #endregion      

        #region GetBerufsschluessel()
        public string GetBerufsschluessel()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.Berufsschluessel;
            return null;
        }
        #endregion      

        #region SetKVBerufsschluessel(string _kvBerufsschluessel)
        public void SetKVBerufsschluessel(string _kvBerufsschluessel)
        {
            // Creates the occupation object even when null is passed, like SetBerufsschluessel.
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();

            Berufstaetigkeit.KVBerufsschluessel = _kvBerufsschluessel;
        }
        #endregion      

        #region GetKVBerufsschluessel()
        public string GetKVBerufsschluessel()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.KVBerufsschluessel;
            return null;
        }
        #endregion      

        #region SetBerufeklausel(string _berufeKlausel)
        public void SetBerufeklausel(string _berufeKlausel)
        {
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();
            Berufstaetigkeit.Berufeklausel = _berufeKlausel;
        }
        #endregion

        #region SetBundesland(string _bundesland)
        /// <summary>
        /// Empty text never creates an occupation object; it only forwards null to an existing one.
        /// </summary>
        public void SetBundesland(string _bundesland)
        {
            if (!string.IsNullOrEmpty(_bundesland))
            {
                if (Berufstaetigkeit == null)
                    Berufstaetigkeit = new BT_Berufstaetigkeit();
                Berufstaetigkeit.SetBundesland(_bundesland);
            }
            else
            {
                if (Berufstaetigkeit != null)
                    Berufstaetigkeit.SetBundesland(null);
            }
        }
        #endregion          

        #region SetKoerperlichTaetig(Nullable<decimal> _anteilKoerperlichTaetig)
        public void SetKoerperlichTaetig(Nullable<decimal> _anteilKoerperlichTaetig)
        {
            // Creates the occupation object on demand; SetBeruf and SetKVBeruf call this with 10.
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();
            Berufstaetigkeit.KoerperlichTaetig = _anteilKoerperlichTaetig;
        }
        #endregion

        #region GetKoerperlichTaetig()
        public Nullable<decimal> GetKoerperlichTaetig()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.KoerperlichTaetig;
            return null;
        }
        #endregion      

        #region SetNichtKoerperlichTaetig(Nullable<decimal> _anteilNichtKoerperlichTaetig)
        public void SetNichtKoerperlichTaetig(Nullable<decimal> _anteilNichtKoerperlichTaetig)
        {
            // Creates the occupation object on demand; SetBeruf and SetKVBeruf call this with 90.
            if (Berufstaetigkeit == null)
                Berufstaetigkeit = new BT_Berufstaetigkeit();
            Berufstaetigkeit.NichtKoerperlichTaetig = _anteilNichtKoerperlichTaetig;
        }
        #endregion      

        #region GetNichtKoerperlichTaetig()
        public Nullable<decimal> GetNichtKoerperlichTaetig()
        {
            if (this.Berufstaetigkeit != null)
                return this.Berufstaetigkeit.NichtKoerperlichTaetig;
            return null;
        }
        #endregion      

        #region SetKrankenkasse(string _krankenkasse)
        /// <summary>
        /// Creates the statutory insurance object even when null is passed.
        /// </summary>
        public void SetKrankenkasse(string _krankenkasse)
        {
            if (GesetzlicheKrankenversicherung == null)
                GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
            GesetzlicheKrankenversicherung.ZalrorixName = _krankenkasse;
        }
        #endregion      

        #region SetGrvVersorgungswerkBeitragJahr(Nullable<decimal> _beitragGrvVersorgungswerkJahr)
        public void SetGrvVersorgungswerkBeitragJahr(Nullable<decimal> _beitragGrvVersorgungswerkJahr)
        {
            // Creates the tax object even for null.
            if (this.Einkommenssteuer == null)
            {
                this.Einkommenssteuer = new BT_Einkommenssteuer();
            }
            // Positive values are rounded to two places with Math.Round's default banker's
            // rounding, e.g. 1234.565 gives 1234.56 and 1234.575 gives 1234.58. Zero, negative and
            // null values are stored unrounded.
            if (_beitragGrvVersorgungswerkJahr != null
                && _beitragGrvVersorgungswerkJahr > 0)
            {
                _beitragGrvVersorgungswerkJahr = Math.Round(_beitragGrvVersorgungswerkJahr.Value, 2);
                this.Einkommenssteuer.GrvVersorgungswerkBeitragJahr = _beitragGrvVersorgungswerkJahr;
            }
            else
            {
                this.Einkommenssteuer.GrvVersorgungswerkBeitragJahr = _beitragGrvVersorgungswerkJahr;
            }
        }
        #endregion

        #region SetBeitragSteuerwirksamJahr(Nullable<decimal> _beitragSteuerwirksamImJahr)
        /// <summary>
        /// The amount is stored negated as Freibetrag, e.g. 1200 becomes -1200, and
        /// GetBeitragSteuerwirksamJahr negates it back. Null clears Freibetrag and creates nothing.
        /// </summary>
        public void SetBeitragSteuerwirksamJahr(Nullable<decimal> _beitragSteuerwirksamImJahr)
        {
            if (this.Einkommenssteuer == null && _beitragSteuerwirksamImJahr != null)
            {
                this.Einkommenssteuer = new BT_Einkommenssteuer();
            }
            if (this.Einkommenssteuer != null)
            {
                if (_beitragSteuerwirksamImJahr != null)
                {
                    this.Einkommenssteuer.Freibetrag = -_beitragSteuerwirksamImJahr.Value;
                }
                else
                {
                    this.Einkommenssteuer.Freibetrag = null;
                }
            }
        }
        #endregion      

        #region SetLvBeitraegeJahr(Nullable<decimal> _lvBeitraegeJahr)
        /// <summary>
        /// Creates the tax object even for null; GetLvBeitragJahr reads the value back.
        /// </summary>
        public void SetLvBeitraegeJahr(Nullable<decimal> _lvBeitraegeJahr)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.LVBeitragJahr = _lvBeitraegeJahr;
        }
        #endregion      

        #region SetSonstigjalveNexAufwendungen(Nullable<decimal> _sonstigjalveNexJahr)
        public void SetSonstigjalveNexAufwendungen(Nullable<decimal> _sonstigjalveNexJahr)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.SonstigjalveNexJahr = _sonstigjalveNexJahr;
        }
        #endregion          

        #region HatEinkommen()
        /// <summary>
        /// True for any entry of any year with a positive gross or net amount, monthly or yearly;
        /// null counts as 0.
        /// </summary>
        public bool HatEinkommen()
        {
            if (Einkommen.Count == 0)
                return false;
            return Einkommen.Any(_ek =>
                (_ek.Bruttomonatseinkommen ?? 0) > 0
                || (_ek.Nettomonatseinkommen ?? 0) > 0
                || (_ek.Bruttojahreseinkommen ?? 0) > 0
                || (_ek.Nettojahreseinkommen ?? 0) > 0);
        }
        #endregion

        #region SetKindergeldEnde( Nullable<System.DateTime> _kinderGeldEnde )
        public void SetKindergeldEnde(Nullable<System.DateTime> _kinderGeldEnde)
        {
            // The tax-relevant child data come from GetSteuerlichesKind. Only a non-null date
            // creates a new BT_SteuerlichesKind and adds it to ZusaetzlichePartnerdaten; null only
            // clears the date on an existing one.
            BT_SteuerlichesKind steuerKind = GetSteuerlichesKind();
            if (steuerKind == null)
            {
                if (_kinderGeldEnde != null)
                {
                    steuerKind = new BT_SteuerlichesKind();
                    this.ZusaetzlichePartnerdaten.Add(steuerKind);
                }
            }
            if (steuerKind != null)
            {
                steuerKind.KindergeldBis_DateTime = _kinderGeldEnde;
            }

        }
        #endregion
       
        #region GetKindergeldEnde()
        public Nullable<System.DateTime> GetKindergeldEnde()
        {
            BT_SteuerlichesKind steuerKind = GetSteuerlichesKind();
            if (steuerKind != null)
            {
                return steuerKind.KindergeldBis_DateTime;
            }
            return null;

        }
        #endregion

        #region GetLvBeitragJahr()
        public Nullable<decimal> GetLvBeitragJahr()
        {
            if (Einkommenssteuer != null)
            {
                return Einkommenssteuer.LVBeitragJahr;
            }
            return null;
        }
        #endregion      

        #region GetBeitragGrvVersorgungswerkJahr()
        public Nullable<decimal> GetBeitragGrvVersorgungswerkJahr()
        {
            if (Einkommenssteuer != null)
            {
                return Einkommenssteuer.GrvVersorgungswerkBeitragJahr;
            }
            return null;
        }
        #endregion

        #region GetSonstigjalveNexAufwendungen()
        public Nullable<decimal> GetSonstigjalveNexAufwendungen()
        {
            if (Einkommenssteuer != null)
            {
                return Einkommenssteuer.SonstigjalveNexJahr;
            }
            return null;
        }         
        #endregion

        #region GetBeitragSteuerwirksamJahr()
        /// <summary>
        /// Undoes the negation done by SetBeitragSteuerwirksamJahr, e.g. a stored -1200 is returned
        /// as 1200.
        /// </summary>
        public Nullable<decimal> GetBeitragSteuerwirksamJahr()
        {
            if (Einkommenssteuer != null
                && Einkommenssteuer.Freibetrag != null)
            {
                return -Einkommenssteuer.Freibetrag;
            }
            return null;
        }
        #endregion          

        #region GetAnzahlGehaelterProJahr()
        /// <summary>
        /// First entry whatever its year, matching SetAnzahlGehaelter.
        /// </summary>
        public Nullable<decimal> GetAnzahlGehaelterProJahr()
        {
            if (Einkommen.Count > 0)
            {
                return Einkommen.First().AnzahlGehaelterProJahr;
            }
            return null;
        }
        #endregion

        #region GetZusatzEinkuenfteJahr()
        /// <summary>
        /// Goes through AbfrageEinkommenObjekte with default fallback, unlike
        /// SetZusatzEinkuenfteJahr, which writes to the last entry.
        /// </summary>
        public Nullable<decimal> GetZusatzEinkuenfteJahr( Nullable<int> jahr = null )
        {
            BT_Einkommen ek = AbfrageEinkommenObjekte( jahr, true ).FirstOrDefault();
            if (ek != null)
            {
                return ek.ZusaetzlicheJaehrlicheEinkuenfte;
            }

            return null;
        }
        #endregion

        #region GetNettoBerechnungsArt()
        /// <summary>
        /// First entry whatever its year; SetEinkommenNettoJahr with a year may have marked a
        /// different entry.
        /// </summary>
        public Nullable<BT_ST_NaeherungErfassung> GetNettoBerechnungsArt()
        {
            if (Einkommen.Count > 0)
            {
                return Einkommen.First().NettoBerechnungsArt;
            }

            return null;
        }
        #endregion      

        #region SetSteuerrechnungsArt(string _steuerRechnungsArt)
        /// <summary>
        /// Creates the tax object on demand; parsing the text is left to
        /// Einkommenssteuer.SetSteuerrechnungsArt.
        /// </summary>
        public void SetSteuerrechnungsArt(string _steuerRechnungsArt)
        {
            if (Einkommenssteuer == null)
            {
                Einkommenssteuer = new BT_Einkommenssteuer();
            }
            Einkommenssteuer.SetSteuerrechnungsArt(_steuerRechnungsArt);
        }
        #endregion      

        #region GetSteuerrechnungArt()
        public Nullable<BT_ST_Veranlagung> GetSteuerrechnungArt()
        {
            if (Einkommenssteuer != null
                && Einkommenssteuer.Veranlagung != null)
            {
                return Einkommenssteuer.Veranlagung;
            }
            return null;
        }
        #endregion      

        #region SetZuVersteuerndesEinkommen(Nullable<decimal> _zuVersteuerndeEinkommen)
        public void SetZuVersteuerndesEinkommen(Nullable<decimal> _zuVersteuerndeEinkommen)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.ZuVersteuerndesEinkommen = _zuVersteuerndeEinkommen;
        }
        #endregion
     
        #region GetZuVersteuerndesEinkommen()
        public Nullable<decimal> GetZuVersteuerndesEinkommen()
        {
            if (Einkommenssteuer != null)
                return Einkommenssteuer.ZuVersteuerndesEinkommen;
            return null;
        }
        #endregion

        #region NaeherungsrechnungDurchZve()
        /// <summary>
        /// NaeherungsrechnungDurchZVE == true treats null as false.
        /// </summary>
        public bool NaeherungsrechnungDurchZve()
        {
            if (Einkommenssteuer != null
                && Einkommenssteuer.NaeherungsrechnungDurchZVE == true)
            {
                return true;
            }
            return false;
        }
        #endregion      

        #region SetNaeherungsrechnungDurchZve(Nullable<bool> _ueberZve)
        public void SetNaeherungsrechnungDurchZve(Nullable<bool> _ueberZve)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.NaeherungsrechnungDurchZVE = _ueberZve;
        }
        #endregion

        #region NaeherungsrechnungDurchSteuersatz()
        public bool NaeherungsrechnungDurchSteuersatz()
        {
            if (Einkommenssteuer != null
                && Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
            {
                return true;
            }
            return false;
        }
        #endregion  

        #region SetNaeherungsrechnungDurchSteuersatz(Nullable<bool> _ueberSteuersatz)
        public void SetNaeherungsrechnungDurchSteuersatz(Nullable<bool> _ueberSteuersatz)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.NaeherungsrechnungDurchSteuersatz = _ueberSteuersatz;
        }
        #endregion

        #region HatSteuerrechnungsartGrundtabelle()
        /// <summary>
        /// A missing tax object or assessment type gives null, which compares unequal, so the
        /// result is false.
        /// </summary>
        public bool HatSteuerrechnungsartGrundtabelle()
        {
            if (this.GetSteuerrechnungArt() == BT_ST_Veranlagung.Grundtabelle)
                return true;
            return false;
        }
        #endregion

        #region HatSteuerrechnungsartSplittingtabelle()
        public bool HatSteuerrechnungsartSplittingtabelle()
        {
            if (this.GetSteuerrechnungArt() == BT_ST_Veranlagung.Splittingtabelle)
                return true;
            return false;
        }
        #endregion

        #region GetGrenzsteuersatz()
        public Nullable<decimal> GetGrenzsteuersatz()
        {
            if (Einkommenssteuer != null)
                return Einkommenssteuer.Grenzsteuersatz;
            return null;
        }
        #endregion      

        #region SetGrenzsteuersatz(Nullable<decimal> _grenzsteuersatz)
        public void SetGrenzsteuersatz(Nullable<decimal> _grenzsteuersatz)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.Grenzsteuersatz = _grenzsteuersatz;
        }
        #endregion

        #region GetAngenommenerSteuersatzImAlter()
        public Nullable<decimal> GetAngenommenerSteuersatzImAlter()
        {
            if (Einkommenssteuer != null)
                return Einkommenssteuer.AngenommenerSteuersatzImAlter;
            return null;
        }
        #endregion

        #region SetAngenommenerSteuersatzImAlter(Nullable<decimal> _angenommenerSteuersatzImAlter)
        public void SetAngenommenerSteuersatzImAlter(Nullable<decimal> _angenommenerSteuersatzImAlter)
        {
            if (Einkommenssteuer == null)
                Einkommenssteuer = new BT_Einkommenssteuer();
            Einkommenssteuer.AngenommenerSteuersatzImAlter = _angenommenerSteuersatzImAlter;
        }
        #endregion

        #region BerechneKindergeldEndeDatum()
        /// <summary>
        /// The day before the 18th birthday, e.g. a birth on the Initialize date 1 January 2000
        /// gives 31 December 2017. A 29 February birth date is first moved to 28 February by
        /// AddYears, which gives 27 February.
        /// </summary>
        public Nullable<DateTime> BerechneKindergeldEndeDatum()
        {
            if (Geburtsdatum_DateTime != null)
            {
                return Geburtsdatum_DateTime.Value.AddYears(18).AddDays(-1);
            }
            else return null;
        }
        #endregion

        #region SetBezuegealsBeamter(Nullable<bool> _bezuegealsbeamter)
        /// <summary>
        /// Writes to the first entry that already has the flag, else to the first entry. With no
        /// entries, a new one is created even for null. GetBezuegealsBeamter uses the same
        /// selection, so it reads the entry written here.
        /// </summary>
        public void SetBezuegealsBeamter(Nullable<bool> _bezuegealsbeamter)
        {
            if (this.Einkommen.Count > 0)
            {
                var einkommenMitAttribut = this.Einkommen.FirstOrDefault(ek => ek.BezuegeAlsBeamter != null);
                var einkommen = einkommenMitAttribut ?? this.Einkommen.FirstOrDefault();
                if (einkommen != null)
                {
                    einkommen.BezuegeAlsBeamter = _bezuegealsbeamter;
                }
            }
            else
            {
                var einkommen = new BT_Einkommen { BezuegeAlsBeamter = _bezuegealsbeamter };
                this.Einkommen.Add(einkommen);
            }
        }
        #endregion

        #region GetBezuegealsBeamter()
        public Nullable<bool> GetBezuegealsBeamter()
        {
            var einkommen = this.Einkommen.FirstOrDefault(ek => ek.BezuegeAlsBeamter != null);
            einkommen = einkommen ?? this.Einkommen.FirstOrDefault();

            if (einkommen != null)
            {
                return einkommen.BezuegeAlsBeamter;
            }

            return null;
        }
        #endregion

        #region GetBundeslandArbeit()
        /// <summary>
        /// Workplace state only; GetBundesland prefers the residence state.
        /// </summary>
        public Nullable<BT_ST_Bundesland> GetBundeslandArbeit()
        {
            if (Berufstaetigkeit != null)
                return Berufstaetigkeit.Bundesland;
            return null;
        }
        #endregion

        #region GetBundesland()
        /// <summary>
        /// Takes the residence state from the base class first, and the workplace state only when
        /// the base gives null.
        /// </summary>
        public override Nullable<BT_ST_Bundesland> GetBundesland()
        {
            Nullable<BT_ST_Bundesland> bundesland = base.GetBundesland();
            if (bundesland != null)
                return bundesland;

            return GetBundeslandArbeit();
        }
        #endregion      

        #region LoescheVorhandeneVersorgung()
        /// <summary>
        /// Clears the list in the analysis data; with no analysis data there is nothing to do.
        /// </summary>
        public void LoescheVorhandeneVersorgung()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null)
            {
                analyseDaten.VorhandeneVersorgung.Clear();
            }
        }
        #endregion

        #region LoescheBestehendeVertraege()
        public void LoescheBestehendeVertraege()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null)
            {
                analyseDaten.BestehenderVertrag.Clear();
            }
        }
        #endregion

        #region LoescheVorhandeneVersorgung(BT_ST_Versorgungsart artId)--> Methode mit Versorgungsbaustein und rechtlicher Gestaltung als Parameter
        /// <summary>
        /// Removes only components that match both type and legal form. The matches are collected
        /// with ToList first, so the collection is not changed while it is being enumerated.
        /// </summary>
        public void LoescheVorhandeneVersorgung(BT_ST_Versorgungsart artId, BT_ST_RechtlicheGestaltung recht)
        {
            BT_AnalysePartnerDaten analyseDaten = this.GetAnalysePartnerDaten();
            if (analyseDaten == null)
                return;
            List<BT_VorhandenerVersorgungsbaustein> bausteineZuLoeschen = analyseDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(x => x.ArtID == artId && x.RechtlicheGestaltung == recht).ToList();
            foreach (var baustein in bausteineZuLoeschen)
            {
                analyseDaten.VorhandeneVersorgung.Remove(baustein);
            }
        }
        #endregion


        #region LoescheGewuenschteVertraege()
        public void LoescheGewuenschteVertraege()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null
                && analyseDaten.GewuenschterVertrag != null)
            {
                analyseDaten.GewuenschterVertrag.Clear();
            }
        }
        #endregion

        #region LoescheVersorgungNachAbschluss()
        public void LoescheVersorgungNachAbschluss()
        {
            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten != null
                && analyseDaten.VersorgungNachAbschluss != null)
            {
                analyseDaten.VersorgungNachAbschluss.Clear();
            }
        }
        #endregion

        #region LoescheRisikopruefung()
        /// <summary>
        /// Removes both risk-check types, the Leben one and the Kranken one; the Kranken one is
        /// what the stay methods below read.
        /// </summary>
        public void LoescheRisikopruefung()
        {
            ZusaetzlichePartnerdaten.RemoveAll(x => x is SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung || x is SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung);
        }
        #endregion

        #region LoescheBeruflicheDaten()
        /// <summary>
        /// Clears the occupation text, position and key; other occupation data such as KVBeruf or
        /// Berufsstatus stay.
        /// </summary>
        public void LoescheBeruflicheDaten()
        {
            this.SetBeruf(null);
            this.SetStellungImBeruf(string.Empty);
            if (Berufstaetigkeit != null)
                Berufstaetigkeit.Berufsschluessel = null;
        }
        #endregion

        #region Lebensalter()
        /// <summary>
        /// Age on today's date, so the result depends on the system clock.
        /// </summary>
        public Nullable<int> Lebensalter()
        {
            return Lebensalter(DateTime.Today);
        }
        #endregion
     
        #region Lebensalter(Nullable<DateTime> _termin)
        /// <summary>
        /// Counts completed years: the year difference, minus one while this year's birthday is
        /// still ahead. Example: a birth on 1 January 2000 gives 17 on 31 December 2017. A 29
        /// February birthday counts as reached on 28 February in common years, because AddYears
        /// moves it there. Returns null when either date is missing.
        /// </summary>
        public Nullable<int> Lebensalter(Nullable<DateTime> _termin)
        {
            if (!Geburtsdatum_DateTime.HasValue || !_termin.HasValue)
                return null;
            DateTime geburtstag = Geburtsdatum_DateTime.Value;
            int differenz = _termin.Value.Year - geburtstag.Year;
            geburtstag = geburtstag.AddYears(differenz);
            if (_termin.Value.CompareTo(geburtstag) < 0)
                differenz--;
            // If the result is -1 and the shifted birthday falls in the same year and month as the
            // date, 0 is returned instead. Example: born on the 20th, with a date on the 10th of
            // the same month and year, gives 0.
            if (differenz == -1 && geburtstag.Year == _termin.Value.Year && geburtstag.Month == _termin.Value.Month)
                differenz = 0;
            return differenz;
        }
        #endregion    

        #region SetMitarbeiterStatus(Nullable<bool> _istMitarbeiter)
        /// <summary>
        /// Creates the occupation object even for null.
        /// </summary>
        public void SetMitarbeiterStatus(Nullable<bool> _istMitarbeiter)
        {
            if (this.Berufstaetigkeit == null)
            {
                this.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            this.Berufstaetigkeit.VUMitarbeiter = _istMitarbeiter;
        }
        #endregion          

        #region IstKind(BT_Antrag _antrag)
        public bool IstKind(BT_Antrag _antrag)
        {
            if (_antrag != null)
            {
                // The begin date is the first sales product's own begin, else the begin of its
                // first product.
                BT_Verkaufsprodukt produkt = _antrag.Verkaufsprodukt.FirstOrDefault();
                if (produkt != null)
                {
                    DateTime? versicherungsbeginn = null;
                    if (produkt.Beginn_DateTime != null)
                    {
                        versicherungsbeginn = produkt.Beginn_DateTime.Value.Date;
                    }
                    else
                    {
                        BT_Produkt prod = produkt.Produkt.FirstOrDefault();
                        if (prod != null && prod.Beginn_DateTime != null)
                        {
                            versicherungsbeginn = prod.Beginn_DateTime.Value.Date;
                        }
                    }
                    // A child if the 18th birthday falls on or after the begin date, so a birthday
                    // on exactly that date still counts. Without a begin date, the lifted
                    // comparison with null is false and the result is false.
                    if (Geburtsdatum_DateTime != null)
                    {
                        DateTime volleJahreNachGeburtstag = Geburtsdatum_DateTime.Value.AddYears(18).Date;
                        if (volleJahreNachGeburtstag >= versicherungsbeginn)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion          

        #region IstUnbegrenztinDeutschlandAufenthalten()
        /// <summary>
        /// DateTime.MinValue marks an unlimited stay: MinValue gives true and any other date gives
        /// false. No Kranken risk check or no date gives null.
        /// </summary>
        public bool? IstUnbegrenztinDeutschlandAufenthalten()
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung risiko = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung>().FirstOrDefault();
            if (risiko != null
                && risiko.AufenthaltBis_DateTime != null)
            {
                return risiko.AufenthaltBis_DateTime == DateTime.MinValue;
            }

            return null;
        }
        #endregion

        #region AufenthaltenBisDatum()
        /// <summary>
        /// Text form of the stay end; null for no risk check, no date or the MinValue marker.
        /// </summary>
        public string AufenthaltenBisDatum()
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung risiko = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung>().FirstOrDefault();
            if (risiko != null
                && risiko.AufenthaltBis_DateTime != null
                && (risiko.AufenthaltBis_DateTime == null
                    || risiko.AufenthaltBis_DateTime != DateTime.MinValue))
            {
                return risiko.AufenthaltBis_Datum;
            }

            return null;
        }
        #endregion

        #region AufenthaltenBisDateTime()
        /// <summary>
        /// Same filter as AufenthaltenBisDatum, returning the DateTime instead of the text.
        /// </summary>
        public Nullable<DateTime> AufenthaltenBisDateTime()
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung risiko = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung>().FirstOrDefault();
            if (risiko != null
                && risiko.AufenthaltBis_DateTime != null
                && (risiko.AufenthaltBis_DateTime == null
                    || risiko.AufenthaltBis_DateTime != DateTime.MinValue))
            {
                return risiko.AufenthaltBis_DateTime;
            }

            return null;
        }
        #endregion      

        #region BerechneGewuenschterRentenBeginnAusAlter()
        /// <summary>
        /// The pension starts on the first of the month after the birth month, in the year the
        /// wished age is reached; a December birth rolls over to 1 January of the following year.
        /// Example: born in May of year Y with age 67 gives 1 June of Y+67; born in December gives
        /// 1 January of Y+68.
        /// </summary>
        public void BerechneGewuenschterRentenBeginnAusAlter()
        {
            if (!Geburtsdatum_DateTime.HasValue)
                return;

            BT_AnalysePartnerDaten analyseDaten = GetAnalysePartnerDaten();
            if (analyseDaten == null || !analyseDaten.GewuenschtesRentenbeginnAlter.HasValue)
                return;

            if (Geburtsdatum_DateTime.Value.Month == 12)
                analyseDaten.GewuenschterRentenbeginn_DateTime = new DateTime(Geburtsdatum_DateTime.Value.Year + analyseDaten.GewuenschtesRentenbeginnAlter.Value + 1, 1, 1);
            else
                analyseDaten.GewuenschterRentenbeginn_DateTime = new DateTime(Geburtsdatum_DateTime.Value.Year + analyseDaten.GewuenschtesRentenbeginnAlter.Value, Geburtsdatum_DateTime.Value.Month + 1, 1);
        }
        #endregion

        #region SetBundeslandWohnort(Nullable<BT_ST_Bundesland> _bundesland)
        public void SetBundeslandWohnort(Nullable<BT_ST_Bundesland> _bundesland)
        {
            // Only the first street address is used.
            BT_Partneranschrift anschrift = Anschrift.FirstOrDefault(_adr => _adr.ArtID == BT_ST_Anschriftart.Strassenadresse_1);
            // A non-null state creates a private street address if none exists, while null only
            // clears an existing one.
            if (_bundesland != null)
            {
                // Wenn noch keine Adresse vorhanden, dann neu anlegen
                if (!Anschrift.Where(_adr => _adr.ArtID == BT_ST_Anschriftart.Strassenadresse_1).Any())
                {
                    anschrift = new BT_Partneranschrift();
                    {
                        anschrift.ArtID = BT_ST_Anschriftart.Strassenadresse_1;
                        anschrift.Adresstyp = BT_ST_Adresstyp.privat;
                    }
                    Anschrift.Add(anschrift);
                }
            }
            if (anschrift != null)
                anschrift.Bundesland = _bundesland;
        }
        #endregion

        #region SetBundeslandArbeit(Nullable<BT_ST_Bundesland> _bundesland)
        /// <summary>
        /// Only a non-null state creates the occupation object; null clears the state on an
        /// existing one.
        /// </summary>
        public void SetBundeslandArbeit(Nullable<BT_ST_Bundesland> _bundesland)
        {
            if (_bundesland != null && this.Berufstaetigkeit == null)
                this.Berufstaetigkeit = new BT_Berufstaetigkeit();
            
            if (this.Berufstaetigkeit != null)
                this.Berufstaetigkeit.Bundesland = _bundesland;
        }
        #endregion      

        #region SetBundeslandWohnortArbeitsstaette(string _bundeslandTxt)
        /// <summary>
        /// The same parsed state goes to both residence and workplace. If GetEnumAusText returns
        /// null, both are cleared, the address only if it exists.
        /// </summary>
        public void SetBundeslandWohnortArbeitsstaette(string _bundeslandTxt)
        {
            Nullable<BT_ST_Bundesland> bundesland = BT_DatenAllgemein.GetEnumAusText<SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>(_bundeslandTxt);

            this.SetBundeslandWohnort(bundesland);
            this.SetBundeslandArbeit(bundesland);
        }
        #endregion

        #region SetBundeslandArbeit(string _bundeslandText)
        public void SetBundeslandArbeit(string _bundeslandText)
        {
            Nullable<BT_ST_Bundesland> bundesland = BT_DatenAllgemein.GetEnumAusText<SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>(_bundeslandText);
            this.SetBundeslandArbeit(bundesland);
        }
        #endregion

        #region    SetBundeslandWohnort(string _bundeslandText)
        public void SetBundeslandWohnort(string _bundeslandText)
        {
            Nullable<BT_ST_Bundesland> bundesland = BT_DatenAllgemein.GetEnumAusText<SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland>(_bundeslandText);
            this.SetBundeslandWohnort(bundesland);
        }
        #endregion

        #region EMail()
        /// <summary>
        /// Falls back to the first private e-mail connection when the base returns a blank value,
        /// and to null when there is none.
        /// </summary>
        public override string EMail()

        {
            string mail = base.EMail();
            if (!string.IsNullOrWhiteSpace(mail))
            {
                return mail;
            }

            List<String> eMails = GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.EMailPrivat_51);
            if (eMails.Any())
            {
                return eMails[0];
            }
            return null;
        }
        #endregion

        #region GetAnzahlBeruecksichtigungsfaehigeKinder()
        public int GetAnzahlBeruecksichtigungsfaehigeKinder()
        {
            // Reads the first Kranken partner data in ZusaetzlichePartnerdaten; a missing object
            // or count gives 0.
            SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten ppvdaten = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().Count() > 0 ? this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().FirstOrDefault() : null;

            if (ppvdaten != null)
            {
                if (ppvdaten.AnzahlBeruecksichtigungsfaehigerKinder != null)
                {
                    return (int)ppvdaten.AnzahlBeruecksichtigungsfaehigerKinder;
                }
            }

            return 0;
        }
        #endregion

        #region GetPPVHoechstbeitrag()
        /// <summary>
        /// Null when there are no Kranken partner data or no PPV object; otherwise the stored
        /// contribution cap.
        /// </summary>
        public BT_ST_PPVHoechstbeitrag? GetPPVHoechstbeitrag()
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten ppvdaten = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().Count() > 0 ? this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().FirstOrDefault() : null;

            if (ppvdaten != null 
                && ppvdaten.PPV != null)
            {
                return ppvdaten.PPV.Beitragsbegrenzung;
            }

            return null;
        }
        #endregion

        #region GetErgaenzungWahlleistungen()
        /// <summary>
        /// Null when there are no Kranken partner data; otherwise the stored flag, which may itself
        /// be null.
        /// </summary>
        public Nullable<bool> GetErgaenzungWahlleistungen()
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten partnerDaten = this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().Count() > 0 ? this.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Partnerdaten>().FirstOrDefault() : null;

            if (partnerDaten != null)
            {
                return partnerDaten.ErgaenzungWahlleistungen;
            }

            return null;
        }
        #endregion

        #region GetZalrorixBeitragssatz()
        public Nullable<decimal> GetZalrorixBeitragssatz()
        {
            if (GesetzlicheKrankenversicherung != null) 
                return GesetzlicheKrankenversicherung.Beitragssatz;

            return null;
        }
        #endregion

        #region SetZalrorixBeitragssatz(Nullable<decimal> _beitragssatz)
        public void SetZalrorixBeitragssatz(Nullable<decimal> _beitragssatz)
        {
            // Only a positive rate creates the statutory object; zero, negative or null are
            // written only to an existing one.
            if (_beitragssatz != null
                && _beitragssatz > 0
                && GesetzlicheKrankenversicherung == null)
                GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();

            if (GesetzlicheKrankenversicherung != null)
                GesetzlicheKrankenversicherung.Beitragssatz = _beitragssatz;
        }
        #endregion      
    }
}
