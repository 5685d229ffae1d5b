using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    /// <summary>
    /// Represents a collection of base contracts of the same category.
    /// </summary>
    public class ContractGroup: NamedObject
    {
        /// <summary>
        /// The group keeps its base contracts and its tradeable contracts in separate lists.
        /// </summary>
        private readonly BaseContractList _baseContracts = new BaseContractList();
        /// <summary>
        /// Created empty with the group and filled later; the reference never changes.
        /// </summary>
        private readonly ContractList _contracts = new ContractList();

        internal ContractGroup(int id, string name)
            : base(id, name) { }

        /// <summary>
        /// Holds EItem contracts
        /// </summary>
        public ContractList Contracts
        {
            get { return _contracts; }
        }

        /// <summary>
        /// Holds Underlying contracts
        /// </summary>
        public BaseContractList BaseContracts
        {
            get { return _baseContracts; }
        }
    }
}
