using System;

namespace NorlaNix.HotReload.h
{
	/// <summary>
	/// AllowMultiple lets one method, class or parameter carry several of these.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Parameter, AllowMultiple = true)]
	internal class PatchInfoAttribute : Attribute
	{
		private string id;

		private int priority;

		private string description;

		public string Id
		{
			get { return id; }
			private set { id = value; }
		}

		public int Priority
		{
			get { return priority; }
			private set { priority = value; }
		}

		public string Description
		{
			get { return description; }
			private set { description = value; }
		}

		public PatchInfoAttribute(string id)
			: this(id, null)
		{
		}

		public PatchInfoAttribute(int priority)
			: this(priority, null)
		{
		}

		public PatchInfoAttribute(string id, string description)
		{
			Id = id;
			// -1 marks an attribute made from an id rather than a priority.
			Priority = -1;
			Description = description;
		}

		public PatchInfoAttribute(int priority, string description)
		{
			// A priority-made attribute has a null Id, so no constructor sets both an id and a
			// priority.
			Id = null;
			Priority = priority;
			Description = description;
		}
	}
}
