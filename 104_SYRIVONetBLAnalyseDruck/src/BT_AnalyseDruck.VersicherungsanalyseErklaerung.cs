/*
 * Builds print-module descriptors and appends them to the shared list m_variantenListe.
 * GruppeAusgeben walks an XML group element recursively: it adds a heading entry (variant 20 at
 * top level, 21 when nested) and one line entry (variant 30) per non-group child, setting group
 * flags from whatever entry was appended last. btVersicherungsanalyseErklaerung and VB802 each
 * fill one group descriptor (variants 1000 and 1001) that starts on a new page, with date,
 * intermediary, client and partner variables. Fields with no data are added blank, with
 * FormularfeldBleiben and a FeldBreite, so the template receives the same variable names either
 * way.
 */
using System.Linq;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : SYRIVO.Net.BL.VersorgungBasis.BT_VersorgungBasis
    {
        /// <summary>
        /// Emits a group heading and then its children, in document order, into m_variantenListe.
        /// Nested "Gruppe" elements are handled by recursion, so their entries appear inline
        /// between the parent's lines. m_variantenListe.Last() is read before anything is added, so
        /// the list must already hold at least one entry; on an empty list Last() throws
        /// InvalidOperationException.
        /// </summary>
        private void GruppeAusgeben(System.Xml.Linq.XElement _gruppe)
        {
            SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert _druckInfo;

            // Picks the heading template. A group whose parent is itself a "Gruppe" element gets
            // "NormalU2" as variant 21. Any other group, including a root element with no parent,
            // gets "NormalUeb" as variant 20. Both use 1.5-line spacing.
            if ((_gruppe.Parent != null) && ( _gruppe.Parent.Name == "Gruppe"))
            {
                _druckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("NormalU2")
                {
                    VariantenNrInReport = 21,
                    Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Zeilen1_5
                };
            }
            else
            {
                _druckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("NormalUeb")
                {
                    VariantenNrInReport = 20,
                    Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.Zeilen1_5
                };
            }

            //Wenn der letztze angehängte Baustein auch zur aktuellen Gruppe gehört
            //dann muss der Baustein NormalUeb auch wiederholt (sprung auf die nächste seite) werden
            if (m_variantenListe.Last().AnGruppeAnhaengen == true)
            {
                // The heading joins the running group. It is marked as the first module of a group
                // only when the previous entry closed its group. If the previous entry is still
                // inside a group, the heading continues that group without opening a new one.
                _druckInfo.AnGruppeAnhaengen = true;
                if (m_variantenListe.Last().LetzterBausteinInGruppe == true)
                {
                    _druckInfo.ErsterBausteinInGruppe = true;
                }
            }
            else
            {
                // If the previous entry belongs to no group, the heading always opens a new one.
                // In every branch the heading ends up with AnGruppeAnhaengen set.
                // ErsterBausteinInGruppe stays false only when the previous entry is attached but
                // not marked last.
                _druckInfo.AnGruppeAnhaengen = true;
                _druckInfo.ErsterBausteinInGruppe = true;
            }

            // The variable is named "NormalUeb" for both heading templates. Its value is the
            // group's first child node as text. If that node is an element, ToString yields its
            // XML markup. A group with no child nodes has a null FirstNode, and this line throws.
            _druckInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("NormalUeb", _gruppe.FirstNode.ToString()));

            // The heading is appended before the loop. That way the first child's Last() check
            // sees this heading, which always has AnGruppeAnhaengen set.
            m_variantenListe.Add(_druckInfo);

            // Counts only non-group children of this call. Nested groups do not increment it, and
            // each recursive call keeps its own counter.
            int i = 0;

            ///////////////////////////////////////
            //Variante 30: Einstiegsfrage
            ///////////////////////////////////////
            foreach (System.Xml.Linq.XElement node in _gruppe.Elements())
            {
                if (node.Name == "Gruppe")
                {
                    // The recursion appends the nested group's heading and lines here, so Last()
                    // for the next sibling line refers to the nested group's final entry rather
                    // than this group's heading.
                    GruppeAusgeben(node);
                }
                else
                {
                    // Each non-group child becomes a "Zeile" entry with three-line spacing,
                    // whether or not it carries a value.
                    _druckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Zeile")
                    {
                        VariantenNrInReport = 30,
                        Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.DreiZeilen
                    };

                    //Wenn der letztze angehängte Baustein auch zur aktuellen Gruppe gehört
                    //dann muss der Baustein Einstiegsfrage nicht wiederholt werden
                    if (m_variantenListe.Last().AnGruppeAnhaengen == true && i == 0)
                    {
                        // Only the first line entry of this call (i == 0) can attach, and only if
                        // the previous entry is attached. Example: a group with children A and B
                        // yields the heading (attached), then A (attached and marked
                        // LetzterBausteinInGruppe), then B (not attached). If a nested group comes
                        // first, A still has i == 0 but tests the nested group's last entry
                        // instead of the heading.
                        _druckInfo.AnGruppeAnhaengen = true;
                        _druckInfo.LetzterBausteinInGruppe = true;
                    }

                    // Without a "Wert" attribute the entry is still appended, but with no
                    // variables at all, neither Anzeigetext nor Wert.
                    System.Xml.Linq.XAttribute _attr = node.Attribute("Wert");
                    if (_attr != null)
                    {
                        // An element that has the attribute but no content gets an empty
                        // Anzeigetext. The template therefore always receives both variables when
                        // Wert exists.
                        if (node.FirstNode != null)
                        {
                            _druckInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Anzeigetext", node.FirstNode.ToString()));

                        }
                        else
                        {
                            _druckInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Anzeigetext", ""));
                        }
                        _druckInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Wert", _attr.Value.ToString()));
                    }
                    m_variantenListe.Add(_druckInfo);
                    i++;
                }
            }

        }

        /// <summary>
        /// Fills the "VAnalyse" group descriptor (variant 1000, new page) and appends it once to
        /// m_variantenListe. Variables are added in a fixed order: date, intermediary, AgtNr,
        /// client, partner, then three value-less fields. When there is no partner, a partner
        /// sub-module is first added to the descriptor as a group element.
        /// </summary>
        private void btVersicherungsanalyseErklaerung()
        {
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen _druckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("VAnalyse")
            {
                VariantenNrInReport = 1000,
                BausteinAufNeuerSeite = true
            };


            // Variables are collected here and assigned to the descriptor at the end. The
            // assignment replaces whatever VariablenListe the descriptor held before.
            System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> _variablen = new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

            #region Tagesdatum
            System.DateTime _datum = System.DateTime.Now;

            // The current date in "dd.MM.yyyy": two-digit day and month, four-digit year,
            // separated by literal dots. Each call reads the clock anew.
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("OrtDatum", _datum.ToString("dd.MM.yyyy")));
            #endregion

            #region Vermittler
            SYRIVO.Net.DM.Bipro.Partner.BT_Partner _vermittler;
            // Only the first intermediary is used. FirstOrDefault returns null for an empty
            // result, which leads to the all-placeholder branch below.
            _vermittler = Analyse.GetVermittler().FirstOrDefault();

            if (_vermittler != null)
            {
                SYRIVO.Net.DM.Bipro.Partner.BT_Person _personVermittler = null;
                // A person intermediary is printed with NamensString(true), without a blank check.
                // Any other partner type uses NamensString(false) and falls back to a placeholder
                // when that name is null or whitespace.
                if (_vermittler is DM.Bipro.Partner.BT_Person)
                   _personVermittler = (_vermittler as DM.Bipro.Partner.BT_Person);

                if (_personVermittler != null)
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", _personVermittler.NamensString(true)));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_vermittler.NamensString(false)))
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", _vermittler.NamensString(false)));
                    }
                    else
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 490
                        });
                    }
                }

                // Joins street and postal line. With street "S" and PLZMitOrt "P" the result is
                // "S, P". With no street it is just "P", since the comma is added only after a
                // non-blank street.
                string _strasseUndHausnr = _vermittler.StrasseMitHausnummer();

                if (!string.IsNullOrWhiteSpace(_strasseUndHausnr))
                    _strasseUndHausnr += ", ";

                _strasseUndHausnr += _vermittler.PLZMitOrt();

                // Only when both parts are blank is the address sent as a placeholder field.
                if (!string.IsNullOrWhiteSpace(_strasseUndHausnr))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerAdresse", _strasseUndHausnr));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerAdresse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 850
                    });
                }
            }
            else
            {
                // With no intermediary, both fields are sent as placeholders with the same widths
                // as the blank cases above, so the template sees an identical set of variable
                // names.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 490
                    });

                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerAdresse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 850
                    });
            }



            // AgtNr comes from Daten and is added whether or not an intermediary was found.
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AgtNr", SYRIVO.Net.BL.Basis.BT_Basis.GetBeratungsstelle(Daten)));
            #endregion

            #region Kunde
            // KundeAlsPerson is read for title and first name, so a client that is not a person
            // takes the empty branch.
            if (Kunde != null && KundeAlsPerson != null)
            {
                // Builds "Name, Titel Vorname". Name "N", title "T" and first name "V" give "N, T
                // V". With no name the result is "T V", and with no title it is "N, V". The title
                // check uses IsNullOrEmpty, so a whitespace-only title is still appended with a
                // trailing space.
                string _kundenname = Kunde.Name;
                if (!string.IsNullOrWhiteSpace(_kundenname))
                    _kundenname += ", ";

                if (!string.IsNullOrEmpty(KundeAlsPerson.Titel))
                {
                    _kundenname += KundeAlsPerson.Titel;
                    _kundenname += " ";
                }
                _kundenname += KundeAlsPerson.Vorname;

                if (!string.IsNullOrWhiteSpace(_kundenname))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", _kundenname));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }
                if (!string.IsNullOrWhiteSpace(_kundenname))
                {
                    // KundeName carries the same string with a leading line break. When the string
                    // is blank it is sent as a plain empty value, without placeholder flags.
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KundeName", "\n" + _kundenname));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KundeName", ""));
                }

                if (!string.IsNullOrWhiteSpace(Kunde.StrasseMitHausnummer()))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", Kunde.StrasseMitHausnummer()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }
                // Only the first entry of Kunde.Anschrift is read. The collection itself is
                // dereferenced, so it must not be null. Postal code and city become separate
                // placeholders when missing.
                if (Kunde.Anschrift.Count > 0 && Kunde.Anschrift[0] != null)
                {
                    if (!string.IsNullOrEmpty(Kunde.Anschrift[0].Postleitzahl))
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlz", Kunde.Anschrift[0].Postleitzahl));
                    }
                    else
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlz", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 190
                        });
                    }
                    if (!string.IsNullOrEmpty(Kunde.Anschrift[0].Ort))
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNOrt", Kunde.Anschrift[0].Ort));
                    }
                    else
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNOrt", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 610
                        });
                    }

                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlz", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 190
                    });
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNOrt", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 610
                    });
                }

                // Fax and Telefon are each read twice, once for the check and once for the value.
                // An empty result becomes a placeholder of width 830.
                if (!string.IsNullOrEmpty(Kunde.Fax()))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Fax", Kunde.Fax()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Fax", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }
                if (!string.IsNullOrEmpty(Kunde.Telefon()))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Telefon", Kunde.Telefon()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Telefon", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }
                // The contract number is obtained from BT_Basis twice, for the test and for the
                // value. A blank result yields a VSNR placeholder.
                if (!string.IsNullOrWhiteSpace(SYRIVO.Net.BL.Basis.BT_Basis.GetVertragsNrNuernberger(Kunde)))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VSNR", SYRIVO.Net.BL.Basis.BT_Basis.GetVertragsNrNuernberger(Kunde)));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VSNR", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }

            }
            else
            {
                // Reached when there is no client or the client is not a person. Every client
                // field is sent as a placeholder, while KundeName is sent as a plain empty value,
                // matching its blank case above.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlz", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 190
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNOrt", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 610
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Fax", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Telefon", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VSNR", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KundeName", ""));
            }
            #endregion

            #region Partner
           

            if (EhegatteBzwLebenspartner != null)
            {

                // Same "Name, Titel Vorname" construction as for the client. When the result is
                // non-blank, PartnerName gets a leading line break.
                string _kundenname = EhegatteBzwLebenspartner.Name;
                if (!string.IsNullOrWhiteSpace(_kundenname))
                    _kundenname += ", ";

                if (!string.IsNullOrEmpty(EhegatteBzwLebenspartner.Titel))
                {
                    _kundenname += EhegatteBzwLebenspartner.Titel;
                    _kundenname += " ";
                }
                _kundenname += EhegatteBzwLebenspartner.Vorname;

                if (!string.IsNullOrWhiteSpace(_kundenname))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("PartnerName", "\n" + _kundenname));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("PartnerName", ""));
                }
            }
            else
            {
                // With no spouse or partner, PartnerName is empty. A "VAnalyse_Partner" module
                // with ZusatzInfo Partner and DeleteObj set is then added to this descriptor as a
                // group element.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("PartnerName", ""));


                SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert _druckPartner = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("VAnalyse_Partner")
                {
                    ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.Partner,
                    DeleteObj = true
                };
                _druckInfo.AddGruppeelemente(_druckPartner);
            }
            #endregion

            #region Platzhalter fürs Ändern der Gesellschaft
            // These three variables carry no value, only a FeldQuickInfo label. They are added in
            // every case, after all data fields.
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VA_Kunde") { FeldQuickInfo = "Kunde/Interessent" });
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VA_Partner") { FeldQuickInfo = "Partner" });
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VA_Vermittler") { FeldQuickInfo = "Vermittler" });
            #endregion

            _druckInfo.VariablenListe = _variablen;

            // The descriptor is appended as one entry, after its variables and any partner group
            // element are in place.
            m_variantenListe.Add(_druckInfo);


        }

        /// <summary>
        /// Fills the "VB802" group descriptor (variant 1001, new page) following the same pattern
        /// as btVersicherungsanalyseErklaerung. The differences: intermediary street and city are
        /// separate fields, the client's postal code and city form one field, no fax, phone or
        /// contract number is sent, and most placeholder widths are 810.
        /// </summary>
        private void VB802()
        {
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen _druckInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("VB802")
            {
                VariantenNrInReport = 1001,
                BausteinAufNeuerSeite = true
            };

            System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> _variablen = new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

            #region Tagesdatum
            System.DateTime _datum = System.DateTime.Now;

            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("OrtDatum", _datum.ToString("dd.MM.yyyy")));
            #endregion

            #region Vermittler

            SYRIVO.Net.DM.Bipro.Partner.BT_Partner _vermittler;
            _vermittler = Analyse.GetVermittler().FirstOrDefault();

            if (_vermittler != null)
            {
                SYRIVO.Net.DM.Bipro.Partner.BT_Person _personVermittler = null;
                if (_vermittler is DM.Bipro.Partner.BT_Person)
                         _personVermittler = (_vermittler as DM.Bipro.Partner.BT_Person);

                if (_personVermittler != null)
                {
                    // Person intermediaries use NamensString(true). Others use NamensString(false)
                    // or, if that is blank, a placeholder of width 810.
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", _personVermittler.NamensString(true)));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_vermittler.NamensString(false)))
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", _vermittler.NamensString(false)));
                    }
                    else
                    {
                        _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 810
                        });
                    }
                }


                // Unlike the combined address in btVersicherungsanalyseErklaerung, street and
                // postal line are checked and sent separately. Each falls back to its own
                // placeholder.
                if ((!string.IsNullOrWhiteSpace(_vermittler.StrasseMitHausnummer())))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerStr", _vermittler.StrasseMitHausnummer()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerStr", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 810
                    });
                }
                if (!string.IsNullOrWhiteSpace(_vermittler.PLZMitOrt()))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerOrt", _vermittler.PLZMitOrt()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerOrt", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 810
                    });
                }
            }
            else
            {
                // With no intermediary, all three intermediary fields become placeholders of width
                // 810.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerName", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerStr", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VermittlerOrt", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
            }
            

            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AgtNr", SYRIVO.Net.BL.Basis.BT_Basis.GetBeratungsstelle(Daten)));
            #endregion

            #region Kunde
            if (Kunde != null && KundeAlsPerson != null)
            {
                // Same "Name, Titel Vorname" construction as in btVersicherungsanalyseErklaerung.
                // A blank result here is sent with width 1670, while the no-client branch uses
                // 810.
                string _kundenname = Kunde.Name;
                if (!string.IsNullOrWhiteSpace(_kundenname))
                    _kundenname += ", ";
                if (!string.IsNullOrEmpty(KundeAlsPerson.Titel))
                {
                    _kundenname += KundeAlsPerson.Titel;
                    _kundenname += " ";
                }
                _kundenname += KundeAlsPerson.Vorname;

                if (!string.IsNullOrWhiteSpace(_kundenname))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", _kundenname));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1670
                    });
                }

                // In this module KundeName is always sent empty, in both client branches.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KundeName", ""));

                if (!string.IsNullOrWhiteSpace(Kunde.StrasseMitHausnummer()))
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", Kunde.StrasseMitHausnummer()));
                }
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 830
                    });
                }
                // Builds "PLZ Ort" from the first address. Postal code "P" and city "O" give "P
                // O". With no postal code it is just "O". With no address entry the string stays
                // empty and becomes a placeholder.
                string _plzOrt = "";
                if (Kunde.Anschrift.Count > 0 && Kunde.Anschrift[0] != null)
                {
                    if (!string.IsNullOrEmpty(Kunde.Anschrift[0].Postleitzahl))
                    {
                        _plzOrt = Kunde.Anschrift[0].Postleitzahl;
                        _plzOrt += " ";
                    }
                    _plzOrt += Kunde.Anschrift[0].Ort;
                }
                if (!string.IsNullOrEmpty(_plzOrt))
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlzOrt", _plzOrt));
                else
                {
                    _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlzOrt", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 810
                    });
                }
               
            }
            else
            {
                // Without a client, or with a client that is not a person, the three client fields
                // become placeholders of width 810, and KundeName is empty.
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNName", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNStr", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VNPlzOrt", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 810
                });
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KundeName", ""));
            }
            #endregion

            #region Partner
            if (EhegatteBzwLebenspartner != null)
            {
                string _kundenname = EhegatteBzwLebenspartner.Name;
                if (!string.IsNullOrWhiteSpace(_kundenname))
                    _kundenname += ", ";
                if (!string.IsNullOrEmpty(EhegatteBzwLebenspartner.Titel))
                {
                    _kundenname += EhegatteBzwLebenspartner.Titel;
                    _kundenname += " ";
                }
                _kundenname += EhegatteBzwLebenspartner.Vorname;

                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("PartnerName", ""));
            }
            else
            {
                _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("PartnerName", ""));

                /* keinen Partner 802 raus */
                SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert _druckPartner = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("VAnalyse_Partner")
                {
                    ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.Partner,
                    DeleteObj = true
                };
                // The partner sub-module is added only when there is no spouse or partner, exactly
                // as in btVersicherungsanalyseErklaerung.
                _druckInfo.AddGruppeelemente(_druckPartner);

            }
            #endregion

            #region Statische Platzhalter
            // Same three label-only fields as in btVersicherungsanalyseErklaerung, but named with
            // the "VAnalyse_" prefix instead of "VA_".
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VAnalyse_Kunde") { FeldQuickInfo = "Kunde/Interessent" });
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VAnalyse_Partner") { FeldQuickInfo = "Partner" });
            _variablen.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VAnalyse_Vermittler") { FeldQuickInfo = "Vermittler" });
            #endregion

            _druckInfo.VariablenListe = _variablen;

            // Appended as a single entry, after its variables and any partner group element are
            // set.
            m_variantenListe.Add(_druckInfo);
        }
    }
}
