/*
 * Manages the diary's SQL Server Compact database file, kept in a fixed folder under the user's
 * application data directory. CreateDB makes the folder, the encrypted file and its three tables
 * (Diary, Food, Person) on first run, then adds one sample diary row. CreateTables issues the
 * CREATE statements and then calls VerifyTablesExist, which reads INFORMATION_SCHEMA.COLUMNS and
 * compares every column of each table with a fixed expected list. DeleteAllTableData empties the
 * three tables and restarts their identity numbering. The folder path is spelled out again in
 * several methods and must stay equal to the one in CreateConnectionString. Failures in the
 * CREATE, DELETE and ALTER steps are caught and ignored, each on its own connection, so one
 * failing step does not stop the next.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Security;
using System.Windows.Forms;
using TalveBex;
using WeightWatcherTracker;
using WeightWatcherTracker.Diary;



namespace WeightWatcherTracker.Diary
{
    public class Database
    {
        public static string CreateConnectionString()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
            // The options set locale identifier 1033, make string comparisons in the database case
            // sensitive and encrypt the file with the given password; every method here opens the
            // file through this string.
            string connectionString = String.Format("Data Source={0}\\wwTrackerDB.sdf; Password=YOUR_DB_PASSWORD; LCID=1033; Case Sensitive = TRUE; Encrypt = TRUE", folder);
            return connectionString;
        }


        public void CreateDB()
        {
            try
            {
                // file must name the same .sdf that CreateConnectionString points at, since
                // File.Exists on it decides whether anything is created.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
                string file = folder + "wwTrackerDB.sdf";
                string connectionString = CreateConnectionString();

                // Nothing happens when the file already exists, so calling CreateDB on every start
                // leaves existing data untouched.
                if (!File.Exists(file))
                {
                    // CreateDirectory also builds any missing parent folders.
                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                    SqlCeEngine sqlEngine = new SqlCeEngine(connectionString);
                    sqlEngine.CreateDatabase();
                    // CreateTables must run after CreateDatabase, because it only creates tables
                    // when the file exists; otherwise it would route back into CreateDB.
                    CreateTables();
                    sqlEngine.Dispose();
                    // The sample row goes in after the tables are made, since it needs Diary to
                    // exist.
                    InsertTest();
                }
            }
            catch (Exception ex)
            {
                // The log file is named by today's long date plus Log.txt and is overwritten on
                // each failure, so only the last message of a day is kept; only ex.Message is
                // written, not the stack trace.
                File.WriteAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\" + System.DateTime.Now.ToLongDateString() + "Log.txt", ex.Message);
            }
        }




        /// <summary>
        /// Clears Diary, Person and Food and sets each table's identity back to seed 1, increment
        /// 1, so the next row inserted gets ID 1. Does nothing when the file is missing.
        /// </summary>
        public static void DeleteAllTableData()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
            string file = folder + "wwTrackerDB.sdf";
            string connectionString = CreateConnectionString();

            if (File.Exists(file))
            {
                // Each DELETE and ALTER has its own connection and try block, so a missing table
                // or a failing statement is skipped and the remaining ones still run.
                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    cmd.CommandText = @"DELETE FROM Diary";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    // Done after the DELETE, so that the restarted numbering begins on an empty
                    // table.
                    cmd.CommandText = @"ALTER TABLE Diary ALTER COLUMN DiaryID IDENTITY(1,1)";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    cmd.CommandText = @"DELETE FROM Person";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    cmd.CommandText = @"ALTER TABLE Person ALTER COLUMN PersonID IDENTITY(1,1)";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    cmd.CommandText = @"DELETE FROM Food";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    cmd.CommandText = @"ALTER TABLE Food ALTER COLUMN FoodID IDENTITY(1,1)";
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }
            }
        }




        /// <summary>
        /// Creates the Diary, Food and Person tables in turn when the database file exists, each
        /// CREATE in its own try block; a table that already exists makes its CREATE throw, and the
        /// empty catch moves on. When the file is missing it calls CreateDB instead.
        /// </summary>
        public void CreateTables()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
            string file = folder + "wwTrackerDB.sdf";
            string connectionString = CreateConnectionString();

            if (File.Exists(file))
            {
                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();
                    // The column order, nullability, types and lengths here must match the
                    // diaryColumns checks in VerifyTablesExist. Adding a column means changing both
                    // places and the expected count of 22.
                    cmd.CommandText = @"
                    CREATE TABLE Diary(
	                    DiaryID int IDENTITY(1,1) NOT NULL,
	                    WeekNo int NOT NULL,
	                    Date datetime NOT NULL,
	                    DayOfTheWeek nvarchar(10) NOT NULL,
	                    EntryType nvarchar(10) NOT NULL,
	                    PersonName nvarchar(100) NULL,
	                    Gender nvarchar(100) NULL,
	                    Weight nvarchar(10) NULL,
	                    Height nvarchar(10) NULL,
	                    Age nvarchar(10) NULL,
	                    DailyPointsLimit int NOT NULL,
	                    DailyPointsRemaining int NOT NULL,
	                    WeeklyPointsLimit int NOT NULL,
	                    WeeklyPointsRemaining int NOT NULL,
	                    FoodName nvarchar(200) NOT NULL,
	                    Protein nvarchar(10) NULL,
	                    Carbs nvarchar(10) NULL,
	                    Fat nvarchar(10) NULL,
	                    Fibre nvarchar(10) NULL,
	                    Points int NOT NULL,
                        Favourite bit NOT NULL,
                        Show bit default 1 NOT NULL
                     )
                    ";

                    // Show carries a default of 1, so an insert that leaves it out stores the row
                    // with Show on; Diary repeats the person and food fields rather than linking
                    // to Person or Food by ID.
                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    // This must match the foodColumns checks in VerifyTablesExist, with 8 columns
                    // in this order.
                    cmd.CommandText = @"
                    CREATE TABLE Food(
	                    FoodID int IDENTITY(1,1) NOT NULL,
	                    FoodName nvarchar(200) NOT NULL,
	                    Protein nvarchar(10) NULL,
	                    Carbs nvarchar(10) NULL,
	                    Fat nvarchar(10) NULL,
	                    Fibre nvarchar(10) NULL,
	                    Points int NOT NULL,
                        Favourite bit NOT NULL
                     )
                    ";

                    cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }




                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();
                    // This must match the personColumns checks in VerifyTablesExist, with 13
                    // columns in this order.
                    cmd.CommandText = @"
                    CREATE TABLE Person(
	                    PersonID int IDENTITY(1,1) NOT NULL,
	                    PersonName nvarchar(100) NULL,
	                    Gender nvarchar(100) NULL,
	                    Weight nvarchar(10) NULL,
	                    Height nvarchar(10) NULL,
	                    Age nvarchar(10) NULL,
	                    DailyPointsLimit int NOT NULL,
	                    DailyPointsRemaining int NOT NULL,
	                    WeeklyPointsLimit int NOT NULL,
	                    WeeklyPointsRemaining int NOT NULL,
                        ViewDateType nvarchar(20) NULL,
                        ViewDateMin datetime NULL,
                        ViewDateMax datetime NULL
	                    )
                    ";

                    cmd.ExecuteNonQuery();

                    conn.Close();

                    // The schema check runs only once the Person CREATE has succeeded, because an
                    // exception in this block jumps past it to the empty catch; the connection
                    // string is handed over as a SecureString built by AppConfig.ToSecureString.
                    VerifyTablesExist(AppConfig.ToSecureString(connectionString));
                }
                catch
                { }
            }
            else
            {
                // CreateDB makes the file and its tables. The following call, made only when the
                // file now exists, finds every table already present, and its CREATEs fail quietly.
                CreateDB();
                if (File.Exists(file))
                    CreateTables();
            }
        }




        /// <summary>
        /// Returns true only when Person has exactly 13 columns, Food 8 and Diary 22, each matching
        /// its expected name, nullability, type and length in order; any count mismatch or
        /// exception gives false.
        /// </summary>
        public bool VerifyTablesExist(SecureString connectionString)
        {
            bool ok = true;

            SqlCeConnection conn = new SqlCeConnection(AppConfig.ToInsecureString(connectionString));
            // dr starts as null so the finally block can tell whether ExecuteReader ever returned
            // a reader to close.
            SqlCeDataReader dr = null;

            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();

                cmd.CommandText = @"
                    SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Person' OR TABLE_NAME = 'Food' OR TABLE_NAME = 'Diary'
                    ";

                dr = cmd.ExecuteReader();
                List<string> personColumns = new List<string>(); List<string> diaryColumns = new List<string>(); List<string> foodColumns = new List<string>();
                while (dr.Read())
                {
                    // Ordinals 2, 3, 10, 11 and 13 are read as table name, column name,
                    // nullability, data type and maximum length, the five parts the expected
                    // strings below are built from.
                    string tableName = dr[2].ToString();
                    string columnName = dr[3].ToString();
                    string isNullable = dr[10].ToString();
                    string dataType = dr[11].ToString();
                    string maxLength = dr[13].ToString();
                    // A DBNull length turns into an empty string, so an int column ends in a dot:
                    // PersonID, a NOT NULL int, becomes Person.PersonID.NO.int., while PersonName,
                    // a nullable nvarchar(100), becomes Person.PersonName.YES.nvarchar.100.
                    string column = tableName + "." + columnName + "." + isNullable + "." + dataType + "." + maxLength;
                    // Rows from any other table fall through the switch unrecorded, though the
                    // WHERE clause already limits them to the three tables.
                    switch (tableName)
                    {
                        case "Person":
                            personColumns.Add(column);
                            break;
                        case "Diary":
                            diaryColumns.Add(column);
                            break;
                        case "Food":
                            foodColumns.Add(column);
                            break;
                    }
                }

                // Each list is checked by index, so its rows must arrive in the same order as the
                // columns in CreateTables; a count other than 13 marks failure without checking
                // any column.
                if (personColumns.Count == 13)
                {
                    if (personColumns[0] != "Person.PersonID.NO.int.") ok = false;
                    if (personColumns[1] != "Person.PersonName.YES.nvarchar.100") ok = false;
                    if (personColumns[2] != "Person.Gender.YES.nvarchar.100") ok = false;
                    if (personColumns[3] != "Person.Weight.YES.nvarchar.10") ok = false;
                    if (personColumns[4] != "Person.Height.YES.nvarchar.10") ok = false;
                    if (personColumns[5] != "Person.Age.YES.nvarchar.10") ok = false;
                    if (personColumns[6] != "Person.DailyPointsLimit.NO.int.") ok = false;
                    if (personColumns[7] != "Person.DailyPointsRemaining.NO.int.") ok = false;
                    if (personColumns[8] != "Person.WeeklyPointsLimit.NO.int.") ok = false;
                    if (personColumns[9] != "Person.WeeklyPointsRemaining.NO.int.") ok = false;
                    if (personColumns[10] != "Person.ViewDateType.YES.nvarchar.20") ok = false;
                    if (personColumns[11] != "Person.ViewDateMin.YES.datetime.") ok = false;
                    if (personColumns[12] != "Person.ViewDateMax.YES.datetime.") ok = false;
                }
                else
                    ok = false;

                if (foodColumns.Count == 8)
                {
                    if (foodColumns[0] != "Food.FoodID.NO.int.") ok = false;
                    if (foodColumns[1] != "Food.FoodName.NO.nvarchar.200") ok = false;
                    if (foodColumns[2] != "Food.Protein.YES.nvarchar.10") ok = false;
                    if (foodColumns[3] != "Food.Carbs.YES.nvarchar.10") ok = false;
                    if (foodColumns[4] != "Food.Fat.YES.nvarchar.10") ok = false;
                    if (foodColumns[5] != "Food.Fibre.YES.nvarchar.10") ok = false;
                    if (foodColumns[6] != "Food.Points.NO.int.") ok = false;
                    if (foodColumns[7] != "Food.Favourite.NO.bit.") ok = false;
                }
                else
                    ok = false;

                // Diary needs all 22 columns, ending with Favourite and Show, both expected as NOT
                // NULL bit.
                if (diaryColumns.Count == 22)
                {
                    if (diaryColumns[0] != "Diary.DiaryID.NO.int.") ok = false;
                    if (diaryColumns[1] != "Diary.WeekNo.NO.int.") ok = false;
                    if (diaryColumns[2] != "Diary.Date.NO.datetime.") ok = false;
                    if (diaryColumns[3] != "Diary.DayOfTheWeek.NO.nvarchar.10") ok = false;
                    if (diaryColumns[4] != "Diary.EntryType.NO.nvarchar.10") ok = false;
                    if (diaryColumns[5] != "Diary.PersonName.YES.nvarchar.100") ok = false;
                    if (diaryColumns[6] != "Diary.Gender.YES.nvarchar.100") ok = false;
                    if (diaryColumns[7] != "Diary.Weight.YES.nvarchar.10") ok = false;
                    if (diaryColumns[8] != "Diary.Height.YES.nvarchar.10") ok = false;
                    if (diaryColumns[9] != "Diary.Age.YES.nvarchar.10") ok = false;
                    if (diaryColumns[10] != "Diary.DailyPointsLimit.NO.int.") ok = false;
                    if (diaryColumns[11] != "Diary.DailyPointsRemaining.NO.int.") ok = false;
                    if (diaryColumns[12] != "Diary.WeeklyPointsLimit.NO.int.") ok = false;
                    if (diaryColumns[13] != "Diary.WeeklyPointsRemaining.NO.int.") ok = false;
                    if (diaryColumns[14] != "Diary.FoodName.NO.nvarchar.200") ok = false;
                    if (diaryColumns[15] != "Diary.Protein.YES.nvarchar.10") ok = false;
                    if (diaryColumns[16] != "Diary.Carbs.YES.nvarchar.10") ok = false;
                    if (diaryColumns[17] != "Diary.Fat.YES.nvarchar.10") ok = false;
                    if (diaryColumns[18] != "Diary.Fibre.YES.nvarchar.10") ok = false;
                    if (diaryColumns[19] != "Diary.Points.NO.int.") ok = false;
                    if (diaryColumns[20] != "Diary.Favourite.NO.bit.") ok = false;
                    if (diaryColumns[21] != "Diary.Show.NO.bit.") ok = false;
                }
                else
                    ok = false;
            }
            catch
            {
                // A failed open or query, such as a missing or unreadable file, counts as a schema
                // mismatch.
                ok = false;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                conn.Close();
            }
            return ok;
        }










        /// <summary>
        /// Adds one sample diary entry; CreateDB calls this right after a new database is made.
        /// Each text value fits its Diary column: Age 18-27 is 5 characters and Height 5'10"+ is 6,
        /// both within nvarchar(10), and Weight 180 is 3.
        /// </summary>
        public void InsertTest()
        {
            DiaryEntry sampleEntry = new DiaryEntry();

            sampleEntry.Age = "18-27";
            // Protein, Carbs, Fat and Fibre are given empty strings rather than being left null.
            sampleEntry.Carbs = "";
            // These points values are fixed sample numbers and are not worked out from the other
            // fields.
            sampleEntry.DailyPointsLimit = 32;
            sampleEntry.DailyPointsRemaining = 28;
            sampleEntry.Date = System.DateTime.Now;
            sampleEntry.DayOfTheWeek = "Wednesday";
            sampleEntry.EntryType = "Snack";
            sampleEntry.Fat = "";
            sampleEntry.Fibre = "";
            sampleEntry.FoodName = "Snack 2";
            sampleEntry.Gender = "Male";
            sampleEntry.Height = "5'10\"+";
            sampleEntry.PersonName = "Jordan Blake";
            sampleEntry.Points = 2;
            sampleEntry.Protein = "";
            sampleEntry.WeeklyPointsLimit = 49;
            sampleEntry.WeeklyPointsRemaining = 49;
            sampleEntry.WeekNo = 1;
            sampleEntry.Weight = "180";
            // Show is set to false on the sample, unlike the column default of 1.
            sampleEntry.Show = false;

            string connStr = CreateConnectionString();
            // The connection string is passed on as a SecureString, the form TESTInsertDiaryEntry
            // takes.
            System.Security.SecureString connAsSecure = AppConfig.ToSecureString(connStr);
            sampleEntry.TESTInsertDiaryEntry(connAsSecure);
        }
    }
}
