/*
 * Builds, checks and converts a user-defined multi-leg compound. Legs come from AddLeg, from
 * server data resolved through the contract list, or from a comma-separated template parsed by
 * Create; ToString writes that same template, so Create and ToString round-trip. Verify checks the
 * leg set by asset class, ToContract folds the legs into a synthetic Contract with a combined
 * size, tick and expiry, and Serialize turns them into wire data with leg numbers. Legs is the
 * shared state, and ToContract and the forex check read the first leg, so they need a non-empty
 * list.
 */
using System;
using System.ComponentModel;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CustomCompound: IDObject
    {
        /// <summary>
        /// Represents a character used to separate template legs used for identification purpose only.
        /// </summary>
        private const char TemplateLegSeparator = ',';
        public readonly TORLAFEN.Data.CompoundType CompoundType;
        /// <summary>
        /// Leg order matters: VerifyEquity expects underlying legs before option legs, and
        /// Serialize numbers legs by their position.
        /// </summary>
        public readonly CustomCompoundLegList Legs = new CustomCompoundLegList();
        private readonly Core _core;

        /// <summary>
        /// A compound built here gets ID 0; only the data-based constructor takes a real ID.
        /// </summary>
        internal CustomCompound(Core core, TORLAFEN.Data.CompoundType compoundType)
            : base(0)

        {
            _core = core;
            CompoundType = compoundType;
        }

        internal CustomCompound(Core core, TORLAFEN.Data.Compound data, ContractList contracts)
            : base(data.ID)
        {
            _core = core;
            CompoundType = data.CompoundType;
            // Each leg's contract is looked up by ID through GetContract, which tries the non-pit
            // contract first and then the pit one; an unknown ID leaves that leg with a null
            // contract, and null leg data leaves Legs empty.
            if (data.Legs != null)
                Legs.AddRange(data.Legs.ConvertAll(l => new CustomCompoundLeg(contracts.GetContract(l.ContractID), l.Side, l.Quantity)));
        }

        /// <summary>
        /// First and Last read the two ends of Legs and so need at least one leg; with one leg they
        /// are the same contract.
        /// </summary>
        private Contract First
        {
            get { return Legs[0].Contract; }
        }

        private Contract Last
        {
            get { return Legs[Legs.Count - 1].Contract; }
        }

        /// <summary>
        /// Rejects a null contract, the None side and a non-positive quantity; the leg constructor
        /// then signs the quantity from the side, so callers pass it positive.
        /// </summary>
        public void AddLeg(Contract contract, OrderSide side, int qty)
        {
            if (contract == null)
                throw new ArgumentNullException("contract");
            if (side == OrderSide.None)
                throw new ArgumentOutOfRangeException("side");
            if (qty <= 0)
                throw new ArgumentOutOfRangeException("qty");
            var leg = new CustomCompoundLeg(contract, side, qty);
            Legs.Add(leg);
        }

        /// <summary>
        /// Checks an equity or equity-option compound: each supported type fixes the leg count and
        /// how many leading legs are underlying (non-option) legs, the remaining legs must be
        /// options on one parent, and for types other than Butterfly and Condor all legs must trade
        /// the same size in 100-share units.
        /// </summary>
        private CustomCompoundError VerifyEquity()
        {
            //equity does not have compounds by default - we just check for couple of sanity cases here
            int expectedNumLegs = 0, expectedNumLongUnderlyingOrders = 0;

            bool legsShouldBeSameQty = true;

            int legQty = int.MinValue;
            // Types not listed here leave expectedNumLegs at 0 and are reported as unsupported.
            switch (CompoundType)
            {
                case CompoundType.Spread:
                    expectedNumLegs = 2;
                    break;
                case CompoundType.Straddle:
                    expectedNumLegs = 2;
                    break;
                case CompoundType.Butterfly:
                    expectedNumLegs = 3;
                    legsShouldBeSameQty = false;
                    break;
                case CompoundType.Condor:
                    expectedNumLegs = 4;
                    legsShouldBeSameQty = false;
                    break;
                case CompoundType.Collar:
                    expectedNumLegs = 3;
                    expectedNumLongUnderlyingOrders = 1;
                    break;
                case CompoundType.Combo:
                    expectedNumLegs = 2;
                    break;
                case CompoundType.CoveredOption:
                case CompoundType.ProtectivePut:
                    expectedNumLegs = 2;
                    expectedNumLongUnderlyingOrders = 1;
                    break;
            }
            if (expectedNumLegs == 0)
                return CustomCompoundError.UnsupportedCompoundType;

            //do we have the right number of legs
            if (expectedNumLegs != Legs.Count)
                return CustomCompoundError.IncorrectLegs;

            Contract parentContract = null;
            for (int i = 0; i < expectedNumLongUnderlyingOrders; i++)
            {
                //all Underlying instrument entries should be equity contracts
                if (Legs[i].Contract.IsOption)
                    return CustomCompoundError.IncorrectLegs;

                //all Underlying legs must have same underlying instrument
                if (parentContract == null)
                {
                    parentContract = Legs[i].Contract;
                }
                else
                {
                    //can not have more than one type of underlying instrument
                    return CustomCompoundError.IncorrectLegs;
                }

                //all Underlying legs must have same qty
                if (legsShouldBeSameQty)
                {
                    // Underlying quantity is in shares and must be a whole number of 100-share
                    // lots when option legs follow; legQty keeps it in lots so option quantities
                    // can be compared. Example: a Collar of 300 shares then two options of 3 each
                    // gives legQty 3 and passes, while 250 shares fails.
                    if (expectedNumLongUnderlyingOrders < Legs.Count && Legs[i].Quantity % 100 != 0)
                        return CustomCompoundError.QtyShouldBeSame;

                    if (legQty == int.MinValue)
                        legQty = Math.Abs(Legs[i].Quantity) / 100;
                    else
                        if (legQty != Math.Abs(Legs[i].Quantity) / 100)
                            return CustomCompoundError.QtyShouldBeSame;
                }
            }

            // With no underlying leg, the parent of the first option becomes the reference every
            // option leg must share.
            if (parentContract == null)
                parentContract = Legs[expectedNumLongUnderlyingOrders].Contract.ParentContract;

            // Without underlying legs, the first leg's absolute quantity is the size each option
            // must match, so a Straddle of +5 and -5 passes while +5 and -3 fails.
            if (expectedNumLongUnderlyingOrders == 0 && legsShouldBeSameQty)
                legQty = Math.Abs(Legs[0].Quantity);

            //verify all options belong to some Underlying instrument 
            for (int i = expectedNumLongUnderlyingOrders; i < expectedNumLegs; i++)
            {
                var leg = Legs[i].Contract;
                if (!leg.IsOption)
                    return CustomCompoundError.IncorrectLegs;

                if (leg.ParentContract != parentContract)
                    return CustomCompoundError.IncorrectLegs;

                if (legsShouldBeSameQty)
                {
                    if (legQty != Math.Abs(Legs[i].Quantity))
                        return CustomCompoundError.QtyShouldBeSame;
                }
            }

            switch (CompoundType)
            {
                case CompoundType.Straddle:
                    break;
                case CompoundType.Butterfly:
                    break;
                case CompoundType.Condor:
                    // Condor legs are compared pairwise by reference; any contract used twice
                    // fails.
                    for (int i = 0; i < Legs.Count; i++)
                        for (int j = i + 1; j < Legs.Count; j++)
                        {
                            if (Legs[i].Contract == Legs[j].Contract)
                                return CustomCompoundError.SymbolAppearedMoreThanOnce;
                        }
                    break;
                case CompoundType.Spread:
                case CompoundType.Collar:
                case CompoundType.CoveredOption:
                case CompoundType.ProtectivePut:
                case CompoundType.Combo:
                    break;
            }
            return CustomCompoundError.OK;
        }

        /// <summary>
        /// Empty compounds fail; forex compounds go through VerifyForex; any other non-empty
        /// compound returns OK here with no further checks.
        /// </summary>
        public CustomCompoundError Verify(CustomCompoundOrderType orderType)
        {
            if (Legs.Count == 0)
                return CustomCompoundError.IncorrectLegs;
            if (Legs[0].Contract.IsForex)
                return VerifyForex();
            return CustomCompoundError.OK;
        }

        private CustomCompoundError VerifyForex()
        {
            // Forex compounds must be a time spread of two different contracts in one base
            // contract, with one buy and one sell and neither leg on a short side. With a single
            // leg First and Last are the same contract, so it fails on the ID check before Legs[1]
            // is read.
            if (CompoundType != CompoundType.FutureTimeSpread)
                return CustomCompoundError.UnsupportedCompoundType;
            // different contracts
            if (First.ID == Last.ID)
                return CustomCompoundError.SymbolAppearedMoreThanOnce;
            // same base contract
            if (First.BaseContract.ID != Last.BaseContract.ID)
                return CustomCompoundError.IncorrectLegs;
            if (Legs[0].Side.IsBuySide() == Legs[1].Side.IsBuySide())
                return CustomCompoundError.IncorrectSellBuyDirection;
            if (Legs[0].Side.IsShortSide() || Legs[1].Side.IsShortSide())
                return CustomCompoundError.IncorrectSellBuyDirection;
            return CustomCompoundError.OK;
        }

        public Contract ToContract()
        {
            // Tick size starts at double.MaxValue and expiration at DateTime.MaxValue so the loop
            // can take the minimum over all legs; base contract fields come from the first leg, so
            // at least one leg is needed.
            var cdata = new TORLAFEN.Data.Contract {Compound = new TORLAFEN.Data.Compound {CompoundType = CompoundType, Legs = new System.Collections.Generic.List<CompoundLeg>(Legs.Count)}};
            cdata.ContractKind = ContractKind.CustomCompound;
            cdata.ContractSize = 0;
            cdata.ExpirationDate = DateTime.MaxValue;
            cdata.ExpirationMonth = 0;
            cdata.TickSize = double.MaxValue;
            cdata.Symbol = string.Empty;
            var d = new TORLAFEN.Data.BaseContract
                    {
                        Active = true,
                        ContractSize = 0,
                        Type = ContractType.Electronic,
                        CompoundType = CompoundType,
                        ContractKind = ContractKind.CustomCompound,
                        PriceFormat = First.BaseContract.PriceFormat
                    };
            foreach (var leg in Legs)
            {
                cdata.TickSize = Math.Min(cdata.TickSize, leg.Contract.TickSize);
                int legQty = Math.Abs(leg.Quantity);
                // Equity and equity-index leg quantities count 100-unit lots, so they are scaled
                // to units before the signed size is summed. Example: buying 1 lot of an equity of
                // size 1 adds 100, selling 1 option of size 100 adds -100, for a total of 0.
                if (leg.Contract.BaseContract.ContractKind == ContractKind.Equity || leg.Contract.BaseContract.ContractKind == ContractKind.EquityIndex)
                    legQty *= 100;
                cdata.ContractSize += leg.Contract.ContractSize * legQty * (leg.IsBuy ? 1 : -1);
                if (leg.Contract.ExpirationDate < cdata.ExpirationDate)
                {
                    cdata.ExpirationDate = leg.Contract.ExpirationDate;
                    cdata.ExpirationMonth = leg.Contract.ExpirationMonth;
                }
                // The symbol is built as signed quantity and symbol per leg, for example "+1 AAA
                // -2 BBB ", followed by the abbreviated compound type.
                cdata.Symbol += string.Format("{0}{1} {2} ", leg.IsBuy ? "+" : "-", Math.Abs(leg.Quantity), leg.Contract.Symbol);
            }
            cdata.Symbol += CompoundType.ToString().MakeAbbrev();
            d.Symbol = Legs[0].Contract.BaseSymbol;
            // Legs keep their signed quantity and the weight 1 set by CustomCompoundLeg; the base
            // contract reuses the first leg's group, currency and exchange.
            return new Contract(_core, cdata, null, new System.Collections.Generic.List<Leg>(Legs.Convert(x => new Leg(x.Contract, x.Quantity, x.Weight))), new BaseContract(d, First.BaseContract.ContractGroup, First.BaseContract.Currency, First.BaseContract.Exchange));
        }

        internal TORLAFEN.Data.Compound Serialize()
        {
            var protoLegs = new System.Collections.Generic.List<TORLAFEN.Data.CompoundLeg>(Legs.Count);
            var numerator = ((System.Collections.Generic.IEnumerable<CustomCompoundLeg>)Legs).GetEnumerator();
            while (numerator.MoveNext())
                protoLegs.Add(numerator.Current.Serialize());
            // LegNo is the 0-based position in Legs, so the numbering matches list order. Side is
            // not written separately; it travels only as the sign of Quantity.
            for (int i = 0; i < protoLegs.Count; i++)
                protoLegs[i].LegNo = i;
            return new TORLAFEN.Data.Compound() {CompoundType = CompoundType, Legs = protoLegs};
        }

        /// <summary>
        /// The clone gets new leg objects with the same contracts, sides and quantities, but starts
        /// with ID 0 through the type-only constructor.
        /// </summary>
        internal CustomCompound Clone()
        {
            var clone = new CustomCompound(_core, CompoundType);
            clone.Legs.AddRange(Legs.Convert(x => new CustomCompoundLeg(x.Contract, x.Side, x.Quantity)));
            return clone;
        }

        /// <summary>
        /// Returns a string that can be used as an identification of this compound.
        /// </summary>
        public override string ToString()
        {
            // Writes the template Create parses: the type, then each leg as side, signed quantity
            // and symbol, all joined by commas; Substring cuts off the trailing comma added in the
            // loop.
            var templateString = CompoundType.ToString() + TemplateLegSeparator;
            foreach (var leg in Legs)
                templateString = templateString + leg.ToString() + TemplateLegSeparator;
            return templateString.Substring(0, templateString.Length - 1);
        }

        /// <summary>
        /// Returns null on any bad part: fewer than two comma-separated parts, an unknown compound
        /// type or any leg CustomCompoundLeg.Create rejects. An unresolved contract name still
        /// yields a leg holding whatever getContract returns.
        /// </summary>
        internal static CustomCompound Create(Core core, string template, MyFunc<string, Contract> getContract)
        {
            var strParts = template.Split(TemplateLegSeparator);
            if (strParts.Length < 2)
                return null;

            CompoundType type;
            if (!Enum<CompoundType>.TryParse(strParts[0], true, out type))
                return null;

            var compound = new CustomCompound(core, type);
            for (int i = 1; i < strParts.Length; i++)
            {
                var leg = CustomCompoundLeg.Create(strParts[i], getContract);
                if (leg == null)
                    return null;
                else
                    compound.Legs.Add(leg);
            }
            return compound;
        }
    }
}
