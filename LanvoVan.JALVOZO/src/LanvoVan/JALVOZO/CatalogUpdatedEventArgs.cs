namespace LanvoVan.JALVOZO {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;



	/// <summary>
	/// Encapsulates information for catalog update events.
	/// </summary>
	public class CatalogUpdatedEventArgs<TItem>
		: EventArgs
	{
		#region Fields

		/// <summary>
		/// Stores the <see cref="Error"/> that triggered this event.
		/// </summary>
		private Exception m_Error;

		/// <summary>
		/// Stores the <see cref="Added"/> items in this update.
		/// </summary>
		private ReadOnlyCollection<TItem> m_Added;

		#endregion


		#region Properties

		/// <summary>
		/// <c>Exception</c> that triggered this event, if any.
		/// </summary>
		public Exception Error
		{
			get
			{
				return m_Error;
			}
		}

		/// <summary>
		/// The <typeparamref name="TItem"/> objects that were added.
		/// </summary>
		public ReadOnlyCollection< TItem > Added
		{
			get
			{
				return m_Added;
			}
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see
		/// cref="CatalogUpdatedEventArgs{TItem}"/> class.
		/// </summary>
		/// <param name="error">
		/// An <see cref="Exception"/> indicating an error occurred, or null if no
		/// error occurred.
		/// </param>
		/// <param name="added">
		/// The collection that represents the items
		/// that were added.
		/// </param>
		public CatalogUpdatedEventArgs(
			Exception error,
			ICollection< TItem> added )
		{
			// Error may be null, and then the update carries no failure.
			m_Error = error;

			// A null collection becomes an empty read-only list, so Added is never null for
			// readers.
			if (added == null)
			{
				m_Added = new ReadOnlyCollection< TItem >( new List< TItem >() );
			}
			else
			{
				// An IList is wrapped as it is, so later changes to it show through Added. Any
				// other collection is copied once, here.
				IList< TItem > list = added as IList< TItem >;

				if (list == null)
				{
					list = new List< TItem >( added );
				}

				m_Added = new ReadOnlyCollection<TItem>( list );
			}
		}
		#endregion
	}
}
