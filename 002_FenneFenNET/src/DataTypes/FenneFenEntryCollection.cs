using System;

namespace FenneFen.NET.DataTypes
{
	/// <summary>
	/// Contains a collection of Entries.
	/// </summary>
	public class FenneFenEntryCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// The cast throws InvalidCastException only if the list holds some other type, which
		/// OnValidate rejects on add, insert and set.
		/// </summary>
		public FenneFenEntry this[int index] 
		{
			get 
			{
				return( (FenneFenEntry) List[index] );
			}
			set 
			{
				List[index] = value;
			}
		}

		public int Add(FenneFenEntry value) 
		{
			return( List.Add(value) );
		}

		public int IndexOf(FenneFenEntry value) 
		{
			return( List.IndexOf(value) );
		}

		public void Insert(int index, FenneFenEntry value) 
		{
			List.Insert(index, value);
		}

		public void Remove(FenneFenEntry value) 
		{
			List.Remove(value);
		}

		public bool Contains(FenneFenEntry value) 
		{
			return( List.Contains(value) );
		}

		protected override void OnInsert(int index, Object value )
		{}

		protected override void OnRemove(int index, Object value )
		{}

		protected override void OnSet(int index, Object oldValue, Object newValue )
		{}

		/// <summary>
		/// The exact type match is possible because FenneFenEntry is sealed. A null value throws
		/// NullReferenceException here, not ArgumentException. Type.GetType with a
		/// namespace-qualified name without an assembly finds the type only in the calling assembly
		/// or mscorlib.
		/// </summary>
		protected override void OnValidate(Object value )
		{
			if (value.GetType() != Type.GetType("FenneFen.NET.DataTypes.FenneFenEntry"))
				throw new ArgumentException( "value must be of type FenneFenEntry.", "value" );
		}
	}
}
