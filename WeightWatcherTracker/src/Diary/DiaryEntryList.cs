using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Security;

namespace WeightWatcherTracker.Diary
{
    /// <summary>
    /// A List of diary entries whose methods each build and return a new list; the list they are
    /// called on is left unchanged.
    /// </summary>
    public class DiaryEntryList : List<DiaryEntry>
    {
        /// <summary>
        /// Retreives a List of DiaryEntries from the database
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>DiaryList of All Diary Entries</returns>
        public DiaryEntryList getAllEntries(SecureString connectionString)
        {
            //Create a new instance of a DiaryEntryList
            DiaryEntryList entryList = new DiaryEntryList();

            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                // Sorted by week and then time, with DiaryID keeping entries that share a
                // timestamp in a fixed order.
                cmd.CommandText = @"
                    SELECT *
                    FROM Diary
                    WHERE Show = 1
                    ORDER BY WeekNo, Date, DiaryID
                    ";

                //Execute the SQL command and map all thge values to Diary Entries
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    DiaryEntry newEntry = new DiaryEntry();
                    newEntry.MapDiaryEntryRdr(rdr);
                    entryList.Add(newEntry);
                }
            }
            catch
            {
                // Any failure gives null, not a partial or empty list, so callers must check for
                // null as well as for no entries.
                entryList = null;
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
            return (entryList); //return the resulting list
        }

        /// <summary>
        /// Retreival of Diary Entries from the database, bounded by a date range
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public DiaryEntryList getEntriesDateRange(SecureString connectionString, DateTime min, DateTime max)
        {
            //Create a new instance of a DiaryEntryList
            DiaryEntryList entryList = new DiaryEntryList();

            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Diary
                    WHERE Date BETWEEN @d1 AND @d2 AND Show = 1
                    ORDER BY WeekNo, Date, DiaryID
                    ";
                // DateTime.MinValue and MaxValue mean an open end. MinValue is earlier than the
                // 1753 start of the database's datetime range, so open ends are swapped for fixed
                // bounds. An open-ended call returns nothing dated before 2000 or after 2049. Only
                // those exact values are swapped; any other bound outside the range fails and
                // gives null.
                cmd.Parameters.AddWithValue("@d1", min == DateTime.MinValue ? new DateTime(2000, 1, 1, 0, 0, 0) : min);
                cmd.Parameters.AddWithValue("@d2", max == DateTime.MaxValue ? new DateTime(2049, 12, 31, 23, 59, 59) : max);

                //Execute the SQL command and map all thge values to Diary Entries
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    DiaryEntry newEntry = new DiaryEntry();
                    newEntry.MapDiaryEntryRdr(rdr);
                    entryList.Add(newEntry);
                }
            }
            catch
            {
                entryList = null;
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
            return (entryList); //return the resulting list
        }

        /// <summary>
        /// Retreives Diary Entries for a specific week
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="weekNo"></param>
        /// <returns></returns>
        public DiaryEntryList getEntriesForWeek(SecureString connectionString, int weekNo)
        {
            //Create a new instance of a DiaryEntryList
            DiaryEntryList entryList = new DiaryEntryList();

            //Opens the database connection
            SqlCeConnection conn = new SqlCeConnection(Database.CreateConnectionString());

            //Null the reader regardless of the result so that it can be closed in the Finally section
            SqlCeDataReader rdr = null;

            try
            {
                //Open the SQL connection and setup the command with the query parameters replaced
                conn.Open();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Diary
                    WHERE WeekNo = @wNo AND Show = 1
                    ORDER BY WeekNo, Date, DiaryID
                    ";
                // Matches the week number stored on each row when it was saved.
                cmd.Parameters.AddWithValue("@wNo", weekNo);

                //Execute the SQL command and map all thge values to Diary Entries
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    DiaryEntry newEntry = new DiaryEntry();
                    newEntry.MapDiaryEntryRdr(rdr);
                    entryList.Add(newEntry);
                }
            }
            catch
            {
                entryList = null;
            }
            finally
            {
                //Close the reader and the connection no matter what happens so that it can be re-used
                if (rdr != null)
                    rdr.Close();
                conn.Close();
            }
            return (entryList); //return the resulting list
        }
    }
}
