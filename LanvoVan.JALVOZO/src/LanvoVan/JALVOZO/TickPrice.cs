namespace LanvoVan.JALVOZO {
    using System;
    using NativeContracts;

    public struct TickPrice : IComparable<TickPrice> {
        private int numerator;
        private int denominator;

        public int Numerator { get { return this.numerator; } set { this.numerator = value; } }
        public int Denominator { get { return this.denominator; } set { this.denominator = value; } }

        public TickPrice(int numerator, int denominator) {
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public override string ToString() {
            return String.Format("{0} / {1}", Numerator, Denominator);
        }

        /// <summary>
        /// For example, 1/2 against 3/4 gives 1*4 = 4 and 2*3 = 6, so the result is -1.
        /// </summary>
        public int CompareTo(TickPrice rhs) {
            // each side is multiplied with the denominator of the other side so that we are comparing
            // n1/d1 and n2/d2 with n1*d2  and n2*d1
            bool lhsIsGreater = this.Numerator * rhs.Denominator > this.Denominator * rhs.Numerator;
            bool rhsIsGreater = this.Numerator * rhs.Denominator < this.Denominator * rhs.Numerator;

            // Equal values in different terms compare equal: 1/2 and 2/4 give 4 and 4.
            if (!lhsIsGreater && !rhsIsGreater) {
                return 0; // they are equal
            }
            int result = -1; // lhs is less than
            if (lhsIsGreater) {
                result = -result;
            }

            return result;
        }

        /// <summary>
        /// The hash uses the product of the two parts, so 1/2 hashes from 2 and 2/4 from 8.
        /// </summary>
        public override int GetHashCode() {
            int value = this.Denominator * this.Numerator;
            return value.GetHashCode();
        }
    }
}
