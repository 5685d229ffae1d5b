namespace TORLAFEN.API.OSM.Info
{
    using System.Collections;
    using System.Collections.Generic;

    using TORLAFEN.Data;

    public interface IAlgo
    {
        string AlgoName { get; }
        /// <summary>
        /// Resolves to the IAlgoParams declared in this namespace, over AlgoParam, not the
        /// TORLAFEN.API.OSM one over IAlgoParam.
        /// </summary>
        IAlgoParams Params { get; }
        IEnumerable<OrderType> OrderTypes { get; }
        IEnumerable<OrderFlags> OrderFlags { get; }
        System.Xml.XmlElement[] OtherDetails { get; }

        void ValidateRootOrder(API.Order rootOrder);  // check throws - necessary calls before sending order
        void ValidateRootDraft(OrderDraft draft); // check throws - necessary calls before sending order
    }

    public interface IAlgoList
    {
        IAlgo this[string algoName] { get; }
        IEnumerable<IAlgo> Items { get; }

        void ValidateRootOrder(API.Order rootOrder);  // check throws - necessaty calls before sending order
        void ValidateRootDraft(OrderDraft draft); // check throws - necessary calls before sending order
    }

    /// <summary>
    /// Shares its name with TORLAFEN.API.OSM.IAlgoParams; a file with usings for both namespaces
    /// finds the bare name ambiguous.
    /// </summary>
    public interface IAlgoParams : IEnumerable<AlgoParam>
    {
        AlgoParam this[string name] { get; }
    }
}
