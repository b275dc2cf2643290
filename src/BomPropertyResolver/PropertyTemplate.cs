/*
 * Turns a template cell text into an ordered list of BomProperty items and later resolves that
 * list into one string. ParseTemplate has to run first: it splits the text on '$', turns each
 * block into a typed property (plus a plain-text tail) or into a plain-text item, and appends them
 * to items. The Resolve methods then walk items in that order and concatenate the values, reading
 * custom info from CTableData and BOM fields and function results from TableData2. The ById
 * variants address a single row, and row, column and address are only stored and returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveTra.RenriMex.Kernel;
using BomProperties;
using DraveTra.RenriMex;

namespace BomPropertyResolver
{
    class PropertyTemplate
    {
        /////Variables/////
        int row;
        int column;
        string address;
        /// <summary>
        /// Holds the parsed pieces in cell order; this order is the order in which the Resolve
        /// methods concatenate values, and it is empty until ParseTemplate adds to it.
        /// </summary>
        List<BomProperty> items;
        /////Property/////
        public List<BomProperty> Items()
        {
            // Returns the list itself, not a copy, so a caller that changes it changes this
            // template.
            return items;
        }
        ////Methods/////
        //Konstruktor
        public PropertyTemplate(int row, int column, string address)
        {
            //Variablen Initialisieren
            this.row = -1;
            this.column = -1;
            this.address = "";
            items = new List<BomProperty>();
            //Variablen Belegen
            this.row = row;
            this.column = column;
            this.address = address;
        }
        //Parsen des Property Strings
        public bool ParseTemplate(string cellText)
        {
            //Property aus einem oder mehreren durch $ getrennten Blöcken
            foreach (string block in cellText.Split('$'))
            {
                string typeText = "";
                string nameText = "";
                //Nur nicht lehre Blöcke betrachten
                if (block.Length > 0)
                {
                    //Wenn die Funktion scheitert dann die Funktion verlassen
                    if (ParseBlock(block, out typeText, out nameText) == false)
                    {
                        return false;
                    }
                    // When ParseBlock found no type or no name, both texts are empty; if the
                    // property can't be typed from them, the whole block, markers included, is
                    // kept as plain text so none of the cell text is lost.
                    BomProperty property = new BomProperty();
                    if (property.TrySetTypeFromName(typeText, nameText) == false)
                    {
                        //Hier wird sichergestellt das keine leeren texte entstehen.
                        if (block.Length > 0)
                        {
                            property = new BomProperty();
                            if (property.SetPlainText(block) == false)
                            {
                                return false;
                            }
                            items.Add(property);
                        }
                    }
                    //Bei einer Property
                    else
                    {
                        //Hinzufügen der Property
                        items.Add(property);
                        //Alles was hinter der Beschreibung der Properties steht in ein Plaintext Packen.
                        //Hier wird sichergestellt das wirklich alle Texte hinzugefügt werden.
                        string rest = "";
                        // Finds the name followed by its closing marker; the Substring then skips
                        // the name plus one more character and keeps the remainder. For a block
                        // shaped like type, name, marker, " mm", the " mm" becomes its own
                        // plain-text item. If the name and marker aren't found, rest stays empty
                        // and nothing is added.
                        int restIndex = block.IndexOf(nameText + StringTable.StringLookup.Get(3464));
                        if (restIndex > -1)
                        {
                            rest = block.Substring(restIndex + nameText.Length + 1);
                        }
                        if (rest.Length > 0)
                        {
                            property = new BomProperty();
                            if (property.SetPlainText(rest) == false)
                            {
                                return false;
                            }
                            items.Add(property);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Scans items in order and stops at the first match; an empty list, including one where
        /// ParseTemplate has not run, gives false.
        /// </summary>
        public bool HasFunctionItem()
        {
            foreach (BomProperty property in items)
            {
                if (property.GetPropertyType() == PropertyType_e.PropertyType_RenriMexFunction)
                {
                    return true;
                }
            }
            return false;
        }
        public bool HasFieldItem()
        {
            foreach (BomProperty property in items)
            {
                if (property.GetPropertyType() == PropertyType_e.PropertyType_BOMField)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Counts both the model variant and the sheet (referenced document) variant of custom
        /// info.
        /// </summary>
        public bool HasCustomInfoItem()
        {
            foreach (BomProperty property in items)
            {
                if (property.GetPropertyType() == PropertyType_e.PropertyType_CustomInfo || property.GetPropertyType() == PropertyType_e.PropertyType_CustomInfoSheet)
                {
                    return true;
                }
            }
            return false;
        }
        //Parsen eines Blocks
        private bool ParseBlock(string block, out string typeText, out string nameText)
        {
            typeText = "";
            nameText = "";
            ////////Aufteilung der Propertys
            string head = ExtractBetween(block, "", StringTable.StringLookup.Get(3470));
            if (head.Length == 0)
            {
                return true;
            }
            // The name is the text after the first start marker up to the first end marker after
            // it; if either marker is missing, the outputs again stay empty.
            string name = ExtractBetween(block, StringTable.StringLookup.Get(3476), StringTable.StringLookup.Get(3464));
            if (name.Length == 0)
            {
                return true;
            }
            typeText = head;
            nameText = name;
            return true;
        }
        /// <summary>
        /// Concatenates the values of custom-info and plain-text items; any other item type adds
        /// nothing here. The method always returns true, and result is only filled at the end.
        /// </summary>
        public bool ResolveFromModel(BomExporter.CTableData tableData, out string result)
        {
            //result = Property geschrieben
            result = "";
            string text = "";
            foreach (BomProperty property in items)
            {
                PropertyType_e propertyType = property.GetPropertyType();
                // Both continue and break end the current item, so each matched key appends at
                // most one value.
                switch (propertyType)
                {
                    case PropertyType_e.PropertyType_CustomInfoSheet:
                        // The name is upper-cased before it is compared with the looked-up keys.
                        // This branch reads everything from the referenced document (RefDoc
                        // members), while the CustomInfo branch below reads from the model itself.
                        string sheetKey = property.GetPropertyName().ToUpper();
                        if (sheetKey == StringTable.StringLookup.Get(3484))
                        {
                            text += tableData.GetRefDocSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoAuthor);
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3506))
                        {
                            text += tableData.sRefModelWeight;
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3528))
                        {
                            text += tableData.GetRefDocSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoCreateDate);
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3562))
                        {
                            text += Path.GetFileNameWithoutExtension(tableData.RefModelPath);
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3590))
                        {
                            text += tableData.GetRefDocSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoSavedBy);
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3626))
                        {
                            text += tableData.GetRefDocSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoSaveDate);
                            continue;
                        }
                        if (sheetKey == StringTable.StringLookup.Get(3666))
                        {
                            // This key is recognised but appends nothing.
                            continue;
                        }
                        // This key gives the same author value as the first key checked above.
                        if (sheetKey == StringTable.StringLookup.Get(3696))
                        {
                            text += tableData.GetRefDocSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoAuthor);
                            continue;
                        }
                        // Keys not matched above are read as configuration-specific properties
                        // first, falling back to the document-wide custom properties.
                        try
                        {
                            //check if desired configuration properties are defined
                            var configProperties = tableData.RefDocConfigProperties.Where(x => x.Key.ToLower().Equals(tableData.RefModelActiveConfigName.ToLower()));
                            //get value of desired configuration properties if present
                            if (tableData.RefModelActiveConfigName != String.Empty && configProperties.Any())
                            {
                                // Uses the first configuration whose name equals the active one
                                // ignoring case, and within it the first property whose key equals
                                // this property's name ignoring case; with no such property the
                                // document-wide value is used.
                                var configProperty = configProperties.First().Value.Properties.Where(x => x.Key.ToLower().Equals(property.GetPropertyName().ToLower()));
                                if (configProperty.Any())
                                    text += configProperty.First().Value;
                                else
                                    text += tableData.RefDocCustomProperties.GetProperty(property.GetPropertyName());
                            }
                            else
                                text += tableData.RefDocCustomProperties.GetProperty(property.GetPropertyName());
                        }
                        catch
                        {
                            // Any exception in the configuration lookup, for example ToLower on a
                            // null active configuration name, falls back to the document-wide
                            // custom property.
                            text += tableData.RefDocCustomProperties.GetProperty(property.GetPropertyName());
                        }
                        break;
                    // Same key handling as the sheet branch, but against the model's own summary
                    // info, weight, path and configuration properties.
                    case PropertyType_e.PropertyType_CustomInfo:
                        string modelKey = property.GetPropertyName().ToUpper();
                        if (modelKey == StringTable.StringLookup.Get(3484))
                        {
                            text += tableData.GetSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoAuthor);
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3506))
                        {
                            text += tableData.sModelWeight;
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3528))
                        {
                            text += tableData.GetSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoCreateDate);
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3562))
                        {
                            text += Path.GetFileNameWithoutExtension(tableData.ModelPath);
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3590))
                        {
                            text += tableData.GetSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoSavedBy);
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3626))
                        {
                            text += tableData.GetSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoSaveDate);
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3666))
                        {
                            continue;
                        }
                        if (modelKey == StringTable.StringLookup.Get(3696))
                        {
                            text += tableData.GetSummaryInfo((int)BomExporter.CTableData.SumInfoField_e.SumInfoAuthor);
                            continue;
                        }
                        try
                        {
                            //check if desired configuration properties are defined
                            var configProperties = tableData.ConfigProperties.Where(x => x.Key.ToLower().Equals(tableData.ModelActiveConfig.ToLower()));
                            //get value of desired configuration properties if present
                            if (tableData.ModelActiveConfig != String.Empty && configProperties.Any())
                            {
                                var configProperty = configProperties.First().Value.Properties.Where(x => x.Key.ToLower().Equals(property.GetPropertyName().ToLower()));
                                if (configProperty.Any())
                                    text += configProperty.First().Value;
                                else
                                    text += tableData.CustomProperties.GetProperty(property.GetPropertyName());
                            }
                            else
                                text += tableData.CustomProperties.GetProperty(property.GetPropertyName());
                        }
                        catch
                        {
                            text += tableData.CustomProperties.GetProperty(property.GetPropertyName());
                        }
                        break;
                    case PropertyType_e.PropertyType_PlainText:
                        // Plain text is appended unchanged.
                        text += property.Value;
                        continue;
                }
            }
            result = text;
            return true;
        }
        //Besondere Funktion für den BOM Export
        public bool ResolveFromTable(TableData2 table, out string result)
        {
            //result = Property geschrieben.
            string text = "";
            // Builds the cell text from BOM field values, plain text and the one supported
            // function; custom-info items add nothing here, and the method always returns true.
            foreach (BomProperty property in items)
            {
                PropertyType_e propertyType = property.GetPropertyType();
                switch (propertyType)
                {
                    case PropertyType_e.PropertyType_BOMField:
                        //Hier wird versucht den Wert der Spalte auszulesen
                        string value = "";
                        // A column that GetValue can't read adds nothing instead of failing the
                        // whole cell.
                        if (table.GetValue(property.GetPropertyName(), out value) == true)
                        {
                            text += value;
                        }
                        continue;
                    case PropertyType_e.PropertyType_PlainText:
                        text += property.Value;
                        continue;
                    case PropertyType_e.PropertyType_RenriMexFunction:
                        // Only the function whose lower-cased name equals the looked-up key is
                        // resolved. Its configuration output is dropped, and only the model
                        // document text is appended, and only if the call succeeds.
                        if (property.GetPropertyName().ToLower() == StringTable.StringLookup.Get(3720))
                        {
                            string modelDoc = "";
                            string configuration = "";
                            if (table.GetModelDocWithConfiguration(out modelDoc, out configuration) == true)
                            {
                                text += modelDoc;
                            }
                        }
                        continue;
                }
            }
            result = text;
            return true;
        }
        //Besondere Funktion für den BOM Export
        public bool ResolveFromTableById(TableData2 table, int rowId, out string result)
        {
            //result = Property geschrieben.
            string text = "";
            // Same walk as ResolveFromTable, but every field and function lookup is addressed to
            // rowId.
            foreach (BomProperty property in items)
            {
                PropertyType_e propertyType = property.GetPropertyType();
                switch (propertyType)
                {
                    case PropertyType_e.PropertyType_BOMField:
                        //Hier wird versucht den Wert der Spalte auszulesen
                        string value = "";
                        if (table.GetValueById(property.GetPropertyName(), rowId, out value) == true)
                        {
                            text += value;
                        }
                        continue;
                    case PropertyType_e.PropertyType_PlainText:
                        text += property.Value;
                        continue;
                    case PropertyType_e.PropertyType_RenriMexFunction:
                        if (property.GetPropertyName().ToLower() == StringTable.StringLookup.Get(3720))
                        {
                            string modelDoc = "";
                            string configuration = "";
                            if (table.GetModelDocWithConfigurationById(rowId, out modelDoc, out configuration) == true)
                            {
                                text += modelDoc;
                            }
                        }
                        continue;
                }
            }
            result = text;
            return true;
        }

        /// <summary>
        /// Sets modelDoc and configuration from the matching function items only and ignores all
        /// other items; with no match both stay "" and the method still returns true.
        /// </summary>
        public bool ResolveModelDocs(TableData2 table, out string modelDoc, out string configuration)
        {
            modelDoc = "";
            configuration = "";
            foreach (BomProperty property in items)
            {
                switch(property.GetPropertyType())
                {
                    case PropertyType_e.PropertyType_RenriMexFunction:
                        if (property.GetPropertyName().ToLower() == StringTable.StringLookup.Get(3720))
                        {
                            // Each matching item overwrites both outputs, so the last one wins.
                            // The bool result of the call is not checked, so the outputs hold
                            // whatever the call wrote.
                            table.GetModelDocWithConfiguration(out modelDoc, out configuration);
                        }
                        continue;
                }
            }
            return true;
        }

        /// <summary>
        /// Row-addressed counterpart of ResolveModelDocs with the same last-match-wins behaviour.
        /// </summary>
        public bool ResolveModelDocsById(TableData2 table, int rowId, out string modelDoc, out string configuration)
        {
            modelDoc = "";
            configuration = "";
            foreach (BomProperty property in items)
            {
                switch (property.GetPropertyType())
                {
                    case PropertyType_e.PropertyType_RenriMexFunction:
                        if (property.GetPropertyName().ToLower() == StringTable.StringLookup.Get(3720))
                        {
                            table.GetModelDocWithConfigurationById(rowId, out modelDoc, out configuration);
                        }
                        continue;
                }
            }
            return true;
        }

        #region Utilities
        /// <summary>
        /// Returns the row given to the constructor; parsing and resolving never use it.
        /// </summary>
        public int Row()
        {
            return row;
        }

        public int Column()
        {
            return column;
        }

        public string Address()
        {
            return address;
        }

        /// <summary>
        /// Returns the text between the first startMarker and the next endMarker after it; an empty
        /// startMarker means the start of the text and an empty endMarker means the end. Either
        /// marker missing gives "". Example: for "ab[cd]ef" with "[" and "]", start = 2 + 1 = 3,
        /// end = 5, and the result is "cd".
        /// </summary>
        public string ExtractBetween(string text, string startMarker, string endMarker)
        {
            int start = -1;
            int end = -1;

            if (startMarker != "")
            {
                start = text.IndexOf(startMarker);
                if (start == -1)
                {
                    return "";
                }
                start += startMarker.Length;
            }
            else
            {
                start = 0;
            }

            if (endMarker != "")
            {
                // The search for the end marker begins after the start marker, so a start and end
                // marker that are the same text are not matched at the same position.
                end = text.IndexOf(endMarker, start);
                if (end == -1)
                {
                    return "";
                }
            }
            else
            {
                end = text.Length;
            }

            return text.Substring(start, end - start);
        }
        #endregion
    }
}
