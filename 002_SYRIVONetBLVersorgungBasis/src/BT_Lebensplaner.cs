/*
 * Builds a list of insurance recommendations (traffic-light items) for the current customer and
 * orders it so that the highest priority comes first. StatusampelnLebensplaner calls AddEmpfehlung
 * once per insurance line. Each call combines three things: whether a matching contract or
 * provision already exists (GetVersorgungVorhanden or GetKompositVertragVorhanden), a priority
 * from 0 to 3 (one of the GetAnzahlPlus overloads), and a fixed advisory text. Car, residential
 * building and animal-owner lines are only added when HatAuto, HatHaus or HatTier is true; these
 * read the inherited analysis data. AddEmpfehlung sorts each item into one of four per-priority
 * lists, which are then joined from 3 down to 0.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.BL.VersorgungBasis
{
    /// <summary>
    /// Recherchequellen für Prio und Texte:
    /// 1. Lebensplaner
    /// 2. MVV Quellen im Produktivsystem
    /// 3. Sonstiges
    /// </summary>
    public class BT_Lebensplaner : BT_VersorgungBasis
    {
        #region Konstruktoren

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_Lebensplaner(BT_Geschaeftsvorgang daten)
            : base(daten)
        { }

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_Lebensplaner()
            : base()
        { }

        #endregion Konstruktoren


        #region public-Methoden


        /// <summary>
        /// Lebensplaner
        /// </summary>
        /// <returns>Liste der Statusampeln</returns>
        public List<BT_Handlungsempfehlung> StatusampelnLebensplaner()
        {
            //Prio 0
            var listPrio0 = new List<BT_Handlungsempfehlung>();
            //Prio 1
            var listPrio1 = new List<BT_Handlungsempfehlung>();
            //Prio 2
            var listPrio2 = new List<BT_Handlungsempfehlung>();
            //Prio 3
            var listPrio3 = new List<BT_Handlungsempfehlung>();

            #region Person

            //Berufsunfähigkeit
            AddEmpfehlung("Berufsunfähigkeitsversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Berufsunfaehigkeit), GetAnzahlPlus(BT_ST_Versorgungsart.Berufsunfaehigkeit), GetTextBerufsunfaehigkeit(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Privathaftpflicht
            AddEmpfehlung("Privathaftpflichtversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.PrivatHaftpflicht), GetAnzahlPlus(BT_ST_RisikoSparte.PrivatHaftpflicht), GetTextPrivathaftpflicht(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Rechtschutz
            AddEmpfehlung("Rechtsschutzversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Rechtschutz), GetAnzahlPlus(BT_ST_RisikoSparte.Rechtschutz), GetTextRechtschutz(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Lebensversicherung(Risiko)
            AddEmpfehlung("Lebensversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Tod), GetAnzahlPlus(BT_ST_Versorgungsart.Tod), GetTextLebensversicherung(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Krankenzusatz
            AddEmpfehlung("Krankenzusatzversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Krankenzusatzversicherung), GetAnzahlPlus(BT_ST_Versorgungsart.Krankenzusatzversicherung), GetTextKrankenzusatzversicherung(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Unfall
            AddEmpfehlung("Unfallversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Unfall), GetAnzahlPlus(BT_ST_Versorgungsart.Unfall), GetTextUnfallversicherung(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Rente
            AddEmpfehlung("Altersvorsorge", GetVersorgungVorhanden(BT_ST_Versorgungsart.Alter), GetAnzahlPlus(BT_ST_Versorgungsart.Alter), GetTextAltersvorsorge(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Pflege
            AddEmpfehlung("Pflegezusatzversicherung", GetVersorgungVorhanden(BT_ST_Versorgungsart.Pflege), GetAnzahlPlus(BT_ST_Versorgungsart.Pflege), GetTextPflege(), listPrio0, listPrio1, listPrio2, listPrio3);

            #endregion Person

            #region Sachversicherungen

            //Hausrat
            AddEmpfehlung("Hausratversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Hausrat), GetAnzahlPlus(BT_ST_RisikoSparte.Hausrat), GetTextHausrat(), listPrio0, listPrio1, listPrio2, listPrio3);
            //Auto
            if (HatAuto == true)
            {
                // Comparing the nullable flag with true means an unknown value (null) is treated
                // like "no car", so the motor line is skipped rather than recommended.
                AddEmpfehlung("KFZ Versicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.KFZHaftpflicht), GetAnzahlPlus(BT_ST_RisikoSparte.KFZHaftpflicht), GetTextAuto(), listPrio0, listPrio1, listPrio2, listPrio3);
            }
            //Haus
            if (HatHaus == true)
            {
                // Added only when HatHaus is true, i.e. the customer's housing is owned in one of
                // three ownership forms; rented or unknown housing skips this line.
                AddEmpfehlung("Wohngebäudeversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Wohngebaeude), GetAnzahlPlus(BT_ST_RisikoSparte.Wohngebaeude), GetTextHaus(), listPrio0, listPrio1, listPrio2, listPrio3);
            }
            //Tier
            if (HatTier == true)
            {
                // Added only when the customer has a dog or a horse; a customer with only unknown
                // or false values gets no animal-owner liability item.
                AddEmpfehlung("Tierhalterhaftpflichtversicherung", GetKompositVertragVorhanden(BT_ST_RisikoSparte.TierhalterHaftpflicht), GetAnzahlPlus(BT_ST_RisikoSparte.TierhalterHaftpflicht), GetTextTier(), listPrio0, listPrio1, listPrio2, listPrio3);
            }
            #endregion Sachversicherungen


            // Joins the lists from the highest score to the lowest; within one priority the items
            // keep their call order. Example for a retiree: private liability, accident and care
            // (3), then legal protection, pension and household contents (2), then life and
            // supplementary health (1), then occupational disability (0).
            var returnValue = listPrio3.ToList();
            returnValue.AddRange(listPrio2);
            returnValue.AddRange(listPrio1);
            returnValue.AddRange(listPrio0);
            return returnValue;
        }

        #region private-Methoden - Statusampeln

        /// <summary>
        /// Adds every item, whether or not a contract exists. The existing-contract flag is only
        /// stored on the item and never changes which list it goes into. Each list therefore holds
        /// exactly the items whose priority equals its index.
        /// </summary>
        private static void AddEmpfehlung(string _ueberschrift, bool _vorhanden, int _prio, string _text, List<BT_Handlungsempfehlung> _listPrio0, List<BT_Handlungsempfehlung> _listPrio1, List<BT_Handlungsempfehlung> _listPrio2, List<BT_Handlungsempfehlung> _listPrio3)
        {
            // Guards the four-way switch below: a value outside 0 to 3 would otherwise drop the
            // item silently. Every value the shown GetAnzahlPlus cases return lies in this range,
            // so this throw only guards against future scores.
            if (_prio < 0 || _prio > 3)
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in AddEmpfehlung: Für _prio sind nur die Werte 0, 1, 2 und 3 erlaubt (übergeben wurde " + _prio + ")."));

            var empfehlung = new BT_Handlungsempfehlung()
            {
                Ueberschrift = _ueberschrift,
                Prioritaet = _prio,
                VertragVorhanden = _vorhanden,
                Hinweis = _text
            };

            // After the range check every possible value hits one case, so each recommendation
            // lands in exactly one of the four lists.
            switch (_prio)
            {
                case 0:
                    _listPrio0.Add(empfehlung);
                    return;
                case 1:
                    _listPrio1.Add(empfehlung);
                    return;
                case 2:
                    _listPrio2.Add(empfehlung);
                    return;
                case 3:
                    _listPrio3.Add(empfehlung);
                    return;
            }
        }

        /// <summary>
        /// Scores personal provision types from the customer's occupation, marital status and child
        /// count. Being a retiree lowers the score for several types. Instance method because it
        /// reads KundeAlsPerson and Daten.
        /// </summary>
        private int GetAnzahlPlus(BT_ST_Versorgungsart _versorgungsArt)
        {
            switch(_versorgungsArt)
            {
                // A retiree gets 0, which places the item last. A customer with no occupation data
                // (Berufstaetigkeit null) is treated as not retired and gets 3.
                case BT_ST_Versorgungsart.Berufsunfaehigkeit:
                    //keine Berufsunfähigkeitsversicherung falls Rentner
                    return KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06 ? 0 : 3;
                // && binds tighter than ||, so the test reads (married and no children) or
                // retiree. Example: a married customer with 0 children scores 1, and so does an
                // unmarried retiree. An unmarried customer who is not retired scores 3, even
                // without children.
                case BT_ST_Versorgungsart.Tod:
                    //Risiko-Lebensversicherung:
                    //-verheiratet ohne Kinder oder Rentner/Pensionär   --> 1 Punkt
                    //-sonst                                             --> 3 Punkte
                    if (KundeAlsPerson.Familienstand == BT_ST_Familienstand.Verheiratet_2 && BT_Basis.GetAnzahlKinder(KundeAlsPerson, Daten) <= 0 || KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06)
                        return 1;
                    // Reached by everyone else, including married customers with at least one
                    // child.
                    return 3;
                // Scores 1 for retirees and 2 for everyone else, including customers whose
                // occupation is unknown.
                case BT_ST_Versorgungsart.Krankenzusatzversicherung:
                    //Krankenzusatzversicherung: Fällt immer an, aber zwischen 1 und 2 Punkten
                    return KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06 ? 1 : 2;
                // Fixed score with no dependence on the customer.
                case BT_ST_Versorgungsart.Unfall:
                    //Unfall: Fällt immer an, ohne Einschränkungen, 3 Punkte
                    return 3;
                // Scores 2 for retirees and 3 for everyone else; the item is never scored lower
                // than 2.
                case BT_ST_Versorgungsart.Alter:
                    //Altersvorsorge: 
                    //-fällt immer an, falls die Stellung im Beruf "RentnerPensionaer " ist         --> 2 Punkte
                    //-fällt immer an, ohne Einschränkungen                                         --> 3 Punkte
                    return KundeAlsPerson.Berufstaetigkeit != null && KundeAlsPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.RentnerPensionaer_06 ? 2 : 3;
                // Fixed score with no dependence on the customer.
                case BT_ST_Versorgungsart.Pflege:
                    //Pflegeversicherung: Immer (ohne Einschränkungen, 3 Punkte)
                    return 3;
                // Provision types without a rule throw instead of getting a default score. Adding
                // a new provision type to StatusampelnLebensplaner therefore needs a case here as
                // well.
                default:
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in GetAnzahlPlus: Versorgungsart " + _versorgungsArt + " nicht implementiert."));
            }
        }

        /// <summary>
        /// Scores property and liability lines with fixed values. It does not depend on customer
        /// data, which is why it can be static, unlike the provision-type overload.
        /// </summary>
        private static int GetAnzahlPlus(BT_ST_RisikoSparte _risikoSparte)
        {
            switch(_risikoSparte)
            {
                // These four liability and building lines share the top score of 3.
                case BT_ST_RisikoSparte.PrivatHaftpflicht:
                case BT_ST_RisikoSparte.TierhalterHaftpflicht:
                case BT_ST_RisikoSparte.KFZHaftpflicht:
                case BT_ST_RisikoSparte.Wohngebaeude:
                    //Punktbewertung: Immer, ohne Einschränkungen         
                    return 3;
                // Household contents and legal protection (next case) both score 2 and so land in
                // the middle group.
                case BT_ST_RisikoSparte.Hausrat:
                    return 2;
                case BT_ST_RisikoSparte.Rechtschutz:
                    return 2;
                // Lines without a score throw. A new property or liability line added to
                // StatusampelnLebensplaner needs a case here too.
                default:
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Fehler in GetAnzahlPlus: Risikosparte " + _risikoSparte + " nicht implementiert."));
            }
        }

        #region Texte

        /// <summary>
        /// The text methods return fixed customer-facing advice strings that are stored unchanged
        /// as the item's Hinweis. The text for each line is the same whatever its score or whether
        /// a contract exists.
        /// </summary>
        private static string GetTextBerufsunfaehigkeit()
        {
            return
                "Jeder Vierte wird schon vor der Rente berufsunfähig. " +
                "Die staatlichen Hilfen reichen nicht aus, um Ihren Lebensstandard zu halten. Ihre Arbeitskraft ist Ihr größtes Kapital. " +
                "Damit erfüllen Sie sich Ihre Wünsche und Ziele, sichern Ihren Lebensstandard. " +
                "Doch ein Unfall oder eine schwere Krankheit können Ihre Leistungsfähigkeit von heute auf morgen einschränken.";
        }

        /// <summary>
        /// The embedded \n starts a new line before the closing sentence, so anything displaying
        /// Hinweis should keep line breaks.
        /// </summary>
        private static string GetTextPrivathaftpflicht()
        {
            return
                "Wer einen Schaden verursacht, haftet mit seinem gesamten Vermögen. " +
                "So kann nach einem kleinen Versehen schnell Ihre Existenz auf dem Spiel stehen.\n" +
                "Davor schützt Sie die Privathaftpflichtversicherung.";
        }

        private static string GetTextRechtschutz()
        {
            return
                "Bei Auseinandersetzungen in Schadensfällen ist nicht immer klar, wer Täter und wer Opfer ist. " +
                "Wenn Jeder Recht haben will, ist der Gang zu Anwalt und Richter unvermeidlich.";
        }

        private static string GetTextLebensversicherung()
        {
            return
                "Eine Risiko-Lebensversicherung ist die preisgünstigste Variante, Angehörige abzusichern oder ein in Anspruch genommenes Darlehen für den Todesfall zu decken. " +
                "Bestattungskosten werden von den gesetzlichen Krankenkassen nicht mehr übernommen.";
        }

        private static string GetTextKrankenzusatzversicherung()
        {
            return
                "Damit Sparmaßnahmen der Krankenkasse nicht zu Lasten der Versicherten gehen, kann der Schutz gezielt mit privaten Zusatzversicherungen erweitert werden. " +
                "Die BEISPIEL Krankenversicherung bietet z. B. umfangreiche Leistungen bei Zahnersatz, Sehhilfen, Heilpraktiker, Vorsorge, als Privatpatient im Krankenhaus und im Ausland.";
        }

        private static string GetTextUnfallversicherung()
        {
            return
                "Ein Unfall: plötzlich und unerwartet. Ihre Leistungskraft ist eingeschränkt, Ihre Arbeitsfähigkeit möglicherweise gefährdet. " +
                "Die meisten Unfälle passieren in der Freizeit. Die gesetzliche Unfallversicherung zahlt hier keinen Cent.";
        }

        private static string GetTextAltersvorsorge()
        {
            return
                "Finanzielle Sicherheit ein Leben lang? Mit der Gesetzlichen Rentenversicherung allein bleibt Ihnen, gemessen an Ihrem letzten Nettoeinkommen, eine Versorgungslücke. " +
                "Eine private Zusatzvorsorge ist daher ein Muss, wenn Sie nicht auf Ihren gewohnten Lebensstandard verzichten möchten.";
        }

        private static string GetTextPflege()
        {
            return
                "Die gesetzliche Pflegeversicherung bietet nur eine Grundsicherung. Zusätzliche private Vorsorge ist unerlässlich.";
        }

        private static string GetTextHausrat()
        {
            // The escaped quotes put literal quotation marks around the word "Bewegliche" in the
            // output.
            return
                "Im Laufe der Zeit sammeln sich in Ihren vier Wänden viele Werte an: Kleidung, Möbel, Schmuck, elektrische Geräte usw. " +
                "Was, wenn all dies durch Feuer, Wasser oder Sturm zerstört wird oder ein Teil davon, z.B. durch Einbruchdiebstahl, abhanden kommt? " +
                "Unsere Hausratversicherung ersetzt Ihnen alles \"Bewegliche\" in Ihrem Haushalt zum Neupreis.";
        }

        /// <summary>
        /// Fixed marketing text for the motor line; it is only used when HatAuto is true.
        /// </summary>
        private static string GetTextAuto()
        {
            return
                "Wir sorgen für Ihre mobile Sicherheit mit voller Deckung und vielen Extras. " +
                "Zusätzlich profitieren Sie von unserem SchadenService: BEISPIEL SchadenManager übernehmen im Schadensfall die Abwicklung. " +
                "Auf Wunsch lassen wir Ihren Wagen nach einem Unfall in einen Marken- oder Meisterbetrieb des Deutschen Kraftfahrzeuggewerbes überführen.";
        }

        private static string GetTextHaus()
        {
            return
                "In Ihrem Haus steckt meist Ihr Herzblut, in jedem Fall jedoch Ihr Vermögen. " +
                "Die Wahl des richtigen Versicherungsschutzes ist daher elementar wichtig. " +
                "Unsere Wohngebäudeversicherung sichert Sie bei Katastrophen ab, gegen die Sie machtlos sind, und trägt die finanziellen Folgen.";
        }

        /// <summary>
        /// Fixed text for the animal-owner line; it is only used when HatTier is true.
        /// </summary>
        private static string GetTextTier()
        {
            return
                "Private Tierhalter haften für Schäden durch ihre Tiere auch ohne eigenes Verschulden. " +
                "Selbst dann, wenn die geschädigte Person den Schaden verursacht hat. " +
                "Während Kleintiere wie Katzen, Vögel und Hamster bereits durch die Privat-Haftpflichtversicherung geschützt sind, " +
                "benötigen Halter von Hunden und Pferden diesen speziellen Versicherungsschutz.";
        }

        #endregion Texte

        #region GetXXXVorhanden

        /// <summary>
        /// True only when partner analysis data exists and at least one entry in
        /// VorhandeneVersorgung has the requested provision type. Missing analysis data yields
        /// false, which marks the item as having no contract. The property is read once into a
        /// local so the null check and the query use the same object.
        /// </summary>
        public bool GetVersorgungVorhanden(BT_ST_Versorgungsart _artID)
        {
            var analysePartnerDatenKunde = AnalysePartnerDatenKunde;
            return analysePartnerDatenKunde != null && analysePartnerDatenKunde.VorhandeneVersorgung.Any(_versorgung => _versorgung.ArtID == _artID);
        }

        /// <summary>
        /// Only entries that are BT_KompositVertrag count; other contract kinds in
        /// BestehenderVertrag are ignored even if they share a type value. Missing analysis data
        /// yields false.
        /// </summary>
        public bool GetKompositVertragVorhanden(BT_ST_RisikoSparte _artID)
        {
            var analysePartnerDatenKunde = AnalysePartnerDatenKunde;
            return analysePartnerDatenKunde != null && analysePartnerDatenKunde.BestehenderVertrag.Any(_vertrag => _vertrag is BT_KompositVertrag && (_vertrag as BT_KompositVertrag).ArtID == _artID);
        }

        #endregion GetXXXVorhanden

        /// <summary>
        /// Returns null when the analysis data or its property section is missing, so "unknown"
        /// stays separate from "no car". Otherwise it passes through the recorded vehicle flag.
        /// </summary>
        public bool? HatAuto
        {
            get
            {
                var analyseDaten = AnalyseDaten;
                return analyseDaten == null || analyseDaten.Eigentum == null ? null : analyseDaten.Eigentum.KfzVorhanden;
            }
        }

        /// <summary>
        /// When Analyse is null, a fresh empty BT_Analyse is queried instead, so GetWohnsituation
        /// is still called and decides the result. A null housing situation gives null. Any other
        /// ownership form, for example renting, gives false.
        /// </summary>
        public bool? HatHaus
        {
            get
            {
                var immobilie = (Analyse ?? new BT_Analyse()).GetWohnsituation();
                if (immobilie == null)
                    return null;

                return
                immobilie.Eigentum == BT_ST_Gebaeudeeigentum.AlleinEigentum_01 ||
                immobilie.Eigentum == BT_ST_Gebaeudeeigentum.TeilEigentum_02 ||
                immobilie.Eigentum == BT_ST_Gebaeudeeigentum.Eigentumsgemeinschaft_03;
            }
        }

        /// <summary>
        /// Returns null when data is missing or neither the dog nor the horse flag has been
        /// answered. Once at least one is answered, a missing value counts as no: dogs unknown and
        /// horses false gives false, while either flag true gives true.
        /// </summary>
        public bool? HatTier
        {
            get
            {
                var analyseDaten = AnalyseDaten;
                if (analyseDaten == null || analyseDaten.Eigentum == null ||
                    (!analyseDaten.Eigentum.HundeVorhanden.HasValue && !analyseDaten.Eigentum.PferdeVorhanden.HasValue))
                    return null;

                return analyseDaten.Eigentum.HundeVorhanden == true || analyseDaten.Eigentum.PferdeVorhanden == true;
            }
        }

        #endregion private-Methoden - Statusampeln

        #endregion public-Methoden
    }
}
