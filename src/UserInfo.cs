/*
 * Holds the user's shared data as static properties, each a plain get and set over a static field
 * with no initial value, so every list, the text, Res and SendDelyCount are null until something
 * assigns them. Setters replace the whole object, so a list reference taken earlier goes stale
 * once a reload assigns a new list.
 */
using System.Collections.Generic;

namespace ModeClassLibrary
{
    /// <summary>
    /// The user's data as FileManager loads and saves it.
    /// </summary>
    public static class UserInfo
    {
        private static List<string> sendList;

        private static List<string> banSendList;

        private static List<string> imgList;

        private static string sendTxtBox;

        /// <summary>
        /// Callers use Res both for CreateOneResource and for ResourcesDic lookups, so it must be
        /// assigned before either.
        /// </summary>
        private static Resource res;

        /// <summary>
        /// XmlManager.SaveXml writes nothing while this is null, and XmlManager.InitUserInfo always
        /// assigns it, with a new instance when reading fails.
        /// </summary>
        private static MessageSendDelyCount sendDelyCount;

        /// <summary>
        /// 地址本
        /// </summary>
        public static List<string> SendList
        {
            get
            {
                return sendList;
            }
            set
            {
                sendList = value;
            }
        }

        /// <summary>
        /// 好友列表
        /// </summary>
        public static List<string> BanSendList
        {
            get
            {
                return banSendList;
            }
            set
            {
                banSendList = value;
            }
        }

        /// <summary>
        /// 图片名称
        /// </summary>
        public static List<string> ImgList
        {
            get
            {
                return imgList;
            }
            set
            {
                imgList = value;
            }
        }

        /// <summary>
        /// 文本
        /// </summary>
        public static string SendTxtBox
        {
            get
            {
                return sendTxtBox;
            }
            set
            {
                sendTxtBox = value;
            }
        }

        /// <summary>
        /// 中转站
        /// </summary>
        public static Resource Res
        {
            get
            {
                return res;
            }
            set
            {
                res = value;
            }
        }

        /// <summary>
        /// 发送延时设置
        /// </summary>
        public static MessageSendDelyCount SendDelyCount
        {
            get
            {
                return sendDelyCount;
            }
            set
            {
                sendDelyCount = value;
            }
        }
    }
}
