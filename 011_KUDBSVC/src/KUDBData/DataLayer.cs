/*
 * Maps the ANALYSEKUDB database for LINQ to SQL: a DataContext exposes five tables, and the
 * Benutzer, Arbeitgeber and Angebot classes each hold one row, with attributes naming columns,
 * keys and links. Every column setter raises PropertyChanging before the write and PropertyChanged
 * after it, and only when the value differs; this is how the context notices what to submit.
 * Benutzer owns Arbeitgeber and Kunde rows through userID, Arbeitgeber owns Kunde rows through
 * agID, Kunde owns Angebot rows through kuID and Angebot owns Dokument rows through angID. Each
 * link is kept in step on both sides by the parent's EntitySet callbacks and the child's reference
 * setter, which also copies the key. Warning 1591 (missing XML doc comments) is switched off for
 * the file and restored at its end.
 */
#pragma warning disable 1591

namespace KUDBData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using System.Configuration;

	/// <summary>
	/// Unit of work over the five tables: queries start from the Table properties, and changes
	/// tracked on loaded entities are written back by the base class's SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ANALYSEKUDB")]
    public class KUDBDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// A single static mapping source is built from the attributes in this file. It is shared
		/// by every context made with the first three constructors, so the mapping is not rebuilt
		/// for each instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Reads the connection string named ANALYSEKUDBConnectionString from the application
        /// configuration. If that entry is absent, the indexer yields null and construction fails
        /// with a NullReferenceException before the base constructor runs.
        /// </summary>
        public KUDBDataContext() : 
            base(ConfigurationManager.ConnectionStrings["ANALYSEKUDBConnectionString"].ConnectionString, mappingSource)
        {
        }
        public KUDBDataContext(string connection) : 
                base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Builds the context on a connection object that the caller supplies, rather than on a
		/// connection string.
		/// </summary>
		public KUDBDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// These two overloads take a mapping source from the caller instead of the shared
		/// attribute-based one; inside them, the parameter hides the static field.
		/// </summary>
		public KUDBDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public KUDBDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each table property returns the context's Table for that entity type, so queries built
		/// from it run through this context's connection and change tracking.
		/// </summary>
		public System.Data.Linq.Table<Benutzer> Benutzer
		{
			get
			{
				return this.GetTable<Benutzer>();
			}
		}
		
		public System.Data.Linq.Table<Arbeitgeber> Arbeitgeber
		{
			get
			{
				return this.GetTable<Arbeitgeber>();
			}
		}

        public System.Data.Linq.Table<Angebot> Angebot
        {
            get
            {
                return this.GetTable<Angebot>();
            }
        }

        public System.Data.Linq.Table<Kunde> Kunde
        {
            get
            {
                return this.GetTable<Kunde>();
            }
        }

        public System.Data.Linq.Table<Dokument> Dokument
        {
            get
            {
                return this.GetTable<Dokument>();
            }
        }

    }

	/// <summary>
	/// Row of the Benutzer table and parent of Arbeitgeber and Kunde rows. Adding items to its two
	/// EntitySets, or removing them, rewires each child's Benutzer reference through the callbacks
	/// below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Benutzer")]
	public class Benutzer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared PropertyChanging argument with an empty property name. Every changing
		/// notification of this class reuses it, so listeners learn that the entity is about to
		/// change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _userID;
		
		private string _benutzer1;
		
		private EntitySet<Arbeitgeber> _Arbeitgeber;
		
		private EntitySet<Kunde> _Kunde;

        public Benutzer()
		{
			// The attach and detach callbacks run when an Arbeitgeber enters or leaves this set,
			// and they set that child's Benutzer reference; the next line sets up the same for
			// Kunde.
			this._Arbeitgeber = new EntitySet<Arbeitgeber>(new Action<Arbeitgeber>(this.attach_Arbeitgeber), new Action<Arbeitgeber>(this.detach_Arbeitgeber));
			this._Kunde = new EntitySet<Kunde>(new Action<Kunde>(this.attach_Kunde), new Action<Kunde>(this.detach_Kunde));
		}
		
		/// <summary>
		/// Identity primary key: the database generates the value, and AutoSync.OnInsert copies it
		/// back into this property after the insert. A new Benutzer therefore holds 0 here until
		/// its row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long userID
		{
			get
			{
				return this._userID;
			}
			set
			{
				// Writing the value already held does nothing: no events fire, so the context sees
				// no change. Every column setter below keeps this rule.
				if ((this._userID != value))
				{
					// Changing is raised before the field is written, so a tracking listener can
					// still read the old value.
					this.SendPropertyChanging();
					this._userID = value;
					this.SendPropertyChanged("userID");
				}
			}
		}
		
		/// <summary>
		/// The property benutzer1 maps to the column named benutzer. NChar(20) is fixed width, so
		/// "abc" comes back from the database as "abc" followed by 17 spaces. CanBeNull=false
		/// matches the NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="benutzer", Storage="_benutzer1", DbType="NChar(20) NOT NULL", CanBeNull=false)]
		public string benutzer1
		{
			get
			{
				return this._benutzer1;
			}
			set
			{
				if ((this._benutzer1 != value))
				{
					this.SendPropertyChanging();
					this._benutzer1 = value;
					this.SendPropertyChanged("benutzer1");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link to the Arbeitgeber rows whose userID equals this row's userID. The
		/// setter uses Assign to replace the set's contents instead of swapping the EntitySet
		/// object, so the callbacks stay wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_Arbeitgeber", Storage="_Arbeitgeber", ThisKey="userID", OtherKey="userID")]
		public EntitySet<Arbeitgeber> Arbeitgeber
		{
			get
			{
				return this._Arbeitgeber;
			}
			set
			{
				this._Arbeitgeber.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_Kunde", Storage="_Kunde", ThisKey="userID", OtherKey="userID")]
		public EntitySet<Kunde> Kunde
		{
			get
			{
				return this._Kunde;
			}
			set
			{
				this._Kunde.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh argument on each call that carries the property name, for example
		/// "benutzer1", unlike the shared empty changing argument.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the Arbeitgeber set on add. It raises this entity's changing event, then
		/// points the child at this Benutzer; the child's setter also copies userID into the child.
		/// </summary>
		private void attach_Arbeitgeber(Arbeitgeber entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = this;
		}
		
		/// <summary>
		/// Called by the set on remove. Clearing the child's reference also makes the Arbeitgeber
		/// setter reset the child's userID to 0.
		/// </summary>
		private void detach_Arbeitgeber(Arbeitgeber entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = null;
		}
		
		private void attach_Kunde(Kunde entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = this;
		}
		
		private void detach_Kunde(Kunde entity)
		{
			this.SendPropertyChanging();
			entity.Benutzer = null;
		}
	}
	
	/// <summary>
	/// Row of the Arbeitgeber table: child of one Benutzer through userID and parent of Kunde rows
	/// through agID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Arbeitgeber")]
	public class Arbeitgeber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _agID;
		
		private string _name;
		
		private string _strasse;
		
		private string _hausnr;
		
		private string _plz;
		
		private string _ort;
		
		private string _telefon;
		
		private string _email;
		
		private System.Nullable<System.DateTime> _letzteAenderung;
		
		private long _userID;
		
		private EntitySet<Kunde> _Kunde;
		
		private EntityRef<Benutzer> _Benutzer;
		
		public Arbeitgeber()
		{
			this._Kunde = new EntitySet<Kunde>(new Action<Kunde>(this.attach_Kunde), new Action<Kunde>(this.detach_Kunde));
			// The reference starts with no loaded or assigned value. That is what allows userID to
			// be written directly until the reference is touched.
			this._Benutzer = default(EntityRef<Benutzer>);
		}
		
		/// <summary>
		/// Same identity and read-back rules as Benutzer.userID; Kunde rows point to this value
		/// through agID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_agID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long agID
		{
			get
			{
				return this._agID;
			}
			set
			{
				if ((this._agID != value))
				{
					this.SendPropertyChanging();
					this._agID = value;
					this.SendPropertyChanged("agID");
				}
			}
		}
		
		/// <summary>
		/// The setters do not check the DbType lengths (255 here, 50, 20 or 10 elsewhere);
		/// enforcing them is left to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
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
					this.SendPropertyChanging();
					this._strasse = value;
					this.SendPropertyChanged("strasse");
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
					this.SendPropertyChanging();
					this._hausnr = value;
					this.SendPropertyChanged("hausnr");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._plz = value;
					this.SendPropertyChanged("plz");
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
					this.SendPropertyChanging();
					this._ort = value;
					this.SendPropertyChanged("ort");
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
					this.SendPropertyChanging();
					this._telefon = value;
					this.SendPropertyChanged("telefon");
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
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_letzteAenderung", DbType="DateTime")]
		public System.Nullable<System.DateTime> letzteAenderung
		{
			get
			{
				return this._letzteAenderung;
			}
			set
			{
				// Lifted != on the nullable date treats two nulls as equal, so writing null over
				// null raises nothing, while null over a date counts as a change.
				if ((this._letzteAenderung != value))
				{
					this.SendPropertyChanging();
					this._letzteAenderung = value;
					this.SendPropertyChanged("letzteAenderung");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to Benutzer.userID. The column is NOT NULL, so a row with no owner carries 0
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userID", DbType="BigInt NOT NULL")]
		public long userID
		{
			get
			{
				return this._userID;
			}
			set
			{
				if ((this._userID != value))
				{
					// Once the Benutzer reference has been loaded or assigned, the key may only
					// change through that reference. Writing the key directly then throws
					// ForeignKeyReferenceAlreadyHasValueException, which stops the key and the
					// reference from disagreeing.
					if (this._Benutzer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._userID = value;
					this.SendPropertyChanged("userID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Arbeitgeber_Kunde", Storage="_Kunde", ThisKey="agID", OtherKey="agID")]
		public EntitySet<Kunde> Kunde
		{
			get
			{
				return this._Kunde;
			}
			set
			{
				this._Kunde.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one that holds the key column userID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Benutzer_Arbeitgeber", Storage="_Benutzer", ThisKey="userID", OtherKey="userID", IsForeignKey=true)]
		public Benutzer Benutzer
		{
			get
			{
				return this._Benutzer.Entity;
			}
			set
			{
				Benutzer previousValue = this._Benutzer.Entity;
				// The body also runs when the value is unchanged but the reference has never been
				// loaded or assigned. That way the first assignment, even of null, goes through
				// and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Benutzer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old parent's
						// set. The detach callback that Remove triggers calls this setter with
						// null, finds null already assigned, and skips the body.
						this._Benutzer.Entity = null;
						previousValue.Arbeitgeber.Remove(this);
					}
					// The new reference is likewise stored before Add. The attach callback's call
					// of this setter then sees the same Benutzer already assigned and returns at
					// once instead of re-entering the full body.
					this._Benutzer.Entity = value;
					if ((value != null))
					{
						value.Arbeitgeber.Add(this);
						// The key field is written directly, bypassing the userID setter, which
						// would throw now that the reference is assigned. For example, assigning a
						// Benutzer whose userID is 7 sets this row's userID to 7 and raises only
						// the Benutzer changed event; assigning null resets it to 0.
						this._userID = value.userID;
					}
					else
					{
						this._userID = default(long);
					}
					this.SendPropertyChanged("Benutzer");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// A Kunde added to this set gets its Arbeitgeber reference pointed at this row; removal
		/// sets that reference to null.
		/// </summary>
		private void attach_Kunde(Kunde entity)
		{
			this.SendPropertyChanging();
			entity.Arbeitgeber = this;
		}
		
		private void detach_Kunde(Kunde entity)
		{
			this.SendPropertyChanging();
			entity.Arbeitgeber = null;
		}
	}

	/// <summary>
	/// Row of the Angebot table: child of at most one Kunde through the nullable kuID and parent of
	/// Dokument rows through angID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Angebot")]
	public class Angebot : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _angID;
		
		private string _sparte;
		
		private string _produkt;
		
		private System.Nullable<System.DateTime> _versbeginn;
		
		private System.Nullable<decimal> _beitrag;
		
		private string _zahlweise;
		
		private string _programm;
		
		private System.Nullable<System.DateTime> _datspeich;
		
		private string _version;
		
		private string _agtnr;
		
		private string _mitarbnr;
		
		private string _status;
		
		private string _btantrnr;
		
		private string _partantrnr;
		
		private string _xmlang;
		
		private System.Nullable<long> _kuID;
		
		private System.Nullable<bool> _archiv;
		
		private string _maid;

        /// <summary>
        /// Four nullable Bit flags, each holding true, false or null. A move between any two of
        /// these three states counts as a change.
        /// </summary>
        private System.Nullable<bool> _analysjalveNex;

        private System.Nullable<bool> _analyseGesundheit;

        private System.Nullable<bool> _analyseRisiko;

        private System.Nullable<bool> _analyseVermoegen;

        private System.Nullable<DateTime> _vertragsdatum;

        private EntitySet<Dokument> _Dokument;
		
		private EntityRef<Kunde> _Kunde;
		
		public Angebot()
		{
            this._Dokument = new EntitySet<Dokument>(new Action<Dokument>(this.attach_Dokument), new Action<Dokument>(this.detach_Dokument));
            this._Kunde = default(EntityRef<Kunde>);
		}
		
		/// <summary>
		/// Identity key read back on insert; Dokument rows point to it through angID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_angID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long angID
		{
			get
			{
				return this._angID;
			}
			set
			{
				if ((this._angID != value))
				{
					this.SendPropertyChanging();
					this._angID = value;
					this.SendPropertyChanged("angID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sparte", DbType="NVarChar(255)")]
		public string sparte
		{
			get
			{
				return this._sparte;
			}
			set
			{
				if ((this._sparte != value))
				{
					this.SendPropertyChanging();
					this._sparte = value;
					this.SendPropertyChanged("sparte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_produkt", DbType="NVarChar(255)")]
		public string produkt
		{
			get
			{
				return this._produkt;
			}
			set
			{
				if ((this._produkt != value))
				{
					this.SendPropertyChanging();
					this._produkt = value;
					this.SendPropertyChanged("produkt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_versbeginn", DbType="DateTime")]
		public System.Nullable<System.DateTime> versbeginn
		{
			get
			{
				return this._versbeginn;
			}
			set
			{
				if ((this._versbeginn != value))
				{
					this.SendPropertyChanging();
					this._versbeginn = value;
					this.SendPropertyChanged("versbeginn");
				}
			}
		}
		
		/// <summary>
		/// Nullable amount, so an unset amount (null) is kept apart from 0. Moving from null to 0
		/// raises the change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_beitrag", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> beitrag
		{
			get
			{
				return this._beitrag;
			}
			set
			{
				if ((this._beitrag != value))
				{
					this.SendPropertyChanging();
					this._beitrag = value;
					this.SendPropertyChanged("beitrag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zahlweise", DbType="NChar(10)")]
		public string zahlweise
		{
			get
			{
				return this._zahlweise;
			}
			set
			{
				if ((this._zahlweise != value))
				{
					this.SendPropertyChanging();
					this._zahlweise = value;
					this.SendPropertyChanged("zahlweise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_programm", DbType="NVarChar(50)")]
		public string programm
		{
			get
			{
				return this._programm;
			}
			set
			{
				if ((this._programm != value))
				{
					this.SendPropertyChanging();
					this._programm = value;
					this.SendPropertyChanged("programm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datspeich", DbType="DateTime")]
		public System.Nullable<System.DateTime> datspeich
		{
			get
			{
				return this._datspeich;
			}
			set
			{
				if ((this._datspeich != value))
				{
					this.SendPropertyChanging();
					this._datspeich = value;
					this.SendPropertyChanged("datspeich");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_version", DbType="NChar(20)")]
		public string version
		{
			get
			{
				return this._version;
			}
			set
			{
				if ((this._version != value))
				{
					this.SendPropertyChanging();
					this._version = value;
					this.SendPropertyChanged("version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_agtnr", DbType="NChar(20)")]
		public string agtnr
		{
			get
			{
				return this._agtnr;
			}
			set
			{
				if ((this._agtnr != value))
				{
					this.SendPropertyChanging();
					this._agtnr = value;
					this.SendPropertyChanged("agtnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mitarbnr", DbType="NVarChar(50)")]
		public string mitarbnr
		{
			get
			{
				return this._mitarbnr;
			}
			set
			{
				if ((this._mitarbnr != value))
				{
					this.SendPropertyChanging();
					this._mitarbnr = value;
					this.SendPropertyChanged("mitarbnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="NVarChar(50)")]
		public string status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_btantrnr", DbType="NVarChar(50)")]
		public string btantrnr
		{
			get
			{
				return this._btantrnr;
			}
			set
			{
				if ((this._btantrnr != value))
				{
					this.SendPropertyChanging();
					this._btantrnr = value;
					this.SendPropertyChanged("btantrnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_partantrnr", DbType="NVarChar(50)")]
		public string partantrnr
		{
			get
			{
				return this._partantrnr;
			}
			set
			{
				if ((this._partantrnr != value))
				{
					this.SendPropertyChanging();
					this._partantrnr = value;
					this.SendPropertyChanged("partantrnr");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check. On
		/// update, only the other columns' original values are compared against the database row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xmlang", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string xmlang
		{
			get
			{
				return this._xmlang;
			}
			set
			{
				if ((this._xmlang != value))
				{
					this.SendPropertyChanging();
					this._xmlang = value;
					this.SendPropertyChanged("xmlang");
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key to Kunde, so an Angebot may exist without a Kunde. As with
		/// Arbeitgeber.userID, it can be written directly only while the Kunde reference is
		/// untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kuID", DbType="BigInt")]
		public System.Nullable<long> kuID
		{
			get
			{
				return this._kuID;
			}
			set
			{
				if ((this._kuID != value))
				{
					if (this._Kunde.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._kuID = value;
					this.SendPropertyChanged("kuID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_archiv", DbType="Bit")]
		public System.Nullable<bool> archiv
		{
			get
			{
				return this._archiv;
			}
			set
			{
				if ((this._archiv != value))
				{
					this.SendPropertyChanging();
					this._archiv = value;
					this.SendPropertyChanged("archiv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maid", DbType="NVarChar(20)")]
		public string maid
		{
			get
			{
				return this._maid;
			}
			set
			{
				if ((this._maid != value))
				{
					this.SendPropertyChanging();
					this._maid = value;
					this.SendPropertyChanged("maid");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_analysjalveNex", DbType = "Bit")]
        public System.Nullable<bool> analysjalveNex
        {
            get
            {
                return this._analysjalveNex;
            }
            set
            {
                if ((this._analysjalveNex != value))
                {
                    this.SendPropertyChanging();
                    this._analysjalveNex = value;
                    this.SendPropertyChanged("analysjalveNex");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_analyseGesundheit", DbType = "Bit")]
        public System.Nullable<bool> analyseGesundheit
        {
            get
            {
                return this._analyseGesundheit;
            }
            set
            {
                if ((this._analyseGesundheit != value))
                {
                    this.SendPropertyChanging();
                    this._analyseGesundheit = value;
                    this.SendPropertyChanged("analyseGesundheit");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_analyseRisiko", DbType = "Bit")]
        public System.Nullable<bool> analyseRisiko
        {
            get
            {
                return this._analyseRisiko;
            }
            set
            {
                if ((this._analyseRisiko != value))
                {
                    this.SendPropertyChanging();
                    this._analyseRisiko = value;
                    this.SendPropertyChanged("analyseRisiko");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_analyseVermoegen", DbType = "Bit")]
        public System.Nullable<bool> analyseVermoegen
        {
            get
            {
                return this._analyseVermoegen;
            }
            set
            {
                if ((this._analyseVermoegen != value))
                {
                    this.SendPropertyChanging();
                    this._analyseVermoegen = value;
                    this.SendPropertyChanged("analyseVermoegen");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_vertragsdatum", DbType = "DateTime")]
        public System.Nullable<System.DateTime> vertragsdatum
        {
            get
            {
                return this._vertragsdatum;
            }
            set
            {
                if ((this._vertragsdatum != value))
                {
                    this.SendPropertyChanging();
                    this._vertragsdatum = value;
                    this.SendPropertyChanged("vertragsdatum");
                }
            }
        }

        /// <summary>
        /// Dokument rows whose angID equals this row's angID. Assigning a collection replaces the
        /// contents and keeps the callbacks wired.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Angebot_Dokument", Storage = "_Dokument", ThisKey = "angID", OtherKey = "angID")]
        public EntitySet<Dokument> Dokument
        {
            get
            {
                return this._Dokument;
            }
            set
            {
                this._Dokument.Assign(value);
            }
        }
		
		/// <summary>
		/// The CASCADE delete rule is mapping metadata; nothing in this class acts on it when a
		/// Kunde is deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kunde_Angebot", Storage="_Kunde", ThisKey="kuID", OtherKey="kuID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Kunde Kunde
		{
			get
			{
				return this._Kunde.Entity;
			}
			set
			{
				Kunde previousValue = this._Kunde.Entity;
				// Same order as in Arbeitgeber.Benutzer: the reference is updated before the old
				// and new Kunde's Angebot sets change, and the key field is written directly
				// rather than through kuID.
				if (((previousValue != value) 
							|| (this._Kunde.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Kunde.Entity = null;
						previousValue.Angebot.Remove(this);
					}
					this._Kunde.Entity = value;
					if ((value != null))
					{
						value.Angebot.Add(this);
						this._kuID = value.kuID;
					}
					else
					{
						// Unlike Arbeitgeber.userID, clearing the reference sets kuID to null
						// rather than 0, because this key allows nulls.
						this._kuID = default(Nullable<long>);
					}
					this.SendPropertyChanged("Kunde");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// A Dokument added to or removed from this set has its Angebot reference pointed at this
        /// row, or cleared.
        /// </summary>
        private void attach_Dokument(Dokument entity)
        {
            this.SendPropertyChanging();
            entity.Angebot = this;
        }

        private void detach_Dokument(Dokument entity)
        {
            this.SendPropertyChanging();
            entity.Angebot = null;
        }
    }
}
#pragma warning restore 1591
