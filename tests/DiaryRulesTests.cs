/*
 * Checks the values the main window relies on by driving the Diary classes directly against a
 * newly created database. The tests cover week numbering, the fallback of remaining points to the
 * profile limits, rows that queries never return, one listing per food in the food list, and the
 * table-layout check. Each test gets its own connection string and database from the constructor,
 * because xUnit makes a new instance for every fact.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using TalveBex;
using WeightWatcherTracker.Diary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules under the diary jobs, through the Diary classes as the main window calls them, on
    /// a database that CreateDB made (with its hidden sample row, dated now).
    /// </summary>
    public class DiaryRulesTests : TestFolder
    {
        /// <summary>
        /// Held in the same SecureString form that MainForm uses.
        /// </summary>
        private readonly SecureString connection;

        public DiaryRulesTests()
        {
            connection = AppConfig.ToSecureString(Database.CreateConnectionString());
            new Database().CreateDB();
        }

        /// <summary>
        /// Builds an unsaved entry. Left at their defaults, the arguments give week 1, zero
        /// remaining and a 2-point "Apple" snack; the profile fields stay unset.
        /// </summary>
        private DiaryEntry Entry(DateTime date, int weekNo = 1, int dailyLeft = 0, int weeklyLeft = 0, string food = "Apple", int points = 2, bool favourite = false)
        {
            DiaryEntry entry = new DiaryEntry();
            entry.Date = date;
            entry.WeekNo = weekNo;
            entry.DayOfTheWeek = date.DayOfWeek.ToString();
            entry.EntryType = "Snack";
            entry.DailyPointsRemaining = dailyLeft;
            entry.WeeklyPointsRemaining = weeklyLeft;
            entry.FoodName = food;
            entry.Protein = entry.Carbs = entry.Fat = entry.Fibre = "";
            entry.Points = points;
            entry.Favourite = favourite;
            return entry;
        }

        private int WeekOf(DateTime date)
        {
            // The entry only carries the date into GetWeekNo.
            return Entry(date).GetWeekNo(connection);
        }

        [Fact]
        public void WeekNumbers_CountSevenDayBlocksFromFirstVisibleEntry()
        {
            DateTime first = new DateTime(2026, 1, 5, 20, 0, 0);
            // With no visible entry, any date is week 1; the sample row does not count.
            Assert.Equal(1, WeekOf(first.AddDays(-30)));

            Entry(first).InsertDiaryEntry(connection);

            Assert.Equal(1, WeekOf(first));
            // 12 Jan 08:00 is only 6.5 days after 5 Jan 20:00, so it stays in week 1, while 12 Jan
            // 20:00 starts week 2.
            Assert.Equal(1, WeekOf(first.AddDays(7).Date.AddHours(8)));
            Assert.Equal(2, WeekOf(first.AddDays(7)));
            Assert.Equal(2, WeekOf(first.AddDays(13)));
            Assert.Equal(3, WeekOf(first.AddDays(14)));
            // Six days before the first entry is still week 1, and seven days before gives -1.
            Assert.Equal(1, WeekOf(first.AddDays(-6)));
            Assert.Equal(-1, WeekOf(first.AddDays(-7)));
        }

        [Fact]
        public void RemainingPoints_FallBackToPersonLimits()
        {
            DiaryEntry today = Entry(DateTime.Now);
            // With no profile saved, both lookups return -1000.
            Assert.Equal(-1000, today.GetRemainingDailyPoints(connection));
            Assert.Equal(-1000, today.GetRemainingWeeklyPoints(connection));

            Person person = new Person();
            person.DailyPointsLimit = person.DailyPointsRemaining = 30;
            person.WeeklyPointsLimit = person.WeeklyPointsRemaining = 49;
            person.InsertPersonEntry(connection);
            // With a profile but no entries, the limits come back.
            Assert.Equal(30, today.GetRemainingDailyPoints(connection));
            Assert.Equal(49, today.GetRemainingWeeklyPoints(connection));

            Entry(DateTime.Today.AddHours(1), 1, 26, 45).InsertDiaryEntry(connection);
            Entry(DateTime.Today.AddHours(2), 1, 24, 43).InsertDiaryEntry(connection);
            // The later of the two entries on that day supplies both values.
            Assert.Equal(24, today.GetRemainingDailyPoints(connection));
            Assert.Equal(43, today.GetRemainingWeeklyPoints(connection));
            // A day with no entries falls back to the daily limit, and week 2 falls back to the
            // weekly limit.
            Assert.Equal(30, Entry(DateTime.Today.AddDays(1)).GetRemainingDailyPoints(connection));
            Assert.Equal(49, Entry(DateTime.Now, 2).GetRemainingWeeklyPoints(connection));
        }

        [Fact]
        public void HiddenRows_AreLeftOut()
        {
            Assert.Empty(new DiaryEntryList().getAllEntries(connection));
            Assert.Empty(new DiaryEntryList().getEntriesForWeek(connection, 1));
            Assert.Empty(new DiaryEntryList().getEntriesDateRange(connection, DateTime.MinValue, DateTime.MaxValue));
            // The sample row takes ID 1 but is never returned; the last visible ID is -1 when
            // there is none.
            Assert.Null(new DiaryEntry().getDiaryEntryByID(connection, 1));
            Assert.Equal(-1, new DiaryEntry().getDiaryEntryLastID(connection));

            Entry(DateTime.Now).InsertDiaryEntry(connection);

            // The first inserted entry takes ID 2.
            Assert.Equal(2, new DiaryEntry().getDiaryEntryLastID(connection));
            Assert.Equal("Apple", new DiaryEntry().getDiaryEntryByID(connection, 2).FoodName);
            Assert.Single(new DiaryEntryList().getEntriesDateRange(connection, DateTime.MinValue, DateTime.MaxValue));
        }

        [Fact]
        public void FoodList_TakesEachFoodOnce()
        {
            Entry(DateTime.Now, points: 2).InsertDiaryEntry(connection);
            Entry(DateTime.Now, points: 2, favourite: true).InsertDiaryEntry(connection);
            Entry(DateTime.Now, points: 3).InsertDiaryEntry(connection);

            FoodEntryList foods = new FoodEntryList().getAllEntries(connection);
            // The two 2-point Apples are listed once, and the 3-point Apple is listed on its own.
            // "Snack 2" is not inserted here, so it comes from the database CreateDB made.
            Assert.Equal(new[] { "Snack 2:2", "Apple:2", "Apple:3" }, foods.Select(f => f.FoodName + ":" + f.Points));
            // Marking the diary entry as a favourite does not, by itself, put the food in the
            // favourite list.
            Assert.Empty(new FoodEntryList().getAllFavouriteEntries(connection));
            Assert.Equal(3, new DiaryEntryList().getAllEntries(connection).Count);
        }

        [Fact]
        public void VerifyTablesExist_ChecksEachTablesLayout()
        {
            Assert.True(new Database().VerifyTablesExist(connection));

            // Takes the Data Source value, which works only while it is the first key in the
            // string.
            string file = AppConfig.ToInsecureString(connection).Split('=', ';')[1];
            File.Delete(file.Replace('\\', '/'));
            // A new empty file is created at the same path.
            new System.Data.SqlServerCe.SqlCeEngine(Database.CreateConnectionString()).CreateDatabase();
            // A file that exists but has no tables fails the check.
            Assert.False(new Database().VerifyTablesExist(connection));
        }
    }
}
