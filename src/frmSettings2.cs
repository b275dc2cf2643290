namespace DraveTra.RenriMex
{
    /// <summary>
    /// Der Einstellungsdialog unter dem Namen, den ShowSettings und SetNameExtendForm verwenden
    /// </summary>
    public class frmSettings2 : frmSettings
    {
        public frmSettings2(Kernel.BomExporter renriMex) : base(renriMex)
        {
        }
    }
}
