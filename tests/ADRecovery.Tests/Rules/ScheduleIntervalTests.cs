/*
 * Checks how ADSchedules.GetIntervalMs turns enabled schedule entries into the wait, in
 * milliseconds, before the next backup. The wait is the time to the soonest future start or repeat
 * plus 30 seconds, or -1 when no entry has a run left. Every case builds entries relative to a
 * fixed moment that is passed in as now, so results never depend on the clock.
 */
using System;
using ADInteractionFacade.Model;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Rules
{
    [TestClass]
    public class ScheduleIntervalTests
    {
        static ADScheduleEntry schedule(DateTime start, int hours)
        {
            ADScheduleEntry e = new ADScheduleEntry(1);
            e.StartTime.Date = start;
            e.RepeatIntervalHours = hours;
            return e;
        }

        [TestMethod]
        public void NextBackupIsTheNearestStartOrRepeatPlusThirtySeconds()
        {
            DateTime now = new DateTime(2026, 1, 10, 12, 0, 0);
            // a future start: wait until it
            Assert.AreEqual((3600 + 30) * 1000.0, new ADSchedules { schedule(now.AddHours(1), 24) }.GetIntervalMs(now));
            // a past start: wait for the next repeat
            Assert.AreEqual((23 * 3600 + 30) * 1000.0, new ADSchedules { schedule(now.AddHours(-1), 24) }.GetIntervalMs(now));
            // the soonest entry wins
            Assert.AreEqual((2 * 3600 + 30) * 1000.0,
                new ADSchedules { schedule(now.AddHours(-1), 24), schedule(now.AddHours(-1), 3) }.GetIntervalMs(now));
        }

        [TestMethod]
        public void NoScheduleLeftGivesMinusOne()
        {
            DateTime now = new DateTime(2026, 1, 10, 12, 0, 0);
            Assert.AreEqual(-1.0, new ADSchedules().GetIntervalMs(now));
            // An hourly entry that began 1001 hours ago is expected to have no run left, the same
            // -1 an empty collection gives.
            Assert.AreEqual(-1.0, new ADSchedules { schedule(now.AddHours(-1001), 1) }.GetIntervalMs(now));
        }

        [TestMethod]
        public void DisabledEntryIsNotScheduled()
        {
            DateTime now = new DateTime(2026, 1, 10, 12, 0, 0);
            ADScheduleEntry off = schedule(now.AddHours(-1), 3);
            off.Enabled = false;
            Assert.AreEqual(-1.0, new ADSchedules { off }.GetIntervalMs(now));
            // Enabled, the 3-hour entry would win with 2 h; the 24-hour entry's 23 h wait comes
            // out instead, so the disabled entry is skipped.
            Assert.AreEqual((23 * 3600 + 30) * 1000.0, new ADSchedules { schedule(now.AddHours(-1), 24), off }.GetIntervalMs(now));
        }

        [TestMethod]
        public void RepeatCountEndsTheSchedule()
        {
            DateTime now = new DateTime(2026, 1, 10, 12, 0, 0);
            ADScheduleEntry three = schedule(now.AddHours(-5), 1);
            three.RepeatCount = 3;
            // Three hourly runs from five hours back are all past, so nothing is left.
            Assert.AreEqual(-1.0, new ADSchedules { three }.GetIntervalMs(now));
            three.StartTime.Date = now.AddMinutes(-90);
            // Started 90 minutes back, runs fall at -90, -30 and +30 minutes, so the wait is 1800
            // s plus 30.
            Assert.AreEqual((1800 + 30) * 1000.0, new ADSchedules { three }.GetIntervalMs(now));
        }
    }
}
