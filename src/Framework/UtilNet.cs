/*
 * Network helpers: protobuf-net (de)serialisation of message bodies, struct <-> bytes for the
 * message header, and address checks.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using Framework.OSAbstract;
using ProtoBuf;

namespace Framework
{
    public static class UtilNet
    {
        /// <summary>
        /// 序列化消息, 失败返回null
        /// </summary>
        public static byte[] SerializeNetMsg<T>(T msg)
        {
            // Any serialiser exception is logged with the message type's name and turned into
            // null, so callers must check the result before sending it.
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Serializer.Serialize(ms, msg);
                    // ToArray copies just the bytes written, not the stream's whole internal
                    // buffer.
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("序列化{0}失败\n {1}", typeof(T).Name, e));
                return null;
            }
        }

        /// <summary>
        /// 反序列化消息, 失败返回null
        /// </summary>
        public static T DeserializeNetMsg<T>(byte[] msg)
        {
            try
            {
                // A null msg makes this constructor throw, which the catch below turns into
                // default(T) like any other failure.
                using (MemoryStream ms = new MemoryStream(msg))
                {
                    return Serializer.Deserialize<T>(ms);
                }
            }
            catch (Exception e)
            {
                CSysLog.Instance.Write(SysLogLevel.ERR, string.Format("反序列化{0}失败\n {1}", typeof(T).Name, e));
                // For class message types default(T) is null; for a value type it is that type's
                // zero value.
                return default(T);
            }
        }

        public static byte[] StructToBytes<T>(T obj) where T : struct
        {
            // The buffer is sized by the marshalled layout of T, which can differ from its managed
            // size.
            byte[] buf = new byte[Marshal.SizeOf(typeof(T))];
            // Pinning stops the garbage collector from moving buf while its raw address is written
            // through; the finally releases the pin even if StructureToPtr throws.
            GCHandle handle = GCHandle.Alloc(buf, GCHandleType.Pinned);
            try
            {
                // false because the buffer is new and holds no earlier structure whose memory
                // would need freeing.
                Marshal.StructureToPtr(obj, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return buf;
        }

        /// <summary>
        /// 从buf开头读出结构体
        /// </summary>
        public static T BytesToStruct<T>(byte[] buf) where T : struct
        {
            // Only the first Marshal.SizeOf(T) bytes of buf are read, so trailing bytes after the
            // header are left alone.
            GCHandle handle = GCHandle.Alloc(buf, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        public static bool CheckIP(string ip)
        {
            IPAddress address;
            // Null is rejected before parsing; TryParse accepts IPv4 and IPv6 text but not host
            // names.
            return ip != null && IPAddress.TryParse(ip, out address);
        }

        public static bool CheckPort(ushort port)
        {
            // Zero is the only port rejected; every value from 1 to 65535 passes.
            return port != 0;
        }
    }
}
