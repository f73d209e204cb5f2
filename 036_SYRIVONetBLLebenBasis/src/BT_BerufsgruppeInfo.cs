/*
 * Keeps a fixed set of ten occupation-group entries, each tying a display text and key to a group
 * enum value, an occupation title, an occupation key and a digit. Static lookups find an entry by
 * key, enum value or digit, or from the first elementary product of a product that has a group
 * with an ArtID. FuelleBipro writes an entry's enum into the product and its title and key into
 * the person. Create(produkt, person) and GetKey read that back and succeed only when both person
 * values match the entry. The check methods test permission and consistency and return an error
 * message or null.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BerufsgruppeInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Private, so the ten static fields are the only instances and Alle() yields the complete
        /// set.
        /// </summary>
        private BT_BerufsgruppeInfo(string text, string schluessel, BT_EnumBerufsgruppeBasis berufsgruppe, string berufsbezeichnung, string berufsschluessel, int ziffer)
            : base(text, schluessel)
        {
            Berufsgruppe = berufsgruppe;
            Berufsbezeichnung = berufsbezeichnung;
            Berufsschluessel = berufsschluessel;
            BerufsgruppeZiffer = ziffer;
        }

        #region Properties

        public BT_EnumBerufsgruppeBasis Berufsgruppe { get; set; }

        public string Berufsbezeichnung { get; set; }

        public string Berufsschluessel { get; set; }

        public int BerufsgruppeZiffer { get; set; }

        #endregion

        #region Statische Felder

        /// <summary>
        /// Keys, titles, occupation keys and digits are all distinct across the ten entries, so
        /// each lookup below matches at most one entry.
        /// </summary>
        public static readonly BT_BerufsgruppeInfo Bg1 = new BT_BerufsgruppeInfo("BG 1", "BG1", BT_EnumBerufsgruppeErweitert._1, "Beruf BG1", "999990", 1);
        public static readonly BT_BerufsgruppeInfo Bg2 = new BT_BerufsgruppeInfo("BG 2", "BG2", BT_EnumBerufsgruppeErweitert._2, "Beruf BG2", "999991", 2);
        public static readonly BT_BerufsgruppeInfo Bg3 = new BT_BerufsgruppeInfo("BG 3", "BG3", BT_EnumBerufsgruppeErweitert._3, "Beruf BG3", "999992", 3);
        public static readonly BT_BerufsgruppeInfo Bg4 = new BT_BerufsgruppeInfo("BG 4", "BG4", BT_EnumBerufsgruppeErweitert._4, "Beruf BG4", "999993", 4);
        public static readonly BT_BerufsgruppeInfo Bg5 = new BT_BerufsgruppeInfo("BG 5", "BG5", BT_EnumBerufsgruppeErweitert._5, "Beruf BG5", "999994", 5);
        public static readonly BT_BerufsgruppeInfo Bg6 = new BT_BerufsgruppeInfo("BG 6", "BG6", BT_EnumBerufsgruppeErweitert._6, "Beruf BG6", "999995", 6);
        public static readonly BT_BerufsgruppeInfo Bg7 = new BT_BerufsgruppeInfo("BG 7", "BG7", BT_EnumBerufsgruppeErweitert._7, "Beruf BG7", "999996", 7);
        public static readonly BT_BerufsgruppeInfo Bg8 = new BT_BerufsgruppeInfo("BG 8", "BG8", BT_EnumBerufsgruppeErweitert._8, "Beruf BG8", "999997", 8);
        public static readonly BT_BerufsgruppeInfo Bg9 = new BT_BerufsgruppeInfo("BG 9", "BG9", BT_EnumBerufsgruppeErweitert._9, "Beruf BG9", "999998", 9);
        public static readonly BT_BerufsgruppeInfo Bg10 = new BT_BerufsgruppeInfo("BG 10", "BG10", BT_EnumBerufsgruppeErweitert._10, "Beruf BG10", "999999", 10);

        #endregion


        #region Nützliche Funktionen

        /// <summary>
        /// The iterator restarts on each call, and its order from Bg1 to Bg10 fixes the order of
        /// the selection list and which entry FirstOrDefault picks.
        /// </summary>
        public static IEnumerable<BT_BerufsgruppeInfo> Alle()
        {
            yield return Bg1; yield return Bg2; yield return Bg3; yield return Bg4; yield return Bg5;
            yield return Bg6; yield return Bg7; yield return Bg8; yield return Bg9; yield return Bg10;
        }


        /// <summary>
        /// Builds one selection entry per group in Alle() order, so the list always has ten
        /// entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetKompletteAuswahlliste()
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>();
            foreach (BT_BerufsgruppeInfo bgInfo in Alle())
            {
                list.Add(bgInfo.AuswahlEintrag());
            }
            return list;
        }

        /// <summary>
        /// Compares with the string == operator, which is case-sensitive, so "bg1" finds nothing
        /// and null is returned.
        /// </summary>
        public static BT_BerufsgruppeInfo Create(string key)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == key);
        }

        public static BT_BerufsgruppeInfo Create(BT_EnumBerufsgruppeBasis berufsgruppe)
        {
            return Alle().FirstOrDefault(x => x.Berufsgruppe == berufsgruppe);
        }

        /// <summary>
        /// Only the first elementary product whose group has a non-null ArtID counts, and later
        /// products are not consulted; null is returned when there is none.
        /// </summary>
        public static BT_BerufsgruppeInfo Create(BT_Produkt produkt)
        {
            if (produkt == null)
            {
                return null;
            }
            BT_Elementarprodukt ep = produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault(x => x.Berufsgruppe != null && x.Berufsgruppe.ArtID != null);
            if (ep == null)
            {
                return null;
            }
            return Create(ep.Berufsgruppe.ArtID);
        }

        /// <summary>
        /// Example: a product with the enum of group 3 and a person with title "Beruf BG3" and key
        /// "999992" gives Bg3. Any other title or key, or a null person, gives null even though the
        /// product group is known.
        /// </summary>
        public static BT_BerufsgruppeInfo Create(BT_Produkt produkt, BT_Person person)
        {
            if (produkt == null)
            {
                return null;
            }
            BT_Elementarprodukt ep = produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault(x => x.Berufsgruppe != null && x.Berufsgruppe.ArtID != null);
            if (ep == null)
            {
                return null;
            }
            BT_BerufsgruppeInfo berufsgruppeInfo = Create(ep.Berufsgruppe.ArtID);
            if (berufsgruppeInfo != null && person != null)
            {
                string beruf = person.GetBeruf();
                string berufsschluessel = person.GetBerufsschluessel();
                if (beruf == berufsgruppeInfo.Berufsbezeichnung && berufsschluessel == berufsgruppeInfo.Berufsschluessel)
                {
                    return berufsgruppeInfo;
                }
            }
            return null;
        }


        /// <summary>
        /// Digits run from 1 to 10, so 0 or 11 returns null.
        /// </summary>
        public static BT_BerufsgruppeInfo Create(int berufsgruppeZiffer)
        {
            return Alle().FirstOrDefault(x => x.BerufsgruppeZiffer == berufsgruppeZiffer);
        }


        /// <summary>
        /// Wenn ein Produkt und eine Person mit übermittelten Berufsgruppe und Beruf vorliegen,
        /// wird der Schlüssel zurückgegeben, der der vorhandenen Berufsgruppe entspricht
        /// </summary>
        public static string GetKey(BT_Produkt produkt, BT_Person vp)
        {
            BT_BerufsgruppeInfo bgInfo = Create(produkt, vp);
            return bgInfo?.Schluessel;
        }

        /// <summary>
        /// An unknown key leaves product and person unchanged, without any message.
        /// </summary>
        public static void FuelleBipro(BT_Produkt produkt, BT_Person person, string key)
        {
            BT_BerufsgruppeInfo bgInfo = Create(key);
            bgInfo?.FuelleBipro(produkt, person);
        }

        /// <summary>
        /// An unknown digit likewise fills nothing.
        /// </summary>
        public static void FuelleBipro(BT_Produkt produkt, BT_Person person, int berufsgruppe)
        {
            BT_BerufsgruppeInfo bgInfo = Create(berufsgruppe);
            bgInfo?.FuelleBipro(produkt, person);
        }

        /// <summary>
        /// Produkt und Person werden für einen Angebotsvergleich mit Daten gefüllt.
        /// </summary>
        public void FuelleBipro(BT_Produkt produkt, BT_Person person)
        {
            // Only BT_ArbeitskraftAbsicherung products receive the group. An earlier elementary
            // product of another type with its own group still wins in Create(produkt). The method
            // dereferences produkt and person without a null check.
            foreach (BT_ArbeitskraftAbsicherung el in produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                BT_Berufsgruppe bg = el.Berufsgruppe;
                // A missing group object is created, so afterwards every such product carries this
                // entry's enum.
                if (bg == null)
                {
                    bg = new BT_Berufsgruppe();
                    el.Berufsgruppe = bg;
                }
                bg.ArtID = Berufsgruppe;
            }
            // Berufstaetigkeit is created on demand, for the same reason, before title and key are
            // written.
            if (person.Berufstaetigkeit == null)
            {
                person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            person.Berufstaetigkeit.Beruf = Berufsbezeichnung;
            person.Berufstaetigkeit.Berufsschluessel = Berufsschluessel;
        }


        /// <summary>
        /// Checks run in order and the first failure is returned. Permission is required only when
        /// the person's title is one of the ten entry titles. The product must then yield an entry,
        /// and finally the groups and person values must agree.
        /// </summary>
        public static IBT_Meldung PruefeBerufsgruppeDirekterfassung(BT_Person vp, BT_Produkt produkt, IBT_Benutzer benutzer)
        {
            string beruf = vp.GetBeruf();
            if (GetAlleBgBerufsbezeichnungen().Contains(beruf) && !BT_ErmittlungsartBerufsgruppeInfo.IstDirekterfassungErlaubt(benutzer))
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBipro, null, "Die Berufsgruppe darf nicht direkt vorgegeben werden.");
            }

            BT_BerufsgruppeInfo bg = Create(produkt);
            if (bg == null)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBipro, null, "Die Berufsgruppe ist nicht richtig erfasst.");
            }

            string meldung = null;
            string schluessel = vp.GetBerufsschluessel();
            // Collects the group enum of every BT_ArbeitskraftAbsicherung product so they can be
            // compared with one another and with the entry.
            BT_EnumBerufsgruppeBasis[] berufsgruppen = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Select(x => x.GetBerufsgruppeEnum()).ToArray();
            // An empty array, a null first element or any differing element goes to the else
            // branch.
            if (berufsgruppen.Length > 0 && berufsgruppen[0] != null && berufsgruppen.All(x => x == berufsgruppen[0]))
            {
                BT_EnumBerufsgruppeBasis enumBg = berufsgruppen[0];
                // Example: all groups carry the enum of BG4 and the title is "Beruf BG4", but the
                // person's key is "999992", so the key mismatch produces the message.
                if (beruf != bg.Berufsbezeichnung || schluessel != bg.Berufsschluessel || enumBg != bg.Berufsgruppe)
                {
                    meldung = "Die Berufsgruppe ist nicht korrekt bestückt.";
                }
            }
            else
            {
                meldung = "In den Elementarprodukten sind unterschiedliche oder keine Berufsgruppen bestückt.";
            }
            // Null means the check passed, and a message of type FehlerBipro means it failed.
            return string.IsNullOrEmpty(meldung) ? null : BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBipro, null, meldung);
        }


        public static IBT_Meldung PruefeBerufsgruppeDirekterfassung(BT_Elementarprodukt elProd, IBT_Benutzer benutzer)
        {
            // Permission is checked before presence, so a user without permission gets this
            // message even when the group is filled.
            if (!BT_ErmittlungsartBerufsgruppeInfo.IstDirekterfassungErlaubt(benutzer))
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBipro, null, "Zum direkten Erfassen einer Berufsgruppe ist eine Kennung erforderlich.");
            }

            // A null product, a missing group and a missing ArtID all lead to the same message.
            if (elProd == null || elProd.Berufsgruppe == null || elProd.Berufsgruppe.ArtID == null)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.FehlerBipro, null, "Die Berufsgruppe ist nicht bestückt.");
            }

            return null;
        }

        /// <summary>
        /// Lazily projects the ten titles, which the check above uses to tell whether a person's
        /// title is one of the fixed entry titles.
        /// </summary>
        public static IEnumerable<string> GetAlleBgBerufsbezeichnungen()
        {
            return Alle().Select(x => x.Berufsbezeichnung);
        }

        #endregion
    }
}
