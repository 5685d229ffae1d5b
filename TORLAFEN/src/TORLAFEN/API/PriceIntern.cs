/*
 * Holds a contract price and converts it to and from text, either as a decimal with fixed places
 * or, for negative price formats, as a whole part plus a numerator over the format's magnitude.
 * Every assignment to Value is clamped to the limits and snapped to the tick. fromString matches a
 * cached pattern, parses the text and divides by ten to the price multiplier. ToString multiplies
 * back and, in fractional mode, formats through getPriceFormatString.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TORLAFEN.API {
  public class PriceIntern {

    /// <summary>
    /// Chosen only by the PriceFormat setter: COMMON for negative formats, DECIMAL otherwise.
    /// </summary>
    enum Mode {DECIMAL,COMMON};
    /// <summary>
    /// These are bounds for the MinValue and MaxValue setters; the constructors store their limits
    /// without applying them.
    /// </summary>
    private const double MinMinValue = -999999999999999.0;
    private const double MaxMaxValue = 999999999999999.0;
    private int _priceFormat;
    private readonly int _priceMultiplier;
    private Mode _mode = Mode.DECIMAL;
    private double _tickSize,_value;
    private double _maxValue = 1e9,_minValue;
    
    /// <summary>
    /// PriceFormat goes first because it sets the mode and may throw; Value goes last because its
    /// setter reads the tick, format and limits.
    /// </summary>
    public PriceIntern(int pPriceFormat, int pPriceMultiplier, double tickSize, double value, double minvalue, double maxvalue) {
      PriceFormat = pPriceFormat;
      _priceMultiplier = pPriceMultiplier;
      TickSize = tickSize;
      _minValue = minvalue;
      _maxValue = maxvalue;
      Value = value;
    }

    /// <summary>
    /// For example, format -3200 with tick 1/32 gives 3200 × tick = 100, a whole number, so prices
    /// print as cents plus a remainder numerator.
    /// </summary>
    private bool FractalCents
    {
        get
        {
            double diff = -_priceFormat * _tickSize + 0.000001;
            return (_priceFormat % 100 == 0
                    && (Math.Truncate(diff) - diff).EqualDouble(0, 0.000001));
        }
    }
      
      private Regex _valuePattern;
    /// <summary>
    /// The pattern is built once and cached, so a culture passed on a later call is ignored.
    /// Decimal format 2 with multiplier 0 yields ^-?\d{1,15}((\.|,)\d{0,2})?$, and format 0 with
    /// multiplier 2 demands a trailing "00". Fractional text is the whole part and the numerator
    /// separated by one space.
    /// </summary>
    private Regex GetValuePattern(CultureInfo culture = null)
    {
        if (_valuePattern == null)
        {
            if (culture == null)
                culture = CultureInfo.CurrentCulture;

            switch (_mode)
            {
                case Mode.COMMON:
                    if (FractalCents)
                    {
                        _valuePattern = new Regex(@"^(-?\d{1,15}(?:(?:\.|,)\d{1,2})?) (\d{1,15}(?:(?:\.|,)\d{1,15})?)$");
                    }
                    else
                    {
                        _valuePattern = new Regex(@"^(-?\d{1,15}) (\d{1,15}(?:(?:\.|,)\d{1,15})?)$");
                    }

                    break;
                default:
                    string pattern;
                    if (_priceFormat <= _priceMultiplier)
                    {
                        pattern = @"^-?\d{1,15}";
                        if (_priceFormat < _priceMultiplier)
                            pattern += "0{" + (_priceMultiplier - _priceFormat).ToString(culture) + "}";
                    }
                    else
                    {
                        pattern = @"^-?\d{1,15}((\.|,)\d{0," + (PriceFormat - _priceMultiplier).ToString(culture) + "})?";
                    }

                    pattern += "$";
                    _valuePattern = new Regex(pattern);
                    break;
            }
        }

        return _valuePattern;
    }

      public PriceIntern(Contract contract, double value, double minvalue, double maxvalue)
        :this(contract.PriceFormat,contract.PriceMultiplier,contract.TickSize, value,minvalue,maxvalue){  }

      public PriceIntern(int priceFormat, int priceMultiplier, double tickSize, double value) : this(priceFormat, priceMultiplier, tickSize, value, Math.Min(0, value), 1e9) { }

    private int PriceFormat {
        get { return _priceFormat; }
        // Negative formats must be -2, -4, -8 and so on, or -100 times such a power, such as -32
        // or -3200; -1 or -10 throws.
        set {
          if (value >= 0) _mode = Mode.DECIMAL;
          else {
              int denominator = -value;
              if (IsPow2(denominator) || ( denominator % 100 == 0 && IsPow2(denominator/100)))
                  _mode = Mode.COMMON;
              else {
                  throw new Exception("PriceFormat is wrong. Negative values can be only -2,-4 etc");
              }
          }
          _priceFormat = value;
       }
    }

      private double MultiplierPower { get { return Math.Pow(10, _priceMultiplier); } }
    
    private double TickSize { 
      get { return _tickSize; }
      set { _tickSize = value;}
    }
    public double Value {
      get { return _value; } 
      // Clamps first, then snaps. With tick 0.25, 10.3 is 1.2 ticks above 10 and becomes 10.25;
      // halves round to even, so 10.125 becomes 10.0. A tick that does not divide 1 rounds the
      // whole value, so tick 5 turns 12 into 10.
      set {
        if( value > MaxValue) value = MaxValue;
        else if( value < MinValue) value = MinValue;

        if ((TickSize < 1) && (IsPartOf1(TickSize)))
        {
            double integer = Math.Floor(value + 0.000001);
            double decimalPart = value - integer;
            double ticks = decimalPart / TickSize;
            double wholeTicks = Math.Round(ticks);
            if (Math.Abs(ticks - wholeTicks) < 0.000001)
                _value = value;
            else
                _value = integer + Math.Round(TickSize*wholeTicks, (_mode == Mode.COMMON) ? 15 : PriceFormat + 3);
        }
        else
            _value = (Math.Round(value/TickSize)*TickSize);
      }
    }

      /// <summary>
      /// Returns false only when the pattern fails to match; parse errors after a match throw. With
      /// format -32, "101 16" is 101 + 16/32 = 101.5, and a numerator of 32 or more becomes 32 − 32
      /// × tick.
      /// </summary>
      public bool fromString(string value, CultureInfo culture)
      {
        if (culture == null)
            culture = CultureInfo.CurrentCulture;

        var patternMatch = GetValuePattern(culture).Match(value);
        if (!patternMatch.Success)
            return false;

        switch (_mode)
        {
            case Mode.COMMON:
                var integerPart = Math.Abs(double.Parse(patternMatch.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture));
                var fractionNumerator = double.Parse(patternMatch.Groups[2].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                if (fractionNumerator >= -PriceFormat)
                    fractionNumerator = -PriceFormat + TickSize*PriceFormat;
                var fractionPart = fractionNumerator/-PriceFormat;
                double doubleValue = integerPart + fractionPart;
                // Math.Abs dropped the sign, so "-0 16" would otherwise read as positive.
                if (patternMatch.Groups[1].Value.StartsWith("-"))
                    doubleValue = -doubleValue;

                Value =  doubleValue / MultiplierPower;
                break;
            default:
                Value = double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture) / MultiplierPower;
                break;
        }

        return true;
    }
      /// <summary>
      /// A FormatException triggers one retry with the invariant culture.
      /// </summary>
      public bool fromString(string value)
      {
          try
          {
              return fromString(value, null);
          }
          catch (FormatException)
          {
              return fromString(value, CultureInfo.InvariantCulture);
          }
      }

    /// <summary>
    /// Format -3200 with value 101.0153125 gives "101.01 17", since 0.0053125 × 3200 = 17. Format
    /// -32 with tick 1/32 and value 101.5 gives "101 16". Decimal mode prints PriceFormat places in
    /// the culture.
    /// </summary>
    public string ToString(CultureInfo culture) {
        if (culture == null)
            culture = CultureInfo.CurrentCulture;

        switch (_mode) {
          case Mode.COMMON:
            double denominator = Value * MultiplierPower;
            if (FractalCents) {
                int precision = (-1d / PriceFormat).ToString(culture).Length - 1;
                double vr = Math.Round(denominator, precision); 
                double fractalPart = Math.Truncate(vr * 100)/100;
                PriceIntern pi = new PriceIntern(2, 0, 0.01, fractalPart);
                string r = pi.ToString(culture) + " ";
                denominator = Math.Abs(vr - fractalPart);
                r += (int) Math.Round(-denominator*PriceFormat);
                return r;
            }
            double _denominator = Math.Floor(Math.Abs(denominator) + 0.000001);
            double _numerator = (Math.Abs(denominator) - _denominator) * -PriceFormat;
            return string.Format((denominator < 0 ? "-" : "")+ getPriceFormatString(), _denominator, _numerator, -PriceFormat);
          default:
            return (Value * MultiplierPower).ToString("f"+ PriceFormat, culture);
        }
    }

    public override string ToString()
    {
        return ToString(null);
    }
    /// <summary>
    /// Both go through Value, so each step stays clamped and on a tick.
    /// </summary>
    public void Inc() { Value = Value + TickSize; }
    public void Dec() { Value = Value - TickSize; }

    public double MinValue {
        get {
          return _minValue;
        }
        // The minimum is clamped into [MinMinValue, MaxValue], and Value is pulled up to it if
        // needed.
        set {
          if( value < MinMinValue) _minValue = MinMinValue;
          else if( value > MaxValue) _minValue = MaxValue;
          else _minValue = value;
          if( Value < _minValue) Value = _minValue;
       }
    }

    public double MaxValue {
        get {
          return _maxValue;
        }
        // The maximum is clamped into [MinValue, MaxMaxValue], and Value is pulled down to it if
        // needed.
        set {
          if( value > MaxMaxValue) _maxValue = MaxMaxValue;
          else if( value < MinValue) _maxValue = MinValue;
          else _maxValue = value;
          if( Value > _maxValue) Value = _maxValue;
       }
    }

    /// <summary>
    /// Format 2 gives "*#.##" and format -32 gives "*# ##". With tick 1/64, ".#" is added, because
    /// 32 × tick × 10^multiplier is then 0.5.
    /// </summary>
    public string getPriceMask() { 
      if( _priceFormat == 0) return "*#";
      switch (_mode)
      {
          case Mode.COMMON:
              string fracPart = " " + "".PadRight((-PriceFormat).ToString().Length, '#');
              string fracToShow = "";
              double tmp = TickSize*-PriceFormat*MultiplierPower;
              if (tmp < 1)
              {
                  string s = tmp.ToString().Substring(1);
                  fracToShow = s.Substring(0, 1).PadRight(s.Length, '#');
              }
              return "*#" + fracPart + fracToShow;
          default:
              return "*#" + ".".PadRight(PriceFormat + 1, '#');
      }
    }

    /// <summary>
    /// Format 2 gives "{0:0}{1:#.00}", format -32 gives "{0:0} {1:00}", and format -32 with tick
    /// 1/64 gives "{0:0} {1:00.0}".
    /// </summary>
    public string getPriceFormatString() {
      if( _priceFormat == 0) return  "{0:0}";
      switch (_mode)
      {
          case Mode.COMMON:
              string fracPart = "".PadRight((-PriceFormat).ToString().Length, '0');
              string fracToShow = "";
              double tmp = TickSize*-PriceFormat*MultiplierPower;
              if (tmp < 1 && tmp != 0)
              {
                  string s = tmp.ToString().Substring(1);
                  fracToShow = s.Substring(0, 1).PadRight(s.Length, '0').Replace(',', '.');
              }
              return "{0:0}" + " {1:" + fracPart + fracToShow + "}";
          default:
              return "{0:0}" + "{1:#.".PadRight(PriceFormat + 5, '0') + "}";
      }
    }
      
      /// <summary>
      /// True for 2, 4, 8 and higher powers of two; 1 and anything below it give false.
      /// </summary>
      private static bool IsPow2(int i)
      {
          const int _min = 2;
          int k = _min;
          while (k <= i)
          {
              if (k == i) return true;
              k *= 2;
          }
          return false;
      }

      /// <summary>
      /// True when 1/d is within 0.001 of a whole number, so 0.25 passes and 0.3 does not.
      /// </summary>
      private static bool IsPartOf1(double d)
      {
          double r = 1 / d;
          bool result = Math.Abs(Math.Round(r) - r) < 0.001;
          return result;
      }

      /// <summary>
      /// Without a contract, a failed parse gives NaN. With one, the value is clamped to the Int32
      /// range and snapped to the tick; text that misses the pattern falls back to double.Parse,
      /// which throws on bad input.
      /// </summary>
      internal static double ParsePrice(Contract c, string priceStr)
      {
          if (c == null)
          {
              double res;
              return double.TryParse(priceStr, NumberStyles.Any, CultureInfo.CurrentCulture, out res) ? res : double.NaN;
          }

          var p = new PriceIntern(c, 0, Int32.MinValue, Int32.MaxValue);
          if(p.fromString(priceStr)) {
              return p.Value;
          }

          return double.Parse(priceStr, CultureInfo.CurrentCulture);
      }
  }
}
