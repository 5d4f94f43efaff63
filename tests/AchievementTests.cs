using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The achievement popup: its rows, and claiming a tier's rubies.
    public class AchievementTests
    {
        // A label of a row, or of its claim button.
        private static string Row(int index, string label)
        {
            foreach (Transform child in Play.Find("AchievementList").transform.GetChild(index))
            {
                if (child.name == label) return child.GetComponent<UILabel>().text;
                foreach (Transform inner in child) if (inner.name == label) return inner.GetComponent<UILabel>().text;
            }
            return null;
        }

        [Fact]
        public void TheIconListsTheFourteenAchievementsAndAReachedTierPaysReportsAndMovesOn()
        {
            Enter.ClearedLobby();
            List<cRoot.cAchievementInfo> list = cRoot._GetInst()._listAch;
            list[0]._Count = 50;
            list[2]._Count = 90;
            list[2]._Level = 3;
            list[9]._Count = 1;
            Assert.True(Play.Tap("Achievement"));
            Assert.Equal(14, Play.Find("AchievementList").transform.childCount);
            Assert.Equal("50/50", Row(0, "Count"));
            Assert.Equal("25", Row(0, "Gift"));
            Assert.Equal("0/5", Row(1, "Count"));
            Assert.Equal("90/90", Row(2, "Count"));
            Assert.Equal("완료", Row(2, "Gift"));

            Assert.True(Play.Tap("Claim0"));
            Assert.Equal("25", Enter.Label("RubyLabel"));
            Assert.Equal("25", PlayerPrefs.GetString("Rubykey"));
            Assert.Equal(100.0, Social.reported["achievement_pick_out_50_times"]);
            Assert.Equal("1", PlayerPrefs.GetString("Ach_aLevel"));
            Assert.Equal("50/150", Row(0, "Count"));
            Assert.Equal("50", Row(0, "Gift"));

            // Below the tier the claim button is off: nothing is paid or reported.
            Assert.False(Play.Tap("Claim0"));
            Assert.False(Play.Tap("Claim1"));
            Assert.Equal("25", Enter.Label("RubyLabel"));
            Assert.Single(Social.reported);
            Assert.Equal(1, list[0]._Level);
            Assert.Equal(0, list[1]._Level);

            // Achievement 9 takes one step a tier: the claim saves its count lowered, so a restart
            // finds nothing more to claim.
            Assert.True(Play.Tap("Claim9"));
            Assert.Equal("75", Enter.Label("RubyLabel"));
            Assert.Equal("0", PlayerPrefs.GetString("Ach_jCount"));
            Assert.Empty(Engine.errors);
        }
    }
}
