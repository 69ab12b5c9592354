using System.IO;
using System.Xml.Serialization;

namespace ModeClassLibrary
{
    /// <summary>
    /// Keeps the send-delay settings in an XML file beside the other data files.
    /// </summary>
    internal static class XmlManager
    {
        private const string xmlPath = "./Reader/xbUserInfo.xml";

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(MessageSendDelyCount));

        /// <summary>
        /// 读取用户设置
        /// </summary>
        internal static void InitUserInfo()
        {
            try
            {
                using (FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read))
                {
                    UserInfo.SendDelyCount = (MessageSendDelyCount)serializer.Deserialize(fs);
                }
            }
            catch
            {
                // A missing or unreadable file gives fresh settings.
                UserInfo.SendDelyCount = new MessageSendDelyCount();
            }
        }

        /// <summary>
        /// 保存用户设置
        /// </summary>
        internal static void SaveXml()
        {
            try
            {
                if (UserInfo.SendDelyCount != null)
                {
                    using (FileStream fs = new FileStream(xmlPath, FileMode.Create))
                    {
                        serializer.Serialize(fs, UserInfo.SendDelyCount);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
