/*
 * Builds the policyholder part of a Compass case request and resolves country and name values into
 * the reference form that request uses. VersicherungsnehmerFactory reads the policyholder from TAA
 * and Daten and fills a VN case object with attributes. Country values go through
 * StaatsangehoerigkeitDb or LandDb, and names go through CompassNamensString. The returned list
 * holds, in order, the VN object, any occupation objects from BerufFactory, and a relation from
 * the application to the VN. StaatsangehoerigkeitDb searches the Land_DB knowledge base and hands
 * its hits or a raw-text fallback to setLand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, System.IDisposable
    {
        /// <summary>
        /// Resolves a nationality into a display name, id and key from the Land_DB search,
        /// preferring a hit whose text equals the enum's string form.
        /// </summary>
        public void StaatsangehoerigkeitDb(BT_ST_Laenderkennzeichen? _land, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            // These German defaults are returned unchanged when the nationality is null or
            // Unbekannt_999.
            _dbRefName = "Deutschland";
            _dbRefId = "0";
            _dbRefIdKey = "D";

            if (_land != null && _land != BT_ST_Laenderkennzeichen.Unbekannt_999)
            {
                string sStaat = BT_EnumToString.Staatsangehoerigkeit(_land);
                List<candidate> StaatsangehoerigkeitsNamen = RufeCompassSuche(Wissensdatenbank.Land_DB, sStaat);

                // With several hits, an exact text match wins; otherwise the first hit is used
                // even though its text differs.
                if (StaatsangehoerigkeitsNamen != null && StaatsangehoerigkeitsNamen.Count > 1)
                {
                    if (StaatsangehoerigkeitsNamen.Any(s => s.text == sStaat))
                    {
                        setLand(StaatsangehoerigkeitsNamen.FirstOrDefault(s => s.text == sStaat), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                    }
                    else
                    {
                        setLand(StaatsangehoerigkeitsNamen[0], out _dbRefName, out _dbRefId, out _dbRefIdKey);
                    }

                }
                else if (StaatsangehoerigkeitsNamen != null && StaatsangehoerigkeitsNamen.Count == 1)
                {
                    // A single hit is accepted only if its text matches exactly.
                    if (StaatsangehoerigkeitsNamen.Any(s => s.text == sStaat))
                    {
                        setLand(StaatsangehoerigkeitsNamen.FirstOrDefault(s => s.text == sStaat), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                    }
                    else
                    {
                        // If the single hit does not match, the search is repeated with the first
                        // four characters of the name, and the result is again filtered for an
                        // exact match.
                        StaatsangehoerigkeitsNamen = RufeCompassSuche(Wissensdatenbank.Land_DB, sStaat.Substring(0, 4));
                        if (StaatsangehoerigkeitsNamen != null && StaatsangehoerigkeitsNamen.Any(s => s.text == sStaat))
                        {
                            setLand(StaatsangehoerigkeitsNamen.FirstOrDefault(s => s.text == sStaat), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                        else
                        {
                            // When even the prefix search finds no exact match, the enum name
                            // itself becomes the display name and id and key stay empty.
                            setLand(_land.ToString(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                        }
                    }
                }
                else
                {
                    // No hits or a null result also falls back to the enum name with empty id and
                    // key.
                    setLand(_land.ToString(), out _dbRefName, out _dbRefId, out _dbRefIdKey);
                }
            }
        }
        /// <summary>
        /// Copies a search candidate's text, id and key into the three outputs.
        /// </summary>
        private void setLand(candidate _staat, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            _dbRefName = _staat.text;
            _dbRefId = _staat.id;
            _dbRefIdKey = _staat.key;
        }
        /// <summary>
        /// Fallback for text that has no database entry: the name is kept, and id and key are set
        /// to empty strings.
        /// </summary>
        private void setLand(string _land, out string _dbRefName, out string _dbRefId, out string _dbRefIdKey)
        {
            _dbRefName = _land;
            _dbRefId = string.Empty;
            _dbRefIdKey = string.Empty;
        }
        /// <summary>
        /// Returns "Vorname Name" for persons and only Name for other partners, cut to 60
        /// characters. For example, Vorname " Anna " and Name "Muster" give "Anna Muster". A null
        /// Name or an empty NamensString(false) yields "".
        /// </summary>
        public string CompassNamensString(BT_Partner _partner)
        {
            string de = "";
            if (_partner is BT_Person && (_partner as BT_Person).Vorname != null)
            {
                de = (_partner as BT_Person).Vorname.Trim() + " ";
            }
            if (_partner.Name != null)
            {
                de = de + _partner.Name;
                // TrimEnd removes trailing blanks, including one that a cut at 60 characters can
                // leave behind.
                if (_partner.NamensString(false).Length > 0)
                    return de.Substring(0, Math.Min(de.Length, 60)).TrimEnd();
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Bereitet die Versicherungsnehmer auf
        /// </summary>
        private List<object> VersicherungsnehmerFactory(string antragsID, string _source, ref List<PosRequest> _posRequests)
        {
            List<object> output = new List<object>();
            string cmpName;
            string cmpId;
            string cmpIdKey;

            BT_Partner daten = null;
            BT_Person person = null;
            CaseObject VN = CaseObject.VN;
            // This id is the target of the application relation and the parent id passed to
            // BerufFactory.
            VN.Id = "10";
            VN.CaseAttribute = new List<CaseAttribute>();
            // When the policyholder is also the first insured person, only the Identifies
            // reference is set. No personal attributes are added, person stays null, and so no
            // occupation objects are produced.
            if (TAA.PersonIstErsteVP(TAA.Versicherungsnehmer.PartnerID))
            {
                VN.Identifies = "101";
            }
            else
            {
                daten = Daten.GetPartner(TAA.Versicherungsnehmer.PartnerID);

                // The partner id is cut to at most 20 characters.
                VN.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, daten.PartnerID.Substring(0, Math.Min(daten.PartnerID.Length, 20))));

                if (daten is BT_Person)
                {
                    person = daten as BT_Person;

                    if (TAA.GetLebenProdukte() != null)
                    {
                        BT_Produkt lebenMT = TAA.GetErstesLebenProdultVonTAA();
                        // A missing start date is replaced by a fixed date on the product itself,
                        // so the age below always has a start date to measure against.
                        if (lebenMT.Beginn == null)
                        {
                            lebenMT.Beginn_Datum = "01.05.2012";
                        }
                        // A missing birth date or start date falls back to the DateTime default
                        // through GetValueOrDefault.
                        int alter = person.Geburtsdatum_DateTime.GetValueOrDefault().Lebensalter(lebenMT.Beginn_DateTime.GetValueOrDefault());

                        VN.CaseAttribute.Add(new CaseAttribute("Antragstellungsalter", "21", _source, alter, "Jahr(e)", "16"));
                    }

                    // Only a non-German nationality is looked up through StaatsangehoerigkeitDb.
                    // German or null nationality uses SonstigeStaatsangehoerigkeit if set,
                    // otherwise "Deutschland". The nationality attributes are built with source
                    // "2" instead of _source.
                    if (person.Staatsangehoerigkeit != null && person.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.Deutschland_D)
                    {
                        StaatsangehoerigkeitDb(person.Staatsangehoerigkeit, out cmpName, out cmpId, out cmpIdKey);
                        VN.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", cmpName, cmpId, cmpIdKey));
                    }
                    else
                    {
                        if (person.SonstigeStaatsangehoerigkeit != null)
                        {
                            LandDb(person.SonstigeStaatsangehoerigkeit, out cmpName, out cmpId, out cmpIdKey);
                            VN.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", cmpName, cmpId, cmpIdKey));
                        }
                        else
                        {
                            LandDb("Deutschland", out cmpName, out cmpId, out cmpIdKey);
                            VN.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", cmpName, cmpId, cmpIdKey));
                        }
                    }
                }

                // Persons supply gender from Geschlecht; other partner types derive it from
                // Anrede.
                if (person != null)
                {
                    GeschlechtDb(person.Geschlecht, out cmpName, out cmpId);
                }
                else
                {
                    GeschlechtDb(daten.Anrede, out cmpName, out cmpId);
                }
                VN.CaseAttribute.Add(new CaseAttribute("Geschlecht", "73", _source, cmpName, cmpId, ""));

                // A partner without a name string is sent under the placeholder
                // "Versicherungsnehmer".
                if (daten.NamensString(false).Length > 0)
                {
                    VN.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, CompassNamensString(daten)));
                }
                else
                {
                    VN.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, "Versicherungsnehmer"));
                }

                // Only the first address is used. Without any address, neither postcode nor
                // residence is added.
                if (daten.Anschrift != null && daten.Anschrift.FirstOrDefault() != null)
                {
                    if (daten.Anschrift.FirstOrDefault().Postleitzahl != null && daten.Anschrift.FirstOrDefault().Postleitzahl.Length > 0)
                    {
                        VN.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, daten.Anschrift.FirstOrDefault().Postleitzahl));
                    }
                    else
                    {
                        // An empty or missing postcode is replaced by this fixed postcode.
                        VN.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, "90402"));
                    }
                    // A missing address country defaults to "Deutschland" for the residence
                    // attribute.
                    if (daten.Anschrift.FirstOrDefault().Land != null)
                    {
                        LandDb(daten.Anschrift.FirstOrDefault().Land.ToString(), out cmpName, out cmpId, out cmpIdKey);
                        VN.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", cmpName, cmpId, cmpIdKey));
                    }
                    else
                    {
                        LandDb("Deutschland", out cmpName, out cmpId, out cmpIdKey);
                        VN.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", cmpName, cmpId, cmpIdKey));
                    }
                }
            }

            // Both signature flags are added as true in every branch, including the
            // first-insured-person case.
            VN.CaseAttribute.Add(new CaseAttribute("Unterschrift (j/n", "81", _source, true));
            VN.CaseAttribute.Add(new CaseAttribute("Unterschrift ges. Vertreter (j/n)", "98", _source, true));

            output.Add(VN);
            
            // Occupation objects are added only for natural persons handled in the branch above,
            // and they are dated from the first life product's start.
            if (person != null)
            {
                BT_Produkt produktBasis = TAA.GetErstesLebenProdultVonTAA();
                output.AddRange(BerufFactory(true, -1, VN.Id, "", person, "", "", "", ref _posRequests, produktBasis.Beginn_DateTime));                
            }

            // The relation links the given application id to the VN id and is appended last, after
            // the VN and occupation objects.
            CaseObjectRelation VNbeziehung = CaseObjectRelation.Antrag_hat_VN;
            VNbeziehung.From = antragsID;
            VNbeziehung.To = VN.Id;
            output.Add(VNbeziehung);

            return output;
        }
    }
}
