using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TORLAFEN.API.OSM.Info;
using TORLAFEN.Data;

namespace TORLAFEN.API.OSM.Info
{
    /// <summary>
    /// Describes data domain of <see cref="AlgoParam"/> or <see cref="TifDataDomain"/>, which determines allowed values of
    /// respective instance.
    /// </summary>
    public class DataDomain
    {
        /// <summary>
        /// Rules a derived value must keep, per type: m_Values holds min and max for Integer, Long,
        /// Double, Bool, DateTime and String length; holds the choices for Enum; is empty when no
        /// range applies.
        /// </summary>
        internal OsmParamDataType m_DataType;
        // values depend on type, for int there are two numbers min and max,
        // for enums n strings, etc.
        internal object[] m_Values = null;
        // Default value of data domain (DataType specified for it).
        internal TORLAFEN.API.OSM.AlgoParam m_Default = new TORLAFEN.API.OSM.AlgoParam("DefaultValue");
        internal string m_Units = string.Empty;

        internal DataDomain(string units, OsmParamDataType dataType, params object[] values)
        {
            // Null units become empty so Units.Length is always safe to read.
            m_Units = string.IsNullOrEmpty(units) ? string.Empty : units;
            m_DataType = dataType;
            m_Values = values;
        }

        internal static void CheckMinMaxRange<T>(T min, T max) where T : IComparable<T>
        {
            // Equal min and max are allowed, giving a domain with one value.
            if (min.CompareTo(max) > 0)
                throw new ArgumentException(string.Format("Min value {0} is greater than max value {1}", min, max));
        }

        /// <summary>
        /// Creates data domain with integer type.
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain IntDomain(string units, int defaultValue, int min, int max)
        {
            CheckMinMaxRange(min, max);
            // Bounds are boxed as the declared type; ValidateValueToMinMax casts them back to that
            // same type, so the boxed type must match.
            return new DataDomain(units, OsmParamDataType.Integer, min, max) {
                m_Default = {IntValue = defaultValue}
            };
        }

        /// <summary>
        /// Creates data domain with integer type (unlimited range).
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain IntDomain(string units, int defaultValue)
        {
            return new DataDomain(units, OsmParamDataType.Integer) {
                m_Default = { IntValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with long type.
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain LongDomain(string units, long defaultValue, long min, long max)
        {
            CheckMinMaxRange(min, max);
            return new DataDomain(units, OsmParamDataType.Long, min, max) {
                m_Default = {LongValue = defaultValue}
            };
        }

        /// <summary>
        /// Creates data domain with long type (unlimited range).
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain LongDomain(string units, long defaultValue)
        {
            return new DataDomain(units, OsmParamDataType.Long) {
                m_Default = { LongValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with double type.
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain DoubleDomain(string units, double defaultValue, double min, double max)
        {
            CheckMinMaxRange(min, max);
            return new DataDomain(units, OsmParamDataType.Double, min, max) {
                m_Default = { DoubleValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with double type.
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain DoubleDomain(string units, double defaultValue)
        {
            return new DataDomain(units, OsmParamDataType.Double) {
                m_Default = { DoubleValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with boolean type (unlimited range).
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain BoolDomain(bool defaultValue)
        {
            return BoolDomain(string.Empty, defaultValue);
        }

        /// <summary>
        /// Creates data domain with boolean type (unlimited range).
        /// </summary>
        /// <param name="units">The units of the value (shares/M/etc.).</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain BoolDomain(string units, bool defaultValue)
        {
            // A bool domain always holds false and true as its bounds, so every bool value passes.
            return new DataDomain(units, OsmParamDataType.Bool, false, true) {
                m_Default = { BoolValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with string type.
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="minLength">Minimum length of string that it can hold.</param>
        /// <param name="maxLength">Maximum length of string that it can hold.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain StringDomain(string defaultValue, int minLength, int maxLength)
        {
            CheckMinMaxRange(minLength, maxLength);
            return new DataDomain(string.Empty, OsmParamDataType.String, minLength, maxLength) {
                m_Default = { StringValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with string type (unlimited maximum length).
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain StringDomain(string defaultValue)
        {
            return new DataDomain(string.Empty, OsmParamDataType.String) {
                m_Default = { StringValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with DateTime type.
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain DateTimeDomain(DateTime defaultValue, DateTime min, DateTime max)
        {
            CheckMinMaxRange(min, max);
            return new DataDomain(string.Empty, OsmParamDataType.DateTime, min, max) {
                m_Default = { DateTimeValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with DateTime type (unlimited range).
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain DateTimeDomain(DateTime defaultValue)
        {
            return new DataDomain(string.Empty, OsmParamDataType.DateTime) {
                m_Default = { DateTimeValue = defaultValue }
            };
        }

        /// <summary>
        /// Creates data domain with enumerable type (string type).
        /// </summary>
        /// <param name="defaultValue">Default value.</param>
        /// <param name="values">Collection of possible items coming from data domain
        /// table. All items must be in range.</param>
        /// <returns>DataDomain object.</returns>
        public static DataDomain EnumDomain(string defaultValue, params string[] values)
        {
            // The cast passes the string array as the whole values array instead of as one
            // element.
            return new DataDomain(string.Empty, OsmParamDataType.Enum, (object[])values) {
                m_Default = { StringValue = defaultValue }
            };
        }

        /// <summary>
        /// Get a data type.
        /// </summary>
        /// <returns>Type of allowed values.</returns>
        public OsmParamDataType DataType
        {
            get { return m_DataType; }
        }

        /// <summary>
        /// Default value. It is of the same type as defined in data domain (datatype
        /// and limits).
        /// </summary>
        public IAlgoParam Default
        {
            get { return m_Default; }
        }

        ///<summary> Units of data domain (shares/M). String.Empty by default.</summary>
        public string Units
        {
            get { return m_Units; }
        }

        ///<summary> Creates a copy of the object. </summary>
        public DataDomain Clone()
        {
            // The values array is shared with the clone; only the default is deep-copied.
            DataDomain result = new DataDomain(Units, DataType, m_Values);
            result.m_Default = m_Default.Clone();
            return result;
        }

        ///<summary> Returns a string description of the object. </summary>
        public override string ToString()
        {
            StringBuilder domainsDescr = new StringBuilder();
            StringBuilder valueDescr = new StringBuilder();
            // A domain with no range has an empty m_Values; it is never null from the shown
            // factories.
            if (m_Values.Length > 0)
            {
                switch (DataType)
                {
                    case OsmParamDataType.Integer:
                    case OsmParamDataType.Long:
                    case OsmParamDataType.Double:
                    case OsmParamDataType.Bool:
                    case OsmParamDataType.DateTime:
                        valueDescr.AppendFormat("Min={0}, Max={1}", m_Values[0], m_Values[1]);
                        break;
                    case OsmParamDataType.String:
                        valueDescr.AppendFormat("Min length={0}, Max length={1}",
                            m_Values[0], m_Values[1]);
                        break;
                    case OsmParamDataType.Enum:
                        // enum
                        for (int i = 0; i < m_Values.Length; i++)
                        {
                            // Example: EnumDomain("A", "A", "B") prints "Values: 'A', 'B'".
                            valueDescr.AppendFormat("'{0}'", m_Values[i]);
                            if (i + 1 < m_Values.Length)
                                valueDescr.Append(", ");
                        }
                        break;
                    default:
                        valueDescr.Append("[Invalid data type]");
                        break;
                }
            }
            domainsDescr.AppendFormat("Data type: {0}", DataType);
            if (Units.Length > 0)
                domainsDescr.AppendFormat(", Units: {0}", Units);
            if (valueDescr.Length > 0)
                domainsDescr.AppendFormat(", Values: {0}", valueDescr);
            return domainsDescr.ToString();
        }

        /// <summary>
        /// Validates param against domain rules.
        /// </summary>
        /// <param name="param">Param to validate. Cannot be a null reference (Nothing in Visual Basic).</param>
        /// <exception cref="ArgumentNullException">Parameter <paramref name="param"/> is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="Exception">Param does not meet domain rules.</exception>
        public void ValidateParam(IAlgoParam param)
        {
            if (param == null)
                throw new ArgumentNullException("param");
            // A domain with no range accepts any value of the type without further checks.
            if (m_Values == null || m_Values.Length == 0)
                return;

            switch (DataType)
            {
                case OsmParamDataType.Integer:
                    // Reading a typed value whose stored text is of another type throws from the
                    // parse.
                    ValidateValueToMinMax<int>(param.IntValue);
                    break;

                case OsmParamDataType.Long:
                    ValidateValueToMinMax<long>(param.LongValue);
                    break;

                case OsmParamDataType.Double:
                    ValidateValueToMinMax<double>(param.DoubleValue);
                    break;

                case OsmParamDataType.Bool:
                    ValidateValueToMinMax<bool>(param.BoolValue);
                    break;

                case OsmParamDataType.String:
                    int minLength = (int)m_Values[0];
                    int maxLength = (int)m_Values[1];
                    // A null string value throws NullReferenceException here, before the length
                    // check runs.
                    ValidateValueToMinMax(param.StringValue.Length, minLength, maxLength,
                        string.Format("The length {0} of string param \"{1}\" is not valid. Valid length must be in range [{2}..{3}]",
                            param.StringValue.Length, Default.Name, minLength, maxLength
                        )
                    );
                    break;

                case OsmParamDataType.DateTime:
                    ValidateValueToMinMax<DateTime>(param.DateTimeValue);
                    break;

                case OsmParamDataType.Enum:
                    bool isOutside = true;
                    for (int i = 0; i < m_Values.Length; i++)
                    {
                        string val = (string)m_Values[i];
                        // The match is exact and case-sensitive, unlike parameter-name lookup.
                        if (val == param.StringValue)
                        {
                            isOutside = false;
                            break;
                        }
                    }
                    if (isOutside)
                        throw new Exception(string.Format("Value {0} of param \"{1}\" is not in enumeration", param.StringValue, Default.Name));
                    break;
                default:
                    // A data type with no case here is rejected, even with a range set.
                    throw new Exception(string.Format("Invalid data type {0}", DataType));
            }
        }

        internal void ValidateValueToMinMax<T>(T value) where T : IComparable<T> {
            // The unbox throws InvalidCastException if the stored bounds are not exactly type T.
            T min = (T)m_Values[0], max = (T)m_Values[1];
            ValidateValueToMinMax(
                value, min, max,
                string.Format("Value {0} {1} of param \"{2}\" is not valid. Valid value must be in range [{3} {1}..{4} {1}]",
                value, Units, Default.Name, min, max
            ));
        }

        internal static void ValidateValueToMinMax<T>(T value, T min, T max, string errorMessage) where T : IComparable<T>
        {
            // Both bounds are inclusive. Example: with [1..10], both 1 and 10 pass and 11 fails.
            if (value.CompareTo(min) < 0 || max.CompareTo(value) < 0)
                throw new Exception(errorMessage);
        }

        internal static string FormatIntValue(int value)
        {
            return value.ToString();
        }

        internal static int UnformatIntValue(string value)
        {
            return int.Parse(value);
        }

        internal static string FormatLongValue(long value)
        {
            return value.ToString();
        }

        internal static long UnformatLongValue(string value)
        {
            return long.Parse(value);
        }

        internal static string FormatDoubleValue(double value)
        {
            return value.ToString();
        }

        internal static double UnformatDoubleValue(string value)
        {
            return double.Parse(value);
        }

        internal static string FormatBoolValue(bool value)
        {
            return value.ToString();
        }

        internal static bool UnformatBoolValue(string value)
        {
            return bool.Parse(value);
        }

        internal static string FormatStringValue(string value)
        {
            return value;
        }

        internal static string UnformatStringValue(string value)
        {
            return value;
        }

        internal static string FormatDateTimeValue(DateTime value)
        {
            // Example: DateTime.MinValue is stored as "0".
            return (value.Ticks).ToString();
        }

        internal static DateTime UnformatDateTimeValue(string value)
        {
            return new DateTime(long.Parse(value));
        }
    }

    /// <summary>
    /// Description of OSM algorithm parameter.
    /// </summary>
    public class AlgoParam
    {
        /// <summary>
        /// Algorithm metadata, separate from the value-holding AlgoParam in the parent namespace.
        /// </summary>
        internal string m_Name;
        internal DataDomain m_DataDomain;
        // Flag, which determines whether algo param is ReadOnly or can be specified/modified by client.
        internal bool m_Modifiable = false;
        // Description of algo param. It can be seen by customer in application trading algos for finding out,
        // what are individual parameters of algo.
        internal string m_Description = string.Empty;
        // This flag cannot be changed by whom. By default it is True. If True is set then user cannot see it
        // nor modify it. There's no sense in scrolling or hiding unused params. They are always hidden.
        internal bool m_Enabled = true;

        /// <summary>
        /// Keeps any XML elements the serializer does not map, so unknown metadata still makes the
        /// round trip.
        /// </summary>
        [XmlAnyElement]
        public readonly XmlElement[] Others;

        /// <summary>
        /// Constructor. Initializes parameter with suggested params and sets Modifiable property to False by default.
        /// </summary>
        /// <param name="name">Name of parameter.</param>
        /// <param name="dataDomain">Domain containing data of parameter.</param>
        /// <param name="enabled">Flag, which determines whether algo param shall be visible and modifiable or not (it cannot be changed by user: no roll-downs, edits or checkboxes).</param>
        /// <param name="description">Description of the parameter (it explains why the parameter is important and how value can affect the algo behavior).</param>
        public AlgoParam(string name, DataDomain dataDomain, bool enabled, string description)
            : this(name, false, dataDomain, enabled, description, null)
        {
        }

        /// <summary>
        /// Constructor. Initializes parameter with suggested params and sets Modifiable property to False by default.
        /// </summary>
        /// <param name="name">Name of parameter.</param>
        /// <param name="dataDomain">Domain containing data of parameter.</param>
        /// <param name="enabled">Flag, which determines whether algo param shall be visible and modifiable or not (it cannot be changed by user: no roll-downs, edits or checkboxes).</param>
        /// <param name="description">Description of the parameter (it explains why the parameter is important and how value can affect the algo behavior).</param>
        /// <param name="Others">List of additional parameters.</param>
        public AlgoParam(string name, DataDomain dataDomain, bool enabled, string description, params XmlElement[] Others)
            : this(name, false, dataDomain, enabled, description, Others)
        {
        }

        /// <summary>
        /// Constructor. Initializes parameter with suggested params.
        /// </summary>
        /// <param name="name">Name of parameter.</param>
        /// <param name="modifiable">Will be this parameter directly manipulated by user.</param>
        /// <param name="dataDomain">Domain containing data of parameter.</param>
        /// <param name="enabled">Flag, which determines whether algo param shall be visible and modifiable or not (it cannot be changed by user: no roll-downs, edits or checkboxes).</param>
        /// <param name="description">Description of the parameter (it explains why the parameter is important and how value can affect the algo behavior).</param>
        public AlgoParam(string name, bool modifiable, DataDomain dataDomain, bool enabled, string description)
            : this(name, modifiable, dataDomain, enabled, description, null)
        { }

        /// <summary>
        /// Constructor. Initializes parameter with suggested params.
        /// </summary>
        /// <param name="name">Name of parameter.</param>
        /// <param name="modifiable">Will this parameter be directly manipulated by user.</param>
        /// <param name="dataDomain">Domain containing data of parameter.</param>
        /// <param name="enabled">Flag, which determines whether algo param shall be visible and modifiable or not (it cannot be changed by user: no roll-downs, edits or checkboxes).</param>
        /// <param name="description">Description of the parameter (it explains why the parameter is important and how value can affect the algo behavior).</param>
        /// <param name="Others">List of additional parameters.</param>
        public AlgoParam(string name, bool modifiable, DataDomain dataDomain, bool enabled, string description, params XmlElement[] Others)
        {
            if (dataDomain == null)
                throw new ArgumentNullException("dataDomain");

            Strings.CheckStringArgNotEmpty(name, "name");
            m_Name = name;
            m_Modifiable = modifiable;
            // Works on a copy of the domain, because renaming the default below must not change
            // the caller's domain.
            m_DataDomain = dataDomain.Clone();
            m_DataDomain.m_Default.Name = name;

            m_Enabled = enabled;
            m_Description = description;
            this.Others = Others;
        }

        /// <summary>
        /// Name of parameter. Custom parameter can be removed from container with help
        /// of name and user can verify whether current parameter exists.
        /// </summary>
        public virtual string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// Flag, which defines whether parameter shall be or shall not be modifiable
        /// by customer.
        /// </summary>
        public virtual bool Modifiable
        {
            get { return m_Modifiable; }
        }

        /// <summary>
        /// Data domain of parameter. Contains specification of allowed values for
        /// parameter.
        /// </summary>
        public virtual DataDomain DataDomain
        {
            get { return m_DataDomain; }
        }

        /// <summary>
        /// Text description of parameter.
        /// </summary>
        public virtual string Description
        {
            get { return m_Description; }
        }

        /// <summary>
        /// Flag, which determines whether algo param is visible and manipulable by user or not.
        /// </summary>
        public virtual bool Enabled
        {
            get { return m_Enabled; }
        }

        /// <summary>
        /// Creates a copy of the current object.
        /// </summary>
        /// <returns>New instance with all fields copied from the original object.</returns>
        public virtual AlgoParam Clone()
        {
            // The constructor clones the domain again; Others gets a shallow array copy, so its
            // XmlElement nodes are shared.
            AlgoParam param = new AlgoParam(Name, Modifiable, this.DataDomain, Enabled, Description, this.Others == null ? null : (XmlElement[]) this.Others.Clone());
            return param;
        }
    }

    internal static class SortedListFactory<T>
    {
        internal static SortedList<string, T> CreateSortedList()
        {
            // Matches names without regard to case, the same rule AlgoParams uses.
            return new SortedList<string, T>(StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
