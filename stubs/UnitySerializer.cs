// Stand-in for UnitySerializer: a binary writer and reader of the values that the game sends, read back in the order
// they were written.
using System.IO;
using UnityEngine;

public class UnitySerializer {
	readonly MemoryStream stream = new MemoryStream();
	readonly BinaryWriter writer;
	readonly BinaryReader reader;

	public UnitySerializer() { writer = new BinaryWriter(stream); }
	public UnitySerializer(byte[] data) { reader = new BinaryReader(new MemoryStream(data)); }

	public byte[] ByteArray => stream.ToArray();
	public void Serialize(float value) => writer.Write(value);
	public void Serialize(Vector3 v) { Serialize(v.x); Serialize(v.y); Serialize(v.z); }
	public void Serialize(Quaternion q) { Serialize(q.x); Serialize(q.y); Serialize(q.z); Serialize(q.w); }
	public float DeserializeFloat() => reader.ReadSingle();
	public Vector3 DeserializeVector3() => new Vector3(DeserializeFloat(), DeserializeFloat(), DeserializeFloat());
	public Quaternion DeserializeQuaternion() => new Quaternion(DeserializeFloat(), DeserializeFloat(), DeserializeFloat(), DeserializeFloat());
}
