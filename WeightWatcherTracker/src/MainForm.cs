/*
 * Runs the tracker's main window and passes one SecureString connection string, built when the
 * form is created, into the Diary classes. On load it restores profile 1 and its saved view, then
 * fills the food list, the diary grid and the colours. Adding an entry reads the points left for
 * its day and week before inserting, subtracts the food's points, and copies the results onto the
 * profile. Deleting an entry gives its points back to the later entries of the same week and to
 * the profile. Handlers that change data end with LoadFoods or ShowDiary, and ShowDiary always
 * refreshes the remaining-points labels.
 */
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using WeightWatcherTracker.Diary;

using TalveBex;


namespace WeightWatcherTracker
{
    /// <summary>
    /// The main window: the profile, the diary entry, the food list and the diary view. Every
    /// database call goes through the Diary classes with the connection string as a SecureString.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Fields

        /// <summary>
        /// Made once per form and handed to each Diary call below; the Reset and Report buttons
        /// reach the database without it.
        /// </summary>
        private SecureString connectionString = AppConfig.ToSecureString(Database.CreateConnectionString());

        #endregion

        public MainForm()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Loads the profile and its saved diary view, the foods, the diary and the colours.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Only the profile with ID 1 is read, here and in the add and delete handlers. It is
            // null when none is saved, and the controls then keep their designer values.
            Person person = new Person().getPersonEntryByID(connectionString, 1);
            if (person != null)
            {
                textBoxName.Text = person.PersonName;
                comboBoxGender.Text = person.Gender;
                textBoxWeight.Text = person.Weight;
                textBoxHeight.Text = person.Height;
                textBoxAge.Text = person.Age;
                // NumericUpDown.Value throws ArgumentOutOfRangeException if a stored limit lies
                // outside the control's Minimum to Maximum range.
                numericUpDownDailyLimit.Value = person.DailyPointsLimit;
                numericUpDownWeeklyLimit.Value = person.WeeklyPointsLimit;
                // Any other stored value, such as "All", leaves both radios unchecked, and
                // ShowDiary then falls through to the all-entries view.
                radioButtonWeek.Checked = person.ViewDateType == "Week";
                radioButtonRange.Checked = person.ViewDateType == "Range";
                dateTimePickerFrom.Value = person.ViewDateMin;
                dateTimePickerTo.Value = person.ViewDateMax;
            }
            // ShowDiary must run after the radios and pickers are set above, because it reads them
            // to pick the view.
            LoadFoods();
            ShowDiary();
            ApplyColours();
        }

        /// <summary>
        /// The saved background goes to the form and the saved text colour to its labels.
        /// </summary>
        private void ApplyColours()
        {
            // The settings are bytes, so each part is in FromArgb's 0 to 255 range, and the
            // three-argument overload gives full alpha.
            BackColor = Color.FromArgb(Properties.Settings.Default.BackColourR,
                                       Properties.Settings.Default.BackColourG,
                                       Properties.Settings.Default.BackColourB);
            Color foreColour = Color.FromArgb(Properties.Settings.Default.ForeColourR,
                                              Properties.Settings.Default.ForeColourG,
                                              Properties.Settings.Default.ForeColourB);
            // Only two levels are walked: labels placed directly on the form, and labels one
            // container deep. Labels nested deeper keep their colour.
            foreach (Control group in Controls)
            {
                foreach (Control control in group.Controls)
                {
                    if (control is Label)
                        control.ForeColor = foreColour;
                }
                if (group is Label)
                    group.ForeColor = foreColour;
            }
        }

        private string ViewDateType()
        {
            // This is the text stored as the profile's view type; "All" covers the case where
            // neither radio is checked.
            return radioButtonWeek.Checked ? "Week" : radioButtonRange.Checked ? "Range" : "All";
        }

        private void LoadFoods()
        {
            // A null list leaves the box empty after the Clear below.
            FoodEntryList foods = checkBoxFavouritesOnly.Checked ? new FoodEntryList().getAllFavouriteEntries(connectionString)
                                                                 : new FoodEntryList().getAllEntries(connectionString);
            listBoxFoods.Items.Clear();
            if (foods != null)
                listBoxFoods.Items.AddRange(foods.ToArray());
        }

        /// <summary>
        /// Fills the grid with all entries, the week of the From date or the days from From to To, and
        /// shows the points remaining on the entry date.
        /// </summary>
        private void ShowDiary()
        {
            DiaryEntryList entries;
            if (radioButtonWeek.Checked)
            {
                // This unsaved entry only carries the From date, so that GetWeekNo can number the
                // week that contains it.
                DiaryEntry day = new DiaryEntry();
                day.Date = dateTimePickerFrom.Value;
                entries = new DiaryEntryList().getEntriesForWeek(connectionString, day.GetWeekNo(connectionString));
            }
            else if (radioButtonRange.Checked)
                entries = new DiaryEntryList().getEntriesDateRange(connectionString, dateTimePickerFrom.Value.Date,
                                                                   dateTimePickerTo.Value.Date.Add(new TimeSpan(23, 59, 59)));
            else
                entries = new DiaryEntryList().getAllEntries(connectionString);
            // Each grid row is bound to a DiaryEntry; buttonDeleteEntry_Click reads it back
            // through DataBoundItem.
            dataGridViewDiary.DataSource = entries;
            ShowRemaining();
        }

        /// <summary>
        /// Shows the daily and weekly points remaining on the entry date.
        /// </summary>
        private void ShowRemaining()
        {
            // This reads the entry picker, not the view pickers, so the labels follow the date a
            // new entry would get.
            DiaryEntry entryDay = new DiaryEntry();
            entryDay.Date = dateTimePickerEntry.Value;
            // WeekNo must be set before the weekly lookup; the tests show that a week with no
            // entries falls back to the profile's weekly limit.
            entryDay.WeekNo = entryDay.GetWeekNo(connectionString);
            labelDailyRemaining.Text = "Daily points remaining: " + entryDay.GetRemainingDailyPoints(connectionString);
            labelWeeklyRemaining.Text = "Weekly points remaining: " + entryDay.GetRemainingWeeklyPoints(connectionString);
        }

        private void buttonSaveProfile_Click(object sender, EventArgs e)
        {
            Person person = new Person();
            person.PersonName = textBoxName.Text;
            person.Gender = comboBoxGender.Text;
            person.Weight = textBoxWeight.Text;
            person.Height = textBoxHeight.Text;
            person.Age = textBoxAge.Text;
            person.DailyPointsLimit = (int)numericUpDownDailyLimit.Value;
            person.WeeklyPointsLimit = (int)numericUpDownWeeklyLimit.Value;
            // Remaining points and the view settings are set only on a first save. When a profile
            // exists, they stay unset on this object, and the view is saved by buttonView_Click
            // instead.
            if (!person.IsThereAPerson(connectionString))
            {
                person.DailyPointsRemaining = person.DailyPointsLimit;
                person.WeeklyPointsRemaining = person.WeeklyPointsLimit;
                person.ViewDateType = ViewDateType();
                person.ViewDateMin = dateTimePickerFrom.Value;
                person.ViewDateMax = dateTimePickerTo.Value;
                person.InsertPersonEntry(connectionString);
            }
            else
                person.UpdatePerson(connectionString);
            labelStatus.Text = "Profile saved.";
            // This refreshes the labels, which fall back to the profile's limits when the entry
            // day has no entries.
            ShowDiary();
        }

        private void buttonDeleteProfile_Click(object sender, EventArgs e)
        {
            // Only the four text boxes are cleared; gender, limits, view controls and the diary
            // grid keep what they show.
            new Person().DeletePerson(connectionString);
            textBoxName.Text = textBoxWeight.Text = textBoxHeight.Text = textBoxAge.Text = "";
            labelStatus.Text = "Profile deleted.";
        }

        /// <summary>
        /// Adds the food eaten with its week number and the daily and weekly points left after it,
        /// and stores those on the person too.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Each entry copies the profile's fields, so a saved profile is required.
            Person person = new Person().getPersonEntryByID(connectionString, 1);
            if (person == null)
            {
                labelStatus.Text = "Save a profile before adding to the diary.";
                return;
            }
            DiaryEntry entry = new DiaryEntry();
            entry.Date = dateTimePickerEntry.Value;
            // The DayOfWeek enum name, for example "Monday", is used whatever the UI culture is.
            entry.DayOfTheWeek = entry.Date.DayOfWeek.ToString();
            entry.EntryType = comboBoxEntryType.Text;
            entry.PersonName = person.PersonName;
            entry.Gender = person.Gender;
            entry.Weight = person.Weight;
            entry.Height = person.Height;
            entry.Age = person.Age;
            entry.DailyPointsLimit = person.DailyPointsLimit;
            entry.WeeklyPointsLimit = person.WeeklyPointsLimit;
            entry.FoodName = textBoxFoodName.Text;
            entry.Protein = textBoxProtein.Text;
            entry.Carbs = textBoxCarbs.Text;
            entry.Fat = textBoxFat.Text;
            entry.Fibre = textBoxFibre.Text;
            entry.Points = (int)numericUpDownPoints.Value;
            entry.Favourite = checkBoxFavourite.Checked;
            // WeekNo must be set before GetRemainingWeeklyPoints. Both lookups also run before the
            // insert, so they read the points left before this food. For example, 24 daily points
            // left and a 3-point food store 21. Nothing here keeps the result from going below
            // zero.
            entry.WeekNo = entry.GetWeekNo(connectionString);
            entry.DailyPointsRemaining = entry.GetRemainingDailyPoints(connectionString) - entry.Points;
            entry.WeeklyPointsRemaining = entry.GetRemainingWeeklyPoints(connectionString) - entry.Points;
            entry.InsertDiaryEntry(connectionString);

            // The profile takes this entry's remaining points whatever date the entry has.
            person.DailyPointsRemaining = entry.DailyPointsRemaining;
            person.WeeklyPointsRemaining = entry.WeeklyPointsRemaining;
            person.UpdatePersonPoints(connectionString);
            labelStatus.Text = entry.FoodName + " added.";
            // The food list is rebuilt because, as the tests show, it is drawn from diary entries.
            LoadFoods();
            ShowDiary();
        }

        private void dateTimePickerEntry_ValueChanged(object sender, EventArgs e)
        {
            // Changing the entry date refreshes the remaining points shown for the new day and
            // week.
            ShowRemaining();
        }

        private void checkBoxFavouritesOnly_CheckedChanged(object sender, EventArgs e)
        {
            LoadFoods();
        }

        /// <summary>
        /// The chosen food fills the entry fields.
        /// </summary>
        private void listBoxFoods_SelectedIndexChanged(object sender, EventArgs e)
        {
            FoodEntry chosen = listBoxFoods.SelectedItem as FoodEntry;
            if (chosen == null)
                return;
            // The food is re-read by its ID, so the fields show the stored row. If the row is
            // gone, the fields are left as they are.
            FoodEntry food = new FoodEntry().getFoodEntryByID(connectionString, chosen.FoodID);
            if (food == null)
                return;
            textBoxFoodName.Text = food.FoodName;
            textBoxProtein.Text = food.Protein;
            textBoxCarbs.Text = food.Carbs;
            textBoxFat.Text = food.Fat;
            textBoxFibre.Text = food.Fibre;
            numericUpDownPoints.Value = food.Points;
            checkBoxFavourite.Checked = food.Favourite;
        }

        private void buttonRemoveFood_Click(object sender, EventArgs e)
        {
            FoodEntry chosen = listBoxFoods.SelectedItem as FoodEntry;
            if (chosen == null)
                return;
            // The list is reloaded afterwards so the removed food no longer appears.
            chosen.deleteFood(connectionString);
            LoadFoods();
        }

        /// <summary>
        /// Shows the chosen view and keeps the choice on the person.
        /// </summary>
        private void buttonView_Click(object sender, EventArgs e)
        {
            // Only the three view fields are set on this fresh object before UpdatePersonViewDate.
            Person person = new Person();
            person.ViewDateType = ViewDateType();
            person.ViewDateMin = dateTimePickerFrom.Value;
            person.ViewDateMax = dateTimePickerTo.Value;
            person.UpdatePersonViewDate(connectionString);
            ShowDiary();
        }

        /// <summary>
        /// Deletes the chosen entry and gives its points back to the later entries of its week
        /// (daily points only on the same day) and to the person.
        /// </summary>
        private void buttonDeleteEntry_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dataGridViewDiary.CurrentRow == null)
                return;
            DiaryEntry chosen = dataGridViewDiary.CurrentRow.DataBoundItem as DiaryEntry;
            // The entry is re-read by DiaryID, so the refund uses the stored Points, Date and
            // WeekNo.
            DiaryEntry entry = chosen == null ? null : new DiaryEntry().getDiaryEntryByID(connectionString, chosen.DiaryID);
            if (entry == null)
                return;
            // Deleting first means the deleted row is not in the week fetched next.
            entry.DeleteDiaryEntry(connectionString);

            DiaryEntryList week = new DiaryEntryList().getEntriesForWeek(connectionString, entry.WeekNo);
            // A null week is treated as an empty list.
            foreach (DiaryEntry later in week ?? new DiaryEntryList())
            {
                // Entries before the deleted one are skipped, and entries at the same time are
                // ordered by DiaryID. For example, deleting a 3-point entry from Tue 12:00 adds 3
                // weekly points to a Wed entry, and 3 daily and 3 weekly points to a Tue 18:00
                // entry.
                if (later.Date < entry.Date || (later.Date == entry.Date && later.DiaryID < entry.DiaryID))
                    continue;
                later.WeeklyPointsRemaining += entry.Points;
                // Dates include a time of day, so the calendar days are compared.
                if (later.Date.Date == entry.Date.Date)
                    later.DailyPointsRemaining += entry.Points;
                later.UpdateDiaryEntry(connectionString);
            }

            Person person = new Person().getPersonEntryByID(connectionString, 1);
            if (person != null)
            {
                // The profile gets both daily and weekly points back, whatever day the deleted
                // entry was on.
                person.DailyPointsRemaining += entry.Points;
                person.WeeklyPointsRemaining += entry.Points;
                person.UpdatePersonPoints(connectionString);
            }
            labelStatus.Text = entry.FoodName + " deleted.";
            ShowDiary();
        }

        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog. Colours are reapplied after it closes, so any
            // colour settings saved while it was open show on the form.
            using (Configure configure = new Configure())
            {
                configure.ShowDialog(this);
            }
            ApplyColours();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless Yes is clicked.
            if (MessageBox.Show("Empty the diary, the foods and the profile?", "Reset", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The profile text boxes are not cleared here; only the food list and the grid are
            // reloaded.
            Database.DeleteAllTableData();
            labelStatus.Text = "All data deleted.";
            LoadFoods();
            ShowDiary();
        }

        private void buttonReport_Click(object sender, EventArgs e)
        {
            try
            {
                Reports.SQLtoXML.ConvertToXML();
                labelStatus.Text = "Report written.";
            }
            catch (Exception ex)
            {
                // Any exception from writing the report shows as status text instead of
                // propagating.
                labelStatus.Text = ex.Message;
            }
        }

        #endregion Methods
    }
}
