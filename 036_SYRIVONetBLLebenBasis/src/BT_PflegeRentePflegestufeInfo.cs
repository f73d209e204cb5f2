/*
 * Reads and writes the guaranteed care-pension percentages for care levels 1 to 3 on a BiPRO
 * product's care-protection entry, and supplies the 0 to 100 selection list and the per-level
 * defaults for them. The read methods find the first VersicherungssummeOderLeistung item whose
 * ArtID matches the level and return its Wert. The fill methods either overwrite that item's Wert
 * or, if no such item exists, append a new percentage item with a fresh GUID as ObjektID. In the
 * second case they also add a VorgabeBerechnung to the product that points to that ID. The two
 * private helpers build these objects, and the link between them holds only because both receive
 * the same ObjektID.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Holds only static members and no state, so every property access and every call works either
    /// on newly built objects or on the product passed in.
    /// </summary>
    public class BT_PflegeRentePflegestufeInfo
    {
        #region Öffentliche Attribute

        public static List<BT_AuswahlEintrag<decimal?>> Auswahlliste
        {
            get
            {
                // Builds a new list on each access with 21 entries from 0 to 100 in steps of 5,
                // each value paired with its own text; a caller that changes the returned list
                // does not affect later reads.
                var result = new BT_List<BT_AuswahlEintrag<decimal?>>
                             {
                                 new BT_AuswahlEintrag<decimal?>(0, "0"),
                                 new BT_AuswahlEintrag<decimal?>(5, "5"),
                                 new BT_AuswahlEintrag<decimal?>(10, "10"),
                                 new BT_AuswahlEintrag<decimal?>(15, "15"),
                                 new BT_AuswahlEintrag<decimal?>(20, "20"),
                                 new BT_AuswahlEintrag<decimal?>(25, "25"),
                                 new BT_AuswahlEintrag<decimal?>(30, "30"),
                                 new BT_AuswahlEintrag<decimal?>(35, "35"),
                                 new BT_AuswahlEintrag<decimal?>(40, "40"),
                                 new BT_AuswahlEintrag<decimal?>(45, "45"),
                                 new BT_AuswahlEintrag<decimal?>(50, "50"),
                                 new BT_AuswahlEintrag<decimal?>(55, "55"),
                                 new BT_AuswahlEintrag<decimal?>(60, "60"),
                                 new BT_AuswahlEintrag<decimal?>(65, "65"),
                                 new BT_AuswahlEintrag<decimal?>(70, "70"),
                                 new BT_AuswahlEintrag<decimal?>(75, "75"),
                                 new BT_AuswahlEintrag<decimal?>(80, "80"),
                                 new BT_AuswahlEintrag<decimal?>(85, "85"),
                                 new BT_AuswahlEintrag<decimal?>(90, "90"),
                                 new BT_AuswahlEintrag<decimal?>(95, "95"),
                                 new BT_AuswahlEintrag<decimal?>(100, "100")
                             };

                return result;
            }
        }

        /// <summary>
        /// Default for level 1, built anew on each access; 40 is also one of the Auswahlliste
        /// values, but it is a separate instance from the list entry.
        /// </summary>
        public static BT_AuswahlEintrag<decimal?> PflegeStufeIStandard => new BT_AuswahlEintrag<decimal?>(40, "40");

        /// <summary>
        /// Default for level 2; the defaults rise with the level, from 40 to 70 to 100.
        /// </summary>
        public static BT_AuswahlEintrag<decimal?> PflegeStufeIIStandard => new BT_AuswahlEintrag<decimal?>(70, "70");

        /// <summary>
        /// Default for level 3, equal to the highest value in Auswahlliste.
        /// </summary>
        public static BT_AuswahlEintrag<decimal?> PflegeStufeIIIStandard => new BT_AuswahlEintrag<decimal?>(100, "100");

        #endregion // Öffentliche Attribute

        #region Öffentliche Methoden

        /// <summary>
        /// Returns the stored level-1 percentage, or null when the product, its care-protection
        /// entry, that entry's item list or a matching item is missing; a matching item whose Wert
        /// is null also yields null, so a caller cannot tell these cases apart.
        /// </summary>
        public static decimal? CreatePflegeStufe1(BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                // FirstOrDefault keeps only the first item with this ArtID and ignores later ones;
                // for example, items [Stufe2=70, Stufe1=40, Stufe1=50] give 40.
                var versicherungsart = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                    where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1 select item).FirstOrDefault();

                if (versicherungsart != null)
                {
                    return versicherungsart.Wert;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as CreatePflegeStufe1 but for level 2; it returns null under the same
        /// conditions.
        /// </summary>
        public static decimal? CreatePflegeStufe2(BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                var versicherungsart = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                                        where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2 select item).FirstOrDefault();

                if (versicherungsart != null)
                {
                    return versicherungsart.Wert;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as CreatePflegeStufe1 but for level 3; it returns null under the same
        /// conditions.
        /// </summary>
        public static decimal? CreatePflegeStufe3(BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                var versicherungsart = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                                        where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3 select item).FirstOrDefault();

                if (versicherungsart != null)
                {
                    return versicherungsart.Wert;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the level-1 percentage into the product in place, changing the object behind
        /// produkt rather than replacing it; when the product, its care-protection entry or that
        /// entry's item list is missing, the call does nothing and creates no entry.
        /// </summary>
        public static void FuelleBiProProzentsatzPflegestufe1(decimal? wert, ref BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                var versicherungsartExistiert = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                                                 where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1 select item).FirstOrDefault();

                // Ist die Versicherungsart schon im BiPro-Attribut enthalten, dann kann ein Update gemacht werden
                // Das muss geschehen, damit keine weiteren versicherungsarten vom selben Typ zu doublets führt!
                if (versicherungsartExistiert != null)
                {
                    // An update changes only Wert and keeps the item's ObjektID, unit and its
                    // VorgabeBerechnung reference; a null wert is stored as null, and if
                    // duplicates exist only the first is changed.
                    versicherungsartExistiert.Wert = wert;
                }
                else
                {
                    // A fresh GUID string is never empty, so the helper always returns an object
                    // here; new items always get the unit Prozent_10.
                    var versicherungssummeOderLeistung = VersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1, wert, 
                                                                                        BT_ST_Werteinheit.Prozent_10, System.Guid.NewGuid().ToString());
                    produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);

                    // The VorgabeBerechnung refers to the item just created through its ObjektID
                    // and is added only in this branch; for example, a first call with 40 adds one
                    // item and one reference, and a second call with 70 only sets that item's Wert
                    // to 70.
                    produkt.VorgabeBerechnung.Add(VorgabeBerechnung(BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe1, 
                                                                    BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung, versicherungssummeOderLeistung.ObjektID));
                }
            }
        }

        /// <summary>
        /// Level-2 version of FuelleBiProProzentsatzPflegestufe1, with the same in-place update,
        /// the same no-op on missing parts and the same paired creation.
        /// </summary>
        public static void FuelleBiProProzentsatzPflegestufe2(decimal? wert, ref BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                var versicherungsartExistiert = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                                                 where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2 select item).FirstOrDefault();

                // Ist die Versicherungsart schon im BiPro-Attribut enthalten, dann kann ein Update gemacht werden
                // Das muss geschehen, damit keine weiteren versicherungsarten vom selben Typ zu doublets führt!
                if (versicherungsartExistiert != null)
                {
                    versicherungsartExistiert.Wert = wert;
                }
                else
                {
                    // Creates the level-2 item with unit Prozent_10 and a new GUID, so the helper
                    // cannot return null here.
                    var versicherungssummeOderLeistung = VersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2, wert,
                                                                                        BT_ST_Werteinheit.Prozent_10, System.Guid.NewGuid().ToString());
                    produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);

                    // Adds the reference for the new level-2 item; an update never reaches this
                    // line, so no second reference appears.
                    produkt.VorgabeBerechnung.Add(VorgabeBerechnung(BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe2,
                                                                    BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung, versicherungssummeOderLeistung.ObjektID));
                }

            }
        }

        /// <summary>
        /// Level-3 version of FuelleBiProProzentsatzPflegestufe1, with the same in-place update,
        /// the same no-op on missing parts and the same paired creation.
        /// </summary>
        public static void FuelleBiProProzentsatzPflegestufe3(decimal? wert, ref BT_Produkt produkt)
        {
            if (produkt != null && produkt.GetPflegeAbsicherungHV()?.VersicherungssummeOderLeistung != null)
            {
                var versicherungsartExistiert = (from item in produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung 
                                                 where item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3 select item).FirstOrDefault();

                // Ist die Versicherungsart schon im BiPro-Attribut enthalten, dann kann ein Update gemacht werden
                // Das muss geschehen, damit keine weiteren versicherungsarten vom selben Typ zu doublets führt!
                if (versicherungsartExistiert != null)
                {
                    versicherungsartExistiert.Wert = wert;
                }
                else
                {
                    // Creates the level-3 item with unit Prozent_10 and a new GUID, so the helper
                    // cannot return null here.
                    var versicherungssummeOderLeistung = VersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3, wert,
                                                                                        BT_ST_Werteinheit.Prozent_10, System.Guid.NewGuid().ToString());
                    produkt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Add(versicherungssummeOderLeistung);

                    // Adds the reference for the new level-3 item; it uses the ObjektID of the
                    // item created just above.
                    produkt.VorgabeBerechnung.Add(VorgabeBerechnung(BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe3,
                                                                    BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung, versicherungssummeOderLeistung.ObjektID));
                }

            }
        }

        #endregion  // Öffentliche Methoden

        #region Hilfsmethoden

        /// <summary>
        /// Erstellt ein BiPro-VersicherungssummeOderLeistung Attribut
        /// </summary>
        /// <param name="enumVersicherungssummeOderLeistungBasis">Pflegestufe</param>
        /// <param name="wert">Prozentsatz Leistung Pflegerente</param>
        /// <param name="einheit">Werteinheit von Wert</param>
        /// <param name="objectId">ID für das BiPro-VersicherungssummeOderLeistung Attribut</param>
        static BT_VersicherungssummeOderLeistung VersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis enumVersicherungssummeOderLeistungBasis, decimal? wert, 
                                                                                BT_ST_Werteinheit einheit, string objectId)
        {
            // A null or empty ID returns null instead of an object; every caller in this class
            // passes a new GUID string, so none of them reaches this branch.
            if (string.IsNullOrEmpty(objectId))
                return null;

            var versicherungssummoderleistung = new BT_VersicherungssummeOderLeistung()
                                                {
                                                    ArtID = enumVersicherungssummeOderLeistungBasis,
                                                    Wert = wert,
                                                    Werteinheit = einheit,
                                                    ObjektID = objectId
                                                };

            return versicherungssummoderleistung;
        }

        /// <summary>
        /// Erstellt ein BiPro-VorgabeBerechnung Attribut
        /// </summary>
        static BT_VorgabeBerechnung VorgabeBerechnung(BT_EnumVorgabeBerechnungBasis enumVorgabeBerechnungBasis, BT_EnumVorgabeBerechnungKontextBasis enumVorgabeBerechnungKontextBasis, string objectId)
        {
            // Same guard as the item helper; the ID passed here is the ObjektID of the item to
            // reference and is stored as ReferenzAufObjektID.
            if (string.IsNullOrEmpty(objectId))
                return null;

            var vorgabeBerechnung = new BT_VorgabeBerechnung()
                                    {
                                        ArtID = enumVorgabeBerechnungBasis,
                                        Kontext = enumVorgabeBerechnungKontextBasis,
                                        ReferenzAufObjektID = objectId
                                    };

            return vorgabeBerechnung;
        }
        #endregion  // Hilfsmethoden
    }
}
