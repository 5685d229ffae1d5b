/*
 * Base types that give objects an identifier and order them by it: IDObject<T> holds an ID of any
 * type and compares IDs through Comparer<T>.Default, the int-keyed IDObject adds a hash fixed at
 * construction, and NamedObject adds a name that serves as both its string form and its
 * IKeyed<string> key.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;


namespace TORLAFEN.API.Bases {
    [ComVisible(false)]
	public class IDObject<T> : MarshalByRefObject, IComparable{
		internal T _id;

        /// <param name="id"></param>
		protected IDObject(T id)
		{
			this.ID = id;
		}

		public T ID {
		  get {
		    return this._id;
		  }
		  internal set {
		    this._id = value;
		  }
		}
		
        /// <param name="obj"></param>
		int IComparable.CompareTo(object obj) 
        {
			// The cast throws InvalidCastException when obj is not an IDObject<T>.
			var rhs = (IDObject<T>)obj;
			int result = DefaultComparer.Compare(ID, rhs.ID);
			return result;
		}

		protected static Comparer<T> DefaultComparer = Comparer<T>.Default;
	}

    [ComVisible(false)]
    public class IDObject : IDObject<int>, IComparable
    {
		/// <summary>
		/// Copied from id once, so the hash stays the same even if ID is later changed through the
		/// internal setter.
		/// </summary>
		private readonly int _hashId;

        /// <param name="id"></param>
        protected IDObject(int id) : base(id)
        {
            _hashId = id;
        }
		
        int IComparable.CompareTo(object obj) {
            IDObject rhs = obj as IDObject;
            int result = this.ID.CompareTo(rhs.ID);
			return result;
		}
        public override int GetHashCode() {
		    int hash = this._hashId;
            // Int32.GetHashCode returns the value itself, so an object with id 42 hashes to 42.
            hash = hash.GetHashCode();
		    return hash;
        }
	}

    [ComVisible(false)]
    public class NamedObject : IDObject, INamed,IKeyed<string>
    {
        /// <param name="id"></param>
        /// <param name="name"></param>
        public NamedObject(int id, string name) : base(id)
        {
            Name = name;
        }
       
        public string Name { get; internal set; }

        public override string ToString()
        {
            return Name;
        }

        #region IKeyed<string> Members

        string IKeyed<string>.Key
        {
            get { return Name; }
        }

        #endregion
    }

    
}
