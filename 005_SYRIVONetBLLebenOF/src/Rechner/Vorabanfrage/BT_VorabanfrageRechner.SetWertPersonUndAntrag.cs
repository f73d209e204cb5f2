/*
 * Copies values from captured input fields, identified by their Schluessel key, onto person and
 * application objects for the pre-inquiry calculator. setWertPerson lets the base class handle
 * each field and then applies its own first- and last-name rules.
 * SetWertUnterlagensEinwilligungObj checks the passed object type and the field key before handing
 * off to the private setter for the upload consent flag. SetWertAntrag takes the
 * BelehrungAkzeptiert value from the field list and then passes the whole list to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        protected override void setWertPerson(
          BT_ErfassungsfeldInfo _erfassungInfo,
          BT_Person _person
        )
        {
            // With either argument null the method returns before the base class is called, so
            // nothing is written.
            if (_erfassungInfo == null || _person == null)
            {
                return;
            }

            // The base class handles every key first, and the cases below may then overwrite what
            // it set.
            base.setWertPerson(_erfassungInfo, _person);

            // When the field says its setter must not run, only the base handling above takes
            // effect.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "Vorname":
                    // A null or empty text keeps the current first name, so clearing the field
                    // never blanks it.
                    if (!string.IsNullOrEmpty(
                        _erfassungInfo.WertText()))
                    {
                        _person.Vorname = _erfassungInfo.WertText();
                    }
                    break;
                case "Nachname":
                    if (!string.IsNullOrEmpty(
                        _erfassungInfo.WertText()))
                    {
                        // The last-name field maps onto the person's Name property.
                        _person.Name = _erfassungInfo.WertText();
                    }
                    break;
                default:
                    base.setWertPerson(_erfassungInfo, _person);
                    break;
            }
        }

        /// <summary>
        /// Schreibt den Wert in das Antragsobjekt
        /// wenn _antrag null ist dann den Wert auch setzen (kann zu Problemen kommen)
        /// ist _antrag kein BT_Antrag oder hat _info nicht den Schlüssel UnterlagensEinwilligung,
        /// wird ein Fehler protokolliert und eine Exception geworfen
        /// </summary>
        /// <param name="_info">BT_ErfassungsfeldInfo Steuerungsklasse für die Controls (Input)</param>
        /// <param name="_antrag">Antragsobjekt welches zum Schreiben genutzt wird (Input)</param>
        public void SetWertUnterlagensEinwilligungObj(
          BT_ErfassungsfeldInfo _info,
          object _antrag
        )
        {
            var antrag = _antrag as BT_Antrag;
            // A null _antrag passes this check, and the private setter then writes to this
            // calculator's own Antrag. Any other object that is not a BT_Antrag is logged and
            // rejected.
            if (_antrag != null && antrag == null)
            {
                var ex = new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, "SetWertUnterlagensEinwilligungObj benötigt BT_Antrag"));

                Log4BT.Fehler(
                  BT_LogBereich.Allgemein,
                  ex,
                  "SetWertUnterlagensEinwilligungObj benötigt BT_Antrag"
                );
                throw ex;
            }

            // _info is dereferenced here without a null check.
            if (_info.Schluessel != "UnterlagensEinwilligung")
            {
                var ex = new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, "SetWertUnterlagensEinwilligungObj benötigt Efi mit Schlüssel UnterlagensEinwilligung"));

                Log4BT.Fehler(
                  BT_LogBereich.Allgemein,
                  ex,
                  "SetWertUnterlagensEinwilligungObj benötigt Efi mit Schlüssel UnterlagensEinwilligung"
                );
                throw ex;
            }

            SetWertUnterlagensEinwilligung(_info, antrag);
        }

        private void SetWertUnterlagensEinwilligung(BT_ErfassungsfeldInfo _erfassungInfo,
          BT_Antrag _antrag)
        {
            // WertBool returns a nullable value, and when it has none no consent flag is changed.
            var wert = _erfassungInfo.WertBool();
            if (wert.HasValue)
            {
                if (_antrag != null)
                {
                    _antrag.EinwilligungSpeicherungDateiupload = wert;
                }
                else
                {
                    Antrag.EinwilligungSpeicherungDateiupload = wert;
                }
            }
        }

        public void SetWertAntrag(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Only the first entry with this key counts. If that entry is not the nullable-bool
            // field type, the cast yields null and the flag stays unchanged.
            var erfInfoEinwillBelehrAkzep
              = _erfassungInfos.FirstOrDefault(e => e.Schluessel == "BelehrungAkzeptiert") as BT_ErfassungsfeldInfo<Nullable<bool>>;

            if (erfInfoEinwillBelehrAkzep != null)
            {
                var wertErfInf = erfInfoEinwillBelehrAkzep.WertBool();
                if (wertErfInf.HasValue)
                {
                    Antrag.BelehrungAkzeptiert = wertErfInf;
                }
            }

            // The base class still receives the full list, including the BelehrungAkzeptiert entry
            // handled above.
            base.SetWertAntrag(_erfassungInfos);
        }
    }
}
