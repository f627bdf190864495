/*
 * Lists StockProfile wrappers; ToArrayData returns their wrapped records in list order, shared
 * rather than copied, or an empty array for an empty list.
 */
using System.Collections.Generic;


using DorraLor.DLKitServer;
using DorraLor.DLKitServer.Data;
namespace DorraLor.DLKitServer.Data
{
	public class StockProfileCollection : List<StockProfile>
	{
		public StockProfileData[] ToArrayData()
		{
			StockProfileData[] array = new StockProfileData[Count];
			for( int i = 0; i < Count; i++ )
			{
				array[i] = this[i].Data;
			}
			return array;
		}
	}
}
