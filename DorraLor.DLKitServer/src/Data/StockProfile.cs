/*
 * Wraps a serializable StockProfileData record for a stock profile. Each property reads or writes
 * one record field directly, so the wrapper holds no state beyond the record reference, and edits
 * made here are visible through Data.
 */
using System;

namespace DorraLor.DLKitServer.Data
{
	public class StockProfile
	{
		#region Private Fields

		private readonly StockProfileData _data;

		#endregion

		#region Public Properties

		public StockProfileData Data { get { return _data; } }

		public string Series
		{
			get { return _data.Series; }
			set { _data.Series = value; }
		}

		public string Code
		{
			get { return _data.Code; }
			set { _data.Code = value; }
		}

		public string InternalTreatment
		{
			get { return _data.InternalTreatment; }
			set { _data.InternalTreatment = value; }
		}

		public string InternalColor
		{
			get { return _data.InternalColor; }
			set { _data.InternalColor = value; }
		}

		public string ExternalTreatment
		{
			get { return _data.ExternalTreatment; }
			set { _data.ExternalTreatment = value; }
		}

		public string ExternalColor
		{
			get { return _data.ExternalColor; }
			set { _data.ExternalColor = value; }
		}

		public int Length
		{
			get { return _data.Length; }
			set { _data.Length = value; }
		}

		public int Quantity
		{
			get { return _data.Quantity; }
			set { _data.Quantity = value; }
		}

		#endregion

		#region Object Model

		/// <summary>
		/// Stores the given record itself, not a copy, so this wrapper and the caller share it;
		/// passing null makes each later property access throw NullReferenceException.
		/// </summary>
		public StockProfile( StockProfileData data )
		{
			_data = data;
		}

		public StockProfile() : this( new StockProfileData() )
		{
		}
		#endregion
	}
}
