using System;

namespace NorlaNix.HotReload.h
{
	/// <summary>
	/// Methods only, at most once each; carries no data, so presence is the signal.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal class MethodMarkerAttribute : Attribute
	{
		public MethodMarkerAttribute()
		{
		}
	}
}
