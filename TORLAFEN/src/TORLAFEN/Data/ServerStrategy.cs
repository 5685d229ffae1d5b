/*
 * Defines a server strategy, its child records, and a parameter tree whose values are stored as
 * strings next to a type tag. Children point to their strategy through StrategyID, and a strategy
 * points to its user through UserID. Parameters are built with Create, which picks a type from the
 * generic argument and formats the value. UnformatValue turns the string back using the same type,
 * so FormatValue and UnformatValue must stay in step for every type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Base for records owned by one strategy; ParentKey returns StrategyID so each child groups
    /// under its strategy.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ServerStrategyChild : IDChildEntity
    {
        [Tag(2)]
        public int StrategyID;

        public override int ParentKey
        {
            get { return StrategyID; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyLink : ServerStrategyChild
    {
        [Tag(11)]
        public int OrderID;

        [Tag(12)]
        public bool RootOrder;

        [Tag(13)]
        public string OrderName;

        [Tag(14)]
        public bool Invisible;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyStateVar : ServerStrategyChild
    {
        [Tag(11)]
        public string Name;

        [Tag(12)]
        public ServerStrategyParamType Type;

        [Tag(13)]
        public string Value;
    }

    /// <summary>
    /// Its parent key is the owning user's ID, not a strategy.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategy : IDChildEntity
    {
        [Tag(11)]
        public string Type;

        [Tag(13)]
        public ServerStrategyState State;

        [Tag(14)]
        public int UserID;

        public override int ParentKey
        {
            get { return UserID; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyParam
    {
        [Tag(11)]
        public string Name;

        [Tag(12)]
        public ServerStrategyParamType Type;

        [Tag(13)]
        public string Value;

        /// <summary>
        /// A non-null list, even an empty one, makes the parameter a container.
        /// </summary>
        [Tag(14)]
        public List<ServerStrategyParam> Children;

        public bool IsContainer { get { return Children != null; } }

        public int ID;

        public string FullName 
        { 
            get 
            { 
                // Walks up the parents, e.g. root "Risk" with child "Stop" gives "Risk.Stop";
                // without a Parent it is just Name.
                return (Parent != null) ? string.Format("{0}.{1}", Parent.FullName, Name) : Name;
            }
        }

        public ServerStrategyParam Parent;

        public static ServerStrategyParam Create<T>(string name, T value)
        {
            // The type comes from T, not from the runtime value, so Create<object>("x", 5) yields
            // a Container with a null Value.
            var paramType = GetParamType(typeof(T));
            return new ServerStrategyParam { Name = name, Type = paramType, Value = FormatValue(paramType, value) };
        }

        public override string ToString()
        {
            // Passing no enum type shows an Enum value as its stored name string.
            var v = UnformatValue(null);
            return string.Format("{0}: {1}={2}", Type, FullName ?? "NULL", v != null ? v.ToString() : "NULL");
        }

        public object UnformatValue(Type enumType)
        {
            return UnformatValue(Type, Value, enumType);
        }

        public static string FormatValue(ServerStrategyParamType type, object value)
        {
            // Containers and null values store null, which UnformatValue also maps back to null.
            if (type == ServerStrategyParamType.Container || value == null)
                return null;

            switch (type)
            {
                case ServerStrategyParamType.Integer:
                case ServerStrategyParamType.Long:
                case ServerStrategyParamType.Bool:
                case ServerStrategyParamType.String:
                case ServerStrategyParamType.Enum:
                    // An Enum stores its name, or its number when the value has no name;
                    // Enum.Parse accepts either.
                    return value.ToString();

                case ServerStrategyParamType.Double:
                    // Round-trip format, so a value needing more than 15 significant digits parses
                    // back exactly. The current culture stays, as values stored earlier used it.
                    return ((double) value).ToString("R");

                case ServerStrategyParamType.DateTime:
                    // Stored as the tick count, so the Kind is dropped: reading it back gives the
                    // same ticks with an Unspecified kind.
                    return ((DateTime) value).Ticks.ToString();

                default:
                    throw new ArgumentOutOfRangeException("type", "Invalid param type.");
            }
        }

        public static object UnformatValue(ServerStrategyParamType type, string value, Type enumType)
        {
            // Mirrors FormatValue; the parse calls throw on text that does not fit the type.
            if (type == ServerStrategyParamType.Container || value == null)
                return null;

            switch (type)
            {
                case ServerStrategyParamType.Integer:
                    return int.Parse(value);

                case ServerStrategyParamType.Long:
                    return long.Parse(value);

                case ServerStrategyParamType.Double:
                    // Parses with the current culture like the format side, so text written under
                    // one culture can fail under a culture with another decimal separator.
                    return double.Parse(value);

                case ServerStrategyParamType.Bool:
                    return bool.Parse(value);

                case ServerStrategyParamType.String:
                    return value;

                case ServerStrategyParamType.Enum:
                    // Without an enum type the name string comes back unchanged.
                    return enumType != null ? Enum.Parse(enumType, value) : (object)value;

                case ServerStrategyParamType.DateTime:
                    return new DateTime(long.Parse(value));

                default:
                    throw new ArgumentOutOfRangeException("type", "Invalid param type.");
            }
        }

        public static Type GetValueType(ServerStrategyParamType type)
        {
            switch (type)
            {
                case ServerStrategyParamType.Integer:
                    return typeof (int);

                case ServerStrategyParamType.Long:
                    return typeof(long);

                case ServerStrategyParamType.Double:
                    return typeof (double);
               
                case ServerStrategyParamType.Bool:
                    return typeof (bool);
               
                case ServerStrategyParamType.String:
                case ServerStrategyParamType.Enum:
                    // Enum values are stored as names, so their value type is string.
                    return typeof (string);

                case ServerStrategyParamType.DateTime:
                    return typeof (DateTime);
                // Container has no value type; it leaves the switch and reaches the throw below,
                // as unknown types do.
                case ServerStrategyParamType.Container:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type", "Invalid param type.");
            }

            throw new ArgumentOutOfRangeException("type", "Invalid param type.");
        }

        public static ServerStrategyParamType GetParamType(Type type)
        {
            // Checked first, so any enum maps to Enum whatever its underlying type.
            if (type.IsEnum)
                return ServerStrategyParamType.Enum;

            if (type == typeof(int))
                return ServerStrategyParamType.Integer;

            if (type == typeof(long))
                return ServerStrategyParamType.Long;
      
            if (type == typeof(double))
                return ServerStrategyParamType.Double;
           
            if (type == typeof(bool))
                return ServerStrategyParamType.Bool; 
           
            if (type == typeof(string))
                return ServerStrategyParamType.String;

            if (type == typeof(DateTime))
                return ServerStrategyParamType.DateTime;

            // Reached only by types not matched above; string is a class but was caught earlier,
            // so other classes and interfaces become containers.
            if (type.IsClass || type.IsInterface)
                return ServerStrategyParamType.Container; // Not valid value for params but act as container.

            // Other value types, such as float, decimal or a custom struct, are refused.
            throw new ArgumentException("Invalid type.");
        }
    }

    /// <summary>
    /// A strategy's parameter list, tied to the strategy through the inherited StrategyID.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServerStrategyParams : ServerStrategyChild
    {
        [Tag(11)]
        public string StrategyType;

        [Tag(12)]
        public List<ServerStrategyParam> List;
    }
}
