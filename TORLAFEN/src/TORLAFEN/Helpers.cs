namespace TORLAFEN
{
	public delegate TResult MyFunc<TResult>();
	public delegate TResult MyFunc<T, TResult>(T arg);
	public delegate TResult MyFunc<T1, T2, TResult>(T1 arg1, T2 arg2);

	public delegate TResult Func<T, TResult>(T arg);
	public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);

	/// <summary>
	/// An action the API runs on its threading policy's thread.
	/// </summary>
	public delegate void APIAction();

	public enum Severity
	{
		Dbg,
		Inf,
		Wrn,
		Err,
		Prf,
	}

	/// <summary>
	/// Where Log sends its lines; Log.Initialize swaps in another one.
	/// </summary>
	public interface ILogImpl
	{
		void Start(string path);
		void Stop();
		void WriteLine(Severity severity, string format, params object[] args);
	}

	public interface INamed
	{
		string Name { get; }
	}

	public class Pair<TLeft, TRight>
	{
		public TLeft Left;
		public TRight Right;

		public Pair(TLeft left, TRight right)
		{
			Left = left;
			Right = right;
		}
	}

	/// <summary>
	/// The members PriceRestraints needs of its container.
	/// </summary>
	public interface IBaseDictionary<TKey, TValue>
	{
		System.Collections.Generic.List<TValue> Values { get; }
		bool ContainsKey(TKey key);
		TValue this[TKey key] { get; set; }
		void Add(TKey key, TValue value);
	}

	/// <summary>
	/// A value computed on first use and kept until Reset.
	/// </summary>
	public class LazyValue<T>
	{
		readonly MyFunc<T> _calculate;
		readonly APIAction _check;
		T _value;
		bool _valid;

		public LazyValue(MyFunc<T> calculate)
		{
			_calculate = calculate;
		}

		/// <summary>
		/// check runs before every read and may Reset the value.
		/// </summary>
		public LazyValue(MyFunc<T> calculate, APIAction check) : this(calculate)
		{
			_check = check;
		}

		public T Value
		{
			get
			{
				if (_check != null)
					_check();
				if (!_valid)
				{
					_value = _calculate();
					_valid = true;
				}
				return _value;
			}
		}

		public void Reset()
		{
			_valid = false;
		}

		public static implicit operator T(LazyValue<T> lazy)
		{
			return lazy.Value;
		}
	}

	public class LazyValueDouble : LazyValue<double>
	{
		public LazyValueDouble(MyFunc<double> calculate) : base(calculate)
		{
		}

		public LazyValueDouble(MyFunc<double> calculate, APIAction check) : base(calculate, check)
		{
		}
	}

	public static class MathExt
	{
		/// <summary>
		/// Greatest common divisor of the values (0 for none).
		/// </summary>
		public static int GCD(params int[] values)
		{
			int result = 0;
			foreach (int v in values)
			{
				int a = System.Math.Abs(result), b = System.Math.Abs(v);
				while (b != 0)
				{
					int t = a % b;
					a = b;
					b = t;
				}
				result = a;
			}
			return result;
		}
	}

	/// <summary>
	/// Typed helpers over System.Enum.
	/// </summary>
	public static class Enum<T> where T : struct
	{
		public static T[] GetValues()
		{
			return (T[])System.Enum.GetValues(typeof(T));
		}

		public static T Parse(string value)
		{
			return (T)System.Enum.Parse(typeof(T), value);
		}

		public static T ParseNoCase(string value)
		{
			return (T)System.Enum.Parse(typeof(T), value, true);
		}

		public static bool TryParse(string value, bool ignoreCase, out T result)
		{
			return System.Enum.TryParse(value, ignoreCase, out result);
		}
	}

	/// <summary>
	/// One instance field of T, read by reflection.
	/// </summary>
	public class Field<T>
	{
		readonly System.Reflection.FieldInfo _field;
		readonly object _default;

		public Field(System.Reflection.FieldInfo field)
		{
			_field = field;
			if (field.FieldType.IsValueType)
				_default = System.Activator.CreateInstance(field.FieldType);
		}

		public string Name { get { return _field.Name; } }

		public System.Type FieldType { get { return _field.FieldType; } }

		public object GetValue(T item)
		{
			return _field.GetValue(item);
		}

		public bool IsDefault(object value)
		{
			return value == null || value.Equals(_default);
		}
	}

	/// <summary>
	/// The public instance fields of T by name, gathered once.
	/// </summary>
	public static class FieldCache<T>
	{
		public static readonly System.Collections.Generic.Dictionary<string, Field<T>> Fields = new System.Collections.Generic.Dictionary<string, Field<T>>();

		static FieldCache()
		{
			foreach (System.Reflection.FieldInfo f in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				Fields[f.Name] = new Field<T>(f);
		}
	}
}
