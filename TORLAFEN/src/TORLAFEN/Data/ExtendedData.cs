/*
 * Base for extended data; Clone makes a shallow copy, so reference-typed fields stay shared.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ExtendedData
	{ 
		public virtual ExtendedData Clone()
		{
			return (ExtendedData)MemberwiseClone();
		}
	}
}
