/*
 * Identity made of member, group and trader names. Each part must be non-empty and is stored
 * upper-cased, so the inputs "abc" and "ABC" produce equal objects. The typed Equals, the object
 * override, GetHashCode and both operators all compare the three stored strings by value. ToString
 * joins the parts.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    internal class MemberGroupTrader : IEquatable<MemberGroupTrader>
    {
        private string m_Member;
        private string m_Group;
        private string m_Trader;

        private static void checkString(string strToCheck, string name)
        {
            if (string.IsNullOrEmpty(strToCheck))
            {
                throw new ArgumentException("Parameter must not be null or empty.", name);
            }
        }

        /// <summary>
        /// Checks member, then group, then trader, so when several arguments are empty the
        /// exception names the first of them; no field is set unless all three pass.
        /// </summary>
        public MemberGroupTrader(string member, string group, string trader)
        {
            string str2;
            string str3;
            string str = "member";
            if (string.IsNullOrEmpty(member))
            {
                throw new ArgumentException("Parameter must not be null or empty.", str);
            }
            str2 = "group";
            if (string.IsNullOrEmpty(group))
            {
                throw new ArgumentException("Parameter must not be null or empty.", str2);
            }
            str3 = "trader";
            if (string.IsNullOrEmpty(trader))
            {
                throw new ArgumentException("Parameter must not be null or empty.", str3);
            }
            // Upper-casing uses the invariant culture, so the stored value does not depend on the
            // machine's culture.
            this.m_Member = member.ToUpperInvariant();
            this.m_Group = group.ToUpperInvariant();
            this.m_Trader = trader.ToUpperInvariant();
        }

        public string Member =>
            this.m_Member;

        public string Group =>
            this.m_Group;

        public string Trader =>
            this.m_Trader;

        public override string ToString()
        {
            string trader = this.m_Trader;
            string group = this.m_Group;
            string member = this.m_Member;
            // Joins the parts with no separator in member, group, trader order; "M1", "G2", "T3"
            // gives "M1G2T3", so different triples can print the same text.
            return $"{member}{group}{trader}";
        }

        /// <summary>
        /// XOR does not depend on order, so swapping values between fields keeps the hash; equal
        /// objects still hash alike because Equals compares these same strings.
        /// </summary>
        public override int GetHashCode() => 
            (this.m_Member.GetHashCode() ^ (this.m_Trader.GetHashCode() ^ this.m_Group.GetHashCode()));

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object other)
        {
            // A non-MemberGroupTrader argument becomes null through the as cast, and the typed
            // Equals returns false for null.
            MemberGroupTrader trader = other as MemberGroupTrader;
            return this.Equals(trader);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(MemberGroupTrader other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // string.Equals here is an ordinal comparison of the already upper-cased parts.
            return ((this.m_Member.Equals(other.m_Member) && this.m_Group.Equals(other.m_Group)) && this.m_Trader.Equals(other.m_Trader));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(MemberGroupTrader lhs, MemberGroupTrader rhs)
        {
            // The same reference, including both sides null, counts as equal.
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }
            // When lhs is null and rhs is not, the result is rhs.Equals(null), which is false;
            // otherwise lhs.Equals does the value check.
            bool flag = ReferenceEquals(lhs, null) ? rhs.Equals(lhs) : lhs.Equals(rhs);
            return (Convert.ToByte(flag) == 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(MemberGroupTrader lhs, MemberGroupTrader rhs)
        {
            // Mirrors ==: the same reference gives false, otherwise the result is the negated
            // value equality, with null handled as in ==.
            if (!ReferenceEquals(lhs, rhs))
            {
                bool flag = ReferenceEquals(lhs, null) ? rhs.Equals(lhs) : lhs.Equals(rhs);
                if (!(Convert.ToByte(flag) == 0))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}
