/*
 * Plain serializable fitting record, which remoting copies by value across the TCP channel;
 * strings start empty rather than null, Quantity zero.
 */
using System;

namespace DorraLor.DLKitServer.Data
{
	[Serializable]
	public class StockFittingData
	{
		#region Public Fields

		public string Brand = string.Empty;
		public string Series = string.Empty;
		public string Code = string.Empty;
		public FittingCategory Category = FittingCategory.None;
		public string Treatment = string.Empty;
		public string Color = string.Empty;
		public int Quantity = 0;

		#endregion
	}
}
