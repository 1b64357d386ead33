using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The underlined errors of one target, kept in ascending order of their start index.
	/// </summary>
	[ComVisible(false)]
	public class UnderlinedErrorCollection : ICollection
	{
		#region Member Variables

		private List<UnderlinedError> list = new List<UnderlinedError>();

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new, empty <see cref="UnderlinedErrorCollection"/>.
		/// </summary>
		public UnderlinedErrorCollection()
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The number of underlined errors.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// The underlined error at the specified index.
		/// </summary>
		public UnderlinedError this[int index]
		{
			get { return this.list[index]; }
		}

		#endregion //Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds an underlined error in its place by start index, after any that start at the same index.
		/// </summary>
		public void Add( UnderlinedError underlinedError )
		{
			int index = this.list.Count;
			while ( index > 0 && this.list[index - 1].Error.StartIndex > underlinedError.Error.StartIndex )
				index--;

			this.list.Insert( index, underlinedError );
		}

		#endregion //Add

		#region Clear

		/// <summary>
		/// Removes every underlined error.
		/// </summary>
		public void Clear()
		{
			this.list.Clear();
		}

		#endregion //Clear

		#region Remove

		/// <summary>
		/// Removes the underlined error; returns false if it was not in the collection.
		/// </summary>
		public bool Remove( UnderlinedError underlinedError )
		{
			return this.list.Remove( underlinedError );
		}

		/// <summary>
		/// Removes the underlined error at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
		}

		#endregion //Remove

		#region IndexOf

		/// <summary>
		/// Returns the index of the underlined error for an error with the same start index and
		/// word, or -1.
		/// </summary>
		public int IndexOf( Error error )
		{
			if ( error == null )
				return -1;

			for ( int i = 0; i < this.list.Count; i++ )
			{
				Error current = this.list[i].Error;
				if ( current.StartIndex == error.StartIndex && current.CheckedWord == error.CheckedWord )
					return i;
			}

			return -1;
		}

		#endregion //IndexOf

		#region GetUnderlinedErrorStartingAt

		/// <summary>
		/// Returns the index of the underlined error that starts at the char index; otherwise the
		/// bitwise complement of the index of the first one that starts after it.
		/// </summary>
		public int GetUnderlinedErrorStartingAt( int charIndex )
		{
			int low = 0, high = this.list.Count - 1;

			while ( low <= high )
			{
				int middle = ( low + high ) / 2;
				int start = this.list[middle].Error.StartIndex;

				if ( start == charIndex )
					return middle;

				if ( start < charIndex )
					low = middle + 1;
				else
					high = middle - 1;
			}

			return ~low;
		}

		#endregion //GetUnderlinedErrorStartingAt

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the underlined errors.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion //GetEnumerator

		#region ICollection

		void ICollection.CopyTo( Array array, int index )
		{
			( (ICollection)this.list ).CopyTo( array, index );
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return ( (ICollection)this.list ).SyncRoot; }
		}

		#endregion //ICollection

		#endregion //Methods
	}
}
