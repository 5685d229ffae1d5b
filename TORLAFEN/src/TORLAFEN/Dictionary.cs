/*
 * Provides dictionary wrappers that guard each operation on an inner IDictionary with one shared
 * lock, plus plain Dictionary and SortedList subclasses whose indexers react to a missing key by
 * creating a value, returning a default, or returning a shared instance. The generic
 * SafeDictionary takes the container type as a parameter, and the subclasses bind it to
 * Dictionary, SortedList, or the creating containers defined below. The creating wrappers
 * redeclare their indexers so that lookups reach the container's creating indexer while holding
 * the lock. OrderedList keeps a List sorted by inserting each item at its binary-search position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace TORLAFEN {
  /// <summary>
  /// The members that use m_List take the lock on SyncRoot, except Count, List and SyncValues;
  /// callers using List or SyncValues must lock SyncRoot themselves.
  /// </summary>
  public class SafeDictionary<TKey,TValue,Container> where Container : IDictionary<TKey,TValue>, new () {
    object _SyncRoot = new object();
    public object SyncRoot { get { return _SyncRoot; } }
    protected Container m_List = new Container();
    public Container List { get { return m_List; } }
    public int Count { get { return m_List.Count; } }
    /// <summary>
    /// A missing key yields default(TValue) rather than throwing. Because m_List is typed by the
    /// IDictionary constraint, these calls go through the interface indexer, so a container's own
    /// hiding indexer is not used here.
    /// </summary>
    public TValue this[TKey key] {
      get {
        lock (SyncRoot) {
          TValue val = default(TValue);
          m_List.TryGetValue(key, out val);
          return val;
        }
      }
      set {
        lock (SyncRoot) {
          m_List[key] = value;
        }
      }
    }

    public void Add(TKey key, TValue value) {
      lock (SyncRoot) {
        m_List.Add(key, value);
      }
    }
    /// <summary>
    /// Returns the existing value and leaves it unchanged when the key is present; otherwise adds
    /// the pair and returns default, so a default result cannot tell "added" from "existing value
    /// was default".
    /// </summary>
    public TValue TryAdd(TKey key, TValue value) {
      lock (SyncRoot) {
        if (m_List.ContainsKey(key)) return m_List[key];
        m_List.Add(key, value);
        return default(TValue);
      }
    }
    /// <summary>
    /// Removes only when the key exists and pred accepts its value; pred is not called for an
    /// absent key, and the caller's notfound is returned instead.
    /// </summary>
    public bool RemoveIf(TKey key, Predicate<TValue> pred, bool notfound) {
      lock (SyncRoot) {
        if (m_List.ContainsKey(key)) {
          if (pred(m_List[key])) {
            m_List.Remove(key);
            return true;
          }
          return false;
        }
        return notfound;
      }
    }
    /// <summary>
    /// Keys are gathered first and removed afterwards, because removing during enumeration
    /// invalidates a Dictionary enumerator; returns true when at least one entry was removed.
    /// </summary>
    public bool RemoveAllIf(Predicate<TValue> pred) {
      lock (SyncRoot) {
        List<TKey> keys = new List<TKey>();
        foreach (var kvp in m_List)
          if (pred(kvp.Value)) keys.Add(kvp.Key);
        foreach (var key in keys) m_List.Remove(key);
        return keys.Count > 0;
      }
    }
    public bool ContainsKey(TKey key) { lock (SyncRoot) return m_List.ContainsKey(key); }
    public void Clear() { lock (SyncRoot) m_List.Clear(); }
    public bool Remove(TKey key) { lock (SyncRoot) return m_List.Remove(key); }
    public TValue Extract(TKey key) {
      return Extract(key, default(TValue));
    }
    /// <summary>
    /// Lookup and removal happen under one lock, so no other thread can take the same value in
    /// between; notfound is returned for a missing key.
    /// </summary>
    public TValue Extract(TKey key, TValue notfound) {
      TValue result = notfound;
      lock (SyncRoot) {
        if (m_List.ContainsKey(key)) {
          result = m_List[key];
          m_List.Remove(key);
        }
      }
      return result;
    }
    /// <summary>
    /// The wrapped predicate records each matching value during RemoveAllIf's single locked scan,
    /// so the returned list holds exactly the removed values in enumeration order.
    /// </summary>
    public IEnumerable<TValue> ExtractIf(Predicate<TValue> pred) {
      var results = new List<TValue>();
      RemoveAllIf(x => {
        if (pred(x)) {
          results.Add(x);
          return true;
        }
        return false;
      });
      return results;
    }
    /// <summary>
    /// Writes newvalue when the key is absent and notfound is true, or when it is present and pred
    /// accepts the old value. Example: key absent, notfound false gives false and no change.
    /// </summary>
    public bool ReplaceIf(TKey key, Predicate<TValue> pred, TValue newvalue, bool notfound) {
      lock (SyncRoot) {
        bool found = m_List.ContainsKey(key);
        if ((!found && notfound == true) || (found && pred(m_List[key]))) {
          m_List[key] = newvalue;
          return true;
        }
        return false;
      }
    }
    /// <summary>
    /// CopyValues is a locked snapshot; SyncValues is the live collection, read without locking.
    /// </summary>
    public List<TValue> CopyValues { get { lock (SyncRoot) return new List<TValue>(m_List.Values); } }
    public ICollection<TValue> SyncValues { get { return m_List.Values; } }
    /// <summary>
    /// These iterators take the lock at the first MoveNext and hold it until enumeration ends or
    /// the enumerator is disposed, so it must be finished on the same thread; changing the
    /// dictionary inside the loop invalidates the inner enumerator.
    /// </summary>
    public IEnumerable<TKey> LockedKeys { get { lock (SyncRoot) foreach (var key in m_List.Keys) yield return key; } }
    public IEnumerable<TValue> LockedValues { get { lock (SyncRoot) foreach (var val in m_List.Values) yield return val; } }
    public IEnumerable<KeyValuePair<TKey, TValue>> LockedDictionary { get { lock (SyncRoot) foreach (var val in m_List) yield return val; } }
    /// <summary>
    /// Copy and clear run under one lock, so no entry added in between is lost.
    /// </summary>
    public List<TValue> ClearValues() {
      lock (SyncRoot) {
        var result = new List<TValue>(m_List.Values);
        m_List.Clear();
        return result;
      }
    }
    public Dictionary<TKey, TValue> ClearDictionary() {
      lock (SyncRoot) {
        var result = new Dictionary<TKey, TValue>(m_List);
        m_List.Clear();
        return result;
      }
    }
    public Dictionary<TKey, TValue> CopyDictionary() {
      lock (SyncRoot) {
        var result = new Dictionary<TKey, TValue>(m_List);
        return result;
      }
    }
    public List<TKey> Keys { get { lock (SyncRoot) return new List<TKey>(m_List.Keys); } }
    public override string ToString() {
      var res = new StringBuilder();
      lock (SyncRoot) {
        foreach (var item in m_List) {
          res.AppendFormat("{0}:{1}\n", item.Key, item.Value);
        }
      }
      return res.ToString();
    }
    public void ForEach(Action<KeyValuePair<TKey, TValue>> action) {
      lock (SyncRoot) {
        foreach (var item in m_List) action(item);
      }
    }
    /// <summary>
    /// The indexer locks SyncRoot again; Monitor locks are reentrant, so this does not deadlock. A
    /// missing key passes default(TValue) to action.
    /// </summary>
    public void Execute(TKey key, Action<TValue> action) {
      lock (SyncRoot) action(this[key]);
    }
    public bool TryGetValue(TKey key, out TValue val) {
      lock (SyncRoot) return m_List.TryGetValue(key, out val);
    }
  }
  public class SafeBaseDictionary<TKey,TValue> : SafeDictionary<TKey,TValue,Dictionary<TKey,TValue>>, IBaseDictionary<TKey,TValue> {
		/// <summary>
		/// Each read builds a new list copy.
		/// </summary>
		public List<TValue> Values { get { return CopyValues; } }
	}
  public class SafeDictionary<TKey,TValue> : SafeDictionary<TKey,TValue,Dictionary<TKey,TValue>> {
    public SafeDictionary() : base() { }
    /// <summary>
    /// Replaces the empty container made by the field initializer.
    /// </summary>
    public SafeDictionary(IDictionary<TKey,TValue> other) : base() {
      m_List = new Dictionary<TKey, TValue>(other);
    }
  }
  public class SafeSortedList<TKey, TValue> : SafeDictionary<TKey, TValue, SortedList<TKey, TValue>> {
    public SafeSortedList()
      : base() {
    }
    public SafeSortedList(IDictionary<TKey, TValue> other)
      : base() {
      m_List = new SortedList<TKey, TValue>(other);
    }
    /// <summary>
    /// Value with the greatest key under the list's comparer, or default when empty.
    /// </summary>
    public TValue Last {
      get {
        lock (SyncRoot) {
          if (m_List.Count > 0) return m_List.Values[m_List.Count - 1];
          return default(TValue);
        }
      }
    }
    /// <summary>
    /// Scans from the end for the last key strictly less than key. Example: keys 1, 3, 5 and key 4
    /// return the value for 3; key 1 returns default.
    /// </summary>
    public TValue Pred(TKey key) {
      lock (SyncRoot) {
        for (int ind = m_List.Count - 1; ind >= 0; ind--) {
          if (m_List.Comparer.Compare(m_List.Keys[ind], key) < 0) return m_List.Values[ind];
        }
      }
      return default(TValue);
    }
    public void ForEachValue(Action<TValue> action) {
      lock (SyncRoot) {
        foreach (var item in m_List.Values) action(item);
      }
    }
    /// <summary>
    /// Visits pairs in descending key order.
    /// </summary>
    public void ForEachReversed(Action<KeyValuePair<TKey, TValue>> action) {
      lock (SyncRoot) {
        for (int i = m_List.Keys.Count - 1; i >= 0; i--) action(new KeyValuePair<TKey, TValue>(m_List.Keys[i], m_List.Values[i]));
      }
    }
  }
  /// <summary>
  /// Missing keys get a value from creator, created and stored while the lock is held, so two
  /// threads never create a value for the same key; creator therefore runs inside the lock.
  /// </summary>
  public class CreatingSafeDictionary<TKey,TValue> : SafeDictionary<TKey,TValue,CreatingDictionary<TKey,TValue>>{
    public CreatingSafeDictionary(Converter<TKey,TValue> creator) {
      m_List.m_Creator = creator;
    }
    /// <summary>
    /// This hides the base indexer only for references typed as this class; through a
    /// SafeDictionary reference the getter returns default without creating.
    /// </summary>
    public new TValue this[TKey key] {
      get {
        lock (SyncRoot) {
          return m_List[key];
        }
      }
      set {
        lock (SyncRoot) {
          base[key] = value;
        }
      }
    }
    /// <summary>
    /// Redeclared so this[key] binds to the creating indexer above rather than the base one.
    /// </summary>
    public void Execute(TKey key, Action<TValue> action) {
      lock (SyncRoot) action(this[key]);
    }
  }
  public class SafeDefaultDictionary<TKey,T> : CreatingSafeDictionary<TKey,T> where T:new() {
    public SafeDefaultDictionary() : base(Create) { }
    /// <summary>
    /// The key is ignored; each missing key gets new T().
    /// </summary>
    static T Create(TKey key) {
      return new T();
    }
  }
  /// <summary>
  /// The getter stores the created value before returning it, so later reads see the same instance.
  /// The parameterless constructor leaves m_Creator null, so a miss then throws
  /// NullReferenceException unless m_Creator is assigned first.
  /// </summary>
  public class CreatingSortedList<TKey,T> : SortedList<TKey,T> {
    public Converter<TKey,T> m_Creator;
    public CreatingSortedList() : base() { }
    public CreatingSortedList(IDictionary<TKey,T> other, Converter<TKey,T> creator) : base(other) { m_Creator = creator; }
    public CreatingSortedList(Converter<TKey,T> creator) : base() { m_Creator = creator; }
    public new T this[TKey key] {
      get {
        T val;
        if (!base.TryGetValue(key, out val)) this[key] = val = m_Creator(key);
        return val;
      }
      set { base[key] = value; }
    }
  }

  public class DefaultCreatingSortedList<TKey,T> : CreatingSortedList<TKey,T> where T:new() {
    /// <summary>
    /// Both converters ignore the key and return new T().
    /// </summary>
    static Converter<TKey,T> CreateInstanceDefault = (key) => {
      return new T();
    };
    static Converter<TKey,T> CreateInstanceDefaultKey = (key) => {
      return new T();
    };
    public DefaultCreatingSortedList() : base(CreateInstanceDefault) { }
    public DefaultCreatingSortedList(IDictionary<TKey,T> other) : base(other,CreateInstanceDefaultKey) { }
  }

  /// <summary>
  /// Same create-on-miss behaviour as CreatingSortedList, on a hash Dictionary.
  /// </summary>
  public class CreatingDictionary<TKey,T> :  Dictionary<TKey,T> {
    public Converter<TKey,T> m_Creator;
    public CreatingDictionary() : base() { }
    public CreatingDictionary(Converter<TKey,T> creator) : base() { m_Creator = creator; }
    public new T this[TKey key] {
      get {
        T val;
        if (!base.TryGetValue(key, out val)) this[key] = val = m_Creator(key);
        return val;
      }
      set { base[key] = value; }
    }
  }
  public class DummyDictionary<TKey, T> : Dictionary<TKey, T>  where T:new() {
    /// <summary>
    /// A missing key returns the one static dummy shared by every instance of this closed type,
    /// without storing it; changes made to that instance show in all later misses.
    /// </summary>
    public new T this[TKey key] {
      get {
        T val;
        if (!base.TryGetValue(key, out val)) val = dummy;
        return val;
      }
      set { base[key] = value; }
    }
    static T dummy = new T();
    /// <summary>
    /// Unlike the indexer, stores a fresh instance for a missing key.
    /// </summary>
    protected T Get(TKey key) {
      T val;
      if (!base.TryGetValue(key, out val)) {
        val = new T();
        base[key] = val;
      }
      return val;
    }
  }
  public class CreatingSafeSortedList<TKey,TValue> : SafeDictionary<TKey,TValue,CreatingSortedList<TKey,TValue>>{
    public CreatingSafeSortedList(Converter<TKey,TValue> creator) {
      m_List.m_Creator = creator;
    }
    public new TValue this[TKey key] {
      get {
        lock (SyncRoot) {
          return m_List[key];
        }
      }
      set {
        lock (SyncRoot) {
          base[key] = value;
        }
      }
    }
    public void Execute(TKey key, Action<TValue> action) {
      lock (SyncRoot) action(this[key]);
    }
  }
  public class DefaultCreatingDictionary<TKey,T> : CreatingDictionary<TKey,T> where T:new() {
    static Converter<TKey,T> CreateInstanceDefault = (key) => {
      return new T();
    };
    public DefaultCreatingDictionary() : base(CreateInstanceDefault) { }
  }
  /// <summary>
  /// Reads of missing keys return default(T) instead of throwing.
  /// </summary>
  public class NullDictionary<TKey, T> : Dictionary<TKey, T> {
    public new T this[TKey key] {
      get {
        T val;
        if (!base.TryGetValue(key, out val)) val = default(T);
        return val;
      }
      set { base[key] = value; }
    }
    /// <summary>
    /// Returns the first match in Values order, or default(T) when none matches, which cannot be
    /// told from a matching default value.
    /// </summary>
    public T FindFirst(Predicate<T> pred) {
      foreach (var val in this.Values) {
        if (pred(val)) return val;
      }
      return default(T);
    }
  }
  public class NullSortedList<TKey,TValue> : SortedList<TKey,TValue> {
    public NullSortedList() : base() {}
    public NullSortedList(IDictionary<TKey,TValue> dictionary) : base(dictionary) {}
    public new TValue this[TKey key] {
      get {
        TValue val;
        if (!base.TryGetValue(key, out val)) val = default(TValue);
        return val;
      }
      set { base[key] = value; }
    }
  }
  /// <summary>
  /// The list serves as its own comparer, so sorting and binary search both go through Compare,
  /// which delegates to _comparer.
  /// </summary>
  public class OrderedList<T> : List<T>, IComparer<T> {
    IComparer<T> _comparer = Comparer<T>.Default;

    public OrderedList() : base() { }

    public OrderedList(IEnumerable<T> list) : base(list) {
      Sort(this);
    }

    /// <summary>
    /// A miss gives the complement of the insertion point. Example: list 1, 3, 5 and item 4:
    /// BinarySearch returns ~2, so 4 goes in at index 2.
    /// </summary>
    public int Add(T item) {
      int i = BinarySearch(item, this);
      if (i < 0) i = ~i;
      Insert(i, item);
      return i;
    }

    public bool Contains(T item) {
      int i = BinarySearch(item, this);
      return i >= 0;
    }

    /// <summary>
    /// Returns a negative complement of the insertion point, not -1, when the item is absent.
    /// </summary>
    public int IndexOf(T item) {
      return BinarySearch(item, this);
    }

    public void AddRange(IEnumerable<T> items) {
      foreach (var item in items) {
        Add(item);
      }
    }

    public virtual int Compare(T x, T y) {
      return _comparer.Compare(x, y);
    }

    /// <summary>
    /// Resorts the whole list so later binary searches match the new order.
    /// </summary>
    public void ApplyNewSorting(IComparer<T> comparer) {
      _comparer = comparer;
      Sort(_comparer);
    }

  }
}
