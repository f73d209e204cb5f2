/*
 * Manages the life-insurance side of an application: short descriptions and summary rows for
 * riders, a search over tariff names, product attributes, and the health questionnaires of insured
 * persons. SetKurzbezeichnungen fills the Kurzbeschreibung of elementary products through two
 * cached lookups in GetSummaryText. erstelleSummaryTextTabellePunkt8 reads that same property for
 * up to seven rider kinds. The tariff search reads names that are unzipped from an embedded
 * resource once and then served from a cache. BereinigeAntragsFragen and the two
 * ErmittleAntragsart overloads use the shared PartnerListe and TAA to decide, per insured person,
 * which questionnaire type applies and whether existing answers must be discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Suche;
using BT_Antrag = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// BT_LebenBasis - Diese Klasse beinhaltet die Basis der Anleitungen für die Sparte Leben
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Methoden

        /// <summary>
        /// Fills two parallel lists, so index i in SummaryTextListe and index i in
        /// AblaufTerminListe describe the same rider. Riders are checked in a fixed order: B, R,
        /// UB, UR, SHB, SHR, SH. Each one found for the person adds exactly one entry to both
        /// lists.
        /// </summary>
        public void erstelleSummaryTextTabellePunkt8(out List<string> SummaryTextListe, out List<string> AblaufTerminListe, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // Both out lists are created before any early return, so callers always get non-null
            // lists, possibly empty.
            SummaryTextListe = new List<string>();
            AblaufTerminListe = new List<string>();

            // A product without riders yields two empty lists.
            if (_lebenProdukt.HatZusatzversicherungen() == false)
                return;

            // A rider that is missing for this person is skipped entirely, which keeps the two
            // lists the same length.
            BT_ArbeitskraftAbsicherung BBfAK = _lebenProdukt.GetBeitragsbefreiung(_person);
            if (BBfAK != null)
            {
                // Kurzbeschreibung stays null when GetSummaryText found no text for the tariff
                // key; the placeholder keeps the row visible instead of adding a null entry.
                string Bzeichnung = BBfAK.Kurzbeschreibung ?? "<SummaryText B fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                // A null expiry text is replaced by a placeholder, so the expiry list never
                // receives null and stays aligned with the description list.
                string Termin = BBfAK.AblaufText() ?? "<Ablauftermin B fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung Renten = _lebenProdukt.GetBuzRente(_person);
            if (Renten != null)
            {
                string Bzeichnung = Renten.Kurzbeschreibung ?? "<SummaryText R fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = Renten.AblaufText() ?? "<Ablauftermin R fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung UBAK = _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person);
            if (UBAK != null)
            {
                string Bzeichnung = UBAK.Kurzbeschreibung ?? "<SummaryText UB fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = UBAK.AblaufText() ?? "<Ablauftermin UB fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung UR = _lebenProdukt.GetUnfallrenteUR(_person);
            if (UR != null)
            {
                string Bzeichnung = UR.Kurzbeschreibung ?? "<SummaryText UR fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = UR.AblaufText() ?? "<Ablauftermin UR fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung SHRBB = _lebenProdukt.GetSchnellHilfeRenteSHB(_person);
            if (SHRBB != null)
            {
                string Bzeichnung = SHRBB.Kurzbeschreibung ?? "<SummaryText SHB fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = SHRBB.AblaufText() ?? "<Ablauftermin SHB fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung SHRKlassisch = _lebenProdukt.GetSchnellHilfeRenteSHR(_person);
            if (SHRKlassisch != null)
            {
                string Bzeichnung = SHRKlassisch.Kurzbeschreibung ?? "<SummaryText SHR fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = SHRKlassisch.AblaufText() ?? "<Ablauftermin SHR fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }

            BT_ArbeitskraftAbsicherung SH = _lebenProdukt.GetSchnellHilfeSH(_person);
            if (SH != null)
            {
                string Bzeichnung = SH.Kurzbeschreibung ?? "<SummaryText SH fehlt>";
                SummaryTextListe.Add(Bzeichnung);

                string Termin = SH.AblaufText() ?? "<Ablauftermin SH fehlt>"; ;
                AblaufTerminListe.Add(Termin);
            }
        }

        /// <summary>
        /// SetKurzbezeichnung
        /// Setzt die Kurzbezeichnungen der Versorgung bzw. des Versorgers in Abhängigkeit der versicherten Personen des Produkts.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        public void SetKurzbezeichnungen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            if (_lebenProdukt.GetHauptVersicherung() == null)
                return;

            int stufe = 0;

            foreach (BT_Elementarprodukt _elementarprodukt in _lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>())
            {
                // The tier is forced to 0 in three cases: NES products; fund-linked products
                // except the one-provider junior protection letter; and conventional comfort
                // pensions at tier 100 that have a constant death benefit or a single premium. In
                // every other case the product's own tier is used, and 0 when it is unset. For
                // example, a conventional comfort pension at tier 100 with a single premium looks
                // up its text with tier 0.
                if (_elementarprodukt.IstNES() ||
                    (_elementarprodukt.IstFondsgebunden() && !_elementarprodukt.IstJuniorSchutzBriefEinVersorger()) ||
                    (_elementarprodukt.IstKonventionell() && _elementarprodukt.IstComfortRente() && (_elementarprodukt.HatTodesfallleistungKonstant() || _elementarprodukt.IstEinmalbeitrag()) && _elementarprodukt.Tarifstufe == 100))
                    stufe = 0;
                else
                    stufe = _elementarprodukt.Tarifstufe ?? 0;

                // The result can be null when no text is configured for this key and tier;
                // downstream, the summary table then shows its placeholder.
                _elementarprodukt.Kurzbeschreibung = GetSummaryText(_elementarprodukt.TKZ, _elementarprodukt.HatAbrufphase(), stufe);
                // The main insured person does not depend on the elementary product, so every
                // iteration gets the same result.
                BT_Person _vp = _lebenProdukt.GetVersichertePersonHV(this.PartnerListe);

                //die Kurzbezeichnung muss für Schulkinder angepasst werden
                if (_vp != null && _vp.IstBerufSchuelerStudentSchuelerBu())
                {
                    // Only these three exact rider texts are rewritten for pupils and students.
                    // Any other text, or one that differs in spacing, is left unchanged.
                    if (_elementarprodukt.Kurzbeschreibung == "Berufsunfähigkeits-Zusatzversicherung - Beitragsfreiheit (B)")
                        _elementarprodukt.Kurzbeschreibung = "Schulunfähigkeits-Zusatzversicherung - Beitragsfreiheit (B)";
                    else if (_elementarprodukt.Kurzbeschreibung == "Berufsunfähigkeits-Zusatzversicherung - Beitragsfreiheit plus (Bp)")
                        _elementarprodukt.Kurzbeschreibung = "Schulunfähigkeits-Zusatzversicherung - Beitragsfreiheit plus (Bp)";
                    else if (_elementarprodukt.Kurzbeschreibung == "Berufsunfähigkeits-Zusatzversicherung - Rente (R)")
                        _elementarprodukt.Kurzbeschreibung = "Schulunfähigkeits-Zusatzversicherung - Rente (R)";
                }
            }
        }

        /// <summary>
        /// GetSummaryText returns the SummaryText of a ProductKey according to the Wording rules.
        /// </summary>
        /// <param name="_TKZ">Product-Key</param>
        /// <param name="_abrufphase">indicates if product is in withdrawal period</param>
        /// <param name="_stufe">price tier</param>
        /// <returns>Summarytext or Null if SummaryText is not available</returns>
        private string GetSummaryText(string _TKZ, bool _abrufphase, int _stufe)
        {
            // The messages returned by both cache lookups are not evaluated here; only the
            // returned objects decide the result.
            string meldung = string.Empty;

            // The first stage maps tariff key and tier to an entry whose Schluessel selects the
            // wording. The second stage maps that key and the withdrawal-phase flag to the final
            // text.
            BT_SummaryTexteSL summarySL = BT_SummaryTexteSLCache.TryGetSummaryTexteSL(_TKZ, _stufe, out meldung);
            if (summarySL != null)
            {
                BT_SummaryTexteLO summaryLO = BT_SummaryTexteLOCache.TryGetSummaryTexteLO(summarySL.Schluessel, _abrufphase, out meldung);
                if (summaryLO != null)
                    return summaryLO.SummaryText;
            }

            // Null is returned when either stage finds nothing, and SetKurzbezeichnungen stores
            // that null as the description.
            return null;
        }

        /// <summary>
        /// Tariftsuche
        /// </summary>
        /// <param name="_suchbegriff"></param>
        /// <returns></returns>
        public static List<string> Tarifsuche(string _suchbegriff)
        {
            // EinfacheTarifsuche is handed to Suche as a delegate rather than called directly.
            return Suche(_suchbegriff, EinfacheTarifsuche);
        }

        public static List<string> EinfacheTarifsuche(string _suchbegriff)
        {
            // Empty or whitespace-only terms return an empty list and do not load the tariff
            // names.
            if (string.IsNullOrWhiteSpace(_suchbegriff))
                return new List<string>();

            List<string> gleitendenSchaden = Tarifbezeichnungen();

            // Every occurrence of 27 in the term becomes 28 before matching. A term containing 27
            // therefore only matches names that contain 28 at that position.
            _suchbegriff = _suchbegriff.Replace("27", "28");

            // A case-insensitive substring match takes priority. The weighted search runs only
            // when there is no direct hit, in the search mode for tariff names.
            List<string> hilf = gleitendenSchaden.Where(t => t.ToLower().Contains(_suchbegriff.ToLower())).ToList();
            // Substring hits are returned in their order in the source list. The weighted fallback
            // returns only the hit strings of its results and drops any other data it produces.
            if (hilf != null && hilf.Count() > 0)
                return hilf;
            else
                return BT_StringlistenSuche.GewichteteSuche(_suchbegriff, gleitendenSchaden, Suchmodi.Tarife).Select(_se => _se.Treffer).ToList();
        }

        /// <summary>
        /// Tarifbezeichnungen
        /// Lesen der Tarifbezeichnungen aus den Quelldaten
        /// </summary>
        /// <returns></returns>
        public static List<string> Tarifbezeichnungen()
        {
            // Null from the loader is passed on unchanged rather than turned into an empty list.
            string[] tarifbezeichnungen = LebenTarifbezeichnungenAlsArray();
            if (tarifbezeichnungen != null)
                return tarifbezeichnungen.ToList();

            return null;
        }

        /// <summary>
        /// LebenTarifbezeichnungenAlsArray
        /// Lebenstarifbezeichnungen aus den Quelldaten zurück liefern
        /// </summary>
        /// <returns></returns>
        public static string[] LebenTarifbezeichnungenAlsArray()
        {
            // Names are cached per line of business, so the zip is unpacked only on the first
            // call, or again whenever the cache holds nothing for Leben_010.
            string tarifbezeichnungen = BT_TarifbezeichnungenCache.AusCache(BT_ST_Sparte.Leben_010);
            if(string.IsNullOrEmpty(tarifbezeichnungen))
            {
                // The embedded resource is unzipped as UTF-8 using a password taken from
                // PdfHelfer. The result is stored even when it is empty, and the whitespace check
                // below then yields null.
                tarifbezeichnungen = Basis.BT_AllgemeineFunktionen.EntpackenZip(Properties.Resources.Tarifbezeichnungen, Encoding.UTF8, PdfHelfer.BtpdfPasswort);
                BT_TarifbezeichnungenCache.Add(tarifbezeichnungen, BT_ST_Sparte.Leben_010);
            }

            // Each line of the unpacked text becomes one tariff name. A trailing newline adds a
            // final empty entry.
            if (!String.IsNullOrWhiteSpace(tarifbezeichnungen))
                return tarifbezeichnungen.Split(new Char[]{ '\n'});
            else
                return null;
        }

        /// <summary>
        /// GetProduktattribute
        /// Filter für eine Anzahl Eigenschaften von Produkten
        /// </summary>
        /// <param name="_listeneintrag"></param>
        /// <returns></returns>
        public static BT_Produktattribute GetProduktattribute(string _listeneintrag)
        {
            // Entries come from the cache when present; otherwise they are built from the list
            // entry and stored.
            BT_Produktattribute produktattribute = BT_ProduktattributeCache.AusCache(_listeneintrag);
            if (produktattribute != null)
                return produktattribute;

            produktattribute = BT_Produktattribute.Create(_listeneintrag);
            if (produktattribute != null)
            {
                BT_ProduktattributeCache.Add(_listeneintrag, produktattribute);
                return produktattribute;
            }

            // When Create returns null, nothing is cached, so the next call for the same entry
            // tries to build it again.
            return null;
        }

        /// <summary>
        /// VeraendereCompassPersonenIDs
        /// Verändert je nach dem, ob es einen Versorger gibt oder nicht, die Personen-ID des Kindes im Compass-Fragenkomplex.
        /// Grundlage dafür ist, dass die Fragen des Compass-Fragenkomplex immer an Person 101 hängen.
        /// </summary>
        /// <param name="_kind"></param>
        /// <param name="_versorgerVorhanden"></param>
        public void VeraendereCompassPersonenIDs(BT_Person _kind, bool _versorgerVorhanden)
        {
            if (_kind == null)
                return;

            // Only the first risk check of the child is rewritten. Persons without any risk check
            // are left unchanged.
            List<BT_Risikopruefung> risikofragen = _kind.GetRisikopruefung();
            if (risikofragen.Count > 0)
                foreach (BT_Fragenkomplex fragenkomplex in risikofragen[0].Fragenkomplex)
                    foreach (BT_Element hauptpunkt in fragenkomplex.Element)
                        VeraendereCompassPersonenIDsVonKomplexeFrage(hauptpunkt, _versorgerVorhanden);
        }


        /// <summary>
        /// VeraendereCompassPersonenIDsVonKomplexeFrage
        /// Ersetze rekursiv die Personen-IDs der Fragen des Compass-Fragenkomplex von denen, die als Parameter übergeben worden sind.
        /// Gliederungspunkte sind dabei ggf. rekursiv durchsucht zu werden.
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="_versorgerVorhanden"></param>
        private static void VeraendereCompassPersonenIDsVonKomplexeFrage(BT_Element _element, bool _versorgerVorhanden)
        {
            // An element is either a simple question, whose IDs are rewritten, or an outline
            // point, whose children are walked recursively. Any other element type is ignored.
            BT_EinfacheFrage frage = _element as BT_EinfacheFrage;
            BT_Gliederungspunkt gliederungspunkt = _element as BT_Gliederungspunkt;

            if (frage != null)
            {
                // With a provider present, the 101 markers become 102; without one, they are
                // restored to 101. Repeating a call with the same flag finds nothing left to
                // replace and changes nothing.
                if (_versorgerVorhanden)
                {
                    // technische ID der Frage setzen!
                    frage.TechnischeID = frage.TechnischeID.Replace("101_", "102_");
                    
                    // fachliche ID der Frage setzen!
                    frage.FachlicheID = frage.FachlicheID.Replace("27_101", "27_102");
                }
                else
                {
                    //101_ wieder einschreiben!
                    frage.TechnischeID = frage.TechnischeID.Replace("102_", "101_");

                    //fachliche ID der Frage
                    frage.FachlicheID = frage.FachlicheID.Replace("27_102", "27_101");
                } 
            }
            else if (gliederungspunkt != null)
            {
                // The recursion descends to any depth, so questions nested under several outline
                // levels are rewritten as well.
                foreach (BT_Element unterelement in gliederungspunkt.Element)
                    VeraendereCompassPersonenIDsVonKomplexeFrage(unterelement, _versorgerVorhanden);
            }
        }

        /// <summary>
        /// Fragenbogen löschen
        /// Bereinigt die Risikofragen der versicherten Personen
        /// </summary>
        protected void BereinigeAntragsFragen()
        {
            GetVersichertePersonen();
            // Each insured person is handled on its own: the person is guaranteed at least one
            // risk check, and the first risk check is brought in line with the current products.
            foreach (BT_Person Vperson in GetVersichertePersonen())
            {
                // Whether health questions are needed is decided without reference to the person,
                // so the same answer applies to every insured person.
                bool Gesundheitsfragennoetig = GesundheitsfragenNoetig();

                List<BT_Risikopruefung> Risikopruefungen = Vperson.GetRisikopruefung();

                // Noch kein Fragenbogen vorhanden -> Anlegen!
                if (Risikopruefungen.Count == 0)
                {
                    // A missing questionnaire is created with no type set. The branch below then
                    // assigns the type through the else path, because a null previous type never
                    // counts as changed.
                    Vperson.ZusaetzlichePartnerdaten.Add(new BT_Risikopruefung());
                    Risikopruefungen = Vperson.GetRisikopruefung();
                }

                if (Risikopruefungen[0] != null)
                {
                    if (Gesundheitsfragennoetig)
                    {
                        BT_ST_ArtRisikofragen? vorherigeRisikopruefungsart = Risikopruefungen[0].ArtID;
                        //Neue Antragsart berechnen, da sich im EA Personenänderungen ergeben haben können
                        BT_ST_ArtRisikofragen neueRisikopruefungsart = ErmittleAntragsart(Vperson);
                        // Example: a person whose existing questionnaire has type LB and whose new
                        // type is EA gets a fresh questionnaire, and all answers given so far are
                        // dropped. If the previous type is unset or unchanged, only the type is
                        // written and the answers stay.
                        if (vorherigeRisikopruefungsart.HasValue && neueRisikopruefungsart != vorherigeRisikopruefungsart)
                        {
                        // Bereits Fragebogen angelegt -> Fragebogen löschen und neuen anlegen
                            Vperson.ZusaetzlichePartnerdaten.Remove(Risikopruefungen[0]);
                            BT_Risikopruefung neueRisikopruefung = new BT_Risikopruefung();
                            neueRisikopruefung.ArtID = neueRisikopruefungsart;
                            Vperson.ZusaetzlichePartnerdaten.Add(neueRisikopruefung);
                        }
                        else
                        {
                            Risikopruefungen[0].ArtID = neueRisikopruefungsart;
                        }
                    }
                    else
                    {
                        // When no health questions are needed, the questionnaire is kept but
                        // emptied, and it is marked as having no reporting obligation.
                        Risikopruefungen[0].ArtID = BT_ST_ArtRisikofragen.keineMeldeverpflichtung;
                        Risikopruefungen[0].Fragenkomplex = new BT_List<BT_Fragenkomplex>();
                    }
                }
            }
        }

        /// <summary>
        /// ErmittleAntragsart
        /// Ermittle die Antragsart (LO, EA) in Abhängigkeit von Produkten, Person, etc.
        /// </summary>
        /// <param name="_vp"></param>
        /// <returns></returns>
        protected BT_ST_ArtRisikofragen ErmittleAntragsart(BT_Person _vp)
        {
            // This is the result when no life product needs health questions for the person.
            BT_ST_ArtRisikofragen neueRisikopruefungsart = BT_ST_ArtRisikofragen.keineMeldeverpflichtung;

            foreach (BT_Produkt produkt in TAA.GetLebenProdukte())
            {
                // Products that need no health questions for this person are skipped. For the
                // remaining products, every elementary product is evaluated, not only those that
                // insure this person.
                if (GesundheitsfragenNoetig(produkt, _vp))
                {
                    foreach (BT_Elementarprodukt _elementarprodukt in produkt.Elementarprodukt)
                    {
                        BT_ST_ArtRisikofragen temp = ErmittleAntragsart(_elementarprodukt);
                        // Once the accumulated type is LB it is kept; before that, each new result
                        // overwrites the previous one. Example: results LBU then
                        // keineMeldeverpflichtung give keineMeldeverpflichtung, while results LB
                        // then EA give LB.
                        if (neueRisikopruefungsart != BT_ST_ArtRisikofragen.LB)
                            neueRisikopruefungsart = temp;
                    }
                }
            }
            return neueRisikopruefungsart;
        }

        /// <summary>
        /// ErmittleAntragsart
        /// Ermittelt die Antragsart der Risikofragen für ein Elementarprodukt
        /// </summary>
        /// <param name="_elementarprodukt"></param>
        /// <returns></returns>
        public BT_ST_ArtRisikofragen ErmittleAntragsart(BT_Elementarprodukt _elementarprodukt)
        {
            // The checks run in order and the first matching branch decides. Work-capacity cover
            // is checked first, then care cover, then the advantage pension, then the tariffs
            // exempt from reporting, and finally ordinary pensions.
            if (_elementarprodukt is BT_ArbeitskraftAbsicherung)
            {
                // A waiting period of at least one year selects the LBU questionnaire. A missing
                // period, or one of zero years, gives LB.
                if ((_elementarprodukt as BT_ArbeitskraftAbsicherung).Wartezeit != null)
                    if ((_elementarprodukt as BT_ArbeitskraftAbsicherung).Wartezeit.LaufzeitJahre > 0)
                        return BT_ST_ArtRisikofragen.LBU;
                return BT_ST_ArtRisikofragen.LB;
            }
            else if (_elementarprodukt is BT_PflegeAbsicherung)
            {
                // The IHaveVsb attribute overrides the age rule below.
                if (_elementarprodukt.WeiteresProduktAttribut.Any(w => w == BT_ST_WeiteresProduktAttribut.IHaveVsb))
                    return BT_ST_ArtRisikofragen.Pflege;

                // Versicherte mit einem Eintrittsalter ab 67 Jahren (Eintrittsalter berechnet sich aus dem Pflege-Versicherungsbeginn abzgl. Geburtsdatum) => EA-Frageboegen
                BT_PflegeAbsicherung pflege = (BT_PflegeAbsicherung)_elementarprodukt;
                // The insured person is looked up in PartnerListe by ID. If the person is not
                // found, or the birth date or care start date is missing, the result falls through
                // to LB.
                BT_Person versichertePerson = PartnerListe.OfType<BT_Person>().Where(_p => _p.PartnerID == pflege.VersichertePerson.PartnerID).FirstOrDefault();
                if (versichertePerson != null)
                {
                    if (versichertePerson.Geburtsdatum_DateTime.HasValue)
                    {
                        if (pflege.Beginn_DateTime.HasValue)
                        {
                            // The age is taken at the start of the care cover. Example: a person
                            // who is 66 at that date gets LB, and one who is 67 gets EA.
                            if (BT_AllgemeineFunktionen.Lebensalter(versichertePerson.Geburtsdatum_DateTime.Value, pflege.Beginn_DateTime.Value) >= 67)
                                return BT_ST_ArtRisikofragen.EA;
                        }
                    }
                }
                return BT_ST_ArtRisikofragen.LB;
            }
            else if (_elementarprodukt.IstVorteilsRente())
            {
                // The same lookup by partner ID as for care cover is used, but here the fallback
                // is no reporting obligation rather than LB.
                BT_Person _person = PartnerListe.OfType<BT_Person>().Where(_p => _p.PartnerID == _elementarprodukt.VersichertePerson.PartnerID).FirstOrDefault();
                if (_person != null && _person.Geburtsdatum_DateTime.HasValue)
                {
                    if (_elementarprodukt.Beginn_DateTime.HasValue)
                    {
                        // An age of 55 or more at the product start selects the special EA
                        // questionnaire for the advantage pension.
                        if (BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _elementarprodukt.Beginn_DateTime.Value) >= 55)
                            return BT_ST_ArtRisikofragen.EA_Vorteilsrente;
                    }
                }
                return BT_ST_ArtRisikofragen.keineMeldeverpflichtung;
            }
            else if (_elementarprodukt.IstBestattungsvorsorge() || _elementarprodukt.IstKapitalisierungstarif()
                || _elementarprodukt.Ist14Tarif() || _elementarprodukt.IstZulagenRente())
            {
                // These four tariff kinds never require health questions, whatever their other
                // properties.
                return BT_ST_ArtRisikofragen.keineMeldeverpflichtung;
            }
            else if (_elementarprodukt is BT_Rente && !_elementarprodukt.IstBasisRente() && !_elementarprodukt.IstJuniorSchutzBriefOhneVersorger()
                && !_elementarprodukt.IstJuniorSchutzBriefEinVersorger())
            {
                // An ordinary pension, excluding basic pensions and both junior protection
                // letters, needs no questions only when it has no death benefit and either has no
                // survivor's pension or has a guaranteed pension period. Otherwise it falls
                // through to LB.
                if (_elementarprodukt.HatHinterbliebenenrente() == false || _elementarprodukt.HatRentengarantiezeit())
                {
                    if (_elementarprodukt.HatTodesfallleistung() == false)
                        return BT_ST_ArtRisikofragen.keineMeldeverpflichtung;
                }
            }
            // LB is the default for every product not handled by an earlier branch.
            return BT_ST_ArtRisikofragen.LB;
        }


        /// <summary>
        /// LoescheErgebnisRisikopruefung
        /// Löscht das Ergebnis der letzten Risikoprüfung
        /// - Löschen des Flags "rechneMich" im Fragenbogen
        /// </summary>
        /// <param name="_antrag"></param>
        public static void LoescheErgebnisRisikopruefung(BT_Antrag _antrag)
        {
            if (_antrag == null)
                return;

            // Nothing is cleared unless the application carries an application-check entry. Only
            // the first such entry has its result reset.
            if (_antrag.ZusaetzlicheAntragsdaten != null && _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antragspruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antragspruefung != null)
                    antragspruefung.Pruefergebnis = null;
                // Every risk check of every person is visited, not only the first one.
                foreach (BT_Person _person in _antrag.Partner.OfType<BT_Person>())
                {
                    for (int i = 0; i < _person.ZusaetzlichePartnerdaten.Count; i++)
                    {
                        BT_Risikopruefung risikopruefung = _person.ZusaetzlichePartnerdaten[i] as BT_Risikopruefung;
                        if (risikopruefung != null)
                        {
                            foreach (BT_Fragenkomplex fragenkomplex in risikopruefung.Fragenkomplex)
                            {
                                // Only the first element of each question complex carries the
                                // flag, and complexes without elements are skipped. The loop runs
                                // until no entry with that ID remains, so duplicates are removed
                                // as well.
                                if (fragenkomplex.Element.Count > 0)
                                {
                                    // Flag "rechneMich" im Fragenbogen löschen:
                                    while (fragenkomplex.Element[0].TechnischeInfo.Where(_t => _t.ID == "rechneMich").Any())
                                        fragenkomplex.Element[0].RemoveTechnischeInfo("rechneMich");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IstEQuot
        /// ermittelt ob es sich um einen E-Quot handelt
        /// </summary>
        /// <returns></returns>
        public bool IstEQuot()
        {
            // The result is true only when the first technical-data entry of the business
            // transaction has a non-null value for the key EQuot. Any further technical-data
            // entries are not checked.
            if (TAA.ZusaetzlicheGeschaeftsvorgangDaten != null)
            {
                if (TAA.ZusaetzlicheGeschaeftsvorgangDaten.Any(_z => _z is BT_TechnischeDaten))
                {
                    BT_TechnischeDaten _td = TAA.ZusaetzlicheGeschaeftsvorgangDaten.FirstOrDefault(_z => _z is BT_TechnischeDaten) as BT_TechnischeDaten;
                    if (_td != null)
                        return _td.GetWertZuSchluessel("EQuot") != null;
                }
            }
            return false;
        }

        #endregion
    }
}
