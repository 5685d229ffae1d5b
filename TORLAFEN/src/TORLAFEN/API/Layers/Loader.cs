/*
 * Builds the layer chain from an assembly. Layer types are accepted only when the assembly carries
 * the same public key as the executing assembly, the type is a concrete public ExecutionLayer
 * subclass, and it has a public constructor taking one ExecutionLayer. Each accepted type is
 * placed in the chain by its LayerPriority value, lowest nearest the front. Types already present
 * in the chain are skipped. The returned layer becomes the new front.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TORLAFEN.API.Layers
{
	/// <summary>
	/// The attribute used to define the layer priority
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
	public sealed class LayerPriorityAttribute : Attribute
	{
		/// <summary>
		/// Lower values sit nearer the front of the chain; types without the attribute count as 0.
		/// </summary>
		public readonly int Priority;
		public LayerPriorityAttribute(int priority)
		{
			Priority = priority;
		}
	}

	/// <summary>
	/// Layer loader. The part that is responsible for loading all the layers
	/// </summary>
	internal static class Loader
	{
		public static ExecutionLayer Load(ExecutionLayer currentFrontLayer, Assembly assembly, TORLAFENClient client)
		{
			foreach (Type t in LoadAssembly(assembly))
			{
				// determining priority of the assembly
				int sPriority = 0;
				object[] atts = t.GetCustomAttributes(typeof(LayerPriorityAttribute), false);
				if (atts != null && atts.Length > 0) 
					sPriority = ((LayerPriorityAttribute)atts[0]).Priority;

				// making sure it's not loaded
				bool assemblyLoaded = false;
				ExecutionLayer l = currentFrontLayer;
                while (l != null && !assemblyLoaded)
                {
                    // Compares assembly-qualified type names, so a second instance of a type
                    // already in the chain is never added.
                    assemblyLoaded = l.GetType().AssemblyQualifiedName == t.AssemblyQualifiedName;
                    l = l.NextLayer;
                }
                if (assemblyLoaded) continue;

				// searching for the place to load
				ExecutionLayer l_current = null, l_next = null;
				l = currentFrontLayer;
				while (l != null)
				{
					int lPriority = 0;
					atts = l.GetType().GetCustomAttributes(typeof(LayerPriorityAttribute), false);
					if (atts != null && atts.Length > 0) 
						lPriority = ((LayerPriorityAttribute)atts[0]).Priority;
					
					// Stops before the first layer whose priority is not lower, so the new layer
					// goes ahead of equal priorities. For example, in a chain with priorities 0
					// then int.MaxValue, a priority 5 type passes the first layer and stops at the
					// second, giving 0, 5, int.MaxValue.
					if (sPriority <= lPriority)
					{
						l_current = l;
						break;
					}
					l_next = l;
					l = l.NextLayer;
				}

				// The new layer is built over l_current, so it links itself to the rest of the
				// chain. l_current is null when every existing layer has lower priority, which
				// appends the layer at the end.
				ExecutionLayer lnew = Activator.CreateInstance(t, l_current) as ExecutionLayer;
				lnew.TORLAFENClient = client;
				// l_next is the layer just before the insertion point. When it is null the new
				// layer becomes the front.
				if (l_next != null)
					l_next.NextLayer = lnew;
				else
					currentFrontLayer = lnew;
			}
			return currentFrontLayer;
        }

        /// <summary>
        /// This method iterates through assembly looking for data providers and returns them as a collection
        /// </summary>
        /// <returns>A collection of data providers</returns>
        private static IEnumerable<Type> LoadAssembly(Assembly assembly)
        {
            if (IsAssemblySigned(assembly))
            {
                Type[] types = assembly.GetExportedTypes();
                foreach (Type t in types)
                {
                    if (!t.IsAbstract && t.IsSubclassOf(typeof(ExecutionLayer)))
                    {
                        ConstructorInfo[] ci = t.GetConstructors();
                        foreach (ConstructorInfo i in ci)
                        {
                            ParameterInfo[] infos = i.GetParameters();
                            // Filters for the constructor that Load calls through
                            // Activator.CreateInstance with one layer argument.
                            if (infos.Length == 1 && infos[0].ParameterType == typeof(ExecutionLayer))
                            {
                                yield return t;
                            }
                        }
                    }
                }
            }
        }

		internal static bool IsAssemblySigned(Assembly asm)
		{
			byte[] keyA = asm.GetName().GetPublicKey();
			// An unsigned assembly has an empty key and is refused.
			if (keyA.Length == 0) return false;

			Assembly a_cur = Assembly.GetExecutingAssembly();
			byte[] keyCur = a_cur.GetName().GetPublicKey();
			if (keyCur == null || keyCur.Length != keyA.Length) return false;

			// Accepts only a byte-for-byte match of the two public keys.
			for (int i = 0; i < keyA.Length; i++) 
				if (keyA[i] != keyCur[i]) return false;
			
			return true;
		}
    }
}
