/*
 * Sorts health-insurance tariff ids into fixed groups: group supplements, full cover, exchange
 * benefits, surcharge by age, state aid and state-aid candidates. It also gives typed views of the
 * process data, works out an entry age, and builds tariff elements and hangs them on a person's
 * health product. Each string overload turns the tariff name into an id with KV_TarifID and
 * returns false or null when that yields NIX, so unknown names never reach a switch. The
 * Tarifierung, Angebot and Antrag properties share the one Daten field, so setting any of them
 * replaces what the other two see. The instance Neuer_Tarif works on the first sales product,
 * creating it if the list is empty, then finds or creates the person's health product and adds the
 * new tariff to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using System.Transactions;


using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using BT_VersichertePerson = SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : KrankenBasis.BT_KrankenBasis
    {
        #region statische Funktionen	
        /// <summary>
        /// Only the case ids below give true, including the two GLPLUS state-aid tariffs; every
        /// other id, NIX included, falls through to false.
        /// </summary>
        public static bool IstZALRORIXZusatztarif(BT_Tarif.KV_TARIFE _tarifid)
        {
            // Gruppenverträge - Tarifergänzung - GL, GL-GH, GLE, GLH, GLK, GLK-3, GLK-4, GLKE, GLM, GLU

            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.BIGL: //GL
                case BT_Tarif.KV_TARIFE.BIGLGH: //GL-GH
                case BT_Tarif.KV_TARIFE.BIGLE: //GLE
                case BT_Tarif.KV_TARIFE.BIGLH: //GLH
                case BT_Tarif.KV_TARIFE.BIGLK: //GLK
                case BT_Tarif.KV_TARIFE.BIGLKE: //GLKE
                case BT_Tarif.KV_TARIFE.BIGLK3: //GLK-3
                case BT_Tarif.KV_TARIFE.BIGLK4: //GLK-4
                case BT_Tarif.KV_TARIFE.BIGLM: //GLM
                case BT_Tarif.KV_TARIFE.BIGLU: //GLU
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_OP_GLPLUS:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_FOP_GLPLUS:
                    return true;
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// These seven ids also open the case list of IstZuschlagspflichtig, but the two lists are
        /// kept separately, so adding a full-cover tariff here does not make it surcharge-liable.
        /// </summary>
        public static bool IstVolltarif(BT_Tarif.KV_TARIFE _tarifid)
        {
            // IGD-D22, IGDE-D22, IGDE-D62, IGDG, IGDK-D22, IGDP, IGDS
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.DKVIGD: //IGD-D22
                case BT_Tarif.KV_TARIFE.DKVIGDG: //IGDG
                case BT_Tarif.KV_TARIFE.DKVIGDK: //IGDK-D22
                case BT_Tarif.KV_TARIFE.DKVIGDP: //IGDP
                case BT_Tarif.KV_TARIFE.DKVIGDS: //IGDS
                case BT_Tarif.KV_TARIFE.DKVIGDE_22: //IGDE-D22
                case BT_Tarif.KV_TARIFE.DKVIGDE_52: //IGDE-D62
                    return true;
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// An unknown name maps to NIX and gives false without reaching the id overload.
        /// </summary>
        public static bool HatWechselleistungen(string _tarif)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return HatWechselleistungen(tarifid);
        }
        /// <summary>
        /// The switch has no default, so any id not listed leaves it and reaches the final return
        /// false.
        /// </summary>
        public static bool HatWechselleistungen(BT_Tarif.KV_TARIFE _tarifid)
        {
            // BEIHILFE_GL, BEIHILFE_M
            switch (_tarifid)
            {
                // The two GLPLUS state-aid tariffs are also listed as group supplements in
                // IstZALRORIXZusatztarif, so they count in both groups.
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_OP_GLPLUS://BEIHILFE_M
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_FOP_GLPLUS://BEIHILFE_M
                case BT_Tarif.KV_TARIFE.DKVBEIHILFE_GPK://BEIHILFE_GL
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same lookup pattern as the other string overloads: NIX means false, whatever the age.
        /// </summary>
        public static bool IstZuschlagspflichtig(string _tarif, int _alter)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return IstZuschlagspflichtig(tarifid, _alter);
        }
        /// <summary>
        /// Both conditions must hold: the age lies in the window and the id is listed.
        /// </summary>
        public static bool IstZuschlagspflichtig(BT_Tarif.KV_TARIFE _tarifid, int _alter)
        {
            // Bounds are inclusive: 21 and 59 pass, 20 and 60 return false. For example, DKVIGD at
            // age 21 gives true and at age 60 gives false.
            if (_alter < 21 || _alter > 59) return false;
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.DKVIGD: //IGD-D22
                case BT_Tarif.KV_TARIFE.DKVIGDG: //IGDG
                case BT_Tarif.KV_TARIFE.DKVIGDK: //IGDK-D22
                case BT_Tarif.KV_TARIFE.DKVIGDP: //IGDP
                case BT_Tarif.KV_TARIFE.DKVIGDS: //IGDS
                case BT_Tarif.KV_TARIFE.DKVIGDE_22: //IGDE-D22
                case BT_Tarif.KV_TARIFE.DKVIGDE_52: //IGDE-D62
                case BT_Tarif.KV_TARIFE.DKVBEIHILFE_GPK: //BEIHILFE_GL
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD4:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD5:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP4:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD6:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP5:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP6:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP7:
                    return true;
                default:
                    break;
            }
            return false;
        }
        
        /// <summary>
        /// True if at least one tariff element of the product is a full-cover tariff; a null
        /// product or an empty element list gives false. Cast&lt;BT_Tarif&gt; throws
        /// InvalidCastException when the enumeration reaches an element that is not a BT_Tarif.
        /// </summary>
        public static bool IstVollversicherung(BT_KrankenProdukt _vers)
        {
            if (_vers != null)
            {
                return _vers.Elementarprodukt.Cast<BT_Tarif>().Any(t => IstVolltarif(t.TarifID));
            }
            return false;
        }
        /// <summary>
        /// Same shape as IstVollversicherung, testing each element against IstBeihilfetarif
        /// instead.
        /// </summary>
        public static bool IstBeihilfe(BT_KrankenProdukt _vers)
        {
            if (_vers != null)
            {
                return _vers.Elementarprodukt.Cast<BT_Tarif>().Any(t => IstBeihilfetarif(t.TarifID));
            }
            return false;
        }
        public static bool IstBeihilfetarif(string _tarif)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return IstBeihilfetarif(tarifid);
        }
        /// <summary>
        /// The BIHIG to BIHOLT ids also count as state-aid candidate tariffs; the DKV_BEIHILFE_G
        /// ids appear here and not in IstBeihilfeanwaertertarif.
        /// </summary>
        public static bool IstBeihilfetarif(BT_Tarif.KV_TARIFE _tarifid)
        {
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.BIHIG:
                case BT_Tarif.KV_TARIFE.BIHIGE:
                case BT_Tarif.KV_TARIFE.BIHILF:
                case BT_Tarif.KV_TARIFE.BIHILFS:
                case BT_Tarif.KV_TARIFE.BIHISAN:
                case BT_Tarif.KV_TARIFE.BIHI2K:
                case BT_Tarif.KV_TARIFE.BIHI2KS:
                case BT_Tarif.KV_TARIFE.BIHOL:
                case BT_Tarif.KV_TARIFE.BIHOLT:
                case BT_Tarif.KV_TARIFE.BIHIG500:
                case BT_Tarif.KV_TARIFE.BIHIG500S:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES1:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES2:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD4:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GE3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GES3:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD5:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP4:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GD6:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP5:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP6:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP7:
                case BT_Tarif.KV_TARIFE.DKV_BEIHILFE_GP8:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IstBeihilfeanwaertertarif(string _tarif)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            return IstBeihilfeanwaertertarif(tarifid);
        }
        /// <summary>
        /// The BIG13 family counts here but not in IstBeihilfetarif, so a tariff can be a candidate
        /// tariff without being a state-aid tariff.
        /// </summary>
        public static bool IstBeihilfeanwaertertarif(BT_Tarif.KV_TARIFE _tarifid)
        {
            switch (_tarifid)
            {
                case BT_Tarif.KV_TARIFE.BIHIG:
                case BT_Tarif.KV_TARIFE.BIHIGE:
                case BT_Tarif.KV_TARIFE.BIHILF:
                case BT_Tarif.KV_TARIFE.BIHILFS:
                case BT_Tarif.KV_TARIFE.BIHISAN:
                case BT_Tarif.KV_TARIFE.BIHI2K:
                case BT_Tarif.KV_TARIFE.BIHI2KS:
                case BT_Tarif.KV_TARIFE.BIG13:
                case BT_Tarif.KV_TARIFE.BIG13A1:
                case BT_Tarif.KV_TARIFE.BIG13A2:
                case BT_Tarif.KV_TARIFE.BIG13A3:
                case BT_Tarif.KV_TARIFE.BIHOL:
                case BT_Tarif.KV_TARIFE.BIHOLT:
                case BT_Tarif.KV_TARIFE.BIHI500:
                case BT_Tarif.KV_TARIFE.BIHI500S:
                    return true;
                // These four ids are listed on purpose next to default, so they return false like
                // any unlisted id.
                case BT_Tarif.KV_TARIFE.AXABEIHG13NRW:
                case BT_Tarif.KV_TARIFE.AXABEIHG13A1NRW:
                case BT_Tarif.KV_TARIFE.AXABEIHG13A2NRW:
                case BT_Tarif.KV_TARIFE.AXABEIHG13A3NRW:
                default:
                    return false;
            }
        }
        #endregion
        #region neue Eigenschaften
        public override BT_Tarifierung Tarifierung
        {
            get
            {
                // The exact type check means an object of a subclass of BT_Tarifierung stored in
                // Daten yields null here, unlike an is-test.
                if (Daten != null && Daten.GetType() == typeof(BT_Tarifierung))
                {
                    return (BT_Tarifierung)Daten;
                }
                return null;
            }
            set
            {
                Daten = value;
            }
        }
        /// <summary>
        /// Returns Daten only when its runtime type is exactly BT_Angebot; after Tarifierung or
        /// Antrag has been set, this returns null.
        /// </summary>
        public override BT_Angebot Angebot
        {
            get
            {
                if (Daten != null && Daten.GetType() == typeof(BT_Angebot))
                {
                    return (BT_Angebot)Daten;
                }
                return null;
            }
            set
            {
                Daten = value;
            }
        }
        /// <summary>
        /// Write-only: there is no getter, so the value can be set from outside but only read
        /// inside the class.
        /// </summary>
        public string Gruppenversicherungspartner
        {
            set
            {
                m_Gruppenversicherungspartner = value;
            }
        }
        /// <summary>
        /// Same exact-type rule as Tarifierung and Angebot; all three setters write the same Daten
        /// field.
        /// </summary>
        public override BT_Antrag Antrag
        {
            get
            {
                if (Daten != null && Daten.GetType() == typeof(BT_Antrag))
                {
                    return (BT_Antrag)Daten;
                }
                return null;
            }
            set
            {
                Daten = value;
            }
        }
        #endregion
        #region Eigenschaften

        protected string m_schluesselTarif = "Tarif_";
        protected string m_schluesselGesetztFuer = "_GesetztFuer_";
        #endregion
        #region Konstruktoren
        /// <summary>
        /// Clearing Daten makes all three typed views return null until one of them is assigned.
        /// </summary>
        public BT_Kranken()
            : base()
        {
            Daten = null;
        }
        public BT_Kranken(BT_Geschaeftsvorgang _gevo)
            : base(_gevo)
        { }
        #endregion


        /// <summary>
        /// Adds every person in PartnerListe who has a health product to the base list. Distinct
        /// then drops entries that appear twice, using the default equality of BT_Person.
        /// </summary>
        public override List<BT_Person> GetPersonenFuerAntrag()
        {
            List<BT_Person> retListe = base.GetPersonenFuerAntrag();
            retListe.AddRange(PartnerListe.OfType<BT_Person>().Where(_p => HoleKrankenProdukt(_p.PartnerID, null) != null));
            return retListe.Distinct().ToList();
        }
        /// <summary>
        /// Returns 0 if either date is null. For the tariffs PVN and PVB the age is the plain year
        /// difference; for all others, including a null tariff, a year is taken off unless the
        /// start month lies after the birth month. Days are ignored.
        /// </summary>
        public static int BerechneAlter(DateTime? _gebdat, DateTime? _beginn, string _tar)
        {
            int tmpAlter = 0;
            if (_gebdat != null && _beginn != null)
            {
                if ("PVN".Equals(_tar) || "PVB".Equals(_tar))
                {
                    // Example: birth 1990-06-15, start 2024-06-01 gives 2024 - 1990 = 34.
                    tmpAlter = _beginn.Value.Year - _gebdat.Value.Year;
                }
                else
                {
                    // Same dates: 2024 - 1990 - 1 + 0 = 33, because month 6 is not after month 6.
                    // A start on 2024-07-01 adds 1 and gives 34.
                    tmpAlter = _beginn.Value.Year - _gebdat.Value.Year - 1 + ((_beginn.Value.Month > _gebdat.Value.Month) ? 1 : 0);
                }
                // A start year before the birth year would give a negative age, so it is clamped
                // to 0.
                if (tmpAlter < 0) tmpAlter = 0;
            }
            return tmpAlter;
        }
        public static BT_Tarif Neuer_Tarif(string _tarif, int _tagegeld)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid != BT_Tarif.KV_TARIFE.NIX)
            {
                return Neuer_Tarif(tarifid, _tagegeld);
            }
            return null;
        }
        /// <summary>
        /// Builds a stand-alone tariff element with a fresh GUID as ID and the tariff name
        /// recovered from the id; it is not attached to any product. NIX gives null.
        /// </summary>
        public static BT_Tarif Neuer_Tarif(BT_Tarif.KV_TARIFE _tarid, int _tagegeld)
        {
            if (_tarid != BT_Tarif.KV_TARIFE.NIX)
            {
                BT_Tarif eLP = new BT_Tarif();
                eLP.ID = Guid.NewGuid().ToString();
                eLP.TarifID = KV_TarifID(_tarid);
                eLP.Substitutiv = false;
                // Only daily-benefit tariffs get benefit entries. Other tariffs come back with an
                // empty benefit list and _tagegeld is ignored.
                if (eLP.IstTagegeld())
                {
                    BT_VersicherungssummeOderLeistung vol = new BT_VersicherungssummeOderLeistung();
                    // The benefit kind is chosen by id: DKVIGDKS means hospital daily benefit, the
                    // five listed care tariffs mean care daily benefit, and every other
                    // daily-benefit tariff gets sickness daily benefit.
                    if (_tarid == BT_Tarif.KV_TARIFE.DKVIGDKS)
                    {
                        vol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;
                    }
                    else if ((_tarid == BT_Tarif.KV_TARIFE.DKV2510 ||
                            _tarid == BT_Tarif.KV_TARIFE.DKV2510A ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZBTO ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZPV ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZE))
                    {
                        vol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld;
                    }
                    else
                    {
                        vol.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld;
                    }
                    // First entry: the daily amount in euros, with no payout mode set.
                    vol.Wert = _tagegeld;
                    vol.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    vol.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                    eLP.VersicherungssummeOderLeistung.Add(vol);

                    // Second entry: same kind, chosen by the same tests, holding the monthly
                    // amount.
                    BT_VersicherungssummeOderLeistung vol2 = new BT_VersicherungssummeOderLeistung();
                    if (_tarid == BT_Tarif.KV_TARIFE.DKVIGDKS)
                    {
                        vol2.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;
                    }
                    else if ((_tarid == BT_Tarif.KV_TARIFE.DKV2510 ||
                            _tarid == BT_Tarif.KV_TARIFE.DKV2510A ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZBTO ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZPV ||
                            _tarid == BT_Tarif.KV_TARIFE.DKVPFZE))
                    {
                        vol2.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld;
                    }
                    else
                    {
                        vol2.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld;
                    }
                    // The monthly value is 30 times the daily amount, computed in int. For
                    // example, 50 per day gives 1500, paid monthly.
                    vol2.Wert = _tagegeld * 30;
                    vol2.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    vol2.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                    vol2.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                    eLP.VersicherungssummeOderLeistung.Add(vol2);
                }

                return eLP;
            }
            return null;
        }

        /// <summary>
        /// Unknown names give false, and nothing is created.
        /// </summary>
        public bool Neuer_Tarif(string _vpid, string _tarif, int _tagegeld)
        {
            BT_Tarif.KV_TARIFE tarifid = KV_TarifID(_tarif);
            if (tarifid != BT_Tarif.KV_TARIFE.NIX)
            {
                return Neuer_Tarif(_vpid, tarifid, _tagegeld);
            }
            return false;
        }
        /// <summary>
        /// Returns false only for NIX; otherwise it always adds a tariff and returns true. It does
        /// not check whether the same tariff already exists, so two calls add two elements.
        /// </summary>
        public bool Neuer_Tarif(string _vpid, BT_Tarif.KV_TARIFE _tarid, int _tagegeld)
        {

            if (_tarid == BT_Tarif.KV_TARIFE.NIX)
            {
                return false;
            }
            BT_Verkaufsprodukt eVP;
            // All tariffs go into the first sales product, which is created empty when the list
            // has none.
            if (Verkaufsproduktlist.Count == 0)
            {
                Verkaufsproduktlist.Add(eVP = new BT_Verkaufsprodukt());
            }
            else
            {
                eVP = Verkaufsproduktlist[0];
            }

            BT_KrankenProdukt eKP = HoleKrankenProdukt(_vpid, null);
            // If the person has no health product yet, a new one is created with that person as
            // the insured person and the sales product's start date, then added to the sales
            // product.
            if (eKP == null)
            {
                BT_VersichertePerson ePP = new BT_VersichertePerson();
                ePP.PartnerID = _vpid;
                eKP = new BT_KrankenProdukt();
                eKP.VersichertePerson.Add(ePP);
                eKP.Beginn_DateTime = eVP.Beginn_DateTime;
                eVP.Produkt.Add(eKP);
            }

            // Cannot be null here, because NIX was turned away above. The tariff takes its start
            // date from the health product, so an existing product's date wins over the sales
            // product's.
            BT_Tarif eLP = Neuer_Tarif(_tarid, _tagegeld);
            eLP.Beginn_DateTime = eKP.Beginn_DateTime;
            eKP.Elementarprodukt.Add(eLP);


            return true;
        }


        /// <summary>
        /// Returns the version-type ids in a fixed order, ending with the id for NIX.
        /// </summary>
        public List<string> Versicherungsarten()
        {
            return new List<string> {
        
                KV_VersartID(KV_VERSART.VOLL_ASZ),
                KV_VersartID(KV_VERSART.VOLL_HAT),
                KV_VersartID(KV_VERSART.VOLL_TOP),
                KV_VersartID(KV_VERSART.VOLL_CC30),
                KV_VersartID(KV_VERSART.ZALRORIX_ZUSATZ),
                KV_VersartID(KV_VERSART.ZALRORIX_ZUSATZB),
                KV_VersartID(KV_VERSART.BEIHILFE),
                KV_VersartID(KV_VERSART.AR),
                KV_VersartID(KV_VERSART.NIX)};
        }
    }
}
