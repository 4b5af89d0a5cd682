/*
 * Runs five table rows through the level-complete handler, then checks saved stars, the coin
 * total, the time label and the showcase camera angle one frame later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void StarsCoinsTimeLeftAndShowcaseYawFollowTheirTables()
    {
        // level, respawns, seconds left, stars kept, coins after, time text, starting yaw
        var runs = new (int, int, float, int, int, string, float)[] {
            (2, 0, 125.7f, 3, 550, "2 : 05", 90),
            (2, 2, 70, 3, 590, "1 : 10", 90),
            (15, 3, 59.9f, 1, 610, "0 : 59", 180),
            (14, 1, 9, 2, 650, "0 : 09", 270),
            (0, 0, 600, 3, 700, "10 : 00", 0),
        };
        // Rows share saved prefs and run in order, so coins after is a running total.
        foreach (var (level, respawns, left, stars, coins, time, yaw) in runs)
        {
            StartLevel(level);
            Game.respawnCounter = respawns;
            Game.currentLevelTime = left;
            Game.levelCompleteHandler();
            Wait(1 / 60f);
            Assert.Equal(stars, PlayerPrefs.GetInt("Stars" + (level + 1)));
            Assert.Equal(coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
            // Seconds are truncated: 59.9 shows as 0 : 59.
            Assert.Equal(time, Get<Text>("LevelCompleteTime").text);
            Vector3 angles = Find("ShowcaseCamera" + Game.selectedCar).transform.eulerAngles;
            Assert.Equal(50, angles.x, 2);
            // The wrap by 360 lets yaw 0 pass with y near 359.
            Assert.InRange((yaw - angles.y + 360) % 360, 0.5f, 1.5f);
        }
        Assert.Equal(16, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
    }
}
