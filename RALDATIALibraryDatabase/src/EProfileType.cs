/*
 * Assigns each profile kind a fixed integer code, with NotFound as 0 so an unset value reads as
 * NotFound. Code 3 has no name.
 */
using System;

namespace RALDATIA.Library.Database
{
	/// <summary>Type of profiles</summary>
	public enum EProfileType
	{
		NotFound		= 0,
		CHS				= 1,
		RHS				= 2,
		EHS				= 4,
		IH				= 5,
		IHtaper			= 6,
		L				= 7,
		UC				= 8,
		UCtaper			= 9,
		WeldedL			= 10,
		T				= 11,
		CircularSolid	= 12
	}
}
