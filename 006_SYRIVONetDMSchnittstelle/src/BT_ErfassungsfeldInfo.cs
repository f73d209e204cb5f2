using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle
{
    [Serializable]
    [DataContract(Namespace = "urn:x-evrador.de:bt:calnedex")]
#if (!WINDOWS_PHONE)
    [XmlType(Namespace = "urn:x-evrador.de:bt:calnedex")]
#endif
	public class BT_ErfassungsfeldInfo<T> : BT_ErfassungsfeldInfo
	{
	    #region constructors

	    public BT_ErfassungsfeldInfo(string _schluessel, string _anzeigeText)
	        : base(_schluessel, _anzeigeText)
	    {
	    }

	    public BT_ErfassungsfeldInfo(string _schluessel) : base(_schluessel)
	    {
	    }

	    public BT_ErfassungsfeldInfo(string _schluessel, string _anzeigeText, BT_Typ _typ)
	        : base(_schluessel, _anzeigeText)
	    {
	        Typ = _typ;
	    }

        /// <summary>
        /// Für Xml Serialisierung
        /// </summary>
	    public BT_ErfassungsfeldInfo()
	    {
	    }

        #endregion constructors

        #region fields

        private T m_standardWert;
        private T m_wert;
        private string m_anzeigeFormat;
        private T m_min;
        private T m_max;
        private string m_minFehlerText;
        private string m_maxFehlerText;
        private List<BT_AuswahlEintrag<T>> m_auswahlListe = new List<BT_AuswahlEintrag<T>>();

        #endregion fields

        [DataMember]
#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="AuswahlListe", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
#endif
		public List<BT_AuswahlEintrag<T>> AuswahlListe
		{
			set 
			{ 
				if (m_auswahlListe == value)
					return;
				m_auswahlListe = value;
				RaisePropertyChanged("AuswahlListe");
			}
			get { return m_auswahlListe; }
		}



		[DataMember]
		#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="StandardWert", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
		#endif
		public T StandardWert
		{
			set 
			{ 
				if (typeof(T).IsValueType && m_standardWert.Equals(value))
					return;
				if (!typeof(T).IsValueType && (object)m_standardWert == (object)value)
					return;
				m_standardWert = value;
				RaisePropertyChanged("StandardWert");
			}
			get { return m_standardWert; }
		}



		[DataMember]
		#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="Wert", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
		#endif
		public T Wert
		{
			set 
			{ 
				if (typeof(T).IsValueType && m_wert.Equals(value))
					return;
                if (!typeof(T).IsValueType && (object)m_wert == (object)value)
                    return;
				m_wert = value;
				RaisePropertyChanged("Wert");
			}
			get { return m_wert; }
		}



		[DataMember]
		#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="AnzeigeFormat", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
		#endif
		public string AnzeigeFormat
		{
			set 
			{ 
				if (m_anzeigeFormat == (object)value)
					return;
				m_anzeigeFormat = value;
				RaisePropertyChanged("AnzeigeFormat");
			}
			get { return m_anzeigeFormat; }
		}



		/// <summary>
		/// Minimal angegebener Betrag bzw. Datum
		/// </summary>
        [DataMember]
#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="Min", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
#endif
		public T Min
		{
			set 
			{ 
				if (typeof(T).IsValueType && m_min.Equals(value))
					return;
                if (!typeof(T).IsValueType && (object)m_min == (object)value)
                    return;
				m_min = value;
				RaisePropertyChanged("Min");
			}
			get { return m_min; }
		}



		/// <summary>
		/// Maximal angegebener Betrag bzw. Datum
		/// </summary>
        [DataMember]
#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="Max", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
#endif
		public T Max
		{
			set 
			{ 
                if (typeof(T).IsValueType && m_max.Equals(value))
					return;
                if (!typeof(T).IsValueType && (object)m_max == (object)value)
                    return;
				m_max = value;
				RaisePropertyChanged("Max");
			}
			get { return m_max; }
		}



		[DataMember]
		#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="MinFehlerText", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
		#endif
		public string MinFehlerText
		{
			set 
			{ 
				if (m_minFehlerText == (object)value)
					return;
				m_minFehlerText = value;
				RaisePropertyChanged("MinFehlerText");
			}
			get { return m_minFehlerText; }
		}



		[DataMember]
		#if (!WINDOWS_PHONE)
		[XmlElement(ElementName="MaxFehlerText", IsNullable=false, Namespace="urn:x-evrador.de:bt:calnedex")]
		#endif
		public string MaxFehlerText
		{
			set 
			{ 
				if (m_maxFehlerText == (object)value)
					return;
				m_maxFehlerText = value;
				RaisePropertyChanged("MaxFehlerText");
			}
			get { return m_maxFehlerText; }
		}



		public override Boolean HatWert()
		{
		    if (base.HatWert())
		        return true;
		    if (m_wert is string)
		    {
		        return !string.IsNullOrWhiteSpace(m_wert as string);
		    }
            if (m_wert is DateTime?)
            {
                return (m_wert as DateTime?).HasValue;
            }
            if (m_wert is Boolean?)
            {
                return (m_wert as Boolean?).HasValue;
            }
            if (m_wert is int?)
            {
                return (m_wert as int?).HasValue;
            }
            if (m_wert is decimal?)
            {
                return (m_wert as decimal?).HasValue;
            }
            if (m_wert is bool
                || m_wert is int
                || m_wert is DateTime)
            {
                return true;
            }
		    return false;
		}

        /// <summary>
        /// prüft ob der wert im generischen Erfassungsfeld gültig ist. nicht gültig, wenn zB die min/max grenzen nicht eingehalten wurden
        /// </summary>
        /// <returns>true/false</returns>
        public bool HatGueltigenWert()
        {
            if (HatWert())
            {
                if (Wert is string)
                {
                    return true;
                }
                if (Wert is DateTime?
                    || Wert is DateTime)
                {
                    return PruefeGrenzen(Wert as DateTime?, Min as DateTime?, Max as DateTime?);
                }
                if (Wert is Boolean?
                    || Wert is Boolean)
                {
                    return true;
                }
                if (Wert is int?
                    || Wert is int)
                {
                    return PruefeGrenzen(Wert as int?, Min as int?, object.Equals(Max, default(T)) ? null : Max as int?);
                }
                if (Wert is decimal?
                    || Wert is decimal)
                {
                    return PruefeGrenzen(Wert as decimal?, Min as decimal?, object.Equals(Max, default(T)) ? null : Max as decimal?); 
                }
            }
            return false;
        }

	    private static bool PruefeGrenzen(IComparable _wert, IComparable _min, IComparable _max)
        {
            if (_wert != null)
            {
                if (_min != null
                    && _max != null)
                {
                    if (_wert.CompareTo(_min) >= 0 && _wert.CompareTo(_max) <= 0)
                    {
                        return true;
                    }
                }
                else if (_min != null)
                {
                    if (_wert.CompareTo(_min) >= 0)
                    {
                        return true;
                    }
                }
                else if (_max != null)
                {
                    if (_wert.CompareTo(_max) <= 0)
                    {
                        return true;
                    }
                }
                else
                {//kein min/max gegeben
                    return true;
                }
            }
            return false;
        }

        public override void SetMaxWert(object _max)
        {
            if (_max is T)
                Max = (T)_max;
            else
                Max = default(T);
        }

        public override void SetMinWert(object _min)
        {
            if (_min is T)
                Min = (T)_min;
            else
                Min = default(T);
        }

        public override void SetWert(object _objekt, bool _setStdwertWennNichtGueltig = false)
        {
            //Auswahl ist vorgegeben und ReadOnly (d.H. Kennzeichen: Keine Eingabe ist unterdrücken muss gesetzt sein)
            if (AuswahlListe != null
                && AuswahlListe.Count == 1)
            {
                var eintrag = AuswahlListe.FirstOrDefault();
                if (_objekt == null
                    || (eintrag != null && !_objekt.Equals(eintrag.Schluessel)))
                {
                    Wert = default(T);
                    if (eintrag != null)
                        StandardWert = eintrag.Schluessel;
                }
                else if (_objekt is T)
                {
                    Wert = (T)_objekt;
                }
                //generell readonly: löschen nicht zugelassen (zB nach Gesellschaftstyp abhängiger Vertragsarttyp)
                AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else
            {
                if (_objekt == null)
                {
                    Wert = default(T);
                    return;
                }
                else if (_objekt is T)
                {
                    var s = _objekt as string;
                    if (string.IsNullOrEmpty(s))
                        Wert = default(T);
                    Wert = (T) _objekt;
                    if (AuswahlListe == null || AuswahlListe.Count <= 1) // Eingabevorgabe
                        return;
                    if ((s == null || s.Length > 0) &&
                        (!AuswahlListe.Any(
                            _eintrag => _eintrag.Schluessel.Equals(Wert)) &&
                        !_setStdwertWennNichtGueltig ||
                        !AuswahlListe.Any(_eintrag => _eintrag.Schluessel.Equals(StandardWert)) &
                        _setStdwertWennNichtGueltig))
                    {
                        const string s2 =
                            "Ihre Eingabe in diesem Feld ist nicht mehr zulässig.";
                        Wert = default(T);
                        StandardWert = Wert;
                        Add(BT_ErfassungsfeldFabrik.InfoFehler(s2));
                        PflichtFeld = true;
                        return;
                    }
                }
                else
                {
                    throw new ArgumentException(string.Format("SetWert benötigt gültigen Typ ({0})", typeof (T)),
                                                "_objekt");
                }
                if (_setStdwertWennNichtGueltig &&
                    AuswahlListe != null &&
                    AuswahlListe.Count > 1 &&
                    !AuswahlListe.Any(_eintrag => _eintrag.Schluessel.Equals(Wert)) &&
                    AuswahlListe.Any(_eintrag => _eintrag.Schluessel.Equals(StandardWert)))
                {
                    Wert = default(T);
                    return;
                }
            }
        }

        public override void SetAuswahlListe(object _liste)
	    {
	        var l = _liste as List<BT_AuswahlEintrag<T>>;
            if (l != null)
                AuswahlListe = l;
            else
                AuswahlListe = null;
	    }

        public override List<BT_AuswahlEintrag<TT>> GetAuswahlListe<TT>()
	    {
	        return AuswahlListe as List<BT_AuswahlEintrag<TT>>;
	    }

	    public override void SetStandardWert(object _wert)
	    {
            if (_wert is T)
                StandardWert = (T)_wert;
            else
                StandardWert = default(T);
	    }

        public override object GetStandardWert()
	    {
	        return StandardWert;
	    }

        #region BiproObjekt

        /// <summary>
        /// Fügt das Feld der Eltern-Info hinzu und übernimmt den Wert aus dem Bipro-Objekt.
        /// </summary>
        /// <param name="_elternInfo"></param>
        /// <param name="_biproObjekt"></param>
        /// <param name="_getWert"></param>
        /// <param name="_setStdwertWennNichtGueltig">für bpf bei Eingabevorgabe (AuswahlListe != null) in ReInitializeInfos</param>
        /// <param name="_setMethode"></param>
        public void AddTo(BT_ErfassungsfeldInfo _elternInfo, 
                            Object _biproObjekt,
                            GetWertDelegateMitBiproObjekt _getWert,
                            SetWertDelegateMitBiproObjekt _setMethode, 
                            bool _setStdwertWennNichtGueltig = false,
                            bool? schreibgeschuetzt = null)
	    {
	        AddTo(_elternInfo, _biproObjekt, _getWert, m_standardWert, _setMethode, _setStdwertWennNichtGueltig, schreibgeschuetzt: schreibgeschuetzt);
	    }

	    public void AddTo(BT_ErfassungsfeldInfo _elternInfo,
	                      Object _biproObjekt,
	                      GetWertDelegateMitBiproObjekt _getWert,
	                      T _standardWert,
	                      SetWertDelegateMitBiproObjekt _setMethode,
	                      bool _setStdwertWennNichtGueltig = false,
	                      bool _anzeigen = true,
	                      bool? schreibgeschuetzt = null)
	    {
            if (_elternInfo == null)
			{
				return;
			}

            _elternInfo.Add(this);
            // true macht das Feld schreibgeschützt (NurAnzeige), false nimmt den Schreibschutz weg;
            // ohne Angabe bleiben die Kennzeichen unverändert.
            if (schreibgeschuetzt == true)
                AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            else if (schreibgeschuetzt == false)
                RemoveKennzeichen(BT_Kennzeichen.NurAnzeige);
            m_standardWert = _standardWert;
            SetWert(_getWert(this, _biproObjekt), _setStdwertWennNichtGueltig);

            if (HatWert())
                return;

            m_wert = m_standardWert;
            if (m_wert != null)
            {//merke standardwert, also set methode schreiben
                _setMethode(this, _biproObjekt);
                if (!_anzeigen)
                {//Standardwert ist im Bipro-Objekt gesetzt, wird im Feld aber nicht angezeigt
                    m_wert = default(T);
                    return;
                }
                //nochmals abholen, da im _setMethode evtl. geändert
                SetWert(_getWert(this, _biproObjekt));//setStandardwerterNichtGueltig == false, da Feld bereits vorhanden
            }
        }


        /// <summary>
        /// Übernimmt den Wert aus dem Bipro-Objekt für ein Feld der Gruppe mit dem Schlüssel
        /// _elternSchluessel, die hier nicht als Objekt vorliegt: der Aufrufer hängt das Feld
        /// selbst in deren KindInfos ein; ElternInfo trägt bis dahin nur den Schlüssel der Gruppe.
        /// </summary>
        public void AddTo(string _elternSchluessel,
                          Object _biproObjekt,
                          GetWertDelegateMitBiproObjekt _getWert,
                          SetWertDelegateMitBiproObjekt _setMethode,
                          bool _setStdwertWennNichtGueltig = false)
        {
            AddTo(new BT_ErfassungsfeldInfo { Schluessel = _elternSchluessel }, _biproObjekt, _getWert, m_standardWert, _setMethode, _setStdwertWennNichtGueltig);
        }

        #endregion BiproObjekt


        #region alle andere

	    public BT_ErfassungsfeldInfo<T> AddTo(BT_ErfassungsfeldInfo _elternInfo, GetWertDelegate _getWert, SetWertDelegate _setMethode, bool _minMaxPruefung = true,
	                      bool addPrefix = false, bool aenderungKennzeichenSetzen = false, bool improve = false)
	    {
            return AddTo(_elternInfo, _getWert, m_standardWert, _setMethode, _minMaxPruefung, addPrefix, aenderungKennzeichenSetzen, improve);
	    }

        /// <param name="addPrefix">Die Uid des Felds bekommt die Uid der Eltern-Info vorangestellt, damit ein Schlüssel,
        /// der in mehreren Gruppen vorkommt, in der Oberfläche eindeutig bleibt (der Schlüssel selbst bleibt).</param>
        /// <param name="aenderungKennzeichenSetzen">Wird der Standardwert übernommen und über die Set-Methode geschrieben,
        /// bekommt das Feld das Kennzeichen Aktualisiert.</param>
        /// <param name="improve">Die Set-Methode wird wie bei AddToMitSetMethode am Feld gemerkt, damit Änderungen
        /// der Oberfläche über sie zurückgeschrieben werden.</param>
        public BT_ErfassungsfeldInfo<T> AddTo(BT_ErfassungsfeldInfo _elternInfo, GetWertDelegate _getWert, T _standardWert, SetWertDelegate _setMethode, bool _minMaxPruefung = true,
                          bool addPrefix = false, bool aenderungKennzeichenSetzen = false, bool improve = false)
	    {
            // Gibt das Feld selbst zurück, damit Aufrufer es direkt weiterverwenden können.
            if (_elternInfo == null)
			{
				return this;
			}

            if (improve && _setMethode != null)
                SetWertMethode = _setMethode.Method.Name;
            _elternInfo.Add(this);
            if (addPrefix && !string.IsNullOrEmpty(_elternInfo.Uid))
                Uid = _elternInfo.Uid + "_" + Uid;
            m_standardWert = _standardWert;

	        if (_getWert != null)
	        {
                object obj = _getWert(this);
                SetWert(obj);
		    }

            if (_minMaxPruefung)
            {
                if (HatGueltigenWert())
                    return this;
            }
            else
            {
                if (HatWert())
                    return this;
            }

            m_wert = m_standardWert;

            if (_setMethode != null)
	        {
	            _setMethode(this);
	            if (aenderungKennzeichenSetzen)
	                AddKennzeichen(BT_Kennzeichen.Aktualisiert);
	        }
            return this;
	    }




		public void AddTo(BT_ErfassungsfeldInfo _elternInfo, Object _biproObjekt, GetWertDelegateMitBiproObjekt _getWert)
		{
            if (_elternInfo == null)
			{
				return;
			}

            _elternInfo.Add(this);
            SetWert(_getWert(this, _biproObjekt));
		}


        public BT_ErfassungsfeldInfo<T> AddTo(BT_ErfassungsfeldInfo _elternInfo, GetWertDelegate _getWert)
        {
            if (_elternInfo == null)
            {
                return this;
            }

            _elternInfo.Add(this);

            if (_getWert != null)
            {
                SetWert(_getWert(this));
            }
            return this;
        }

        /// <summary>
        /// Setzt die Pflichtfeld-Eigenschaft und gibt das Feld für weitere Aufrufe zurück.
        /// </summary>
        public BT_ErfassungsfeldInfo<T> UpdatePflichtFeld(bool _pflichtFeld)
        {
            PflichtFeld = _pflichtFeld;
            return this;
        }

        /// <summary>
        /// Setzt die Einheit und gibt das Feld für weitere Aufrufe zurück.
        /// </summary>
        public BT_ErfassungsfeldInfo<T> SetEinheit(string _einheit)
        {
            Einheit = _einheit;
            return this;
        }

        /// <summary>
        /// Setzt das Anzeigeformat und gibt das Feld für weitere Aufrufe zurück.
        /// </summary>
        public BT_ErfassungsfeldInfo<T> SetAnzeigeFormat(string _anzeigeFormat)
        {
            AnzeigeFormat = _anzeigeFormat;
            return this;
        }

        /// <summary>
        /// Setzt den Höchstwert und gibt das Feld für weitere Aufrufe zurück.
        /// </summary>
        public BT_ErfassungsfeldInfo<T> SetMax(T _max)
        {
            Max = _max;
            return this;
        }

		#endregion alle andere


		#region mit Setzen der SetWertMethode

	    public void AddToMitSetMethode(BT_ErfassungsfeldInfo _elternInfo, GetWertDelegate _getWert, SetWertDelegate _setMethode)
        {
            if (_setMethode != null)
                SetWertMethode = _setMethode.Method.Name;
            AddTo(_elternInfo, _getWert, _setMethode);
        }

	    public void AddToMitSetMethode(BT_ErfassungsfeldInfo _elternInfo, GetWertDelegate _getWert, T _standardWert, SetWertDelegate _setMethode)
		{
            if (_setMethode != null)
                SetWertMethode = _setMethode.Method.Name;
            AddTo(_elternInfo, _getWert, _standardWert, _setMethode);
		}

		#endregion mit Setzen der SetWertMethode

	}
}
