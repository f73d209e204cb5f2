using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, System.IDisposable
    {
        /// <summary>
        /// Socket variant of erstelleCompassFall. The case is assembled by the same builder as for the
        /// web service; its look-ups in the Compass knowledge databases go through RufeCompassSuche, so
        /// the search socket of the caller stays open for the ErgaenzeRisikodaten step that follows.
        /// </summary>
        private Case erstelleCompassFall(ref BT_BLCompassSocket _socketSearch, bool _dummyVerwenden, bool _vollstaendig, bool _vorabanfrage, bool _antragMakler, bool _voranfrageMakler)
        {
            return erstelleCompassFall(_dummyVerwenden, _vollstaendig, _vorabanfrage, _antragMakler, _voranfrageMakler);
        }

        /// <summary>
        /// Builds the tariff entry ("Tarifangabe") of one elementary product of an insured person: the
        /// Benefit with its tariff attributes and the relation from the application, then for every
        /// benefit value of the product the requested benefit (with its event type) and, on the first
        /// one built, the premium payments. _tarifTyp (Tarif-Typ) and _vertragsart (LV-Vertragsart)
        /// are taken as given; when null they are derived from the product here and handed back, so
        /// riders built afterwards can reuse them. _nebenversicherung and _ueberKrankenversicherung
        /// describe how the product was chosen by the caller; the tariff entry itself carries no
        /// attribute for them.
        /// </summary>
        private List<object> TarifangabeFactory(string _antragsId, string _vpId, int _nr, string _source, int _alter,
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _elementarprodukt, bool _nebenversicherung,
            ref CaseAttribute _tarifTyp, ref CaseAttribute _vertragsart, bool _ueberKrankenversicherung)
        {
            var result = new List<object>();
            var tarif = new Benefit { Id = "30" + _nr, TypeId = "0", TypeIdName = "Tarifangabe", CaseAttribute = new List<CaseAttribute>() };
            BT_Elementarprodukt leben = _elementarprodukt as BT_Elementarprodukt;

            if (_vertragsart == null)
            {
                _vertragsart = new CaseAttribute("LV-Vertragsart", "355", _source, "Einzelleben", "3", "");
            }
            if (_tarifTyp == null)
            {
                if (_elementarprodukt is BT_ArbeitskraftAbsicherung)
                {
                    _tarifTyp = new CaseAttribute("Tarif-Typ", "11", _source, "BU", "10", "");
                }
                else if (_elementarprodukt is BT_TodesfallAbsicherung)
                {
                    _tarifTyp = new CaseAttribute("Tarif-Typ", "11", _source, "Risikoversicherung", "8", "");
                }
                else if (leben != null)
                {
                    // Other tariffs are named by their event category; Compass resolves the name.
                    EreignistypDb(leben, out string typName, out string typId);
                    _tarifTyp = new CaseAttribute("Tarif-Typ", "11", _source, typName, "", "", true);
                }
            }
            tarif.CaseAttribute.Add(_vertragsart);
            tarif.CaseAttribute.Add(new CaseAttribute("Tarif-Name", "108", _source, _elementarprodukt.Bezeichnung ?? ""));
            if (_tarifTyp != null)
            {
                tarif.CaseAttribute.Add(_tarifTyp);
            }
            result.Add(tarif);

            var antragZuTarif = CaseObjectRelation.Antrag_hat_Tarifangabe;
            antragZuTarif.From = _antragsId;
            antragZuTarif.To = tarif.Id;
            result.Add(antragZuTarif);

            if (leben == null)
            {
                return result;
            }

            EreignistypDb(leben, out string ereignisName, out string ereignisId);
            var ereignisTyp = new CaseAttribute("Ereignis-Typ", "161", _source, ereignisName, ereignisId, "");

            bool beitraegeVergeben = false;
            int i = 0;
            foreach (var leistung in leben.VersicherungssummeOderLeistung)
            {
                int indexLeistung = _nr * 10 + i++;
                var leistungsObjekte = BeantragteVersicherungsleistungFactory(tarif.Id, _vpId, _source, indexLeistung, ereignisTyp, _alter, leistung, leben, out string leistungId);
                result.AddRange(leistungsObjekte);
                // The premiums belong to the tariff, so they are linked to its first benefit only.
                if (!beitraegeVergeben && leistungsObjekte.Count > 0)
                {
                    beitraegeVergeben = true;
                    int j = 0;
                    foreach (var beitrag in leben.Beitrag)
                    {
                        result.AddRange(BeitragszahlungFactory(leistungId, _source, indexLeistung * 10 + j++, beitrag));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Examination group of a benefit for Compass. The data model holds no examination group per
        /// tariff, so every benefit is placed in Compass's first group, as in the sample cases.
        /// </summary>
        public void UntersuchungsgruppeDb(BT_Elementarprodukt _elementarprodukt, out string _dbRefName, out string _dbRefId)
        {
            _dbRefName = "Untersuchungs-Gruppe 01";
            _dbRefId = "10";
        }

        /// <summary>
        /// Prüft ob das _referenzText vorhanden ist => Verhinderung des Löschens.
        /// The element with exactly the text _text (the one to be deleted) does not count.
        /// </summary>
        public bool ReferenzVorhanden(List<BT_Element> _elementListe, string _text, string _referenzText)
        {
            foreach (var element in _elementListe)
            {
                if (element is BT_Gliederungspunkt gp)
                {
                    if (gp.Text != _text && gp.Text.Contains(_referenzText) || ReferenzVorhanden(gp.Element, _text, _referenzText))
                    {
                        return true;
                    }
                }
                else if (element is BT_KomplexeFrage)
                {
                    if ((element as BT_KomplexeFrage).EinfacheFrage.Any(_f => _f.Text != _text && _f.Text.Contains(_referenzText)))
                    {
                        return true;
                    }
                }
                else if (element is BT_EinfacheFrage frage && frage.Text != null && frage.Text != _text && frage.Text.Contains(_referenzText))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the attachment whose text names the reason ("wegen") of a deleted answer.
        /// </summary>
        private class ReasonFilter
        {
            public string wegen;

            public bool ContainsReasonText(BT_Element _element)
            {
                string text = _element is BT_Gliederungspunkt ? (_element as BT_Gliederungspunkt).Text : (_element as BT_EinfacheFrage)?.Text;
                return text != null && text.Contains(wegen);
            }
        }

        /// <summary>
        /// Finds an outline point of the same kind, i.e. whose text contains the kind label.
        /// </summary>
        private class LabelSearch
        {
            public string text;

            public bool HasNestedQuestionText(BT_Element _element)
            {
                BT_Gliederungspunkt gp = _element as BT_Gliederungspunkt;
                return gp != null && gp.Text != null && gp.Text.Contains(text);
            }
        }
    }
}
