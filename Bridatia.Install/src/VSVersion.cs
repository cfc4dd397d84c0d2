using System;

namespace Bridatia.Install
{
	/// <summary>
	/// Version of VS.NET studio.
	/// </summary>
	public enum VSVersion
	{
		/// <summary>
		/// VS.NET 2002
		/// </summary>
		VS2002,
		/// <summary>
		/// VS.NET 2003
		/// </summary>
		VS2003
	}
}
