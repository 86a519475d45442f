/*
 * Packs byte arrays into BZip2 form and unpacks them again, each time wrapping the input array in
 * a memory stream and copying the written output back out as a new array. Both methods catch any
 * error from the library, log it and return null, so callers must check for null; on success they
 * log the input and output lengths at DEBUG level.
 */
using System;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Framework;
using Framework.OSAbstract;

/// <summary>
/// 数据压缩解压缩工具类
/// </summary>
public class UtilDataCompress
{
    /// <summary>
    /// 压缩数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns> 
    public static byte[] Compress(byte[] data)
    {
        // A null data array throws here, outside the try, so that error reaches the caller
        // unlogged instead of becoming a null result.
        using (MemoryStream memInput = new MemoryStream(data, 0, data.Length))
        {
            using (MemoryStream memOut = new MemoryStream())
            {
                byte[] output = null;

                try
                {
                    // False leaves the closing of both streams to the enclosing using blocks.
                    BZip2.Compress(memInput, memOut, false, 4096);
                    output = memOut.ToArray();
                }
                catch (Exception e)
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("压缩数据失败[{0}]", e.ToString()));

                    return null;
                }
                // Output cannot be null here, because any failure has already returned.
                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("压缩时源数据长度[{0}]，压缩后的长度[{1}]", data.Length, output.Length));

                return output;
            }
        }
    }

    /// <summary>
    /// 解压数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static byte[] DeCompress(byte[] data)
    {
        // As in Compress, a null data array throws here and is not caught.
        using (MemoryStream memInput = new MemoryStream(data, 0, data.Length))
        {
            using (MemoryStream memOut = new MemoryStream())
            {
                byte[] output = null;

                try
                {
                    // Input that is not a valid BZip2 stream throws inside the try and ends in a
                    // logged null result.
                    BZip2.Decompress(memInput, memOut, false);
                    output = memOut.ToArray();
                }
                catch (Exception e)
                {
                    Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("解压数据失败[{0}]", e.ToString()));
                    return null;
                }

                Singleton<CSysLog>.Instance.Write(SysLogLevel.DEBUG, string.Format("解压时源数据长度[{0}]，解压后的长度[{1}]", data.Length, output.Length));

                return output;
            }
        }
    }

}
