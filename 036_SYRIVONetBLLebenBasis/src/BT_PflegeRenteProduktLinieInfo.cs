using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Hilfsfunktionen zur Produktlinie einer Pflegerente
    /// </summary>
    public static class BT_PflegeRenteProduktLinieInfo
    {
        /// <summary>
        /// Standardattribute für die Produktlinie "Standard"
        /// </summary>
        public static BT_List<BT_ST_Produktattribut> StandardTarifAttribute
        {
            get
            {
                // A new list is built on every access, so a caller that assigns or changes the
                // result never alters the set other callers receive.
                BT_List<BT_ST_Produktattribut> attribute = new BT_List<BT_ST_Produktattribut>();

                attribute.Add(BT_ST_Produktattribut.N); // Nachhaftung
                attribute.Add(BT_ST_Produktattribut.T); // BEZ Personen
                attribute.Add(BT_ST_Produktattribut.T_Leben); // BEZ-Personen
                attribute.Add(BT_ST_Produktattribut.T_Sach); // BEZ Sachen
                attribute.Add(BT_ST_Produktattribut.PfV); // Pflegveranlagung
                attribute.Add(BT_ST_Produktattribut.Schulung_KVG); // Schulung KVG
                attribute.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50); // konventioneller Tarif
                // Because EHPL is in this set, HatKarenzzeit reports true for a product that
                // carries the standard attributes.
                attribute.Add(BT_ST_Produktattribut.EHPL);

                return attribute;
            }
        }

        /// <summary>
        /// Standardattribute für die Produktlinie "Standard" (NbL)
        /// </summary>
        public static BT_List<BT_ST_Produktattribut> StandardTarifAttributeNBL
        {
            get
            {
                // This takes a fresh copy from StandardTarifAttribute, so adding the NBL attribute
                // leaves the base set at eight entries; this set has nine.
                BT_List<BT_ST_Produktattribut> attribute = StandardTarifAttribute;
                attribute.Add(BT_ST_Produktattribut.NBL_Vermittlung);

                return attribute;
            }
        }


        /// <summary>
        /// Attribute set for the variant with death benefit: it has EHI and EHI_Basis instead of
        /// EHPL and is used only by AnlageElementarProduktStandardproduktMitTodesfall.
        /// </summary>
        public static BT_List<BT_ST_Produktattribut> StandardTarifMitTodesfallAttribute
        {
            get
            {
                BT_List<BT_ST_Produktattribut> attribute = new BT_List<BT_ST_Produktattribut>();

                attribute.Add(BT_ST_Produktattribut.N); // Nachhaftung
                attribute.Add(BT_ST_Produktattribut.T); // BEZ Personen
                attribute.Add(BT_ST_Produktattribut.T_Leben); // BEZ-Personen
                attribute.Add(BT_ST_Produktattribut.T_Sach); // BEZ Sachen
                attribute.Add(BT_ST_Produktattribut.PfV); // Pflegveranlagung
                attribute.Add(BT_ST_Produktattribut.Schulung_KVG); // Schulung KVG
                attribute.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50); // konventioneller Tarif
                attribute.Add(BT_ST_Produktattribut.EHI);
                attribute.Add(BT_ST_Produktattribut.EHI_Basis);

                return attribute;
            }
        }

        /// <summary>
        /// Kompletter Eintrag der Produktlinie "Standardtarif"
        /// </summary>
        public static BT_AuswahlEintrag<string> StandardTarif
        {
            // A new entry is created on each access, so compare entries by Schluessel rather than
            // by reference.
            get { return new BT_AuswahlEintrag<string>(StandardTarifSchluessel, AnzeigeTextStandardTarif); }
        }



        /// <summary>
        /// Schlüssel der Produktlinie "Standardtarif"
        /// </summary>
        private const string StandardTarifSchluessel = "StandardTarif";

        /// <summary>
        /// Anzeigetext der Produktlinie "Standardtarif"
        /// </summary>
        private const string AnzeigeTextStandardTarif = "Standard";


        /// <summary>
        /// Auswahlliste mit allen Produktlinien und ihren Schlüsseln in einer Liste
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste
        {
            // The selection list is materialised from GetListeKomplett, which currently yields the
            // standard tariff as its only entry.
            get { return BT_PflegeRenteProduktLinieInfo.GetListeKomplett().ToList(); }
        }


        /// <summary>
        /// Ermittelt das Höchsteintrittsalter des Standardtarifs in Jahren
        /// </summary>
        /// <returns>Höchsteintrittsalter in Jahren</returns>
        public static int? HoechstEintrittAlterStandardTarif()
        {
            // The maximum entry age is fixed at 75 years; it is returned as nullable for callers
            // that treat a missing limit as null.
            return HoechsteintrittsalterStandardTarif;
        }


        /// <summary>
        /// Steht für das Höchsteintrittsalter im Standardtarif der Pflegerente
        /// </summary>
        private const int HoechsteintrittsalterStandardTarif = 75;

        /// <summary>
        /// Liefert den Default-Wert des Deckungsumfangs.
        /// </summary>
        /// <returns></returns>
        public static BT_AuswahlEintrag<string> GetDefaultTarif()
        {
            return StandardTarif;
        }

        /// <summary>
        /// Liefert den Default-Wert des Deckungsumfangs. Die Anzeige-Option!
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultTarifWertText()
        {
            // Wert is the display text ("Standard"), while Schluessel is the stored key
            // ("StandardTarif").
            return GetDefaultTarif().Wert;
        }

        /// <summary>
        /// Liefert den Default-Wert des Deckungsumfangs. Die Schlüssel-Option!
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultTarifWertSchluessel()
        {
            return GetDefaultTarif().Schluessel;
        }

        /// <summary>
        /// Gibt eine bereichsübergreifende Liste der verfügbaren Varianten zurück
        /// </summary>
        /// <returns>Liste der auswählbaren Optionen</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> GetListeKomplett()
        {
            yield return StandardTarif;
        }

        /// <summary>
        /// Setzt aus dem übergebenen Wert alle Biprofelder dieser Variante im Produkt.
        /// </summary>
        /// <param name="wert">Wert für den Schlüssel (im Sinne der Kalima-Datenhaltung)</param>
        /// <param name="produkt">Produkt</param>
        public static void FuelleBiPro(string wert, ref BT_Produkt produkt, BT_TAA taa = null)
        {
            // A null product is ignored without an error, unlike
            // AnlageElementarProduktStandardprodukt, which throws on null.
            if (produkt == null)
            {
                return;
            }

            // Both branches run the same steps, so any key, including an unknown one, leaves the
            // product set up as the standard tariff.
            if (wert == StandardTarifSchluessel)
            {
                // The follow-up collection period is cleared before the standard attributes are
                // written.
                EntferneFolgebeitragErhebungszeitraum(ref produkt);
                AnlageElementarProduktStandardprodukt(ref produkt);
            }
            else
            {
                EntferneFolgebeitragErhebungszeitraum(ref produkt);
                AnlageElementarProduktStandardprodukt(ref produkt);

            }
        }

        /// <summary>
        /// Entfernt den Folgebeitrag Erhebungszeitraum im übergebenen Pflegerentenprodukt.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt Pflege-Rente</param>
        public static void EntfernePflegeRenteFolgeBeitragErhebungszeitraum(ref BT_Produkt lebenProdukt)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    return;
                }

                // The follow-up premium is taken as the first premium of the care component whose
                // type is not the initial premium.
                BT_Beitrag beitrag = GetFolgebeitrag(lebenProdukt);

                if (beitrag != null)
                {
                    // Only the collection period is cleared; the premium itself stays in the
                    // product.
                    beitrag.Erhebung = null;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gibt den Folgebeitrag des übergebenen Pflegerentenprodukts zurück
        /// </summary>
        /// <param name="lebenProdukt">Produkt Pflege-Rente</param>
        /// <returns>Beitrag</returns>
        public static BT_Beitrag GetFolgebeitrag(BT_Produkt lebenProdukt)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    return null;
                }

                BT_PflegeAbsicherung pflegeAbsicherung = lebenProdukt.GetPflegeAbsicherungHV();

                if (pflegeAbsicherung != null)
                {
                    // If there are several non-initial premiums, only the first one in list order
                    // is returned.
                    return pflegeAbsicherung.Beitrag.FirstOrDefault(beitrag => beitrag.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag);
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Entfernt die Pflegerentenaufschubdauer im übergebenen Produkt.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt Pflege-Rente</param>
        public static void EntfernePflegeRenteAufschubdauer(ref BT_Produkt lebenProdukt)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    return;
                }

                BT_PflegeAbsicherung pflegeAbsicherung = lebenProdukt.GetPflegeAbsicherungHV();

                if (pflegeAbsicherung != null)
                {
                    // Setting the deferral to null also makes GetPflegeleistungAbAlter return null
                    // for this product.
                    pflegeAbsicherung.Aufschubzeit = null;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Entfernt die Dynamik im übergebenen Pflegerentenprodukt.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt Pflege-Rente</param>
        public static void EntferneDynamik(ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_lebenProdukt == null)
                {
                    return;
                }

                BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();

                if (hauptProdukt != null)
                {
                    if (hauptProdukt.Dynamik != null)
                    {
                        // The dynamics list is emptied but kept, so later code still finds a list
                        // that is not null.
                        hauptProdukt.Dynamik.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex; 
            }
        }

        /// <summary>
        /// Entfernt den Folgebeitrag Erhebungszeitraum im übergebenen Pflegerentenprodukt. 
        /// </summary>
        /// <param name="_lebenProdukt">Produkt Pflege-Rente</param>
        public static void EntferneFolgebeitragErhebungszeitraum(ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_lebenProdukt == null)
                {
                    return;
                }

                // This delegates to the care-specific method, which applies the same null check.
                EntfernePflegeRenteFolgeBeitragErhebungszeitraum(ref _lebenProdukt);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Entfernt die Aufschubdauer im übergebenen Pflegerentenprodukt. 
        /// </summary>
        /// <param name="_lebenProdukt">Produkt Pflege-Rente</param>
        public static void EntferneAufschubdauer(ref BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_lebenProdukt == null)
                {
                    return;
                }

                EntfernePflegeRenteAufschubdauer(ref _lebenProdukt);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Führt <see cref="SetWartezeit"/> auf dem übergebene Lebenprodukt durch
        /// </summary>
        /// <param name="_lebenProdukt">Lebensprodukt mit PflegeAbsicherung</param>
        /// <param name="_wert">Wartezeit in Jahren <see cref="BT_Dauer.LaufzeitJahre"/></param>
        public static void SetzeWartezeit(ref BT_Produkt _lebenProdukt, int? _wert)
        {
            try
            {
                if (_lebenProdukt == null)
                {
                    return;
                }

                // A null value removes the waiting period, and a number sets it in whole years.
                SetWartezeit(ref _lebenProdukt, _wert);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Setzt die Wartezeit des Pflegebausteins in Jahren
        /// </summary>
        /// <param name="lebenProdukt">Produkt, welches den Pflegebaustein <see cref="BT_PflegeAbsicherung"/> enhält</param>
        /// <param name="wert">Wert für die Wartezeit [Null, bestimmt]</param>
        public static void SetWartezeit(ref BT_Produkt lebenProdukt, int? wert)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    return;
                }

                if (wert != null)
                {
                    BT_Dauer wartezeit = new BT_Dauer();
                    wartezeit.LaufzeitJahre = wert.Value;

                    // This expects the product to contain a care component; if none is found, the
                    // exception is logged and rethrown.
                    lebenProdukt.GetPflegeAbsicherungHV().Wartezeit = wartezeit;
                }
                else
                {
                    // Wert wird entfernt
                    lebenProdukt.GetPflegeAbsicherungHV().Wartezeit = null;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        ///  Entfernt die Karenzzeit aus dem Produkt.
        /// </summary>
        /// <param name="_lebenProdukt">Pflegerenten-Produkt</param>
        public static void EntferneKarenzzeit(ref BT_Produkt lebenProdukt)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    return;
                }

                // Passing null as the key makes the waiting-period helper remove its fields.
                BT_PflegeRenteKarenzzeitInfo.FuelleBiPro(null, ref lebenProdukt);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Liest aus dem Produkt den Deckungsumfang als Anzeigewert 
        /// </summary>
        /// <param name="produkt">Auszufüllendes Produkt</param>
        /// <returns>Anzeigewert</returns>
        public static string ProduktlinieAnzeigewert(BT_Produkt produkt)
        {
            try
            {
                if (produkt == null)
                {
                    return null;
                }

                // The key is derived from the product's attributes, not read from a stored field.
                string schluessel = Create(produkt);
                if (!string.IsNullOrEmpty(schluessel))
                {
                    var eintrag = Auswahlliste.FirstOrDefault(_value => _value.Schluessel == schluessel);
                    if (eintrag != null)
                    {
                        return eintrag.Wert;
                    }
                }
                // An empty string, as opposed to null, means the product matches no known product
                // line; null is returned only for a null product.
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Ermittelt für den übergebenen Biprovertrag die Schlüssel-Variante des Deckungsumfangs.
        /// </summary>
        /// <param name="_lebenProdukt">Auszuwertender Biprovertrag</param>
        /// <returns>Schlüssel-Variante des Deckungsumfangs</returns>
        public static string Create(BT_Produkt _lebenProdukt)
        {
            try
            {
                if (_lebenProdukt == null)
                {
                    return string.Empty;
                }

                // The standard tariff is the only variant recognised, so any product that is not
                // standard yields an empty key.
                if (IstStandardTarif(_lebenProdukt))
                {
                    return StandardTarif.Schluessel;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Prüft das übergebene Produkt auf den genutzten Standardtarif hin
        /// </summary>
        /// <param name="_lebenProdukt">Produkt, welches geprüft werden soll</param>
        /// <returns>Wahr, wenn es sich bei dem übergebenen Produkt um den Standardtarif handelt, ansonsten falsch.</returns>
        public static bool IstStandardTarif(BT_Produkt _lebenProdukt)
        {
            try
            {
                // The initial true is always replaced by the attribute check below.
                bool result = true;

                if (_lebenProdukt == null)
                {
                    throw new ArgumentNullException("Der Wert NULL ist hier nicht zulässig. Parameter: _lebenProdukt");
                }

                // Products of this group company are checked against the set that includes the NBL
                // attribute, and all others against the base set.
                if (_lebenProdukt.Versicherungsunternehmen != null && _lebenProdukt.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.Elmelia_Deutschland)
                {
                    result = CheckGegenStandardattribute(_lebenProdukt, StandardTarifAttributeNBL);
                }
                else
                {
                    result = CheckGegenStandardattribute(_lebenProdukt, StandardTarifAttribute);
                }

                // Any additional product attribute on the main insurance rules out the standard
                // tariff, even when the main attribute set matches.
                BT_Elementarprodukt eprodukt = _lebenProdukt.GetHauptVersicherung();
                if (eprodukt != null && eprodukt.WeiteresProduktAttribut != null && eprodukt.WeiteresProduktAttribut.Count > 0)
                {
                    result = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Prüft die Attributsliste eines Produkts gegen die übergebenen Standardattribute
        /// </summary>
        /// <param name="lebenProdukt">Produkt, welches geprüft werden soll</param>
        /// <param name="standardAttribute">Die zu prüfenden Standardattribute</param>
        /// <returns></returns>
        public static bool CheckGegenStandardattribute(BT_Produkt lebenProdukt, BT_List<BT_ST_Produktattribut> standardAttribute)
        {
            try
            {
                if (lebenProdukt == null)
                {
                    throw new ArgumentNullException("Der Wert NULL ist hier nicht zulässig. Parameter: _lebenProdukt");
                }

                if (standardAttribute == null)
                {
                    throw new ArgumentNullException("Der Wert NULL ist hier nicht zulässig. Parameter: standardAttribute");
                }

                // Vorab-Annahme: Es handelt sich um einen Standardtarif
                bool result = true;
                BT_Elementarprodukt eprodukt = lebenProdukt.GetHauptVersicherung();

                if (eprodukt != null)
                {
                    // Attribute
                    if (eprodukt.Produktattribut != null)
                    {
                        // The counts must be equal and every product attribute must appear in the
                        // standard set. For example, the eight product attributes N, T, T_Leben,
                        // T_Sach, PfV, Schulung_KVG, KlassischNichtFondsgebunden_50 and EHPL match the base set, while a ninth
                        // attribute fails the count check.
                        if (eprodukt.Produktattribut.Count == standardAttribute.Count)
                        {
                            // Durchlaufe die Produktattribute und prüfe ob ein Attribut in
                            // den URA-Tarif-Produktattributen enthalten ist
                            foreach (BT_ST_Produktattribut itemProduktattribut in eprodukt.Produktattribut)
                            {
                                // The loop stops at the first attribute that is not in the
                                // standard set.
                                if (!standardAttribute.Contains(itemProduktattribut))
                                {
                                    //Attribut gefunden, welches nicht im URA-Tarif verwendet wird.
                                    result = false;

                                    // Fluchtweg
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A count that differs from the standard set is rejected without
                            // checking the individual attributes.
                            result = false;
                        }
                    }
                    else
                    {
                        // Es sind keine Produktattribute vorhanden
                        result = false;
                    }
                }
                else
                {
                    // Hauptversicherung nicht vorhanden
                    result = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Legt das Elementarprodukt für den Standardtarif in das Biprovertragsobjekt an
        /// </summary>
        /// <param name="_lebenProdukt">Biprovertrag für Pflegerente</param>
        public static void AnlageElementarProduktStandardprodukt(ref BT_Produkt produkt)
        {
            try
            {
                if (produkt == null)
                {
                    throw new ArgumentNullException("Der Wert NULL ist hier nicht zulässig. Parameter: _lebenProdukt");
                }

                // Dynamik nur anlegen, wenn es sich auch um den Standardtarif handelt
                if (!IstStandardTarif(produkt))
                {
                    EntferneDynamik(ref produkt);
                    // This flag marks the dynamics to be taken from the presets again.
                    produkt.DynamikAusVoreinstellungen = true;
                }

                BT_PflegeAbsicherung _pflege = produkt.GetPflegeAbsicherungHV();

                // The old lists are emptied before the new ones are assigned, so any other holder
                // of the old list reference also sees it empty.
                if (_pflege.Produktattribut != null)
                {
                    _pflege.Produktattribut.Clear();
                }

                if (_pflege.WeiteresProduktAttribut != null)
                {
                    _pflege.WeiteresProduktAttribut.Clear();
                }

                // The choice here depends on IstNbl, while IstStandardTarif chooses by group
                // company. The set written here is the one that recognition later compares
                // against.
                if (produkt.IstNbl())
                {
                    _pflege.Produktattribut = StandardTarifAttributeNBL;
                }
                else
                {
                    _pflege.Produktattribut = StandardTarifAttribute;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Legt das Elementarprodukt für den Standardtarif in das Biprovertragsobjekt an
        /// </summary>
        /// <param name="_lebenProdukt">Biprovertrag für Pflegerente</param>
        public static void AnlageElementarProduktStandardproduktMitTodesfall(ref BT_Produkt produkt)
        {
            try
            {
                if (produkt == null)
                {
                    throw new ArgumentNullException("Der Wert NULL ist hier nicht zulässig. Parameter: _lebenProdukt");
                }

                // In this variant dynamics are always removed, without a prior check for the
                // standard tariff.
                EntferneDynamik(ref produkt);
                produkt.DynamikAusVoreinstellungen = true;

                BT_PflegeAbsicherung _pflege = produkt.GetPflegeAbsicherungHV();
                if (_pflege != null)
                {
                    if (_pflege.Produktattribut != null)
                    {
                        _pflege.Produktattribut.Clear();
                    }

                    if (_pflege.WeiteresProduktAttribut != null)
                    {
                        _pflege.WeiteresProduktAttribut.Clear();
                    }

                    if (_pflege.Produktattribut != null)
                    {
                        _pflege.Produktattribut.Clear();
                    }

                    // This assigns a freshly built list, so the product does not share it with any
                    // other product.
                    _pflege.Produktattribut = StandardTarifMitTodesfallAttribute;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Prüft, ob die Karenzzeit im Vertrag angelegt ist.
        /// </summary>
        /// <param name="_lebenProdukt">Biprovertrag</param>
        /// <returns>True wenn die Karenzzeit angelegt ist, sonst false.</returns>
        public static bool HatKarenzzeit(BT_Produkt _lebenProdukt)
        {
            try
            {
                // The method returns false for a null product, a missing main insurance or a
                // missing attribute list, and never throws for those cases.
                if (_lebenProdukt != null)
                {
                    BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();

                    if (hauptProdukt != null)
                    {
                        if (hauptProdukt.Produktattribut != null)
                        {
                            if (hauptProdukt.Produktattribut.Contains(BT_ST_Produktattribut.EHPL))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BasisFunktion, ex);
                throw ex;
            }
        }

        /// <summary>
        /// The start age of the care benefit is the entry age plus the deferral in years. For
        /// example, with an entry age of 50 and a deferral of 15, the result is 65. The method
        /// returns null when the person, product, care component or deferral is missing.
        /// </summary>
        public static int? GetPflegeleistungAbAlter(BT_Produkt _lebenProdukt, BT_Person _person)
        {
	        int? result = null;
	
	        if (_person != null)
	        {
		        if (_lebenProdukt != null)
		        {
			        BT_PflegeAbsicherung _pflege = _lebenProdukt.GetPflegeAbsicherungHV();
			        if (_pflege != null)
			        {
				        if (_pflege.Aufschubzeit != null)
				        {
					        BT_Dauer _dauer = _pflege.Aufschubzeit;
					
					        if (_person.Geburtsdatum_DateTime != null)
					        {
						        if (_lebenProdukt.Beginn_DateTime != null)
						        {
							        // The age is calculated at the product's start date, not at
							        // the current date.
							        int _alter = BL.Basis.BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, 
								        _lebenProdukt.Beginn_DateTime.Value);
							        result = _alter + _dauer.LaufzeitJahre;
						        }
						        else
						        {
							        // Without a start date or a birth date, only the deferral
							        // years are returned, not an age.
							        result = _dauer.LaufzeitJahre;
						        }
					        }
					        else
					        {
						        result = _dauer.LaufzeitJahre;
					        }
				        }
				        else
				        {
					        result = null;
				        }
			        }
			        else
			        {
				        result = null;
			        }
		        }
		        else
		        {
			        result = null;
		        }
	        }
	        else
	        {
		        result = null;
	        }

	        return result;
        }

    }
}
