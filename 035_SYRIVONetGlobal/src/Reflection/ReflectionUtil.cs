using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Net.Global.Reflection
{
    /// <summary>
    /// Helferklasse für Reflection
    /// </summary>
    public static class ReflectionUtil
    {
        /// <summary>
        /// Gibt alle referenzierten Assemblies zurück
        /// </summary>
        /// <returns>Die Sammlung der referenzierten Assemblies</returns>
        public static IEnumerable<Assembly> GetAllReferencedAssemblies()
        {
            // The first step is to identify the entry assembly
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            // However, if an entry assembly is not identified, then use the calling assembly instead.
            if (entryAssembly == null)
            {
                // This covers hosts without a managed entry point. GetCallingAssembly refers to
                // this method's caller, which can change if the method is inlined.
                entryAssembly = Assembly.GetCallingAssembly();
            }
            return GetAllReferencedAssemblies(entryAssembly);
        }

        /// <summary>
        /// Gibt alle referenzierten Assemblies zurück
        /// </summary>
        /// <param name="entryAssembly">Die entry assembly</param>
        /// <returns>Die Sammlung der referenzierten Assemblies</returns>
        public static IEnumerable<Assembly> GetAllReferencedAssemblies(Assembly entryAssembly)
        {
            // create stack for assuring all assemblies are returned in the
            // correct order.

            IList<string> retrievedAssemblies = new List<String>();
            // This is a depth-first walk over the reference graph. Results come out in pop order,
            // which follows the stack.
            Stack<Assembly> stack = new Stack<Assembly>();

            // push entry assembly onto the stack 
            stack.Push(entryAssembly);

            // The entry assembly is never added to retrievedAssemblies. A reference back to it is
            // therefore loaded and returned a second time.
            while (stack.Count > 0)
            {
                // pull assembly off the stack
                Assembly a = stack.Pop();

                // return assembly to caller              
                yield return a;

                // References are loaded eagerly. Assembly.Load throws if a referenced assembly
                // cannot be resolved, and that ends the enumeration.
                foreach (AssemblyName an in a.GetReferencedAssemblies())
                {
                    // don't reload assembly if it already exists
                    if (!retrievedAssemblies.Contains(an.FullName))
                    {
                        // push the reference to the stack
                        stack.Push(Assembly.Load(an));
                        // Only full names are tracked. Contains on the list is linear, so the walk
                        // is O(n²) in the number of assemblies.
                        retrievedAssemblies.Add(an.FullName);
                    }
                }
            }
        }
    }
}
