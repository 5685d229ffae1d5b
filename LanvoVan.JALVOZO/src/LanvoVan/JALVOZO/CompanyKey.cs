/*
 * Value key for a company, compared only by its ushort id. m_name takes no part in equality or
 * hashing, and the key converts implicitly to that id.
 */
using System;

namespace LanvoVan.JALVOZO
{
    public partial struct CompanyKey : IEquatable<CompanyKey>
    {
        /// <summary>
        /// Left at its default value, so Empty has m_id 0 and any key with id 0 equals it.
        /// </summary>
        public static CompanyKey Empty;
        internal ushort m_id;
        internal string m_name;
        public ushort Id => 
            this.m_id;

        public static implicit operator ushort(CompanyKey key) => 
            key.m_id;

        public override string ToString() => 
            $"{this.Name}";

        public override int GetHashCode() =>
            this.m_id.GetHashCode();

        public static bool operator ==(CompanyKey lhs, CompanyKey rhs) =>
            (lhs.m_id == rhs.m_id);

        public static bool operator !=(CompanyKey lhs, CompanyKey rhs) =>
            (lhs.m_id != rhs.m_id);

        public bool Equals(CompanyKey rhs) =>
            (this.m_id == rhs.m_id);
    }
}
