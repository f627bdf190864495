/*
 * Lists StockFitting wrappers; ToArrayData returns their wrapped records in list order, shared
 * rather than copied, or an empty array for an empty list.
 */
using System.Collections.Generic;

using DorraLor.DLKitServer;
using DorraLor.DLKitServer.Data;

namespace DorraLor.DLKitServer.Data
{
	public class StockFittingCollection : List<StockFitting>
	{
		public StockFittingData[] ToArrayData()
		{
			StockFittingData[] array = new StockFittingData[Count];
			for( int i = 0; i < Count; i++ )
			{
				array[i] = this[i].Data;
			}
			return array;
		}
	}
}
