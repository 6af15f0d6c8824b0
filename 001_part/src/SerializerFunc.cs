/*
 * Converts messages to and from byte arrays by running them through one shared static
 * SerializeInterface instance over a MemoryStream.
 */
using System.IO;

namespace ProtoBuf
{
    /// <summary>
    /// Turns protocol messages into bytes and back, through the one SerializeInterface model.
    /// </summary>
    public static class SerializerFunc
    {
        private static readonly SerializeInterface model = new SerializeInterface();

        public static byte[] Serialize<T>(T message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                model.Serialize(stream, message);
                // ToArray copies the written bytes, so the returned array stays usable after the
                // stream is disposed.
                return stream.ToArray();
            }
        }

        public static T Deserialize<T>(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                // The cast throws if the model returns an object that is not a T.
                return (T)model.Deserialize(stream, null, typeof(T));
            }
        }
    }
}
