/*
 * Holds the available algorithms keyed by name and routes validation of a root order or draft to
 * the algorithm named in its extended data. Adding an algorithm with a name already present
 * replaces the earlier one. Serialize and Deserialize convert the whole set to and from
 * OsmAlgoInfoList, one Algo at a time.
 */
using System;
using TORLAFEN.Data;
using System.Collections;
using System.Collections.Generic;
using CM = System.Configuration;

namespace TORLAFEN.API.OSM.Info
{
    public class AlgoList : IAlgoList
    {
        public void AddAlgo(Algo algo)
        {
            if (algo == null) throw new ArgumentNullException("algo");
            // The key is the algo's own name, so two algos with the same name cannot coexist; the
            // later one wins.
            m_List[algo.AlgoName] = algo;
        }

        public void Clear()
        {
            m_List.Clear();
        }

        public void Remove(string algoName)
        {
            m_List.Remove(algoName);
        }

        public IAlgo this[string algoName]
        {
            get
            {
                Algo algo;
                // TryGetValue makes a lookup of an unknown name return null instead of throwing;
                // the validation methods rely on this.
                return m_List.TryGetValue(algoName, out algo) ? algo : null;
            }
        }

        public AlgoList Clone()
        {
            AlgoList list = new AlgoList();
            // Each algo is cloned through Algo.Clone, so the new list does not share Algo
            // instances with this one.
            foreach (Algo algo in m_List.Values) list.AddAlgo(algo.Clone());
            return list;
        }

        internal OsmAlgoInfoList Serialize()
        {
            OsmAlgoInfoList info = new OsmAlgoInfoList();
            foreach (Algo algo in m_List.Values) info.AddAlgo(algo.Serialize());
            return info;
        }

        internal void Deserialize(OsmAlgoInfoList algoList)
        {
            if (algoList == null) throw new ArgumentNullException("algoList");
            // A fresh list replaces the old one, so algos present before are discarded rather than
            // merged.
            m_List = SortedListFactory<Algo>.CreateSortedList();
            foreach (OsmAlgoInfo algoInfo in algoList.List)
            {
                Algo algo = new Algo();
                algo.Deserialize(algoInfo);
                AddAlgo(algo);
            }
        }

        public void ValidateRootOrder(Order rootOrder)
        {
            if (rootOrder == null) throw new ArgumentNullException("rootOrder");
            RootOrder data = rootOrder.ExtData as RootOrder;
            if (data == null) throw new Exception("Order extended data is not OSM root order");
            // The lookup uses the list's key comparer. Algo.ValidateRootOrder then checks the
            // order type, flags, name and parameters again.
            IAlgo algo = this[data.AlgoName];
            if (algo == null) throw new Exception(string.Format("Invalid algo name \"{0}\"", data.AlgoName));
            algo.ValidateRootOrder(rootOrder);
        }

        public void ValidateRootDraft(OrderDraft draft)
        {
            if (draft == null) throw new ArgumentNullException("draft");
            RootOrder data = draft.ExtData as RootOrder;
            if (data == null) throw new Exception("Order extended data is not OSM root order");
            IAlgo algo = this[data.AlgoName];
            // Same routing as ValidateRootOrder, using the draft's type and flags.
            if (algo == null) throw new Exception(string.Format("Invalid algo name \"{0}\"", data.AlgoName));
            algo.ValidateRootDraft(draft);
        }

        #region IAlgoList Members
        public IEnumerable<IAlgo> Items
        {
            get { foreach (IAlgo algo in m_List.Values) yield return algo; }
        }
        #endregion

        internal SortedList<string, Algo> m_List = SortedListFactory<Algo>.CreateSortedList();
    }
} 
