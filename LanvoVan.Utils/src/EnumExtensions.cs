using System;
using System.Collections.Generic;

namespace LanvoVan.Utils {
	/// <summary>
	/// Extension methods for C# Enums.
	/// </summary>
	public static class EnumExtensions {
		/// <summary>
		/// Returns a string representation of <paramref name="item"/>. Names of non-flags enums
		/// are looked up in a cached map; other values fall back to <see cref="Enum.ToString()" />.
		/// </summary>
		/// <typeparam name="T">An enum type.</typeparam>
		/// <param name="item">An enum value.</param>
		/// <returns>A string representation of <paramref name="item"/>.</returns>
		public static string ToText<T>( this T item ) where T : struct, Enum {
			string result;
			if( !Internals<T>.IsFlagsEnum && Internals<T>.ValueToNameMap.TryGetValue( item, out result ) ) {
				return result;
			}
			// Flags combinations and values with no declared member land here.
			return item.ToString();
		}

		/// <summary>
		/// Holds per-type data once per closed generic T; the static constructor runs at most once
		/// per enum type, so the flags check and the name map are built on first use of that type
		/// and shared by every later call.
		/// </summary>
		private static class Internals<T> where T : struct, Enum {
			internal static readonly bool IsFlagsEnum;
			internal static readonly Dictionary<T, string> ValueToNameMap;

			static Internals() {
				IsFlagsEnum = typeof(T).IsDefined( typeof( FlagsAttribute ), false );
				ValueToNameMap = new Dictionary<T, string>();
				// Aliased values share one key, so the last name written wins for that value.
				foreach( var enumValue in (T[])Enum.GetValues( typeof(T) ) ) {
					ValueToNameMap[enumValue] = enumValue.ToString();
				}
			}
		}
	}
}
