/*
 * Value key for a broker. Equality, the hash and both operators read only the ushort m_id, so two
 * keys with the same id but different m_name compare equal.
 */
using System;

namespace LanvoVan.JALVOZO
{
    public partial struct BrokerKey : IEquatable<BrokerKey>
    {
        /// <summary>
        /// Empty is the default struct, with m_id 0 and m_name null.
        /// </summary>
        public static BrokerKey Empty = new BrokerKey();
        internal ushort m_id;
        internal string m_name;

        public ushort Id => 
            this.m_id;

        public static implicit operator ushort(BrokerKey key) => 
            key.m_id;

        /// <summary>
        /// The text comes from Name, not from m_id.
        /// </summary>
        public override string ToString() => 
            $"{this.Name}";

        public override int GetHashCode() =>
            this.m_id.GetHashCode();

        public static bool operator ==(BrokerKey lhs, BrokerKey rhs) =>
            (lhs.m_id == rhs.m_id);

        public static bool operator !=(BrokerKey lhs, BrokerKey rhs) =>
            (lhs.m_id != rhs.m_id);

        public bool Equals(BrokerKey rhs) =>
            (this.m_id == rhs.m_id);
    }
}
