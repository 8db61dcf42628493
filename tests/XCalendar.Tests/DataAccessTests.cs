/*
 * Round-trips anniversaries and schedules through their DAOs against the shared database. The
 * dates are in 2031, away from those the other tests save. Each test inserts, looks up by day and
 * by id, updates, then deletes and expects null.
 */
using System;
using System.Linq;
using Xunit;
using XCalender.DataAccess.Dao;
using XCalender.DataAccess.Model;

namespace XCalendar.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void AnniversaryIsSavedFoundUpdatedAndDeleted()
        {
            AnniversaryDao dao = new AnniversaryDao();
            Anniversary anniversary = new Anniversary();
            anniversary.Title = "结婚纪念日";
            anniversary.ShowUpDate = new DateTime(2031, 5, 20, 15, 45, 0);
            dao.SaveOrUpdate(anniversary);
            Assert.NotEqual(0, anniversary.Id);

            // Lookup by day ignores the time: the row saved at 15:45 is found by midnight, comes
            // back with its time dropped, and the next day gives null.
            Anniversary found = dao.Select(new DateTime(2031, 5, 20));
            Assert.Equal(anniversary.Id, found.Id);
            Assert.Equal(new DateTime(2031, 5, 20), found.ShowUpDate);
            Assert.Null(dao.Select(new DateTime(2031, 5, 21)));

            found.Title = "银婚";
            // Saving an object whose Id is already set updates the row instead of adding one.
            dao.SaveOrUpdate(found);
            Assert.Equal("银婚", dao.Select(found.Id).Title);
            Assert.Contains(dao.List(), a => a.Id == found.Id && a.Title == "银婚");

            dao.Delete(found);
            Assert.Null(dao.Select(found.Id));
        }

        [Fact]
        public void ScheduleKeepsAlarmTimeAndFlags()
        {
            ScheduleDao dao = new ScheduleDao();
            Schedule schedule = new Schedule();
            schedule.Title = "开会";
            schedule.Content = "讨论预算";
            schedule.Type = ScheduleType.Appointment;
            schedule.ShowUpDate = new DateTime(2031, 7, 1);
            schedule.AlarmTime = new DateTime(2031, 7, 1, 9, 30, 15);
            dao.SaveOrUpdate(schedule);

            Schedule found = dao.Select(new DateTime(2031, 7, 1));
            Assert.Equal(schedule.Id, found.Id);
            Assert.Equal(ScheduleType.Appointment, found.Type);
            // Unlike ShowUpDate, AlarmTime keeps its full time down to the second.
            Assert.Equal(new DateTime(2031, 7, 1, 9, 30, 15), found.AlarmTime);
            Assert.False(found.IsShown);

            found.IsFinished = true;
            found.IsShown = true;
            dao.SaveOrUpdate(found);
            Schedule listed = dao.List().Single(s => s.Id == found.Id);
            Assert.True(listed.IsFinished);
            Assert.True(listed.IsShown);
            Assert.Equal("讨论预算", listed.Content);

            // Delete also takes a bare id.
            dao.Delete(found.Id);
            Assert.Null(dao.Select(found.Id));
        }
    }
}
