using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, System.IDisposable
    {
        /// <summary>
        /// Turns the question group of a LightMode (socket) screen into BiPRO questions. The group
        /// carries the same questions and relations as a navigation item of the web-service API, so it
        /// is processed by VerarbeiteGruppeWS as such an item: identified by the screen id, named by
        /// the screen's first text and tied to the screen's case object. In the socket session the
        /// case data stays with Compass, so no local case data is consulted. A failed input ends the
        /// walk (_retVal false). The chosen entries of a multiple-choice selection (item selector)
        /// are handed back in _ergebnisItemSelectorItemListe; it stays null when none was chosen.
        /// </summary>
        private void VerarbeiteGruppe(List<BT_Fragenkomplex> _risikopruefung, BT_Fragenkomplex _fragenKomplex, string _screenId, List<text> _texte,
            bool _gliederungspunktAnlegen, group _group, BT_EinfacheFrage _einfacheFrage, bool _formular, string _caseObj,
            ref string _neueNavigationId, ref List<BT_Element> _elementListe, ref bool _retVal, ref List<BT_Element> _elementListeGruppe,
            ref int _einfuegePos, ref AbbruchGruende _abbruchGrund, ref int _zaehlerArzt, ref bool _beenden, string _einstiegsScreen,
            ref bool _holeArztHinzufuegeninformation, bool _vorabanfrage, List<string> _erkrankungenAusVorabanfrage, bool _antwortenFuellen,
            ref List<value> _ergebnisItemSelectorItemListe)
        {
            if (_group == null || _group.Items == null)
            {
                return;
            }
            item gruppe = new item
            {
                id = _screenId,
                fixedID = _screenId,
                caseObj = _caseObj,
                name = _texte.Select(_t => _t.text1).FirstOrDefault(_t => !string.IsNullOrEmpty(_t)),
                question = _group.Items.OfType<question>().ToList(),
                relation = _group.Items.OfType<relation>().ToList(),
            };
            bool fortsetzen = true;
            VerarbeiteGruppeWS(_risikopruefung, _fragenKomplex, new Case { Items = new List<object>() }, _gliederungspunktAnlegen, gruppe, null, null, _einfacheFrage,
                ref _elementListe, ref fortsetzen, ref _elementListeGruppe, ref _einfuegePos, ref _abbruchGrund, _antwortenFuellen, _vorabanfrage);
            if (!fortsetzen)
            {
                _retVal = false;
            }

            List<value> gewaehlt = gruppe.question
                .Where(_q => _q.Items != null)
                .SelectMany(_q => _q.Items.OfType<selection>())
                .Where(_s => _s.multiple == selectionMultiple.@true && _s.value != null)
                .SelectMany(_s => _s.value.Where(_v => _v.selected == valueSelected.@true))
                .ToList();
            if (gewaehlt.Any())
            {
                _ergebnisItemSelectorItemListe = gewaehlt;
            }
        }
    }
}
