/*
 * Wraps the contract months of one base contract into API objects, keyed by ID. The
 * ProductCalendar builds one ContractMonth per data record. It stores them in its dictionary and
 * keeps the original record list as Source.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API {
    public class ContractMonth : IDObject<int> {
        internal ContractMonth(BaseContract baseContract, TORLAFEN.Data.ContractMonth contractMonth)
            : base(contractMonth.ID) {
            BaseContract = baseContract;
            // Only the date is kept; any time of day in the data record is dropped.
            ExpirationDate = contractMonth.ExpirationDate.Date;
            ExpirationMonth = contractMonth.ExpirationMonth;
        }

        #region Properties

        public BaseContract BaseContract {
            get { return _baseContract; }
            private set { _baseContract = value; }
        }

        public DateTime ExpirationDate {
            get { return _expDate; }
            private set { _expDate = value; }
        }

        public int ExpirationMonth {
            get { return _expMonth; }
            private set { _expMonth = value; }
        }

        /// <summary>
        /// The symbol is derived from ExpirationMonth alone, through Contract.GetMonthYear.
        /// </summary>
        public string Symbol { get { return TORLAFEN.Data.Contract.GetMonthYear(ExpirationMonth); } }

        #endregion

        #region Privates

        private BaseContract _baseContract;
        private DateTime _expDate;
        private int _expMonth;

        #endregion
    }

    public class ProductCalendar : IDList<int, ContractMonth> {
        internal ProductCalendar() {

        }

        internal ProductCalendar(BaseContract baseContract, List<TORLAFEN.Data.ContractMonth> contracts) {
            var dict = new Dictionary<int, ContractMonth>(contracts.Count);
            foreach (var contractMonth in contracts) {
                var rec = new ContractMonth(baseContract, contractMonth);
                // If two records share an ID, the later one replaces the earlier.
                dict[rec.ID] = rec;
            }
            this.Dictionary = new Dictionary<int,ContractMonth>(dict);
            // Source keeps the caller's list as passed, not a copy, including records that were
            // replaced because of a duplicate ID.
            this.Source = contracts;
        }

        internal List<TORLAFEN.Data.ContractMonth> Source { get; private set; }
    }
}
