/*
 * Collections for the margin calculator's hypothetical input: a plain list of orders, and a
 * position list keyed by contract so that each contract has at most one position.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API.MarginCalculator {
    /// <summary>
    /// Hypo Order List
    /// </summary>
    public class HypoOrderList : BasicList<HypoOrder> {
        public void Add(HypoOrder item) {
            base.Add(item);
        }
    }

    /// <summary>
    /// Hypo Position List 
    /// </summary>
    public class HypoPositionList : MarshalByRefObject, IEnumerable<HypoPosition> {
        /// <summary>
        /// Keyed by Contract; Add overwrites, so adding a second position for the same contract
        /// replaces the first.
        /// </summary>
        internal readonly Dictionary<Contract, HypoPosition> List = new Dictionary<Contract, HypoPosition>();

        public int Count {
            get { return List.Count; }
        }

        public IEnumerator<HypoPosition> GetEnumerator() {
            return (IEnumerator<HypoPosition>)List.Values.GetEnumerator();
        }


        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return (System.Collections.IEnumerator)List.Values.GetEnumerator();
        }

        #endregion

        public void Add(HypoPosition hypoPos) {
            List[hypoPos.Contract] = hypoPos;
        }
    }
}
