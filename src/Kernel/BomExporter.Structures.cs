/*
 * Holds a settings struct, exposes a table's hidden-column list and active flag, and converts
 * images between .NET Image objects and COM IPictureDisp pictures.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        #region "Define internal structures" 
        
        public struct RegValues
        {
            public string iniFile;
            public string logPath;
            public bool toggleInAllExports;
            public bool editTableData;
            public bool mergeExcelSheets;
            public string FileNameConfigName;
        }
        
        public partial class CTable
        {
            /// <summary>
            /// Hands out the stored ArrayList reference itself, so changes made by callers reach
            /// the table.
            /// </summary>
            public ArrayList TableHiddenColumns
            {
                get { return listHiddenColumns; }
            }

            public bool Active
            {
                get { return bActive; }
                set { bActive = value; }
            }
        }

        #endregion
        /// <summary>
        /// Derives from AxHost only to reach its protected static picture-conversion methods; the
        /// private constructor keeps instances from being created.
        /// </summary>
        internal class PictureHost : AxHost
        {
            private PictureHost() : base("") { }
            public static stdole.IPictureDisp ToPictureDisp(Image image)
            {
                return (stdole.IPictureDisp) GetIPictureDispFromPicture(image);
            }

            public static Image ToImage(stdole.IPictureDisp picture)
            {
                return GetPictureFromIPicture(picture);
            }
        }
    }
}
