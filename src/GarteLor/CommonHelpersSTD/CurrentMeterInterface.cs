namespace GarteLor.CommonHelpersSTD
{
    /// <summary>
    /// A meter that measures a current.
    /// </summary>
    public interface CurrentMeterInterface
    {
        void initialize();
        void close();
        bool measureCurrent(int channel, out double result);
    }
}
