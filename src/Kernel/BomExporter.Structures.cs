using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        #region "Define UAPP internal structures" 
        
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
            public ArrayList TableHiddenColumns
            {
                get { return listSummaryInfos; }
            }

            public bool Active
            {
                get { return bFirst; }
                set { bFirst = value; }
            }
        }

        #endregion
        internal class PictureHost : AxHost
        {
            private PictureHost() : base("") { }
            public static stdole.IPictureDisp ToPictureDisp(Image c)
            {
                return (stdole.IPictureDisp) GetIPictureDispFromPicture(c);
            }

            public static Image ToImage(stdole.IPictureDisp c)
            {
                return GetPictureFromIPicture(c);
            }
        }
    }
}
