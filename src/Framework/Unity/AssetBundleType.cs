/*
 * Asset bundle content kinds, numbered from 1: game objects or XML.
 */
namespace Framework.Unity
{
    public enum AssetBundleType
    {
        ASSETBUNDLE_GAMEOBJECT = 1,
        ASSETBUNDLE_XML = 2,
    }
}
