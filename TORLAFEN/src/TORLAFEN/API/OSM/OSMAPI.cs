namespace TORLAFEN.API.OSM
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Algo parameter for the ordering interface.
    /// </summary>
    public interface IAlgoParam
    {
        /// <summary>
        /// Parameter name to use on the order.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 32-bit integer value.
        /// </summary>
        int IntValue { get; }

        /// <summary>
        /// 64-bit integer value.
        /// </summary>
        long LongValue { get; }

        /// <summary>
        /// 64-bit floating point value.
        /// </summary>
        double DoubleValue { get; }

        /// <summary>
        /// Boolean value.
        /// </summary>
        bool BoolValue { get; }

        /// <summary>
        /// String value.
        /// </summary>
        string StringValue { get; }

        /// <summary>
        /// DateTime value.
        /// </summary>
        DateTime DateTimeValue { get; }
    }

    /// <summary>
    /// A second IAlgoParams, over AlgoParam, lives in TORLAFEN.API.OSM.Info; code in that namespace
    /// resolves the bare name to that one.
    /// </summary>
    public interface IAlgoParams : IEnumerable<IAlgoParam>
    {
        /// <summary>
        /// Keyed by IAlgoParam.Name.
        /// </summary>
        IAlgoParam this[string paramName] { get; }
    }
}
