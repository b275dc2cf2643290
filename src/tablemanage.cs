using System;
using System.Collections.Generic;
using NamedRanges;
using RangeCollections;
using BomProperties;

namespace DraveTra.RenriMex
{
	/// <summary>
	/// This is an extended TableData class
	/// </summary>
    public class TableData2
    {
		/// <summary>
		/// This is the list of column names
		/// </summary>
        private List<string> columnNames;

		/// <summary>
		/// This is the list for the rows of table data
		/// </summary>
        private List<TableDataRow> rows;

		/// <summary>
		/// This is the current row number of table data
		/// </summary>
        private int currentRow = 0;

		/// <summary>
		///  THis is the value for the row count of table data 
		/// </summary>
        private int rowLimit;

		/// <summary>
		///  THis is the value for demomode
		/// </summary>
        private bool demoMode = true;

        /// <summary>
        /// This is the constructor of TableData2 class
        /// </summary>
        /// <param name="demomode">value is demomode</param>
        public TableData2(bool demomode)
        {
            // currentRow is 1-based: 1 means rows[0], and 0 means there is no current row.
            columnNames = new List<string>();
            demoMode = demomode;
            rows = new List<TableDataRow>();
        }

        /// <summary>
        /// This is the list of column names
        /// </summary>
        public List<string> ColumnNames
        {
            get { return columnNames; }
        }

        /// <summary>
        /// This is the list of table data rows
        /// </summary>
        public List<TableDataRow> TableDataRows
        {
            get { return rows; }
        }

        /// <summary>
        /// This function returns TableDataRow object with the column name for initializing
        /// </summary>
        /// <returns>TableDataRow object with the column name</returns>
        public TableDataRow GetEmptyTableDataRow()
        {
            // The row copies the column names into its own dictionaries, so later changes to
            // columnNames do not reach it.
            return new TableDataRow(columnNames);
        }

        /// <summary>
        /// This function returns TableDataRow object with the column name
        /// </summary>
        /// <returns>TableDataRow object with the column name</returns>
        private TableDataRow CreateTableDataRow(string modelDocPath, string modelDocConfiguration)
        {
            return new TableDataRow(columnNames, modelDocPath, modelDocConfiguration);
        }

        /// <summary>
        /// This function adds a TableDataRow object to the table data.
        /// </summary>
        /// <param name="tableDataRow">The table data row object</param>
        public void AddTableDataRow(TableDataRow tableDataRow)
        {
            rows.Add(tableDataRow);
        }

        /// <summary>
        /// This function initializes from the args passed to itself
        /// </summary>
        /// <param name="columnNameList">The list of column names</param>
        /// <param name="rowCount">The row count</param>
        /// <returns>True if the function is successful otherwise returns false</returns>
        public bool Init(List<string> columnNameList, int rowCount)
        {
            // Set to 1 whether or not any rows exist yet.
            currentRow = 1;
            try
            {
                columnNames = columnNameList;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Maximum field count has been reached.", "DraveTra BOM Free", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return false;
            }

            rowLimit = rowCount;
            // In demo mode a limit of 50 becomes 20. Limits up to 20 are kept.
            if (demoMode && rowLimit > 20)
            {
                System.Windows.Forms.MessageBox.Show("The number of lines has been reset because DraveTra Bom is using DraveTra DEMO file.", "DraveTra BOM Free", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                rowLimit = 20;
            }
            return true;
        }

        /// <summary>
        /// This function sets the index of the first data row as the current data row index
        /// </summary>
        /// <returns>True if it succeeds otherwise returns false</returns>
        public bool GetFirst()
        {
            // Always returns true. With no rows, currentRow is 0 and the getters that use it
            // return false.
            currentRow = 0;
            if (rows.Count > 0)
            {
                currentRow = 1;
            }
            return true;
        }
		
		/// <summary>
        /// This function sets the index of the next data row as the current data row index
		/// </summary>
		/// <returns>True if it succeeds otherwise returns false</returns>
		public bool GetNext()
		{
			// With 3 rows and currentRow 3, this returns false and leaves currentRow at 3.
			if (currentRow + 1 <= rows.Count)
			{
				currentRow++;
				return true;
			}
			return false;
		}

        /// <summary>
        /// This function returns the value corresponding to the column name from the current data row
        /// </summary>
        /// <param name="columnname">The column name</param>
        /// <param name="value">[out] The value</param>
        /// <returns>True if it succeeds otherwise returns false</returns>
        public bool GetValue(string columnname, out string value)
        {
            // Names are compared after stripping property markers and ignoring case. The cell is
            // then looked up under the unstripped name. The result is true once the column is
            // found, even if the cell yields "".
            string wantedName = columnname.ToUpper();
            value = "";
            for (int i = 0; i < columnNames.Count; i++)
            {
                string candidateName = StripPropertyMarkers(columnNames[i]).ToUpper();
                if (wantedName.CompareTo(candidateName) == 0)
                {
                    if (currentRow - 1 < 0)
                    {
                        return false;
                    }
                    rows[currentRow - 1].TryGetCellValue(columnNames[i], out value);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This function returns the value corresponding to the column name and the given row index
        /// </summary>
        /// <param name="columnname">The column name</param>
        /// <param name="rowIndex">The row index</param>
        /// <param name="value">[out] The value</param>
        /// <returns>True if it succeeds otherwise returns false</returns>
        public bool GetValueById(string columnname, int rowIndex, out string value)
        {
            // rowIndex is 0-based, unlike currentRow.
            string wantedName = columnname.ToUpper();
            value = "";
            for (int i = 0; i < columnNames.Count; i++)
            {
                string candidateName = StripPropertyMarkers(columnNames[i]).ToUpper();
                if (wantedName.CompareTo(candidateName) == 0)
                {
                    if (rowIndex < 0 || rowIndex >= rows.Count)
                    {
                        return false;
                    }
                    rows[rowIndex].TryGetCellValue(columnNames[i], out value);
                    return true;
                    
                }
            }
            return false;
        }

        /// <summary>
        /// This function returns the model document and configuration name of the current data row
        /// </summary>
        /// <param name="modeldoc">[out] The model document</param>
        /// <param name="configuration">[out] The configuration name</param>
        /// <returns>True if is successful otherwise returns false</returns>
        public bool GetModelDocWithConfiguration(out string modeldoc, out string configuration)
        {
            modeldoc = "";
            configuration = "";
            if (currentRow - 1 < 0)
            {
                return false;
            }
            rows[currentRow - 1].GetModelDoc(out modeldoc, out configuration);
            // True only when the row has a non-empty document path.
            if (modeldoc != string.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function returns the model document and configuration name of the given row index
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        /// <param name="modeldoc">[out] The model document</param>
        /// <param name="configuration">[out] The configuration name</param>
        /// <returns>True if is successful otherwise returns false</returns>
        public bool GetModelDocWithConfigurationById(int rowIndex, out string modeldoc, out string configuration)
        {
            modeldoc = "";
            configuration = "";
            if (rowIndex < 0 || rowIndex >= rows.Count)
            {
                return false;
            }
            rows[rowIndex].GetModelDoc(out modeldoc, out configuration);
            if (modeldoc != string.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function processes the given column name to get modified column name
        /// </summary>
        /// <param name="columnName">The original column name</param>
        /// <returns>The modified column name</returns>
        private string StripPropertyMarkers(string columnName)
        {
            // Removes each "$PRPWRK" together with everything up to the first quote after it, and
            // keeps the rest. A $PRPWRK"B becomes A B. A marker with no later quote, and all text
            // after it, is kept as is.
            string result = "";
            string remaining = columnName;
            int markerIndex = remaining.IndexOf("$PRPWRK", 0);
            while (markerIndex >= 0)
            {
                int quoteIndex = remaining.IndexOf("\"", markerIndex);
                if (quoteIndex < 0)
                {
                    break;
                }
                if (markerIndex > 0)
                {
                    result += remaining.Substring(0, markerIndex);
                }
                remaining = remaining.Substring(quoteIndex + 1);
                markerIndex = remaining.IndexOf("$PRPWRK");
            }
            result += remaining;
            return result;
        }

        /// <summary>
        /// This is the value of the row count of the table data
        /// </summary>
        public int RowCount
        {
            get { return rows.Count; }
        }
	}

    /// <summary>
	/// This class is for having the data of a row of a table
	/// </summary>
	public class TableDataRow
	{
		/// <summary>
		/// This is the dictionary containing the column name and column index of column of the row
		/// </summary>
        private Dictionary<int, string> columnNamesDict;

		/// <summary>
		/// This is the dictionary containing the column name and value of column of the row
		/// </summary>
        private Dictionary<string, string> cellValues;

		/// <summary>
		/// This is the path of the model document
		/// </summary>
        private string modelDocPath = "";

		/// <summary>
		/// This is the configuration name of the model document
		/// </summary>
        private string modelDocConfiguration = "";

        /// <summary>
        /// This is the path of the model document.
        /// </summary>
        public string ModelDocPath
        {
            get { return modelDocPath; }
            set { modelDocPath = value; }
        }

        /// <summary>
        /// This is the configuration name of the model document.
        /// </summary>
        public string ModelDocConfiguration
        {
            get { return modelDocConfiguration; }
            set { modelDocConfiguration = value; }
        }

        /// <summary>
        /// This is the dictionary containing the column name and column index of column of the row
        /// </summary>
        public Dictionary<int, string> ColumnNamesDict
        {
            get { return columnNamesDict; }
        }

        /// <summary>
        /// This is the dictionary containing the column name and value of column of the row
        /// </summary>
        public Dictionary<string, string> CellValueDict
        {
            get { return cellValues; }
        }

        /// <summary>
        /// This is the constructor of TableDataRow class
        /// </summary>
        /// <param name="columnNameList">The list of column names </param> 
        internal TableDataRow(List<string> columnNameList)
        {
            // Keys are 1-based positions in order of first appearance. Duplicates are dropped by
            // exact, case-sensitive comparison: ["A", "B", "A"] gives {1: A, 2: B}. Every cell
            // starts as "".
            columnNamesDict = new Dictionary<int, string>();
            cellValues = new Dictionary<string, string>();
            foreach (string columnname in columnNameList)
            {
                if (columnNamesDict.ContainsValue(columnname)) continue;  
                columnNamesDict.Add(columnNamesDict.Count + 1, columnname);
                cellValues.Add(columnname, "");
            }
        }

        /// <summary>
        /// This is the constructor of TableDataRow class
        /// </summary>
        /// <param name="columnNameList">The list of column names </param> 
        /// <param name="sModelDocPath">model document path</param>
        /// <param name="sModelDocConfiguration">model document configuration name</param>
        internal TableDataRow(List<string> columnNameList, string sModelDocPath , string sModelDocConfiguration)
        {
            columnNamesDict = new Dictionary<int, string>();
            cellValues = new Dictionary<string, string>();
            modelDocPath = sModelDocPath;
            modelDocConfiguration = sModelDocConfiguration;
            foreach (string columnname in columnNameList)
            {
                if (!columnNamesDict.ContainsValue(columnname))
                {
                    columnNamesDict.Add(columnNamesDict.Count + 1, columnname);
                    cellValues.Add(columnname, "");
                }
            }
        }

        /// <summary>
        /// This function sets the value corresponding to the column name 
        /// </summary>
        /// <param name="columnname">The column name</param>
        /// <param name="value">The value</param>
        internal bool SetCellValue(string columnname, string value)
        {
            bool result = false;
            foreach (string column in columnNamesDict.Values)
            {
                // The match ignores case, and the value is stored under the column's own spelling.
                // False when no column matches.
                if (columnname.Equals(column, StringComparison.InvariantCultureIgnoreCase))
                {
                    cellValues.Remove(column);
                    cellValues.Add(column, value);
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// This function gets the value corresponding to the column name 
        /// </summary>
        /// <param name="columnname">The column name</param>
        /// <param name="value">[out] The value</param>
        /// <returns>True if is successful otherwise returns false</returns>
        internal bool TryGetCellValue(string columnname, out string value)
        {
            bool result = false;
            value = "";
            foreach (string column in columnNamesDict.Values)
            {
                // The match ignores case. With no matching column the result is false and value
                // stays "".
                if (columnname.Equals(column, StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (string key in cellValues.Keys)
                    {
                        if (key.Equals(columnname, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return cellValues.TryGetValue(key, out value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This function returns the model document and configuration name of the row
        /// </summary>
        /// <param name="modeldoc">[out] The model document</param>
        /// <param name="configuration">[out] The configuration name</param>
        /// <returns>True if is successful otherwise returns false</returns>
        internal bool GetModelDoc(out string modeldoc, out string configuration)
        {
            modeldoc = modelDocPath;
            configuration = modelDocConfiguration;
            return true;
        }
    }
}

namespace BomProperties
{
    /// <summary>
	/// This is the helper class for considering the property type and value
	/// </summary>
    class BomProperty
    {
        private DraveTra.RenriMex.PropertyType_e propertyType;
        private string propertyName = "";
        private string value = "";

        /// <summary>
        /// This is the constructor of BomProperty class
        /// </summary>
        public BomProperty()
        {
            propertyName = "";
            value = "";
            propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_Unknown;
            propertyName = "";
            value = "";
        }

        /// <summary>
        /// This function sets the parameters for bom props
        /// </summary>
        public bool TrySetTypeFromName(string typeText, string nameText)
        {
            // The type text is matched ignoring case. An unknown text returns false and leaves
            // both type and name unchanged.
            switch(typeText.ToUpper())
            {
                case "BOM":
                    {
                        propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_BOMField;
                        break;
                    }
                case "CUSTOM":
                    {
                        propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_CustomInfo;
                        break;
                    }
                case "CUSTOMSHEET":
                    {
                        propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_CustomInfoSheet;
                        break;
                    }
                case "FUNCTION":
                    {
                        propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_RenriMexFunction;
                        break;
                    }
                default:
                {
                    return false;
                }
            }
            propertyName = nameText;
            return true;
        }

        /// <summary>
        /// This function sets the parameters for plain text and assigns the column name to column value
        /// </summary>
        /// <param name="item">The column name</param>
        public bool SetPlainText(string item)
        {
            // Plain text uses the item as both name and value. This is the only place the value is
            // set.
            propertyType = DraveTra.RenriMex.PropertyType_e.PropertyType_PlainText;
            propertyName = item;
            value = item;
            return true;
        }

        /// <summary>
        /// This is the value for the Type of property
        /// </summary>
        public DraveTra.RenriMex.PropertyType_e GetPropertyType()
        {
            return propertyType;
        }


        /// <summary>
        /// This is the name of the Property
        /// </summary>
        public string GetPropertyName()
        {
            return propertyName;
        }


        /// <summary>
        /// This is the value of Value
        /// </summary>
        public string Value
        {
            get { return value; }
        }
    }
}


namespace NamedRanges
{
    /// <summary>
	/// This is the helper class for a named range of rows
	/// </summary>
    class NamedRange
    {
        private int startIndex = -1;
        private int endIndex = -1;
        private string name = "";

        /// <summary>
        /// This is the constructor of NamedRange class
        /// </summary>
        /// <param name="start">The start index</param>
        /// <param name="end">The end index</param>
        /// <param name="rangeName">The range name</param> 
        public NamedRange(int start, int end, string rangeName)
        {
            // Both ends are inclusive, as Advance treats them.
            startIndex = start;
            endIndex = end;
            name = rangeName;
        }

        /// <summary>
        /// This is the value of the start index
        /// </summary>
        public int GetStartIndex()
        {
            return startIndex;
        }

        /// <summary>
        /// This is the value of the end index
        /// </summary>
        public int GetEndIndex()
        {
            return endIndex;
        }
    }
}

namespace RangeCollections
{
    /// <summary>
	/// This is a class for having the data of a sheet
	/// </summary>
    class NamedRangeCollection
    {
        private int currentIndex = -1;

        /// <summary>
        /// This is the dictionary for having the range name and NamedRange object
        /// </summary>
        public Dictionary<string, NamedRange> GetRanges()
        {
            return ranges;
        }

        private Dictionary<string, NamedRange> ranges = new Dictionary<string, NamedRange>();
        /// <summary>
        /// Both bounds start at 1 and only widen. Adding only the range 3..5 leaves minStart at 1
        /// and sets maxEnd to 5.
        /// </summary>
        private int minStart = 1;
        private int maxEnd = 1;

        /// <summary>
        /// This function adds a NamedRange object for the given data to the collection 
        /// </summary>
        /// <param name="start">The start index</param>
        /// <param name="end">The end index</param>
        /// <param name="rangeName">The range name</param>
        /// <returns>True if it succeds otherwise returns false</returns>
        public bool AddRange(int start, int end, string rangeName)
        {
            NamedRange range = new NamedRange(start, end, rangeName);
            // A duplicate range name throws, and GetRange throws for an unknown name.
            ranges.Add(rangeName, range);
            if (start < minStart)
            {
                minStart = start;
            }
            if (end > maxEnd)
            {
                maxEnd = end;
            }
            return true;
        }
        
        /// <summary>
        /// This function gets a NamedRange object from the dictionary based on the given range name
        /// </summary>
        /// <param name="rangeName">The range name</param>
        /// <returns>The NamedRange object</returns>
        public NamedRange GetRange(string rangeName)
        {
           return ranges[rangeName];
        }

        /// <summary>
        /// This function sets the current row number property
        /// </summary>
        /// <returns>True if is successful otherwise returns false</returns>
        public bool Advance()
        {
            // Steps currentIndex through the ranges in the order ranges.Values enumerates them.
            // From -1 it goes to the first start. Inside a range it moves up by one, and at the
            // end of a range it jumps to the next start. With A = 2..3 and B = 6..6 the sequence
            // is 2, 3, 6, 7, then false.
            int index = currentIndex;
            bool bMoveToNextRange = false;
            int rangeNumber = 1;
            foreach (var current in ranges.Values)
            {
                if (index == -1)
                {
                    currentIndex = current.GetStartIndex();
                    return true;
                }
                if (bMoveToNextRange)
                {
                    currentIndex = current.GetStartIndex();
                    return true;
                }
                if (index >= current.GetStartIndex() && index <= current.GetEndIndex())
                {
                    // At the end of the last range the index still moves one past it and returns
                    // true. The next call finds it in no range and returns false.
                    if (index == current.GetEndIndex() && rangeNumber == ranges.Values.Count)
                    {
                        bMoveToNextRange = true;
                        index++;
                    }
                    else
                    {
                        if (index == current.GetEndIndex())
                        {
                            bMoveToNextRange = true;
                        }
                        else
                        {
                            index++;
                            break;
                        }
                    }
                }
                rangeNumber++;
            }
            // An index outside every range, such as a gap set by SetCurrentIndex, is left
            // unchanged and the call returns false. The same happens when there are no ranges.
            if (index != currentIndex)
            {
                currentIndex = index;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function compares the ranges dictionary is empty or not.
        /// </summary>
        public bool HasRanges()
        {
            return ranges.Count > 0;
        }

        /// <summary>
        /// This function gets the current row number.
        /// </summary>
        public int GetCurrentIndex()
        {
            return currentIndex;
        }

        /// <summary>
        /// This function sets the current row number.
        /// </summary>
        public void SetCurrentIndex(int index)
        {
            currentIndex = index;
        }

        /// <summary>
        /// This is the value of minimum start index.
        /// </summary>
        public int GetMinStart()
        {
            return minStart;
        }

        /// <summary>
        /// This is the value of the maximum end index.
        /// </summary>
        public int GetMaxEnd()
        {
            return maxEnd;
        }
    }
}
