/*
 * Builds BT_ErfassungsfeldInfo field descriptors for string, int?, DateTime?, bool? and decimal?
 * values, plus untyped headings and group titles. For each value type, one core Info overload
 * fills in the label, current value, preset, bounds and the required and update flags. It then
 * derives Uid from the key through ErzeugeUidAusEfiSchluessel. Most other methods forward to one
 * of these cores with fixed flags, then adjust Typ, Kennzeichen, Einheit or AuswahlListe on the
 * result. The combo box builders turn plain strings or ready-made entries into AuswahlListe, and
 * the yes/no builder maps booleans to string keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle
{
	/// <summary>
	/// Stateless, so every call returns a new descriptor and no call depends on an earlier one. The
	/// suffixes Pflicht, Update and MitVorbelegung choose true for the required flag, true for the
	/// update flag, and a preset respectively.
	/// </summary>
	public static class BT_ErfassungsfeldFabrik
	{
		/// <summary>
		/// The preset becomes both the current value and the standard value, so the box opens with
		/// it already selected.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegung(string _schluessel, string _label, IEnumerable<string> _auswahlListe, string _vorBelegung, bool _pflicht, bool _update)
		{
			var efi = Info(_schluessel, _label, _vorBelegung, _vorBelegung, _pflicht, _update);

			// A null list is skipped here, so AuswahlListe stays at whatever the constructor left.
			// The overload below has no such check.
			if (_auswahlListe != null)
			{
				// Each string is passed as both constructor arguments of its entry, so key and
				// shown text are identical. ToList then runs the lazy Select once and stores a new
				// list.
				var auswahlEintrag = _auswahlListe.Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag, _eintrag));
				efi.AuswahlListe = auswahlEintrag.ToList();
			}

			return efi;
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegung(string _schluessel, string _label, IEnumerable<BT_AuswahlEintrag<string>> _auswahlListe, string _vorBelegung, bool _pflicht, bool _update)
		{
			var efi = Info(_schluessel, _label, _vorBelegung, _vorBelegung, _pflicht, _update);
			// Without a null check, a null list makes Enumerable.ToList throw
			// ArgumentNullException. ToList also means later changes to the caller's sequence are
			// not reflected in AuswahlListe.
			efi.AuswahlListe = _auswahlListe.ToList();

			return efi;
		}

		/// <summary>
		/// For int? keys, the 8-argument int? core is used with no Min or Max. The given list is
		/// assigned as it stands rather than through ToList.
		/// </summary>
		public static BT_ErfassungsfeldInfo<int?> InfoComboBox(string _schluessel, string _label, List<BT_AuswahlEintrag<int?>> _auswahlListe, int? _vorBelegung, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<int?> info = Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, _pflicht, _update);
			info.AuswahlListe = _auswahlListe;
			return info;
		}

		/// <summary>
		/// Required int? combo box with no preset, so Wert and StandardWert both start null.
		/// </summary>
		public static BT_ErfassungsfeldInfo<int?> InfoComboBoxPflicht(string _schluessel, string _label, List<BT_AuswahlEintrag<int?>> _auswahlListe)
		{
			return InfoComboBox(_schluessel, _label, _auswahlListe, null, true, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegungPflichtUpdate(string _schluessel, string _label, IEnumerable<string> _auswahlListe, string _vorBelegung)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, _vorBelegung, true, true);
		}

		/// <summary>
		/// Passing a List of entries selects the entry overload of InfoComboBoxMitVorbelegung,
		/// because a List&lt;BT_AuswahlEintrag&lt;string&gt;&gt; does not convert to
		/// IEnumerable&lt;string&gt;.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegungPflichtUpdate(string _schluessel, string _label, List<BT_AuswahlEintrag<string>> _auswahlListe, string _vorBelegung)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, _vorBelegung, true, true);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegungPflicht(string _schluessel, string _label, List<string> _auswahlListe, string _vorBelegung)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, _vorBelegung, true, false);
		}

        public static BT_ErfassungsfeldInfo<string> InfoComboBoxMitVorbelegungPflicht(string _schluessel, string _label, List<BT_AuswahlEintrag<string>> _auswahlListe, string _vorBelegung)
        {
            return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, _vorBelegung, true, false);
        }

        public static BT_ErfassungsfeldInfo<int?> InfoComboBoxMitVorbelegungPflicht(string _schluessel, string _label, List<BT_AuswahlEintrag<int?>> _auswahlListe, int? _vorBelegung)
		{
			return InfoComboBox(_schluessel, _label, _auswahlListe, _vorBelegung, true, false);
		}

		public static BT_ErfassungsfeldInfo<int?> InfoComboBoxMitVorbelegungPflichtUpdate(string _schluessel, string _label, List<BT_AuswahlEintrag<int?>> _auswahlListe, int? _vorBelegung)
		{
			return InfoComboBox(_schluessel, _label, _auswahlListe, _vorBelegung, true, true);
		}

		/// <summary>
		/// Optional combo box without a preset; the null preset leaves Wert and StandardWert null.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoComboBox(string _schluessel, string _label, IEnumerable<string> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBox(string _schluessel, string _label, List<BT_AuswahlEintrag<string>> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, false, false);
		}

        public static BT_ErfassungsfeldInfo<string> InfoComboBox(string _schluessel, string _label, IEnumerable<BT_AuswahlEintrag<string>> _auswahlListe)
        {
            return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, false, false);
        }

        public static BT_ErfassungsfeldInfo<string> InfoComboBoxUpdate(string _schluessel, string _label, List<string> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, false, true);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxUpdate(string _schluessel, string _label, IEnumerable<BT_AuswahlEintrag<string>> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, false, true);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxPflicht(string _schluessel, string _label, IEnumerable<string> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, true, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxPflicht(string _schluessel, string _label, IEnumerable<BT_AuswahlEintrag<string>> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, true, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxPflichtUpdate(string _schluessel, string _label, List<string> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, true, true);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxPflichtUpdate(string _schluessel, string _label, IEnumerable<BT_AuswahlEintrag<string>> _auswahlListe)
		{
			return InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, true, true);
		}

		/// <summary>
		/// Built like InfoComboBoxPflichtUpdate, after which Typ is overwritten so the same entries
		/// are shown as radio buttons.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoComboBoxPflichtUpdateAlsRadiobuttons(string _schluessel, string _label, List<BT_AuswahlEintrag<string>> _auswahlListe)
		{
			BT_ErfassungsfeldInfo<string> info = InfoComboBoxMitVorbelegung(_schluessel, _label, _auswahlListe, null, true, true);
			info.Typ = BT_Typ.AuswahllisteAlsRadiobuttons;
			return info;
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxJaNeinPflichtUpdate(string _schluessel, string _label)
		{
			return InfoComboBoxJaNein(_schluessel, _label, true, true, null);
		}

		public static BT_ErfassungsfeldInfo<string> InfoComboBoxJaNein(string _schluessel, string _label, bool? _vorbelegung)
		{
			return InfoComboBoxJaNein(_schluessel, _label, false, false, _vorbelegung);
		}

		/// <summary>
		/// Keys come from bool.ToString(), so the list holds "True" shown as "Ja" and "False" shown
		/// as "Nein". A preset of true becomes "True" and so selects "Ja".
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoComboBoxJaNein(string _schluessel, string _label, bool _pflicht, bool _update, bool? _vorbelegung)
		{
			var liste = new List<BT_AuswahlEintrag<string>>
						{
							new BT_AuswahlEintrag<string>(true.ToString(), "Ja"),
							new BT_AuswahlEintrag<string>(false.ToString(), "Nein")
						};

			// A null preset stays null instead of becoming a key, so no entry is preselected.
			var vorbelegung = _vorbelegung != null ? _vorbelegung.Value.ToString() : null;

			return InfoComboBoxMitVorbelegung(_schluessel, _label, liste, vorbelegung, _pflicht, _update);
		}

		public static BT_ErfassungsfeldInfo<DateTime?> InfoDatumPflicht(string _schluessel, string _label)
		{
			// The cast to DateTime? is needed: a bare null would fit the int?, decimal? and
			// DateTime? cores equally, and the call would not compile.
			return Info(_schluessel, _label, (DateTime?)null, null, null, null, true, false);
		}

        public static BT_ErfassungsfeldInfo<DateTime?> InfoDatumMitVorbelegungPflicht(string _schluessel, string _label, DateTime? _vorBelegung)
        {
            return Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, true, false);
        }

        public static BT_ErfassungsfeldInfo<DateTime?> InfoDatum(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (DateTime?)null, null, null, null, false, false);
		}

		/// <summary>
		/// Only the key is set; AnzeigeText stays null.
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> InfoDatum(string _schluessel)
		{
			return Info(_schluessel, null, (DateTime?)null, null, null, null, false, false);
		}

		/// <summary>
		/// Plain pass-through to the DateTime? core, exposed under a date-specific name.
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> InfoDatum(string _schluessel, string _label, DateTime? _wert, DateTime? _vorbelegung, DateTime? _min, DateTime? _max, bool _pflicht, bool _update)
		{
			return Info(_schluessel, _label, _wert, _vorbelegung, _min, _max, _pflicht, _update);
		}

		/// <summary>
		/// The preset fills both Wert and StandardWert.
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> InfoMitVorbelegung(string _schluessel, string _label, DateTime? _vorBelegung)
		{
			return Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, false, false);
		}

		/// <summary>
		/// Only Wert is set; StandardWert stays null, unlike InfoMitVorbelegung above.
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> InfoMitWert(string _schluessel, DateTime? _wert)
		{
			return Info(_schluessel, null, _wert, null, null, null, false, false);
		}

		/// <summary>
		/// Core for dates: unlike the string and bool? cores, it carries caller-supplied Min and
		/// Max bounds.
		/// </summary>
		public static BT_ErfassungsfeldInfo<DateTime?> Info(string _schluessel, string _label, DateTime? _wert, DateTime? _vorbelegung, DateTime? _min, DateTime? _max, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<DateTime?> info = new BT_ErfassungsfeldInfo<DateTime?>(_schluessel)
				   {
					   AnzeigeText = _label,
					   Wert = _wert,
					   StandardWert = _vorbelegung,
					   Min = _min,
					   Max = _max,
					   UpdateNoetig = _update,
					   PflichtFeld = _pflicht
				   };

			// Runs after the object initializer, so Uid is derived from the key the constructor
			// received.
			ErzeugeUidAusEfiSchluessel(info);
			return info;
		}

		/// <summary>
		/// The cast to string picks the string core over the 6-argument bool? core, which a bare
		/// null would also match.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoString(string _schluessel)
		{
			return Info(_schluessel, null, (string)null, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoString(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (string)null, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoStringPflicht(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (string)null, null, true, false);
		}

		/// <summary>
		/// Preset for a text field with no label; the preset fills both Wert and StandardWert.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoMitVorbelegung(string _schluessel, string _vorBelegung)
		{
			return Info(_schluessel, null, _vorBelegung, _vorBelegung, false, false);
		}

		public static BT_ErfassungsfeldInfo<string> InfoMitWert(string _schluessel, string _wert)
		{
			return Info(_schluessel, null, _wert, null, false, false);
		}

		/// <summary>
		/// Core for text: Min and Max are always null here, because bounds are only offered for
		/// dates and numbers.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> Info(string _schluessel, string _label, string _wert, string _vorbelegung, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<string> info = new BT_ErfassungsfeldInfo<string>(_schluessel)
				   {
					   AnzeigeText = _label,
					   Wert = _wert,
					   StandardWert = _vorbelegung,
					   Min = null,
					   Max = null,
					   PflichtFeld = _pflicht,
					   UpdateNoetig = _update,
				   };

			ErzeugeUidAusEfiSchluessel(info);
			return info;
		}


		/// <summary>
		/// The key is always "Fehler" and the message goes into AnzeigeText. Every error info
		/// therefore gets the same Uid "Fehler", since that key contains no characters the Uid step
		/// replaces.
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoFehler(string _fehlerTxt)
		{
			return InfoString("Fehler", _fehlerTxt);
		}

		/// <summary>
		/// Same pattern with the fixed key "Warnung".
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoWarnung(string _warnung)
		{
			return InfoString("Warnung", _warnung);
		}

		/// <summary>
		/// Same pattern with the fixed key "Korrektur".
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoKorrektur(string _hinweis)
		{
			return InfoString("Korrektur", _hinweis);
		}

		/// <summary>
		/// Same pattern with the fixed key "Hinweis".
		/// </summary>
		public static BT_ErfassungsfeldInfo<string> InfoHinweis(string _hinweis)
		{
			return InfoString("Hinweis", _hinweis);
		}

		/// <summary>
		/// Core for whole numbers, with optional Min and Max bounds.
		/// </summary>
		public static BT_ErfassungsfeldInfo<int?> Info(string _schluessel, string _label, int? _wert, int? _vorbelegung, int? _min, int? _max, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<int?> info = new BT_ErfassungsfeldInfo<int?>(_schluessel)
			{
				AnzeigeText = _label,
				Wert = _wert,
				StandardWert = _vorbelegung,
				Min = _min,
				Max = _max,
				UpdateNoetig = _update,
				PflichtFeld = _pflicht
			};

			ErzeugeUidAusEfiSchluessel(info);
			return info;
		}

		public static BT_ErfassungsfeldInfo<int?> InfoIntMitVorbelegungPflicht(string _schluessel, string _label, int? _vorBelegung)
		{
			return Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, true, false);
		}

		public static BT_ErfassungsfeldInfo<int?> InfoIntMitVorbelegungPflichtUpdate(string _schluessel, string _label, int? _vorBelegung)
		{
			return Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, true, true);
		}

		public static BT_ErfassungsfeldInfo<int?> InfoIntMitVorbelegung(string _schluessel, string _label, int? _vorBelegung)
		{
			return Info(_schluessel, _label, _vorBelegung, _vorBelegung, null, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<int?> InfoIntPflicht(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (int?)null, null, null, null, true, false);
		}

		/// <summary>
		/// Creates one unlabeled int? field per key, in input order. Duplicate keys yield separate
		/// infos with the same Uid, and a null sequence makes Select throw ArgumentNullException.
		/// </summary>
		public static List<BT_ErfassungsfeldInfo<int?>> InfoInt(IEnumerable<string> _schluesselListe)
		{
			return _schluesselListe.Select(_enum => InfoInt(_enum, null)).ToList();
		}

		public static BT_ErfassungsfeldInfo<int?> InfoInt(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (int?)null, null, null, null, false, false);
		}

		/// <summary>
		/// The typed _min and _max arguments steer overload resolution to the int? core even though
		/// the value and preset are literal nulls.
		/// </summary>
		public static BT_ErfassungsfeldInfo<int?> InfoIntMinMax(string _schluessel, string _label, int? _min, int? _max)
		{
			return Info(_schluessel, _label, null, null, _min, _max, false, false);
		}

		/// <summary>
		/// Core for yes/no values, without bounds.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> Info(string _schluessel, string _label, bool? _wert, bool? _vorbelegung, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<bool?> info = new BT_ErfassungsfeldInfo<bool?>(_schluessel)
				   {
					   AnzeigeText = _label,
					   Wert = _wert,
					   StandardWert = _vorbelegung,
					   Min = null,
					   Max = null,
					   PflichtFeld = _pflicht,
					   UpdateNoetig = _update,
				   };

			ErzeugeUidAusEfiSchluessel(info);
			return info;
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBool(string _schluessel)
		{
			return Info(_schluessel, null, (bool?)null, null, false, false);
		}

		/// <summary>
		/// Same as InfoBool with a label, with Typ then switched to CheckBoxLabel.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckBoxLabel(string _schluessel, string _anzeigeText)
		{
			BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, _anzeigeText, (bool?)null, null, false, false);
			efi.Typ = BT_Typ.CheckBoxLabel;
			return efi;
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBool(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (bool?)null, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBoolPflichtfeld(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (bool?)null, null, true, false);
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBoolMitVorbelegung(string _schluessel, string _label, bool? _vorbelegung)
		{
			return Info(_schluessel, _label, _vorbelegung, _vorbelegung, false, false);
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelMitVorbelegung(string _schluessel, string _label, bool? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, _label, _vorbelegung, _vorbelegung, false, false);
			efi.Typ = BT_Typ.CheckBoxLabel;
			return efi;
		}

		/// <summary>
		/// The literal true as fourth argument rules out the string core, so the bool? core is
		/// used. Wert stays null while StandardWert is true.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelFuerBeratungsbogen(string _schluessel)
		{
			BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, null, null, true, false, false);
			efi.Typ = BT_Typ.CheckBoxLabel;
			return efi;
		}

        /// <summary>
        /// Same as the method above, with Kennzeichen then assigned NurAnzeige outright instead of
        /// added through AddKennzeichen.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelFuerBeratungsbogenFestVorbelegt(string _schluessel)
        {
            BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, null, null, true, false, false);
            efi.Typ = BT_Typ.CheckBoxLabel;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Here both Wert and StandardWert are false, instead of null and true as in the two
        /// methods above.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelFuerBeratungsbogenNichtVorbelegt(string _schluessel)
		{
			BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, null, false, false, false, false);
			efi.Typ = BT_Typ.CheckBoxLabel;
			return efi;
		}

		/// <summary>
		/// Matches InfoBoolCheckboxLabelFuerBeratungsbogenFestVorbelegt except that PflichtFeld is
		/// true.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelFuerBeratungsbogenContra(string _schluessel)
		{
			BT_ErfassungsfeldInfo<bool?> efi = Info(_schluessel, null, null, true, true, false);
			efi.Typ = BT_Typ.CheckBoxLabel;
			efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
			return efi;
		}

		/// <summary>
		/// Reuses the checkbox builder and then adds KeineLinie through AddKennzeichen, on top of
		/// the label type already set.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> InfoBoolCheckboxLabelMitVorbelegungKeineLinie(string _schluessel, string _label, bool? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<bool?> efi = InfoBoolCheckboxLabelMitVorbelegung(_schluessel, _label, _vorbelegung);
			efi.AddKennzeichen(BT_Kennzeichen.KeineLinie);

			return efi;
		}

		public static BT_ErfassungsfeldInfo<bool?> InfoBoolMitVorbelegungUpdate(string _schluessel, string _label, bool? _vorbelegung)
		{
			return Info(_schluessel, _label, _vorbelegung, _vorbelegung, false, true);
		}

		/// <summary>
		/// Plain pass-through to the bool? core under the InfoMitWert name, so the value and preset
		/// can differ.
		/// </summary>
		public static BT_ErfassungsfeldInfo<bool?> InfoMitWert(string _schluessel, string _label, bool? _wert, bool? _vorbelegung, bool _pflicht, bool _update)
		{
			return Info(_schluessel, _label, _wert, _vorbelegung, _pflicht, _update);
		}

		/// <summary>
		/// Core for decimal amounts, with optional Min and Max bounds.
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> Info(string _schluessel, string _label, decimal? _wert, decimal? _vorbelegung, decimal? _min, decimal? _max, bool _pflicht, bool _update)
		{
			BT_ErfassungsfeldInfo<decimal?> info = new BT_ErfassungsfeldInfo<decimal?>(_schluessel)
				   {
					   AnzeigeText = _label,
					   Wert = _wert,
					   StandardWert = _vorbelegung,
					   Min = _min,
					   Max = _max,
					   UpdateNoetig = _update,
					   PflichtFeld = _pflicht,
				   };

			ErzeugeUidAusEfiSchluessel(info);
			return info;
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimal(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (decimal?)null, null, null, null, false, false);
		}

		/// <summary>
		/// Only Wert is set; label and StandardWert stay null.
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> InfoMitWert(string _schluessel, decimal? _wert)
		{
			return Info(_schluessel, null, _wert, null, null, null, false, false);
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalPflicht(string _schluessel, string _label)
		{
			return Info(_schluessel, _label, (decimal?)null, null, null, null, true, false);
		}

		/// <summary>
		/// Here only StandardWert receives the preset and Wert starts null. The Euro and percent
		/// variants below put the preset into both.
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalMitVorbelegungPflicht(string _schluessel, string _label, decimal? _vorbelegung)
		{
			return Info(_schluessel, _label, null, _vorbelegung, null, null, true, false);
		}
        
		/// <summary>
		/// Einheit is set after the core runs, so Uid derivation is unaffected by the unit. The
		/// unit is the plain text "EUR".
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuroMitVorbelegungPflicht(string _schluessel, string _label, decimal? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, _vorbelegung, _vorbelegung, null, null, true, false);
			efi.Einheit = "EUR";
			return efi;
		}
		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuroMitVorbelegungPflichtUpdate(string _schluessel, string _label, decimal? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, _vorbelegung, _vorbelegung, null, null, true, true);
			efi.Einheit = "EUR";
			return efi;
		}

		/// <summary>
		/// Same construction as the Euro variant, with the unit text "%".
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalProzentMitVorbelegungPflicht(string _schluessel, string _label, decimal? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, _vorbelegung, _vorbelegung, null, null, true, false);
			efi.Einheit = "%";
			return efi;
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalProzentPflicht(string _schluessel, string _label)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, (decimal?)null, null, null, null, true, false);
			efi.Einheit = "%";
			return efi;
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuroPflicht(string _schluessel, string _label)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, (decimal?)null, null, null, null, true, false);
			efi.Einheit = "EUR";
			return efi;
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuro(string _schluessel, string _label)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, (decimal?)null, null, null, null, false, false);
			efi.Einheit = "EUR";
			return efi;
		}

		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuroUpdate(string _schluessel, string _label)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, (decimal?)null, null, null, null, false, true);
			efi.Einheit = "EUR";
			return efi;
		}

		/// <summary>
		/// Produces the same result as InfoDecimalEuroMitVorbelegungPflicht, only with the words in
		/// the name reordered.
		/// </summary>
		public static BT_ErfassungsfeldInfo<decimal?> InfoDecimalEuroPflichtMitVorbelegung(string _schluessel, string _label, decimal? _vorbelegung)
		{
			BT_ErfassungsfeldInfo<decimal?> efi = Info(_schluessel, _label, _vorbelegung, _vorbelegung, null, null, true, false);
			efi.Einheit = "EUR";
			return efi;
		}

		/// <summary>
		/// Headings use the untyped BT_ErfassungsfeldInfo, so they have no value, preset or flags.
		/// Both GruppeOhneExpander and AnzeigeFett are added, in that order, before the Uid is
		/// derived.
		/// </summary>
		public static BT_ErfassungsfeldInfo InfoFetteUeberschriftGruppe(string _schluessel, string _text)
		{
			var efi = new BT_ErfassungsfeldInfo(_schluessel)
			{
				AnzeigeText = _text
			};
			efi.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
			efi.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
			ErzeugeUidAusEfiSchluessel(efi);
			return efi;
		}

		/// <summary>
		/// Like InfoFetteUeberschriftGruppe but without AnzeigeFett.
		/// </summary>
		public static BT_ErfassungsfeldInfo InfoUeberschriftGruppe(string _schluessel, string _text)
		{
			var efi = new BT_ErfassungsfeldInfo(_schluessel)
					  {
						  AnzeigeText = _text
					  };
			efi.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
			ErzeugeUidAusEfiSchluessel(efi);
			return efi;
		}

        /// <summary>
        /// _text defaults to null, so a call with only a key gives an item without AnzeigeText and
        /// no Kennzeichen.
        /// </summary>
        public static BT_ErfassungsfeldInfo InfoOberpunkt(string _schluessel, string _text = null)
        {
            var efi = new BT_ErfassungsfeldInfo(_schluessel)
                      {
                          AnzeigeText = _text
                      };
            ErzeugeUidAusEfiSchluessel(efi);
            return efi;
        }

		/// <summary>
		/// Bold heading that does not get GruppeOhneExpander.
		/// </summary>
		public static BT_ErfassungsfeldInfo InfoUeberschriftFett(string _schluessel, string _text)
		{
			var efi = new BT_ErfassungsfeldInfo(_schluessel)
					  {
						  AnzeigeText = _text
					  };
			efi.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
			ErzeugeUidAusEfiSchluessel(efi);
			return efi;
		}

		/// <summary>
		/// Accepts the generic infos built above as well. The builders all call it last, once the
		/// key is known.
		/// </summary>
		public static void ErzeugeUidAusEfiSchluessel(BT_ErfassungsfeldInfo efi)
		{
			// A null or empty key leaves Uid unchanged, whatever it held before.
			if (string.IsNullOrEmpty(efi.Schluessel))
			{
				return;
			}

			// A Uid already equal to the raw key is kept. Any other existing Uid is overwritten by
			// the value derived below.
			if (!string.IsNullOrEmpty(efi.Uid) && efi.Uid == efi.Schluessel)
			{
				return;
			}

			// Trim runs first, so only inner spaces become underscores later. Example: "Größe in
			// %" becomes "Grösse in %" after ß, "Groesse in %" after ö, "Groesse_in_%" after
			// spaces, and "Groesse_in_" once % is dropped.
			String newUid = efi.Schluessel.Trim().Replace("?", "");
			newUid = newUid.Replace("'", "");
			// ß is handled before the umlauts, and only lowercase ä, ö, ü and uppercase Ü, Ä are
			// transliterated, so an uppercase Ö passes through unchanged.
			newUid = newUid.Replace("ß", "ss");
			newUid = newUid.Replace("ä", "ae");
			newUid = newUid.Replace("ö", "oe");
			newUid = newUid.Replace("ü", "ue");
			newUid = newUid.Replace("Ü", "Ue");
			newUid = newUid.Replace("Ä", "Ae");
			newUid = newUid.Replace(":", "");
			newUid = newUid.Replace(".", "");
			newUid = newUid.Replace(";", "");
			newUid = newUid.Replace("=", "");
			newUid = newUid.Replace(",", "");
			newUid = newUid.Replace("(", "");
			newUid = newUid.Replace(")", "");
			newUid = newUid.Replace("[", "");
			newUid = newUid.Replace("]", "");
			newUid = newUid.Replace("/", "");
			// Spaces map to underscores while hyphens and the other listed marks are simply
			// dropped. As a result, distinct keys can collide: "A-B" and "AB" both give the Uid
			// "AB".
			newUid = newUid.Replace(" ", "_");
			newUid = newUid.Replace("-", "");
			newUid = newUid.Replace("*", "");
			newUid = newUid.Replace(">", "");
			newUid = newUid.Replace("+", "");
			newUid = newUid.Replace("<", "");
			newUid = newUid.Replace("%", "");
			// The Uid is written on every path that reaches this point, even when it equals the
			// previous value.
			efi.Uid = newUid;
		}
	}
}
