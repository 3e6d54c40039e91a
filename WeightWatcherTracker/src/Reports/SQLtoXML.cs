/*
 * Builds an in-memory DataSet holding one table of 22 nullable, typed columns that combine person
 * fields with diary and food fields, fills it with one fixed sample row and writes it as XML to a
 * file on the desktop. No database is queried; the schema, the row and the output path are all set
 * in code, and each call overwrites the file written by the last.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;

namespace WeightWatcherTracker.Reports
{
    /// <summary>
    /// Holds no state, and its one method is static, so no instance is needed.
    /// </summary>
    public class SQLtoXML
    {
        public static void ConvertToXML()
        {
            // With no name given, the DataSet is called NewDataSet, and that name becomes the root
            // element of the written XML.
            DataSet dsSQLResults = new DataSet();

            // The table name ds becomes the element name for each row, so the file holds one ds
            // element under the root, with one child element per non-null column.
            System.Data.DataTable dtXMLResult = new System.Data.DataTable("ds");

            System.Data.DataColumn colDiaryID = new System.Data.DataColumn("DiaryID");
            // The DataType set here decides how assigned values are converted and written: Int32,
            // DateTime and Boolean columns parse the strings they receive, and String columns keep
            // them as text.
            colDiaryID.DataType = System.Type.GetType("System.Int32");
            // AllowDBNull lets a row leave this column empty; WriteXml then writes no element for
            // it instead of an empty one.
            colDiaryID.AllowDBNull = true;

            System.Data.DataColumn colWeekNo = new System.Data.DataColumn("WeekNo");
            colWeekNo.DataType = System.Type.GetType("System.Int32");
            colWeekNo.AllowDBNull = true;

            System.Data.DataColumn colDate = new System.Data.DataColumn("Date");
            colDate.DataType = System.Type.GetType("System.DateTime");
            colDate.AllowDBNull = true;

            System.Data.DataColumn colDayOfTheWeek = new System.Data.DataColumn("DayOfTheWeek");
            colDayOfTheWeek.DataType = System.Type.GetType("System.String");
            colDayOfTheWeek.AllowDBNull = true;

            System.Data.DataColumn colEntryType = new System.Data.DataColumn("EntryType");
            colEntryType.DataType = System.Type.GetType("System.String");
            colEntryType.AllowDBNull = true;

            System.Data.DataColumn colPersonName = new System.Data.DataColumn("PersonName");
            colPersonName.DataType = System.Type.GetType("System.String");
            colPersonName.AllowDBNull = true;

            System.Data.DataColumn colGender = new System.Data.DataColumn("Gender");
            colGender.DataType = System.Type.GetType("System.String");
            colGender.AllowDBNull = true;

            System.Data.DataColumn colWeight = new System.Data.DataColumn("Weight");
            colWeight.DataType = System.Type.GetType("System.String");
            colWeight.AllowDBNull = true;

            System.Data.DataColumn colHeight = new System.Data.DataColumn("Height");
            colHeight.DataType = System.Type.GetType("System.String");
            colHeight.AllowDBNull = true;

            System.Data.DataColumn colAge = new System.Data.DataColumn("Age");
            colAge.DataType = System.Type.GetType("System.String");
            colAge.AllowDBNull = true;

            System.Data.DataColumn colDailyPointsLimit = new System.Data.DataColumn("DailyPointsLimit");
            colDailyPointsLimit.DataType = System.Type.GetType("System.Int32");
            colDailyPointsLimit.AllowDBNull = true;

            System.Data.DataColumn colDailyPointsRemaining = new System.Data.DataColumn("DailyPointsRemaining");
            colDailyPointsRemaining.DataType = System.Type.GetType("System.Int32");
            colDailyPointsRemaining.AllowDBNull = true;

            System.Data.DataColumn colWeeklyPointsLimit = new System.Data.DataColumn("WeeklyPointsLimit");
            colWeeklyPointsLimit.DataType = System.Type.GetType("System.Int32");
            colWeeklyPointsLimit.AllowDBNull = true;

            System.Data.DataColumn colWeeklyPointsRemaining = new System.Data.DataColumn("WeeklyPointsRemaining");
            colWeeklyPointsRemaining.DataType = System.Type.GetType("System.Int32");
            colWeeklyPointsRemaining.AllowDBNull = true;

            System.Data.DataColumn colFoodName = new System.Data.DataColumn("FoodName");
            colFoodName.DataType = System.Type.GetType("System.String");
            colFoodName.AllowDBNull = true;

            // Protein, carbs, fat and fibre are String columns, so values such as "4.0" stay
            // exactly as given instead of being normalised to numbers.
            System.Data.DataColumn colProtein = new System.Data.DataColumn("Protein");
            colProtein.DataType = System.Type.GetType("System.String");
            colProtein.AllowDBNull = true;

            System.Data.DataColumn colCarbs = new System.Data.DataColumn("Carbs");
            colCarbs.DataType = System.Type.GetType("System.String");
            colCarbs.AllowDBNull = true;

            System.Data.DataColumn colFat = new System.Data.DataColumn("Fat");
            colFat.DataType = System.Type.GetType("System.String");
            colFat.AllowDBNull = true;

            System.Data.DataColumn colFibre = new System.Data.DataColumn("Fibre");
            colFibre.DataType = System.Type.GetType("System.String");
            colFibre.AllowDBNull = true;

            System.Data.DataColumn colPoints = new System.Data.DataColumn("Points");
            colPoints.DataType = System.Type.GetType("System.Int32");
            colPoints.AllowDBNull = true;

            // Favourite and Show are Boolean, so the strings assigned to them must parse as
            // booleans; WriteXml writes them back as true or false.
            System.Data.DataColumn colFavourite = new System.Data.DataColumn("Favourite");
            colFavourite.DataType = System.Type.GetType("System.Boolean");
            colFavourite.AllowDBNull = true;

            System.Data.DataColumn colShow = new System.Data.DataColumn("Show");
            colShow.DataType = System.Type.GetType("System.Boolean");
            colShow.AllowDBNull = true;

            // Columns are added in this order, which is also the order of the child elements in
            // each written row.
            dtXMLResult.Columns.Add(colDiaryID);
            dtXMLResult.Columns.Add(colWeekNo);
            dtXMLResult.Columns.Add(colDate);
            dtXMLResult.Columns.Add(colDayOfTheWeek);
            dtXMLResult.Columns.Add(colEntryType);
            dtXMLResult.Columns.Add(colPersonName);
            dtXMLResult.Columns.Add(colGender);
            dtXMLResult.Columns.Add(colWeight);
            dtXMLResult.Columns.Add(colHeight);
            dtXMLResult.Columns.Add(colAge);
            dtXMLResult.Columns.Add(colDailyPointsLimit);
            dtXMLResult.Columns.Add(colDailyPointsRemaining);
            dtXMLResult.Columns.Add(colWeeklyPointsLimit);
            dtXMLResult.Columns.Add(colWeeklyPointsRemaining);
            dtXMLResult.Columns.Add(colFoodName);
            dtXMLResult.Columns.Add(colProtein);
            dtXMLResult.Columns.Add(colCarbs);
            dtXMLResult.Columns.Add(colFat);
            dtXMLResult.Columns.Add(colFibre);
            dtXMLResult.Columns.Add(colPoints);
            dtXMLResult.Columns.Add(colFavourite);
            dtXMLResult.Columns.Add(colShow);

            dtXMLResult.AcceptChanges();

            // Values other than Date are assigned as strings and converted to each column's
            // DataType on assignment; a string that does not parse as that type throws.
            System.Data.DataRow drNewRow = dtXMLResult.NewRow();
            drNewRow["DiaryID"] = "1";
            drNewRow["WeekNo"] = "1";
            // 1 September 2011, a Thursday, whatever the machine's date format.
            drNewRow["Date"] = new DateTime(2011, 9, 1);
            drNewRow["DayOfTheWeek"] = "Thursday";
            drNewRow["EntryType"] = "Dinner";
            drNewRow["PersonName"] = "Sample User";
            drNewRow["Gender"] = "Male";
            // Weight, Height and Age are String columns, so "170", the height text with its
            // escaped quote, and the range "17-26" are stored just as written, while "32" below
            // becomes the integer 32.
            drNewRow["Weight"] = "170";
            drNewRow["Height"] = "5ft 10\"+";
            drNewRow["Age"] = "17-26";
            drNewRow["DailyPointsLimit"] = "32";
            drNewRow["DailyPointsRemaining"] = "32";
            drNewRow["WeeklyPointsLimit"] = "49";
            drNewRow["WeeklyPointsRemaining"] = "49";
            drNewRow["FoodName"] = "Shreddies";
            drNewRow["Protein"] = "4.0";
            drNewRow["Carbs"] = "1.6";
            drNewRow["Fat"] = "4.1";
            drNewRow["Fibre"] = "1";
            drNewRow["Points"] = "1";
            // Boolean parsing ignores letter case, so "True" works; a value such as "Yes" would
            // throw here before the row is added.
            drNewRow["Favourite"] = "True";
            drNewRow["Show"] = "True";

            // NewRow only creates a row that matches the schema; the row joins the table, and so
            // reaches the file, only through Rows.Add.
            dtXMLResult.Rows.Add(drNewRow);
            // Marks the added row Unchanged, so the table reports no pending changes; plain
            // WriteXml writes current values either way.
            dtXMLResult.AcceptChanges();
            // The table is attached once it is filled; a DataTable can belong to only one DataSet,
            // and adding it to a second throws.
            dsSQLResults.Tables.Add(dtXMLResult);
            // The file goes to the Test folder on the current user's desktop; WriteXml creates or
            // overwrites the file but not missing folders, so the folder is made first.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\Test";
            System.IO.Directory.CreateDirectory(folder);
            // WriteXml with only a path writes the data without a schema, so the column types set
            // above are not recorded in the file.
            dsSQLResults.WriteXml(folder + "\\XMLBase.xml");
        }
    }
}
