/*
 * Holds one row of the Food table and reads and writes that table through SQL Server Compact. Each
 * data method opens its own connection from Database.CreateConnectionString(), runs one
 * parameterised command and closes the connection in a finally block, so no connection is shared
 * between calls. IsAlreadyThere and getFoodEntryByID both turn rows read back into objects through
 * MapFoodEntryRdr. InsertFoodEntry writes every property except FoodID. Failures are mostly caught
 * and turned into -1, false or null rather than thrown.
 */
using System;
using System.Data.SqlServerCe;
using System.Security;
using System.Windows.Forms;

namespace WeightWatcherTracker.Diary
{
    public class FoodEntry
    {
        private int _foodID;
        private string _foodName;
        /// <summary>
        /// Protein, carbs, fat and fibre are kept as text: they are read back with ToString and
        /// bound to SQL parameters as strings, so no numeric check happens here.
        /// </summary>
        private string _protein;
        private string _carbs;
        private string _fat;
        private string _fibre;
        private int _points;
        private bool _favourite;
        public int FoodID
        {
            get { return _foodID; }
            set { _foodID = value; }
        }

        public string FoodName
        {
            get { return _foodName; }
            set { _foodName = value; }
        }

        public string Protein
        {
            get { return _protein;}
            set { _protein = value; }
        }

        public string Carbs
        {
            get { return _carbs; }
            set { _carbs = value; }
        }

        public string Fat
        {
            get { return _fat; }
            set { _fat = value; }
        }

        public string Fibre
        {
            get { return _fibre; }
            set { _fibre = value; }
        }

        public int Points
        {
            get { return _points; }
            set { _points = value; }
        }

        public bool Favourite
        {
            get { return _favourite; }
            set { _favourite = value; }
        }
        
        /// <summary>
        /// Inserts the current property values as a new Food row inside a transaction. It returns
        /// the row count from ExecuteNonQuery, which is 1 for one inserted row, or -1 if the
        /// command or the commit fails. Open and BeginTransaction sit outside the try, so a failure
        /// there reaches the caller as an exception rather than as -1.
        /// </summary>
        public int InsertFoodEntry(SecureString connectionString)
        {
            int returnValue = -1;
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            connection.Open();
            SqlCeTransaction trans = connection.BeginTransaction();
            try
            {
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
                    INSERT INTO Food(FoodName,
                                     Protein,
                                     Carbs,
                                     Fat,
                                     Fibre,
                                     Points,
                                     Favourite)
                    VALUES (@foodName, @prot, @carbs, @fat, @fibre, @points, @fav)
                    ";
                cmd.Parameters.AddWithValue("@foodName", FoodName);
                cmd.Parameters.AddWithValue("@prot", Protein);
                cmd.Parameters.AddWithValue("@carbs", Carbs);
                cmd.Parameters.AddWithValue("@fat", Fat);
                cmd.Parameters.AddWithValue("@fibre", Fibre);
                cmd.Parameters.AddWithValue("@points", Points);
                cmd.Parameters.AddWithValue("@fav", Favourite);
                // Assigned before Commit; if Commit throws, the catch rolls back and sets -1 again.
                returnValue = cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch
            {
                // Leaves the table as it was before the insert, then forces -1 so callers can tell
                // a failure from a row count.
                trans.Rollback();
                returnValue = -1;
            }
            finally
            {
                connection.Close();
            }
            return returnValue;
        }

        /// <summary>
        /// Reports whether a Food row already matches this entry's name, protein, carbs, fat, fibre
        /// and points. Favourite is not compared: an entry named Apple with 1 point matches a
        /// stored Apple row with the same nutrient strings even if only one of them is a favourite.
        /// Any database or mapping error gives false.
        /// </summary>
        public bool IsAlreadyThere(SecureString connectionString)
        {
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                connection.Open();
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Food
                    WHERE FoodName = @fn
                        and Protein = @prot
                        and Carbs = @carbs
                        and Fat = @fat
                        and Fibre = @fibre
                        and Points = @points
                    ";
                cmd.Parameters.AddWithValue("@fn", FoodName);
                cmd.Parameters.AddWithValue("@prot", Protein);
                cmd.Parameters.AddWithValue("@carbs", Carbs);
                cmd.Parameters.AddWithValue("@fat", Fat);
                cmd.Parameters.AddWithValue("@fibre", Fibre);
                cmd.Parameters.AddWithValue("@points", Points);
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    //results returned
                    var item = new FoodEntry();
                    // The first matching row is mapped into a new object, so this instance's
                    // fields, FoodID included, stay unchanged; a match counts only if its FoodID
                    // is above zero.
                    item.MapFoodEntryRdr(rdr);
                    try
                    {
                        if (item.FoodID > 0)
                            return true;
                        return false;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                connection.Close();
            }
        }

        /// <summary>
        /// Copies the reader's current row into this object's properties by column name. Integer
        /// and boolean columns go through ToString and then Convert, so a bit value true becomes
        /// the text True and then true again. A NULL becomes an empty string, which makes Convert
        /// throw after the earlier properties have already been overwritten.
        /// </summary>
        public void MapFoodEntryRdr(SqlCeDataReader rdr)
        {
            FoodID = Convert.ToInt32(rdr["FoodID"].ToString());
            FoodName = rdr["FoodName"].ToString();
            Protein = rdr["Protein"].ToString();
            Carbs = rdr["Carbs"].ToString();
            Fat = rdr["Fat"].ToString();
            Fibre = rdr["Fibre"].ToString();
            Points = Convert.ToInt32(rdr["Points"].ToString());
            Favourite = Convert.ToBoolean(rdr["Favourite"].ToString());
        }

        /// <summary>
        /// Looks up the row with the given ID, fills this same instance from it and returns this.
        /// It returns null when no row has that ID or any step throws. The foodID argument, not the
        /// current FoodID, selects the row.
        /// </summary>
        public FoodEntry getFoodEntryByID(SecureString connectionString, int foodID)
        {
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            SqlCeDataReader rdr = null;
            try
            {
                connection.Open();
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = @"
                    SELECT *
                    FROM Food
                    WHERE FoodID = @fID
                    ";
                cmd.Parameters.AddWithValue("@fID", foodID);
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    MapFoodEntryRdr(rdr);
                    return this;
                }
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
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the Food row whose FoodID equals this entry's FoodID. If no row matches, nothing
        /// happens, and any error is swallowed, so the caller learns nothing of the outcome.
        /// </summary>
        public void deleteFood(SecureString connectionString)
        {
            var connection = new SqlCeConnection(Database.CreateConnectionString());
            try
            {
                connection.Open();
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = @"
                    DELETE FROM Food
                    WHERE FoodID = @fID
                    ";
                cmd.Parameters.AddWithValue("@fID", this.FoodID);
                cmd.ExecuteNonQuery();
            }
            catch
            {}
            finally
            {
                connection.Close();
            }
        }
    }
}
