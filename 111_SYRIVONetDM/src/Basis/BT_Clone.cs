/*
 * Copies objects by reflection. Copy(object) makes a deep copy of an ordinary object, a list or a
 * dictionary, and calls itself for nested collections and elements. Copy(object, Type) moves the
 * field values into a new instance of a subtype. CopyZielBasisObjektInZielTyp picks one of these,
 * or, for types on separate branches, copies the fields of a shared base that holeBasisDatentyp
 * finds. Both type-changing paths pass every nested reference value to Copy(object), so its rules
 * decide how deep those copies go.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Net.DM.Basis
{
    internal class BT_Clone
    {
        #region Methoden [internal & private]

        /// <summary>
        /// The argument must be non-null, since GetType is called on it first. Lists and
        /// dictionaries are rebuilt entry by entry, and any other object is recreated and filled
        /// field by field.
        /// </summary>
        internal static object Copy(object _objectToCopy)
        {
            Type typ = _objectToCopy.GetType();
            object obj = null;

            IList objectToCopyIsIList = _objectToCopy as IList;
            IDictionary objectToCopyIsIDictionary = _objectToCopy as IDictionary;

            if (objectToCopyIsIDictionary == null && objectToCopyIsIList == null)
            {
                // The runtime type needs a public parameterless constructor. The loops below then
                // overwrite what it set, except for non-string reference fields whose source value
                // is null; those keep the constructor's value.
                obj = Activator.CreateInstance(typ.Assembly.FullName, typ.FullName).Unwrap();

                // GetFields on the runtime type does not return private fields declared in base
                // classes. The loop therefore climbs BaseType up to object and adds each level's
                // fields. Public and protected inherited fields can appear more than once and are
                // then set again.
                List<FieldInfo> typeFieldList = typ.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).ToList();
                Type hilfsTyp = typ.BaseType;
                while (hilfsTyp != null)
                {
                    FieldInfo[] feldInformationenController = hilfsTyp.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    typeFieldList.AddRange(feldInformationenController);
                    hilfsTyp = hilfsTyp.BaseType;
                }

                // These queries are lazy, so GetValue on the source runs during each foreach
                // below. The later groups are therefore sorted by the field's current value, not
                // only by its declared type.
                IEnumerable<FieldInfo> valueTypes = typeFieldList.AsEnumerable().Where(info => (info.FieldType.IsValueType || info.FieldType.Equals(typeof(string))) && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);

                // Other reference fields that are not lists or dictionaries are copied through
                // their own ICloneable.Clone. Boxed enums and other objects are assigned directly;
                // Copy would recurse without end on a field info's parent link.
                IEnumerable<FieldInfo> valueTypesInHerited = typeFieldList.AsEnumerable().Where(info => (!info.FieldType.IsValueType && !info.FieldType.Equals(typeof(string))) && !(info.GetValue(_objectToCopy) is IList) && !(info.GetValue(_objectToCopy) is IDictionary) && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);
                // Reference fields whose current value is a list, arrays included. A field
                // declared as object that holds a List<string> lands here and gets a recursive
                // Copy.
                IEnumerable<FieldInfo> nichtSerialisierbareValueTypesInHerited = typeFieldList.AsEnumerable().Where(info => (!info.FieldType.IsValueType && info.GetValue(_objectToCopy) is IList) && objectToCopyIsIList == null && objectToCopyIsIDictionary == null);
                // Same as above for fields whose current value is a dictionary.
                IEnumerable<FieldInfo> nichtSerialisierbareValueTypesInHerited1 = typeFieldList.AsEnumerable().Where(info => (!info.FieldType.IsValueType && info.GetValue(_objectToCopy) is IDictionary) && objectToCopyIsIDictionary == null);

                //erstmal alles 1:1 kopieren
                foreach (var valuP in valueTypes)
                {
                    valuP.SetValue(obj, valuP.GetValue(_objectToCopy));
                }

                foreach (var valuP in valueTypesInHerited)
                {
                    object feldValue = valuP.GetValue(_objectToCopy);
                    ICloneable cloneable = feldValue as ICloneable;
                    if (cloneable != null)
                    {
                        // For a BT_BasisObjekt this Clone leads back into Copy. For a BT_EnumItem
                        // it is the two-field clone that reuses the enum value and type.
                        object feldValueClone = cloneable.Clone();
                        valuP.SetValue(obj, feldValueClone);
                    }
                    else if (feldValue != null)
                    {
                        valuP.SetValue(obj, feldValue);
                    }
                }

                foreach (var valuP in nichtSerialisierbareValueTypesInHerited)
                {
                    object cpyHilf = Copy(valuP.GetValue(_objectToCopy));
                    valuP.SetValue(obj, cpyHilf);
                }
                foreach (var valuP in nichtSerialisierbareValueTypesInHerited1)
                {
                    object cpyHilf = Copy(valuP.GetValue(_objectToCopy));
                    valuP.SetValue(obj, cpyHilf);
                }
            }
            else
            {
                if (objectToCopyIsIList != null)
                {
                    // Fixed-size lists such as arrays are created with their length and filled by
                    // index; growable lists start empty and are filled with Add. Example: a
                    // string[3] is recreated as new string[3] through the array type's (int)
                    // constructor.
                    bool isFixList = objectToCopyIsIList.IsFixedSize;
                    if (isFixList)
                    {
                        obj = Activator.CreateInstance(typ, new object[] { ((IList)_objectToCopy).Count });
                    }
                    else
                    {
                        obj = Activator.CreateInstance(typ);
                    }

                    IList objectToCopyReferenceList = (IList)obj;
                    for (int i = 0; i < objectToCopyIsIList.Count; i++)
                    {
                        // Null entries are skipped. A growable copy becomes shorter, e.g. {"a",
                        // null, "b"} becomes {"a", "b"}, while in an array the slot stays null.
                        if (objectToCopyIsIList[i] != null)
                        {
                            Type itemTyp = objectToCopyIsIList[i].GetType();
                            // The choice goes by each element's runtime type: reference elements
                            // other than strings get a recursive Copy, while boxed values and
                            // strings are reused.
                            if (!itemTyp.IsValueType && !itemTyp.Equals(typeof(string)))
                            {
                                object cpyHilf = Copy(objectToCopyIsIList[i]);
                                if (!isFixList)
                                {
                                    objectToCopyReferenceList.Add(cpyHilf);
                                }
                                else
                                {
                                    objectToCopyReferenceList[i] = cpyHilf;
                                }
                            }
                            else
                            {
                                if (!isFixList)
                                {
                                    objectToCopyReferenceList.Add(objectToCopyIsIList[i]);
                                }
                                else
                                {
                                    objectToCopyReferenceList[i] = objectToCopyIsIList[i];
                                }
                            }



                        }
                    }
                }

                // The new dictionary comes from the type's parameterless constructor. Keys and
                // values are deep-copied or reused by the same runtime-type rule as list elements.
                if (objectToCopyIsIDictionary != null)
                {
                    obj = Activator.CreateInstance(typ);

                    IDictionary objectToCopyReferenceList = (IDictionary)obj;
                    foreach (DictionaryEntry entry in objectToCopyIsIDictionary)
                    {
                        if (entry.Key != null)
                        {
                            object key = null;
                            object value = null;

                            Type itemKeyTyp = entry.Key.GetType();
                            if (!itemKeyTyp.IsValueType && !itemKeyTyp.Equals(typeof(string)))
                            {
                                key = Copy(entry.Key);
                            }
                            else
                            {
                                key = entry.Key;
                            }

                            if (entry.Value != null)
                            {
                                Type itemKeyValue = entry.Value.GetType();
                                if (!itemKeyValue.IsValueType && !itemKeyValue.Equals(typeof(string)))
                                {
                                    value = Copy(entry.Value);
                                }
                                else
                                {
                                    value = entry.Value;
                                }
                            }
                            // An entry is added only when both its key and its value are non-null,
                            // so entries holding a null value are left out of the copy.
                            if (key != null && value != null)
                            {
                                objectToCopyReferenceList.Add(key, value);
                            }
                        }
                    }
                }

            }


            return obj;
        }


        /// <summary>
        /// Returns null unless zielSubTyp derives, at any depth, from the source's runtime type.
        /// The same type does not count, because IsSubclassOf is false for it.
        /// </summary>
        internal static object Copy(object zuKopierendesObjekt, Type zielSubTyp)
        {
            if (!zielSubTyp.IsSubclassOf(zuKopierendesObjekt.GetType()))
            {
                return null;
            }

            //erstelle Instanz des Zieltypen
            object obj = zielSubTyp.GetConstructor(Type.EmptyTypes).Invoke(null);
            // Only fields of the source type and its bases are gathered, so fields declared in
            // zielSubTyp itself keep what its constructor set. Each FieldInfo is valid on the
            // target because the target derives from the source type.
            Type typ = zuKopierendesObjekt.GetType();

            List<FieldInfo> typeFieldList = typ.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).ToList();
            Type hilfsTyp = typ.BaseType;
            while (hilfsTyp != null)
            {
                FieldInfo[] feldInformationenController = hilfsTyp.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                typeFieldList.AddRange(feldInformationenController);
                hilfsTyp = hilfsTyp.BaseType;
            }

            //kopiere alle Properties
            foreach (FieldInfo info in typeFieldList)
            {
                // Null source values are skipped, so a target field that its constructor
                // initialised keeps that value. The choice uses the declared field type: reference
                // types other than string are deep-copied through Copy(object), and all others are
                // assigned.
                object feldValue = info.GetValue(zuKopierendesObjekt);
                if (feldValue != null)
                {
                    Type typIst = info.FieldType;
                    object feldValueGleich = feldValue;
                    if (!typIst.IsValueType && !typIst.Equals(typeof(string)))
                    {
                        feldValueGleich = Copy(feldValue);
                    }

                    info.SetValue(obj, feldValueGleich);
                }
            }

            return obj;
        }


        /// <summary>
        /// kopiert kompletten Baum vom ZuKopierendemObjekt in den ZielTyp. Gibt null wenn es bei irgendetwas Probleme gab.
        /// Funktion beachtet aktuell nur IList und Dictionary-Objekte.
        /// </summary>
        internal static object CopyZielBasisObjektInZielTyp(object zuKopierendesObjekt, Type zielTyp)
        {
            // Cases in order: the same runtime type gets a plain Copy; a target below the source
            // type goes to Copy(object, Type); anything else copies only the fields of a shared
            // base type.
            Type typIst = zuKopierendesObjekt.GetType();
            if (typIst == zielTyp)
            {
                return Copy(zuKopierendesObjekt);
            }

            if (zielTyp.IsSubclassOf(zuKopierendesObjekt.GetType()))
            {
                //eins nach unten suchen geht
                return Copy(zuKopierendesObjekt, zielTyp);
            }
            //ansonsten muss sowohl nach oben als auch nach unten gesucht werden (Suche muss bidirektional erfolgen)

            Type typZumKopieren = null;
            
            // If the target is a base of the source, its fields exist on both objects. Otherwise
            // the search starts one level up on both sides. Example: source C : A and target D : B
            // : A lead to holeBasisDatentyp(A, B), which returns A, so only the fields of A and
            // its bases are copied into a new D.
            if (typIst.IsSubclassOf(zielTyp))
            {
                typZumKopieren = zielTyp;
            }
            else
            {
                //versuche Typen herauszufinden
                typZumKopieren = holeBasisDatentyp(typIst.BaseType, zielTyp.BaseType);
            }

            


            // Null means holeBasisDatentyp ran off the end of a BaseType chain.
            if (typZumKopieren == null)
            {
                return null;
            }

            //erstelle Instanz des Zieltypen
            object obj = zielTyp.GetConstructor(Type.EmptyTypes).Invoke(null);

            // Each FieldInfo reads from the source and writes to the new zielTyp instance. This
            // works because both objects are or derive from typZumKopieren.
            List<FieldInfo> typeFieldList = typZumKopieren.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).ToList();
            Type hilfsTyp = typZumKopieren;
            while (hilfsTyp != null)
            {
                FieldInfo[] feldInformationenController = hilfsTyp.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                typeFieldList.AddRange(feldInformationenController);
                hilfsTyp = hilfsTyp.BaseType;
            }

            //kopiere alle Properties
            foreach (FieldInfo info in typeFieldList)
            {
                object feldValue = info.GetValue(zuKopierendesObjekt);
                if (feldValue != null)
                {
                    Type typKopie = info.FieldType;
                    object feldValueGleich = feldValue;
                    if (!typKopie.IsValueType && !typKopie.Equals(typeof(string)))
                    {
                        feldValueGleich = Copy(feldValue);
                    }

                    info.SetValue(obj, feldValueGleich);
                }
            }

            return obj;
        }
        
        /// <summary>
        /// Climbs both inheritance chains in step, one level per call. It stops at the first level
        /// where the two types are equal or one derives from the other, and returns the more basic
        /// of the pair, which is then a base of both original types. Because IsSubclassOf looks
        /// through every level, chains of unequal depth still meet; e.g. (X, A) with X : A returns
        /// A at once.
        /// </summary>
        private static Type holeBasisDatentyp(Type typZuKopierendesObjekt, Type zielTyp)
        {
            if(typZuKopierendesObjekt == null || zielTyp == null)
            {
                return null;
            }

            if (typZuKopierendesObjekt == zielTyp)
            {
                return typZuKopierendesObjekt;
            }

            if (zielTyp.IsSubclassOf(typZuKopierendesObjekt))
            {
                //eins nach unten suchen geht
                return typZuKopierendesObjekt;
            }

            if (typZuKopierendesObjekt.IsSubclassOf(zielTyp))
            {
                //eins nach oben suchen geht
                return zielTyp;
            }


            return holeBasisDatentyp(typZuKopierendesObjekt.BaseType, zielTyp.BaseType);

        }
        #endregion Methoden
    }
}
