// On the 3D camera: remembers the camera's placed position, to which camera shakes return.
using UnityEngine;

namespace Framework.Unity
{
    public class AdaptationCamera3DPos : MonoBehaviour
    {
        public Vector3 FixedPosition { get; private set; }

        void Awake()
        {
            FixedPosition = transform.position;
        }
    }
}
