namespace WeightWatcherTracker
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxProfile = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelGender = new System.Windows.Forms.Label();
            this.comboBoxGender = new System.Windows.Forms.ComboBox();
            this.labelWeight = new System.Windows.Forms.Label();
            this.textBoxWeight = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelAge = new System.Windows.Forms.Label();
            this.textBoxAge = new System.Windows.Forms.TextBox();
            this.labelDailyLimit = new System.Windows.Forms.Label();
            this.numericUpDownDailyLimit = new System.Windows.Forms.NumericUpDown();
            this.labelWeeklyLimit = new System.Windows.Forms.Label();
            this.numericUpDownWeeklyLimit = new System.Windows.Forms.NumericUpDown();
            this.buttonSaveProfile = new System.Windows.Forms.Button();
            this.buttonDeleteProfile = new System.Windows.Forms.Button();
            this.groupBoxEntry = new System.Windows.Forms.GroupBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerEntry = new System.Windows.Forms.DateTimePicker();
            this.labelEntryType = new System.Windows.Forms.Label();
            this.comboBoxEntryType = new System.Windows.Forms.ComboBox();
            this.labelFoodName = new System.Windows.Forms.Label();
            this.textBoxFoodName = new System.Windows.Forms.TextBox();
            this.labelProtein = new System.Windows.Forms.Label();
            this.textBoxProtein = new System.Windows.Forms.TextBox();
            this.labelCarbs = new System.Windows.Forms.Label();
            this.textBoxCarbs = new System.Windows.Forms.TextBox();
            this.labelFat = new System.Windows.Forms.Label();
            this.textBoxFat = new System.Windows.Forms.TextBox();
            this.labelFibre = new System.Windows.Forms.Label();
            this.textBoxFibre = new System.Windows.Forms.TextBox();
            this.labelPoints = new System.Windows.Forms.Label();
            this.numericUpDownPoints = new System.Windows.Forms.NumericUpDown();
            this.checkBoxFavourite = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupBoxFoods = new System.Windows.Forms.GroupBox();
            this.checkBoxFavouritesOnly = new System.Windows.Forms.CheckBox();
            this.listBoxFoods = new System.Windows.Forms.ListBox();
            this.buttonRemoveFood = new System.Windows.Forms.Button();
            this.buttonConfigure = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonReport = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBoxDiary = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonWeek = new System.Windows.Forms.RadioButton();
            this.radioButtonRange = new System.Windows.Forms.RadioButton();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.buttonView = new System.Windows.Forms.Button();
            this.dataGridViewDiary = new System.Windows.Forms.DataGridView();
            this.labelDailyRemaining = new System.Windows.Forms.Label();
            this.labelWeeklyRemaining = new System.Windows.Forms.Label();
            this.buttonDeleteEntry = new System.Windows.Forms.Button();
            this.groupBoxProfile.SuspendLayout();
            this.groupBoxEntry.SuspendLayout();
            this.groupBoxFoods.SuspendLayout();
            this.groupBoxDiary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDailyLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeeklyLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDiary)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxProfile
            // 
            this.groupBoxProfile.Controls.Add(this.labelName);
            this.groupBoxProfile.Controls.Add(this.textBoxName);
            this.groupBoxProfile.Controls.Add(this.labelGender);
            this.groupBoxProfile.Controls.Add(this.comboBoxGender);
            this.groupBoxProfile.Controls.Add(this.labelWeight);
            this.groupBoxProfile.Controls.Add(this.textBoxWeight);
            this.groupBoxProfile.Controls.Add(this.labelHeight);
            this.groupBoxProfile.Controls.Add(this.textBoxHeight);
            this.groupBoxProfile.Controls.Add(this.labelAge);
            this.groupBoxProfile.Controls.Add(this.textBoxAge);
            this.groupBoxProfile.Controls.Add(this.labelDailyLimit);
            this.groupBoxProfile.Controls.Add(this.numericUpDownDailyLimit);
            this.groupBoxProfile.Controls.Add(this.labelWeeklyLimit);
            this.groupBoxProfile.Controls.Add(this.numericUpDownWeeklyLimit);
            this.groupBoxProfile.Controls.Add(this.buttonSaveProfile);
            this.groupBoxProfile.Controls.Add(this.buttonDeleteProfile);
            this.groupBoxProfile.Location = new System.Drawing.Point(12, 12);
            this.groupBoxProfile.Name = "groupBoxProfile";
            this.groupBoxProfile.Size = new System.Drawing.Size(260, 248);
            this.groupBoxProfile.TabIndex = 0;
            this.groupBoxProfile.TabStop = false;
            this.groupBoxProfile.Text = "Profile";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, 25);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(75, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(95, 22);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(150, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // labelGender
            // 
            this.labelGender.AutoSize = true;
            this.labelGender.Location = new System.Drawing.Point(10, 52);
            this.labelGender.Name = "labelGender";
            this.labelGender.Size = new System.Drawing.Size(75, 13);
            this.labelGender.TabIndex = 2;
            this.labelGender.Text = "Gender:";
            // 
            // comboBoxGender
            // 
            this.comboBoxGender.Items.AddRange(new object[] {
            "Male",
            "Female"});
            this.comboBoxGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGender.Location = new System.Drawing.Point(95, 49);
            this.comboBoxGender.Name = "comboBoxGender";
            this.comboBoxGender.Size = new System.Drawing.Size(150, 20);
            this.comboBoxGender.TabIndex = 3;
            // 
            // labelWeight
            // 
            this.labelWeight.AutoSize = true;
            this.labelWeight.Location = new System.Drawing.Point(10, 79);
            this.labelWeight.Name = "labelWeight";
            this.labelWeight.Size = new System.Drawing.Size(75, 13);
            this.labelWeight.TabIndex = 4;
            this.labelWeight.Text = "Weight:";
            // 
            // textBoxWeight
            // 
            this.textBoxWeight.Location = new System.Drawing.Point(95, 76);
            this.textBoxWeight.Name = "textBoxWeight";
            this.textBoxWeight.Size = new System.Drawing.Size(150, 20);
            this.textBoxWeight.TabIndex = 5;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(10, 106);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(75, 13);
            this.labelHeight.TabIndex = 6;
            this.labelHeight.Text = "Height:";
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(95, 103);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(150, 20);
            this.textBoxHeight.TabIndex = 7;
            // 
            // labelAge
            // 
            this.labelAge.AutoSize = true;
            this.labelAge.Location = new System.Drawing.Point(10, 133);
            this.labelAge.Name = "labelAge";
            this.labelAge.Size = new System.Drawing.Size(75, 13);
            this.labelAge.TabIndex = 8;
            this.labelAge.Text = "Age:";
            // 
            // textBoxAge
            // 
            this.textBoxAge.Location = new System.Drawing.Point(95, 130);
            this.textBoxAge.Name = "textBoxAge";
            this.textBoxAge.Size = new System.Drawing.Size(150, 20);
            this.textBoxAge.TabIndex = 9;
            // 
            // labelDailyLimit
            // 
            this.labelDailyLimit.AutoSize = true;
            this.labelDailyLimit.Location = new System.Drawing.Point(10, 160);
            this.labelDailyLimit.Name = "labelDailyLimit";
            this.labelDailyLimit.Size = new System.Drawing.Size(75, 13);
            this.labelDailyLimit.TabIndex = 10;
            this.labelDailyLimit.Text = "Daily limit:";
            // 
            // numericUpDownDailyLimit
            // 
            this.numericUpDownDailyLimit.Location = new System.Drawing.Point(95, 157);
            this.numericUpDownDailyLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownDailyLimit.Name = "numericUpDownDailyLimit";
            this.numericUpDownDailyLimit.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownDailyLimit.TabIndex = 11;
            // 
            // labelWeeklyLimit
            // 
            this.labelWeeklyLimit.AutoSize = true;
            this.labelWeeklyLimit.Location = new System.Drawing.Point(10, 187);
            this.labelWeeklyLimit.Name = "labelWeeklyLimit";
            this.labelWeeklyLimit.Size = new System.Drawing.Size(75, 13);
            this.labelWeeklyLimit.TabIndex = 12;
            this.labelWeeklyLimit.Text = "Weekly limit:";
            // 
            // numericUpDownWeeklyLimit
            // 
            this.numericUpDownWeeklyLimit.Location = new System.Drawing.Point(95, 184);
            this.numericUpDownWeeklyLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWeeklyLimit.Name = "numericUpDownWeeklyLimit";
            this.numericUpDownWeeklyLimit.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownWeeklyLimit.TabIndex = 13;
            // 
            // buttonSaveProfile
            // 
            this.buttonSaveProfile.Location = new System.Drawing.Point(95, 214);
            this.buttonSaveProfile.Name = "buttonSaveProfile";
            this.buttonSaveProfile.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveProfile.TabIndex = 14;
            this.buttonSaveProfile.Text = "Save";
            this.buttonSaveProfile.UseVisualStyleBackColor = true;
            this.buttonSaveProfile.Click += new System.EventHandler(this.buttonSaveProfile_Click);
            // 
            // buttonDeleteProfile
            // 
            this.buttonDeleteProfile.Location = new System.Drawing.Point(170, 214);
            this.buttonDeleteProfile.Name = "buttonDeleteProfile";
            this.buttonDeleteProfile.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteProfile.TabIndex = 15;
            this.buttonDeleteProfile.Text = "Delete";
            this.buttonDeleteProfile.UseVisualStyleBackColor = true;
            this.buttonDeleteProfile.Click += new System.EventHandler(this.buttonDeleteProfile_Click);
            // 
            // groupBoxEntry
            // 
            this.groupBoxEntry.Controls.Add(this.labelDate);
            this.groupBoxEntry.Controls.Add(this.dateTimePickerEntry);
            this.groupBoxEntry.Controls.Add(this.labelEntryType);
            this.groupBoxEntry.Controls.Add(this.comboBoxEntryType);
            this.groupBoxEntry.Controls.Add(this.labelFoodName);
            this.groupBoxEntry.Controls.Add(this.textBoxFoodName);
            this.groupBoxEntry.Controls.Add(this.labelProtein);
            this.groupBoxEntry.Controls.Add(this.textBoxProtein);
            this.groupBoxEntry.Controls.Add(this.labelCarbs);
            this.groupBoxEntry.Controls.Add(this.textBoxCarbs);
            this.groupBoxEntry.Controls.Add(this.labelFat);
            this.groupBoxEntry.Controls.Add(this.textBoxFat);
            this.groupBoxEntry.Controls.Add(this.labelFibre);
            this.groupBoxEntry.Controls.Add(this.textBoxFibre);
            this.groupBoxEntry.Controls.Add(this.labelPoints);
            this.groupBoxEntry.Controls.Add(this.numericUpDownPoints);
            this.groupBoxEntry.Controls.Add(this.checkBoxFavourite);
            this.groupBoxEntry.Controls.Add(this.buttonAdd);
            this.groupBoxEntry.Location = new System.Drawing.Point(12, 266);
            this.groupBoxEntry.Name = "groupBoxEntry";
            this.groupBoxEntry.Size = new System.Drawing.Size(260, 306);
            this.groupBoxEntry.TabIndex = 1;
            this.groupBoxEntry.TabStop = false;
            this.groupBoxEntry.Text = "Entry";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(10, 25);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(75, 13);
            this.labelDate.TabIndex = 0;
            this.labelDate.Text = "Date:";
            // 
            // dateTimePickerEntry
            // 
            this.dateTimePickerEntry.Location = new System.Drawing.Point(95, 22);
            this.dateTimePickerEntry.Name = "dateTimePickerEntry";
            this.dateTimePickerEntry.Size = new System.Drawing.Size(150, 20);
            this.dateTimePickerEntry.TabIndex = 1;
            this.dateTimePickerEntry.ValueChanged += new System.EventHandler(this.dateTimePickerEntry_ValueChanged);
            // 
            // labelEntryType
            // 
            this.labelEntryType.AutoSize = true;
            this.labelEntryType.Location = new System.Drawing.Point(10, 52);
            this.labelEntryType.Name = "labelEntryType";
            this.labelEntryType.Size = new System.Drawing.Size(75, 13);
            this.labelEntryType.TabIndex = 2;
            this.labelEntryType.Text = "Type:";
            // 
            // comboBoxEntryType
            // 
            this.comboBoxEntryType.Items.AddRange(new object[] {
            "Breakfast",
            "Lunch",
            "Dinner",
            "Snack"});
            this.comboBoxEntryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEntryType.Location = new System.Drawing.Point(95, 49);
            this.comboBoxEntryType.Name = "comboBoxEntryType";
            this.comboBoxEntryType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEntryType.TabIndex = 3;
            // 
            // labelFoodName
            // 
            this.labelFoodName.AutoSize = true;
            this.labelFoodName.Location = new System.Drawing.Point(10, 79);
            this.labelFoodName.Name = "labelFoodName";
            this.labelFoodName.Size = new System.Drawing.Size(75, 13);
            this.labelFoodName.TabIndex = 4;
            this.labelFoodName.Text = "Food:";
            // 
            // textBoxFoodName
            // 
            this.textBoxFoodName.Location = new System.Drawing.Point(95, 76);
            this.textBoxFoodName.Name = "textBoxFoodName";
            this.textBoxFoodName.Size = new System.Drawing.Size(150, 20);
            this.textBoxFoodName.TabIndex = 5;
            // 
            // labelProtein
            // 
            this.labelProtein.AutoSize = true;
            this.labelProtein.Location = new System.Drawing.Point(10, 106);
            this.labelProtein.Name = "labelProtein";
            this.labelProtein.Size = new System.Drawing.Size(75, 13);
            this.labelProtein.TabIndex = 6;
            this.labelProtein.Text = "Protein:";
            // 
            // textBoxProtein
            // 
            this.textBoxProtein.Location = new System.Drawing.Point(95, 103);
            this.textBoxProtein.Name = "textBoxProtein";
            this.textBoxProtein.Size = new System.Drawing.Size(150, 20);
            this.textBoxProtein.TabIndex = 7;
            // 
            // labelCarbs
            // 
            this.labelCarbs.AutoSize = true;
            this.labelCarbs.Location = new System.Drawing.Point(10, 133);
            this.labelCarbs.Name = "labelCarbs";
            this.labelCarbs.Size = new System.Drawing.Size(75, 13);
            this.labelCarbs.TabIndex = 8;
            this.labelCarbs.Text = "Carbs:";
            // 
            // textBoxCarbs
            // 
            this.textBoxCarbs.Location = new System.Drawing.Point(95, 130);
            this.textBoxCarbs.Name = "textBoxCarbs";
            this.textBoxCarbs.Size = new System.Drawing.Size(150, 20);
            this.textBoxCarbs.TabIndex = 9;
            // 
            // labelFat
            // 
            this.labelFat.AutoSize = true;
            this.labelFat.Location = new System.Drawing.Point(10, 160);
            this.labelFat.Name = "labelFat";
            this.labelFat.Size = new System.Drawing.Size(75, 13);
            this.labelFat.TabIndex = 10;
            this.labelFat.Text = "Fat:";
            // 
            // textBoxFat
            // 
            this.textBoxFat.Location = new System.Drawing.Point(95, 157);
            this.textBoxFat.Name = "textBoxFat";
            this.textBoxFat.Size = new System.Drawing.Size(150, 20);
            this.textBoxFat.TabIndex = 11;
            // 
            // labelFibre
            // 
            this.labelFibre.AutoSize = true;
            this.labelFibre.Location = new System.Drawing.Point(10, 187);
            this.labelFibre.Name = "labelFibre";
            this.labelFibre.Size = new System.Drawing.Size(75, 13);
            this.labelFibre.TabIndex = 12;
            this.labelFibre.Text = "Fibre:";
            // 
            // textBoxFibre
            // 
            this.textBoxFibre.Location = new System.Drawing.Point(95, 184);
            this.textBoxFibre.Name = "textBoxFibre";
            this.textBoxFibre.Size = new System.Drawing.Size(150, 20);
            this.textBoxFibre.TabIndex = 13;
            // 
            // labelPoints
            // 
            this.labelPoints.AutoSize = true;
            this.labelPoints.Location = new System.Drawing.Point(10, 214);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(75, 13);
            this.labelPoints.TabIndex = 14;
            this.labelPoints.Text = "Points:";
            // 
            // numericUpDownPoints
            // 
            this.numericUpDownPoints.Location = new System.Drawing.Point(95, 211);
            this.numericUpDownPoints.Name = "numericUpDownPoints";
            this.numericUpDownPoints.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownPoints.TabIndex = 15;
            // 
            // checkBoxFavourite
            // 
            this.checkBoxFavourite.AutoSize = true;
            this.checkBoxFavourite.Location = new System.Drawing.Point(95, 240);
            this.checkBoxFavourite.Name = "checkBoxFavourite";
            this.checkBoxFavourite.Size = new System.Drawing.Size(80, 17);
            this.checkBoxFavourite.TabIndex = 16;
            this.checkBoxFavourite.Text = "Favourite";
            this.checkBoxFavourite.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(170, 270);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 17;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // groupBoxFoods
            // 
            this.groupBoxFoods.Controls.Add(this.checkBoxFavouritesOnly);
            this.groupBoxFoods.Controls.Add(this.listBoxFoods);
            this.groupBoxFoods.Controls.Add(this.buttonRemoveFood);
            this.groupBoxFoods.Location = new System.Drawing.Point(284, 12);
            this.groupBoxFoods.Name = "groupBoxFoods";
            this.groupBoxFoods.Size = new System.Drawing.Size(200, 336);
            this.groupBoxFoods.TabIndex = 2;
            this.groupBoxFoods.TabStop = false;
            this.groupBoxFoods.Text = "Foods";
            // 
            // checkBoxFavouritesOnly
            // 
            this.checkBoxFavouritesOnly.AutoSize = true;
            this.checkBoxFavouritesOnly.Location = new System.Drawing.Point(10, 20);
            this.checkBoxFavouritesOnly.Name = "checkBoxFavouritesOnly";
            this.checkBoxFavouritesOnly.Size = new System.Drawing.Size(100, 17);
            this.checkBoxFavouritesOnly.TabIndex = 0;
            this.checkBoxFavouritesOnly.Text = "Favourites only";
            this.checkBoxFavouritesOnly.UseVisualStyleBackColor = true;
            this.checkBoxFavouritesOnly.CheckedChanged += new System.EventHandler(this.checkBoxFavouritesOnly_CheckedChanged);
            // 
            // listBoxFoods
            // 
            this.listBoxFoods.DisplayMember = "FoodName";
            this.listBoxFoods.FormattingEnabled = true;
            this.listBoxFoods.Location = new System.Drawing.Point(10, 43);
            this.listBoxFoods.Name = "listBoxFoods";
            this.listBoxFoods.Size = new System.Drawing.Size(180, 251);
            this.listBoxFoods.TabIndex = 1;
            this.listBoxFoods.SelectedIndexChanged += new System.EventHandler(this.listBoxFoods_SelectedIndexChanged);
            // 
            // buttonRemoveFood
            // 
            this.buttonRemoveFood.Location = new System.Drawing.Point(115, 300);
            this.buttonRemoveFood.Name = "buttonRemoveFood";
            this.buttonRemoveFood.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveFood.TabIndex = 2;
            this.buttonRemoveFood.Text = "Remove";
            this.buttonRemoveFood.UseVisualStyleBackColor = true;
            this.buttonRemoveFood.Click += new System.EventHandler(this.buttonRemoveFood_Click);
            // 
            // buttonConfigure
            // 
            this.buttonConfigure.Location = new System.Drawing.Point(284, 360);
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.Size = new System.Drawing.Size(95, 23);
            this.buttonConfigure.TabIndex = 0;
            this.buttonConfigure.Text = "Configure";
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(389, 360);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(95, 23);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonReport
            // 
            this.buttonReport.Location = new System.Drawing.Point(284, 389);
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Size = new System.Drawing.Size(95, 23);
            this.buttonReport.TabIndex = 2;
            this.buttonReport.Text = "Report";
            this.buttonReport.UseVisualStyleBackColor = true;
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(284, 420);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(200, 150);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "";
            // 
            // groupBoxDiary
            // 
            this.groupBoxDiary.Controls.Add(this.radioButtonAll);
            this.groupBoxDiary.Controls.Add(this.radioButtonWeek);
            this.groupBoxDiary.Controls.Add(this.radioButtonRange);
            this.groupBoxDiary.Controls.Add(this.dateTimePickerFrom);
            this.groupBoxDiary.Controls.Add(this.dateTimePickerTo);
            this.groupBoxDiary.Controls.Add(this.buttonView);
            this.groupBoxDiary.Controls.Add(this.dataGridViewDiary);
            this.groupBoxDiary.Controls.Add(this.labelDailyRemaining);
            this.groupBoxDiary.Controls.Add(this.labelWeeklyRemaining);
            this.groupBoxDiary.Controls.Add(this.buttonDeleteEntry);
            this.groupBoxDiary.Location = new System.Drawing.Point(496, 12);
            this.groupBoxDiary.Name = "groupBoxDiary";
            this.groupBoxDiary.Size = new System.Drawing.Size(560, 560);
            this.groupBoxDiary.TabIndex = 3;
            this.groupBoxDiary.TabStop = false;
            this.groupBoxDiary.Text = "Diary";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new System.Drawing.Point(10, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(40, 17);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.Text = "All";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeek
            // 
            this.radioButtonWeek.AutoSize = true;
            this.radioButtonWeek.Location = new System.Drawing.Point(60, 20);
            this.radioButtonWeek.Name = "radioButtonWeek";
            this.radioButtonWeek.Size = new System.Drawing.Size(50, 17);
            this.radioButtonWeek.TabIndex = 1;
            this.radioButtonWeek.Text = "Week";
            this.radioButtonWeek.UseVisualStyleBackColor = true;
            // 
            // radioButtonRange
            // 
            this.radioButtonRange.AutoSize = true;
            this.radioButtonRange.Location = new System.Drawing.Point(120, 20);
            this.radioButtonRange.Name = "radioButtonRange";
            this.radioButtonRange.Size = new System.Drawing.Size(55, 17);
            this.radioButtonRange.TabIndex = 2;
            this.radioButtonRange.Text = "Range";
            this.radioButtonRange.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(185, 18);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(140, 20);
            this.dateTimePickerFrom.TabIndex = 3;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(330, 18);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(140, 20);
            this.dateTimePickerTo.TabIndex = 4;
            // 
            // buttonView
            // 
            this.buttonView.Location = new System.Drawing.Point(475, 16);
            this.buttonView.Name = "buttonView";
            this.buttonView.Size = new System.Drawing.Size(75, 23);
            this.buttonView.TabIndex = 5;
            this.buttonView.Text = "View";
            this.buttonView.UseVisualStyleBackColor = true;
            this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // dataGridViewDiary
            // 
            this.dataGridViewDiary.AllowUserToAddRows = false;
            this.dataGridViewDiary.AllowUserToDeleteRows = false;
            this.dataGridViewDiary.Location = new System.Drawing.Point(10, 45);
            this.dataGridViewDiary.Name = "dataGridViewDiary";
            this.dataGridViewDiary.ReadOnly = true;
            this.dataGridViewDiary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDiary.Size = new System.Drawing.Size(540, 470);
            this.dataGridViewDiary.TabIndex = 6;
            // 
            // labelDailyRemaining
            // 
            this.labelDailyRemaining.AutoSize = true;
            this.labelDailyRemaining.Location = new System.Drawing.Point(10, 526);
            this.labelDailyRemaining.Name = "labelDailyRemaining";
            this.labelDailyRemaining.Size = new System.Drawing.Size(130, 13);
            this.labelDailyRemaining.TabIndex = 7;
            this.labelDailyRemaining.Text = "Daily points remaining:";
            // 
            // labelWeeklyRemaining
            // 
            this.labelWeeklyRemaining.AutoSize = true;
            this.labelWeeklyRemaining.Location = new System.Drawing.Point(200, 526);
            this.labelWeeklyRemaining.Name = "labelWeeklyRemaining";
            this.labelWeeklyRemaining.Size = new System.Drawing.Size(130, 13);
            this.labelWeeklyRemaining.TabIndex = 8;
            this.labelWeeklyRemaining.Text = "Weekly points remaining:";
            // 
            // buttonDeleteEntry
            // 
            this.buttonDeleteEntry.Location = new System.Drawing.Point(465, 521);
            this.buttonDeleteEntry.Name = "buttonDeleteEntry";
            this.buttonDeleteEntry.Size = new System.Drawing.Size(85, 23);
            this.buttonDeleteEntry.TabIndex = 9;
            this.buttonDeleteEntry.Text = "Delete Entry";
            this.buttonDeleteEntry.UseVisualStyleBackColor = true;
            this.buttonDeleteEntry.Click += new System.EventHandler(this.buttonDeleteEntry_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.YellowGreen;
            this.ClientSize = new System.Drawing.Size(1068, 584);
            this.Controls.Add(this.groupBoxDiary);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonReport);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonConfigure);
            this.Controls.Add(this.groupBoxFoods);
            this.Controls.Add(this.groupBoxEntry);
            this.Controls.Add(this.groupBoxProfile);
            this.Name = "MainForm";
            this.Text = "Weight Watcher Tracker";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDailyLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeeklyLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDiary)).EndInit();
            this.groupBoxProfile.ResumeLayout(false);
            this.groupBoxProfile.PerformLayout();
            this.groupBoxEntry.ResumeLayout(false);
            this.groupBoxEntry.PerformLayout();
            this.groupBoxFoods.ResumeLayout(false);
            this.groupBoxFoods.PerformLayout();
            this.groupBoxDiary.ResumeLayout(false);
            this.groupBoxDiary.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBoxProfile;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelGender;
        private System.Windows.Forms.ComboBox comboBoxGender;
        private System.Windows.Forms.Label labelWeight;
        private System.Windows.Forms.TextBox textBoxWeight;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.TextBox textBoxHeight;
        private System.Windows.Forms.Label labelAge;
        private System.Windows.Forms.TextBox textBoxAge;
        private System.Windows.Forms.Label labelDailyLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownDailyLimit;
        private System.Windows.Forms.Label labelWeeklyLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownWeeklyLimit;
        private System.Windows.Forms.Button buttonSaveProfile;
        private System.Windows.Forms.Button buttonDeleteProfile;
        private System.Windows.Forms.GroupBox groupBoxEntry;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerEntry;
        private System.Windows.Forms.Label labelEntryType;
        private System.Windows.Forms.ComboBox comboBoxEntryType;
        private System.Windows.Forms.Label labelFoodName;
        private System.Windows.Forms.TextBox textBoxFoodName;
        private System.Windows.Forms.Label labelProtein;
        private System.Windows.Forms.TextBox textBoxProtein;
        private System.Windows.Forms.Label labelCarbs;
        private System.Windows.Forms.TextBox textBoxCarbs;
        private System.Windows.Forms.Label labelFat;
        private System.Windows.Forms.TextBox textBoxFat;
        private System.Windows.Forms.Label labelFibre;
        private System.Windows.Forms.TextBox textBoxFibre;
        private System.Windows.Forms.Label labelPoints;
        private System.Windows.Forms.NumericUpDown numericUpDownPoints;
        private System.Windows.Forms.CheckBox checkBoxFavourite;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.GroupBox groupBoxFoods;
        private System.Windows.Forms.CheckBox checkBoxFavouritesOnly;
        private System.Windows.Forms.ListBox listBoxFoods;
        private System.Windows.Forms.Button buttonRemoveFood;
        private System.Windows.Forms.Button buttonConfigure;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonReport;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.GroupBox groupBoxDiary;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonWeek;
        private System.Windows.Forms.RadioButton radioButtonRange;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Button buttonView;
        private System.Windows.Forms.DataGridView dataGridViewDiary;
        private System.Windows.Forms.Label labelDailyRemaining;
        private System.Windows.Forms.Label labelWeeklyRemaining;
        private System.Windows.Forms.Button buttonDeleteEntry;
    }
}
