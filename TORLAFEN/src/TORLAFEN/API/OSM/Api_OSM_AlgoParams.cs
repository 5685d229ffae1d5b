using System;
using System.Collections.Generic;
using TORLAFEN.API.OSM.Info;
using TORLAFEN.Data;

namespace TORLAFEN.API.OSM
{
    /// <summary>
    /// Instance of OSM algo parameter.
    /// </summary>
    public class AlgoParam : IAlgoParam
    {
        string _value;

        /// <summary>
        /// Used by Clone and by the metadata defaults, which set their value after construction.
        /// </summary>
        internal AlgoParam(string name)
        {
            Strings.CheckStringArgNotEmpty(name, "name");
            Name = name;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, int value)
            : this(name)
        {
            // Int, long, double and bool setters use the current culture's number formatting, so
            // the stored string can vary between machines.
            IntValue = value;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, long value)
            : this(name)
        {
            LongValue = value;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, double value)
            : this(name)
        {
            DoubleValue = value;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, bool value)
            : this(name)
        {
            BoolValue = value;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam. Cannot be null.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, string value)
            : this(name)
        {
            StringValue = value;
        }

        /// <summary>
        /// Constructor. Initializes new instance with specified parameters.
        /// </summary>
        /// <param name="name">Name of the new AlgoParam.</param>
        /// <param name="value">Value of the new AlgoParam.</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="name"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        public AlgoParam(string name, DateTime value)
            : this(name)
        {
            // Stored as the tick count, so the DateTime Kind is lost and reads back as
            // Unspecified.
            DateTimeValue = value;
        }

        /// <summary>
        /// Name of parameter instance.
        /// </summary>
        public string Name
        {
            get;
            internal set;
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match IntValue type.</exception>
        public int IntValue
        {
            // An unset value is null, and parsing null throws, so this getter fails until a value
            // has been written.
            get { return DataDomain.UnformatIntValue(_value); }
            set { _value = DataDomain.FormatIntValue(value); }
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match LongValue type.</exception>
        public long LongValue
        {
            get { return DataDomain.UnformatLongValue(_value); }
            set { _value = DataDomain.FormatLongValue(value); }
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match DoubleValue type.</exception>
        public double DoubleValue
        {
            get { return DataDomain.UnformatDoubleValue(_value); }
            set { _value = DataDomain.FormatDoubleValue(value); }
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match BoolValue type.</exception>
        public bool BoolValue
        {
            get { return DataDomain.UnformatBoolValue(_value); }
            set { _value = DataDomain.FormatBoolValue(value); }
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match StringValue type.</exception>
        public string StringValue
        {
            // Never throws, so a value written as any type can be read back here as its raw
            // string.
            get { return DataDomain.UnformatStringValue(_value); }
            set { _value = DataDomain.FormatStringValue(value); }
        }

        /// <summary>
        /// Value of custom parameter. Null by default.
        /// </summary>
        /// <exception cref="InvalidCastException">Parameter data type does not match DateTimeValue type.</exception>
        public DateTime DateTimeValue
        {
            get { return DataDomain.UnformatDateTimeValue(_value); }
            set { _value = DataDomain.FormatDateTimeValue(value); }
        }

        /// <summary>
        /// Creates a copy of object according to prototype pattern.
        /// </summary>
        /// <returns>A copy of all fields of the object.</returns>
        public AlgoParam Clone()
        {
            // Copies the raw string, so the clone keeps whatever type the value was written as.
            AlgoParam res = new AlgoParam(Name);
            res._value = this._value;
            return res;
        }

        /// <summary>
        /// Get string description of object (for debugging purpose).
        /// </summary>
        public override string ToString()
        {
            return Name + "=" + _value;
        }
    }

    /// <summary>
    /// List of algo parameters. If algo parameter is not found in the list then default value for the parameter
    /// is taken from OSM metadata.
    /// </summary>
    public class AlgoParams : IAlgoParams
    {
        /// <summary>
        /// Names are matched without regard to case, so "Qty" and "qty" refer to the same entry.
        /// </summary>
        readonly SortedList<string, AlgoParam> _params = new SortedList<string, AlgoParam>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Get AlgoParam with name <paramref name="paramName"/> or null (Nothing in Vb.Net) if passed name is not found.
        /// </summary>
        public IAlgoParam this[string paramName]
        {
            get
            {
                AlgoParam param;
                // Returns null rather than throwing when the name is missing.
                return _params.TryGetValue(paramName, out param) ? param : null;
            }
        }

        /// <summary>
        /// Shortcut to add several parameters at once.
        /// </summary>
        /// <param name="Params">Parameters to add.</param>
        public void AddParams(params AlgoParam[] Params)
        {
            // A null array throws NullReferenceException here; a null entry throws
            // ArgumentNullException from AddParam.
            foreach (AlgoParam param in Params)
                AddParam(param);
        }

        /// <summary>
        /// Add new parameter to the container. If parameter with the same name exists, its value gets replaced
        /// by the new one.
        /// </summary>
        /// <param name="param">Parameter to add.</param>
        /// <exception cref="ArgumentNullException">Parameter <paramref name="param"/> is a null reference (Nothing in Visual Basic).</exception>
        public void AddParam(AlgoParam param)
        {
            if (param == null)
                throw new ArgumentNullException("param");

            // A later parameter with the same name, in any case, replaces the earlier one.
            _params[param.Name] = param;
        }

        /// <summary>
        /// Removes the element with the specified key from the List.
        /// </summary>
        public void Remove(string name)
        {
            _params.Remove(name);
        }

        /// <summary>
        /// Clear all parameters.
        /// </summary>
        public void Clear()
        {
            _params.Clear();
        }

        /// <summary>
        /// Creates a copy of AlgoParams object with all the originalParams instance data as well as copies of each
        /// contained AlgoParam object (so that modifications in one copy of object does not affect another one).
        /// </summary>
        /// <returns>Copy of AlgoParams object.</returns>
        public AlgoParams Clone()
        {
            AlgoParams res = new AlgoParams();
            // Each parameter is cloned, so the copy's values do not follow later changes to this
            // container.
            foreach (AlgoParam p in _params.Values)
                res._params[p.Name] = p.Clone();
            return res;
        }

        /// <summary>
        /// Returns string description of AlgoParams object.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            foreach (AlgoParam p in _params.Values)
                sb.Append(p + ";");
            return sb.ToString();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the container.
        /// </summary>
        public IEnumerator<IAlgoParam> GetEnumerator()
        {
            foreach (AlgoParam param in _params.Values)
                yield return param;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// OSM root order is typical root order with algo params added.
    /// </summary>
    public class RootOrder : ExtendedData
    {
        readonly AlgoParams _algoParams;
        /// <summary>
        /// Left empty when the internal parameterless constructor is used; _algoParams stays null
        /// in that case.
        /// </summary>
        readonly string _algoName = string.Empty;

        /// <summary>
        /// Constructor. Used for deserialization.
        /// </summary>
        internal RootOrder()
        { }

        /// <summary>
        /// Constructor. Initializes object with specified parameters.
        /// </summary>
        /// <param name="algoName">
        /// Name of the algo to route to. This name must be one of the valid names returned by <see cref="Core.OsmAlgos"/> collection.
        /// Parameter cannot be empty or a null reference (Nothing in Visual Basic).
        /// </param>
        /// <param name="algoParams">Parameters of the specific algo. Cannot be a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</param>
        /// <exception cref="ArgumentException">Parameter <paramref name="algoName"/> is a null reference (Nothing in Visual Basic) or empty.</exception>
        /// <exception cref="ArgumentNullException">Parameter <paramref name="algoParams"/> is a null reference (Nothing in Visual Basic).</exception>
        public RootOrder(string algoName, AlgoParams algoParams)
        {
            Strings.CheckStringArgNotEmpty(algoName, "algoName");
            if (algoParams == null)
                throw new ArgumentNullException("algoParams");
            _algoName = algoName;
            // Takes a deep copy, so later changes to the caller's container do not reach this
            // order.
            _algoParams = algoParams.Clone();
        }

        /// <summary>
        /// Constructor. Initializes object from specific data object.
        /// </summary>
        /// <param name="data">Data object to deserialize from.</param>
        internal RootOrder(TORLAFEN.Data.ExtendedData data)
        {
            OsmRootOrder root = (OsmRootOrder)data;
            _algoName = root.AlgoName;
            _algoParams = new AlgoParams();
            // NotNull lets a root order with no parameter list produce an empty container.
            foreach (OsmRootOrder.AlgoParam param in Tools.NotNull(root.AlgoParams))
            {
                // Raw values come back as strings, so they are read back through the typed
                // getters.
                _algoParams.AddParam(new AlgoParam(param.Name, param.Value));
            }
        }
        
        /// <summary>
        /// Name of the algo to route to. This name must be one of the valid names returned
        /// by <see cref="Core.OsmAlgos"/> collection.
        /// </summary>
        public string AlgoName
        {
            get { return _algoName; }
        }

        /// <summary>
        /// Collection of algo parameters. Cannot be a null reference (Nothing in Visual Basic) as in case
        /// of <see cref="OrderDraft.ExtendedData"/> property. Cannot also be an empty collection.
        /// </summary>
        public IAlgoParams AlgoParams
        {
            get { return _algoParams; }
        }

        /// <summary>
        /// Serializes extended data object to data object understandable by core.
        /// </summary>
        /// <returns>Order data object that should be serialized and sent to core.</returns>
        internal override TORLAFEN.Data.OrderExtendedData Serialize()
        {
            OsmRootOrder root = new OsmRootOrder();
            root.AlgoName = AlgoName;
            root.AlgoParams = new List<TORLAFEN.Data.OsmRootOrder.AlgoParam>();
            foreach (AlgoParam p in _algoParams)
            {
                // StringValue returns the raw stored text, so values of every type are sent
                // unchanged.
                root.AddParam(p.Name, p.StringValue);
            }

            var res = new TORLAFEN.Data.OrderExtendedData { OsmRoot = root };
            return res;
        }

        /// <summary>
        /// Validates extended data object before submitting an order.
        /// </summary>
        /// <param name="draft">Order draft being submitted.</param>
        internal override void Validate(OrderDraft draft)
        {
        }

        /// <summary>
        /// Create a copy of the Order Extended Data.
        /// </summary>
        public override ExtendedData Clone()
        {
            // The constructor clones the parameters, giving this copy its own container.
            var clone = new RootOrder(_algoName, _algoParams);
            return clone;
        }

        /// <summary>
        /// For debugging purpose.
        /// </summary>
        public override string ToString()
        {
            return string.Format("OSM: {0} [{1}]", _algoName, _algoParams);
        }
    }

    /// <summary>
    /// OSM root order is typical child order with OSM root order specified.
    /// </summary>
    public class ChildOrder : ExtendedData
    {
        readonly Order _osmRoot;

        internal ChildOrder(Order osmRoot)
        {
            _osmRoot = osmRoot;
        }

        /// <summary>
        /// Constructor. Used for deserialization.
        /// </summary>
        internal ChildOrder()
        { }

        /// <summary>
        /// Constructor. Initializes object from specific data object.
        /// </summary>
        /// <param name="data">Data object to deserialize from.</param>
        internal ChildOrder(TORLAFEN.Data.ExtendedData data, Core core)
        {
            OsmChildOrder child = (OsmChildOrder)data;
            // Looks up the root by ID in the core's order collection.
            _osmRoot = core.Orders[child.OsmRootID];
        }

        /// <summary>
        /// Root order object for current child order. Can be null.
        /// </summary>
        public Order OsmRoot
        {
            get { return _osmRoot; }
        }

        /// <summary>
        /// Serializes extended data object to data object understandable by core.
        /// </summary>
        /// <returns>Order data object that should be serialized and sent to core.</returns>
        internal override TORLAFEN.Data.OrderExtendedData Serialize()
        {
            // A missing root is sent as ID 0.
            var res = new TORLAFEN.Data.OrderExtendedData { OsmChild = new OsmChildOrder { OsmRootID = OsmRoot == null ? 0 : OsmRoot.ID } };
            return res;
        }

        /// <summary>
        /// Validates extended data object before submitting an order.
        /// </summary>
        /// <param name="draft">Order draft being submitted.</param>
        internal override void Validate(OrderDraft draft)
        {
        }

        /// <summary>
        /// Create a copy of the Order Extended Data.
        /// </summary>
        public override ExtendedData Clone()
        {
            // Shares the same root Order object rather than copying it.
            var clone = new ChildOrder(OsmRoot);
            return clone;
        }

        /// <summary> For debugging purpose. </summary>
        public override string ToString()
        {
            return string.Format("OSM child: root [{0}]", _osmRoot);
        }
    }
}
