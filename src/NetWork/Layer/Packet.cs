using System;
using Com.Cyvenex.H1.Communication;

namespace NetWork.Layer
{
	/// <summary>
	/// Called once per request with the reply packet; success is false when the request failed
	/// or the server answered with an ErrorMessage.
	/// </summary>
	public delegate void HttpHandler(Packet packet, bool success);

	/// <summary>
	/// One message on the wire: a 4-byte big-endian opcode followed by the protobuf body of the
	/// message that PBConvert maps to that opcode.
	/// </summary>
	public class Packet
	{
		public int opCode;
		public object csb;

		public object msgContent { get { return csb; } }
		public object ServerPak { get { return csb; } }

		public Packet(int opCode, object csb)
		{
			this.opCode = opCode;
			this.csb = csb;
		}

		public byte[] ToBytes()
		{
			byte[] body = PBConvert.toBytes(opCode, csb);
			byte[] data = new byte[4 + body.Length];
			data[0] = (byte)(opCode >> 24);
			data[1] = (byte)(opCode >> 16);
			data[2] = (byte)(opCode >> 8);
			data[3] = (byte)opCode;
			Buffer.BlockCopy(body, 0, data, 4, body.Length);
			return data;
		}

		/// <summary>
		/// Decodes a packet; csb is null when the opcode is not one PBConvert knows.
		/// </summary>
		public static Packet FromBytes(byte[] data)
		{
			int code = (data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3];
			return new Packet(code, PBConvert.toObject(code, data, 4, data.Length - 4));
		}
	}
}
