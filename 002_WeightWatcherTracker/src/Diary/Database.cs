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
    /// <summary>
    /// Creates the SQL Server Compact file under the user's ApplicationData folder, builds the
    /// Person, Food and Diary tables, checks their layout and can empty them.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// LCID, Case Sensitive and Encrypt take effect when SqlCeEngine creates the file. Later
        /// opens must use the same password to read it.
        /// </summary>
        public static string CreateConnectionString()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
            string file = folder + "wwTrackerDB.sdf";
            string connectionString = String.Format("Data Source={0}\\wwTrackerDB.sdf; Password=YOUR_DB_PASSWORD; LCID=1033; Case Sensitive = TRUE; Encrypt = TRUE", folder);
            return connectionString;
        }


        /// <summary>
        /// Does work only when the file is absent. An existing database is left as it is, so schema
        /// changes never reach it through this method.
        /// </summary>
        public void CreateDB()
        {
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\";
                string file = folder + "wwTrackerDB.sdf";
                string connectionString = CreateConnectionString();

                if (!File.Exists(file))
                {
                    // CreateDatabase needs the folder to exist, so the folder is made first.
                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                    SqlCeEngine sqlEngine = new SqlCeEngine(connectionString);
                    sqlEngine.CreateDatabase();
                    // CreateTables builds tables only when the file exists, so it must run after
                    // CreateDatabase.
                    CreateTables();
                    sqlEngine.Dispose();
                    // The sample row goes into Diary, so this must come after the tables exist.
                    InsertTest();
                }
            }
            catch (Exception ex)
            {
                // Failures are written to a file named from today's long date plus "Log.txt".
                // WriteAllText overwrites, so only the last failure of a day is kept.
                File.WriteAllText(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "Contoso Apps" + "\\" + "Weight Watcher Tracker" + "\\" + System.DateTime.Now.ToLongDateString() + "Log.txt", ex.Message);
            }
        }




        /// <summary>
        /// Empties Diary, Person and Food, then reseeds each identity to start again at 1. Each
        /// statement has its own connection and catch, so one failure does not stop the rest. If
        /// the file is missing, nothing happens.
        /// </summary>
        public static void DeleteAllTableData()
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

                    cmd.CommandText = @"DELETE FROM Diary";
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    // This runs after the table is emptied, so the next inserted row gets DiaryID
                    // 1.
                    cmd.CommandText = @"ALTER TABLE Diary ALTER COLUMN DiaryID IDENTITY(1,1)";
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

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
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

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
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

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
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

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
                    int count = 9;
                    count = cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }
            }
        }




        /// <summary>
        /// Each CREATE TABLE has its own try, so a table that already exists, which makes CREATE
        /// fail, does not block the others. That makes repeat calls harmless.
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
                    // The column order, nullability, types and lengths here must match the list2
                    // checks in VerifyTablesExist. Adding a column means changing both places and
                    // the expected count of 22.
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

                    int count = 9;
                    count = cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }

                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();

                    // This must match the list3 checks in VerifyTablesExist, with 8 columns in
                    // this order.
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

                    int count = 9;
                    count = cmd.ExecuteNonQuery();

                    conn.Close();
                }
                catch
                { }
                finally
                { }




                try
                {
                    SqlCeConnection conn = new SqlCeConnection(connectionString);
                    conn.Open();
                    SqlCeCommand cmd = conn.CreateCommand();
                    // This must match the list1 checks in VerifyTablesExist, with 13 columns in
                    // this order.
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

                    int count = 9;
                    count = cmd.ExecuteNonQuery();

                    conn.Close();

                    // The layout check is reached only when Person was created in this call. A
                    // failed CREATE jumps straight to the catch.
                    SecureString x = AppConfig.ToSecureString(connectionString);

                    VerifyTablesExist(x);
                }
                catch
                { }
                finally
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
        /// Returns true only when Person, Food and Diary each have exactly the expected number of
        /// columns and every column matches, by position, the expected name, nullability, type and
        /// length. Any exception gives false.
        /// </summary>
        public bool VerifyTablesExist(SecureString connectionString)
        {
            bool ok = true;

            SqlCeConnection conn = new SqlCeConnection(AppConfig.ToInsecureString(connectionString));
            SqlCeDataReader dr = null;

            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();

                cmd.CommandText = @"
                    SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Person' OR TABLE_NAME = 'Food' OR TABLE_NAME = 'Diary'
                    ";

                dr = cmd.ExecuteReader();
                List<string> list1 = new List<string>(); List<string> list2 = new List<string>(); List<string> list3 = new List<string>();
                while (dr.Read())
                {
                    // These ordinal positions in the SELECT * result build keys shaped like the
                    // expected strings: table.column.nullable.type.length. For example,
                    // "Food.FoodName.NO.nvarchar.200". Types without a length leave the last part
                    // empty, as in "Food.Points.NO.int.".
                    string s1 = dr[2].ToString();
                    string s2 = dr[3].ToString();
                    string s3 = dr[10].ToString();
                    string s4 = dr[11].ToString();
                    string s5 = dr[13].ToString();
                    string temp = s1 + "." + s2 + "." + s3 + "." + s4 + "." + s5;
                    // list1 holds Person, list2 holds Diary and list3 holds Food.
                    switch (s1)
                    {
                        case "Person":
                            list1.Add(temp);
                            break;
                        case "Diary":
                            list2.Add(temp);
                            break;
                        case "Food":
                            list3.Add(temp);
                            break;
                    }
                }

                // The comparison is positional, so rows must arrive in the order the columns were
                // declared in CREATE TABLE. A wrong count fails the whole check without looking at
                // any entry.
                if (list1.Count == 13)
                {
                    if (list1[0] != "Person.PersonID.NO.int.") ok = false;
                    if (list1[1] != "Person.PersonName.YES.nvarchar.100") ok = false;
                    if (list1[2] != "Person.Gender.YES.nvarchar.100") ok = false;
                    if (list1[3] != "Person.Weight.YES.nvarchar.10") ok = false;
                    if (list1[4] != "Person.Height.YES.nvarchar.10") ok = false;
                    if (list1[5] != "Person.Age.YES.nvarchar.10") ok = false;
                    if (list1[6] != "Person.DailyPointsLimit.NO.int.") ok = false;
                    if (list1[7] != "Person.DailyPointsRemaining.NO.int.") ok = false;
                    if (list1[8] != "Person.WeeklyPointsLimit.NO.int.") ok = false;
                    if (list1[9] != "Person.WeeklyPointsRemaining.NO.int.") ok = false;
                    if (list1[10] != "Person.ViewDateType.YES.nvarchar.20") ok = false;
                    if (list1[11] != "Person.ViewDateMin.YES.datetime.") ok = false;
                    if (list1[12] != "Person.ViewDateMax.YES.datetime.") ok = false;
                }
                else
                    ok = false;

                if (list3.Count == 8)
                {
                    if (list3[0] != "Food.FoodID.NO.int.") ok = false;
                    if (list3[1] != "Food.FoodName.NO.nvarchar.200") ok = false;
                    if (list3[2] != "Food.Protein.YES.nvarchar.10") ok = false;
                    if (list3[3] != "Food.Carbs.YES.nvarchar.10") ok = false;
                    if (list3[4] != "Food.Fat.YES.nvarchar.10") ok = false;
                    if (list3[5] != "Food.Fibre.YES.nvarchar.10") ok = false;
                    if (list3[6] != "Food.Points.NO.int.") ok = false;
                    if (list3[7] != "Food.Favourite.NO.bit.") ok = false;
                }
                else
                    ok = false;

                if (list2.Count == 22)
                {
                    if (list2[0] != "Diary.DiaryID.NO.int.") ok = false;
                    if (list2[1] != "Diary.WeekNo.NO.int.") ok = false;
                    if (list2[2] != "Diary.Date.NO.datetime.") ok = false;
                    if (list2[3] != "Diary.DayOfTheWeek.NO.nvarchar.10") ok = false;
                    if (list2[4] != "Diary.EntryType.NO.nvarchar.10") ok = false;
                    if (list2[5] != "Diary.PersonName.YES.nvarchar.100") ok = false;
                    if (list2[6] != "Diary.Gender.YES.nvarchar.100") ok = false;
                    if (list2[7] != "Diary.Weight.YES.nvarchar.10") ok = false;
                    if (list2[8] != "Diary.Height.YES.nvarchar.10") ok = false;
                    if (list2[9] != "Diary.Age.YES.nvarchar.10") ok = false;
                    if (list2[10] != "Diary.DailyPointsLimit.NO.int.") ok = false;
                    if (list2[11] != "Diary.DailyPointsRemaining.NO.int.") ok = false;
                    if (list2[12] != "Diary.WeeklyPointsLimit.NO.int.") ok = false;
                    if (list2[13] != "Diary.WeeklyPointsRemaining.NO.int.") ok = false;
                    if (list2[14] != "Diary.FoodName.NO.nvarchar.200") ok = false;
                    if (list2[15] != "Diary.Protein.YES.nvarchar.10") ok = false;
                    if (list2[16] != "Diary.Carbs.YES.nvarchar.10") ok = false;
                    if (list2[17] != "Diary.Fat.YES.nvarchar.10") ok = false;
                    if (list2[18] != "Diary.Fibre.YES.nvarchar.10") ok = false;
                    if (list2[19] != "Diary.Points.NO.int.") ok = false;
                    if (list2[20] != "Diary.Favourite.NO.bit.") ok = false;
                    // Show has a default of 1 but is still NOT NULL, so it is expected as "NO".
                    if (list2[21] != "Diary.Show.NO.bit.") ok = false;
                }
                else
                    ok = false;
            }
            catch
            {
                ok = false;
            }
            finally
            {
                // dr stays null if Open or ExecuteReader threw, so it is closed only when set, and
                // always before the connection.
                if (dr != null)
                    dr.Close();
                conn.Close();
            }
            return ok;
        }










        /// <summary>
        /// Writes one Diary row with fixed sample values right after the database is created.
        /// Nutrient fields are empty strings, not NULL, and Show is false.
        /// </summary>
        public void InsertTest()
        {
            DiaryEntry DiaryEntry1 = new DiaryEntry();

            DiaryEntry1.Age = "18-27";
            DiaryEntry1.Carbs = "";
            DiaryEntry1.DailyPointsLimit = 32;
            DiaryEntry1.DailyPointsRemaining = 28;
            DiaryEntry1.Date = System.DateTime.Now;
            DiaryEntry1.DayOfTheWeek = "Wednesday";
            DiaryEntry1.EntryType = "Snack";
            DiaryEntry1.Fat = "";
            DiaryEntry1.Fibre = "";
            DiaryEntry1.FoodName = "Snack 2";
            DiaryEntry1.Gender = "Male";
            DiaryEntry1.Height = "5'10\"+";
            DiaryEntry1.PersonName = "Jordan Blake";
            DiaryEntry1.Points = 2;
            DiaryEntry1.Protein = "";
            DiaryEntry1.WeeklyPointsLimit = 49;
            DiaryEntry1.WeeklyPointsRemaining = 49;
            DiaryEntry1.WeekNo = 1;
            DiaryEntry1.Weight = "180";
            DiaryEntry1.Show = false;

            string connStr = CreateConnectionString();
            // The connection string is handed over as a SecureString, which is the form
            // TESTInsertDiaryEntry accepts.
            System.Security.SecureString connAsSecure = AppConfig.ToSecureString(connStr);
            DiaryEntry1.TESTInsertDiaryEntry(connAsSecure);
        }
    }
}
