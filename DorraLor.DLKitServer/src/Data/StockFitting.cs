/*
 * Wraps a serializable StockFittingData record in a class with properties. Every getter and setter
 * reads or writes the matching field of the wrapped record, so a change made here shows up in Data
 * at once.
 */
namespace DorraLor.DLKitServer.Data
{
	public class StockFitting
	{
		#region Private Fields

		private readonly StockFittingData _data;

		#endregion

		#region Public Properties

		public StockFittingData Data { get { return _data; } }

		public string Brand
		{
			get { return _data.Brand; }
			set { _data.Brand = value; }
		}
		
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
		
		public FittingCategory Category
		{
			get { return _data.Category; }
			set { _data.Category = value; }
		}
		
		public string Treatment
		{
			get { return _data.Treatment; }
			set { _data.Treatment = value; }
		}
		
		public string Color
		{
			get { return _data.Color; }
			set { _data.Color = value; }
		}
		
		public int Quantity
		{
			get { return _data.Quantity; }
			set { _data.Quantity = value; }
		}

		#endregion

		#region Object Model

		/// <summary>
		/// Keeps the given record itself, not a copy, so caller and wrapper share it; a null
		/// argument makes every later property access throw.
		/// </summary>
		public StockFitting( StockFittingData data )
		{
			_data = data;
		}
		
		public StockFitting() : this( new StockFittingData() )
		{
		}
		#endregion
	}
}
