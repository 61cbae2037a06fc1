/*
 * Turns objects into XML strings and back, given the target type.
 */
namespace Enterprise.Common.XmlSerialization
{
	using System;

	public interface IXmlSerializerProvider
	{
		string Serialize(object value);

		object Deserialize(string xml, Type type);
	}
}
