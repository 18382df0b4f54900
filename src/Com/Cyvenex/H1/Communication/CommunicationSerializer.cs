using System;
using System.IO;
using ProtoBuf.Meta;

namespace Com.Cyvenex.H1.Communication
{
	/// <summary>
	/// Reads and writes the protocol messages with protobuf-net's model of their [ProtoContract] types.
	/// </summary>
	public class CommunicationSerializer
	{
		private readonly TypeModel model = RuntimeTypeModel.Default;

		public object Deserialize(Stream source, object value, Type type)
		{
			return model.Deserialize(source, value, type);
		}

		public void Serialize(Stream dest, object value)
		{
			model.Serialize(dest, value);
		}
	}
}
