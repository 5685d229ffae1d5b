using System;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Thrown when a site order key cannot be generated.
	/// </summary>
	public class SiteOrderKeyGenerationException : Exception
	{
		/// <summary>
		/// The message goes to Exception; the parameterless form keeps the default message.
		/// </summary>
		public SiteOrderKeyGenerationException(string message)
			: base(message)
		{
		}

		public SiteOrderKeyGenerationException()
		{
		}
	}
} //namespace LanvoVan.JALVOZO
