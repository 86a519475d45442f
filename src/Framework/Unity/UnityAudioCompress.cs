/*
 * Turns an AudioClip into compressed bytes and back. Samples in the range -1 to 1 are scaled to
 * 16-bit integers, written as two bytes each and passed through UtilDataCompress. The reverse path
 * decompresses, pairs the bytes into shorts and builds a one-channel clip. Both directions use
 * BitConverter, so byte order follows the machine.
 */
using System;
using UnityEngine;

namespace Framework.Unity
{
    public class UnityAudioCompress : MonoBehaviour
    {
        //通过服务端返回的字节序列解压缩成AudioClip
        public static AudioClip GetDecompressAudioClip(byte[] byteData, int samples)
        {
            byteData = UtilDataCompress.DeCompress(byteData);

            // The samples argument becomes the clip's sampling frequency, so it must match the
            // rate used when recording.
            var clip = GetAudioClip(byteData, samples);

            return clip;
        }

        //通过压缩音频文件，获取压缩后的数据
        public static byte[] GetCompressData(AudioClip TargetAudio)
        {
            var clipdata = GetClipData(TargetAudio);

            // Returns null for a missing or empty clip instead of compressing empty data.
            if (clipdata == null || clipdata.Length == 0) return null;

            clipdata = UtilDataCompress.Compress(clipdata);

            return clipdata;

        }

        #region 功能函数

        //将字节序列转化成AudioClip
        static AudioClip GetAudioClip(byte[] data, int samples)
        {
            if (data == null || data.Length == 0) return null;

            //Unity的float类型取值为-1~1之间，而short取值范围是-32768~32767之间
            float rescaleFactor = 32767f;

            //每2个字节存储1个short，两两合并成一个短整型short并将其放大-1到1之间
            //重新将其存储到floatdata数组中       
            byte[] buffer = new byte[2];

            // An odd trailing byte is ignored; for example 7 bytes give 3 samples.
            int floatLength = data.Length / 2;

            float[] floatdata = new float[floatLength];

            for (int i = 0; i < floatLength; i++)
            {
                buffer[0] = data[i * 2];
                buffer[1] = data[i * 2 + 1];

                // Example: the bytes 0xFF 0x3F read little-endian give 16383, which becomes about
                // 0.49998.
                floatdata[i] = BitConverter.ToInt16(buffer, 0) / rescaleFactor;
            }

            //AudioClip除了需要待解压的数据，还需要指定声音声道（单声道）和采样频率
            var newClip = AudioClip.Create("newAudio", floatLength, 1, samples, false);
            newClip.SetData(floatdata, 0);

            return newClip;
        }


        //获取AudioClip的原数据字节序列
        static byte[] GetClipData(AudioClip TargetAudio)
        {
            if (null == TargetAudio) return null;

            // Reads samples-many floats from the start of the clip, which is the whole clip for a
            // single-channel recording.
            float[] floatdata = new float[TargetAudio.samples];
            TargetAudio.GetData(floatdata, 0);

            byte[] stream = new byte[floatdata.Length * 2];
            long rescaleFactor = 32767;

            for (int i = 0; i < floatdata.Length; i++)
            {
                // The cast truncates toward zero; for example 0.5 times 32767 is 16383.5 and
                // becomes 16383.
                short tempShort = (short)(floatdata[i] * rescaleFactor);
                var tempByte = BitConverter.GetBytes(tempShort);

                stream[i * 2] = tempByte[0];
                stream[i * 2 + 1] = tempByte[1];
            }

            if (stream == null || stream.Length <= 0)
            {
                return null;
            }

            return stream;
        }

        #endregion
    }
}
