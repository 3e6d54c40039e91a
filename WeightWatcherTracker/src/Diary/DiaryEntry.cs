using System;
using System.Data.SqlServerCe;
using System.Security;

namespace WeightWatcherTracker.Diary
{
    /// <summary>
    /// One row of the Diary table. Weight, height, age and the nutrient values are held and stored
    /// as text, so nothing here checks that they are numbers. Each database method opens and closes
    /// its own connection.
    /// </summary>
    public class DiaryEntry
    {
        #region Private Variables

        /// <summary>
        /// InsertDiaryEntry never sends DiaryID, so the database assigns it. On this object it is
        /// filled only by MapDiaryEntryRdr, and UpdateDiaryEntry and DeleteDiaryEntry need it set
        /// that way first.
        /// </summary>
        private int _diaryID, _weekNo;
        /// <summary>
        /// Keeps the time of day. GetRemainingDailyPoints widens it to the whole calendar day,
        /// while GetWeekNo counts only whole elapsed days.
        /// </summary>
        private DateTime _date;
        private string _dayOfTheWeek
                     , _entryType
                     , _personName
                     , _gender
                     , _weight
                     , _height
                     , _age
                     , _foodName
                     , _protein
                     , _carbs
                     , _fat
                     , _fibre;
        private int _dailyPointsLimit
                  , _dailyPointsRemaining
                  , _weeklyPointsLimit
                  , _weeklyPointsRemaining
                  , _points;
        /// <summary>
        /// Only TESTInsertDiaryEntry writes Show, and MapDiaryEntryRdr does not read it back. Every
        /// query in this class selects only rows with Show = 1.
        /// </summary>
        private bool _favourite
                   , _show;
        
        #endregion

        #region Property Declarations

        /// <summary>
        /// DiaryEntry DiaryID Property (Database table key) (Integer)
        /// </summary>
        public int DiaryID
        {
            get { return _diaryID; }
            set { _diaryID = value; }
        }
        /// <summary>
        /// DiaryEntry WeekNo Property (Integer)
        /// </summary>
        public int WeekNo
        {
            get { return _weekNo; }
            set { _weekNo = value; }
        }
        /// <summary>
        /// DiaryEntry Date Property (Date)
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// DiaryEntry DayOfTheWeek Property (String)
        /// </summary>
        public string DayOfTheWeek
        {
            get { return _dayOfTheWeek; }
            set { _dayOfTheWeek = value; }
        }
        /// <summary>
        /// DiaryEntry EntryType Property (String)
        /// </summary>
        public string EntryType
        {
            get { return _entryType; }
            set { _entryType = value; }
        }
        /// <summary>
        /// DiaryEntry PersonName Property (String)
        /// </summary>
        public string PersonName
        {
            get { return _personName; }
            set { _personName = value; }
        }
        /// <summary>
        /// DiaryEntry Gender Property (String)
        /// </summary>
        public string Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        /// <summary>
        /// DiaryEntry Weight Property (String)
        /// </summary>
        public string Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        /// <summary>
        /// DiaryEntry Height Property (String)
        /// </summary>
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// DiaryEntry Age Property (String)
        /// </summary>
        public string Age
        {
            get { return _age; }
            set { _age = value; }
        }
        /// <summary>
        /// DiaryEntry DailyPointsLimit Property (Integer)
        /// </summary>
        public int DailyPointsLimit
        {
            get { return _dailyPointsLimit; }
            set { _dailyPointsLimit = value; }
        }
        /// <summary>
        /// DiaryEntry DailyPointsRemaining Property (Integer)
        /// </summary>
        public int DailyPointsRemaining
        {
            get { return _dailyPointsRemaining; }
            set { _dailyPointsRemaining = value; }
        }
        /// <summary>
        /// DiaryEntry WeeklyPointsLimit Property (Integer)
        /// </summary>
        public int WeeklyPointsLimit
        {
            get { return _weeklyPointsLimit; }
            set { _weeklyPointsLimit = value; }
        }
        /// <summary>
        /// DiaryEntry WeeklyPointsRemaining Property (Integer)
        /// </summary>
        public int WeeklyPointsRemaining
        {
            get { return _weeklyPointsRemaining; }
            set { _weeklyPointsRemaining = value; }
        }
        /// <summary>
        /// DiaryEntry FoodName Property (String)
        /// </summary>
        public string FoodName
        {
            get { return _foodName; }
            set { _foodName = value; }
        }
        /// <summary>
        /// DiaryEntry Protein Property (String)
        /// </summary>
        public string Protein
        {
            get { return _protein; }
            set { _protein = value; }
        }
        /// <summary>
        /// DiaryEntry Carbs Property (String)
        /// </summary>
        public string Carbs
        {
            get { return _carbs; }
            set { _carbs = value; }
        }
        /// <summary>
        /// DiaryEntry Fat Property (String)
        /// </summary>
        public string Fat
        {
            get { return _fat; }
            set { _fat = value; }
        }
        /// <summary>
        /// DiaryEntry Fibre Property (String)
        /// </summary>
        public string Fibre
        {
            get { return _fibre; }
            set { _fibre = value; }
        }
        /// <summary>
        /// DiaryEntry Points Property (Integer)
        /// </summary>
        public int Points
        {
            get { return _points; }
            set { _points = value; }
        }
        /// <summary>
        /// DiaryEntry Favourite Property (Bool)
        /// </summary>
        public bool Favourite
        {
            get { return _favourite; }
            set { _favourite = value; }
        }
        /// <summary>
        /// DiaryEntry Show Property (Bool)
        /// </summary>
        public bool Show
        {
            get { return _show; }
            set { _show = value; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Maps a database query to this DiaryEntry
        /// </summary>
        /// <param name="rdr"></param>
        public void MapDiaryEntryRdr(SqlCeDataReader rdr)
        {
            // Every value goes through ToString before conversion. A NULL in an integer, date or
            // bit column becomes an empty string, and the Convert call throws FormatException. The
            // reader must carry all these columns, as SELECT * does, or a missing one throws
            // IndexOutOfRangeException. Convert.ToBoolean accepts the True or False text a bit
            // column gives.
            this.DiaryID = Convert.ToInt32(rdr["DiaryID"].ToString());
            this.WeekNo = Convert.ToInt32(rdr["WeekNo"].ToString());
            this.Date = Convert.ToDateTime(rdr["Date"].ToString());
            this.DayOfTheWeek = rdr["DayOfTheWeek"].ToString();
            this.EntryType = rdr["EntryType"].ToString();
            this.PersonName = rdr["PersonName"].ToString();
            this.Gender = rdr["Gender"].ToString();
            this.Weight = rdr["Weight"].ToString();
            this.Height = rdr["Height"].ToString();
            this.Age = rdr["Age"].ToString();
            this.DailyPointsLimit = Convert.ToInt32(rdr["DailyPointsLimit"].ToString());
            this.DailyPointsRemaining = Convert.ToInt32(rdr["DailyPointsRemaining"].ToString());
            this.WeeklyPointsLimit = Convert.ToInt32(rdr["WeeklyPointsLimit"].ToString());
            this.WeeklyPointsRemaining = Convert.ToInt32(rdr["WeeklyPointsRemaining"].ToString());
            this.FoodName = rdr["FoodName"].ToString();
            this.Protein = rdr["Protein"].ToString();
            this.Carbs = rdr["Carbs"].ToString();
            this.Fat = rdr["Fat"].ToString();
            this.Fibre = rdr["Fibre"].ToString();
            this.Points = Convert.ToInt32(rdr["Points"].ToString());
            this.Favourite = Convert.ToBoolean(rdr["Favourite"].ToString());
        }

        /// <summary>
        /// Returns the row count from ExecuteNonQuery, normally 1, or -1 when the insert fails
        /// inside the try. Once the diary row is committed, its food is copied into the food list
        /// unless IsAlreadyThere finds it.
        /// </summary>
        public int InsertDiaryEntry(SecureString connectionString)
        {
            int result = -1; //By default we haven't inserted any rows

            //Creades a connection with the DB
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            // Opened before the try, so a connection failure is thrown to the caller instead of
            // returning -1.
            conn.Open();

            //Opens the DB connection and starts a new transaction
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                //Setup the SQL command with the query and parameters replaced
                SqlCeCommand cmd = conn.CreateCommand();
                // Enlists the command so that Commit and Rollback apply to this insert.
                cmd.Transaction = trans;
                // DiaryID and Show are left out of the column list, so the database supplies both.
                // The VALUES list must stay in the same order as the column list.
                cmd.CommandText = @"
                    INSERT INTO Diary(WeekNo, 
                                           Date, 
                                           DayOfTheWeek, 
                                           EntryType, 
                                           PersonName, 
                                           Gender, 
                                           Weight, 
                                           Height, 
                                           Age, 
                                           DailyPointsLimit, 
                                           DailyPointsRemaining, 
                                           WeeklyPointsLimit, 
                                           WeeklyPointsRemaining,
                                           FoodName,
                                           Protein,
                                           Carbs,
                                           Fat,
                                           Fibre,
                                           Points,
                                           Favourite)
                    VALUES (@wNo, @date, @dow, @et, @personName, @gender, @weight, @height, @age, @dpl, @dpr, @wpl, @wpr, @foodName, @prot, @carbs, @fat, @fibre, @points, @fav)
                    ";

                //Replace the parameters with the values of this Diary Entry
                cmd.Parameters.AddWithValue("@wNo", WeekNo);
                cmd.Parameters.AddWithValue("@date", Date);
                cmd.Parameters.AddWithValue("@dow", DayOfTheWeek);
                cmd.Parameters.AddWithValue("@et", EntryType);
                cmd.Parameters.AddWithValue("@personName", PersonName);
                cmd.Parameters.AddWithValue("@gender", Gender);
                cmd.Parameters.AddWithValue("@weight", Weight);
                cmd.Parameters.AddWithValue("@height", Height);
                cmd.Parameters.AddWithValue("@age", Age);
                cmd.Parameters.AddWithValue("@dpl", DailyPointsLimit);
                cmd.Parameters.AddWithValue("@dpr", DailyPointsRemaining);
                cmd.Parameters.AddWithValue("@wpl", WeeklyPointsLimit);
                cmd.Parameters.AddWithValue("@wpr", WeeklyPointsRemaining);
                cmd.Parameters.AddWithValue("@foodName", FoodName);
                cmd.Parameters.AddWithValue("@prot", Protein);
                cmd.Parameters.AddWithValue("@carbs", Carbs);
                cmd.Parameters.AddWithValue("@fat", Fat);
                cmd.Parameters.AddWithValue("@fibre", Fibre);
                cmd.Parameters.AddWithValue("@points", Points);
                cmd.Parameters.AddWithValue("@fav", Favourite);

                //Execute the SQL command and keep the number of rows inserted
                result = cmd.ExecuteNonQuery();

                //Commit the transaction
                trans.Commit();

                //Insert a new FoodEntry after inserting this DiaryEntry if it is not already there
                FoodEntry newFood = new FoodEntry();
                newFood.Carbs = Carbs;
                newFood.Fat = Fat;
                newFood.Favourite = Favourite;
                newFood.Fibre = Fibre;
                newFood.FoodName = FoodName;
                newFood.Points = Points;
                newFood.Protein = Protein;
                if (!newFood.IsAlreadyThere(connectionString))
                    newFood.InsertFoodEntry(connectionString);
            }
            catch
            {
                //Roll back the transaction if this fails
                trans.Rollback();
            }
            finally
            {
                //Close the connection no matter what happens
                conn.Close();
            }

            return result; //Return the result of the operation (success or fail)
        }

        /// <summary>
        /// Same steps as InsertDiaryEntry, except that Show is also written, so the row's
        /// visibility comes from this object and not from the table.
        /// </summary>
        public int TESTInsertDiaryEntry(SecureString connectionString)
        {
            int result = -1; //By default we haven't inserted any rows

            //Creades a connection with the DB
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();

            //Opens the DB connection and starts a new transaction
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                //Setup the SQL command with the query and parameters replaced
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    INSERT INTO Diary(WeekNo, 
                                           Date, 
                                           DayOfTheWeek, 
                                           EntryType, 
                                           PersonName, 
                                           Gender, 
                                           Weight, 
                                           Height, 
                                           Age, 
                                           DailyPointsLimit, 
                                           DailyPointsRemaining, 
                                           WeeklyPointsLimit, 
                                           WeeklyPointsRemaining,
                                           FoodName,
                                           Protein,
                                           Carbs,
                                           Fat,
                                           Fibre,
                                           Points,
                                           Favourite,
                                           Show)
                    VALUES (@wNo, @date, @dow, @et, @personName, @gender, @weight, @height, @age, @dpl, @dpr, @wpl, @wpr, @foodName, @prot, @carbs, @fat, @fibre, @points, @fav, @show)
                    ";

                //Replace the parameters with the values of this Diary Entry
                cmd.Parameters.AddWithValue("@wNo", WeekNo);
                cmd.Parameters.AddWithValue("@date", Date);
                cmd.Parameters.AddWithValue("@dow", DayOfTheWeek);
                cmd.Parameters.AddWithValue("@et", EntryType);
                cmd.Parameters.AddWithValue("@personName", PersonName);
                cmd.Parameters.AddWithValue("@gender", Gender);
                cmd.Parameters.AddWithValue("@weight", Weight);
                cmd.Parameters.AddWithValue("@height", Height);
                cmd.Parameters.AddWithValue("@age", Age);
                cmd.Parameters.AddWithValue("@dpl", DailyPointsLimit);
                cmd.Parameters.AddWithValue("@dpr", DailyPointsRemaining);
                cmd.Parameters.AddWithValue("@wpl", WeeklyPointsLimit);
                cmd.Parameters.AddWithValue("@wpr", WeeklyPointsRemaining);
                cmd.Parameters.AddWithValue("@foodName", FoodName);
                cmd.Parameters.AddWithValue("@prot", Protein);
                cmd.Parameters.AddWithValue("@carbs", Carbs);
                cmd.Parameters.AddWithValue("@fat", Fat);
                cmd.Parameters.AddWithValue("@fibre", Fibre);
                cmd.Parameters.AddWithValue("@points", Points);
                cmd.Parameters.AddWithValue("@fav", Favourite);
                cmd.Parameters.AddWithValue("@show", Show);

                //Execute the SQL command and keep the number of rows inserted
                result = cmd.ExecuteNonQuery();

                //Commit the transaction
                trans.Commit();

                //Insert a new FoodEntry after inserting this DiaryEntry if it is not already there
                FoodEntry newFood = new FoodEntry();
                newFood.Carbs = Carbs;
                newFood.Fat = Fat;
                newFood.Favourite = Favourite;
                newFood.Fibre = Fibre;
                newFood.FoodName = FoodName;
                newFood.Points = Points;
                newFood.Protein = Protein;
                if (!newFood.IsAlreadyThere(connectionString))
                    newFood.InsertFoodEntry(connectionString);
            }
            catch
            {
                //Roll back the transaction if this fails
                trans.Rollback();
            }
            finally
            {
                //Close the connection no matter what happens
                conn.Close();
            }

            return result; //Return the result of the operation (success or fail)
        }

        /// <summary>
        /// Saves only DailyPointsRemaining and WeeklyPointsRemaining on the row matching DiaryID;
        /// changes to any other property are not written. Returns 0 when no row has that ID and -1
        /// when the update fails inside the try.
        /// </summary>
        public int UpdateDiaryEntry(SecureString connectionString)
        {
            int result = -1; //By default we haven't updated any rows

            //Creades a connection with the DB
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();

            //Opens the DB connection and starts a new transaction
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                //Setup the SQL command with the query and parameters replaced
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    UPDATE Diary
                    SET DailyPointsRemaining = @dpr, WeeklyPointsRemaining = @wpr
                    WHERE DiaryID = @dID
                    ";

                //Replace the parameters with the values of this Diary Entry
                cmd.Parameters.AddWithValue("@dID", DiaryID);
                cmd.Parameters.AddWithValue("@dpr", DailyPointsRemaining);
                cmd.Parameters.AddWithValue("@wpr", WeeklyPointsRemaining);

                //Execute the SQL command and keep the number of rows updated
                result = cmd.ExecuteNonQuery();

                //Commit the transaction
                trans.Commit();
            }
            catch
            {
                //Roll back the transaction if this fails
                trans.Rollback();
            }
            finally
            {
                //Close the connection no matter what happens
                conn.Close();
            }

            return result; //Return the result of the operation (success or fail)
        }

        /// <summary>
        /// Deletes the row matching DiaryID whatever its Show value, and the food copied at insert
        /// stays in the food list. Returns 0 when no row matches.
        /// </summary>
        public int DeleteDiaryEntry(SecureString connectionString)
        {
            int result = -1; //By default we haven't deleted any rows

            //Creades a connection with the DB
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();

            //Opens the DB connection and starts a new transaction
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                //Setup the SQL command with the query and parameters replaced
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    DELETE FROM Diary
                    WHERE DiaryID = @dID
                    ";

                //Replace the parameters with the values of this Diary Entry
                cmd.Parameters.AddWithValue("@dID", DiaryID);

                //Execute the SQL command and keep the number of rows deleted
                result = cmd.ExecuteNonQuery();

                //Commit the transaction
                trans.Commit();
            }
            catch
            {
                //Roll back the transaction if this fails
                trans.Rollback();
            }
            finally
            {
                //Close the connection no matter what happens
                conn.Close();
            }

            return result; //Return the result of the operation (success or fail)
        }

        /// <summary>
        /// Calculates the Week Number
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>Weeknumber for this Date</returns>
        public int GetWeekNo(SecureString connectionString)
        {
            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // The first date is the earliest visible entry, so hidden rows do not move week 1.
                cmd.CommandText = @"
                    SELECT Min(Date) as firstDay
                    FROM Diary
                    WHERE Show = 1
                    ";

                //Execute the SQL command and work out the week from the first diary date
                rdr = cmd.ExecuteReader();
                // An aggregate without GROUP BY always returns one row. With no visible entries,
                // firstDay is NULL and its text is empty, so Convert.ToDateTime throws; an empty
                // diary therefore reaches the catch and gets week 1.
                if (rdr.Read())
                {
                    DateTime firstDate = Convert.ToDateTime(rdr["firstDay"].ToString());
                    // Date must already be set on this entry. ts.Days counts whole elapsed 24-hour
                    // spans and drops the rest.
                    TimeSpan ts = Date - firstDate;
                    //Whole 7-day blocks from the first date, counted from week 1
                    int weekNumber = ts.Days < 0 ? ts.Days / 7 : ts.Days / 7 + 1;
                    // Weeks are 7-day blocks counted from the first entry: 0 to 6 days give week 1,
                    // 7 to 13 give week 2, and 14 gives week 3. A first entry on Monday at 20:00
                    // and a Date of the next Monday at 08:00 is 6 days, so week 1. A Date 1 to 6
                    // days before the first entry gives 0 and so 1 through this check, but 7 to
                    // 13 days before gives -1.
                    if (weekNumber == 0)
                        weekNumber = 1;
                    return weekNumber;
                }
                else
                    return 1;
            }
            catch
            {
                return 1; //Default to the first week if this fails
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Retreive a Diary Entry based on it's ID
        /// </summary>
        /// <returns>Diary Entry matching the DiaryID</returns>
        public DiaryEntry getDiaryEntryByID(SecureString connectionString, int diaryID)
        {
            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // Hidden rows count as missing and give null.
                cmd.CommandText = @"
                    SELECT *
                    FROM Diary
                    WHERE DiaryID = @dID AND Show = 1
                    ";
                cmd.Parameters.AddWithValue("@dID", diaryID);

                //Execute the SQL command and map the value to this Diary Entry
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    // Overwrites this instance and returns it, so the caller gets the same object
                    // back, not a new one.
                    MapDiaryEntryRdr(rdr);
                    return this;
                }
                else
                    return null;
            }
            catch
            {
                return null; //Return an invalid Diary Entry if this fails
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Retreives the latest (highest) DiaryID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>Highest value of the DiaryID</returns>
        public int getDiaryEntryLastID(SecureString connectionString)
        {
            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            //-1 is our error return code
            int lastDiaryID = -1;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // Hidden rows are left out, so a hidden row with a higher ID is not reported.
                cmd.CommandText = @"
                    SELECT Max(DiaryID) AS DiaryID
                    FROM Diary
                    WHERE Show = 1
                    ";

                //Execute the SQL command and read the highest DiaryID
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    // Max over no rows gives NULL, and its empty text makes Convert.ToInt32 throw.
                    // A diary with no visible entries therefore returns -1 through the catch.
                    lastDiaryID = Convert.ToInt32(rdr["DiaryID"].ToString());
                    return lastDiaryID;
                }
                else
                    return -1;
            }
            catch
            {
                return -1; //Return the error code if this fails
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        
        /// <summary>
        /// Get the remaining Daily Points
        /// </summary>
        /// <returns>DailyPointRemaining, if there are no entries for the day returns the Daily Point allocation for a person</returns>
        public int GetRemainingDailyPoints(SecureString connectionString)
        {
            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // The smallest stored remaining value for the day is taken as what is left, so the
                // entry that brought the day lowest decides the result.
                cmd.CommandText = @"
                    SELECT Min(DailyPointsRemaining) AS PointsLeft
                    FROM Diary
                    WHERE Date between @d1 and @d2 AND Show = 1
                    ";
                // Covers the calendar day of Date whatever its time. For example, 14:30 gives
                // 00:00:00 to 23:59:59 of that day, and BETWEEN includes both ends.
                DateTime startDate = new DateTime(Date.Year, Date.Month, Date.Day, 0, 0, 0);
                DateTime endDate = new DateTime(Date.Year, Date.Month, Date.Day, 23, 59, 59);
                cmd.Parameters.AddWithValue("@d1", startDate);
                cmd.Parameters.AddWithValue("@d2", endDate);

                //Execute the SQL command and read the points left
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    Person thisPerson = new Person();
                    // With no visible entries that day, Min returns NULL and the text is empty, so
                    // the value from getPersonDailyLimit for 1 is returned instead.
                    int pointsLeft = rdr["PointsLeft"].ToString().Length > 0 ? Convert.ToInt32(rdr["PointsLeft"].ToString()) : thisPerson.getPersonDailyLimit(connectionString, 1);
                    return pointsLeft;
                }
                else
                    return -1000;
            }
            catch
            {
                // -1000 is the failure value here. Compare against it exactly to tell a failure
                // from a points count.
                return -1000; //Return an invalid points value if this fails
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Get the remaining Weekly Points
        /// </summary>
        /// <returns>WeeklyPointsRemaining, if there are no entries for the week returns the Weekly Point allocation for a person</returns>
        public int GetRemainingWeeklyPoints(SecureString connectionString)
        {
            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // Matches on the WeekNo stored on each row, so an entry counts in the week it was
                // saved with, not one recalculated later.
                cmd.CommandText = @"
                    SELECT Min(WeeklyPointsRemaining) AS PointsLeft
                    FROM Diary
                    WHERE WeekNo = @week AND Show = 1
                    ";
                // WeekNo must be set, for example from GetWeekNo, before this runs. Left at its
                // default of 0, it reads only rows saved with week 0.
                cmd.Parameters.AddWithValue("@week", WeekNo);

                //Execute the SQL command and read the points left
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    Person thisPerson = new Person();
                    // No visible rows for the week gives NULL and falls back to
                    // getPersonWeeklyLimit for 1.
                    int pointsLeft = rdr["PointsLeft"].ToString().Length > 0 ? Convert.ToInt32(rdr["PointsLeft"].ToString()) : thisPerson.getPersonWeeklyLimit(connectionString, 1);
                    return pointsLeft;
                }
                else
                    return -1000;
            }
            catch
            {
                return -1000; //Return an invalid points value if this fails
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        #endregion

    }
}
