namespace CarScannerXamarinForms.OBD2
{
    public class PCLDebugStream
    {
    }
}
