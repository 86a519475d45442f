/*
 * A data holder for one server resource-list entry: only settable properties, with no checks and
 * no behaviour.
 */
namespace Framework
{
    /// <summary>
    /// 服务器资源列表中的一项(AssetBundle或服务器配置XML)
    /// </summary>
    public class AssetBundleData
    {
        public string ID { get; set; }

        public string FileName { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// 用途, 决定由哪个配置管理器加载
        /// </summary>
        public int UseType { get; set; }

        public int Type { get; set; }

        public string ServerUrl { get; set; }

        public string ExtendedData { get; set; }

        public string Explain { get; set; }
    }
}
