using System;

namespace DorraLor.DLKitServer.Data
{
	/// <summary>
	/// Byte-backed and serializable so it travels inside data objects; None (0) is the value new
	/// fittings start with.
	/// </summary>
	[Serializable]
	public enum FittingCategory : byte
	{
		/// <summary>Unknown category</summary>
		None = 0,
		/// <summary>Parts count</summary>
		Piece = 1,
		/// <summary>Length measured</summary>
		Linear = 2,
		/// <summary>Square measured</summary>
		Square = 3,
		/// <summary>Inserts generide supply</summary>
		Gasket = 4,
	}
}
