/*
 * Remote contract that DLKitBaseServer implements: there Test returns true, and each load or
 * unload call takes records under a job name and returns false.
 */
using DorraLor.DLKitServer.Data;

namespace DorraLor.DLKitServer
{
	public interface IDLKitServer
	{
		bool Test();

		bool LoadStockFittings( string jobName, StockFittingData[] fittings );
		bool LoadStockProfiles( string jobName, StockProfileData[] profiles );
		bool UnloadStockFittings( string jobName, StockFittingData[] fittings );
		bool UnloadStockProfiles( string jobName, StockProfileData[] profiles );
	}
}
