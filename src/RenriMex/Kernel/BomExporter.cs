using Microsoft.Office.Interop.Excel;
using DraveTra.Helpers.BatchSW;
using DraveTra.Helpers.ExcelInterop;
using DraveTra.Helpers.Logging;
using DraveTra.Helpers.Miscellaneous;
using DraveTra.Helpers.PWDocumentProperties;
using DraveTra.RenriMex.Properties;
using DraveTra.RenriMex.UI.ConfigTypeSelection;
using System.Windows.Forms;
using mm = DraveTra.Helpers.Miscellaneous;

namespace DraveTra.RenriMex.Kernel
{
    #region Main Class: BomExporter

    public partial class BomExporter
    {
        #region Definitions

        public enum VisibilityMode
        {
            USERINTERFACE = 0,
            CONSOLE = 1
        }

        #endregion Definitions
    }

    #endregion Main Class: BomExporter
}
