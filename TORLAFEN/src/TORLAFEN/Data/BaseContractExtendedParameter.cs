/*
 * Name/value pair attached to a base contract: ParentKey returns BaseContractID, and BaseContract
 * keeps these records in its ExtParams list. The string constants are fixed parameter texts, and
 * FxMetal's stored text is "Metal".
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoSharp.Core;
using System.Xml.XPath;

namespace TORLAFEN.Data
{
    #region BaseContractExtendedParameter class

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BaseContractExtendedParameter : IDChildEntity
    {
        public const string TASPair = "TASPair";
        public const string Secured = "Secured";
        public const string FxMetal = "Metal";
        public const string Weekly = "Weekly";
        public const string TASInDeltaPrice = "TASInDeltaPrice";

        [Tag(2)]
        public int BaseContractID;

        [Tag(3)]
        public string Name;

        [Tag(4)]
        public string Value;

        public override int ParentKey
        {
            get { return BaseContractID; }
        }
    }
    #endregion
}
