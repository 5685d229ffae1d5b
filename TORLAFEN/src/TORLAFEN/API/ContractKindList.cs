/*
 * Keeps a set of contract kinds that can be counted, queried and enumerated across remoting
 * boundaries, since both classes derive from MarshalByRefObject. The read-only base exposes only
 * Count, Has and enumeration, and keeps Add and AddRange internal so only this library fills it.
 * ContractKindList re-exposes those two methods publicly and adds Remove. Enumeration walks the
 * keys of the shared Set through a MarshaledEnumerator.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using System.Runtime.InteropServices;

namespace TORLAFEN.API
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ReadonlyContractKindList : MarshalByRefObject, IEnumerable<Data.ContractKind>
    {
        public int Count
        {
            get { return Set.Count; }
        }
        readonly internal Set<Data.ContractKind> Set = new Set<TORLAFEN.Data.ContractKind>();



        #region IEnumerable<Data.ContractKind> Members
        public IEnumerator<Data.ContractKind> GetEnumerator()
        {
            return new MarshaledEnumerator<Data.ContractKind>(Set.Keys.GetEnumerator());
        }
        #endregion
        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new MarshaledEnumerator<Data.ContractKind>(Set.Keys.GetEnumerator());
        }
        #endregion


        internal void AddRange(IEnumerable<Data.ContractKind> contractKinds)
        {
            foreach (Data.ContractKind contractKind in contractKinds)
                this.Add(contractKind);
        }



        internal void Add(Data.ContractKind contractKind)
        {
            // Each kind is stored as both key and value, and enumeration reads only the keys.
            this.Set[contractKind] = contractKind;
        }
        /// <summary>
        /// A kind is present when IndexOfKey returns a non-negative index.
        /// </summary>
        public bool Has(Data.ContractKind contractKind) { return Set.IndexOfKey(contractKind) > -1; }
    }
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ContractKindList : ReadonlyContractKindList
    {
        /// <summary>
        /// The `new` modifier hides the internal base method, so only callers holding a
        /// ContractKindList can add kinds; a ReadonlyContractKindList reference still cannot.
        /// </summary>
        new public void AddRange(IEnumerable<Data.ContractKind> contractKinds)
        {
            base.AddRange(contractKinds);
        }
        new public void Add(Data.ContractKind contractKind)
        {
            base.Add(contractKind);
        }
        public void Remove(Data.ContractKind contractKind) { Set.Remove(contractKind); }
    }
}
