/*
 * Sets up an Entity Framework ObjectContext over two entity sets, XPath and XPathMap, and defines
 * the entity classes those sets hold. Callers build the context from the named configuration
 * entry, a connection string or an open EntityConnection, reach the sets through ObjectSet
 * properties that are created on first use, and register new objects with Add or the AddTo methods
 * before SaveChanges writes them. Every property setter reports to the change tracker, so edits to
 * tracked objects are found on save. XPathMap rows form a tree through a self relationship with a
 * parent and children, and each XPath refers to at most one XPathMap, which sees its XPath rows as
 * a collection.
 */
namespace SYRIVO.Net.DB {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class MELTENEXMapperEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new MELTENEXMapperEntities object using the connection string found in the 'MELTENEXMapperEntities' section of the application configuration file.
        /// </summary>
        public MELTENEXMapperEntities() : 
                base("name=MELTENEXMapperEntities", "MELTENEXMapperEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new MELTENEXMapperEntities object.
        /// </summary>
        public MELTENEXMapperEntities(string connectionString) : 
                base(connectionString, "MELTENEXMapperEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new MELTENEXMapperEntities object.
        /// </summary>
        public MELTENEXMapperEntities(EntityConnection connection) : 
                base(connection, "MELTENEXMapperEntities")
        {
        }

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<XPath> XPath
        {
            get
            {
                // The set is built on the first read and then reused, so every later read on this
                // context returns the same ObjectSet. The string passed to CreateObjectSet must
                // match the entity set name in the model's container, or creation throws.
                if ((_XPath == null))
                {
                    _XPath = base.CreateObjectSet<XPath>("XPath");
                }
                return _XPath;
            }
        }
        /// <summary>
        /// Stays null until the XPath property is first read.
        /// </summary>
        private ObjectSet<XPath> _XPath;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<XPathMap> XPathMap
        {
            get
            {
                if ((_XPathMap == null))
                {
                    // Same create-once pattern as XPath, keyed by the XPathMap entity set name.
                    _XPathMap = base.CreateObjectSet<XPathMap>("XPathMap");
                }
                return _XPathMap;
            }
        }
        private ObjectSet<XPathMap> _XPathMap;

        #endregion


        #region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the XPath EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToXPath(XPath xPath)
        {
            // AddObject puts xPath in the Added state of the XPath set. Nothing reaches the
            // database until SaveChanges runs on this context.
            base.AddObject("XPath", xPath);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the XPathMap EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToXPathMap(XPathMap xPathMap)
        {
            // AddObject also adds any untracked entities reachable through xPathMap's navigation
            // properties, such as child maps or XPath rows already placed in its collections.
            base.AddObject("XPathMap", xPathMap);
        }

        #endregion

    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.Net.DB", Name="XPath")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class XPath : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new XPath object.
        /// </summary>
        /// <param name="pK_XPath">Initial value of the PK_XPath property.</param>
        /// <param name="bezeichnung">Initial value of the Bezeichnung property.</param>
        /// <param name="xPathExpression">Initial value of the XPathExpression property.</param>
        public static XPath CreateXPath(global::System.Int32 pK_XPath, global::System.String bezeichnung, global::System.String xPathExpression)
        {
            // The new object is detached and has no relationships. It is tracked only after it is
            // added to a context.
            XPath xPath = new XPath();
            // Assignment goes through the setter. For a key of 0 the setter's equality check finds
            // the field already 0 and reports nothing.
            xPath.PK_XPath = pK_XPath;
            // Bezeichnung and XPathExpression are not nullable, so passing null for either makes
            // SetValidValue throw and no object is returned.
            xPath.Bezeichnung = bezeichnung;
            xPath.XPathExpression = xPathExpression;
            return xPath;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_XPath
        {
            get
            {
                return _PK_XPath;
            }
            set
            {
                // Writing the same key is a no-op. Changing the key of an entity the context
                // tracks as Unchanged or Modified makes ReportPropertyChanging throw, because
                // entity keys are fixed once attached. Detached and Added entities may change it.
                if (_PK_XPath != value)
                {
                    ReportPropertyChanging("PK_XPath");
                    _PK_XPath = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_XPath");
                }
            }
        }
        private global::System.Int32 _PK_XPath;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                // There is no equality check here, unlike the key setter, so assigning an
                // identical string still reports a change to the tracker.
                ReportPropertyChanging("Bezeichnung");
                // The false argument means not nullable: a null value throws a
                // ConstraintException, and ReportPropertyChanged is then not reached.
                _Bezeichnung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bezeichnung");
            }
        }
        private global::System.String _Bezeichnung;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String XPathExpression
        {
            get
            {
                return _XPathExpression;
            }
            set
            {
                // Follows the same rules as Bezeichnung: the change is always reported, and null
                // is rejected.
                ReportPropertyChanging("XPathExpression");
                _XPathExpression = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("XPathExpression");
            }
        }
        private global::System.String _XPathExpression;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.Net.DB", "FK_XPath_XPathMap", "XPathMap")]
        public XPathMap XPathMap
        {
            get
            {
                // Value returns the related XPathMap that is in memory, or null when none is
                // related or it has not been loaded. The getter loads it only when the context has
                // lazy loading on.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPathMap").Value;
            }
            // Assigning through the reference updates both ends: the new map's XPath collection
            // gains this object. Null removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPathMap").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<XPathMap> XPathMapReference
        {
            get
            {
                // Returns the EntityReference itself. Callers can call Load() on it to fetch the
                // map explicitly, or read its EntityKey without loading the map.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPathMap");
            }
            set
            {
                // A null value is ignored and leaves the current reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPathMap", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.Net.DB", Name="XPathMap")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class XPathMap : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new XPathMap object.
        /// </summary>
        /// <param name="pK_XPathMap">Initial value of the PK_XPathMap property.</param>
        /// <param name="bezeichnung">Initial value of the Bezeichnung property.</param>
        public static XPathMap CreateXPathMap(global::System.Int32 pK_XPathMap, global::System.String bezeichnung)
        {
            // Sets only the key and name. Parent, children and XPath rows start empty.
            XPathMap xPathMap = new XPathMap();
            xPathMap.PK_XPathMap = pK_XPathMap;
            xPathMap.Bezeichnung = bezeichnung;
            return xPathMap;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_XPathMap
        {
            get
            {
                return _PK_XPathMap;
            }
            set
            {
                if (_PK_XPathMap != value)
                {
                    ReportPropertyChanging("PK_XPathMap");
                    _PK_XPathMap = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_XPathMap");
                }
            }
        }
        private global::System.Int32 _PK_XPathMap;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                ReportPropertyChanging("Bezeichnung");
                _Bezeichnung = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bezeichnung");
            }
        }
        private global::System.String _Bezeichnung;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.Net.DB", "FK_XPath_XPathMap", "XPath")]
        public EntityCollection<XPath> XPath
        {
            get
            {
                // Holds the XPath rows whose FK_XPath_XPathMap relationship points at this map. It
                // stays empty until they are loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<XPath>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPath");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<XPath>("SYRIVO.Net.DB.FK_XPath_XPathMap", "XPath", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.Net.DB", "FK_XPathes_XPathes", "XPathMap1")]
        public EntityCollection<XPathMap> XPathMapChildren
        {
            get
            {
                // Role XPathMap1 is the child end of the self relationship FK_XPathes_XPathes. For
                // example, if map A is the parent of B and C, then A.XPathMapChildren holds B and
                // C, and B.XPathMapParent is A.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap1", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SYRIVO.Net.DB", "FK_XPathes_XPathes", "XPathMap")]
        public XPathMap XPathMapParent
        {
            get
            {
                // Role XPathMap is the parent end of the same relationship. It returns null for a
                // root map, or when the parent has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap").Value;
            }
            // Assigning a parent lets the RelationshipManager move this map out of the old
            // parent's XPathMapChildren and into the new parent's.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<XPathMap> XPathMapParentReference
        {
            get
            {
                // Exposes the parent EntityReference for an explicit Load() or an EntityKey read.
                // This avoids touching XPathMapParent, which would return null when the parent is
                // unloaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap");
            }
            set
            {
                // A null value is ignored, as with XPathMapReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<XPathMap>("SYRIVO.Net.DB.FK_XPathes_XPathes", "XPathMap", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
