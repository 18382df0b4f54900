/*
 * Unit tests with no scene and no server. Two tests check the fire dates that iOSNotification
 * builds from its time text for a one-off and a weekly notice, and one checks ActDataKit's parsing
 * of notice XML.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.Services
{
    public class ServicesTests
    {
        [Fact]
        public void Notification_OneOffFiresOnceAtItsStamp()
        {
            // With repeatType 0, mTimeLimit is read as a full stamp, year through second:
            // 2030-09-29 18:33:11.
            iOSNotification n = new iOSNotification { repeatType = 0, mTimeLimit = "20300929183311", days = "" };
            Assert.Equal(new List<DateTime> { new DateTime(2030, 9, 29, 18, 33, 11) }, n.fireDate);
        }

        [Fact]
        public void Notification_WeeklyFiresOnEachListedWeekdayWithinAWeek()
        {
            // With repeatType 1, mTimeLimit is only the time, 08:30:00, and days "1,3" gives
            // Monday and Wednesday.
            iOSNotification n = new iOSNotification { repeatType = 1, mTimeLimit = "083000", days = "1,3" };
            List<DateTime> dates = n.fireDate;
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Wednesday }, new[] { dates[0].DayOfWeek, dates[1].DayOfWeek });
            foreach (DateTime d in dates)
            {
                Assert.Equal(new TimeSpan(8, 30, 0), d.TimeOfDay);
                // Each date falls within the next seven days.
                Assert.True(d > DateTime.Now && d <= DateTime.Now.AddDays(7));
            }
        }

        [Fact]
        public void NoticeBoard_ParsesFeedAndRefusesEmptyOrMalformed()
        {
            ActDataKit kit = new ActDataKit();
            Assert.True(kit.Parse("<notice title=\"News\"><item title=\"A\" category=\"c\" date=\"d\">body</item></notice>"));
            Assert.Equal("News", kit.datum.title);
            Assert.Equal("body", kit.datum.actDataList[0].content);
            // Empty text and an unclosed element both make Parse return false.
            Assert.False(new ActDataKit().Parse(""));
            Assert.False(new ActDataKit().Parse("<notice><item>"));
        }
    }
}
