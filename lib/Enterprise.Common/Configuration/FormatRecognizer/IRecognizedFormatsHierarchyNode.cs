namespace Enterprise.Configuration.FormatRecognizer
{
	using System.Collections.Generic;

	/// <summary>
	/// A node of the hierarchy of recognized file formats.
	/// </summary>
	public interface IRecognizedFormatsHierarchyNode
	{
		ulong Id { get; }

		string Caption { get; }

		IEnumerable<IRecognizedFormatsHierarchyNode> Children { get; }

		IEnumerable<ulong> FormatIds { get; }
	}
}
