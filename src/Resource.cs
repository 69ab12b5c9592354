/*
 * Keeps resources grouped by type. Five ResType entries, each with a regular expression and a
 * format string, each own one key-to-value dictionary. New keys are built by raising the type's
 * Count and formatting it, so "[#图片{0}#]" with a Count of 3 gives "[#图片3#]". LoadResource works
 * the other way and finds the type from the pattern a stored key matches. FileManager fills these
 * dictionaries from disk through LoadResource and writes ResourcesDic back out.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ModeClassLibrary
{
    public class Resource
    {
        private Dictionary<ResType, Dictionary<string, string>> resourceDic = null;
        public Dictionary<ResType, Dictionary<string, string>> ResourcesDic
        {
            get { return resourceDic; }
            set { resourceDic = value; }
        }

        public Resource()
        {
            initResources();
        }
        /// <summary>
        /// Linear search by Index. Returns null when no type has that index.
        /// </summary>
        public ResType GetResType(enumRes index)
        {
            foreach (ResType rt in resourceDic.Keys)
            {
                if (rt.Index == index)
                {
                    return rt;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first type whose pattern matches anywhere in key, because IsMatch is not
        /// anchored. The patterns differ in their literal text before the digits, so a well-formed
        /// key such as "[#文件夹2#]" matches only the folder type.
        /// </summary>
        public ResType GetResType(string key)
        {
            foreach (ResType rt in resourceDic.Keys)
            {
                if (Regex.IsMatch(key, rt.Rex))
                {
                    return rt;
                }
            }
            return null;
        }
        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource(string key, string value)
        {
            // Keys that match no pattern are ignored. A key that is already present has its value
            // overwritten instead of causing an error.
            ResType rt = GetResType(key);
            if (rt != null)
            {
                rt.changeCount(key);
                if (resourceDic[rt].ContainsKey(key))
                {
                    resourceDic[rt][key] = value;
                }
                else
                {
                    resourceDic[rt].Add(key, value);
                }
            }
        }
        /// <summary>
        /// 添加一个新资源
        /// </summary>
        public string CreateOneResource(string value, enumRes index)
        {
            ResType rt = GetResType(index);
            if (rt != null)
            {
                // Count is raised before formatting, so a Count of 4 produces a key ending in 5.
                // Dictionary.Add throws if that key already exists.
                rt.Count++;
                string key = string.Format(rt.Format, rt.Count);

                resourceDic[rt].Add(key, value);
                return key;
            }
            return null;
        }
        /// <summary>
        ///   添加多个资源
        /// </summary>
        public List<string> CreateMoreResource(string[] values, enumRes index)
        {
            // Returns an empty list, not null, when no type has the index. Keys come back in the
            // same order as values.
            List<string> list = new List<string>();
            ResType rt = GetResType(index);
            if (rt != null)
            {
                foreach (string value in values)
                {
                    rt.Count++;
                    string key = string.Format(rt.Format, rt.Count);

                    resourceDic[rt].Add(key, value);
                    list.Add(key);
                }
            }
            return list;
        }
        /// <summary>
        /// 初始化资源
        /// </summary>
        public void ClearResources()
        {
            // The old ResType objects, together with whatever counts they held, are replaced by
            // new ones.
            initResources();           
        }

        private void initResources()
        {
            resourceDic = new Dictionary<ResType, Dictionary<string, string>>();
            #region ResType
            ResType ru = new ResType(enumRes.UnlineFile, @"\[\#离线文件(\d+)\#\]", "[#离线文件{0}#]");//离线中转站文件
            resourceDic.Add(ru, new Dictionary<string, string>());

            ResType rt = new ResType(enumRes.RFile, @"\[\#文件(\d+)\#\]", "[#文件{0}#]");//中转站文件
            resourceDic.Add(rt, new Dictionary<string, string>());

            ResType rx = new ResType(enumRes.RCharacter, @"\[\#文字(\d+)\#\]", "[#文字{0}#]");//文字中转站
            resourceDic.Add(rx, new Dictionary<string, string>());

            ResType rd = new ResType(enumRes.Dic, @"\[\#文件夹(\d+)\#\]", "[#文件夹{0}#]");//文件夹中转站
            resourceDic.Add(rd, new Dictionary<string, string>());
            ResType rp = new ResType(enumRes.Picture, @"\[\#图片(\d+)\#\]", "[#图片{0}#]");//图片中转站
            resourceDic.Add(rp, new Dictionary<string, string>());
            #endregion
        }
    }
}
