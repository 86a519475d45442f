/*
 * Writes screenshots to PNG files: the whole screen through Unity, a rectangle of the screen, or
 * one camera's render. The two rectangle methods are coroutines and must be run with
 * StartCoroutine. They wait for the end of the frame, so the frame has finished drawing before any
 * pixels are read.
 */
using UnityEngine;
using System.Collections;
using Framework;
using System.Collections.Generic;
using System.IO;

namespace Assets.Scripts.Manager.Common
{
    class ScreenShotManager :Singleton<ScreenShotManager>
    {
        public ScreenShotManager()
        { 
        }
        /// <summary>
        /// 截屏
        /// </summary>
        public void CaptureByUnity(string mFileName)
        {
            //捕获整个屏幕 
            Application.CaptureScreenshot(mFileName);
        }

        /// <summary>
        /// 按截图范围截图
        /// </summary>
        public IEnumerator CaptureByRect(Rect mRect, string mFileName, List<GameObject> toDestoryObjs)
        {
            // Reading earlier in the frame could pick up a partly drawn image.
            yield return new WaitForEndOfFrame();
            // Width and height are truncated to int, so a width of 100.7 gives 100 pixels; RGB24
            // drops alpha.
            Texture2D mTexture = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGB24, false);
            mTexture.ReadPixels(mRect, 0, 0);
            mTexture.Apply();
            byte[] bytes = mTexture.EncodeToPNG();
            File.WriteAllBytes(mFileName, bytes);
            GameObject.Destroy(mTexture);
            yield return null;

            //destory
            if (null != toDestoryObjs)
            {
                // These objects are destroyed one frame after the file is written, so they are
                // still present in the captured pixels.
                for (int i = 0; i < toDestoryObjs.Count; ++i)
                {
                    GameObject.DestroyImmediate(toDestoryObjs[i]);
                }
            }
        }

        /// <summary>
        /// 截屏，相机截图
        /// </summary>
        public IEnumerator CaptureByCamera(Camera mCamera, Rect mRect, string mFileName)
        {
            yield return new WaitForEndOfFrame();
            RenderTexture mRender = new RenderTexture((int)mRect.width, (int)mRect.height, 0);
            mCamera.targetTexture = mRender;
            mCamera.Render();
            // Making the render texture active makes the following ReadPixels read from it instead
            // of the screen. A depth of 0 gives the texture no depth buffer.
            RenderTexture.active = mRender;

            Texture2D mTexture = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGB24, false);
            mTexture.ReadPixels(mRect, 0, 0);
            mTexture.Apply();

            // Both are reset so the camera draws to the screen again and nothing refers to mRender
            // when it is destroyed.
            mCamera.targetTexture = null;
            RenderTexture.active = null;
            GameObject.Destroy(mRender);
            //最后将这些纹理数据，成一个png图片文件  
            byte[] bytes = mTexture.EncodeToPNG();
            File.WriteAllBytes(mFileName, bytes);
            GameObject.Destroy(mTexture);
        }
    }
}
