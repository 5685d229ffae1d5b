/*
 * Records one command sent against an order. It keeps the command type and state, when it was sent
 * and resolved, and the order IDs used by the provider and the exchange, all as tagged fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OrderCommand : OrderChild
    {

        [Tag(3)]
        public DateTime Timestamp;
        [Tag(4)]
        public CommandType Type;
        [Tag(5)]
        public CommandState State;
        [Tag(6)]
        public string ResultComments;
        [Tag(7)]
        public DateTime ResultTimestamp;
        [Tag(8)]
        public string ClOrdID;
        [Tag(9)]
        public string ExchangeOrderID;
        [Tag(10)]
        public int ExecutionProviderID;
        [Tag(11)]
        public int SoftwareID;
        [Tag(12)]
        public string AppSoftware;
        [Tag(13)]
        public string ProviderOrderID;
        [Tag(14)]
        public string ProviderClOrdID;
        [Tag(15)]
        public int SenderUserID;
        [Tag(100)]
        public string Strategy;

        public OrderCommand() { }

        /// <summary>
        /// Fields are copied by value, and string fields share the same immutable instances.
        /// </summary>
        public OrderCommand Clone()
        {
            return (OrderCommand)MemberwiseClone();
        }
    }
}
