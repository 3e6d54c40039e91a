/*
 * Drives the WeightWatcherTracker main window end to end: it sets controls by name and presses
 * buttons, then checks the grid, the labels, the SQL Server CE tables and the saved profile. Each
 * test gets a fresh working folder from TestFolder, so the database made by Database.CreateDB
 * starts with only its hidden sample row. Start builds the database and shows MainForm; calling it
 * again disposes the old window and reopens on the same files, which stands in for a restart. A
 * dialog opened by a click is handled through WhenOpen, which must be set up before the click
 * because a modal dialog blocks until it closes.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using TalveBex;
using WeightWatcherTracker;
using WeightWatcherTracker.Diary;
using Xunit;

namespace Tests
{
    public class WeightWatcherTrackerTests : TestFolder
    {
        /// <summary>
        /// The connection string held as the SecureString that the data methods take; it is built
        /// once per test from the working folder.
        /// </summary>
        private readonly SecureString connection;
        /// <summary>
        /// The window under test; it stays null until Start runs.
        /// </summary>
        private MainForm form;

        public WeightWatcherTrackerTests()
        {
            connection = AppConfig.ToSecureString(Database.CreateConnectionString());
        }

        /// <summary>
        /// Closes the window before the base class restores the working folder and deletes Root.
        /// </summary>
        public override void Dispose()
        {
            if (form != null)
                form.Dispose();
            base.Dispose();
        }

        #region Helpers

        /// <summary>
        /// Creates the database as Program.Main does, then opens the main window.
        /// </summary>
        private void Start()
        {
            // The previous window is disposed so that the new one loads everything from the
            // database, as after a restart.
            if (form != null)
                form.Dispose();
            // On a second Start this is expected to keep existing rows, since the checks after a
            // reopen read data saved earlier.
            new Database().CreateDB();
            form = new MainForm();
            form.Show();
        }

        private T Get<T>(string name) where T : Control
        {
            return Find<T>(form, name);
        }

        private void Click(string name)
        {
            // PerformClick runs the button's handler at once on this thread.
            Get<Button>(name).PerformClick();
        }

        /// <summary>
        /// Fills every field a profile save needs; only the name and the two limits change between
        /// tests.
        /// </summary>
        private void SaveProfile(string name, int daily, int weekly)
        {
            Get<TextBox>("textBoxName").Text = name;
            Get<ComboBox>("comboBoxGender").Text = "Female";
            Get<TextBox>("textBoxWeight").Text = "150";
            Get<NumericUpDown>("numericUpDownDailyLimit").Value = daily;
            Get<NumericUpDown>("numericUpDownWeeklyLimit").Value = weekly;
            Click("buttonSaveProfile");
        }

        /// <summary>
        /// The meal type and protein are fixed; the protein "1.5" is checked later, when a
        /// favourite fills the form again.
        /// </summary>
        private void Add(string food, int points, DateTime date, bool favourite = false)
        {
            Get<DateTimePicker>("dateTimePickerEntry").Value = date;
            Get<ComboBox>("comboBoxEntryType").Text = "Lunch";
            Get<TextBox>("textBoxFoodName").Text = food;
            Get<TextBox>("textBoxProtein").Text = "1.5";
            Get<NumericUpDown>("numericUpDownPoints").Value = points;
            Get<CheckBox>("checkBoxFavourite").Checked = favourite;
            Click("buttonAdd");
        }

        private DiaryEntry[] Grid()
        {
            // The grid's DataSource is a DiaryEntryList, so its rows come back as typed entries in
            // displayed order.
            return ((DiaryEntryList)Get<DataGridView>("dataGridViewDiary").DataSource).ToArray();
        }

        private string[] Foods()
        {
            return Get<ListBox>("listBoxFoods").Items.Cast<FoodEntry>().Select(f => f.FoodName).ToArray();
        }

        private long Count(string sql)
        {
            // Opens its own connection, so raw counts include rows the app hides, such as the
            // sample row.
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            SqlCeDataReader rdr = cmd.ExecuteReader();
            rdr.Read();
            // The first column of the first row, which holds the COUNT(*) result.
            long count = Convert.ToInt64(rdr[0]);
            rdr.Close();
            conn.Close();
            return count;
        }

        #endregion

        #region Jobs

        [Fact]
        public void Start_CreatesDatabaseWithHiddenSampleRowAndOpensMainWindow()
        {
            Form opened = null;
            // Set up first because Main runs the message loop; closing the window it finds lets
            // Application.Run return.
            WhenOpen(f => f is MainForm, f => { opened = f; f.Close(); });

            // Runs the program's Main with no arguments.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);

            Assert.IsType<MainForm>(opened);
            Assert.True(new Database().VerifyTablesExist(connection));
            // Diary holds exactly one row, yet the app's list below is empty, so that sample row
            // is hidden from reads.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Diary"));
            Assert.Empty(new DiaryEntryList().getAllEntries(connection));
        }

        [Fact]
        public void Start_WhenTheFileCannotBeMadeReadsGiveTheirFailureValues()
        {
            // A folder where the database file belongs: the file can be neither made nor opened.
            string file = AppConfig.ToInsecureString(connection).Split('=', ';')[1].Replace('\\', '/');
            Directory.CreateDirectory(file);

            // CreateTables must cope when the file can't be created; no file appears.
            new Database().CreateTables();
            Assert.False(File.Exists(file));

            DiaryEntry entry = new DiaryEntry();
            entry.Date = DateTime.Now;
            // Each read catches the failure and returns its own value: null for lists and lookups,
            // 1 for the week number, -1 for the last id and -1000 for remaining points.
            Assert.Null(new DiaryEntryList().getAllEntries(connection));
            Assert.Null(new DiaryEntryList().getEntriesForWeek(connection, 1));
            Assert.Null(new DiaryEntryList().getEntriesDateRange(connection, DateTime.MinValue, DateTime.MaxValue));
            Assert.Equal(1, entry.GetWeekNo(connection));
            Assert.Null(entry.getDiaryEntryByID(connection, 1));
            Assert.Equal(-1, entry.getDiaryEntryLastID(connection));
            Assert.Equal(-1000, entry.GetRemainingDailyPoints(connection));
            Assert.Equal(-1000, entry.GetRemainingWeeklyPoints(connection));
        }

        [Fact]
        public void Profile_IsCreatedChangedLoadedAndDeleted()
        {
            Start();
            // A new profile starts with remaining points equal to its limits: 30 daily and 49
            // weekly.
            SaveProfile("Sam", 30, 49);
            Person saved = new Person().getPersonEntryByID(connection, 1);
            Assert.Equal(new object[] { "Sam", "Female", "150", 30, 30, 49, 49 },
                         new object[] { saved.PersonName, saved.Gender, saved.Weight, saved.DailyPointsLimit, saved.DailyPointsRemaining, saved.WeeklyPointsLimit, saved.WeeklyPointsRemaining });

            // Two points spent today leave 47 of 49 weekly.
            Add("Apple", 2, DateTime.Now);
            // After the limits change to 28 and 45, daily remaining is set to the new 28, while
            // weekly remaining keeps its 47.
            SaveProfile("Sam Smith", 28, 45);
            Person changed = new Person().getPersonEntryByID(connection, 1);
            Assert.Equal(new object[] { "Sam Smith", 28, 28, 45, 47 },
                         new object[] { changed.PersonName, changed.DailyPointsLimit, changed.DailyPointsRemaining, changed.WeeklyPointsLimit, changed.WeeklyPointsRemaining });

            // Reopening fills the form from the saved profile.
            Start();
            Assert.Equal("Sam Smith", Get<TextBox>("textBoxName").Text);
            Assert.Equal(45, Get<NumericUpDown>("numericUpDownWeeklyLimit").Value);

            // The delete button removes the only profile.
            Click("buttonDeleteProfile");
            Assert.False(new Person().IsThereAPerson(connection));
        }

        [Fact]
        public void Add_StoresWeekAndRemainingPointsAndJoinsFoodList()
        {
            Start();
            // Without a profile the add is refused with a status message, and nothing reaches the
            // grid.
            Add("Apple", 2, DateTime.Now);
            Assert.Empty(Grid());
            Assert.Equal("Save a profile before adding to the diary.", Get<Label>("labelStatus").Text);

            SaveProfile("Sam", 30, 49);
            // Eight days before today, so the first two entries share week 1 and today's entry
            // falls in week 2.
            DateTime first = DateTime.Today.AddDays(-8).AddHours(9);
            Add("Porridge", 5, first);
            Add("Apple", 2, first.AddHours(3));
            Add("Soup", 4, DateTime.Today.AddHours(12));

            DiaryEntry[] entries = Grid();
            Assert.Equal(new[] { "Porridge", "Apple", "Soup" }, entries.Select(e => e.FoodName));
            Assert.Equal(new[] { 1, 1, 2 }, entries.Select(e => e.WeekNo));
            // Daily points restart each day: 30-5=25 and 25-2=23 on the first day, then 30-4=26
            // today. Weekly points run 49-5=44 and 44-2=42, and a new week gives 49-4=45.
            Assert.Equal(new[] { 25, 23, 26 }, entries.Select(e => e.DailyPointsRemaining));
            Assert.Equal(new[] { 44, 42, 45 }, entries.Select(e => e.WeeklyPointsRemaining));
            Assert.Equal(first.DayOfWeek.ToString(), entries[0].DayOfTheWeek);
            Assert.Equal("Sam", entries[0].PersonName);
            Person person = new Person().getPersonEntryByID(connection, 1);
            // The profile holds the figures from the latest entry, and the two labels show the
            // same values.
            Assert.Equal(26, person.DailyPointsRemaining);
            Assert.Equal(45, person.WeeklyPointsRemaining);
            Assert.Equal("Daily points remaining: 26", Get<Label>("labelDailyRemaining").Text);
            Assert.Equal("Weekly points remaining: 45", Get<Label>("labelWeeklyRemaining").Text);
            // The food list starts with "Snack 2", which is there before any add, and then gains
            // each new food once, in entry order.
            Assert.Equal(new[] { "Snack 2", "Porridge", "Apple", "Soup" }, Foods());
        }

        [Fact]
        public void View_ShowsAllWeekOrRangeAndKeepsTheChoice()
        {
            Start();
            SaveProfile("Sam", 30, 49);
            DateTime first = DateTime.Today.AddDays(-8).AddHours(9);
            Add("Porridge", 5, first);
            Add("Apple", 2, first.AddDays(1));
            Add("Soup", 4, DateTime.Today.AddHours(12));

            // A week view starting today shows only today's entry.
            Get<RadioButton>("radioButtonWeek").Checked = true;
            Get<DateTimePicker>("dateTimePickerFrom").Value = DateTime.Today;
            Click("buttonView");
            Assert.Equal(new[] { "Soup" }, Grid().Select(e => e.FoodName));

            Get<RadioButton>("radioButtonRange").Checked = true;
            // From noon on the first day to 08:00 the next day: both 09:00 entries fall outside
            // those exact times but are still listed, so the range is matched by whole dates.
            Get<DateTimePicker>("dateTimePickerFrom").Value = first.Date.AddHours(12);
            Get<DateTimePicker>("dateTimePickerTo").Value = first.Date.AddDays(1).AddHours(8);
            Click("buttonView");
            Assert.Equal(new[] { "Porridge", "Apple" }, Grid().Select(e => e.FoodName));
            Person person = new Person().getPersonEntryByID(connection, 1);
            // The chosen view and its start date are stored on the profile.
            Assert.Equal("Range", person.ViewDateType);
            Assert.Equal(first.Date, person.ViewDateMin.Date);

            Start();
            // After the reopen, the Range choice and its two rows are restored.
            Assert.True(Get<RadioButton>("radioButtonRange").Checked);
            Assert.Equal(2, Grid().Length);

            // All shows every entry except the hidden sample row.
            Get<RadioButton>("radioButtonAll").Checked = true;
            Click("buttonView");
            Assert.Equal(3, Grid().Length);
        }

        [Fact]
        public void DeleteEntry_GivesItsPointsBack()
        {
            Start();
            SaveProfile("Sam", 30, 49);
            // Two days ago: three entries on that day and one on the next, all in the same week.
            DateTime day = DateTime.Today.AddDays(-2);
            Add("Before", 1, day.AddHours(8));
            Add("Porridge", 5, day.AddHours(9));
            Add("Apple", 2, day.AddHours(12));
            Add("Soup", 4, day.AddDays(1).AddHours(12));

            DataGridView grid = Get<DataGridView>("dataGridViewDiary");
            grid.CurrentCell = grid.Rows[1].Cells[0];
            // Before the delete, daily remaining ran 29, 24, 22 and then 26 on the next day;
            // weekly ran 48, 43, 41 and 37. Row 1 is Porridge.
            Click("buttonDeleteEntry");

            DiaryEntry[] entries = Grid();
            Assert.Equal(new[] { "Before", "Apple", "Soup" }, entries.Select(e => e.FoodName));
            // Later entries are worked out again without Porridge's 5: Apple becomes 29-2=27 and
            // 48-2=46, and Soup keeps its daily 26 while its weekly becomes 46-4=42.
            Assert.Equal(new[] { 29, 27, 26 }, entries.Select(e => e.DailyPointsRemaining));
            Assert.Equal(new[] { 48, 46, 42 }, entries.Select(e => e.WeeklyPointsRemaining));
            Person person = new Person().getPersonEntryByID(connection, 1);
            // The profile gets the 5 points back: 26+5=31 daily and 37+5=42 weekly.
            Assert.Equal(31, person.DailyPointsRemaining);
            Assert.Equal(42, person.WeeklyPointsRemaining);
        }

        [Fact]
        public void Foods_FavouritesFillAnEntryAndAreRemoved()
        {
            Start();
            SaveProfile("Sam", 30, 49);
            // Apple is added as a favourite and Cake is not.
            Add("Apple", 2, DateTime.Now, true);
            Add("Cake", 7, DateTime.Now);

            // With favourites only ticked, just Apple is listed.
            Get<CheckBox>("checkBoxFavouritesOnly").Checked = true;
            Assert.Equal(new[] { "Apple" }, Foods());
            // The name box is cleared first so that the check below proves that selecting the food
            // fills it in.
            Get<TextBox>("textBoxFoodName").Text = "";
            Get<ListBox>("listBoxFoods").SelectedIndex = 0;
            Assert.Equal("Apple", Get<TextBox>("textBoxFoodName").Text);
            Assert.Equal("1.5", Get<TextBox>("textBoxProtein").Text);
            Assert.Equal(2, Get<NumericUpDown>("numericUpDownPoints").Value);
            Assert.True(Get<CheckBox>("checkBoxFavourite").Checked);

            // Removing the selected favourite empties the filtered list; unticking the filter then
            // shows that Cake and the sample food remain.
            Click("buttonRemoveFood");
            Assert.Empty(Foods());
            Get<CheckBox>("checkBoxFavouritesOnly").Checked = false;
            Assert.Equal(new[] { "Snack 2", "Cake" }, Foods());
        }

        [Fact]
        public void Configure_SavesColoursAndAppliesThem()
        {
            Start();
            // Set up before the click because Configure opens modally; its Save button is expected
            // to close it so that the click returns.
            WhenOpen(f => f is Configure, f =>
            {
                f.BackColor = Color.FromArgb(10, 20, 30);
                Find<Button>(f, "buttonSave").PerformClick();
            });
            Click("buttonConfigure");

            Assert.Equal(Color.FromArgb(10, 20, 30), form.BackColor);
            // The labels are expected to turn green after the save.
            Assert.Equal(Color.FromArgb(0, 128, 0), Get<Label>("labelName").ForeColor);
            Assert.Equal(Color.FromArgb(0, 128, 0), Get<Label>("labelStatus").ForeColor);
            // Settings are written to a single user.config under DataHome; the green part of the
            // colour, 20, is stored as BackColourG.
            string saved = File.ReadAllText(Directory.GetFiles(DataHome, "user.config", SearchOption.AllDirectories).Single());
            Assert.Matches("\"BackColourG\"[^<]*>\\s*<value>20</value>", saved);
        }

        [Fact]
        public void Reset_EmptiesTablesAndNumbersFromOne()
        {
            Start();
            SaveProfile("Sam", 30, 49);
            Add("Apple", 2, DateTime.Now);

            // The reset confirmation is a modal box; No leaves the one entry in place.
            WhenOpen(f => f.Modal, f => f.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick());
            Click("buttonReset");
            Assert.Single(Grid());

            // Yes empties Diary, Food and Person, including the sample row.
            WhenOpen(f => f.Modal, f => f.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());
            Click("buttonReset");
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Diary") + Count("SELECT COUNT(*) FROM Food") + Count("SELECT COUNT(*) FROM Person"));

            SaveProfile("Sam", 30, 49);
            Add("Pear", 1, DateTime.Now);
            Assert.True(new Person().IsThereAPerson(connection));
            // After the reset, new rows in Diary and Food are numbered from 1 again.
            Assert.Equal(1, Grid().Single().DiaryID);
            Assert.Equal(1, new FoodEntryList().getAllEntries(connection).Single().FoodID);
        }

        [Fact]
        public void Report_WritesSampleXmlToTheDesktopsTestFolder()
        {
            // Points the desktop folder into Root before the window opens.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(Root, "desktop"));
            Start();
            Click("buttonReport");

            Assert.Equal("Report written.", Get<Label>("labelStatus").Text);
            // The report goes to a Test folder on the desktop and holds sample data such as
            // Shreddies, and it is written even with no profile saved.
            Assert.Contains("<FoodName>Shreddies</FoodName>", File.ReadAllText(Path.Combine(Root, "desktop", "Test", "XMLBase.xml")));
        }

        #endregion
    }
}
