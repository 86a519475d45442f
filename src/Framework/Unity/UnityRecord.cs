/*
 * Records microphone voice on demand and leaves the compressed result in RecordByteData.
 * Recording(true) clears old data and starts a looping 60-second microphone clip. Update tracks
 * the elapsed time and stops the recording after MaxRecordTime. Recording(false) copies the
 * recorded part into a new clip and compresses it with UnityAudioCompress.
 */
using UnityEngine;

namespace Framework.Unity
{
    public class UnityRecord : MonoBehaviour
    {
        public delegate void RecordStart(bool isStart);

        /// <summary>
        /// Called with true at start and false at stop, including the automatic stop; it is cleared
        /// when the component is disabled.
        /// </summary>
        public RecordStart OnRecordStart;

        public byte[] RecordByteData { get; private set; }

        public const int MaxRecordTime = 59;
        /// <summary>
        /// Used both as the microphone sampling rate and to turn seconds into sample counts.
        /// </summary>
        public const int Samples = 10000;

        private string microphonename = "audioClip";
        private AudioClip audioClip;
        private float startRecordTime;
        private bool canRecord;
        private float RecordedTime;

        void Start()
        {
            canRecord = false;
        }

        void Update()
        {
            if (canRecord)
            {
                RecordedTime = Time.time - startRecordTime;

                // Stopping after 59 seconds keeps the recording inside the 60-second looping
                // buffer, so it never wraps over its own start.
                if (RecordedTime > MaxRecordTime)
                {
                    Recording(false);
                }
            }
        }





        void OnDisable()
        {

            ClearRecordData(); ;
            canRecord = false;

            // Because the callback is dropped, listeners must subscribe again after the component
            // is re-enabled.
            OnRecordStart = null;
        }

        /// <summary>
        /// 控制开始或者停止录制语音，结束后获取录音数据
        /// </summary>
        /// <param name="isPress">true 开始录制，false 停止录制</param>
        public void Recording(bool isPress)
        {
            if (null != OnRecordStart)
            {
                OnRecordStart(isPress);
            }

            if (isPress)
            {
                //开始前需要清空
                ClearRecordData();
                startRecordTime = Time.time;
                canRecord = true;
                audioClip = Microphone.Start(microphonename, true, 60, Samples);

            }
            else
            {
                canRecord = false;
                Microphone.End(microphonename);

                // Recordings under half a second are discarded, and RecordByteData stays null from
                // the clear at start.
                if (RecordedTime < 0.5 || null == audioClip) return;

                // RecordedTime is the elapsed time as of the last Update; for example 3.2 seconds
                // gives 32000 samples. They are copied from the start of the microphone clip, so
                // the unused rest of the 60-second buffer is left out.
                int recordsamples = (int)(Samples * RecordedTime);
                float[] playfloatdata = new float[recordsamples];
                AudioClip newAudioClip = new AudioClip();
                newAudioClip = AudioClip.Create("tempAudio", playfloatdata.Length, 1, Samples, false);
                audioClip.GetData(playfloatdata, 0);
                newAudioClip.SetData(playfloatdata, 0);

                RecordByteData = UnityAudioCompress.GetCompressData(newAudioClip);
            }
        }

        void ClearRecordData()
        {
            RecordByteData = null;
            audioClip = null;
            startRecordTime = 0;
            RecordedTime = 0;
        }

    }
}
