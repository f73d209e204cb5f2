/*
 * Maps one row of the Kunde table to an object for LINQ to SQL and reports each change so a
 * DataContext can track it. Every column setter skips equal values, then runs a partial Changing
 * hook, raises PropertyChanging, stores the field, raises PropertyChanged and runs a Changed hook,
 * in that order. The foreign keys agID and userID are shared with the Arbeitgeber and Benutzer
 * references. The reference setters write those key fields directly, and the key setters refuse to
 * run once the matching reference is loaded or assigned. The Angebot set keeps each offer's
 * back-reference pointing at this customer through attach and detach callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace KUDBData
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Kunde")]
	public partial class Kunde : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so no arguments are allocated per change; listeners learn that the object is
		/// about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key; it stays 0 on a new object until an insert is submitted and the generated
		/// value is read back (see the column attribute on kuID).
		/// </summary>
		private long _kuID;
		
		private System.Nullable<System.DateTime> _letzteBeratung;
		
		private string _exttechKdnr;
		
		private System.Nullable<System.DateTime> _gebdat;
		
		private string _anrede;
		
		private string _vorname;
		
		private string _name;
		
		private string _nation;
		
		private string _strasse;
		
		private string _hausnr;
		
		private string _plz;
		
		private string _ort;
		
		private string _beruf;
		
		private string _familienstand;
		
		private string _telefon;
		
		private string _email;
		
		/// <summary>
		/// Foreign key to Benutzer, null when no user is linked; written by the userID setter and,
		/// directly, by the Benutzer setter.
		/// </summary>
		private System.Nullable<long> _userID;
		
		private bool _istMitarbeiter;
		
		private string _rolle;
		
		/// <summary>
		/// Foreign key to Arbeitgeber, null when no employer is linked; written by the agID setter
		/// and, directly, by the Arbeitgeber setter.
		/// </summary>
		private System.Nullable<long> _agID;
		
		/// <summary>
		/// Offers whose kuID equals this customer's kuID; created in the constructor with callbacks
		/// that fix up each offer's Kunde reference.
		/// </summary>
		private EntitySet<Angebot> _Angebot;
		
		/// <summary>
		/// Its HasLoadedOrAssignedValue decides whether agID may still be set directly.
		/// </summary>
		private EntityRef<Arbeitgeber> _Arbeitgeber;
		
		/// <summary>
		/// Its HasLoadedOrAssignedValue decides whether userID may still be set directly.
		/// </summary>
		private EntityRef<Benutzer> _Benutzer;

		#region Extensibility Method Definitions
		/// <summary>
		/// Hooks with no body here; one that no other part of the class implements does nothing
		/// when called. Each Changing hook receives the new value before the field is written.
		/// </summary>
		partial void OnCreated();
		partial void OnkuIDChanging(long value);
		partial void OnkuIDChanged();
		partial void OnletzteBeratungChanging(System.Nullable<System.DateTime> value);
		partial void OnletzteBeratungChanged();
		partial void OnexttechKdnrChanging(string value);
		partial void OnexttechKdnrChanged();
		partial void OngebdatChanging(System.Nullable<System.DateTime> value);
		partial void OngebdatChanged();
		partial void OnanredeChanging(string value);
		partial void OnanredeChanged();
		partial void OnvornameChanging(string value);
		partial void OnvornameChanged();
		partial void OnnameChanging(string value);
		partial void OnnameChanged();
		partial void OnnationChanging(string value);
		partial void OnnationChanged();
		partial void OnstrasseChanging(string value);
		partial void OnstrasseChanged();
		partial void OnhausnrChanging(string value);
		partial void OnhausnrChanged();
		partial void OnplzChanging(string value);
		partial void OnplzChanged();
		partial void OnortChanging(string value);
		partial void OnortChanged();
		partial void OnberufChanging(string value);
		partial void OnberufChanged();
		partial void OnfamilienstandChanging(string value);
		partial void OnfamilienstandChanged();
		partial void OntelefonChanging(string value);
		partial void OntelefonChanged();
		partial void OnemailChanging(string value);
		partial void OnemailChanged();
		partial void OnuserIDChanging(System.Nullable<long> value);
		partial void OnuserIDChanged();
		partial void OnistMitarbeiterChanging(bool value);
		partial void OnistMitarbeiterChanged();
		partial void OnrolleChanging(string value);
		partial void OnrolleChanged();
		partial void OnagIDChanging(System.Nullable<long> value);
		partial void OnagIDChanged();
		#endregion

		public Kunde()
		{
			// The set is built eagerly so the attach/detach callbacks are in place before any
			// offer is added.
			_Angebot = new EntitySet<Angebot>(new Action<Angebot>(this.attach_Angebot), new Action<Angebot>(this.detach_Angebot));
			_Arbeitgeber = default(EntityRef<Arbeitgeber>);
			_Benutzer = default(EntityRef<Benutzer>);
			// Runs last, so an implementation of the hook sees the set and both references already
			// initialised.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this IDENTITY value; AutoSync.OnInsert makes LINQ to SQL read it
		/// back into _kuID after SubmitChanges inserts the row, so code should not rely on the
		/// value before then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kuID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long kuID
		{
			get
			{
				return this._kuID;
			}
			set
			{
				// The equality check keeps a repeated assignment of the same value from raising
				// events or marking the entity changed; every column setter below follows the same
				// pattern.
				if ((this._kuID != value))
				{
					this.OnkuIDChanging(value);
					// Must come before the field is written: a change tracker listening to
					// PropertyChanging records the original state at this point.
					this.SendPropertyChanging();
					this._kuID = value;
					this.SendPropertyChanged("kuID");
					this.OnkuIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_letzteBeratung", DbType="DateTime")]
		public System.Nullable<System.DateTime> letzteBeratung
		{
			get
			{
				return this._letzteBeratung;
			}
			set
			{
				// Lifted comparison on DateTime?: null against null counts as equal and raises
				// nothing, while null against a date counts as a change.
				if ((this._letzteBeratung != value))
				{
					this.OnletzteBeratungChanging(value);
					this.SendPropertyChanging();
					this._letzteBeratung = value;
					this.SendPropertyChanged("letzteBeratung");
					this.OnletzteBeratungChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_exttechKdnr", DbType="NVarChar(50)")]
		public string exttechKdnr
		{
			get
			{
				return this._exttechKdnr;
			}
			set
			{
				if ((this._exttechKdnr != value))
				{
					this.OnexttechKdnrChanging(value);
					this.SendPropertyChanging();
					this._exttechKdnr = value;
					this.SendPropertyChanged("exttechKdnr");
					this.OnexttechKdnrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gebdat", DbType="DateTime")]
		public System.Nullable<System.DateTime> gebdat
		{
			get
			{
				return this._gebdat;
			}
			set
			{
				if ((this._gebdat != value))
				{
					this.OngebdatChanging(value);
					this.SendPropertyChanging();
					this._gebdat = value;
					this.SendPropertyChanged("gebdat");
					this.OngebdatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_anrede", DbType="NVarChar(50)")]
		public string anrede
		{
			get
			{
				return this._anrede;
			}
			set
			{
				if ((this._anrede != value))
				{
					this.OnanredeChanging(value);
					this.SendPropertyChanging();
					this._anrede = value;
					this.SendPropertyChanged("anrede");
					this.OnanredeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vorname", DbType="NVarChar(150)")]
		public string vorname
		{
			get
			{
				return this._vorname;
			}
			set
			{
				if ((this._vorname != value))
				{
					this.OnvornameChanging(value);
					this.SendPropertyChanging();
					this._vorname = value;
					this.SendPropertyChanged("vorname");
					this.OnvornameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(150)")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.OnnameChanging(value);
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
					this.OnnameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nation", DbType="NVarChar(50)")]
		public string nation
		{
			get
			{
				return this._nation;
			}
			set
			{
				if ((this._nation != value))
				{
					this.OnnationChanging(value);
					this.SendPropertyChanging();
					this._nation = value;
					this.SendPropertyChanged("nation");
					this.OnnationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strasse", DbType="NVarChar(50)")]
		public string strasse
		{
			get
			{
				return this._strasse;
			}
			set
			{
				if ((this._strasse != value))
				{
					this.OnstrasseChanging(value);
					this.SendPropertyChanging();
					this._strasse = value;
					this.SendPropertyChanged("strasse");
					this.OnstrasseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hausnr", DbType="NVarChar(20)")]
		public string hausnr
		{
			get
			{
				return this._hausnr;
			}
			set
			{
				if ((this._hausnr != value))
				{
					this.OnhausnrChanging(value);
					this.SendPropertyChanging();
					this._hausnr = value;
					this.SendPropertyChanged("hausnr");
					this.OnhausnrChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(10) is fixed length, so SQL Server pads shorter values with spaces; a stored
		/// "12345" reads back with five trailing spaces, and assigning the unpadded "12345" again
		/// counts as a change in the setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plz", DbType="NChar(10)")]
		public string plz
		{
			get
			{
				return this._plz;
			}
			set
			{
				if ((this._plz != value))
				{
					this.OnplzChanging(value);
					this.SendPropertyChanging();
					this._plz = value;
					this.SendPropertyChanged("plz");
					this.OnplzChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ort", DbType="NVarChar(50)")]
		public string ort
		{
			get
			{
				return this._ort;
			}
			set
			{
				if ((this._ort != value))
				{
					this.OnortChanging(value);
					this.SendPropertyChanging();
					this._ort = value;
					this.SendPropertyChanged("ort");
					this.OnortChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_beruf", DbType="NVarChar(100)")]
		public string beruf
		{
			get
			{
				return this._beruf;
			}
			set
			{
				if ((this._beruf != value))
				{
					this.OnberufChanging(value);
					this.SendPropertyChanging();
					this._beruf = value;
					this.SendPropertyChanged("beruf");
					this.OnberufChanged();
				}
			}
		}
		
		/// <summary>
		/// Also fixed-length NChar, so values read back padded with spaces to 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_familienstand", DbType="NChar(20)")]
		public string familienstand
		{
			get
			{
				return this._familienstand;
			}
			set
			{
				if ((this._familienstand != value))
				{
					this.OnfamilienstandChanging(value);
					this.SendPropertyChanging();
					this._familienstand = value;
					this.SendPropertyChanged("familienstand");
					this.OnfamilienstandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_telefon", DbType="NVarChar(50)")]
		public string telefon
		{
			get
			{
				return this._telefon;
			}
			set
			{
				if ((this._telefon != value))
				{
					this.OntelefonChanging(value);
					this.SendPropertyChanging();
					this._telefon = value;
					this.SendPropertyChanged("telefon");
					this.OntelefonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(100)")]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.OnemailChanging(value);
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
					this.OnemailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userID", DbType="BigInt")]
		public System.Nullable<long> userID
		{
			get
			{
				return this._userID;
			}
			set
			{
				if ((this._userID != value))
				{
					// Once the Benutzer reference is loaded or assigned, a different key can only
					// be set through the Benutzer property, so key and reference cannot disagree;
					// this setter throws instead.
					if (this._Benutzer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnuserIDChanging(value);
					this.SendPropertyChanging();
					this._userID = value;
					this.SendPropertyChanged("userID");
					this.OnuserIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object starts as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_istMitarbeiter", DbType="Bit NOT NULL")]
		public bool istMitarbeiter
		{
			get
			{
				return this._istMitarbeiter;
			}
			set
			{
				if ((this._istMitarbeiter != value))
				{
					this.OnistMitarbeiterChanging(value);
					this.SendPropertyChanging();
					this._istMitarbeiter = value;
					this.SendPropertyChanged("istMitarbeiter");
					this.OnistMitarbeiterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rolle", DbType="NVarChar(100)")]
		public string rolle
		{
			get
			{
				return this._rolle;
			}
			set
			{
				if ((this._rolle != value))
				{
					this.OnrolleChanging(value);
					this.SendPropertyChanging();
					this._rolle = value;
					this.SendPropertyChanged("rolle");
					this.OnrolleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_agID", DbType="BigInt")]
		public System.Nullable<long> agID
		{
			get
			{
				return this._agID;
			}
			set
			{
				if ((this._agID != value))
				{
					// Same rule as userID: with Arbeitgeber loaded or assigned, change the
					// employer through the Arbeitgeber property.
					if (this._Arbeitgeber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnagIDChanging(value);
					this.SendPropertyChanging();
					this._agID = value;
					this.SendPropertyChanged("agID");
					this.OnagIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kunde_Angebot", Storage="_Angebot", ThisKey="kuID", OtherKey="kuID")]
		public EntitySet<Angebot> Angebot
		{
			get
			{
				return this._Angebot;
			}
			set
			{
				// Assign copies the items of value into the existing set instead of replacing the
				// field, so the set keeps the callbacks wired in the constructor.
				this._Angebot.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Arbeitgeber_Kunde", Storage="_Arbeitgeber", ThisKey="agID", OtherKey="agID", IsForeignKey=true)]
		public Arbeitgeber Arbeitgeber
		{
			get
			{
				return this._Arbeitgeber.Entity;
			}
			set
			{
				Arbeitgeber previousValue = this._Arbeitgeber.Entity;
				// Runs on a real change, or on the first assignment while the reference is still
				// unloaded, even of null. Example: after agID = 5 on a new object, Arbeitgeber =
				// null takes this branch, resets _agID to null and marks the reference assigned,
				// so a later agID = 5 throws.
				if (((previousValue != value) 
							|| (this._Arbeitgeber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old employer's
						// collection, so if that removal sets this property to null again the
						// setter finds no change and does not recurse.
						this._Arbeitgeber.Entity = null;
						previousValue.Kunde.Remove(this);
					}
					this._Arbeitgeber.Entity = value;
					if ((value != null))
					{
						// Added only after the reference is set, so a reciprocal assignment of
						// this same employer is a no-op; the key is then copied into the field,
						// bypassing the agID setter and its check.
						value.Kunde.Add(this);
						this._agID = value.agID;
					}
					else
					{
						this._agID = default(Nullable<long>);
					}
					// Only an Arbeitgeber event is raised; no event names agID although its field
					// changed.
					this.SendPropertyChanged("Arbeitgeber");
				}
			}
		}
		
		/// <summary>
		/// Mirrors Arbeitgeber, linked through userID; the mapping also declares a cascading delete
		/// rule on this foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_Kunde", Storage="_Benutzer", ThisKey="userID", OtherKey="userID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Benutzer Benutzer
		{
			get
			{
				return this._Benutzer.Entity;
			}
			set
			{
				Benutzer previousValue = this._Benutzer.Entity;
				// Same branch rule as Arbeitgeber: a real change, or the first assignment while
				// the reference is unloaded.
				if (((previousValue != value) 
							|| (this._Benutzer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal for the same reason as in Arbeitgeber, so a
						// reciprocal reset to null does not recurse.
						this._Benutzer.Entity = null;
						previousValue.Kunde.Remove(this);
					}
					this._Benutzer.Entity = value;
					if ((value != null))
					{
						value.Kunde.Add(this);
						// The user's key goes straight into _userID, so the userID setter's check
						// is not involved and no userID event is raised.
						this._userID = value.userID;
					}
					else
					{
						this._userID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Benutzer");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when nobody has subscribed; otherwise passes the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, builds new arguments carrying the property's name on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Angebot set when an offer is added: this customer is first reported as
		/// changing, then the offer's Kunde reference is pointed here.
		/// </summary>
		private void attach_Angebot(Angebot entity)
		{
			this.SendPropertyChanging();
			entity.Kunde = this;
		}
		
		/// <summary>
		/// Called when an offer leaves the set; clearing its Kunde reference detaches it from this
		/// customer.
		/// </summary>
		private void detach_Angebot(Angebot entity)
		{
			this.SendPropertyChanging();
			entity.Kunde = null;
		}
	}
}
#pragma warning restore 1591
