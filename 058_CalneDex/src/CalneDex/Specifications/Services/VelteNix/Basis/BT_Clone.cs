/*
 * Makes deep copies of objects by reflection over their instance fields, and can also copy an
 * object into a new instance of a related type. Copy(object) branches on whether the source is an
 * IDictionary, an IList or neither. It calls itself for nested lists, dictionaries and
 * reference-type elements, so the object graph is walked recursively. The two type-changing
 * methods create the target through its public parameterless constructor and collect fields along
 * the base-type chain. They pass each non-string reference field back to Copy(object), and no
 * state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalneDex.Specifications.Services.VelteNix.Basis
{
    /// <summary>
    /// Klasse stellt ein "Deep-Copy-Constructor" für alle DM-Klassen zur Verfügung.
    /// <br/> 10.2018
    /// </summary>
    internal class BT_Clone
    {
        /// <summary>
        /// Schritt 1: Erzeugt neue Instanz des zu kopierenden Objekts.
        /// Schritt 2: Zieht alle vorhandenen Fields der Basistypen im Eltern-Child-System nach.
        /// Schritt 3: Kopiert die Werte aus dem zu kopierenden Objekt in das Kopie-Zielobjekt.
        /// </summary>
        /// <param name="_objectToCopy"></param>
        /// <returns></returns>
        internal static object Copy(object _objectToCopy)
        {
            // _objectToCopy must not be null, because GetType is called on it first. Each cast
            // below yields null when the source is not of that kind, and the two results decide
            // which branch runs.
            System.Type typeToCopy = _objectToCopy.GetType();
            object tobject = null;
            IList objectToCopyIsIList = _objectToCopy as IList;
            IDictionary objectToCopyIsIDictionary = _objectToCopy as IDictionary;
            /// hier wird eine Objekt kopiert als Liste oder Value-Type oder nicht Value-Type.
            if (objectToCopyIsIDictionary == null && objectToCopyIsIList == null)
            {
                // A plain object is created by assembly and type name, which needs a public
                // parameterless constructor; Unwrap turns the returned handle into the instance.
                tobject = Activator.CreateInstance(typeToCopy.Assembly.FullName, typeToCopy.FullName).Unwrap();
                // GetFields on the runtime type returns its own fields plus inherited public and
                // protected ones, but not the private fields of base types. The loop below adds
                // those by walking each BaseType up to object. As a result, inherited non-private
                // fields can appear twice, and each appearance assigns again.
                List<FieldInfo> toList = typeToCopy.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
                Type bastype = typeToCopy.BaseType;
                while (bastype != null)
                {
                    FieldInfo[] fieldInfos = bastype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    toList.AddRange(fieldInfos);
                    bastype = bastype.BaseType;
                }
                /// hier kopiert non-List Basis-Propertys des zu kopierenden Objektes. 
                var lValuePropertys = toList.AsEnumerable().Where(info => (info.FieldType.IsValueType || info.FieldType.Equals(typeof(string))) && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);
                /// hier kopiert nicht-List und nicht Basis-Propertys des zu kopierenden Objektes. 
                var lNotValuePropertys = toList.AsEnumerable().Where(info => !info.FieldType.IsValueType && !info.FieldType.Equals(typeof(string))
                    && !(info.GetValue(_objectToCopy) is IList) && !(info.GetValue(_objectToCopy) is IDictionary)
                    && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);
                // List and dictionary fields are chosen by the current value, not by the declared
                // type, so a field declared as object that holds a list is also copied
                // recursively. A field whose value is null matches neither query.
                var oListPropertys = toList.AsEnumerable().Where(info => !info.FieldType.IsValueType && info.GetValue(_objectToCopy) is IList
                    && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);
                var oDictionaryPropertys = toList.AsEnumerable().Where(info => !info.FieldType.IsValueType && info.GetValue(_objectToCopy) is IDictionary
                    && objectToCopyIsIDictionary == null);

                // Value types are copied by assignment and strings are immutable, so the copy can
                // take these values as they are.
                foreach (var item in lValuePropertys)
                {
                    item.SetValue(tobject, item.GetValue(_objectToCopy));
                }
                // Other reference fields are written only when their value implements ICloneable,
                // in which case the Clone result is stored, or when it is an Enum boxed in a
                // reference-typed field. A null value or any other object is not written, so that
                // field keeps whatever the new instance's constructor gave it.
                foreach (var item in lNotValuePropertys)
                {
                    object subObject = item.GetValue(_objectToCopy);
                    if (subObject is ICloneable iclone)
                    {
                        var klon = iclone.Clone();
                        item.SetValue(tobject, klon);
                        continue;
                    }
                    if (subObject is Enum)
                    {
                        item.SetValue(tobject, (Enum)subObject);
                        continue;
                    }
                }
                // Each list or dictionary field receives a new collection from the recursive call,
                // so the copy does not share these collection instances with the source.
                foreach (var item in oListPropertys)
                {
                    object value = Copy(item.GetValue(_objectToCopy));
                    item.SetValue(tobject, value);
                }
                foreach (var item in oDictionaryPropertys)
                {
                    object value = Copy(item.GetValue(_objectToCopy));
                    item.SetValue(tobject, value);
                }
            }
            if (objectToCopyIsIList != null)
            {
                // Fixed-size lists such as arrays are created with the source count as the
                // constructor argument and filled by index. Growable lists are created empty and
                // filled with Add. Example: an int[3] gives a new int[3] that is written by index,
                // and a List<T> of 3 items gives an empty List<T> that receives 3 Add calls.
                bool isIListFixed = objectToCopyIsIList.IsFixedSize;
                if (isIListFixed)
                {
                    tobject = Activator.CreateInstance(typeToCopy, ((IList)_objectToCopy).Count);
                }
                else
                {
                    tobject = Activator.CreateInstance(typeToCopy);
                }
                IList toIList = (IList)tobject;
                for (int n = 0; n < objectToCopyIsIList.Count; n++)
                {
                    // Null elements are skipped. In a growable list this shortens the copy, so [a,
                    // null, b] becomes [a', b']. In a fixed-size list the slot keeps its default
                    // value.
                    if (objectToCopyIsIList[n] == null) continue;
                    Type itemType = objectToCopyIsIList[n].GetType();
                    // Reference elements other than strings are deep-copied recursively; value
                    // types and strings are stored as they are.
                    if (!itemType.IsValueType && !itemType.Equals(typeof(string)))
                    {
                        object value = Copy(objectToCopyIsIList[n]);
                        if (!isIListFixed)
                        {
                            toIList.Add(value);
                        }
                        else
                        {
                            toIList[n] = value;
                        }
                    }
                    else
                    {
                        if (!isIListFixed)
                        {
                            toIList.Add(objectToCopyIsIList[n]);
                        }
                        else
                        {
                            toIList[n] = objectToCopyIsIList[n];
                        }
                    }
                }
            }
            if (objectToCopyIsIDictionary != null)
            {
                // A dictionary is created empty through its parameterless constructor and refilled
                // entry by entry.
                tobject = Activator.CreateInstance(typeToCopy);
                IDictionary toIDictionary = (IDictionary)tobject;
                foreach (DictionaryEntry item in objectToCopyIsIDictionary)
                {
                    // An entry with a null key or a null value is left out of the copy. Non-string
                    // reference keys and values are deep-copied recursively, while value types and
                    // strings are reused.
                    if (item.Key == null) continue;
                    object key = null;
                    object value = null;
                    Type itemKeyType = item.Key.GetType();
                    if (!itemKeyType.IsValueType && !itemKeyType.Equals(typeof(string)))
                    {
                        key = Copy(item.Key);
                    }
                    else
                    {
                        key = item.Key;
                    }
                    if (item.Value == null) continue;
                    Type itemValueType = item.Value.GetType();
                    if (!itemValueType.IsValueType && !itemValueType.Equals(typeof(string)))
                    {
                        value = Copy(item.Value);
                    }
                    else
                    {
                        value = item.Value;
                    }
                    if (key != null && value != null)
                    {
                        toIDictionary.Add(key, value);
                    }
                }
            }
            // Holds the result of whichever branch ran: the filled plain object, the list or the
            // dictionary.
            return tobject;
        }


        /// <summary>
        /// Copies an object into a new instance of a subtype. The result carries every non-null
        /// field value of the source, deep-copied where the field is a reference type other than
        /// string. Fields declared only by the subtype keep what its parameterless constructor set.
        /// The method returns null unless zielSubTyp derives from the source's runtime type, and an
        /// identical type also returns null. Without a public parameterless constructor,
        /// GetConstructor yields null and the Invoke call throws.
        /// </summary>
        internal static object Copy(object zuKopierendesObjekt, Type zielSubTyp)
        {
            if (!zielSubTyp.IsSubclassOf(zuKopierendesObjekt.GetType())) return null;

            object cveho = zielSubTyp.GetConstructor(Type.EmptyTypes).Invoke(null);
            Type typZuKopierendesObjekt = zuKopierendesObjekt.GetType();
            // Fields are read from the source type and its bases. Because the target derives from
            // the source type, each such FieldInfo is also valid on the new instance.
            List<FieldInfo> zkoInfos = typZuKopierendesObjekt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();

            Type bastype = typZuKopierendesObjekt.BaseType;
            while (bastype != null)
            {

                FieldInfo[] fieldInfos = bastype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                zkoInfos.AddRange(fieldInfos);
                bastype = bastype.BaseType;
            }
            foreach (FieldInfo zkoInfo in zkoInfos)
            {
                object zkoInfoValue = zkoInfo.GetValue(zuKopierendesObjekt);
                // A null field value is skipped, which leaves the constructor's value in place.
                if (zkoInfoValue != null)
                {
                    Type zuKopierendesFeldtyp = zkoInfo.FieldType;
                    object kopiertesFeld = zkoInfoValue;
                    if (!zuKopierendesFeldtyp.IsValueType && !zuKopierendesFeldtyp.Equals(typeof(string)))
                    {
                        kopiertesFeld = Copy(zkoInfoValue);
                    }
                    zkoInfo.SetValue(cveho, kopiertesFeld);
                }
            }
            return cveho;
        }
        /// <summary>
        /// Copies an object into a new instance of zielTyp. If the types are the same, it delegates
        /// to Copy(object); if zielTyp derives from the source type, it delegates to the subtype
        /// copy. If the source derives from zielTyp, zielTyp's fields are copied; otherwise the
        /// nearest shared base from holeBasisDatentyp is used. Only fields of that base and its
        /// ancestors are transferred, and null is returned when no shared base exists.
        /// </summary>
        internal static object CopyZielBasisObjektInZielTyp(object zuKopierendesObjekt, Type zielTyp)
        {
            Type typZuKopierendesObjekt = zuKopierendesObjekt.GetType();
            if (typZuKopierendesObjekt == zielTyp) return Copy(zuKopierendesObjekt);
            if (zielTyp.IsSubclassOf(zuKopierendesObjekt.GetType())) return Copy(zuKopierendesObjekt, zielTyp);

            Type bastype = null;
            if (typZuKopierendesObjekt.IsSubclassOf(zielTyp))
            {
                bastype = zielTyp;
            }
            else
            {
                // Example: source A and target B both derive directly from P. The call compares
                // A's base P with B's base P and returns P, so only the fields of P and its bases
                // are copied.
                bastype = holeBasisDatentyp(typZuKopierendesObjekt.BaseType, zielTyp.BaseType);
            }
            if (bastype == null) return null;
            // zielTyp needs a public parameterless constructor. The fields come from the shared
            // base, so each one exists on both the source and the new target.
            object cveho = zielTyp.GetConstructor(Type.EmptyTypes).Invoke(null);
            // The list starts with the shared base's fields, and the loop starts at the same type,
            // so those fields are listed and assigned twice; fields of the further bases follow.
            List<FieldInfo> zkoInfos = bastype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();

            while (bastype != null)
            {
                FieldInfo[] fieldInfos = bastype.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                zkoInfos.AddRange(fieldInfos);
                bastype = bastype.BaseType;
            }
            foreach (FieldInfo zkoInfo in zkoInfos)
            {
                object zkoInfoValue = zkoInfo.GetValue(zuKopierendesObjekt);
                if (zkoInfoValue != null)
                {
                    Type zuKopierendesFeldtyp = zkoInfo.FieldType;
                    object kopiertesFeld = zkoInfoValue;
                    if (!zuKopierendesFeldtyp.IsValueType && !zuKopierendesFeldtyp.Equals(typeof(string)))
                    {
                        kopiertesFeld = Copy(zkoInfoValue);
                    }
                    zkoInfo.SetValue(cveho, kopiertesFeld);
                }
            }
            return cveho;
        }

        /// <summary>
        /// Walks both base chains one level per call and returns the first point where they meet.
        /// That is either two equal types or one type that is a subclass of the other, in which
        /// case the more basic type is returned. It returns null once either chain goes past
        /// object. Example: with A : P and B : Q : P, the call (A, B) finds no match, and the next
        /// call (P, Q) returns P because Q derives from P.
        /// </summary>
        private static Type holeBasisDatentyp(Type typZuKopierendesObjekt, Type zielTyp)
        {
            if (typZuKopierendesObjekt == null || zielTyp == null) return null;
            if (typZuKopierendesObjekt == zielTyp) return typZuKopierendesObjekt;
            if (zielTyp.IsSubclassOf(typZuKopierendesObjekt)) return typZuKopierendesObjekt;
            if (typZuKopierendesObjekt.IsSubclassOf(zielTyp)) return zielTyp;
            return holeBasisDatentyp(typZuKopierendesObjekt.BaseType, zielTyp.BaseType);
        }

    }
}
