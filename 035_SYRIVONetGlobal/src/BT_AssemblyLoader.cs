using System;

using System.Reflection;
using SYRIVO.Net.Global.Logging.Aspekte;

namespace SYRIVO.Net.Global
{
    ///<summary>
	/// Stellt einen Assembly Loader und Type-Loader bereit
	///</summary>
	[BT_NoTrace]
    public class BT_AssemblyLoader
    {
        /// <summary>
        /// Die geladene Assembly
        /// </summary>
        private System.Reflection.Assembly m_assembly = null;

        /// <summary>
        /// Leerer Konstruktor
        /// </summary>
        public BT_AssemblyLoader()
        {
            m_assembly = null;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_assemblyDefinition">Die einzuladene Assembly (FullName)</param>
        /// <exception cref="AssemblyLoaderException">Exception beim Laden der Assembly. Reinthrow der Original-Exception</exception>
        public BT_AssemblyLoader(string _assemblyDefinition)
        {
            // zuerst den Typnamen und die Assembly holen
            TypeName = _assemblyDefinition.Split(',')[0].Trim();
            // Expects "Type, Assembly" form; a definition without a comma throws
            // IndexOutOfRangeException here, before any load attempt, and is not wrapped.
            AssemblyName = _assemblyDefinition.Split(',')[1].Trim();

            // Only file, load and image-format failures become AssemblyLoaderException; other
            // exceptions from Assembly.Load pass through unchanged.
            try
            {
                loadAssembly();

            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new AssemblyLoaderException(e.Message, e);
            }
            catch (System.IO.FileLoadException e)
            {
                throw new AssemblyLoaderException(e.Message, e);
            }
            catch (System.BadImageFormatException e)
            {
                throw new AssemblyLoaderException(e.Message, e);
            }
        }

        /// <summary>
        /// Lädt die Assembly
        /// </summary>
        private void loadAssembly()
        {
            // Assembly.Load resolves by display name through the normal probing rules, not by file
            // path.
            m_assembly = Assembly.Load(AssemblyName);
        }

        #region Properties

        /// <summary>
        /// Der Name des zu ladenden Typs
        /// </summary>
        public String TypeName
        {
            get;
            set;
        }

        /// <summary>
        /// Der Name der zu landenden Assembly
        /// </summary>
        public String AssemblyName
        {
            get;
            set;
        }

        /// <summary>
        /// Die geladene Assembly
        /// </summary>
        public System.Reflection.Assembly Assembly
        {
            get { return m_assembly; }
        }

        /// <summary>
        /// Der geladene Typ
        /// </summary>
        public Type Type
        {
            // Throws NullReferenceException when built with the empty constructor, since
            // m_assembly stays null; returns null if TypeName is not in the assembly.
            get { return m_assembly.GetType(TypeName); }
        }

        #endregion

        #region Exception
        /// <summary>
        /// Die AssemblyLoader_Exception
        /// </summary>
        public class AssemblyLoaderException : ApplicationException
        {
            public AssemblyLoaderException(String _message, System.Exception _innerException)
                : base(_message, _innerException)
            {
            }
        }
        #endregion
    }
}
