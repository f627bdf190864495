/*
 * Serializable profile record sent by value through the server's load and unload calls; Length and
 * Quantity start at zero, strings empty, never null.
 */
using System;

namespace DorraLor.DLKitServer.Data
{
	[Serializable]
	public class StockProfileData
	{
		#region Public Fields

		public int Length = 0;
		public int Quantity = 0;
		public string Series = string.Empty;
		public string Code = string.Empty;

		public string InternalTreatment = string.Empty;
		public string InternalColor = string.Empty;
		public string ExternalTreatment = string.Empty;
		public string ExternalColor = string.Empty;

		#endregion
	}
}
