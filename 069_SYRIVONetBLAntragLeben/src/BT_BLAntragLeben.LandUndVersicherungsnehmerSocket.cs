/*
 * Maps the policyholder (Versicherungsnehmer) of the current application into Compass case objects
 * and resolves country and nationality values against the "Land-DB" search. LandDb and
 * StaatsangehoerigkeitDb both start from the triple "Deutschland"/"0"/"D". They replace it with a
 * search candidate through setLand, or fall back to setLand with the raw value when no matching
 * hit is found. VersicherungsnehmerFactory fills one VN case object from partner data, calling
 * these lookups for nationality and residence. It returns the VN, any occupation objects from
 * BerufFactory, and a relation from the application to the VN, in that order. The same Compass
 * socket is passed by ref through every search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {


        /// <summary>
        /// Null input, or any text containing "Deutschland" (for example "Deutschland (BRD)"),
        /// keeps the default triple and skips the search entirely.
        /// </summary>
        public void LandDb(ref BT_BLCompassSocket _socketSearch , string _land, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            _dbRefName = "Deutschland";
            _dbRefId = "0";
            _dbRefIdKey = "D";
            if (_land != null && !_land.Contains("Deutschland"))
            {
                List<candidate> can;
                can = RufeCompassSuche(ref _socketSearch, "Land-DB", _land.ToString());

                // genaues suchen
                if (can != null && can.Count > 0 && can[0].text == _land)
                {
                    setLand(can[0], out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
                else
                {
                    // Only the first candidate is compared, so an exact match further down the
                    // list is ignored and the raw text goes to setLand instead.
                    setLand(_land, out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
            }                            
        }

        /// <summary>
        /// Null or Deutschland_D keeps the default triple with no search. Otherwise the enum is
        /// converted to display text, and an exact text match among the hits is preferred.
        /// </summary>
        public void StaatsangehoerigkeitDb(ref BT_BLCompassSocket _socketSearch, BT_ST_Laenderkennzeichen? _land, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            List<candidate> can;
            _dbRefName = "Deutschland";
            _dbRefId = "0";
            _dbRefIdKey = "D";
            if (_land != null && (BT_ST_Laenderkennzeichen) _land != BT_ST_Laenderkennzeichen.Deutschland_D)
            {
                // The search and every match below use this converted text, not the enum member
                // name.
                string staatsangehoerigkeit = BT_EnumToString.Staatsangehoerigkeit(_land);
                can = RufeCompassSuche(ref _socketSearch, "Land-DB", staatsangehoerigkeit);

                if (can != null)
                {

                    // With several hits, the first exact text match wins; if none matches exactly,
                    // the first hit is taken anyway.
                    if (can.Count > 1)
                    {
                        if (can.Where(s => s.text == staatsangehoerigkeit).Count() > 0)
                        {
                            setLand(can.Where(s => s.text == staatsangehoerigkeit).FirstOrDefault(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                        else
                        {
                            setLand(can[0], out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                    }
                    else if (can.Count == 1)
                    {
                        // A single hit is used only if its text matches exactly.
                        if (can.Where(s => s.text == staatsangehoerigkeit).Count() > 0)
                        {
                            setLand(can.Where(s => s.text == staatsangehoerigkeit).FirstOrDefault(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                        else
                        {

                            // A single non-matching hit triggers a second search on the first four
                            // characters of the name; Substring throws if that text is shorter
                            // than four characters. A null second result ends in the fallback.
                            can = RufeCompassSuche(ref _socketSearch, "Land-DB", staatsangehoerigkeit.Substring(0, 4));

                            if (can != null && can.Where(s => s.text == staatsangehoerigkeit).Count() > 0)
                            {
                                setLand(can.Where(s => s.text == staatsangehoerigkeit).FirstOrDefault(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                            }
                            else
                            {
                            // The fallback passes the enum's member name from ToString, not the
                            // converted display text.
                            setLand(_land.ToString(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                        }
                    }
                    else
                    {
                        // An empty result list falls back the same way.
                        setLand(_land.ToString(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                    }
                }
                else
                {
                    setLand(_land.ToString(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
            }            
        }

        /// <summary>
        /// Anlegen aller Unterfragen für den Versicherungsnehmer, der dem Antragsteller entspricht.
        /// </summary>
        private List<object> VersicherungsnehmerFactory(ref BT_BLCompassSocket _socketSearch, string antragsID, string _source, ref List<PosRequest> _posRequests)
        {
            List<object> output = new List<object>();

            string _dbRefName;
            string _dbRefId;
            string _dbRefIdKey;

            BT_Partner partner = null;
            BT_Person person = null;
            // Id "10" is the parent id handed to BerufFactory and the target of the relation added
            // at the end.
            CaseObject vn = CaseObject.VN;
            vn.Id = "10";
            vn.CaseAttribute = new List<CaseAttribute>();


            // If the policyholder is also the first insured person, only Identifies "101" is set
            // and no personal attributes are added. person stays null, so no occupation objects
            // follow.
            if (TAA.PersonIstErsteVP(TAA.Versicherungsnehmer.PartnerID))
            {
                vn.Identifies = "101";
            }
            else
            {
                partner = Daten.GetPartner(TAA.Versicherungsnehmer.PartnerID);

                // VU eigene Partner-ID
                vn.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, partner.PartnerID.Substring(0, Math.Min(partner.PartnerID.Length, 20)))); // | max. Länge 20 !!

                if (partner is BT_Person)
                {
                    person = partner as BT_Person;
                    // Age is added only when the application has life products; its reference is
                    // the start of the first one.
                    if (TAA.GetLebenProdukte() != null)
                    {
                        BT_Produkt produkt = TAA.GetErstesLebenProdultVonTAA();
                        // A product without a start date is given a fixed start date here. This
                        // changes the product itself, and the later BerufFactory call reads the
                        // same start date.
                        if (produkt.Beginn == null) produkt.Beginn_Datum = "01.05.2012";
                        // A missing birth date or start date falls back to default(DateTime), so
                        // the computed age is then meaningless rather than an error.
                        int alter = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime ?? new DateTime(), produkt.Beginn_DateTime ?? new DateTime());
                        vn.CaseAttribute.Add(new CaseAttribute("Antragstellungsalter", "21", _source, alter, "Jahr(e)", "16"));
                    }

                    // Nationalitaet Hauptfrage
                    if (person.Staatsangehoerigkeit != null &&
                        person.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.Unbekannt_999)
                    {
                        StaatsangehoerigkeitDb(ref _socketSearch, person.Staatsangehoerigkeit, out  _dbRefName, out  _dbRefId, out  _dbRefIdKey);
                        vn.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", _dbRefName, _dbRefId, _dbRefIdKey));
                    }
                    else if (person.SonstigeStaatsangehoerigkeit != null)
                    {
                        LandDb(ref _socketSearch, person.SonstigeStaatsangehoerigkeit, out  _dbRefName, out  _dbRefId, out  _dbRefIdKey);
                        vn.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", _dbRefName, _dbRefId, _dbRefIdKey));
                    }
                    else
                    {
                        // Passing "Deutschland" returns the default triple without any search.
                        LandDb(ref _socketSearch, "Deutschland", out  _dbRefName, out  _dbRefId, out  _dbRefIdKey);
                        vn.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", _dbRefName, _dbRefId, _dbRefIdKey));
                    }
                }

                // Hauptfragen
                if (person != null)
                {
                    // Persons supply sex from Geschlecht; other partner types derive it from the
                    // salutation instead.
                    GeschlechtDb(person.Geschlecht, out  _dbRefName, out  _dbRefId);
                }
                else
                {
                    GeschlechtDb(partner.Anrede, out  _dbRefName, out  _dbRefId);
                }

                vn.CaseAttribute.Add(new CaseAttribute(
                    "Geschlecht",
                    "73",
                    _source,
                     _dbRefName,
                     _dbRefId,
                     ""
                    ));

                // wenn kein Name erhalten wird dann "Versicherungsnehmer"
                if (partner.NamensString(false).Length > 0)
                {
                    vn.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, CompassNamensString(partner)));
                }
                else
                {
                    vn.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, "Versicherungsnehmer"));
                }

                // Only the first address is used, and both Postleitzahl and Wohnsitz are added
                // only when such an address exists.
                if (partner.Anschrift != null && partner.Anschrift.FirstOrDefault() != null)
                {
                    if (partner.Anschrift.FirstOrDefault().Postleitzahl != null &&
                        partner.Anschrift.FirstOrDefault().Postleitzahl.Length > 0)
                    {
                        vn.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, partner.Anschrift.FirstOrDefault().Postleitzahl));
                    }
                    else
                    {
                        // An empty or missing postcode on the first address is replaced by a fixed
                        // postcode so the attribute is always present.
                        vn.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, "90402"));
                    }

                    if (partner.Anschrift.FirstOrDefault().Land != null)
                    {
                        // The country is passed as its string form, so it goes through LandDb's
                        // text rules, including the "Deutschland" shortcut.
                        LandDb(ref _socketSearch, partner.Anschrift.FirstOrDefault().Land.ToString(), out  _dbRefName, out  _dbRefId, out  _dbRefIdKey);
                        vn.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", _dbRefName, _dbRefId, _dbRefIdKey));
                    }
                    else
                    {
                        LandDb(ref _socketSearch, "Deutschland", out  _dbRefName, out  _dbRefId, out  _dbRefIdKey);
                        vn.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", _dbRefName, _dbRefId, _dbRefIdKey));
                    }
                }
            }
            
            // ungeklärt Pflichtfragen
            vn.CaseAttribute.Add(new CaseAttribute("Unterschrift (j/n", "81", _source, true));
            // Both signature flags are always true and are added in every branch, including the
            // first-insured-person case.
            vn.CaseAttribute.Add(new CaseAttribute("Unterschrift ges. Vertreter (j/n)", "98", _source, true));

            // The VN must be added before the occupation objects and the relation, since the
            // output keeps this order.
            output.Add(vn);

            if (person != null)
            {
                BT_Produkt produkt = TAA.GetErstesLebenProdultVonTAA();
                // -1 and the VN id are passed as parent information, together with the product
                // start date, which may be the fixed date set above.
                output.AddRange(BerufFactory(ref _socketSearch, true, -1, vn.Id, "", person, "", "", "", ref _posRequests, produkt.Beginn_DateTime));
            }

            // realtion
            CaseObjectRelation coRel = CaseObjectRelation.Antrag_hat_VN;
            // The relation links the given application id to the VN id "10".
            coRel.From = antragsID;
            coRel.To = vn.Id;
            output.Add(coRel);

            return output;
        }


    }
}
