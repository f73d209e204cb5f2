using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumKonditionErweitert;


namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt
{
    // Diese Klasse stellt vorgefertigte Funktionen für den Zugriff auf die BiPRO-Datenstruktur für die Sparte Kraftfahrt in Punkto Produktdaten zur Verfügung
    // Zusätzlich stehen hier vorgefertigte Funktionen zum Weiterreichen von == true/false und Null-Checks zur Verfügung.
    internal class BiPROZugriffProduktKFZ : BiPROZugriffProdukt
    {
        // Parameter

        /// <summary>
        /// Die Datenstruktur an der im Rechner gearbeitet wird.
        /// </summary>
        public BT_KfzVersicherung ProduktdatenKFZ;

        /// <summary>
        /// Copies the offer data from the existing accessor. GetFahrzeug and the partner lookups
        /// read the vehicle and partners from Angebotsdaten, so they need it.
        /// </summary>
        public BiPROZugriffProduktKFZ(BiPROZugriffProdukt alterZugriff) : this(alterZugriff?.Produktdaten)
        {
            Angebotsdaten = alterZugriff.Angebotsdaten;
        }

        public BiPROZugriffProduktKFZ(BT_Produkt produktDaten) : base(produktDaten)
        {
            // Prüfe welche Elementarprodukte vorhanden sind und ob das mit den Erwartungen des Rechners übereinstimmt (Optionen Sparte Kfz: Haftpflicht; Teilkasko; Vollkasko; Unfallversicherung für Kfz-Insassen)
            // Falls die Elementarprodukte nicht bei BT_ElementarprodukteZusammengeführt zusammengeführt werden wie in der BiPRO-Norm vorgesehen, sind eigentlich nur 1..n BT_Fahrzeug... vorhanden
            // In diesem Fall wäre nun auf die erste Deckung zu prüfen (if BT_FahrzeugHaftpflicht)
            // Aktuell sollen alle Varianten der VU unterstützt werden. Also die Deckungen sowohl auf der Produktebene Fahrzeug hinterlegt haben wie auch in den 4 Unterprodukten
            // Daher Zusatzversicherung immer auf Klasse-Ebene unter Kfz... gesucht 
            // Außerdem GAP Deckung als Zusatzversicherung unter Haftpflicht hinterlegt


            if (produktDaten.Elementarprodukt != null)
            {
                foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementar in produktDaten.Elementarprodukt)
                {
                    // The type check is exact, so a subclass of a cover type is not picked up. If
                    // the list holds two entries of the same type, the later one overwrites the
                    // earlier, and only the last is ever read.
                    if (elementar.GetType() == typeof(BT_KfzHaftpflichtVersicherung))
                    {
                        // Everything after this relies on the four cover fields. The
                        // IstKfz...Vorhanden checks only test these fields for null, so a cover
                        // counts as present only if this scan found it.
                        ProduktdatenKfzKH = (BT_KfzHaftpflichtVersicherung) elementar;
                    }

                    if (elementar.GetType() == typeof(BT_Fahrzeugvollversicherung))
                    {
                        ProduktdatenKfzKV = (BT_Fahrzeugvollversicherung) elementar;
                    }

                    if (elementar.GetType() == typeof(BT_Fahrzeugteilversicherung))
                    {
                        ProduktdatenKfzKT = (BT_Fahrzeugteilversicherung) elementar;
                    }

                    if (elementar.GetType() == typeof(BT_KfzUnfallVersicherung))
                    {
                        ProduktdatenKfzKU = (BT_KfzUnfallVersicherung) elementar;
                    }
                }
            }

            // Die BiPRO Datenstruktur an der im Rechner gearbeitet werden soll speichern
            ProduktdatenKFZ = (BT_KfzVersicherung) Produktdaten;
        }

        // Diese private Eigenschaft wird nach dem Einlesen der Datensturktur mit Daten gefüllt und sollte auch nur von Funktionen in dieser Klasse genutzt werden
        // Die Deckungen wurden in der der öffentlichen ProduktdatenKFZ Klasse zugeordnet
        private BT_KfzHaftpflichtVersicherung ProduktdatenKfzKH { get; set; }

        private BT_Fahrzeugteilversicherung ProduktdatenKfzKT { get; set; }
        private BT_KfzUnfallVersicherung ProduktdatenKfzKU { get; set; }

        // Diese private Eigenschaft wird nach dem Einlesen der Datensturktur mit Daten gefüllt und sollte auch nur von Funktionen in dieser Klasse genutzt werden
        // Die Deckungen wurden in der der öffentlichen ProduktdatenKFZ Klasse zugeordnet
        private BT_Fahrzeugvollversicherung ProduktdatenKfzKV { get; set; }

        /// <summary>
        /// <para>Prüft ob ein PKW, CampingKfz oder KradTrikeQuad vorliegt und gibt dann das Alter des ältesten Nutzers zurück falls dieses vorhanden ist.
        /// Falls eine andere Fahrzeugart vorhanden ist, wird null zurückgegeben</para>
        /// </summary>
        /// <returns>int? - Wert wenn vorhanden</returns>
        public int? GetAlterÄltesterNutzer()
        {
            if (GetFahrzeug() is BT_PKW)
            {
                // Each branch casts the usage object to BT_FahrzeugnutzungErweitert. For PKW,
                // camping vehicles and motorbikes the usage must be stored in that extended form.
                // Other vehicle types return null.
                return ((BT_PKW)GetFahrzeug()).PKWNutzung.AlterAeltesterNutzer;
            }

            else if (GetFahrzeug() is BT_CampingKfz)
            {
                return ((BT_CampingKfz)GetFahrzeug()).CampingKfzNutzung
                    .AlterAeltesterNutzer;
            }
            else if (GetFahrzeug() is BT_KradTrikeQuad)
            {
                return ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung
                    .AlterAeltesterNutzer;
            }
            else
            {
                return null; // Eigentlich eine Situation, die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
            }
        }

        /// <summary>
        ///  <para>Prüft ob ein PKW, CampingKfz oder KradTrikeQuad vorliegt und gibt dann das Alter des jüngsten Nutzers zurück falls dieses vorhanden ist.</para>
        /// </summary>
        /// <returns>int? - Wert wenn vorhanden</returns>
        public int? GetAlterJüngsterNutzer()
        {
            if (GetFahrzeug() is BT_PKW)
            {
                // The youngest user is the younger of the youngest male and the youngest female
                // user. A missing value on one side does not hide the other.
                return KleineresAlterZurück(
                    ((BT_PKW)GetFahrzeug()).PKWNutzung.AlterJuengsterMaennlicherNutzer,
                    ((BT_PKW)GetFahrzeug()).PKWNutzung
                    .AlterJuengsterWeiblicherNutzer);
            }

            else if (GetFahrzeug() is BT_CampingKfz)
            {
                return KleineresAlterZurück(
                    ((BT_CampingKfz)GetFahrzeug()).CampingKfzNutzung
                    .AlterJuengsterMaennlicherNutzer,
                    ((BT_CampingKfz)GetFahrzeug()).CampingKfzNutzung
                    .AlterJuengsterWeiblicherNutzer);
            }
            else if (GetFahrzeug() is BT_KradTrikeQuad)
            {
                return KleineresAlterZurück(
                    ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung
                    .AlterJuengsterMaennlicherNutzer,
                    ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung
                    .AlterJuengsterWeiblicherNutzer);
            }
            else
            {
                return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
            }
        }

        public BT_ST_AltersgruppeJuengsterFahrer? GetAltersgruppeJüngsterFahrer()
        {
            // Only motorbikes, trikes and quads carry an age group. Every other vehicle type gets
            // null.
            if ((GetFahrzeug() != null) && (GetFahrzeug() is BT_KradTrikeQuad))
            {
                return
                    ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung
                    .AltersgruppeJuengsterFahrer;
            }
            else
            {
                return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
            }
        }

        public int? GetAltersKlasseFahrzeug()
        {
            return GetFahrzeug().Altersklasse;
        }

        public int? GetAnzahlPlätze()
        {
            // Only buses carry a seat count.
            if (GetFahrzeug() is BT_Bus)
            {
                return ((BT_Bus) GetFahrzeug()).AnzahlPlaetze;
            }
            else
            {
                return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
            }
        }

        /// <summary>
        /// Only trucks, tractor units and trailers carry body types.
        /// </summary>
        public BT_EnumAufbautenBasis GetAufbauArt()
        {
            if (GetFahrzeug() is BT_LKWLeicht)
            {
                return ((BT_LKWLeicht) GetFahrzeug()).Aufbauten;
            }
            else if (GetFahrzeug() is BT_LKWSchwer)
            {
                return ((BT_LKWSchwer) GetFahrzeug()).Aufbauten;
            }
            else if (GetFahrzeug() is BT_Zugmaschine)
            {
                return ((BT_Zugmaschine) GetFahrzeug()).Aufbauten;
            }
            else if (GetFahrzeug() is BT_Anhaenger)
            {
                return ((BT_Anhaenger) GetFahrzeug()).Aufbauten;
            }

            return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
        }

        public bool GetBegleitetesFahren()
        {
            // A missing accompanied-driving flag counts as false, the same as a vehicle that is
            // not a PKW.
            if ((GetFahrzeug() is BT_PKW) && ((BT_PKW) GetFahrzeug()).PKWNutzung.BegleitetesFahrenNutzer != null)
            {
                return ((BT_PKW) GetFahrzeug()).PKWNutzung.BegleitetesFahrenNutzer.Value;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Null means there is no liability cover. This is different from a cover whose Deckungsart
        /// is unset.
        /// </summary>
        public BT_EnumDeckungsartKHBasis GetDeckungsartHaftpflicht()
        {
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                return ProduktdatenKfzKH.Deckungsart;
            }

            return null;
        }

        public BT_ST_DeckungsartKT? GetDeckungsartTeilkasko()
        {
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKT.DeckungsartKT;
            }

            return null;
        }

        public BT_ST_DeckungsartKV? GetDeckungsartVollkasko()
        {
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKV.DeckungsartKV;
            }

            return null;
        }

        public bool? GetEndkundentarif()
        {
            // Each of these flags is true exactly when a condition with that ArtID exists in the
            // product conditions.
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Endkunde);
        }

        public bool GetFahrerSchutzWirdAbgeschlossen()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // Only the first present cover is searched, in the order Haftpflicht, Vollkasko,
                // Teilkasko. An add-on stored only under Vollkasko is not found when Haftpflicht
                // is also present.
                return KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }
            else if (IstKfzVollkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }
            else if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }
            else
            {
                return false;
            }
        }

        public BT_ST_WeitereFahrzeugart? GetFahrzeugart()
        {
            return GetFahrzeug().WeitereFahrzeugart;
        }

        public int? GetFahrzeugGesamtNeuwert()
        {
            return GetFahrzeug().FahrzeugGesamtNeuwert;
        }

        public bool GetFahrzeugIstZweitwagen()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Zweitwagen);
        }

        public BT_ST_Fahrzeugverwendung? GetFahrzeugverwendung()
        {
            // Fahrzeugnutzung ist eine Unterelementstruktur der verschiedenen KFZ-Produkte, kommen die Elemente mit anderen Namen vor (in diesem Fall primaryKey Collision beim BiPROserializer)
            if (GetFahrzeug() is BT_PKW)
            {
                // This casts to the base BT_Fahrzeugnutzung, not the extended type, because every
                // vehicle type carries Fahrzeugverwendung. Each type exposes its usage under its
                // own property name, which is why there is one branch per type.
                return ((BT_PKW)GetFahrzeug()).PKWNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_CampingKfz)
            {
                return ((BT_CampingKfz)GetFahrzeug()).CampingKfzNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_KradTrikeQuad)
            {
                return ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung
                    .Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_LKWLeicht)
            {
                return ((BT_LKWLeicht)GetFahrzeug()).LKWNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_LKWSchwer)
            {
                return ((BT_LKWSchwer)GetFahrzeug()).LKWNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_Zugmaschine)
            {
                // Tractor units keep their usage under LKWNutzung, like trucks.
                return ((BT_Zugmaschine)GetFahrzeug()).LKWNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_Bus)
            {
                return ((BT_Bus)GetFahrzeug()).BusNutzung.Fahrzeugverwendung;
            }
            if (GetFahrzeug() is BT_Anhaenger)
            {
                return ((BT_Anhaenger)GetFahrzeug()).AnhaengerNutzung.Fahrzeugverwendung;
            }
            return null; // Eigentlich eine Situation die nie auftritt. Durch fehlende Vererbung in der BiPRO-Struktur aber nicht vermeidbar und zur Sicherheit erforderlich (setzen des Wertes wird somit auch gesichert)
        }

        /// <summary>
        /// The Haftpflicht rate has priority. Teilkasko carries no rate that is read here.
        /// </summary>
        public decimal? GetFaktorBeitragssatz()
        {
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                return ProduktdatenKfzKH.Beitragssatz;
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKV.Beitragssatz;
            }
            return null;
        }

        public bool GetGAPDeckungWirdAbgeschlossen()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // Same priority as the other add-on checks. Only the list of the first present
                // cover is searched.
                return KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
            return false;
        }

        public int? GetGewichtsKlasse()
        {
            // Only trailers carry a weight class.
            if (GetFahrzeug() is BT_Anhaenger)
            {
                return
                    ((BT_Anhaenger) GetFahrzeug()).GewichtsKlasse;
            }

            return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
        }

        /// <summary>
        /// <list type="bullet">
        /// <item><description>Wertet die Halterrolle im Fahrzeug aus und sucht den Partner mit der dort hinterlegten PartnerID</description></item>
        /// <item><description>Prüft die zusätzlichen Partnerdaten dieses Partners auf PartnerdatenKfz</description></item>
        /// <item><description>Prüft für den ersten Eintrag mit BezugZuVN ob BezugzuVN==16. Falls true dann ist Halter sonstiger, falls false Halter ist VN</description></item>
        /// </list>
        /// </summary>
        /// <returns>bool? Bedingungstext, null falls kein Partner oder kein BezugZuVN gefunden wurde</returns>
        public bool? GetHalterIstSonstigerAbweichenderHalter()
        {
            // Halter ist bei FZM als Partner hinterlegt
            BT_Partner halterID = Angebotsdaten.GetPartnerMitID(GetFahrzeug().Halter.PartnerID);
            // Alle zusaetzlichen Partnerdaten durchlaufen
            if (halterID != null)
            {
                // The first additional partner data entry with a BezugZuVN decides the result.
                // Entries without one are skipped.
                foreach (BT_ZusaetzlichePartnerdaten beliebigesPartnerdatenObjekt in halterID
                    .ZusaetzlichePartnerdaten)
                {
                    // Entries that are not vehicle partner data give null and are skipped by the
                    // check that follows.
                    BT_PartnerdatenKfz partnerKfzdatenObject = beliebigesPartnerdatenObjekt as BT_PartnerdatenKfz;
                    if ((partnerKfzdatenObject != null) && partnerKfzdatenObject.BezugZuVN != null)
                    {
                        // True only for SonstigerAbweichenderHalter. Any other set relation means
                        // the holder is treated as the policyholder.
                        return partnerKfzdatenObject.BezugZuVN == BT_ST_BezugZuVN.sonstiger;
                    }
                }
            }
            
            // Null means no holder partner was found, or no entry carried a BezugZuVN.
            return null;
        }

        public bool GetKaskoPlusWirdAbgeschlossen()
        {
            // Kommt auch die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // Only the first present cover in the order Haftpflicht, Vollkasko, Teilkasko
                // decides.
                return KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            }
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            }
            return false;
        }

        public BT_ST_Kennzeichenart? GetKennzeichenart()
        {
            // Only the first plate type entry is read. A null or empty list gives null.
            if (GetFahrzeug().Kennzeichen.Kennzeichenart != null &&
                GetFahrzeug().Kennzeichen.Kennzeichenart.Count > 0)
            {
                return GetFahrzeug().Kennzeichen.Kennzeichenart[0].MerkmalKennzeichenart;
            }
            return null;
        }

        public int? GetKilometerklasse()
        {
            if (GetFahrzeug() is BT_PKW)
            {
                return ((BT_PKW)GetFahrzeug()).PKWNutzung
                    .JahresfahrleistungKlasse;
            }
            if (GetFahrzeug() is BT_CampingKfz)
            {
                return ((BT_CampingKfz)GetFahrzeug()).CampingKfzNutzung
                    .JahresfahrleistungKlasse;
            }
            if (GetFahrzeug() is BT_KradTrikeQuad)
            {
                return ((BT_KradTrikeQuad)GetFahrzeug()).KradTrikeQuadNutzung.
                    JahresfahrleistungKlasse;
            }
            return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
        }

        public int? GetLaufzeitMonate()
        {
            // Needs Produktdaten.Dauer to be set.
            return Produktdaten.Dauer.LaufzeitMonate;
        }

        public int? GetLeistungKW()
        {
            return GetFahrzeug().MotorLeistung;
        }
        public decimal? GetMAIDAbschlagInProzent()
        {
            // The MAID discount percentage is the condition value in the Beitragssatz unit.
            return GetWertEinerKondition(BT_EnumKonditionErweitert.MAIDAbschlag_MAID, BT_ST_Werteinheit.Prozent_10);
        }
        public bool GetMAIDAbschlagVorhanden()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.MAIDAbschlag_MAID);
        }

        public bool GetMaklertarif()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Maklertarif);
        }

        public decimal? GetManuellerZuschlagGAPDeckungInProzent()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                // Vollkasko is searched before Teilkasko, and the first GAP entry wins.
                // Haftpflicht is never searched for the surcharge. If a cover is present but holds
                // no GAP entry, the search falls through to Teilkasko.
                for (int i = 0; i < ProduktdatenKfzKV.KfzZusatzVersicherung.Count; i++)
                {
                    if (ProduktdatenKfzKV.KfzZusatzVersicherung[i].ArtID ==
                        BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung)
                    {
                        // Returns the entry's own ManuellerZuschlag, which may itself be null.
                        return ProduktdatenKfzKV.KfzZusatzVersicherung[i].ManuellerZuschlag;
                    }
                }
            }

            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                for (int i = 0; i < ProduktdatenKfzKT.KfzZusatzVersicherung.Count; i++)
                {
                    if (ProduktdatenKfzKT.KfzZusatzVersicherung[i].ArtID ==
                        BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung)
                    {
                        return ProduktdatenKfzKT.KfzZusatzVersicherung[i].ManuellerZuschlag;
                    }
                }
            }

            return null;
        }

        public BT_ST_MehrVertragsNachlassDeckelID? GetMehrVertragsNachlassDeckelId()
        {
            if (IstKonditionVorhanden(BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN))
            {
                // The first MVN condition supplies the cap ID. The presence check above keeps the
                // loop from running when no such condition exists.
                foreach (BT_Kondition kondition in Produktdaten.Kondition)
                {
                    if (kondition.ArtID == BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN)
                    {
                        return kondition.MehrVertragsNachlassDeckelID;
                    }
                }
            }

            return null;
        }

        public BT_ST_MotorLeistungKlasse? GetMotorleistungsklasse()
        {
            return GetFahrzeug().MotorLeistungKlasse;
        }

        public BT_List<BT_ST_Nutzerkreis> GetNutzerkreis()
        {
            if (GetFahrzeug() is BT_PKW)
            {
                return
                    ((BT_PKW)GetFahrzeug()).PKWNutzung
                    .Nutzerkreis; // Fahrzeugnutzung ist eine Unterelementstruktur der verschiedenen KFZ-Produkte, kommen die Elemente mit anderen Namen vor  (in diesem Fall primaryKey Collision beim BiPROserializer)
            }

            if (GetFahrzeug() is BT_CampingKfz)
            {
                return
                    ((BT_CampingKfz)GetFahrzeug())
                        .CampingKfzNutzung.Nutzerkreis;
            }

            if (GetFahrzeug() is BT_KradTrikeQuad)
            {
                return
                    ((BT_KradTrikeQuad)GetFahrzeug())
                        .KradTrikeQuadNutzung.Nutzerkreis;
            }

            return null; // Eigentlich nie auftretende situation zu Sicherheit drin (falls FZM steht etwas falsch in der Rechenkerndefinition). 
        }

        /// <summary>
        /// Light trucks are not listed here, so they return null for the payload.
        /// </summary>
        public decimal? GetNutzlast()
        {
            if (GetFahrzeug() is BT_LKWSchwer)
            {
                return
                    ((BT_LKWSchwer) GetFahrzeug()).Nutzlast;
            }

            if (GetFahrzeug() is BT_Zugmaschine)
            {
                return
                    ((BT_Zugmaschine) GetFahrzeug()).Nutzlast;
            }

            if (GetFahrzeug() is BT_Anhaenger)
            {
                return
                    ((BT_Anhaenger) GetFahrzeug()).Nutzlast;
            }

            return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
        }

        public decimal? GetProzentSatzMehrVertragsNachlass()
        {
            // The MVN percentage is the condition value in the Beitragssatz unit. The cap ID is
            // read separately by GetMehrVertragsNachlassDeckelId.
            return GetWertEinerKondition(BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN,
                BT_ST_Werteinheit.Prozent_10);
        }

        public bool GetRabattSchutzVereinbart()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // Haftpflicht and Vollkasko use different ArtIDs for the discount protection.
                // Teilkasko is not searched, so a Teilkasko-only product always returns false.
                return KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert
                    .RabattSchutzKH);
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert
                    .RabattSchutzKV);
            }
            return false;
        }

        public int? GetRahmennummer()
        {
            return ProduktdatenKFZ.Rahmennummer;
        }

        /// <summary>
        /// The regional class is taken from the first present cover in the order Haftpflicht,
        /// Vollkasko, Teilkasko.
        /// </summary>
        public string GetRegionalklasse()
        {
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                return ProduktdatenKfzKH.Regionalklasse;
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKV.Regionalklasse;
            }
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKT.Regionalklasse;
            }
            return null;
        }

        public BT_ST_Monat? GetSaisonKennzeichenBis()
        {
            return GetFahrzeug().Kennzeichen.BetriebszeitraumBis;
        }

        public BT_ST_Monat? GetSaisonKennzeichenVon()
        {
            return GetFahrzeug().Kennzeichen.BetriebszeitraumVon;
        }

        public int? GetSammelnummer()
        {
            return ProduktdatenKFZ.Sammelnummer;
        }

        public bool GetSchutzBriefWirdAbgeschlossen()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // Only the first present cover in the order Haftpflicht, Vollkasko, Teilkasko
                // decides.
                return KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert
                    .SchutzBrief);
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert
                    .SchutzBrief);
            }
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert
                    .SchutzBrief);
            }

            return false;
        }

        /// <summary>
        /// There is no presence check, so a liability cover must exist before this is called.
        /// </summary>
        public BT_EnumSFKlasseKHBasis GetSFKlasseHaftpflicht()
        {
            return ProduktdatenKfzKH.SFKlasse;
        }


        /// <summary>
        /// There is no presence check, so a Vollkasko cover must exist before this is called.
        /// </summary>
        public BT_EnumSFKlasseKFVBasis GetSFKlasseVollkasko()
        {
            return ProduktdatenKfzKV.SFKlasse;
        }

        public bool GetSofortServiceUnfallWirdAbgeschlossen()
        {
            if (IstKfzUnfallDeckungVorhanden())
            {
                // Only the passenger accident cover is searched for this add-on.
                return KfzZusatzVersicherungWirdAbgeschlossenInsassenUnfall(BT_EnumKfzZusatzVersicherungErweitert
                    .SofortServiceUnfall);
            }
            return false;
        }

        public bool GetSonderaufbauVorhanden()
        {
            GetBezeichnung();
            return false;
        }

        public decimal? GetSummeDerZuschlagspflichtigenSonderausstattung()
        {
            // A missing sum of extra equipment is reported as 0, never as null.
            return GetFahrzeug().SummeDerZuschlagspflichtigenSonderausstattung== null
                ? new decimal(0) : (decimal?)GetFahrzeug().SummeDerZuschlagspflichtigenSonderausstattung;
        }

        public BT_EnumTarifgruppeBasis GetTarifGruppeDesVersicherungsnehmers()
        {
            foreach (BT_ZusaetzlichePartnerdaten beliebigesPartnerdatenObjekt in Angebotsdaten.Angebotsdaten
                .GetVersicherungsnehmer().ZusaetzlichePartnerdaten)
            {
                // The first vehicle partner data entry supplies the tariff group.
                // Later entries are not read.
                BT_PartnerdatenKfz partnerKfzdatenObject = beliebigesPartnerdatenObjekt as BT_PartnerdatenKfz;
                if (partnerKfzdatenObject != null)
                {
                    return partnerKfzdatenObject.Tarifgruppe;
                }
            }


            return null;
        }

        public BT_ST_Tarifstufe? GetTarifStufe()
        {
            return ProduktdatenKFZ.Tarifstufe;
        }

        /// <summary>
        /// The type class is taken from the first present cover in the order Haftpflicht,
        /// Vollkasko, Teilkasko.
        /// </summary>
        public int? GetTypklasse()
        {
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                return ProduktdatenKfzKH.Typklasse;
            }

            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKV.Typklasse;
            }

            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return ProduktdatenKfzKT.Typklasse;
            }

            return null;
        }

        public bool GetUnfallHilfeWirdAbgeschlossen()
        {
            // Aktuell hat neue VU nur Vollkasko und Teilkasko; kann aber auch in Haftpflicht sein
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                // Haftpflicht is not searched here. Vollkasko takes precedence over Teilkasko.
                return KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }

            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }

            return false;
        }

        public decimal? GetVersicherungssummeInsassenUnfallInvalidität()
        {
            // The death and invalidity sums for passenger accident come from the sums-or-benefits
            // entries, keyed by their ArtID.
            return HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet);
        }
        public decimal? GetVersicherungssummeInsassenUnfallTod()
        {
            return HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod);
        }

        public bool GetVNHatWohneigentum()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Wohneigentum);
        }

        public string GetWagniskennziffer()
        {
            // Null is returned when no vehicle is resolved. GetWagniskennzifferAlsInteger then
            // reports it as not convertible.
            if (GetFahrzeug() != null)
            {
                return GetFahrzeug().Wagniskennziffer;
            }            
            else
            {
                return null;
            }
        }
        public int GetWagniskennzifferAlsInteger()
        {
            int wki;
            // TryParse uses the default integer style. Surrounding whitespace and a leading sign
            // are accepted, and "007" gives 7. Null, empty or non-numeric text, or values outside
            // the int range, raise the calculator's error message with the raw text.
            if (Int32.TryParse(GetWagniskennziffer(), out wki))
            {
                return wki;
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.WagniskennzifferKannNichtNachIntGecastetWerden,
                    GetWagniskennziffer());
            }
        }
        public bool GetWerkstattPlusWirdAbgeschlossen()
        {
            // Kommt auf die Deckungsart an, da die Zusatzversicherungen in der Produktdatenstruktur jede Bedingung komplett eigenständig hinterlegen können
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                // The result is negated, so WerkstattPlus is true when FreieWerkstattwahl is
                // absent from the first present cover. With no cover at all the method returns
                // false, not true.
                return
                    !KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert
                        .FreieWerkstattwahl);
                
                // Werkstattplus ist eine Bedingung die auftritt, also negierter Wert hier mit Beachtung bei der Ausgabe (muss bei der Definition immer nonFac sein)
            }
            if (IstKfzVollkaskoDeckungVorhanden())
            {
                return
                    !KfzZusatzVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert
                        .FreieWerkstattwahl);
                // Werkstattplus ist eine Bedingung die auftritt, also negierter Wert hier mit Beachtung bei der Ausgabe (muss bei der Definition immer nonFac sein)
            }
            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                return
                    !KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert
                        .FreieWerkstattwahl);

                // Werkstattplus ist eine Bedingung die auftritt, also negierter Wert hier mit Beachtung bei der Ausgabe (muss bei der Definition immer nonFac sein)
            }


            return false;
        }

        public bool GetWillkommensBonusWirdGewährt()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.WillkommensBonus);
        }

        /// <summary>
        /// Only trucks, tractor units, trailers and camping vehicles carry a permissible total
        /// weight. Other types give null.
        /// </summary>
        public decimal? GetZulässigesGesamtgewichtInTonnen()
        {
            if (GetFahrzeug() is BT_LKWLeicht)
            {
                return ((BT_LKWLeicht) GetFahrzeug()).ZulaessigesGesamtgewicht;
            }

            if (GetFahrzeug() is BT_LKWSchwer)
            {
                return ((BT_LKWSchwer) GetFahrzeug()).ZulaessigesGesamtgewicht;
            }

            if (GetFahrzeug() is BT_Zugmaschine)
            {
                return ((BT_Zugmaschine) GetFahrzeug()).ZulaessigesGesamtgewicht;
            }

            if (GetFahrzeug() is BT_Anhaenger)
            {
                return ((BT_Anhaenger) GetFahrzeug()).ZulaessigesGesamtgewicht;
            }

            if (GetFahrzeug() is BT_CampingKfz)
            {
                return ((BT_CampingKfz) GetFahrzeug()).ZulaessigesGesamtgewicht;
            }

            return null; // Eigentlich eine Situation die nie auftritt. Zur Sicherheit jedoch eingebaut (Typ-Sicherheit: falls rechner fehlerhaft Typen erweitert; macht BiPRO-Zugriffsobjekt mit)
        }

        public decimal? GetZuschlagWertgutachtenInProzent()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.Wertgutachten, BT_ST_Werteinheit.Prozent_10);
        }

        /// <summary>
        /// The cover is present exactly when the constructor scan found an entry of this type.
        /// </summary>
        public bool IstKfzHaftpflichtDeckungVorhanden()
        {
            return ProduktdatenKfzKH != null;
        }

        public bool IstKfzTeilkaskoDeckungVorhanden()
        {
            return ProduktdatenKfzKT != null;
        }
        public bool IstKfzUnfallDeckungVorhanden()
        {
            return ProduktdatenKfzKU != null;
        }
        public bool IstKfzVollkaskoDeckungVorhanden()
        {
            return ProduktdatenKfzKV != null;
        }

        /// <summary>
        /// Versucht die KfzZusatzVersicherung aus den einzelnen Deckungen zu holen (ist ja unter Haftpflicht, kann aber unter Vollkasko aktiv sein) m.
        /// </summary>
        /// <param name="gesuchteArtId">ID nach der gesucht werden soll</param>
        /// <returns>null falls nicht gefunden, sonst das Zusatzversicherungsobjekt</returns>
        internal BT_KfzZusatzVersicherung GetZusatzversicherungMitArtId(BT_EnumKfzZusatzVersicherungBasis gesuchteArtId)
        {
            // Every present cover overwrites the list, so the last assignment wins: Teilkasko over
            // Vollkasko over Haftpflicht. This is the reverse of the Haftpflicht-first order used
            // by the Get...WirdAbgeschlossen methods. The empty starting list makes the loop
            // return null when no cover is present.
            BT_List<BT_KfzZusatzVersicherung> zusatzversicherung = new BT_List<BT_KfzZusatzVersicherung>();
            if (IstKfzHaftpflichtDeckungVorhanden())
            {
                zusatzversicherung = ProduktdatenKfzKH.KfzZusatzVersicherung;
            }

            if (IstKfzVollkaskoDeckungVorhanden())
            {
                zusatzversicherung = ProduktdatenKfzKV.KfzZusatzVersicherung;
            }

            if (IstKfzTeilkaskoDeckungVorhanden())
            {
                zusatzversicherung = ProduktdatenKfzKT.KfzZusatzVersicherung;
            }

            
            // The first add-on with a matching ArtID is returned. Later duplicates are ignored.
            for (int i = 0; i < zusatzversicherung.Count; i++)
            {
                if (zusatzversicherung[i].ArtID == gesuchteArtId)
                {
                    return zusatzversicherung[i];
                }
            }
            return null; // Da hier nach Zusatzversicherungs-->Arts gesucht wird; ist null i.O. da diese nicht zwanghaft hinterlegt sein müssen (im Gegensatz zu den Angebotsdaten; denn da muss die Versicherung ja auch wissen was je VN ausgewählt wurde)
        }

        /// <summary>
        /// Das kleinere Alter (jüngerer Nutzer) wird zurückgegeben; fehlt ein Wert, wird der vorhandene zurückgegeben
        /// </summary>
        /// <param name="alterJüngsterMännlicherNutzer"></param>
        /// <param name="alterJüngsterWeiblicherNutzer"></param>
        /// <returns></returns>
        private static int? KleineresAlterZurück(int? alterJüngsterMännlicherNutzer,
            int? alterJüngsterWeiblicherNutzer)
        {
            // Returns the smaller of the two ages, or the non-null one if only one is set. For
            // example, 30 and 25 give 25; null and 25 give 25; 30 and null give 30; both null give
            // null. Equal ages return the female value, which is the same number.
            if ((alterJüngsterMännlicherNutzer >= alterJüngsterWeiblicherNutzer
                && alterJüngsterMännlicherNutzer != null && alterJüngsterWeiblicherNutzer != null)
                || alterJüngsterMännlicherNutzer == null)
            {
                return alterJüngsterWeiblicherNutzer;
            }
            else
            {
                return alterJüngsterMännlicherNutzer;
            }
        }

        /// <summary>
        /// Only the first insured vehicle is used, and it is resolved through the offer data on
        /// every call. Products with several vehicles are read as if they had only the first. Needs
        /// at least one VersichertesFahrzeug and Angebotsdaten set.
        /// </summary>
        private BT_Fahrzeug GetFahrzeug()
        {
            BT_VersichertesFahrzeug fz = ProduktdatenKFZ.VersichertesFahrzeug[0];
            // The offer's item must be a BT_Fahrzeug, otherwise this cast throws.
            BT_Fahrzeug versFahrzeug = (BT_Fahrzeug) Angebotsdaten.Angebotsdaten.GetGegenstand(fz);
            return versFahrzeug;
        }

        private bool KfzZusatzVersicherungWirdAbgeschlossenHaftpflicht(
            BT_EnumKfzZusatzVersicherungErweitert artIdzusatzVersicherung)
        {
            // Needs a present Haftpflicht cover with a non-null add-on list. The caller checks
            // that the cover is present first.
            for (int i = 0; i <
                 ProduktdatenKfzKH.KfzZusatzVersicherung.Count; i++)
            {
                if (ProduktdatenKfzKH.KfzZusatzVersicherung[i].ArtID ==
                    artIdzusatzVersicherung)
                {
                    return true;
                }
            }
            return false;
        }

        private bool KfzZusatzVersicherungWirdAbgeschlossenInsassenUnfall(
            BT_EnumKfzZusatzVersicherungErweitert artIdzusatzVersicherung)
        {
            // Needs a present passenger accident cover with a non-null add-on list.
            for (int i = 0; i <
                 ProduktdatenKfzKU.KfzZusatzVersicherung.Count; i++)
            {
                if (ProduktdatenKfzKU.KfzZusatzVersicherung[i].ArtID ==
                    artIdzusatzVersicherung)
                {
                    return true;
                }
            }
            return false;
        }

        private bool KfzZusatzVersicherungWirdAbgeschlossenTeilkasko(
            BT_EnumKfzZusatzVersicherungErweitert artIdzusatzVersicherung)
        {
            // Needs a present Teilkasko cover with a non-null add-on list.
            for (int i = 0; i <
                 ProduktdatenKfzKT.KfzZusatzVersicherung.Count; i++)
            {
                if (ProduktdatenKfzKT.KfzZusatzVersicherung[i].ArtID ==
                    artIdzusatzVersicherung)
                {
                    return true;
                }
            }
            return false;
        }

        private bool KfzZusatzVersicherungWirdAbgeschlossenVollkasko(
            BT_EnumKfzZusatzVersicherungErweitert artIdzusatzVersicherung)
        {
            // Needs a present Vollkasko cover with a non-null add-on list.
            for (int i = 0; i <
                 ProduktdatenKfzKV.KfzZusatzVersicherung.Count; i++)
            {
                if (ProduktdatenKfzKV.KfzZusatzVersicherung[i].ArtID ==
                    artIdzusatzVersicherung)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
