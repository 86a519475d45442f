// Stand-in for UnityEngine's rendering, animation, audio, particle and collider types: blank data holders.
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader, even for an unknown name, where Unity returns null.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Color color { get; set; }
        public int renderQueue { get; set; }
        public Texture mainTexture { get; set; }
        public void SetColor(string name, Color value) { }
    }

    public class Texture : Object { }

    public enum TextureFormat { RGB24 = 3 }

    public sealed class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
        public void Compress(bool highQuality) { }
        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }
        public static RenderTexture active { get; set; }
    }

    public class Renderer : Component
    {
        Material mat;
        Material[] mats;
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
        /// <summary>
        /// The same object as material here; in Unity, material gives a per-renderer copy and
        /// sharedMaterial gives the shared asset.
        /// </summary>
        public Material sharedMaterial { get { return material; } }
        public Material[] materials { get { return mats ?? (mats = new[] { material }); } set { mats = value; } }
        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class Mesh : Object
    {
        public Vector2[] uv { get; set; } = new Vector2[0];
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m;
        public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
        public Mesh sharedMesh { get { return m; } }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Always 0 in this stub, so code that waits for an animation to reach its end never sees
        /// it advance.
        /// </summary>
        public float normalizedTime { get { return 0; } }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public sealed class Animation : Behaviour
    {
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
    }

    public class ScriptableObject : Object { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        public int frequency { get; private set; } = 44100;
        /// <summary>
        /// Counts every channel's values (lengthSamples × channels from Create), while Unity's
        /// samples is the length per channel.
        /// </summary>
        public int samples { get { return data.Length; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            for (int i = 0; i < data.Length && offsetSamples + i < this.data.Length; i++) data[i] = this.data[offsetSamples + i];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            for (int i = 0; i < data.Length && offsetSamples + i < this.data.Length; i++) this.data[offsetSamples + i] = data[i];
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { isPlaying = false; }
    }

    public sealed class AudioListener : Behaviour { }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public sealed class Camera : Behaviour
    {
        static Camera mainCamera;
        /// <summary>
        /// Creates a camera when none is cached, where Unity returns null if no camera is tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return mainCamera ? mainCamera : (mainCamera = new GameObject("Main Camera").AddComponent<Camera>()); } }
        public RenderTexture targetTexture { get; set; }
        public float orthographicSize { get; set; } = 1;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public void Render() { }
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(); }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }

    public sealed class ParticleSystem : Component
    {
        public int maxParticles { get; set; } = 1000;
        public void Play() { }
        public void Stop() { }
    }
}
