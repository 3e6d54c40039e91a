/*
 * Loads Food rows into lists of FoodEntry objects, either every row or only the rows flagged as
 * favourites. Each method opens its own connection, maps the rows one by one through
 * MapFoodEntryRdr into a fresh list, and closes the reader and the connection in finally. The list
 * the method is called on is never read or changed.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Security;

namespace WeightWatcherTracker.Diary
{
    public class FoodEntryList : List<FoodEntry>
    {
        /// <summary>
        /// Returns every Food row. An empty table gives an empty list, while any error, including a
        /// row that fails to map, gives null rather than the rows read so far.
        /// </summary>
        public FoodEntryList getAllEntries(SecureString connectionString)
        {
            var returning = new FoodEntryList();
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                connection.Open();
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Food
                    ";
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    var item = new FoodEntry();
                    item.MapFoodEntryRdr(rdr);
                    returning.Add(item);
                }

            }
            catch
            {
                returning = null;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                connection.Close();
            }
            return returning;
        }
        /// <summary>
        /// Works like getAllEntries but keeps only rows whose Favourite column equals 1. It gives
        /// null on error and an empty list if no row is a favourite.
        /// </summary>
        public FoodEntryList getAllFavouriteEntries(SecureString connectionString)
        {
            var returning = new FoodEntryList();
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                connection.Open();
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Food
                    WHERE Favourite = 1
                    ";
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    var item = new FoodEntry();
                    item.MapFoodEntryRdr(rdr);
                    returning.Add(item);
                }
            }
            catch
            {
                returning = null;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                connection.Close();
            }
            return returning;
        }
    }
}
