namespace PrilaZa
{
    /// <summary>
    /// Sets the RTS line of the serial link to the panel.
    /// </summary>
    public interface ICustomSerial
    {
        void SetRTS(bool value);
    }
}
