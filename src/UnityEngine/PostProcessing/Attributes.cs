/*
 * Declares four inspector attributes that only carry data for a property drawer: a name with a
 * public dirty flag, a float minimum, a method name, and one with no fields that acts purely as a
 * marker.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
	public sealed class GetSetAttribute : PropertyAttribute
	{
		public readonly string name;
		public bool dirty;
		public GetSetAttribute(string name) { this.name = name; }
	}

	public sealed class MinAttribute : PropertyAttribute
	{
		public readonly float min;
		public MinAttribute(float min) { this.min = min; }
	}
	
	public sealed class TrackballAttribute : PropertyAttribute
	{
		public readonly string method;
		public TrackballAttribute(string method) { this.method = method; }
	}

	public sealed class TrackballGroupAttribute : PropertyAttribute { }
}
