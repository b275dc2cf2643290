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
        }
        
        public partial class CTable
        {
            public ArrayList TableHiddenColumns
            {
                get { return zlIaEingSO; }
            }

            public bool Active
            {
                get { return vaBaleb4yr; }
                set { vaBaleb4yr = value; }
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
