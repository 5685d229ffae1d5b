/*
 * Read-only, indexable wrappers over arrays that only code inside this assembly can fill, through
 * SetArray. Length reports 0 until an array has been set, while the indexer reads the held array
 * directly. The generic ValueList backs the uint, float and DateTime lists, IntList stores uints
 * but returns ints, and StringList holds strings.
 */
using System;
using System.Runtime.InteropServices;

namespace TORLAFEN.API.Bases
{
   [Serializable]
   [ComVisible(false)]
   public class ValueList<T>
   {
      T[] _array;

      public int Length
      {
         get { return _array == null ? 0 : _array.Length; }
      }

      public T this[int index]
      {
         get { return _array[index]; }
      }

      internal void SetArray(T[] newArray)
      {
         // The caller's array is held by reference, so any later changes to it show through the
         // list.
         _array = newArray;
      }
   }

   [Serializable]
   [ComVisible(false)]
   public class UintList : ValueList<uint>
   {
   }

   [Serializable]
   [ComVisible(false)]
   public class FloatList : ValueList<float>
   {
   }

   [Serializable]
   [ComVisible(false)]
   public class DateTimeList : ValueList<DateTime>
   {
   }

   [Serializable]
   [ComVisible(false)]
   public class IntList
   {
      uint[] _array;

      public int Length
      {
         get { return _array == null ? 0 : _array.Length; }
      }

      public int this[int index]
      {
         // In an unchecked context, values above int.MaxValue come back negative; for example,
         // 4294967295 reads as -1.
         get { return (int)_array[index]; }
      }

      internal void SetArray(uint[] newArray)
      {
         _array = newArray;
      }
   }

   [Serializable]
   [ComVisible(false)]
   public class StringList
   {
      string[] _array;

      public int Length
      {
         get { return _array == null ? 0 : _array.Length; }
      }

      public string this[int index]
      {
         get { return _array[index]; }
      }

      internal void SetArray(string[] newArray)
      {
         _array = newArray;
      }
   }
}
