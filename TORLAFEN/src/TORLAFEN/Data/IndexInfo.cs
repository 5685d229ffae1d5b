/*
 * Bundles contract IDs, full Contract records and BaseContract records into one serialized
 * message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class IndexInfo
    {
        [Tag(1)]
        public List<int> ContractIDs;

        [Tag(2)]
        public List<Contract> Contracts;

        [Tag(3)]
        public List<BaseContract> BaseContracts;
    }
}
