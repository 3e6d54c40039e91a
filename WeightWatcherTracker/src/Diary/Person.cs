/*
 * Holds one person's profile (name, gender, weight, height and age as text, daily and weekly
 * points limits with their remaining balances, and a viewing date range) and moves it to and from
 * the Person table of a SQL Server Compact database. Each method that touches the database opens
 * its own connection from Database.CreateConnectionString() instead of sharing one. The update,
 * delete and existence methods act only on the row whose PersonID is 1, while getPersonEntryByID
 * and the two limit readers take the ID as an argument. Writes send the current property values as
 * parameters, so callers set the properties first; getPersonEntryByID runs the other way and fills
 * this instance through MapPersonEntryRdr.
 */
using System;
using System.Security;
using System.Data.SqlServerCe;

namespace WeightWatcherTracker.Diary
{
    /// <summary>
    /// One instance mirrors one Person row; the setters do no validation, so whatever a caller
    /// assigns is exactly what the write methods send.
    /// </summary>
    public class Person
    {
        private int _PersonID;
        private string _PersonName;
        private string _Gender;
        /// <summary>
        /// Weight, height and age are kept as text and passed to the database unparsed, so any
        /// format the caller sets is stored as it stands.
        /// </summary>
        private string _Weight;
        private string _Height;
        private string _Age;
        /// <summary>
        /// InsertPersonEntry writes both limits and both balances; later, UpdatePerson writes only
        /// the limits and UpdatePersonPoints only the balances.
        /// </summary>
        private int _DailyPointsLimit;
        private int _DailyPointsRemaining;
        private int _WeeklyPointsLimit;
        private int _WeeklyPointsRemaining;

        /// <summary>
        /// The view type and the min/max pair are stored with the person; InsertPersonEntry
        /// replaces unset bounds with today's start and end, while UpdatePersonViewDate writes them
        /// exactly as set.
        /// </summary>
        private string _ViewDateType;
        private DateTime _ViewDateMin;
        private DateTime _ViewDateMax;

        public int PersonID
        {
            get
            {
                return _PersonID;
            }
            set
            {
                _PersonID = value;
            }
        }

        public string PersonName
        {
            get
            {
                return _PersonName;
            }
            set
            {
                _PersonName = value;
            }
        }

        public string Gender
        {
            get
            {
                return _Gender;
            }
            set
            {
                _Gender = value;
            }
        }

        public string Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                _Weight = value;
            }
        }

        public string Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        public string Age
        {
            get
            {
                return _Age;
            }
            set
            {
                _Age = value;
            }
        }

        public int DailyPointsLimit
        {
            get
            {
                return _DailyPointsLimit;
            }
            set
            {
                _DailyPointsLimit = value;
            }
        }

        public int DailyPointsRemaining
        {
            get
            {
                return _DailyPointsRemaining;
            }
            set
            {
                _DailyPointsRemaining = value;
            }
        }

        public int WeeklyPointsLimit
        {
            get
            {
                return _WeeklyPointsLimit;
            }
            set
            {
                _WeeklyPointsLimit = value;
            }
        }

        public int WeeklyPointsRemaining
        {
            get
            {
                return _WeeklyPointsRemaining;
            }
            set
            {
                _WeeklyPointsRemaining = value;
            }
        }

        public string ViewDateType
        {
            get
            {
                return _ViewDateType;
            }
            set
            {
                _ViewDateType = value;
            }
        }

        public DateTime ViewDateMin
        {
            get
            {
                return _ViewDateMin;
            }
            set
            {
                _ViewDateMin = value;
            }
        }

        public DateTime ViewDateMax
        {
            get
            {
                return _ViewDateMax;
            }
            set
            {
                _ViewDateMax = value;
            }
        }

        /// <summary>
        /// Copies the reader's current row into the properties by column name, so the query must
        /// return every column used here. Numbers and dates pass through their string form: a NULL
        /// column reads as an empty string, which Convert.ToInt32 and Convert.ToDateTime reject
        /// with FormatException, and dates are parsed back in the current culture, dropping
        /// fractions of a second. Fields are assigned in order, so an exception partway leaves the
        /// earlier ones already changed.
        /// </summary>
        public void MapPersonEntryRdr(SqlCeDataReader rdr)
        {
            PersonID = Convert.ToInt32(rdr["PersonID"].ToString());
            PersonName = rdr["PersonName"].ToString();
            Gender = rdr["Gender"].ToString();
            Weight = rdr["Weight"].ToString();
            Height = rdr["Height"].ToString();
            Age = rdr["Age"].ToString();
            DailyPointsLimit = Convert.ToInt32(rdr["DailyPointsLimit"].ToString());
            DailyPointsRemaining = Convert.ToInt32(rdr["DailyPointsRemaining"].ToString());
            WeeklyPointsLimit = Convert.ToInt32(rdr["WeeklyPointsLimit"].ToString());
            WeeklyPointsRemaining = Convert.ToInt32(rdr["WeeklyPointsRemaining"].ToString());
            ViewDateType = rdr["ViewDateType"].ToString();
            ViewDateMin = Convert.ToDateTime(rdr["ViewDateMin"].ToString());
            ViewDateMax = Convert.ToDateTime(rdr["ViewDateMax"].ToString());
        }

        /// <summary>
        /// Adds a Person row from the current properties inside a transaction and returns the
        /// ExecuteNonQuery count, 1 on success. PersonID is neither sent nor read back, so this
        /// instance's PersonID stays as it was. If the command throws, the transaction is rolled
        /// back and -1 is returned; Open and BeginTransaction run before the try, so their
        /// exceptions reach the caller.
        /// </summary>
        public int InsertPersonEntry(SecureString connectionString)
        {
            int rowsAffected = -1;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    INSERT INTO Person(PersonName, 
                                       Gender, 
                                       Weight, 
                                       Height, 
                                       Age, 
                                       DailyPointsLimit, 
                                       DailyPointsRemaining, 
                                       WeeklyPointsLimit, 
                                       WeeklyPointsRemaining,
                                       ViewDateType,
                                       ViewDateMin,
                                       ViewDateMax)
                    VALUES (@personName, @gender, @weight, @height, @age, @dpl, @dpr, @wpl, @wpr, @vdt, @vdmin, @vdmax)
                    ";
                // A ViewDateMin still at DateTime.MinValue, the value of a field never set, is
                // stored as today at 00:00:00 local time; any other value is stored unchanged.
                DateTime vdmin = (ViewDateMin == DateTime.MinValue) ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0) : ViewDateMin;
                // Likewise a ViewDateMax equal to DateTime.MaxValue is stored as today at
                // 23:59:59, so that end of the range covers the rest of the current day.
                DateTime vdmax = (ViewDateMax == DateTime.MaxValue) ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59) : ViewDateMax;
                // AddWithValue infers each parameter's type from the .NET value, so the string
                // properties go as text and the point counts as integers.
                cmd.Parameters.AddWithValue("@personName", PersonName);
                cmd.Parameters.AddWithValue("@gender", Gender);
                cmd.Parameters.AddWithValue("@weight", Weight);
                cmd.Parameters.AddWithValue("@height", Height);
                cmd.Parameters.AddWithValue("@age", Age);
                cmd.Parameters.AddWithValue("@dpl", DailyPointsLimit);
                cmd.Parameters.AddWithValue("@dpr", DailyPointsRemaining);
                cmd.Parameters.AddWithValue("@wpl", WeeklyPointsLimit);
                cmd.Parameters.AddWithValue("@wpr", WeeklyPointsRemaining);
                cmd.Parameters.AddWithValue("@vdt", ViewDateType);
                cmd.Parameters.AddWithValue("@vdmin", vdmin);
                cmd.Parameters.AddWithValue("@vdmax", vdmax);
                rowsAffected = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                // Any exception from building or running the command is swallowed here; the caller
                // sees only the -1 still held in rowsAffected.
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return rowsAffected;
        }

        /// <summary>
        /// Writes only DailyPointsRemaining and WeeklyPointsRemaining to the row with PersonID 1,
        /// whatever this instance's PersonID holds; limits and profile columns are left untouched.
        /// Returns 1 when that row exists, 0 when it does not, and -1 after a rollback on error.
        /// </summary>
        public int UpdatePersonPoints(SecureString connectionString)
        {
            int rowsAffected = -1;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    UPDATE Person
                    SET DailyPointsRemaining = @dpr,
                        WeeklyPointsRemaining = @wpr
                    WHERE PersonID = 1
                    ";
                cmd.Parameters.AddWithValue("@dpr", DailyPointsRemaining);
                cmd.Parameters.AddWithValue("@wpr", WeeklyPointsRemaining);
                rowsAffected = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return rowsAffected;
        }

        /// <summary>
        /// Writes the name, both limits, gender, weight, height and age to the row with PersonID 1,
        /// leaving the stored balances and view dates alone, so changing a limit here does not
        /// reset the remaining points. Returns 1, 0 or -1 in the same way as UpdatePersonPoints.
        /// </summary>
        public int UpdatePerson(SecureString connectionString)
        {
            int rowsAffected = -1;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    UPDATE Person
                    SET PersonName = @pN,
                        DailyPointsLimit = @dpl,
                        WeeklyPointsLimit = @wpl,
                        Gender = @gen, 
                        Weight = @weight, 
                        Height = @height, 
                        Age = @age
                    WHERE PersonID = 1
                    ";
                cmd.Parameters.AddWithValue("@pN", PersonName);
                cmd.Parameters.AddWithValue("@dpl", DailyPointsLimit);
                cmd.Parameters.AddWithValue("@wpl", WeeklyPointsLimit);
                cmd.Parameters.AddWithValue("@gen", Gender);
                cmd.Parameters.AddWithValue("@weight", Weight);
                cmd.Parameters.AddWithValue("@height", Height);
                cmd.Parameters.AddWithValue("@age", Age);
                rowsAffected = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return rowsAffected;
        }

        /// <summary>
        /// Reports whether a row with PersonID 1 exists by checking that the query yields at least
        /// one row; nothing is written, so no transaction is opened. Open is inside the try here,
        /// so any failure, including an unreadable database, gives false, the same answer as a
        /// missing row.
        /// </summary>
        public bool IsThereAPerson(SecureString connectionString)
        {
            bool isThere = false;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Person
                    WHERE PersonID = @pID
                    ";
                cmd.Parameters.AddWithValue("@pID", 1);
                rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    isThere = true;
                }
                else
                    isThere = false;
            }
            catch
            {
                isThere = false;
            }
            finally
            {
                // rdr stays null if the code never reached ExecuteReader, hence the check; the
                // reader is closed before its connection.
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }

            return isThere;
        }

        /// <summary>
        /// Stores ViewDateType, ViewDateMin and ViewDateMax on the row with PersonID 1 as they
        /// stand, without the substitution of today's bounds that InsertPersonEntry applies.
        /// Returns 1, 0 or -1 like the other updates.
        /// </summary>
        public int UpdatePersonViewDate(SecureString connectionString)
        {
            int rowsAffected = -1;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    UPDATE Person
                    SET ViewDateType = @vdt, ViewDateMin = @vdmin, ViewDateMax = @vdmax
                    WHERE PersonID = 1
                    ";
                cmd.Parameters.AddWithValue("@vdt", ViewDateType);
                cmd.Parameters.AddWithValue("@vdmin", ViewDateMin);
                cmd.Parameters.AddWithValue("@vdmax", ViewDateMax);
                rowsAffected = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return rowsAffected;
        }

        /// <summary>
        /// Removes the row with PersonID 1 whatever this instance's PersonID holds, leaving the
        /// properties as they were; returns 1 if a row was deleted, 0 if none existed, -1 after a
        /// rollback on error.
        /// </summary>
        public int DeletePerson(SecureString connectionString)
        {
            int rowsAffected = -1;
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            conn.Open();
            SqlCeTransaction trans = conn.BeginTransaction();

            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    DELETE FROM Person
                    WHERE PersonID = 1
                    ";
                rowsAffected = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return rowsAffected;
        }

        /// <summary>
        /// Loads the row with the given ID into this same instance and returns this, not a new
        /// Person, so any holder of the object sees its fields replaced. Returns null when no row
        /// matches or when opening, querying or mapping throws; if mapping fails, some fields may
        /// already be overwritten.
        /// </summary>
        public Person getPersonEntryByID(SecureString connectionString, int personID)
        {
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Person
                    WHERE PersonID = @pID
                    ";
                cmd.Parameters.AddWithValue("@pID", personID);
                rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    MapPersonEntryRdr(rdr);
                    // The return value is fixed before the finally block runs, so the reader and
                    // connection are still closed after the row has been copied.
                    return this;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Reads only DailyPointsLimit for the given ID and leaves this instance untouched. -1000
        /// covers three cases: no matching row, a NULL value, or any exception. For example, a
        /// stored 32 reads as "32" and returns 32, while NULL reads as an empty string, fails the
        /// Length test and returns -1000.
        /// </summary>
        public int getPersonDailyLimit(SecureString connectionString, int personID)
        {
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT DailyPointsLimit
                    FROM Person
                    WHERE PersonID = @pID
                    ";
                cmd.Parameters.AddWithValue("@pID", personID);
                rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    // Testing Length first keeps the empty string from a NULL value away from
                    // Convert.ToInt32, which would throw on it.
                    return (rdr["DailyPointsLimit"].ToString().Length > 0) ? Convert.ToInt32(rdr["DailyPointsLimit"].ToString()) : -1000;
                }
                else
                    return -1000;
            }
            catch
            {
                return -1000;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Follows the same pattern as getPersonDailyLimit for WeeklyPointsLimit, with -1000 for a
        /// missing row, a NULL value or an error, so callers must check for -1000 before treating
        /// the result as a limit.
        /// </summary>
        public int getPersonWeeklyLimit(SecureString connectionString, int personID)
        {
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT WeeklyPointsLimit
                    FROM Person
                    WHERE PersonID = @pID
                    ";
                cmd.Parameters.AddWithValue("@pID", personID);
                rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    return (rdr["WeeklyPointsLimit"].ToString().Length > 0) ? Convert.ToInt32(rdr["WeeklyPointsLimit"].ToString()) : -1000;
                }
                else
                    return -1000;
            }
            catch
            {
                return -1000;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
        }
    }
}
