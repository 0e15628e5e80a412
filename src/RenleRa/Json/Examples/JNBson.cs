using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Bson;
using UnityEngine;

namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Simple class to show how to serialize an object to and from the BSON binary format.  This format uses Newtonsoft's Json library and
	/// can be used to load .bson binary data into Newtonsoft contructed objects.  There are more powerful features of 
	/// Newtonsoft's json library that won't be discussed here, so visit the following site for more information:
	/// http://json.net
	/// </summary>
	public class JNSimpleObjectModel
	{
		public int IntValue { get; set; }

		public float FloatValue { get; set; }

		public string StringValue { get; set; }

		public List<int> IntList { get; set; }

		public JNObjectType ObjectType { get; set; }
	}

	public class JNSubClassModel : JNSimpleObjectModel
	{
		public string SubClassStringValue { get; set; }
	}

	public class JNSimpleObjectSample
	{
		/// <summary>
		/// Simple JSON serilization
		/// </summary>
		public void Sample()
		{
			JNSimpleObjectModel p = new JNSimpleObjectModel
			{
				IntValue = 5,
				FloatValue = 4.98f,
				StringValue = "Simple Object",
				IntList = new List<int>() { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass
			};

			string packetJson = JsonConvert.SerializeObject(p);

			// need to use full declaration
			JNSimpleObjectModel deSerialized = JsonConvert.DeserializeObject<JNSimpleObjectModel>(packetJson);

			// The four list values survive the round trip, so this logs 4.
			Debug.Log(deSerialized.IntList.Count);
		}
	}

	public class JNBsonSample
	{
		/// <summary>
		/// Simple demonstration of serializing a JNObject out to BSON binary format and then serializing the object back in.
		/// </summary>
		public void Sample()
		{
			JNSimpleObjectModel p = new JNSimpleObjectModel
			{
				IntValue = 5,
				FloatValue = 4.98f,
				StringValue = "Simple Object",
				IntList = new List<int>() { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass
			};

			byte[] bsonData = new byte[0];

			using (MemoryStream bsonPacket = new MemoryStream())
			{
				// Disposing the writer finishes the BSON document before the bytes are read;
				// MemoryStream.ToArray still works after the stream is closed.
				using (BsonWriter bsonWriter = new BsonWriter(bsonPacket))
				{
					var serializer = new JsonSerializer();
					// BSON needs an object or array at the root; p is an object.
					serializer.Serialize(bsonWriter, p);
				}

				bsonData = bsonPacket.ToArray();

				// You could store the data as a string.  Here we convert to and from string to show it works, but you may
				// want to just store it as byte data.
				string base64PacketString = System.Convert.ToBase64String(bsonData);
				// print the text
				Debug.Log(base64PacketString);
			}

			JNSimpleObjectModel reserialized;

			// A new stream over the saved bytes starts at position 0, so the reader sees the whole
			// document.
			using (MemoryStream streamData = new MemoryStream(bsonData))
			{
				using (BsonReader reader = new BsonReader(streamData))
				{
					var serializer = new JsonSerializer();
					reserialized = serializer.Deserialize<JNSimpleObjectModel>(reader);
				}
			}

			// Guards against a null result before reading StringValue.
			if(reserialized != null)
				Debug.Log(reserialized.StringValue);

		}
	}
}
