using System;
using NorlaNix.HotReload.HarmonyLib;

namespace NorlaNix.HotReload.h
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
	internal class PatchBeforeAttribute : HarmonyAttribute
	{
		/// <summary>
		/// Called with no arguments, before gets an empty array, never null.
		/// </summary>
		public PatchBeforeAttribute(params string[] before)
		{
			base.info.before = before;
		}
	}
}
