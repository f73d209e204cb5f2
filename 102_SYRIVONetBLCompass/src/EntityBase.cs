using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Compass;

namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Base class for entities. Includes helper methods for serialization
    /// and deserialization.
    /// </summary>
    public class EntityBase<T>
    {
        #region Static Methods

        private static XmlSerializer serializer;
        /// <summary>
        /// The serializer is created lazily and cached once per closed generic type. The lazy
        /// creation is not synchronized between threads.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(T));

                return serializer;
            }
        }



        #endregion


        #region Methods
        
        /// <summary>
        /// Serializes with the given encoding. The XML declaration states that encoding, and the
        /// bytes are decoded back with that same encoding so the string matches the declaration.
        /// </summary>
        public virtual string Serialize(System.Text.Encoding encoding)
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                // A new serializer is built here instead of using the cached one. The resulting
                // output is the same.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = encoding;
                settings.CheckCharacters = false;
                XmlWriter xmlTextWriter = XmlWriter.Create(memoryStream, settings);
                serializer.Serialize(xmlTextWriter, this);


                // The writer targets the same MemoryStream and is flushed before ToArray.
                xmlTextWriter.Flush();
                string returnstr = encoding.GetString(memoryStream.ToArray());
                xmlTextWriter.Close();
                memoryStream.Close();
                memoryStream.Dispose();
                return returnstr;
            }
            finally
            {
                if (streamReader != null) streamReader.Dispose();
                // Disposing the stream again after the explicit close is harmless, because
                // MemoryStream tolerates repeated Dispose.
                if (memoryStream != null) memoryStream.Dispose();
            }
        }


        /// <summary>
        /// Serializes current EntityBase object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            return this.Serialize(System.Text.Encoding.GetEncoding("ISO-8859-1"));
        }

        /// <summary>
        /// Deserializes workflow markup into an EntityBase object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output EntityBase object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out T obj, out Exception exception)
        {
            exception = null;
            obj = default(T);
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, out T obj)
        {
            Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static T Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // XmlReader.Create is used so that the declaration inside the string is read,
                // while the characters themselves come directly from the string.
                return (T)Serializer.Deserialize(XmlReader.Create(stringReader));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }


        /// <summary>
        /// Saves current EntityBase object into file
        /// </summary>
        /// <param name="fileName"> full path of outupt xml file </param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can save successfully; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            return SaveToFile(fileName, Encoding.Unicode, out exception);
        }

        public virtual void SaveToFile(string fileName)
        {
            SaveToFile(fileName, Encoding.Unicode);
        }

        /// <summary>
        /// The file is always written as UTF-16 (Encoding.Unicode). The encoding argument only
        /// changes the declared encoding inside the XML text.
        /// </summary>
        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize(encoding);
                // Because the file is always UTF-16, a file saved with ISO-8859-1 declared must
                // still be loaded with Encoding.Unicode to read correctly.
                streamWriter = new StreamWriter(fileName, false, Encoding.Unicode);
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Loads an EntityBase object from an XML file
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output EntityBase object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can read the file and deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName,System.Text.Encoding encoding ,out T obj, out Exception exception)
        {
            exception = null;
            obj = default(T);
            try
            {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out T obj, out Exception exception)
        {
            return LoadFromFile(fileName, Encoding.Unicode, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out T obj)
        {
            Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static T LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, Encoding.Unicode);
        }

        /// <summary>
        /// The declared XML encoding is ignored here. The text is decoded with the encoding
        /// argument and then parsed from a string.
        /// </summary>
        public static T LoadFromFile(string fileName, System.Text.Encoding encoding)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file, encoding);

                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return EntityBase<T>.Deserialize(xmlString);

            }
            finally
            {
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }


     

        /// <summary>
        /// Creates a new <see cref="EntityBase{T}"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new <see cref="EntityBase{T}"/> object that is a copy of this instance.
        /// </returns>
        public virtual T Clone()
        {
            return (T) this.MemberwiseClone();
        }

        #endregion


    }
}
