/*
 * Maps the three ways a pension start can be specified onto keyed entries for selection lists, and
 * maps them back into the product model. Each of the three static instances uses an enum member
 * name as its key, so lookups compare a key with the enum value's ToString() text. FuelleBipro
 * writes a chosen key into the main insurance and then updates end ages and the expiry through
 * delegates the caller supplies. FuelleBiproZusage and CreateAusZusage do the same for a bAV
 * commitment, which stores the statutory start as lautGRV. GetAblaufdatum derives one element
 * product's expiry date from the birth date, the main insurance's start rule and the end age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_RentenbeginnInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The key is the enum member name, which lets Create and CreateAusZusage match a stored
        /// enum value by its ToString() text; the second argument is the display text.
        /// </summary>
        public static readonly BT_RentenbeginnInfo Ganzjaehrig = new BT_RentenbeginnInfo(BT_ST_VorgabeRentenbeginn.ganzjaehrig.ToString(), "ganzjährig");
        public static readonly BT_RentenbeginnInfo VollendetesLebensjahr = new BT_RentenbeginnInfo(BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr.ToString(), "vollendetes Lebensjahr");
        public static readonly BT_RentenbeginnInfo GesetzlicherRentenbeginn = new BT_RentenbeginnInfo(BT_ST_VorgabeRentenbeginn.GesetzlicherRentenbeginn.ToString(), "gesetzlicher Rentenbeginn");

        /// <summary>
        /// These callbacks let the caller decide how end ages and the expiry are recomputed;
        /// FuelleBipro only invokes them and supplies none of their logic.
        /// </summary>
        public delegate void EndalterSetzenHV(int? _endalter, BT_Produkt _produkt);

        public delegate void AktualisiereEndalterEP(int? _endalter, BT_Produkt _produkt, BT_Elementarprodukt _ep);

        public delegate void AblaufSetzen(BT_Produkt _produkt, DateTime? _ablauf);

        /// <summary>
        /// Takes the key first but hands both values to the base in text, key order.
        /// </summary>
        private BT_RentenbeginnInfo(string _schluessel, string _text) : base(_text, _schluessel)
        {
        }

        /// <summary>
        /// Alle Eigenschaften.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_RentenbeginnInfo> Alle()
        {
            yield return Ganzjaehrig;

            yield return VollendetesLebensjahr;

            yield return GesetzlicherRentenbeginn;
        }

        /// <remarks>für Bausteinbeschreibung</remarks>
        public static List<BT_AuswahlEintrag<string>> AuswahlEinträgeZusage()
        {
            // Gives the same three entries, but Wert is replaced with the labels used for a bAV
            // commitment: start date, age, and the statutory retirement age limit.
            var gz = Ganzjaehrig.AuswahlEintrag();
            gz.Wert = "Beginntermin";

            var vj = VollendetesLebensjahr.AuswahlEintrag();
            vj.Wert = "Alter";

            var gr = GesetzlicherRentenbeginn.AuswahlEintrag();
            gr.Wert = "Regelaltersgrenze der GRV";

            return new List<BT_AuswahlEintrag<string>> { gz, vj, gr };
        }

        public static List<BT_AuswahlEintrag<string>> AuswahlEintraege
        {
            get
            {
                return new List<BT_AuswahlEintrag<string>>
                           {
                               Ganzjaehrig.AuswahlEintrag(),
                               VollendetesLebensjahr.AuswahlEintrag(),
                               GesetzlicherRentenbeginn.AuswahlEintrag(),
                           };
            }
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlEintragGanzjaehrig
        {
            get
            {
                yield return Ganzjaehrig.AuswahlEintrag();
            }
        }

        /// <summary>
        /// BT_ST_VorgabeRentenbeginn auf eine passende BT_RentenbeginnInfo abbilden.
        /// </summary>
        /// <param name="_vorgabeRentenbeginn">Ein Wert der Aufzählung BT_ST_VorgabeRentenbeginn.</param>
        /// <returns></returns>
        public static string GetSchluessel(BT_ST_VorgabeRentenbeginn? _vorgabeRentenbeginn)
        {
            if (_vorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.ganzjaehrig)
            {
                return Ganzjaehrig.Schluessel;
            }
            if (_vorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr)
            {
                return VollendetesLebensjahr.Schluessel;
            }
            if (_vorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.GesetzlicherRentenbeginn)
            {
                return GesetzlicherRentenbeginn.Schluessel;
            }
            // Returns null for a null input and for any other enum value, lautGRV included.
            return null;
        }

        /// <summary>
        /// Sets only the start rule on the given element. An unknown or null key leaves
        /// VorgabeRentenbeginn unchanged, and nothing is recalculated.
        /// </summary>
        public static void FuelleBipro(string _auswahl, BT_Elementarprodukt _hv)
        {
            if (_auswahl == Ganzjaehrig.Schluessel)
            {
                _hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.ganzjaehrig;
            }
            else if (_auswahl == VollendetesLebensjahr.Schluessel)
            {
                _hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr;
            }
            else if (_auswahl == GesetzlicherRentenbeginn.Schluessel)
            {
                _hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.GesetzlicherRentenbeginn;
            }
        }

        public static void FuelleBipro(string _auswahl, BT_Produkt _produkt, BT_Person _vp, AblaufSetzen _aktualisiereAblauf, EndalterSetzenHV _aktualisiereEndalterHv, AktualisiereEndalterEP _aktualisiereEndalterEP)
        {
            var hv = _produkt.GetHauptVersicherung();

            // For ganzjaehrig the end age stays as entered and is only passed back through the
            // callback; no expiry is computed on this path.
            if (_auswahl == Ganzjaehrig.Schluessel)
            {
                hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.ganzjaehrig;
                _aktualisiereEndalterHv(hv.Endalter, _produkt);
            }

            // The other two rules need a birth date. Without one, the method stops before writing
            // their rule and before the rider loop; a ganzjaehrig choice has already been stored
            // by then.
            if (_vp == null || !_vp.Geburtsdatum_DateTime.HasValue)
            {
                return;
            }

            if (_auswahl == VollendetesLebensjahr.Schluessel)
            {
                hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr;

                // Without an end age the rule is still stored, but no expiry can be derived, so
                // the rider callbacks are skipped as well.
                if (!hv.Endalter.HasValue)
                {
                    return;
                }

                DateTime ablauf = BerechneRentenbeginnZumVollendetenLebensjahr(_vp.Geburtsdatum_DateTime.Value, hv.Endalter.Value);
                _aktualisiereAblauf(_produkt, ablauf);
            }
            else if (_auswahl == GesetzlicherRentenbeginn.Schluessel)
            {
                hv.VorgabeRentenbeginn = BT_ST_VorgabeRentenbeginn.GesetzlicherRentenbeginn;
                DateTime ablauf = _vp.Geburtsdatum_DateTime.Value.GesetzlicherRentenBeginn();
                // On this path the end age is derived rather than entered: the person's age on the
                // statutory start date becomes the main insurance's Endalter.
                hv.Endalter = _vp.Lebensalter(ablauf);
                _aktualisiereAblauf(_produkt, ablauf);
            }

            // Runs for every key once a birth date exists, including ganzjaehrig and unknown keys,
            // so each rider has its end age re-applied after the main insurance changed.
            foreach (var ep in _produkt.GetZusatzVersicherungen())
            {
                _aktualisiereEndalterEP(ep.Endalter, _produkt, ep);
            }
        }

        public static void FuelleBiproZusage(string _auswahl, BT_Produkt _produkt)
        {
            // Non-bAV products are rejected. A missing Zusage or AltersleistungsBeginn is created
            // first so that ArtID can be written.
            if (!_produkt.IstBav())
            {
                throw new Exception("Diese Methode ist nur für bAV.");
            }
            if (_produkt.BAV.Zusage == null)
            {
                _produkt.BAV.Zusage = new BT_Zusage();
            }
            if (_produkt.BAV.Zusage.AltersleistungsBeginn == null)
            {
                _produkt.BAV.Zusage.AltersleistungsBeginn = new BT_AltersleistungsBeginn();
            }
            // An unknown key leaves ArtID as it was.
            if (_auswahl == Ganzjaehrig.Schluessel)
            {
                _produkt.BAV.Zusage.AltersleistungsBeginn.ArtID = BT_ST_VorgabeRentenbeginn.ganzjaehrig;
            }
            else if (_auswahl == GesetzlicherRentenbeginn.Schluessel)
            {
                // the commitment's statutory start is lautGRV, the member the bAV code reads (093 AddRentenbeginnEfi, 111)
                _produkt.BAV.Zusage.AltersleistungsBeginn.ArtID = BT_ST_VorgabeRentenbeginn.lautGRV;
            }
            else if (_auswahl == VollendetesLebensjahr.Schluessel)
            {
                _produkt.BAV.Zusage.AltersleistungsBeginn.ArtID = BT_ST_VorgabeRentenbeginn.vollendetesLebensjahr;
                // An age-based start clears any month count on Alter; Alter itself is not created
                // here.
                if (_produkt.BAV.Zusage.AltersleistungsBeginn.Alter != null)
                {
                    _produkt.BAV.Zusage.AltersleistungsBeginn.Alter.LaufzeitMonate = null;
                }
            }
        }

        /// <summary>
        /// Gibt den vorgabeRentenbeginn aus dem Hv zurück.
        /// </summary>
        /// <param name="_hv"></param>
        /// <returns></returns>
        public static string CreateSchluessel(BT_Elementarprodukt _hv)
        {
            var x = Create(_hv);
            return x == null ? null : x.Schluessel;
        }

        public static string CreateText(BT_Elementarprodukt _hv)
        {
            var x = Create(_hv);
            return x == null ? null : x.Text;
        }

        public static BT_RentenbeginnInfo Create(BT_Elementarprodukt _hv)
        {
            // Matches the enum name against the three keys. A value such as lautGRV matches none
            // and gives null, which CreateSchluessel and CreateText pass on as null.
            return Alle().SingleOrDefault(_info => _info.Schluessel == _hv.VorgabeRentenbeginn.ToString());
        }

        /// <summary>
        /// Für bAV
        /// </summary>
        /// <param name="_produkt"></param>
        /// <returns></returns>
        public static string CreateAusZusage(BT_Produkt _produkt)
        {
            if (_produkt != null)
            {
                if (_produkt.BAV != null)
                {
                    if (_produkt.BAV.Zusage != null)
                    {
                        if (_produkt.BAV.Zusage.AltersleistungsBeginn != null)
                        {
                            var artID = _produkt.BAV.Zusage.AltersleistungsBeginn.ArtID;
                            // lautGRV has no entry of its own and is reported under the
                            // statutory-start key, the reverse of the mapping in
                            // FuelleBiproZusage.
                            if (artID == BT_ST_VorgabeRentenbeginn.lautGRV)
                            {
                                return GesetzlicherRentenbeginn.Schluessel;
                            }
                            // Any other ArtID is matched by its enum name. A value without a
                            // matching key yields null, as does any missing link in the chain
                            // above.
                            var ro = Alle().FirstOrDefault(x => x.Schluessel == artID.ToString());
                            if (ro != null)
                            {
                                return ro.Schluessel;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public static DateTime BerechneRentenbeginnZumVollendetenLebensjahr(DateTime _gebDatum, int _endalter)
        {
            DateTime rentenBeginn;
            DateTime x = _gebDatum.AddYears(_endalter);
            // Example: born 1960-05-15 with end age 67 gives 2027-05-15, which is not a first, so
            // NaechsterMonatsErster adjusts it. Born 1960-05-01 gives 2027-05-01, which is kept.
            // AddYears from 29 February lands on 28 February in a non-leap year.
            if (x.Day == 1)
            {
                rentenBeginn = x;
            }
            else
            {
                rentenBeginn = x.NaechsterMonatsErster();
            }
            return rentenBeginn;
        }

        /// <summary>
        /// Errechnet das Ablaufdatum des übergebenen Elementarproduktes.
        /// Das Ablaufdatum kann sich noch ändern, falls die Person dann die regelgerechte Rente erhält.
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_produkt"></param>
        /// <param name="_ep"></param>
        /// <returns></returns>
        public static DateTime? GetAblaufdatum(BT_Person _person, BT_Produkt _produkt, BT_Elementarprodukt _ep)
        {
            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue)
            {
                return null;
            }

            DateTime gebDatum = _person.Geburtsdatum_DateTime.Value;
            // The start rule always comes from the main insurance, even when _ep is a rider.
            string rbSchluessel = CreateSchluessel(_produkt.GetHauptVersicherung());

            if (rbSchluessel == GesetzlicherRentenbeginn.Schluessel && _ep != null)
            {
                // Rente zur Regelaltersgrenze der GRV
                DateTime ablauf = gebDatum.GesetzlicherRentenBeginn();
                // The main insurance expires exactly on the statutory start date, whatever its
                // Endalter is.
                if (_ep.IstHauptversicherung == true)
                {
                    return ablauf;
                }

                // ep ist Zusatzversicherung
                int? eingabeLJZepAblauf = _person.Lebensalter(ablauf);
                if (_ep.Endalter.HasValue && eingabeLJZepAblauf.HasValue)
                {
                    // A rider keeps its age gap to that date. If the person is 67 at the statutory
                    // start and the rider's Endalter is 60, the expiry is that date minus 7 years.
                    // If either value is missing, control falls through to the general path below.
                    return ablauf.AddYears(_ep.Endalter.Value - eingabeLJZepAblauf.Value);
                }
            }

            // ep ist eHv bzw normale Versicherung
            if (_ep == null)
            {
                return null;
            }
            var endAlter = _ep.Endalter;
            if (endAlter == null || _ep.Beginn_DateTime == null)
            {
                return null;
            }

            DateTime beginnDatum = _ep.Beginn_DateTime.Value;
            int? lebensalterbeiBeginn = _person.Lebensalter(beginnDatum);
            if (lebensalterbeiBeginn == null)
            {
                return null;
            }

            // Example: a begin date of 2024-03-01 at age 40 with end age 65 gives 2049-03-01. An
            // empty key is treated like ganzjaehrig.
            if (String.IsNullOrEmpty(rbSchluessel) || rbSchluessel == Ganzjaehrig.Schluessel)
            {
                return beginnDatum.AddYears(endAlter.Value - lebensalterbeiBeginn.Value);
            }

            if (rbSchluessel == VollendetesLebensjahr.Schluessel)
            {
                return BerechneRentenbeginnZumVollendetenLebensjahr(gebDatum, endAlter.Value);
            }

            // CreateSchluessel yields only one of the three keys or null. So this line is reached
            // only with the statutory-start key, when the rider offset above could not be computed
            // but Endalter, Beginn and the age at Beginn are all present.
            throw new NotImplementedException(
                "GetAblaufDatum: Der gegebene _vorgabeRentenbeginn ist noch nicht implementiert.");
        }
    }
}
