/*
 * Checks how Resource numbers placeholder keys per type, finds a key's type inside text, takes in
 * loaded keys and clears itself.
 */
using System.Collections.Generic;
using Xunit;

namespace ModeClassLibrary.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void KeysAreNumberedPerTypeAndContinueAfterLoadedOnes()
        {
            Resource res = new Resource();
            Assert.Equal("[#文件1#]", res.CreateOneResource("a.txt", enumRes.RFile));
            Assert.Equal(new List<string> { "[#文件2#]", "[#文件3#]" }, res.CreateMoreResource(new[] { "b.txt", "c.txt" }, enumRes.RFile));
            // Numbering is per type, so the first picture key is 1 even after three file keys.
            Assert.Equal("[#图片1#]", res.CreateOneResource("d.png", enumRes.Picture));

            ResType rt = res.GetResType(enumRes.RFile);
            // The key is found inside longer text, and the same ResType instance must come back
            // for it to index ResourcesDic.
            Assert.Same(rt, res.GetResType("发送 [#文件2#] 给你"));
            Assert.Equal("b.txt", res.ResourcesDic[rt]["[#文件2#]"]);
            Assert.Equal(3, res.ResourcesDic[rt].Count);

            Resource loaded = new Resource();
            loaded.LoadResource("[#文字5#]", "five");
            loaded.LoadResource("[#文字2#]", "two");
            loaded.LoadResource("[#文字2#]", "two again");
            // Count only rises, so loading 5 then 2 leaves it at 5 and the next key is 6; loading
            // a key twice keeps the later value.
            Assert.Equal("[#文字6#]", loaded.CreateOneResource("six", enumRes.RCharacter));
            Assert.Equal("two again", loaded.ResourcesDic[loaded.GetResType(enumRes.RCharacter)]["[#文字2#]"]);
        }

        [Fact]
        public void KeysAreTakenOnlyByTheirOwnType()
        {
            Resource res = new Resource();
            Assert.Equal(enumRes.Dic, res.GetResType("[#文件夹1#]").Index);
            Assert.Equal(enumRes.UnlineFile, res.GetResType("[#离线文件1#]").Index);
            Assert.Null(res.GetResType("[#文件#]"));

            // A key that matches no type's pattern is skipped, so every dictionary stays empty.
            res.LoadResource("[#视频1#]", "ignored");
            foreach (Dictionary<string, string> entries in res.ResourcesDic.Values)
            {
                Assert.Empty(entries);
            }
        }

        [Fact]
        public void ClearResourcesDropsEntriesAndRestartsNumbering()
        {
            Resource res = new Resource();
            res.CreateMoreResource(new[] { "x", "y" }, enumRes.Dic);
            res.ClearResources();
            Assert.Empty(res.ResourcesDic[res.GetResType(enumRes.Dic)]);
            Assert.Equal("[#文件夹1#]", res.CreateOneResource("z", enumRes.Dic));
        }
    }
}
