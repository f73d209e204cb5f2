/*
 * Lists the allowed statutory age surcharge rates and maps a selection key to and from the
 * surcharge condition on a tariff. The rates are 0 percent, then 15 to 50 percent in steps of 5.
 * Each entry carries a display text, the percentage as a decimal and an enum reason whose name is
 * passed to the base as its second argument. Getter reads the tariff's current reason through
 * GesetzlZuschlagGrund and returns the matching key. Setter replaces the tariff's statutory
 * surcharge condition with one built from the chosen entry, or removes it when the key is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_AlterszuschlagInfo : BT_InfoMitSchluessel
    {
        public decimal Zuschlag { get; private set; }
        public AlterszuschlagGrund Grund { get; private set; }

        /// <summary>
        /// The member names double as text values: ToString gives "Z25" for Z25, and Setter writes
        /// that text into the condition's Grund.
        /// </summary>
        public enum AlterszuschlagGrund
        {
            Z00,
            Z15,
            Z20,
            Z25,
            Z30,
            Z35,
            Z40,
            Z45,
            Z50
        }

        public BT_AlterszuschlagInfo(string text, decimal zuschlag, AlterszuschlagGrund grund) : base(text, grund.ToString())
        {
            Zuschlag = zuschlag;
            Grund = grund;
        }

        /// <summary>
        /// Every getter creates a fresh instance, so Create compares entries by Schluessel, not by
        /// reference.
        /// </summary>
        public static BT_AlterszuschlagInfo Z00 
        {
            get { return new BT_AlterszuschlagInfo("0 %", 0m, AlterszuschlagGrund.Z00); }
        }

        public static BT_AlterszuschlagInfo Z15
        {
            get { return new BT_AlterszuschlagInfo("15 %", 15m, AlterszuschlagGrund.Z15); }
        }

        public static BT_AlterszuschlagInfo Z20
        {
            get { return new BT_AlterszuschlagInfo("20 %", 20m, AlterszuschlagGrund.Z20); }
        }

        public static BT_AlterszuschlagInfo Z25
        {
            get { return new BT_AlterszuschlagInfo("25 %", 25m, AlterszuschlagGrund.Z25); }
        }

        public static BT_AlterszuschlagInfo Z30
        {
            get { return new BT_AlterszuschlagInfo("30 %", 30m, AlterszuschlagGrund.Z30); }
        }

        public static BT_AlterszuschlagInfo Z35
        {
            get { return new BT_AlterszuschlagInfo("35 %", 35m, AlterszuschlagGrund.Z35); }
        }

        public static BT_AlterszuschlagInfo Z40
        {
            get { return new BT_AlterszuschlagInfo("40 %", 40m, AlterszuschlagGrund.Z40); }
        }

        public static BT_AlterszuschlagInfo Z45
        {
            get { return new BT_AlterszuschlagInfo("45 %", 45m, AlterszuschlagGrund.Z45); }
        }

        public static BT_AlterszuschlagInfo Z50
        {
            get { return new BT_AlterszuschlagInfo("50 %", 50m, AlterszuschlagGrund.Z50); }
        }

        /// <summary>
        /// Yields the nine rates in ascending order, so Liste shows them in this order and Create
        /// returns the first entry whose key matches.
        /// </summary>
        public static IEnumerable<BT_AlterszuschlagInfo> Alle()
        {
            yield return Z00;

            yield return Z15;

            yield return Z20;

            yield return Z25;

            yield return Z30;

            yield return Z35;

            yield return Z40;

            yield return Z45;

            yield return Z50;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            return Alle().Select(z => z.AuswahlEintrag());
        }

        /// <summary>
        /// Returns null when no entry's Schluessel equals the argument.
        /// </summary>
        public static BT_AlterszuschlagInfo Create(string schlüssel)
        {
            return Alle().FirstOrDefault(a => a.Schluessel == schlüssel);
        }

        public static string Getter(BT_Tarif tarif)
        {
            if(tarif == null)
            {
                return null;
            }

            // Goes through the tariff's current reason text, so a value that matches none of the
            // nine entries yields null instead of a key.
            var item = Create(tarif.GesetzlZuschlagGrund());

            if(item == null)
            {
                return null;
            }

            return item.Schluessel;
        }

        public static void Setter(BT_Tarif tarif, string schlüssel)
        {
            if(tarif == null)
            {
                return;
            }

            var item = Create(schlüssel);

            // An unrecognised key clears the surcharge by removing the first condition with
            // category Zuschlag and kind GesetzlicherZuAbschlag, and all other conditions stay.
            if(item == null)
            {
                var kondition = 
                    tarif.Kondition.OfType<BT_Kondition>().FirstOrDefault(
                    k => k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag 
                        && k.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag);

                tarif.Kondition.Remove(kondition);

                return;
            }

            // This replaces the statutory surcharge conditions; the other conditions on the tariff
            // stay. For example, Z25 yields the condition: Grund "Z25", Wert 25, unit percent.
            tarif.Kondition.RemoveAll(k => k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                           && k.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag);
            // Zuschlag holds whole percent numbers, so Z25 stores Wert 25, not 0.25, and the entry
            // added here is the only statutory surcharge condition left on the tariff.
            tarif.Kondition.Add(
                                      new BT_Kondition()
                                          {
                                              KategorieID =
                                                  BT_EnumKategorieIDBasis.Zuschlag,
                                              ArtID =
                                                  BT_EnumKonditionBasis.GesetzlicherZuAbschlag,
                                              Grund =
                                                  item.Grund.ToString(),
                                              Wert =
                                                  item.Zuschlag,
                                              Werteinheit =
                                                  BT_ST_Werteinheit.Prozent_10
                                          });
        }
    }
}
