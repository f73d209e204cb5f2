/*
 * Defines a fixed catalogue of tariff levels: single tariff, group tariffs K1 to K7, K3 with
 * conversion, fee tariff, conversion tariff, employee tariff and Spezialtarif50. Each level holds
 * an optional variant and an optional further product attribute, and a lookup key is derived from
 * these two values. The Create overloads map a key string, a variant plus attribute list, a
 * product or a tariff optimisation object back to a catalogue entry. They do this by scanning Alle
 * or AlleBav in order, so the enumeration order decides which entry is returned first. FuelleBipro
 * writes a chosen entry back onto a product, its main insurance or a tariff optimisation object.
 * The Auswahl methods build selection lists that are filtered by person status, group data or user
 * rights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// 2.9.5 Gruppentarife / Rabatte
    /// Info Klasse für Gruppentarife / Rabatte
    /// </summary>
    public class BT_TarifstufeInfo : BT_InfoMitSchluessel
    {
        /// <summary>Schlüssel des Erfassungsfelds der Tarifstufe.</summary>
        public const string TarifStufe = "TarifStufe";

        #region Konstruktoren

        /// <summary>
        /// Derives Schluessel from the two inputs. With both set, the key is the attribute name
        /// followed by the variant value. With no variant, it is the attribute name, or
        /// "Einzeltarif" when the attribute is missing too. With only a variant, it is the variant
        /// value. For example, Spezialtarif50 gets the enum name Spezialtarif50 as its key, and
        /// Einzeltarif gets "Einzeltarif".
        /// </summary>
        private BT_TarifstufeInfo(string _text, BT_EnumVarianteBasis _variante, BT_ST_WeiteresProduktAttribut? _weiteresAttribut)
            : base(_text)
        {
            Variante = _variante;
            WeiteresProduktAttribut = _weiteresAttribut;

            if (_variante != null && _weiteresAttribut != null)
            {
                Schluessel = _weiteresAttribut.Value.ToString() + _variante.Wert;
            }
            else if (_variante == null)
            {
                Schluessel = !_weiteresAttribut.HasValue ? "Einzeltarif" : _weiteresAttribut.Value.ToString();
            }
            else
            {
                Schluessel = _variante.Wert.ToString();
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Variant that FuelleBipro writes to the product, main insurance or tariff optimisation,
        /// and that the Create overloads match on. It is null for Einzeltarif and Spezialtarif50.
        /// </summary>
        public BT_EnumVarianteBasis Variante { get; set; }

        /// <summary>
        /// Optional further product attribute. Of the entries built in this class, only
        /// Spezialtarif50 sets one, so AlleWeiterenProduktAttribute yields just that value.
        /// </summary>
        public BT_ST_WeiteresProduktAttribut? WeiteresProduktAttribut { get; set; }

        #endregion

        #region statische Konstruktoren und statische Methoden

        /// <summary>
        /// Einzeltarif Konstruktor
        /// </summary>
        /// <returns>Einzeltarif RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo Einzeltarif
        {
            // Each access builds a new instance, as every accessor below does. Entries are
            // therefore matched through Variante, WeiteresProduktAttribut or Schluessel rather
            // than by reference.
            get { return new BT_TarifstufeInfo("Einzeltarif", null, null); }
        }

        /// <summary>
        /// K1 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K1 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K1
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K1", BT_EnumVarianteErweitert.RabattierterTarif_K1, null); }
        }

        /// <summary>
        /// K2 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K2 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K2
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K2", BT_EnumVarianteErweitert.RabattierterTarif_K2, null); }
        }

        /// <summary>
        /// K3 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K3 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K3
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K3", BT_EnumVarianteErweitert.RabattierterTarif_K3, null); }
        }

         /// <summary>
        /// K3U Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K3U RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K3Umwandlung
        {
            get { return new BT_TarifstufeInfo("K3 mit Umwandlung", BT_EnumVarianteErweitert.K3U, null); }
        }


        /// <summary>
        /// K4 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K4 RabattInfo Objekt</returns>
        private static BT_TarifstufeInfo K4
        {
            // Although private, K4 is still listed by Alle and AlleBav and offered by
            // AuswahlTaldazaBilanz, so callers reach it through those methods.
            get { return new BT_TarifstufeInfo("Gruppentarif K4", BT_EnumVarianteErweitert.RabattierterTarif_K4, null); }
        }

        /// <summary>
        /// K5 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K5 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K5
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K5", BT_EnumVarianteErweitert.RabattierterTarif_K5, null); }
        }

         /// <summary>
        /// K6 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K6 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K6
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K6", BT_EnumVarianteErweitert.RabattierterTarif_K6, null); }
        }

        /// <summary>
        /// K7 Konstruktor
        /// </summary>
        /// <returns>Gruppentarif K7 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo K7
        {
            get { return new BT_TarifstufeInfo("Gruppentarif K7", BT_EnumVarianteErweitert.RabattierterTarif_K7, null); }
        }

        /// <summary>
        /// Honorartarif Konstruktor
        /// </summary>
        /// <returns>Honorartarif RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo Honorartarif
        {
            get { return new BT_TarifstufeInfo("Honorartarif", BT_EnumVarianteErweitert.Honorartarife_H, null); }
        }

        /// <summary>
        /// Umwandlung Konstruktor
        /// </summary>
        /// <returns>Umwandlung Gruppentarif RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo Umwandlung
        {
            get { return new BT_TarifstufeInfo("Umwandlungstarif", BT_EnumVarianteErweitert.Umwandlungstarif_U, null); }
        }

        /// <summary>
        /// Mitarbeiter Konstruktor
        /// </summary>
        /// <returns>Mitarbeiter Gruppentarif RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo Mitarbeiter
        {
            get { return new BT_TarifstufeInfo("Mitarbeitertarif", BT_EnumVarianteErweitert.Mitarbeitertarif_M, null); }
        }

        /// <summary>
        /// Spezialtarif50 Konstruktor
        /// </summary>
        /// <returns>Spezialtarif50 RabattInfo Objekt</returns>
        public static BT_TarifstufeInfo Spezialtarif50
        {
            get { return new BT_TarifstufeInfo("Spezialtarif 50", null, BT_ST_WeiteresProduktAttribut.Spezialtarif50); }
        }

        /// <summary>
        /// Alle RabattInfo Konstruktoren
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_TarifstufeInfo> Alle()
        {
            // The order matters: Create(string) and the scans in Create return the first match, so
            // an earlier entry wins over a later one with the same key or variant.
            yield return Einzeltarif;
            yield return K1;
            yield return K2;
            yield return K3;
            yield return K4;
            yield return K5;
            yield return K6;
            yield return K7;
            yield return Honorartarif;
            yield return Umwandlung;
            yield return K3Umwandlung;
            yield return Mitarbeiter;
            yield return Spezialtarif50;
        }

        /// <summary>
        /// alle weiteren Produkt Attribute
        /// </summary>
        public static IEnumerable<BT_ST_WeiteresProduktAttribut> AlleWeiterenProduktAttribute
        {
            get
            {
                // Runs Alle again and builds new instances on every enumeration. Create enumerates
                // it several times per call, once inside each Any or Intersect.
                foreach (var rabattInfo in Alle())
                {
                    if (rabattInfo.WeiteresProduktAttribut != null)
                    {
                        yield return rabattInfo.WeiteresProduktAttribut.Value;
                    }    
                }
            }
        }

        /// <summary>
        /// erstellt anhand des Schlüssels die Info
        /// </summary>
        /// <param name="_variante">variante um zu suchen</param>
        /// <param name="_weitereAttribute">weiter Attribute um zu suchen</param>
        /// <returns>gefundener info</returns>
        public static BT_TarifstufeInfo Create(BT_EnumVarianteBasis _variante, BT_List<BT_ST_WeiteresProduktAttribut> _weitereAttribute)
        {
            // Without a variant, only the attribute list decides. A null or empty list gives
            // Einzeltarif.
            if (_variante == null)
            {
                if (_weitereAttribute == null || _weitereAttribute.Count == 0)
                {
                    return Einzeltarif;
                }

                // Any attribute outside the known set makes the result Einzeltarif. For example, a
                // list holding Spezialtarif50 plus one unknown attribute yields Einzeltarif. A
                // list holding only Spezialtarif50 passes this check and the next loop returns the
                // Spezialtarif50 entry.
                foreach (var weiteresAttribut in _weitereAttribute)
                {
                    if (!AlleWeiterenProduktAttribute.Any(_weiteresAttrib => _weiteresAttrib.Equals(weiteresAttribut)))
                    {
                        return Einzeltarif;
                    }
                }
                
                // Once every listed attribute is known, some entry carries one of them, so this
                // loop returns before reaching the final null.
                foreach (var rabattInfo in Alle())
                {
                    if (rabattInfo.WeiteresProduktAttribut != null)
                    {
                        if (_weitereAttribute.Contains(rabattInfo.WeiteresProduktAttribut.Value))
                        {
                            return rabattInfo;
                        }
                    }
                }
            }
            else
            {
                // With a variant, only entries whose Variante equals it are considered, in Alle
                // order. If none qualify, the method falls through to null.
                foreach (var rabattInfo in Alle().Where(_rabattInfo => _rabattInfo.Variante == _variante))
                {
                    // An entry carrying an attribute matches only if the list contains that
                    // attribute. When exactly one known attribute is in the list, it must also be
                    // that entry's attribute.
                    if (rabattInfo.WeiteresProduktAttribut != null)
                    {
                        if (!_weitereAttribute.Any(_weiteresAttrib => _weiteresAttrib.Equals(rabattInfo.WeiteresProduktAttribut)))
                        {
                            continue;
                        }

                        var intersect = AlleWeiterenProduktAttribute.Intersect(_weitereAttribute);
                        if (intersect.Count() == 1)
                        {
                            if (!rabattInfo.WeiteresProduktAttribut.Equals(intersect.FirstOrDefault()))
                            {
                                continue;
                            }
                        }
                        return rabattInfo;
                    }
                    
                    // wenn nutzer kein weiteresProduktAttribut besitzt
                    if (_weitereAttribute == null || AlleWeiterenProduktAttribute.Intersect(_weitereAttribute).Count() == 0)
                    {
                        // An entry without an attribute is returned only if the list is null or
                        // holds none of the known attributes. For example, variant K1 with a list
                        // containing Spezialtarif50 finds the K1 entry, fails that test and ends
                        // with null.
                        return rabattInfo;
                    }
                }
            }

            // Reached when no entry fits the combination of variant and attributes.
            return null;
        }


        /// <summary>
        /// erstellt anhand string die Info
        /// </summary>
        /// <param name="_text">Schluessel (eingabe wert)</param>
        /// <returns>gefundener info</returns>
        public static BT_TarifstufeInfo Create(string _text)
        {
            // Blank or whitespace-only input gives null, not Einzeltarif.
            if (string.IsNullOrWhiteSpace(_text))
            {
                return null;
            }
            
            // Uses string equality, so the text must equal the derived key exactly, including
            // case.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _text);
        }


        /// <summary>
        /// Resolves the entry for a product. bAV products are matched by variant alone through
        /// CreateBav. Other products are matched by variant plus the main insurance's further
        /// attributes. Without a main insurance the attribute list is null, so a null variant
        /// yields Einzeltarif.
        /// </summary>
        public static BT_TarifstufeInfo Create(BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                return null;
            }

            if (_produkt.IstBav())
            {
                return CreateBav(_produkt.Variante);
            }

            var vers = _produkt.GetHauptVersicherung();
            if (vers == null)
            {
                return Create(_produkt.Variante, null);
            }

            return Create(_produkt.Variante, vers.WeiteresProduktAttribut);
        }

        /// <summary>
        /// erstellt anhand der variant die bav info
        /// </summary>
        /// <param name="_variante">variante</param>
        /// <returns></returns>
        public static BT_TarifstufeInfo CreateBav(BT_EnumVarianteBasis _variante)
        {
            // Searches AlleBav, which leaves out Spezialtarif50. A null variant matches
            // Einzeltarif, and a variant no entry carries gives null.
            return AlleBav().FirstOrDefault(_rabattInfo => _rabattInfo.Variante == _variante);
        }

        /// <summary>
        /// erstellt anhand der Bav variant die Info
        /// </summary>
        /// <param name="_top">TopObjekt</param>
        /// <returns></returns>
        public static BT_TarifstufeInfo Create(BT_TarifOptimierung _top)
        {
            if (_top == null)
            {
                return null;
            }

            // Rabatt holds a variant, so only the variant is matched, the same way as for bAV
            // products.
            return CreateBav(_top.Rabatt);
        }

        /// <summary>
        /// Fuellung des BiproObjektes (BT_Produktbaustein)
        /// </summary>
        /// <param name="_text">zu fuellender Text</param>
        /// <param name="_produkt">Produktobjekt</param>
        public static void FuelleBipro(string _text, BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                return;
            }
            
            // Blank or unknown text makes Create return null, which the overload below turns into
            // clearing the variant.
            FuelleBipro(Create(_text), _produkt);
        }

        /// <summary>
        /// Fuellung des BiproObjektes (BT_Produktbaustein)
        /// </summary>
        /// <param name="_rabattInfo">zu fuellender Text</param>
        /// <param name="_produkt">Produktobjekt</param>
        public static void FuelleBipro(BT_TarifstufeInfo _rabattInfo, BT_Produkt _produkt)
        {
            // bei BAV wird nur die Variante gefuellt.
            _produkt.Variante = _rabattInfo == null ? null : _rabattInfo.Variante;
            // The product variant is set before the main insurance is checked, so a product
            // without a main insurance still gets its variant updated.
            var vers = _produkt.GetHauptVersicherung();
            if (vers == null)
            {
                return;
            }

            // Keeps the main insurance's variant identical to the product's variant.
            vers.Variante = _produkt.Variante;
            
            // For bAV products the further attributes stay untouched; only the variants are
            // synchronised.
            if (_produkt.IstBav())
            {
                return;
            }

            // nicht-bav: die Info's löschen
            foreach (var eintrag in AlleWeiterenProduktAttribute)
            {
                // Removes every known further attribute first, so the previous level's attribute
                // does not survive; other attributes stay. This runs before the null check, so
                // passing a null entry clears them as well.
                vers.WeiteresProduktAttribut.Remove(eintrag);
            }

            if (_rabattInfo == null)
            {
                return;
            }

            if (_rabattInfo.WeiteresProduktAttribut != null)
            {
                // For example, choosing Spezialtarif50 leaves both variants null and adds
                // Spezialtarif50 to the main insurance's attributes.
                vers.WeiteresProduktAttribut.Add(_rabattInfo.WeiteresProduktAttribut.Value);
            }
        }
        /// <summary>
        /// Fuellung des BiproObjektes (BT_Produktbaustein)
        /// </summary>
        /// <param name="_text">zu fuellender Text</param>
        /// <param name="_top">TarifOptimierung Objekt</param>
        public static void FuelleBipro(string _text, BT_TarifOptimierung _top)
        {
            if (_top == null)
            {
                return;
            }

            var info = Create(_text);
            // Spezialtarif50 has no variant, so choosing it sets Rabatt to null, the same result
            // as unknown text.
            _top.Rabatt = info == null ? null : info.Variante;
        }

        /// <summary>
        /// alle Bav relevanten Einträge Alle() - (Spezialtarif50)
        /// </summary>
        public static IEnumerable<BT_TarifstufeInfo> AlleBav()
        {
            // Same entries as Alle without Spezialtarif50, with Honorartarif moved to the end.
            // CreateBav and Create(BT_TarifOptimierung) use this list for their first match by
            // variant.
            yield return Einzeltarif;
            yield return K1;
            yield return K2;
            yield return K3;
            yield return K4;
            yield return K5;
            yield return K6;
            yield return K7;
            yield return Umwandlung;
            yield return K3Umwandlung;
            yield return Mitarbeiter;
            yield return Honorartarif;
        }

        /// <summary>
        /// erzeugt eine AuswahlListe
        /// </summary>
        /// <param name="produkt">BAV - Produkt</param>
        /// <param name="vp">RV Person</param>
        /// <param name="aktuellerBenutzer">angemeldeter benutzer</param>
        /// <returns>Auswahlliste</returns>
        public static List<BT_AuswahlEintrag<string>> AuswahlPensionszusageTop(BT_Produkt produkt, BT_Person vp, IBT_Benutzer aktuellerBenutzer)
        {
            var rueckgabe = new List<BT_AuswahlEintrag<string>>();
            BT_TarifOptimierung top = null;
            if (produkt != null
                && produkt.BAV != null
                && produkt.BAV.Zusage != null
                && produkt.BAV.Zusage.TarifOptimierung != null)
            {
                top = produkt.BAV.Zusage.TarifOptimierung;
            }
            // Einzeltarif is the first option in every case.
            rueckgabe.Add(Einzeltarif.AuswahlEintrag());

            // A missing person counts as not retired. Retirees get neither K1 nor K2 here, nor K5
            // below.
            var istRentner = vp != null && vp.HatStatusRentner();
            if (!istRentner)
            {
                rueckgabe.Add(K1.AuswahlEintrag());
                rueckgabe.Add(K2.AuswahlEintrag());
            }

            // K3 and K5 are offered only when the bAV commitment has optimisation data and the
            // group company is not R.
            if (top != null)
            {
                if (top.Konzern != BT_ST_Konzerngesellschaft.R)
                {
                    // The BORB product attribute excludes K3.
                    if (!top.Produktattribut.Contains(BT_ST_Produktattribut.BORB))
                    {
                        rueckgabe.Add(K3.AuswahlEintrag());
                    }

                    // K5 is additionally excluded by pF, by the
                    // group-insurance-without-entitlement attribute, or by retiree status.
                    if (!top.Produktattribut.Contains(BT_ST_Produktattribut.BORB) && !top.Produktattribut.Contains(BT_ST_Produktattribut.pF) && !top.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.GruppenversicherungOhneVersorgungsberechtigung) && !istRentner)
                    {
                        rueckgabe.Add(K5.AuswahlEintrag());
                    }
                }
            }

            return rueckgabe;
        }

        /// <summary>
        /// erzeugt eine AuswahlListe
        /// </summary>
        /// <param name="raldatorProdukt">RALDATOR - Produkt</param>
        /// <param name="tarifBegrenzungen">Tarifebegrenzung</param>
        /// <param name="hatBisexGrund">ausgelöst aufgrund Bisex-Grund</param>
        /// <returns>Auswahlliste</returns>
        public static List<BT_AuswahlEintrag<string>> AuswahlAuslagerungRaldator(BT_Produkt raldatorProdukt, BT_TarifBegrenzungen tarifBegrenzungen, bool hatBisexGrund)
        {
            // The first list comes from SucheRabatte on the product exactly as it is.
            var vers = raldatorProdukt.GetHauptVersicherung();
            var rueckgabe = tarifBegrenzungen.SucheRabatte(raldatorProdukt, false);

            // For immediate-start insurances the search is repeated with the BIV and
            // immediate-start attributes toggled, and both results are merged, widening the offer.
            if (vers.IstSofortbeginnend())
            {
                var bivAttribute = new[] { BT_ST_WeiteresProduktAttribut.BIV, BT_ST_WeiteresProduktAttribut.SofortbeginnendeAltersversorgung };

                if (vers.IstBisex())
                {
                    // Bisex case: both attributes are removed temporarily, the search is rerun,
                    // and afterwards both attributes are appended again.
                    vers.WeiteresProduktAttribut.RemoveAll(x => bivAttribute.Contains(x));

                    var rueckgabeBis = tarifBegrenzungen.SucheRabatte(raldatorProdukt, false);

                    // Union keeps the first list's order and drops entries that compare equal.
                    rueckgabe = rueckgabe.Union(rueckgabeBis).ToList();
                    
                    vers.WeiteresProduktAttribut.AddRange(bivAttribute);
                }
                else if (raldatorProdukt.IstUmwandlungsTarif() && hatBisexGrund)
                {
                    // Conversion tariff with a bisex reason: both attributes are added temporarily
                    // for the second search, then every occurrence of them is removed again.
                    vers.WeiteresProduktAttribut.AddRange(bivAttribute);

                    var rueckgabeBis = tarifBegrenzungen.SucheRabatte(raldatorProdukt, false);

                    rueckgabe = rueckgabe.Union(rueckgabeBis).ToList();
                    
                    vers.WeiteresProduktAttribut.RemoveAll(x => bivAttribute.Contains(x));
                }
            }

            // An empty result is replaced by one entry built with two null arguments, so the
            // caller never receives an empty list.
            if (rueckgabe.Count == 0)
            {
                rueckgabe.Add(new BT_AuswahlEintrag<string>(null, null));
            }
            return rueckgabe;
        }

        /// <summary>
        /// Auswahlliste für Taldaza Vers
        /// </summary>
        /// <returns>Auswahlliste für rabatte </returns>
        public static List<BT_AuswahlEintrag<string>> AuswahlTaldazaVers()
        {
            // Fixed offer with no conditions: Einzeltarif and K3 only.
            return new List<BT_AuswahlEintrag<string>>
                       {
                           Einzeltarif.AuswahlEintrag(),
                           K3.AuswahlEintrag(),
                       };
        }

        /// <summary>
        /// Auswahlliste für Taldaza Bilanz für bestimmten benutzer
        /// </summary>
        /// <param name="benutzer">aktueller benutzer</param>
        /// <returns>Auswahlliste für rabatt</returns>
        public static List<BT_AuswahlEintrag<string>> AuswahlTaldazaBilanz(IBT_Benutzer benutzer)
        {
            var rueckgabe = new List<BT_AuswahlEintrag<string>>();

            rueckgabe.Add(Einzeltarif.AuswahlEintrag());

            // With tariff access to the balance-sheet discounts, K1 to K4 are offered. Otherwise,
            // the separate K4 right adds only K4. Without either, only Einzeltarif remains.
            if (benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_TaldazaBilanzfoermigRabatte))
            {
                rueckgabe.Add(K1.AuswahlEintrag());
                rueckgabe.Add(K2.AuswahlEintrag());
                rueckgabe.Add(K3.AuswahlEintrag());
                rueckgabe.Add(K4.AuswahlEintrag());
            }
            else if (benutzer.IstRechtVorhanden(BT_Tarifezugriff.bAV_TaldazaBilanzfoermigRatentarifVerteilteKostenK4))
            {
                rueckgabe.Add(K4.AuswahlEintrag());    
            }

            return rueckgabe;
        }
        #endregion
    }
}
