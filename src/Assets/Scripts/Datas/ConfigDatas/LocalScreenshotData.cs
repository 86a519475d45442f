/*
 * Plain record of one locally stored screenshot, with its picture type taken from the nested enum.
 */
namespace Assets.Scripts.Datas.ConfigDatas
{
    public class LocalScreenshotData
    {
        /// <summary>
        /// Numbering starts at 1, so the later members are 2 to 5, and a default zero PictrueType
        /// matches no named member.
        /// </summary>
        public enum PictrueTypeDefine 
        {
	        PicType_SNG = 1,
	        PicType_Game,
	        PicType_UserInfo,
	        PicType_HeadsUpWin,
            PicType_ShowGirl,
        }


        public string PicName;		///图片名字-唯一索引
        public string GamePicPath;  //图片保存在游戏中的路径
        public string PhonePicPath; //手机中路径
        public long CreateTime;	//创建时间
        public PictrueTypeDefine PictrueType;	//图片类型
        public bool HasPic;     //图片是否存在 不存在点击则会自动删除
    }
}
