using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Represents a quantity for an <see cref="Instrument"/>.
	/// </summary>
	[DebuggerDisplay("{ToString()}, IsValid={IsValid}")]
	public partial struct Quantity : IEquatable<Quantity>, IEquatable<int>, IComparable<Quantity>, IComparable<int>, IInstrumentDetailsProvider
	{
		#region Public static methods

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Fill fill, int quantity)
		{
			// Every overload without rounding passes Rounding.None and funnels into the
			// InstrumentDetails form.
			return FromInt(fill.InstrumentDetails, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Order order, int quantity)
		{
			return FromInt(order.InstrumentDetails, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Instrument instrument, int quantity)
		{
			return FromInt(instrument.InstrumentDetails, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Fill fill, int quantity, Rounding rounding)
		{
			return FromInt(fill.InstrumentDetails, quantity, rounding);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Order order, int quantity, Rounding rounding)
		{
			return FromInt(order.InstrumentDetails, quantity, rounding);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(Instrument instrument, int quantity, Rounding rounding)
		{
			return FromInt(instrument.InstrumentDetails, quantity, rounding);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Fill fill, int flowAmount)
		{
			InstrumentDetails instrumentDetails = fill.InstrumentDetails;
			// Flow amounts are converted with no rounding. A sentinel result yields Invalid, which
			// has null details.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, Rounding.None);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}
		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Order order, int flowAmount)
		{
			InstrumentDetails instrumentDetails = order.InstrumentDetails;
			// This matches the Fill overload: no rounding, and a sentinel result yields Invalid.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, Rounding.None);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Instrument instrument, int flowAmount)
		{
			InstrumentDetails instrumentDetails = instrument.InstrumentDetails;
			// This matches the Fill overload: no rounding, and a sentinel result yields Invalid.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, Rounding.None);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Fill fill, int flowAmount, Rounding rounding)
		{
			// This routes to the internal overload so the rounding is honoured.
			return FromFlow(fill.InstrumentDetails, flowAmount, rounding);
		}
		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Order order, int flowAmount, Rounding rounding)
		{
			return FromFlow(order.InstrumentDetails, flowAmount, rounding);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(Instrument instrument, int flowAmount, Rounding rounding)
		{
			return FromFlow(instrument.InstrumentDetails, flowAmount, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Fill fill, string contractsQuantity)
		{
			// Overloads without a format assume the contracts format.
			return FromString(fill.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Order order, string contractsQuantity)
		{
			return FromString(order.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Instrument instrument, string contractsQuantity)
		{
			return FromString(instrument.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Fill fill, string contractsQuantity, Rounding rounding)
		{
			return FromString(fill.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Order order, string contractsQuantity, Rounding rounding)
		{
			return FromString(order.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Instrument instrument, string contractsQuantity, Rounding rounding)
		{
			return FromString(instrument.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contractes format for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Fill fill, QuantityDisplayFormat displayFormat, string quantity)
		{
			return FromString(fill.InstrumentDetails, displayFormat, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Order order, QuantityDisplayFormat displayFormat, string quantity)
		{
			return FromString(order.InstrumentDetails, displayFormat, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Instrument instrument, QuantityDisplayFormat displayFormat, string quantity)
		{
			return FromString(instrument.InstrumentDetails, displayFormat, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contractes format for an <see cref="Fill"/>
		/// </summary>
		/// <param name="fill">The fill to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Fill fill, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			return FromString(fill.InstrumentDetails, displayFormat, quantity, rounding);
		}
		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Order"/>
		/// </summary>
		/// <param name="order">The order to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Order order, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			return FromString(order.InstrumentDetails, displayFormat, quantity, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="Instrument"/>
		/// </summary>
		/// <param name="instrument">The instrument to create a Quantity object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(Instrument instrument, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			return FromString(instrument.InstrumentDetails, displayFormat, quantity, rounding);
		}

		/// <summary>
		/// Initializes the <see cref="Quantity"/> structure by expanding the specified integer value and Order profile.
		/// </summary>
		/// <param name="orderProfile">The order profile to create a Quantity object from.</param>
		/// <param name="quantity">The integer quantity value to expand out</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(OrderProfileBase orderProfile, int quantity)
		{
			return FromInt(orderProfile.InstrumentDetails, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from int for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create <see cref="Quantity"/> object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		public static Quantity FromInt(OrderProfileBase orderProfile, int quantity, Rounding rounding)
		{
			return FromInt(orderProfile.InstrumentDetails, quantity, rounding);
		}
		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(OrderProfileBase orderProfile, int flowAmount)
		{
			InstrumentDetails instrumentDetails = orderProfile.InstrumentDetails;
			// This matches the Fill overload: no rounding, and a sentinel result yields Invalid.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, Rounding.None);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create a <see cref="Quantity"/> object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		public static Quantity FromFlow(OrderProfileBase orderProfile, int flowAmount, Rounding rounding)
		{
			return FromFlow(orderProfile.InstrumentDetails, flowAmount, rounding);
		}
		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(OrderProfileBase orderProfile, string contractsQuantity)
		{
			return FromString(orderProfile.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contracts format for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create a <see cref="Quantity"/> object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(OrderProfileBase orderProfile, string contractsQuantity, Rounding rounding)
		{
			return FromString(orderProfile.InstrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, rounding);
		}

		/// <summary>
		/// Creates a Quantity from a string in contractes format for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(OrderProfileBase orderProfile, QuantityDisplayFormat displayFormat, string quantity)
		{
			return FromString(orderProfile.InstrumentDetails, displayFormat, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates a Quantity from a string in contractes format for an <see cref="OrderProfileBase"/>
		/// </summary>
		/// <param name="orderProfile">The order profile to create a <see cref="Quantity"/> object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The string representation of the quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		public static Quantity FromString(OrderProfileBase orderProfile, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			return FromString(orderProfile.InstrumentDetails, displayFormat, quantity, rounding);
		}

		#endregion

		#region Internal static methods

		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		internal static Quantity FromFlow(InstrumentDetails instrumentDetails, int flowAmount)
		{
			// Same as the rounding overload below with Rounding.None.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, Rounding.None);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}
		/// <summary>
		/// Creates a <see cref="Quantity"/> from a flow value for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="flowAmount">The flow amount to use.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified flow value.</returns>
		internal static Quantity FromFlow(InstrumentDetails instrumentDetails, int flowAmount, Rounding rounding)
		{
			// A sentinel result returns Invalid rather than a quantity that keeps the details.
			int quantity = convertQuantityFlowToInt(instrumentDetails, flowAmount, rounding);
			if (Quantity.eInvalidValue == quantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = quantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}

		/// <summary>
		/// Creates a Quantity from an integer for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		internal static Quantity FromInt(InstrumentDetails instrumentDetails, int quantity)
		{
			return FromInt(instrumentDetails, quantity, Rounding.None);
		}
		/// <summary>
		/// Creates a Quantity from an integer for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified integer value.</returns>
		internal static Quantity FromInt(InstrumentDetails instrumentDetails, int quantity, Rounding rounding)
		{
			// A zero offset means only rounding, if any, changes the value.
			int expandedQuantity = convertQuantityIntToInt(instrumentDetails, quantity, 0, rounding);
			// A sentinel result returns Invalid, losing the instrument details.
			if (Quantity.eInvalidValue == expandedQuantity)
				return Invalid;

			Quantity newQuantity;
			newQuantity.m_quantity = expandedQuantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}

		/// <summary>
		/// Creates Quantity from contracts quantity string for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		internal static Quantity FromString(InstrumentDetails instrumentDetails, string contractsQuantity)
		{
			return FromString(instrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, Rounding.None);
		}

		/// <summary>
		/// Creates Quantity from contracts quantity string for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="contractsQuantity">The contracts quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		internal static Quantity FromString(InstrumentDetails instrumentDetails, string contractsQuantity, Rounding rounding)
		{
			return FromString(instrumentDetails, QuantityDisplayFormat.Contracts, contractsQuantity, rounding);
		}

		/// <summary>
		/// Creates Quantity from specified display format quantity string for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		internal static Quantity FromString(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, string quantity)
		{
			return FromString(instrumentDetails, displayFormat, quantity, Rounding.None);
		}

		/// <summary>
		/// Creates Quantity from specified display format quantity string for an <see cref="InstrumentDetails"/>
		/// </summary>
		/// <param name="instrumentDetails">The instrument details to create a Quantity object from.</param>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <param name="quantity">The quantity to expand out.</param>
		/// <param name="rounding">An enumeration that determines the type of rounding.</param>
		/// <returns>A <see cref="Quantity" /> that contains the specified string value.</returns>
		/// <exception cref="System.ArgumentException">Thrown when the quantity string is null or empty.</exception>
		internal static Quantity FromString(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			// This check runs before any conversion, so a null or empty string throws instead of
			// returning Invalid.
			if (string.IsNullOrEmpty(quantity))
				throw new ArgumentException("Quantity cannot be null or empty", "quantity");

			// A sentinel result becomes Invalid, which drops the details.
			int expandedQuantity = convertQuantityStringToInt(instrumentDetails, displayFormat, quantity, rounding);
			if (Quantity.eInvalidValue == expandedQuantity)
				return Invalid;

			// The struct is filled field by field, so both fields must be assigned before it is
			// returned.
			Quantity newQuantity;
			newQuantity.m_quantity = expandedQuantity;
			newQuantity.m_instrumentDetails = instrumentDetails;
			return newQuantity;
		}
		#endregion

		#region Instance methods

		/// <summary>
		/// Gets the InstrumentDetails.
		/// </summary>
		public InstrumentDetails InstrumentDetails
		{
			get
			{
				return m_instrumentDetails;
			}
		}

		/// <summary>
		/// Returns the <see cref="Quantity"/> as an interger.
		/// </summary>
		/// <returns></returns>
		public int ToInt()
		{
			return m_quantity;
		}

		/// <summary>
		/// Convert <see cref="Quantity"/> to an product flow value.
		/// </summary>
		/// <returns></returns>
		public int ToFlow()
		{
			// The field is copied to a local before the null test and the conversion, so both use
			// the same reference.
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
				return convertQuantityIntToFlow(instrumentDetails, m_quantity);

			// Without details no conversion is possible, so the sentinel is returned.
			return eInvalidValue;
		}

		/// <summary>
		/// Overriden sting representation of <see cref="Quantity"/>
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The default text uses the contracts format.
			return ToString(QuantityDisplayFormat.Contracts);
		}

		/// <summary>
		/// Gets the string representation of the Quantity based on the specified display format.
		/// </summary>
		/// <param name="displayFormat">The quantity display format.</param>
		/// <returns>A string representation of the Quantity based on the specified display format.</returns>
		public string ToString(QuantityDisplayFormat displayFormat)
		{
			if (m_instrumentDetails != null)
			{
				int quantity = m_quantity;

				// An invalid value prints as an empty string, not as the sentinel number.
				if (quantity == eInvalidValue)
					return "";

				InstrumentDetails instrumentDetails = m_instrumentDetails;

				int expandedQuantity;
				// Flow output converts to flow; any other format re-expands the value with no
				// offset and no rounding.
				if (displayFormat == QuantityDisplayFormat.Flow)
					expandedQuantity = convertQuantityIntToFlow(instrumentDetails, quantity);
				else
					expandedQuantity = convertQuantityIntToInt(instrumentDetails, quantity, 0, Rounding.None);

				return expandedQuantity.ToString();
			}

			// Without details the raw stored value is printed. The sentinel still gives an empty
			// string.
			int q = m_quantity;

			if (q == eInvalidValue)
				return "";

			return q.ToString();
		}

		/// <summary>
		/// Adds the quantity to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to add.</param>
		/// <returns>A <see cref="Quantity"/> summed with the input quantity.</returns>
		public Quantity Add(int quantity)
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// An int addend goes through the details conversion. Add(Quantity) instead sums
				// raw values, for example 5 + 3 = 8.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, m_quantity, quantity, Rounding.None);
				// A sentinel result becomes Invalid.
				return GetNewQuantity(newQuantity);
			}

			return Invalid;
		}

		/// <summary>
		/// Adds a <see cref="Quantity"/> to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to add.</param>
		/// <returns>A <see cref="Quantity"/> summed with the input quantity.</returns>
		public Quantity Add(Quantity quantity)
		{
			if (m_instrumentDetails != null && quantity.m_instrumentDetails != null)
			{
				// This throws InvalidOperationException when the details differ, before any
				// arithmetic.
				ThrowOnNonLikeInstrument(quantity);

				// The raw values are summed with no conversion or rounding.
				return GetNewQuantity(m_quantity + quantity.m_quantity);
			}

			// If either side lacks details the result is Invalid. It does not fall back to the
			// side that has them.
			return Invalid;
		}
		
		/// <summary>
		/// Operator add offset into quantity, and return the result.
		/// </summary>
		/// <param name="offset">Amount to add.</param>
		/// <param name="quantity">Quantity base for addition.</param>
		/// <returns>A <see cref="Quantity" /> summed with the offset.</returns>
		public static Quantity operator+(int offset, Quantity quantity)
		{
			InstrumentDetails instrumentDetails = quantity.m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// The offset goes through the same conversion as Add(int), with no rounding.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, quantity.m_quantity, offset, Rounding.None);

				if (Quantity.eInvalidValue == newQuantity)
					return Invalid;

				Quantity q;
				q.m_quantity = newQuantity;
				q.m_instrumentDetails = quantity.m_instrumentDetails;
				return q;
			}

			return Invalid;
		}

		/// <summary>
		/// Operator add offset into quantity, and return the result.
		/// </summary>
		/// <param name="quantity">Quantity base for addition.</param>
		/// <param name="offset">Amount to add.</param>
		/// <returns>A <see cref="Quantity" /> summed with the offset.</returns>
		public static Quantity operator+(Quantity quantity, int offset)
		{
			InstrumentDetails instrumentDetails = quantity.m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// The offset goes through the same conversion as Add(int), with no rounding.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, quantity.m_quantity, offset, Rounding.None);

				if (Quantity.eInvalidValue == newQuantity)
					return Invalid;

				Quantity q;
				q.m_quantity = newQuantity;
				q.m_instrumentDetails = quantity.m_instrumentDetails;
				return q;
			}

			return Invalid;
		}

		/// <summary>
		/// Operator add quantities, and return the result.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>A <see cref="Quantity" /> summed with the rhs Quantity.</returns>
		public static Quantity operator+(Quantity lhs, Quantity rhs)
		{
			return lhs.Add(rhs);
		}

		/// <summary>
		/// Subtracts the quantity from the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to subtract.</param>
		/// <returns>A <see cref="Quantity" /> subtracted by the input quantity.</returns>
		public Quantity Subtract(int quantity)
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// Subtraction is addition of the negated int, so subtracting 3 passes an offset of
				// -3.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, m_quantity, -quantity, Rounding.None);
				return GetNewQuantity(newQuantity);
			}

			return Invalid;
		}

		/// <summary>
		/// Subtracts a <see cref="Quantity"/> from the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to subtract.</param>
		/// <returns>A <see cref="Quantity" /> subtracted by the input quantity.</returns>
		public Quantity Subtract(Quantity quantity)
		{
			if (m_instrumentDetails != null && quantity.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(quantity);

				// The raw values are subtracted, for example 8 - 3 = 5, with no conversion.
				return GetNewQuantity(m_quantity - quantity.m_quantity);
			}

			return Invalid;
		}
		
		/// <summary>
		/// Operator subtract quantity from offset, and return the result.
		/// </summary>
		/// <param name="offset">Amount to subtract from.</param>
		/// <param name="quantity">Quantity to subtract.</param>
		/// <returns>A <see cref="Quantity" /> subtracted by the offset.</returns>
		public static Quantity operator-(int offset, Quantity quantity)
		{
			// This operator does not test the details and copies them unchanged into the result,
			// null included.
			int newQuantity = offset - quantity.m_quantity;

			if (Quantity.eInvalidValue == newQuantity)
				return Invalid;

			Quantity q;
			q.m_quantity = newQuantity;
			q.m_instrumentDetails = quantity.m_instrumentDetails;
			return q;
		}

		/// <summary>
		/// Operator subtract offset from quantity, and return the result.
		/// </summary>
		/// <param name="quantity">Quantity to subtract from.</param>
		/// <param name="offset">Amount to subtract.</param>
		/// <returns>A <see cref="Quantity" /> subtracted by the offset.</returns>
		public static Quantity operator-(Quantity quantity, int offset)
		{
			// Subtract(int) returns Invalid when there are no details.
			return quantity.Subtract(offset);
		}

		/// <summary>
		/// Operator subtract quantities, and return the result.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>A <see cref="Quantity" /> subtracted by the rhs Quantity.</returns>
		public static Quantity operator-(Quantity lhs, Quantity rhs)
		{
			return lhs.Subtract(rhs);
		}

		/// <summary>
		/// Multiplies the quantity to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to multiply.</param>
		/// <returns>A <see cref="Quantity" /> multiplied by the input quantity.</returns>
		public Quantity Multiply(int quantity)
		{
			// This multiplies without a details test. GetNewQuantity keeps the current details,
			// null included.
			return GetNewQuantity(m_quantity * quantity);
		}

		/// <summary>
		/// Multiplies a <see cref="Quantity"/> to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to multiply.</param>
		/// <returns>A <see cref="Quantity" /> multiplied by the input quantity.</returns>
		public Quantity Multiply(Quantity quantity)
		{
			if (m_instrumentDetails != null && quantity.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(quantity);

				// This is a raw product, for example 4 * 3 = 12.
				return GetNewQuantity(m_quantity * quantity.m_quantity);
			}

			return Invalid;
		}
		
		/// <summary>
		/// Operator multiply offset into quantity, and return the result.
		/// </summary>
		/// <param name="offset">Amount to multiply.</param>
		/// <param name="quantity">Base quantity for multiplication.</param>
		/// <returns>A <see cref="Quantity" /> multiplied by the offset.</returns>
		public static Quantity operator*(int offset, Quantity quantity)
		{
			// The details are copied unchanged, and only an exact sentinel result becomes Invalid.
			int newQuantity = quantity.m_quantity * offset;

			if (Quantity.eInvalidValue == newQuantity)
				return Invalid;

			Quantity q;
			q.m_quantity = newQuantity;
			q.m_instrumentDetails = quantity.m_instrumentDetails;
			return q;
		}

		/// <summary>
		/// Operator multiply offset into quantity, and return the result.
		/// </summary>
		/// <param name="quantity">Base quantity for multiplication.</param>
		/// <param name="offset">Amount to multiply.</param>
		/// <returns>A <see cref="Quantity" /> multiplied by the offset.</returns>
		public static Quantity operator*(Quantity quantity, int offset)
		{
			int newQuantity = quantity.m_quantity * offset;

			if (Quantity.eInvalidValue == newQuantity)
				return Invalid;

			Quantity q;
			q.m_quantity = newQuantity;
			q.m_instrumentDetails = quantity.m_instrumentDetails;
			return q;
		}

		/// <summary>
		/// Operator multiply quantities, and return the result.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>A <see cref="Quantity" /> multiplied by the rhs Quantity.</returns>
		public static Quantity operator*(Quantity lhs, Quantity rhs)
		{
			return lhs.Multiply(rhs);
		}

		/// <summary>
		/// Divides the quantity to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to divide.</param>
		/// <returns>A <see cref="Quantity" /> divided by the input quantity.</returns>
		public Quantity Divide(int quantity)
		{
			// This is integer division that truncates toward zero, for example 7 / 2 = 3. A zero
			// divisor throws DivideByZeroException.
			return GetNewQuantity(m_quantity / quantity);
		}

		/// <summary>
		/// Divides a <see cref="Quantity"/> to the current quantity.
		/// </summary>
		/// <param name="quantity">The quantity to divide.</param>
		/// <returns>A <see cref="Quantity" /> divided by the input quantity.</returns>
		public Quantity Divide(Quantity quantity)
		{
			if (m_instrumentDetails != null && quantity.m_instrumentDetails != null)
			{
				ThrowOnNonLikeInstrument(quantity);

				// This is integer division of the raw values, so a zero right-hand value throws
				// DivideByZeroException.
				return GetNewQuantity(m_quantity / quantity.m_quantity);
			}

			return Invalid;
		}
		
		/// <summary>
		/// Operator divide quantity by offset, and return the result.
		/// </summary>
		/// <param name="offset">Offset for division.</param>
		/// <param name="quantity">Base quantity for division.</param>
		/// <returns>A <see cref="Quantity" /> divided by the offset.</returns>
		public static Quantity operator/(int offset, Quantity quantity)
		{
			// The int is divided by the stored value, for example 10 / 3 = 3. A zero stored value
			// throws.
			int newQuantity = offset / quantity.m_quantity;

			if (Quantity.eInvalidValue == newQuantity)
				return Invalid;

			Quantity q;
			q.m_quantity = newQuantity;
			q.m_instrumentDetails = quantity.m_instrumentDetails;
			return q;

		}

		/// <summary>
		/// Operator divide quantity by offset, and return the result.
		/// </summary>
		/// <param name="quantity">Base quantity for division.</param>
		/// <param name="offset">Offset for division.</param>
		/// <returns>A <see cref="Quantity" /> divided by the offset.</returns>
		public static Quantity operator/(Quantity quantity, int offset)
		{
			// Truncating division, for example 7 / 2 = 3. A zero offset throws
			// DivideByZeroException.
			int newQuantity = quantity.m_quantity / offset;

			if (Quantity.eInvalidValue == newQuantity)
				return Invalid;

			Quantity q;
            q.m_quantity = newQuantity;
            q.m_instrumentDetails = quantity.m_instrumentDetails;
            return q;
		}

		/// <summary>
		/// Operator divide quantities, and return the result.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>A <see cref="Quantity" /> divided by the rhs Quantity.</returns>
		public static Quantity operator/(Quantity lhs, Quantity rhs)
		{
			return lhs.Divide(rhs);
		}

		/// <summary>
		/// Operator returns Quantity as int.
		/// </summary>
		/// <param name="quantity">Quantity to convert to int.</param>
		/// <returns>An integer representation of the quantity.</returns>
		public static implicit operator int(Quantity quantity)
		{
			// Invalid and Empty convert to the sentinel value itself.
			return quantity.ToInt();
		}

		/// <summary>
		/// Increment Quantity by 1.
		/// </summary>
		/// <param name="quantity">Quantity to increment.</param>
		/// <returns>Incremented Quantity.</returns>
		public static Quantity operator++(Quantity quantity)
		{
			// Increment uses operator+, so it goes through the details conversion and yields
			// Invalid without details.
			return quantity + 1;
		}

		/// <summary>
		/// Decrement Quantity by 1.
		/// </summary>
		/// <param name="quantity">Quantity to decrement.</param>
		/// <returns>Decremented Quantity.</returns>
		public static Quantity operator--(Quantity quantity)
		{
			InstrumentDetails instrumentDetails = quantity.m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// Decrement uses an offset of -1 through the same conversion as operator+.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, quantity.m_quantity, -1, Rounding.None);

				if (Quantity.eInvalidValue == newQuantity)
					return Invalid;

				Quantity q;
				q.m_quantity = newQuantity;
				q.m_instrumentDetails = instrumentDetails;
				return q;
			}

			return Invalid;
		}

		#region IComparable<int> Members

		/// <summary>
		/// CompareTo int method from IComparable interface.
		/// </summary>
		/// <param name="rhs">Integer value to compare to Quantity.</param>
		/// <returns>A negative number if the current Quantity is less than the specified object, zero if the Quantity 
		/// equals the specified object, a positive number if the Quantity is greater than the specified object.</returns>
		public int CompareTo(int rhs)
		{
			// Comparison with an int uses only the stored value, ignoring the details.
			int m = m_quantity;
			return m.CompareTo(rhs);
		}

		#endregion

		#region IComparable<Quantity> Members

		/// <summary>
		/// CompareTo (Quantity) method from IComparable interface.
		/// </summary>
		/// <param name="rhs">Quantity value to compare to this Quantity.</param>
		/// <returns>A negative number if the current Quantity is less than the specified object, zero if the Quantity 
		/// equals the specified object, a positive number if the Quantity is greater than the specified object.</returns>
		public int CompareTo(Quantity rhs)
		{
			// Quantities whose details differ, or where only one side has details, are ordered by
			// their hash combination, not by value. Only same-detail pairs compare by quantity.
			var thisQuantityHC = GetHashCode();
			int rhsQuantityHC;

			InstrumentDetails rhsInstrumentDetails = rhs.m_instrumentDetails;

			if (m_instrumentDetails != rhsInstrumentDetails)
			{
                if (null != rhsInstrumentDetails)
                {
                    int rhsHashCode = rhsInstrumentDetails.GetHashCode();
                    int qtyHashCode = rhs.m_quantity;
                    // This mirrors GetHashCode for the right side, so both sides are reduced the
                    // same way before the comparison.
                    rhsQuantityHC = rhsHashCode ^ qtyHashCode;
                }
                else
                {
                    // With null details the hash is the raw value, as in GetHashCode.
                    rhsQuantityHC = rhs.m_quantity;
                }

				return thisQuantityHC.CompareTo(rhsQuantityHC);
			}

			// Here the details match, so the plain values decide. For example, 3 against 7 gives a
			// negative result.
			return m_quantity.CompareTo(rhs.m_quantity);
		}
		#endregion

		#region Comparison operator overloads

		/// <summary>
		/// Less-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<(Quantity lhs, int rhs)
		{
			// Comparisons against int read the raw stored value, so a sentinel value compares as
			// that number.
			int q = lhs.m_quantity;
			return q.CompareTo(rhs) < 0;
		}

		/// <summary>
		/// Less-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<(int lhs, Quantity rhs)
		{
			int q = rhs.m_quantity;
			return q.CompareTo(lhs) > 0;
		}

		/// <summary>
		/// Less-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<(Quantity lhs, Quantity rhs)
		{
			// Ordering between quantities follows CompareTo, including its rule for differing
			// details.
			return lhs.CompareTo(rhs) < 0;
		}

		/// <summary>
		/// Less-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<= (Quantity lhs, int rhs)
		{
			int q = lhs.m_quantity;
			return q.CompareTo(rhs) < 0 || 0 == lhs.m_quantity.CompareTo(rhs) ;
		}

		/// <summary>
		/// Less-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<= (int lhs, Quantity rhs)
		{
			int q = rhs.m_quantity;
			return q.CompareTo(lhs) > 0 || 0 == rhs.m_quantity.CompareTo(lhs);
		}

		/// <summary>
		/// Less-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Less than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator<= (Quantity lhs, Quantity rhs)
		{
			// This is equivalent to CompareTo <= 0, with CompareTo evaluated twice.
			return lhs.CompareTo(rhs) < 0 || 0 == lhs.CompareTo(rhs);
		}

		/// <summary>
		/// Greater-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>(Quantity lhs, int rhs)
		{
			int q = lhs.m_quantity;
			return q.CompareTo(rhs) > 0;
		}

		/// <summary>
		/// Greater-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>(int lhs, Quantity rhs)
		{
			int q = rhs.m_quantity;
			return q.CompareTo(lhs) < 0;
		}

		/// <summary>
		/// Greater-than operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>(Quantity lhs, Quantity rhs)
		{
			return lhs.CompareTo(rhs) > 0;
		}

		/// <summary>
		/// Greater-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>=(Quantity lhs, int rhs)
		{
			int q = lhs.m_quantity;
			return q.CompareTo(rhs) > 0 || 0 == lhs.m_quantity.CompareTo(rhs);
		}

		/// <summary>
		/// Greater-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>=(int lhs, Quantity rhs)
		{
			int q = rhs.m_quantity;
			return q.CompareTo(lhs) < 0 || 0 == rhs.m_quantity.CompareTo(lhs);
		}

		/// <summary>
		/// Greater-than or equal operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Greater than or equal comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator>=(Quantity lhs, Quantity rhs)
		{
			return lhs.CompareTo(rhs) > 0 || 0 == lhs.CompareTo(rhs);
		}
		#endregion

		#region IEquatable overridded members

		/// <summary>
		/// Returns the hash code for this Quantity.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				int q = m_quantity;
				// The hash mixes details and value with XOR. For example, a details hash of 12 and
				// a value of 5 give 12 ^ 5 = 9.
				return instrumentDetails.GetHashCode() ^ q.GetHashCode();
			}
			// Without details the hash is the raw value, so Empty and Invalid hash to the
			// sentinel.
			return m_quantity;
		}

		#endregion

		#region IEquatable<int> Members

		/// <summary>
		/// Specifies whether this Quantity contains the same value as a specified int value.
		/// </summary>
		/// <param name="rhs">Quantity to compare against.</param>
		/// <returns>true if this Quantity and value <paramref name="rhs"/> are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(int rhs)
		{
			// Only the value is compared. The details play no part in equality with an int.
			return m_quantity == rhs;
		}

		#endregion

		#region IEquatable<Quantity> Members

		/// <summary>
		/// Specifies whether this Quantity contains the same value as a specified Quantity object.
		/// </summary>
		/// <param name="rhs">Quantity to compare against.</param>
		/// <returns>true if this Quantity and obj are equal; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(Quantity rhs)
		{
			// Details are compared only when both sides have them. A quantity with null details
			// equals one with details whenever the raw values match.
			if (m_instrumentDetails != null && rhs.m_instrumentDetails != null)
			{
				InstrumentDetails q = rhs.m_instrumentDetails;
				// This uses the != operator of InstrumentDetails, the same test used by
				// ThrowOnNonLikeInstrument.
				if (m_instrumentDetails != q)
					return false;
			}

			// This compares stored values, so 5 equals 5 only when the details test above has
			// passed.
			return m_quantity == rhs.m_quantity;
		}

		#endregion

		#region Operator overloads

		/// <summary>
		/// Operator for equals relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator==(Quantity lhs, int rhs)
		{
			// Equality with an int ignores the details, so Invalid equals the sentinel value.
			return lhs.m_quantity == rhs;
		}

		/// <summary>
		/// Operator for equals relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator==(int lhs, Quantity rhs)
		{
			return rhs.m_quantity == lhs;
		}

		/// <summary>
		/// Operator for equals relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator==(Quantity lhs, Quantity rhs)
		{
			// Quantity equality follows Equals, which ignores details when either side has none.
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Operator for not equal relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Not equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator!=(Quantity lhs, int rhs)
		{
			return lhs.m_quantity != rhs;
		}

		/// <summary>
		/// Operator for not equal relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Not equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator!=(int lhs, Quantity rhs)
		{
			return rhs.m_quantity != lhs;
		}

		/// <summary>
		/// Operator for not equal relational operator.
		/// </summary>
		/// <param name="lhs">Left side quantity.</param>
		/// <param name="rhs">Right side quantity.</param>
		/// <returns>Not equals comparison result.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator!=(Quantity lhs, Quantity rhs)
		{
			// This is the exact negation of Equals, so the same null-details rule applies.
			return !lhs.Equals(rhs);
		}
		#endregion
		#endregion

		#region Public properties

		/// <summary>
		/// Checks if this Quantity instance has the Empty quantity, that is, a quantity with value eInvalidValue and 
		/// with a null InstrumentDetails.
		/// </summary>
		/// <param name="quantity">Quantity structure to check.</param>
		/// <returns>true if the quantity parameter is the Empty quantity; otherwise, false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsEmpty(Quantity quantity)
		{
			// Empty has null details, so Equals skips the details test. Any quantity holding the
			// sentinel value therefore counts as empty, whatever details it carries.
			return quantity.Equals(Quantity.Empty);
		}

		/// <summary>
		/// Indicates whether a quantity is valid. Quantity is valid if InstrumentDetails is not null and its quantity 
		/// has a valid flow value, otherwise false will be returned.
		/// </summary>
		public unsafe bool IsValid {
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Validity needs both non-null details and a value other than the sentinel. Empty
				// and Invalid always fail this test.
				InstrumentDetails instrumentDetails = m_instrumentDetails;
				if (instrumentDetails != null && m_quantity != Quantity.eInvalidValue)
				{
					// When this call reports false, any non-sentinel quantity with details is
					// valid without a flow check.
					if (module_globals.bhia(instrumentDetails.GetNativeSeriesID()))
					{
						// The flow value passed to the check comes from ToFlow, which converts the
						// stored quantity using the same details.
						int flow = ToFlow();
						bool valid = module_globals.IsValidFlow(instrumentDetails.GetNativeSeriesID(), flow);

						// This keeps instrumentDetails reachable until both native series calls
						// have returned. Without it the object could be collected while its series
						// ID is still in use.
						GC.KeepAlive(instrumentDetails);
						return valid;
					}

					return true;
				}
				return false;
			}
		}


		#endregion

		#region Private members

		#region Fields

		/// <summary>
		/// Every invalid check in this type compares against this value. It is assigned once, in
		/// the static constructor, before Empty and Invalid are built from it.
		/// </summary>
		internal static int eInvalidValue;

		/// <summary>
		/// The empty quantity: no InstrumentDetails and an invalid value.
		/// </summary>
		public static readonly Quantity Empty;

		/// <summary>
		/// The invalid quantity: no InstrumentDetails and an invalid value.
		/// </summary>
		public static readonly Quantity Invalid;

		private int m_quantity;
		private InstrumentDetails m_instrumentDetails;

		#endregion

		#region Constructors

		static Quantity()
		{
			// Both Empty and Invalid are built from null details and this sentinel, so they hold
			// identical fields and Equals reports them equal. Every factory, operator and
			// formatter tests results against this one value.
			eInvalidValue = -268435456;
			// Empty and Invalid must be built after eInvalidValue is set. Otherwise they would
			// capture the default of zero.
			Empty = new Quantity(null, eInvalidValue);
			Invalid = new Quantity(null, eInvalidValue);
		}

		/// <summary>
		/// A quantity built this way has no details. Details-based arithmetic on it returns
		/// Invalid.
		/// </summary>
		internal Quantity(int quantity)
		{
			m_quantity = quantity;
			m_instrumentDetails = null;
		}

		internal Quantity(InstrumentDetails instrumentDetails, int quantity)
		{
			m_quantity = quantity;
			m_instrumentDetails = instrumentDetails;
		}
		#endregion

		#region Private methods

		internal Quantity GetNewQuantity(int quantity)
		{
			Quantity emptyOrNewQuantity;
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			// A sentinel result maps to Invalid, which drops the current details. Any other value
			// keeps them.
			if (quantity == Quantity.eInvalidValue)
				emptyOrNewQuantity = Quantity.Invalid;
			else
			{
				emptyOrNewQuantity = new Quantity(instrumentDetails, quantity);
			}

			return emptyOrNewQuantity;
		}

		internal static Quantity GetNewQuantity(InstrumentDetails instrumentDetails, int quantity)
		{
			// This is the same rule as the instance overload, with the details given explicitly.
			if (quantity == Quantity.eInvalidValue)
				return Quantity.Invalid;

			Quantity newQuantity = new Quantity(instrumentDetails, quantity);
			return newQuantity;
		}

		/// <summary>
		/// This is like Add(int) but with a caller-chosen rounding applied to the shifted value.
		/// </summary>
		internal Quantity Offset(int offset, Rounding rounding) 
		{
			InstrumentDetails instrumentDetails = m_instrumentDetails;
			if (instrumentDetails != null)
			{
				// The offset and the rounding are both applied in a single conversion.
				var newQuantity = convertQuantityIntToInt(instrumentDetails, m_quantity, offset, rounding);
				return GetNewQuantity(newQuantity);
			}

			return Quantity.Invalid;
		}

		internal void ThrowOnNonLikeInstrument(Quantity quantity)
		{
			InstrumentDetails instrumentDetails = quantity.m_instrumentDetails;
			// This uses the != operator of InstrumentDetails, not a comparison of instrument
			// contents. Two quantities pass only when that operator reports their details as the
			// same.
			if (m_instrumentDetails != instrumentDetails) //Need to check object equality
			{
				throw new System.InvalidOperationException("Operation not permitted on quantities with different InstrumentDetails.");
			}
		}
		#endregion

		#region Internal static methods

		internal static int convertQuantityFlowToFlow(InstrumentDetails instrumentDetails, int quantity, int offset, Rounding rounding)
		{
			// With no rounding and no offset the flow value is returned unchanged, with no
			// conversion and no validity check.
			if (Rounding.None == rounding && 0 == offset)
				return quantity;

			// Rounding is applied while converting to the internal form. The offset is then added
			// in that form, and the result is converted back to flow.
			int expandedQuantity = convertQuantityFlowToInt(instrumentDetails, quantity, rounding);
			if (offset != 0)
				expandedQuantity = convertQuantityIntToInt(instrumentDetails, expandedQuantity, offset, Rounding.None);
			return convertQuantityIntToFlow(instrumentDetails, expandedQuantity);
		}

		internal static string convertQuantityIntToString(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, int quantity, Rounding rounding)
		{
			int expandedQuantity;
			// Flow output ignores the rounding argument; only the contracts path rounds.
			if (displayFormat == QuantityDisplayFormat.Flow)
				expandedQuantity = convertQuantityIntToFlow(instrumentDetails, quantity);
			else
				expandedQuantity = convertQuantityIntToInt(instrumentDetails, quantity, 0, rounding);

			return expandedQuantity.ToString();
		}

		internal static int convertQuantityStringToInt(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			// This repeats the check in FromString for callers that reach this conversion
			// directly.
			if (String.IsNullOrEmpty(quantity))
				throw new ArgumentException("Quantity cannot be null or empty", "quantity");

			int stringQuantity = eInvalidValue;
			if (!int.TryParse(quantity, out stringQuantity))
				return eInvalidValue;

			// The display format decides how the parsed number is read: as a flow amount or as a
			// contracts count.
			if (displayFormat == QuantityDisplayFormat.Flow)
				stringQuantity = convertQuantityFlowToInt(instrumentDetails, stringQuantity, rounding);
			else
				stringQuantity = convertQuantityIntToInt(instrumentDetails, stringQuantity, 0, rounding);

			return stringQuantity;
		}

		internal static int convertQuantityStringToFlow(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, string quantity, Rounding rounding)
		{
			int stringQuantity = eInvalidValue;
			if (!int.TryParse(quantity, out stringQuantity))
				return eInvalidValue;

			if (displayFormat == QuantityDisplayFormat.Flow)
			{
				// Without rounding, a flow string's parsed value is kept as the flow result.
				if (Rounding.None == rounding)
					stringQuantity = stringQuantity;
				else
				{
					// With rounding, the flow value is converted to the internal form to round it,
					// then back to flow.
					int flowQuantity = convertQuantityFlowToInt(instrumentDetails, stringQuantity, rounding);
					stringQuantity = convertQuantityIntToFlow(instrumentDetails, flowQuantity);
				}
			}
			else
				stringQuantity = convertQuantityIntToFlow(instrumentDetails, stringQuantity, rounding);

			return stringQuantity;
		}

		internal static string convertQuantityStringToString(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, string quantity, int offset, Rounding rounding)
		{
			// With no rounding and no offset the input string is returned as is, even when it is
			// not a number.
			if (Rounding.None == rounding && 0 == offset)
				return quantity; 

			// Rounding happens during parsing. The offset is added afterwards, without further
			// rounding.
			int intQuantity = convertQuantityStringToInt(instrumentDetails, displayFormat, quantity, rounding);
			// A zero offset skips the second conversion, so the parsed value is used directly.
			if (0 != offset)
				intQuantity = convertQuantityIntToInt(instrumentDetails, intQuantity, offset, Rounding.None);

			int stringQuantity;
			// The output uses the same display format as the input.
			if (displayFormat == QuantityDisplayFormat.Flow)
				stringQuantity = convertQuantityIntToFlow(instrumentDetails, intQuantity);
			else	
				stringQuantity = convertQuantityIntToInt(instrumentDetails, intQuantity, 0, Rounding.None);

			return stringQuantity.ToString();
		}

		internal static string convertQuantityFlowToString(InstrumentDetails instrumentDetails, QuantityDisplayFormat displayFormat, int quantity, Rounding rounding)
		{
			int expandedQuantity;
			if (displayFormat == QuantityDisplayFormat.Flow)
			{
				// Without rounding, the flow value is printed as given.
				if (Rounding.None == rounding)
					expandedQuantity = quantity;
				else
				{
					// With rounding, the flow value passes through the internal form so the
					// rounding applies, then returns to flow.
					int intQuantity = convertQuantityFlowToInt(instrumentDetails, quantity, rounding);
					expandedQuantity = convertQuantityIntToFlow(instrumentDetails, intQuantity);
				}
			}
			else
				expandedQuantity = convertQuantityFlowToInt(instrumentDetails, quantity, rounding);

			return expandedQuantity.ToString();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static unsafe bool isValidFlow(InstrumentDetails instrumentDetails, int flowValue)
		{
			// The native check takes the series ID from the details. The details object is kept
			// alive past the call below.
			bool valid = module_globals.IsValidFlow(instrumentDetails.GetNativeSeriesID(), flowValue);
			GC.KeepAlive(instrumentDetails);
			return valid;
		}
		#endregion
		#endregion
	}
}
