/*
 * Describes a trading algorithm: its name, the order types and order flags it accepts, its named
 * parameters with their data domains, and free-form XML details. It can check a root order or
 * draft against that description. Serialize copies the state into an OsmAlgoInfo, and Deserialize
 * rebuilds it from one. An Algo made with the internal constructor has no parameter collection
 * until Deserialize runs. Serialize, Clone and ValidateData all depend on that collection being
 * present. The nested AlgoParams keeps parameters in a sorted list keyed by name, so adding a name
 * that is already there replaces the old entry.
 */
using System;
using TORLAFEN.Data;
using System.Collections;
using System.Collections.Generic;
using CM = System.Configuration;
using System.Xml;

namespace TORLAFEN.API.OSM.Info
{
    public class Algo : IAlgo
    {
        /// <summary>
        /// Builds the transfer form field by field, with one OsmAlgoInfo.Param per parameter in the
        /// collection's key order. The parameter collection must already be set; on an Algo still
        /// uninitialised, the foreach over a null collection throws NullReferenceException.
        /// </summary>
        internal OsmAlgoInfo Serialize()
        {
            OsmAlgoInfo info = new OsmAlgoInfo(AlgoName);
            info.OtherDetails = OtherDetails;
            info.OrderTypes.AddRange(OrderTypes);
            info.OrderFlags.AddRange(OrderFlags);
            foreach (AlgoParam param in m_AlgoParams)
                info.AddParam(new OsmAlgoInfo.Param(param.Name, param.Modifiable, param.DataDomain.Units,
                    param.DataDomain.DataType, param.DataDomain.Default.StringValue, param.DataDomain.m_Values, 
                    param.Enabled, param.Description, param.Others));

            return info;
        }

        /// <summary>
        /// Overwrites every piece of state from the transfer form. A fresh AlgoParams is created,
        /// so parameters from before are dropped rather than merged. A repeated parameter name in
        /// algoInfo.Params keeps only the last one.
        /// </summary>
        internal void Deserialize(OsmAlgoInfo algoInfo)
        {
            if (algoInfo == null) throw new ArgumentNullException("algoInfo");
            m_AlgoName = algoInfo.Name;
            m_OtherDetails = algoInfo.OtherDetails;
            SetOrderTypes(algoInfo.OrderTypes);
            SetOrderFlags(algoInfo.OrderFlags);
            m_AlgoParams = new AlgoParams();
            foreach (OsmAlgoInfo.Param param in algoInfo.Params)
            {
                DataDomain dd = new DataDomain(param.Units, param.DataType, param.DomainValues);
                // The domain is built first and its default is set afterwards as a string.
                dd.m_Default.StringValue = param.DefaultValue;
                m_AlgoParams.AddParam(new AlgoParam(param.Name, param.Modifiable, dd, param.Enabled, 
                    param.Description, param.Others));
            }
        }

        internal string m_AlgoName = string.Empty;
        internal AlgoParams m_AlgoParams = null;
        internal List<OrderType> m_OrderTypes = new List<OrderType>();
        internal List<OrderFlags> m_OrderFlags = new List<OrderFlags>();
        private XmlElement[] m_OtherDetails = null;

        internal Algo() { }

        public Algo(string algoName, AlgoParams algoParams, params XmlElement[] otherDetails)
        {
            Strings.CheckStringArgNotEmpty(algoName, "algoName");
            if (algoParams == null) throw new ArgumentNullException("algoParams");
            m_AlgoName = algoName;
            // The collection is cloned so that later edits to the caller's AlgoParams do not reach
            // this Algo. The otherDetails array is stored as given.
            m_AlgoParams = algoParams.Clone();
            m_OtherDetails = otherDetails;
        }

        public void SetOrderTypes(IEnumerable<OrderType> types)
        {
            if (types == null) throw new ArgumentNullException("types"); 
            // Clear followed by AddRange replaces the list instead of appending to it, and no
            // duplicate check is made.
            m_OrderTypes.Clear();
            m_OrderTypes.AddRange(types);
        }

        public void SetOrderFlags(IEnumerable<OrderFlags> flags)
        {
            if (flags == null) throw new ArgumentNullException("flags");
            m_OrderFlags.Clear();
            m_OrderFlags.AddRange(flags);
        }

        #region IAlgo Members
        /// <summary> Name of algo </summary>
        public string AlgoName
        {
            get { return m_AlgoName; }
        }

        /// <summary> Collection of algo params indexed by their names </summary>
        public IAlgoParams Params
        {
            get { return m_AlgoParams; }
        }

        public XmlElement[] OtherDetails
        {
            get { return m_OtherDetails; }
        }

        /// <summary> Performs deep copy of this object </summary>
        public Algo Clone()
        {
            // Going through the public constructor re-validates the name and clones the parameter
            // collection. It throws ArgumentNullException if the parameters were never set. The
            // OtherDetails array reference is passed on unchanged.
            Algo algo = new Algo(m_AlgoName, m_AlgoParams, m_OtherDetails);
            algo.SetOrderTypes(OrderTypes);
            algo.SetOrderFlags(OrderFlags);
            return algo;
        }

        /// <summary>
        /// The iterator hands out the items without exposing the List itself, so callers cannot
        /// cast the result and change it.
        /// </summary>
        public IEnumerable<OrderType> OrderTypes
        {
            get { foreach (OrderType orderType in m_OrderTypes) yield return orderType; }
        }

        public IEnumerable<OrderFlags> OrderFlags
        {
            get { foreach (OrderFlags orderFlags in m_OrderFlags) yield return orderFlags; }
        }

        public void ValidateRootOrder(Order rootOrder)
        {
            if (rootOrder == null) throw new ArgumentNullException("rootOrder");
            // The order's ExtData must be a RootOrder; any other type, or null, is rejected before
            // ValidateData runs.
            RootOrder data = rootOrder.ExtData as RootOrder;
            if (data == null) throw new Exception("Order extended data is not OSM root order");
            ValidateData(data, rootOrder.Type, rootOrder.Flags);
        }

        public void ValidateRootDraft(OrderDraft draft)
        {
            if (draft == null) throw new ArgumentNullException("draft");
            RootOrder data = draft.ExtData as RootOrder;
            if (data == null) throw new Exception("Order extended data is not OSM root order");
            ValidateData(data, draft.Type, draft.Flags);
        }
        #endregion

        /// <summary>
        /// Checks run in a fixed order: order type, then flags, then algo name, then each declared
        /// parameter. The first failure throws.
        /// </summary>
        internal void ValidateData(RootOrder data, OrderType orderType, OrderFlags orderFlags)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (!m_OrderTypes.Contains(orderType))
                throw new Exception(string.Format("Order type {0} not supported", orderType));
            // Flags are matched as a whole value against the allowed entries. For example, if the
            // only allowed entry combines two flags, an order carrying just one of them is
            // rejected.
            if (!m_OrderFlags.Contains(orderFlags))
                throw new Exception(string.Format("Order flags {0} not supported", orderFlags));
            // The name comparison ignores case, so "vwap" in the order matches an algo named
            // "VWAP".
            if (data.AlgoName.ToUpperInvariant() != AlgoName.ToUpperInvariant()) 
                throw new Exception(string.Format("Invalid algo name \"{0}\"", data.AlgoName));

            // Only parameters this algo declares are checked; extra parameters in the order are
            // not looked at. A null lookup result counts as a missing parameter. The parameter's
            // DataDomain then validates the supplied value.
            foreach (AlgoParam algoParamInfo in m_AlgoParams)
            {
                IAlgoParam algoParam = data.AlgoParams[algoParamInfo.Name];
                if (algoParam == null)
                    throw new Exception(string.Format("Algo param \"{0}\" not specified", algoParamInfo.Name));
                algoParamInfo.DataDomain.ValidateParam(algoParam);
            }
        }

        #region Nested type: AlgoParams
        public class AlgoParams : IAlgoParams
        {
            #region Public Interface
            public void AddParam(string name, DataDomain dataDomain, bool enabled, string description, XmlElement[] Others)
            {
                // This overload uses the AlgoParam constructor that takes no modifiable flag.
                AddParam(new AlgoParam(name, dataDomain, enabled, description, Others)); 
            }

            public void AddParam(AlgoParam param)
            {
                if (param == null) throw new ArgumentNullException("param");
                // Assigning through the indexer inserts or overwrites, so a second parameter with
                // the same name replaces the first.
                m_Params[param.Name] = param; 
            }

            public void AddParams(params AlgoParam[] algoParams)
            {
                foreach (AlgoParam param in algoParams) AddParam(param); 
            }

            public void Clear()
            {
                m_Params.Clear();
            }
            
            public void Remove(string name)
            {
                // SortedList.Remove does nothing when the name is absent.
                m_Params.Remove(name);
            }

            public AlgoParam this[string name]
            {
                // Unlike AlgoList's indexer, this one uses the SortedList indexer, which throws
                // KeyNotFoundException for an unknown name instead of returning null.
                get { return m_Params[name]; }
            }
            #endregion

            #region ICloneable<AlgoParams> Members

            public AlgoParams Clone()
            {
                AlgoParams algoParams = new AlgoParams();
                // Each parameter is rebuilt into a new AlgoParam, with the same DataDomain and
                // Others references passed to it.
                foreach (AlgoParam param in m_Params.Values)
                    algoParams.AddParam(new AlgoParam(param.Name, param.Modifiable, param.DataDomain, param.Enabled, param.Description, param.Others));                
                return algoParams;
            }

            #endregion

            #region IEnumerable<AlgoParam> Members

            public IEnumerator<AlgoParam> GetEnumerator()
            {
                return m_Params.Values.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return m_Params.Values.GetEnumerator();
            }

            #endregion

            #region Protected/Internal Members
            /// <summary>
            /// The sort order and key comparison come from SortedListFactory, and enumeration
            /// follows that key order.
            /// </summary>
            internal SortedList<string, AlgoParam> m_Params = SortedListFactory<AlgoParam>.CreateSortedList();
            #endregion


        }
        #endregion
    }
} 
