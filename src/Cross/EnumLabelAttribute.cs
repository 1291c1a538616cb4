/*
 * An attribute for enum members (fields) that carries a display label string, read back through
 * Label.
 */
using System;

namespace Cross {
	/// <summary>
	/// 列挙子のラベル
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumLabelAttribute : Attribute {
		public string Label { get; private set; }

		public EnumLabelAttribute(string label) {
			Label = label;
		}
	}
}
